// Stand-in for the game's ad service, which is not rebuilt: it serves no ads and no banner takes
// room at the top of the screen.
public class AdsManager
{
    public static float bannerHeight = 0;

    static AdsManager instance = new AdsManager();

    public static AdsManager Instance
    {
        get { return instance; }
    }

    public void Initialize()
    {
    }
}
