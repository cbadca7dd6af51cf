/*
 * Checks of how the splash and tractor scenes fit their backgrounds to the screen's aspect, of the
 * timed move from splash to tractor scene, of where the banner-relative items are placed, and of
 * the log switch and transition button. Each test starts the player at a given resolution, reads
 * RectTransform widths and positions, then drives commands through Play.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneTests
{
    static float Width(Transform t)
    {
        // The cast throws if the transform is not a RectTransform.
        return ((RectTransform)t).sizeDelta.x;
    }

    [Theory]
    [InlineData(1920, 1080, 1920)]
    [InlineData(2280, 1080, 2100)]
    [InlineData(2400, 1080, 2340)]
    public void SplashSizesItsBackgroundsByAspectThenOpensTheTractorSceneAfterThreeSeconds(int width, int height, float panelWidth)
    {
        Play.Start(width, height);
        SplashScene splash = Play.Find<SplashScene>("Canvas");
        // Rows: 1920x1080 (aspect 1.78) keeps 1920, 2280x1080 (2.11) gives 2100, 2400x1080 (2.22)
        // gives 2340.
        Assert.Equal(panelWidth, Width(splash.bgElementsHolder.transform.GetChild(0)));
        Assert.All(splash.bgPlainsHolder.transform.Cast<Transform>().Append(splash.bgPlainsHolder.transform), t => Assert.Equal(panelWidth, Width(t)));

        // At 2.9 s the splash is still showing; by 3.05 s, the wait ToTractorScene uses, the
        // tractor scene is open.
        Play.Do("wait 2.9");
        Assert.Equal("Splash", Play.Scene());
        Play.Do("wait 0.15");
        Assert.Equal("TractorScene", Play.Scene());
    }

    [Theory]
    [InlineData(2340, 1080, 2340, 1.11f)]
    [InlineData(2280, 1080, 2100, 1)]
    [InlineData(2200, 1080, 2340, 1.11f)]
    [InlineData(1920, 1080, 1920, 1)]
    public void TractorSceneSizesItsPanelsAndScrollsByAspect(int width, int height, float panelWidth, float fenceScale)
    {
        TractorSceneController game = Play.ToTractorScene(width, height);
        // Rows: 2340 wide gives 2340 and fence scale 1.11, 2280 gives 2100 and 1, 2200 gives 2340
        // and 1.11, 1920 gives 1920 and 1.
        Assert.Equal(panelWidth, Width(game.bgElementsHolder.GetChild(0)));
        Assert.All(game.bgPlainsHolder.Cast<Transform>().Append(game.bgPlainsHolder), t => Assert.Equal(panelWidth, Width(t)));
        Assert.Equal(fenceScale, game.fenceOnStartScreen.transform.localScale.x);

        Play.Do("tap PlayBtnOnPost", "wait 8");
        // After the first scroll the holder has moved left by exactly one panel width.
        Assert.Equal(-panelWidth, game.bgElementsHolder.localPosition.x);
        Assert.Equal(0, game.bgElementsHolder.GetChild(1).position.x);
    }

    [Fact]
    public void TractorSceneStartsTheMusicOnceAndPlacesTopyAndTheSunUnderTheBanner()
    {
        TractorSceneController game = Play.ToTractorScene();
        Assert.True(Play.Find<AudioSource>("GameplayMusic").isPlaying);
        Assert.False(GameMenager.instance.firstTimeOnTractorScene);
        // Topy sits 150 below the banner's height, and the sun 30 below topy.
        Assert.Equal(-AdsManager.bannerHeight - 150, ((RectTransform)game.topy).anchoredPosition.y);
        Assert.Equal(game.topy.position.y - 30, game.sun.transform.position.y, 3);
    }

    [Fact]
    public void GlobalVariablesOutlivesTheSplashAndSilencesTheLogAndTheTransitionOpensItsScene()
    {
        Play.ToTractorScene();
        // The first tap turns sound off and logs MUTE; the second, after GlobalVariables is
        // tapped, turns it back on.
        Assert.Contains("MUTE", Play.Said("tap Sound"));
        string said = Play.Said("tap GlobalVariables", "tap Sound");
        Assert.DoesNotContain("MUTE", said);
        // AudioSource prints straight to the console, not through Debug.Log, so its line still
        // shows while the log is silenced.
        Assert.Contains("sound: GameplayMusic plays", said);

        Play.Do("tap AnimationHolder");
        Assert.Equal("TransitionScene", Play.Scene());
    }
}
