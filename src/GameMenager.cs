using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The game's state across scenes; DontDestroyOnLoad keeps it alive when a scene loads.
/// </summary>
public class GameMenager : MonoBehaviour
{
    public static GameMenager instance;

    public int rated;
    public bool firstTimeOnTractorScene = true;
    public string lastloadedscene;
    public bool backFromPaint;

    public int numOfRowsForMemGame;
    public int numOfCollsForMemGame;
    public int indexOfDrawingPicture;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(this.gameObject);
        // The scene the game starts in, "Splash", so the tractor scene skips its transition.
        lastloadedscene = SceneManager.GetActiveScene().name;
    }
}
