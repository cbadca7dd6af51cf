/*
 * Register maps each scene name to its build method. The Engine calls that method when a pending
 * load runs at the start of a frame, after the old scene's root objects that were not kept are
 * gone. Each build makes objects with Make or Btn, adds scripts, then fills their fields. Adding a
 * script sends Awake at once, so those fields are in place for Start, which runs later in that
 * same frame, but not for Awake. Splash sets up the sound, the game state and the splash canvas;
 * TractorScene lays out the tractor and wagons, the menus, the mini-games and the pop-ups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The game's scenes, which are not written as files: each is built in code as the Unity editor
/// would lay it out, every script on its object with the fields that the inspector would hold, and
/// each button with the handlers that it calls. Art is blank placeholder sprites and clips.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // These names must match the ones passed to LoadScene; Program loads Splash first, and
        // registering a name again replaces its build.
        SceneManager.Register("Splash", Splash);
        SceneManager.Register("TractorScene", TractorScene);
    }

    static void Splash()
    {
        Make("Main Camera", null, 0, 0, typeof(Camera));
        // GlobalVariables sits on a button object, so a tap on GlobalVariables calls DisableLog;
        // its Awake has already run before the listener is added.
        GlobalVariables globals = Btn("GlobalVariables", null, 0, 0).AddComponent<GlobalVariables>();
        globals.GetComponent<Button>().onClick.AddListener(() => globals.DisableLog(string.Empty));
        // Each of the three clips is a child AudioSource whose object and clip are both named
        // after the field it fills.
        SoundManager sound = Make("SoundManager", null, 0, 0, typeof(SoundManager)).GetComponent<SoundManager>();
        sound.gameplayMusic = Sound("GameplayMusic", sound.transform);
        sound.btnClick = Sound("ButtonClick", sound.transform);
        sound.completeDragAnimal = Sound("CompleteDragAnimal", sound.transform);
        // GameMenager's Awake marks its root object as kept, so it outlives the load of
        // TractorScene while everything else built here is destroyed.
        Make("GameMenager", null, 0, 0, typeof(GameMenager));

        Transform canvas = Make("Canvas", null, 0, 0).transform;
        SplashScene splash = canvas.gameObject.AddComponent<SplashScene>();
        // SplashScene takes the holders as GameObjects: two Plains pictures and one SplashPanel
        // picture.
        splash.bgPlainsHolder = Backgrounds("BgPlainsHolder", canvas, "Plains", 2).gameObject;
        splash.bgElementsHolder = Backgrounds("BgElementsHolder", canvas, "SplashPanel", 1).gameObject;
    }

    static void TractorScene()
    {
        Make("Main Camera", null, 0, 0, typeof(Camera));
        // Prefabs wait under an inactive holder, out of the scene's way.
        Transform prefabs = Make("Prefabs", null, 0, 0).transform;
        // The holder is turned off before any child is added, and the Engine runs Start and Update
        // only for objects active in the hierarchy, so the panels and the animal prefab below stay
        // idle.
        prefabs.gameObject.SetActive(false);
        Animals animals = ScriptableObject.CreateInstance<Animals>();
        // Six animals, each with a placeholder sprite named after it; retRandomAnimal and
        // retAnimalWithName search this list.
        animals.animals = new[] { "cow", "pig", "sheep", "horse", "duck", "hen" }.Select(n => new Animal { name = n, sprite = Art(n) }).ToList();
        PanelsData panelsData = ScriptableObject.CreateInstance<PanelsData>();
        // Select keeps the order, so panels[i] shows animals.animals[i].
        panelsData.panels = animals.animals.Select(a => Panel(a, prefabs)).ToList();
        GameObject animalPrefab = Make("Animal", prefabs, 0, 0, typeof(Image));

        Transform canvas = Make("Canvas", null, 0, 0, typeof(MenuManager)).transform;
        MenuManager menu = canvas.GetComponent<MenuManager>();
        // The controller's Awake runs on this line, before any of the fields below are set; they
        // reach it only in Start.
        TractorSceneController game = canvas.gameObject.AddComponent<TractorSceneController>();
        game.animals = animals;
        game.panelsData = panelsData;
        game.panels = new List<GameObject>();
        game.animalsInVagons = new List<Animal>();
        game.animalPrefab = animalPrefab;
        game.bgPlainsHolder = Backgrounds("BgPlainsHolder", canvas, "Plains", 3);
        game.bgElementsHolder = Backgrounds("BgElementsHolder", canvas, "HomePanel", 1);
        game.fenceOnStartScreen = Make("FenceOnStartScreen", canvas, 0, -450, typeof(Image));

        // The Tractor script drives the tractor in onto its start point; Play then drives the
        // whole holder to the point.
        game.tractorHolder = Make("TractorHolder", canvas, -300, -300);
        // The point sits 600 to the right of the holder's (-300, -300), at the same height.
        game.point = Make("Point", canvas, 300, -300).transform;
        // The tractor starts 1500 left of its holder, at world x -1800, while TractorStartPoint
        // sits on the holder's own origin at (-300, -300).
        Tractor tractor = Make("Tractor", game.tractorHolder.transform, -1500, 0, typeof(Image), typeof(Tractor)).GetComponent<Tractor>();
        tractor.startPosOfTractor = Make("TractorStartPoint", game.tractorHolder.transform, 0, 0).transform;
        tractor.animals = animals;
        tractor.prefabOfAnimal = animalPrefab;
        GameObject wheels = Make("Wheels", tractor.transform, 0, -80, typeof(Animator));
        // Wheels start with the animator off; the same Animator is both the tractor's only wheel
        // and the controller's wheelsAnimator.
        wheels.GetComponent<Animator>().enabled = false;
        tractor.wheels = new List<GameObject> { wheels };
        game.wheelsAnimator = wheels.GetComponent<Animator>();
        tractor.wagonsParent = Make("Wagons", tractor.transform, 0, 0).transform;
        tractor.wagons = new List<GameObject>();
        game.animalsHolders = new List<Transform>();
        for (int i = 0; i < 3; i++)
        {
            // Wagon i sits at local x -300 - 250i, so -300, -550 and -800, each 250 further left;
            // animalsHolders[i] is the holder inside wagons[i], 60 above it.
            GameObject wagon = Make("Wagon" + i, tractor.wagonsParent, -300 - 250 * i, 0, typeof(Image));
            wagon.tag = "wagon";
            tractor.wagons.Add(wagon);
            game.animalsHolders.Add(Make("AnimalHolder" + i, wagon.transform, 0, 60).transform);
        }

        // The controller gets only Topy's transform; Top is its parent at (0, 720).
        game.topy = Make("Topy", Make("Top", canvas, 0, 720).transform, 0, 0, typeof(Image)).transform;
        game.pointStartHome = Make("PointStartHome", canvas, -800, 900).transform;
        game.pointStartPlay = Make("PointStartPlay", canvas, 800, 900).transform;
        // A tap runs the listeners in the order given: the background holder is cleared, then the
        // exit pop-up opens. The lambda reads game.popUpExit only when tapped, so it gets the
        // object made further down.
        game.btnHome = Btn("btnHome", canvas, -800, 900, game.clearBgElementsHolder, () => menu.ShowPopUpMenu(game.popUpExit));
        // btnPlay sits on PointStartPlay, as btnHome sits on PointStartHome; a tap runs NextPanel,
        // hideBtns, then playBtnClick(1).
        game.btnPlay = Btn("btnPlay", canvas, 800, 900, game.NextPanel, game.hideBtns, () => game.playBtnClick(1));

        game.pointOnScreenForRateAndMoreGBtns = Make("PointOnScreenForSettings", canvas, 850, 600).transform;
        game.pointDownForRateAndMoreGBtns = Make("PointDownForSettings", canvas, 850, -900).transform;
        game.pointRightSettingsBtns = Make("PointRightSettingsBtns", canvas, 1100, 0).transform;
        // Sound, Rate and Privacy are children of Settings, so they move with it; Privacy gets no
        // listener, so a tap on it does nothing.
        game.settings = Btn("Settings", canvas, 850, 900, game.showHideBtns);
        Transform settings = game.settings.transform;
        SoundSettings soundSettings = null;
        // soundSettings is still null here; the lambda reads the variable only when tapped, after
        // the component is added below.
        game.sound = Btn("Sound", settings, 250, -150, () => soundSettings.SoundAndMusicOff()).transform;
        Make("SoundIcon", game.sound, 0, 0, typeof(Image));
        // The SoundIcon child already exists when SoundSettings's Awake runs; its two sprites are
        // set only after that Awake.
        soundSettings = game.sound.gameObject.AddComponent<SoundSettings>();
        soundSettings.soundON = Art("SoundOn");
        soundSettings.soundOFF = Art("SoundOff");
        game.rate = Btn("Rate", settings, 250, -300, game.rateFunc).transform;
        game.privacy = Btn("Privacy", settings, 250, -450).transform;
        // Unlike the lambda above, this method group binds soundSettings now, so the line must
        // stay after the component is added or it fails. The disabled image prints as image
        // hidden, but Button still takes taps.
        Btn("SoundOnOff", canvas, -850, 600, soundSettings.SoundOnOff).GetComponent<Image>().enabled = false;

        sun sun = Make("Sun", canvas, -600, 500, typeof(sun), typeof(AudioSource)).GetComponent<sun>();
        ((RectTransform)sun.transform).sizeDelta = new Vector2(300, 300);
        sun.faces = new List<Sprite> { Art("SunSmile"), Art("SunWink"), Art("SunLaugh") };
        sun.face = Make("Face", sun.transform, 0, 0, typeof(Image));
        // The face starts on the first of the three sun sprites.
        sun.face.GetComponent<Image>().sprite = sun.faces[0];
        sun.source = sun.GetComponent<AudioSource>();
        sun.source.clip = new AudioClip { name = "SunSound" };
        game.sun = sun.gameObject;

        Transform post = Make("Post", canvas, 500, -200, typeof(Image)).transform;
        // Post's play button runs NextPanel, then lockAllUI instead of hideBtns, then
        // playBtnClick(1).
        game.playBtnOnPost = Btn("PlayBtnOnPost", post, 0, 100, game.NextPanel, game.lockAllUI, () => game.playBtnClick(1));
        game.moreGamesBtnOnPost = Btn("MoreGamesBtnOnPost", post, 0, -50, game.ShowMiniGames);
        Btn("BtnBackFromMemoryGame", canvas, -850, -600, game.BackFromMemoryGame);

        game.miniGames = Make("MiniGames", canvas, 0, 0, typeof(Image));
        game.miniGamesBtns = Make("MiniGamesBtns", game.miniGames.transform, 0, 0);
        Btn("BtnMemoryGame", game.miniGamesBtns.transform, -300, 0, game.ShowMemoryGame);
        Btn("BtnPaint", game.miniGamesBtns.transform, 300, 0, game.showPaintPanel);
        game.memoryGames = Make("MemoryGames", game.miniGames.transform, 0, 0);
        // The 4 by 3 grid is set through two listeners, X first, then Y.
        Btn("Grid4x3", game.memoryGames.transform, 0, 0, () => game.SetMemoryGameX(4), () => game.SetMemoryGameY(3));
        game.paintPanel = Make("PaintPanel", game.miniGames.transform, 0, 0);
        Transform paintPanel = game.paintPanel.transform;
        // The two pictures pass indices 0 and 1 to gotopaint.
        Btn("Picture0", paintPanel, -300, 300, () => game.gotopaint(0));
        Btn("Picture1", paintPanel, 300, 300, () => game.gotopaint(1));
        SelectPaintSound paint = Make("PaintArea", paintPanel, 0, -100, typeof(Image), typeof(SelectPaintSound)).GetComponent<SelectPaintSound>();
        paint.brush = Tool("Brush", paintPanel, -400, paint);
        paint.flood = Tool("Flood", paintPanel, 0, paint);
        paint.eraser = Tool("Eraser", paintPanel, 400, paint);

        game.popUpExit = Make("PopUpExit", canvas, 0, 0, typeof(Image));
        Btn("BtnResetLevels", game.popUpExit.transform, 0, -100, game.resetLevelsAndStartFromHome);
        game.popUpExitApplication = Make("PopUpExitApplication", canvas, 0, 0, typeof(Image));
        Btn("BtnExitYes", game.popUpExitApplication.transform, 0, -100, game.quitAplication);
        game.lockObj = Make("LockObj", canvas, 0, 0, typeof(RaycastTarget));
        // These six are built active and switched off afterwards, so their scripts' Awake has run,
        // but Start and Update wait until the game turns them on.
        foreach (GameObject hidden in new[] { game.miniGames, game.memoryGames, game.paintPanel, game.popUpExit, game.popUpExitApplication, game.lockObj })
        {
            hidden.SetActive(false);
        }

        GameObject transition = Make("AnimationHolder", Make("TransitionScreenHolder", canvas, 0, 0).transform, 0, 0, typeof(Animator), typeof(animatorController), typeof(Button));
        // A tap on TransitionScreenHolder/AnimationHolder calls GoNextScene on the
        // animatorController beside the Animator.
        transition.GetComponent<Button>().onClick.AddListener(transition.GetComponent<animatorController>().GoNextScene);
    }

    /// <summary>
    /// A UI object: a RectTransform at (x, y) under its parent, and the given components.
    /// </summary>
    static GameObject Make(string name, Transform parent, float x, float y, params Type[] components)
    {
        // RectTransform goes first so that the GameObject constructor makes the transform a
        // RectTransform. The other components, and their Awake, come during construction, before
        // the parent and position below are set.
        GameObject go = new GameObject(name, components.Prepend(typeof(RectTransform)).ToArray());
        // Passing false keeps the local position as set next; a null parent makes a root object,
        // which a scene load destroys unless it is kept.
        go.transform.SetParent(parent, false);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static GameObject Btn(string name, Transform parent, float x, float y, params Action[] onClick)
    {
        GameObject go = Make(name, parent, x, y, typeof(Image), typeof(Button));
        // The sprite takes the button's name. Listeners are added in the order passed, which is
        // the order a tap runs them.
        go.GetComponent<Image>().sprite = Art(name);
        foreach (Action call in onClick)
        {
            go.GetComponent<Button>().onClick.AddListener(call);
        }
        return go;
    }

    static Sprite Art(string name)
    {
        // A placeholder sprite that carries only a name, which show prints.
        return new Sprite { name = name };
    }

    static AudioSource Sound(string name, Transform parent)
    {
        AudioSource source = Make(name, parent, 0, 0, typeof(AudioSource)).GetComponent<AudioSource>();
        // The clip takes the same name as its object.
        source.clip = new AudioClip { name = name };
        return source;
    }

    /// <summary>
    /// A background strip: count pictures laid side by side.
    /// </summary>
    static Transform Backgrounds(string name, Transform parent, string picture, int count)
    {
        Transform holder = Make(name, parent, 0, 0, typeof(HorizontalLayoutGroup)).transform;
        for (int i = 0; i < count; i++)
        {
            // Pictures are named picture plus index, such as Plains0 to Plains2 for a count of 3,
            // but all of them share one sprite named picture.
            Make(picture + i, holder, 0, 0, typeof(Image)).GetComponent<Image>().sprite = Art(picture);
        }
        return holder;
    }

    static GameObject Panel(Animal animal, Transform prefabs)
    {
        GameObject panel = Make(animal.name + "Panel", prefabs, 0, 0, typeof(Image), typeof(PanelData));
        panel.GetComponent<Image>().sprite = animal.sprite;
        // The object is named like cowPanel, while this is PanelData's own hiding field, which
        // holds just cow.
        panel.GetComponent<PanelData>().name = animal.name;
        return panel;
    }

    /// <summary>
    /// A paint tool: its button hands it to setSoundObj, and its sound plays while dragging.
    /// </summary>
    static GameObject Tool(string name, Transform parent, float x, SelectPaintSound paint)
    {
        GameObject tool = null;
        // tool is declared first so that the lambda can capture it; the lambda reads it at tap
        // time, when it holds the new button. All tools sit at y -500 on the paint panel.
        tool = Btn(name, parent, x, -500, () => paint.setSoundObj(tool));
        tool.AddComponent<AudioSource>().clip = new AudioClip { name = name };
        return tool;
    }
}
