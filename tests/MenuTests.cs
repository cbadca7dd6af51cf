/*
 * Tests of the start screen's menus, driven through Play's text commands (tap, wait, key) after a
 * fresh start on the tractor scene with nothing saved. Each test then reads the scene's objects,
 * the shared GameMenager instance, SoundManager's static flag and the PlayerPrefs values the taps
 * wrote. Commands run in the order given, so each check depends on every step before it.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void SettingsSlideOutAndBackIgnoringATapDuringTheSlide()
    {
        TractorSceneController game = Play.ToTractorScene();
        Transform[] buttons = { game.sound, game.rate, game.privacy };
        // The second tap lands while the buttons are still sliding out and is ignored, so after
        // 0.6 s they rest at the settings button's x instead of sliding back.
        Play.Do("wait 2", "tap Settings", "tap Settings", "wait 0.6");
        Assert.All(buttons, b => Assert.Equal(game.settings.transform.position.x, b.position.x));
        // With no tap in the way, a third tap slides them back to the right-hand point.
        Play.Do("tap Settings", "wait 0.6");
        Assert.All(buttons, b => Assert.Equal(game.pointRightSettingsBtns.position.x, b.position.x));
    }

    [Fact]
    public void SoundButtonsTurnTheSoundOffAndOn()
    {
        TractorSceneController game = Play.ToTractorScene();
        Image icon = game.sound.GetChild(0).GetComponent<Image>();
        AudioSource music = Play.Find<AudioSource>("GameplayMusic");
        // One tap turns sound off on all three counts: the icon, the music and the saved SoundOn
        // value of 0.
        Play.Do("tap Sound");
        Assert.Equal(("SoundOff", false, 0), (icon.sprite.name, music.isPlaying, PlayerPrefs.GetInt("SoundOn")));
        Play.Do("tap Sound");
        Assert.Equal(("SoundOn", true, 1), (icon.sprite.name, music.isPlaying, PlayerPrefs.GetInt("SoundOn")));

        // A second control for the same setting, where a shown cross means off;
        // SoundManager.soundOn follows the saved value.
        Image cross = Play.Find<Image>("SoundOnOff");
        Play.Do("tap SoundOnOff");
        Assert.Equal((true, 0, 0), (cross.enabled, SoundManager.soundOn, PlayerPrefs.GetInt("SoundOn")));
        Play.Do("tap SoundOnOff");
        Assert.Equal((false, 1, 1), (cross.enabled, SoundManager.soundOn, PlayerPrefs.GetInt("SoundOn")));
    }

    [Fact]
    public void MiniGamesOpenTheirMenusAndHandTheChoicesToGameMenager()
    {
        TractorSceneController game = Play.ToTractorScene();
        // Picture1 is handed on as drawing index 1.
        Play.Do("tap MoreGamesBtnOnPost", "tap BtnPaint", "tap Picture1");
        Assert.True(game.miniGames.activeSelf && game.paintPanel.activeSelf);
        Assert.Equal(1, GameMenager.instance.indexOfDrawingPicture);

        // Grid4x3 gives 4 rows and 3 columns and hides the mini game buttons.
        Play.Do("tap BtnMemoryGame", "tap Grid4x3");
        Assert.False(game.miniGamesBtns.activeSelf);
        Assert.Equal((4, 3), (GameMenager.instance.numOfRowsForMemGame, GameMenager.instance.numOfCollsForMemGame));
    }

    [Theory]
    [InlineData("MemmoryGame", true)]
    [InlineData("PuzzleGame", false)]
    public void BackFromAMiniGameTheTractorSceneReopensItsMenu(string miniGame, bool memoryMenu)
    {
        Play.ToTractorScene();
        // Setting lastloadedscene stands for coming back from a mini game; only MemmoryGame
        // reopens the memory submenu.
        GameMenager.instance.lastloadedscene = miniGame;
        SceneManager.LoadScene("TractorScene");
        Play.Do("wait 0.02");
        // The controller is looked up again, as the earlier one belonged to the scene that was
        // replaced.
        TractorSceneController game = Play.Find<TractorSceneController>("Canvas");
        Assert.True(game.miniGames.activeSelf);
        Assert.Equal(memoryMenu, game.memoryGames.activeSelf);
    }

    [Fact]
    public void EscapeOpensTheExitPromptOnlyBeforePlayAndItsYesQuitsSavingPlayerPrefs()
    {
        TractorSceneController game = Play.ToTractorScene();
        bool quit = false;
        Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        // The handler is taken off again because Application.quitting is static and would fire in
        // later tests.
        Play.Do("tap Rate", "key escape", "tap BtnExitYes");
        Application.quitting -= onQuit;
        Assert.True(quit);

        // Rated was saved on quit, so the rate button stays hidden.
        game = Play.ToTractorScene(keepSaved: true);
        Assert.False(game.rate.gameObject.activeSelf);
        // Once play is pressed, escape leaves the exit prompt closed.
        Play.Do("tap PlayBtnOnPost", "key escape");
        Assert.False(game.popUpExitApplication.activeSelf);
    }

    [Fact]
    public void SunCyclesItsFacesWithItsSoundOnlyWhileSoundIsOn()
    {
        Play.ToTractorScene();
        Image face = Play.Find<Image>("Face");
        // Said catches the console, where AudioSource prints its play and stop lines.
        Assert.Contains("sound: Sun plays", Play.Said("tap Sun"));
        Assert.Equal("SunWink", face.sprite.name);
        // With sound off, the face still moves on but the sun prints no sound.
        Assert.DoesNotContain("sound: Sun", Play.Said("tap Sound", "tap Sun"));
        Assert.Equal("SunLaugh", face.sprite.name);
        Play.Do("tap Sun");
        Assert.Equal("SunSmile", face.sprite.name);
    }

    [Fact]
    public void PaintDragSoundsForBrushAndEraserButNeverForFlood()
    {
        Play.ToTractorScene();
        Play.Do("tap MoreGamesBtnOnPost", "tap BtnPaint");
        string said = Play.Said("tap Brush", "drag PaintArea", "tap Flood", "drag PaintArea", "tap Eraser", "drag PaintArea");
        // Only the sound lines are kept, as other output may come between them; the Flood drag
        // adds none.
        string[] sounds = said.Split('\n').Where(line => line.StartsWith("sound:")).ToArray();
        Assert.Equal(new[] { "sound: Brush plays", "sound: Brush stops", "sound: Eraser plays", "sound: Eraser stops" }, sounds);
    }
}
