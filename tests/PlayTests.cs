/*
 * End-to-end tests of the play sequence: the tractor drives in, each press of btnPlay scrolls the
 * background holder one panel left and loads the wagons with that panel's animal and two others.
 * Progress lives in PlayerPrefs (CurrentPanelName, PassedPanels), so some tests quit or save and
 * restart with keepSaved to check that it carries over. The expected positions assume the default
 * 1920x1080 screen.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests
{
    [Fact]
    public void PlayDrivesInThenEachPressScrollsToAPanelWhoseAnimalRidesWithTwoOthers()
    {
        TractorSceneController game = Play.ToTractorScene();
        // The post's play also locks the start screen's buttons.
        Play.Do("tap PlayBtnOnPost", "tap MoreGamesBtnOnPost", "tap Settings");
        // After the post's play, the settings buttons are all hidden and the mini games menu stays
        // shut.
        Assert.False(game.sound.gameObject.activeSelf || game.rate.gameObject.activeSelf || game.privacy.gameObject.activeSelf);
        Assert.False(game.miniGames.activeSelf);
        Play.Do("wait 2.1");
        // By 2.1 s the tractor holder stands at the point's x, to 3 decimal places.
        Assert.Equal(game.point.position.x, game.tractorHolder.transform.position.x, 3);

        // The drive ends in the first scroll, behind a lock that draws nothing; a press meanwhile
        // does nothing.
        string panel = PlayerPrefs.GetString("CurrentPanelName");
        Assert.True(game.lockObj.activeSelf);
        Assert.Equal(0, game.lockObj.GetComponent<RaycastTarget>().Draw());
        // The press during the lock is dropped; 5 s later the scroll is done and the lock is gone.
        Play.Do("tap btnPlay", "wait 5");
        Assert.False(game.lockObj.activeSelf);
        // -1920 is one panel width at 1920x1080, so the second child, the picked panel, fills the
        // screen.
        Assert.Equal(-1920, game.bgElementsHolder.localPosition.x);
        Assert.Equal(new[] { "HomePanel0", panel }, Play.Names(game.bgElementsHolder));
        Assert.All(game.animalsHolders, h => Assert.Equal(1, h.childCount));
        // One rider per holder, three different names, one of them the panel's animal.
        string[] riders = game.animalsHolders.Select(h => h.GetChild(0).name).ToArray();
        Assert.Contains(panel, riders);
        Assert.Equal(3, riders.Distinct().Count());

        // No panel was passed, so each press resumes it, where a new pick would differ; at most
        // two panels stay.
        Play.Do("tap btnPlay", "wait 5", "tap btnPlay", "wait 5");
        // The older panel is dropped on each scroll, so the holder keeps two children and stays
        // one width left, with the shown panel at world x 0.
        Assert.Equal(new[] { panel, panel }, Play.Names(game.bgElementsHolder));
        Assert.Equal(-1920, game.bgElementsHolder.localPosition.x);
        Assert.Equal(0, game.bgElementsHolder.GetChild(1).position.x);

        // Quit saves PlayerPrefs, so after the restart the drive ends on the same saved panel.
        Play.Do("quit");
        game = Play.ToTractorScene(keepSaved: true);
        Play.Do("tap PlayBtnOnPost", "wait 2.1");
        Assert.Equal(panel, game.bgElementsHolder.GetChild(1).name);
    }

    [Fact]
    public void AfterAScrollTheHomeButtonStandsAtItsEndPointAndPlayIsNotMovedThere()
    {
        TractorSceneController game = Play.ToTractorScene();
        Play.Do("tap PlayBtnOnPost", "wait 9");
        // Home is placed at its start point's x on topy's height; play goes back to its own start
        // point.
        Assert.Equal(new Vector3(game.pointStartHome.position.x, game.topy.position.y, 0), game.btnHome.transform.position);
        Assert.Equal(game.pointStartPlay.position, game.btnPlay.transform.position);
    }

    [Fact]
    public void PassedPanelsAreLeftOutUntilResetAndHomeClearsAllButThePanelOnScreen()
    {
        TractorSceneController game = Play.ToTractorScene();
        Play.Do("tap PlayBtnOnPost", "wait 7");
        string panel = PlayerPrefs.GetString("CurrentPanelName");
        // Home keeps only the panel on screen, moves it to x 0 and clears the saved current panel
        // name.
        Play.Do("tap btnHome", "wait 0.1");
        Assert.Equal(new[] { panel }, Play.Names(game.bgElementsHolder));
        Assert.Equal(0, game.bgElementsHolder.GetChild(0).position.x);
        Assert.Equal(string.Empty, PlayerPrefs.GetString("CurrentPanelName"));

        // PassedPanels holds names split by spaces; loading drops cow and pig, and RemovePanel
        // takes one more out.
        PlayerPrefs.SetString("PassedPanels", "cow pig ");
        game.loadNotPassedPanels();
        game.RemovePanel(game.panelsData.panels[3]);
        Assert.Equal(new[] { "sheep", "duck", "hen" }, game.panels.Select(p => p.GetComponent<PanelData>().name));
        // Reset brings back the full list in panelsData's order.
        Play.Do("tap BtnResetLevels");
        Assert.Equal(game.panelsData.panels, game.panels);

        // With every panel passed, play spawns none and scrolls on without an error.
        PlayerPrefs.SetString("PassedPanels", string.Join(" ", game.panelsData.panels.Select(p => p.GetComponent<PanelData>().name)));
        // Saved so the restart, which skips the delete when keepSaved is set, reads every name as
        // passed.
        PlayerPrefs.Save();
        game = Play.ToTractorScene(keepSaved: true);
        // An exception would show in the printed output; the holder keeps only the home panel.
        Assert.DoesNotContain("Exception", Play.Said("tap PlayBtnOnPost", "wait 7"));
        Assert.Equal(new[] { "HomePanel0" }, Play.Names(game.bgElementsHolder));
    }

    [Fact]
    public void TractorDrivesOntoItsStartPointWithItsWheelsTurningThenStill()
    {
        Play.ToTractorScene();
        Tractor tractor = Play.Find<Tractor>("Tractor");
        Animator wheels = tractor.wheels[0].GetComponent<Animator>();
        float start = tractor.transform.position.x;
        // The waits add up to 3.9 s (wheels still), 6.4 s (wheels turning, tractor part way) and
        // 9.4 s (stopped on its start point).
        Play.Do("wait 3.9");
        Assert.False(wheels.enabled);
        Play.Do("wait 2.5");
        Assert.True(wheels.enabled);
        Assert.InRange(tractor.transform.position.x, start + 1, tractor.startPosOfTractor.position.x - 1);
        Play.Do("wait 3");
        Assert.False(wheels.enabled);
        Assert.Equal(tractor.startPosOfTractor.position.x, tractor.transform.position.x, 3);
    }

    [Fact]
    public void InitNewAnimalsPutsTheTargetAndTwoOthersInTheWagonsAndClearsTheLastRound()
    {
        Play.ToTractorScene();
        Tractor tractor = Play.Find<Tractor>("Tractor");
        // Two rounds run one after the other; only the cow round must remain.
        tractor.initNewAnimals(tractor.animals.retAnimalWithName("hen"));
        Play.Do("wait 0.02");
        tractor.initNewAnimals(tractor.animals.retAnimalWithName("cow"));
        Play.Do("wait 0.02");

        Transform[] pictures = tractor.wagonsParent.Cast<Transform>().Where(t => t.gameObject.tag != "wagon").ToArray();
        Assert.Equal(1, pictures.Count(p => p.name == "cow" && p.GetComponent<Image>().sprite.name == "cow"));
        Assert.Equal(3, pictures.Length);
        // Both lists are sorted, so each picture sits on some wagon's first child, in any order.
        Assert.Equal(tractor.wagons.Select(w => w.transform.GetChild(0).position.x).OrderBy(x => x), pictures.Select(p => p.position.x).OrderBy(x => x));
    }
}
