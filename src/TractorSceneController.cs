/*
 * Runs the tractor home and level scene. Start sizes the scrolling background to the camera
 * aspect, restores the rated flag and panel progress from PlayerPrefs, and reopens menus when
 * returning from a mini-game scene. The first Play press runs two intro coroutines: one drives the
 * tractor to a point, the other slides the settings group down. The tractor coroutine then calls
 * NextPanel again. From then on, each NextPanel spawns a panel in bgElementsHolder, fills three
 * animal slots and starts MovePanel, which scrolls both background holders by move_value.
 * btnPlayEnabled, lastIndex, nextPanel, plainsCounter and the PlayerPrefs keys "PassedPanels" and
 * "CurrentPanelName" carry state between these calls.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class TractorSceneController : MonoBehaviour
{
    /// <summary>
    /// Wheel animation is switched on only while the tractor or the backgrounds are moving, and off
    /// when they stop.
    /// </summary>
    [Header("Animators")]
    public Animator wheelsAnimator;


    [Header("Instantiate Animals")]
    public List<Transform> vagons;
    /// <summary>
    /// Slots for spawned animals, indexed in step with animalsInVagons, so there must be at least
    /// as many holders as animals.
    /// </summary>
    public List<Transform> animalsHolders;
    public GameObject animalPrefab;


    [Header("Instantiate Bg")]
    public Transform bgElementsHolder;
    public GameObject[] bgElementsPrefabs;
    public GameObject lastBgElementPrefab;

    [Header("Plains holder")]
    public Transform bgPlainsHolder;
    public GameObject plainsPrefab;

    [Header("Moving on home panel")]
    public Transform point;
    public GameObject tractorHolder;

    [Header("Home_Play_Btns")]
    public GameObject btnPlay;
    public GameObject btnHome;
    public Transform pointStartPlay;
    public Transform pointStartHome;
    public Transform pointHomeDest;
    public Transform pointPlayDest;


    public GameObject settings;
    public Transform sound;
    public Transform privacy;
    public Transform rate;
    public Transform pointDownForRateAndMoreGBtns;
    public Transform pointOnScreenForRateAndMoreGBtns;
    public Transform pointRightSettingsBtns;

    [Header("Mini games")]
    public GameObject miniGames;
    public GameObject memoryGames;
    public GameObject miniGamesBtns;
    public GameObject paintPanel;

    public GameObject playBtnOnPost;
    public GameObject moreGamesBtnOnPost;

    public GameObject popUpExit;
    public GameObject popUpExitApplication;

    [Header("Scriptable objects")]
    public Animals animals;
    public PanelsData panelsData;

    public Transform topy;
    /// <summary>
    /// Not read or written anywhere in this class.
    /// </summary>
    private GameObject activePanel;
    /// <summary>
    /// Most recently instantiated panel; InstantietePanel overwrites it each call.
    /// </summary>
    private GameObject clone;
    public GameObject sun;

    /// <summary>
    /// Only changed by UpdateTargetXPositions, which lowers it by the first child's width.
    /// </summary>
    private float bgTargetX;
    public bool startAlredayPlayed;
    /// <summary>
    /// Cleared while MovePanel scrolls and set again when the scroll ends.
    /// </summary>
    private bool backBtnEnabled;

    [Header("List of animal panels")]
    public List<GameObject> panels;
    /// <summary>
    /// The panel currently shown; InstantietePanel compares against it so the same panel does not
    /// repeat back to back.
    /// </summary>
    public GameObject nextPanel;
    /// <summary>
    /// Count of panels spawned, wrapped to 0 once it reaches panels.Count; Start seeds it from the
    /// "panelIndex" pref.
    /// </summary>
    public int lastIndex;
    public float shelfSpeed = 320.0f;
    /// <summary>
    /// Gate for NextPanel: set false on entry and true again only at the end of
    /// startSceneMoveToPoint or MovePanel, so presses during a move are ignored.
    /// </summary>
    public bool btnPlayEnabled = true;
    /// <summary>
    /// Blocks showHideBtns while a settings slide coroutine is running; each coroutine sets it back
    /// to true when it finishes.
    /// </summary>
    private bool buttonSettingsEnabled = true;


    /// <summary>
    /// False from the start of MovePanel until one frame after the scroll ends.
    /// </summary>
    public bool tractorReachedDestination = true;

    [Header("Animals in vagons")]
    public List<Animal> animalsInVagons;
    /// <summary>
    /// Width in units of one panel, chosen in Start; each MovePanel scrolls exactly this far.
    /// </summary>
    private float move_value;
    private Vector2 sizeOfPanel;

    /// <summary>
    /// Counts InstantietePanel calls so the plains layer can be snapped back before it drifts off
    /// screen.
    /// </summary>
    public int plainsCounter;

    public GameObject lockObj;

    /// <summary>
    /// Set on the first NextPanel call; nothing in this class clears it, so after that Escape no
    /// longer opens the exit popup.
    /// </summary>
    private bool playClicked;

    public GameObject fenceOnStartScreen;


    void Start()
    {
        // The pref defaults to 0, so the rate button stays visible until rateFunc has stored 1.
        GameMenager.instance.rated = PlayerPrefs.GetInt("Rated", 0);
        if (GameMenager.instance.rated == 1)
        {
            rate.gameObject.SetActive(false);
        }

        // Clearing the flag keeps the music from restarting each time this scene is reloaded from
        // a mini-game.
        if(GameMenager.instance.firstTimeOnTractorScene == true)
        {
            if(PlayerPrefs.GetInt("SoundOn") == 1)
            {
                SoundManager.Instance.Play_GameplayMusic();
            }
            GameMenager.instance.firstTimeOnTractorScene = false;
        }        


        Debug.Log(Camera.main.aspect + " ASPECT ");
        // The ranges are tested narrowest first; the broad "above 2" branch must stay after the
        // two narrow ones or they would never be reached. For example, aspect 2.11 takes the
        // second branch (2100 wide), aspect 2.05 the third (2340) and aspect 1.78 the last (1920).
        // Height is 1440 in every branch.
        if (Camera.main.aspect > 2.156667f && Camera.main.aspect < 2.186667f)
        {
            Debug.Log(Camera.main.aspect);
            move_value = 2340.0f;
            sizeOfPanel = new Vector2(2340,1440);
            bgElementsHolder.GetComponent<RectTransform>().sizeDelta = sizeOfPanel;
            bgPlainsHolder.GetComponent<RectTransform>().sizeDelta = sizeOfPanel;
            bgElementsHolder.transform.GetChild(0).gameObject.GetComponent<RectTransform>().sizeDelta = sizeOfPanel;
            fenceOnStartScreen.transform.localScale = new Vector3(1.11f, 1.05f, 1 );

            foreach (Transform child in bgPlainsHolder.transform)
            {
                child.gameObject.GetComponent<RectTransform>().sizeDelta = sizeOfPanel;
            }
            Debug.Log("Postition x: " + bgElementsHolder.transform.localPosition.x);
        }
        else if (Camera.main.aspect > 2.1f && Camera.main.aspect < 2.12f )
        {
            Debug.Log("19:9");
            move_value = 2100.0f;
            sizeOfPanel = new Vector2(2100, 1440);
            bgElementsHolder.GetComponent<RectTransform>().sizeDelta = sizeOfPanel;
            bgPlainsHolder.GetComponent<RectTransform>().sizeDelta = sizeOfPanel;
            bgElementsHolder.transform.GetChild(0).gameObject.GetComponent<RectTransform>().sizeDelta = sizeOfPanel;
            foreach (Transform child in bgPlainsHolder.transform)
            {
                child.gameObject.GetComponent<RectTransform>().sizeDelta = sizeOfPanel;
            }
            Debug.Log("Postition x: " + bgElementsHolder.transform.localPosition.x);
        }
        else if (Camera.main.aspect > 2f)
        {
            Debug.Log( Camera.main.aspect);
            move_value = 2340.0f;
            sizeOfPanel = new Vector2(2340, 1440);
            bgElementsHolder.GetComponent<RectTransform>().sizeDelta = sizeOfPanel;
            bgPlainsHolder.GetComponent<RectTransform>().sizeDelta = sizeOfPanel;
            bgElementsHolder.transform.GetChild(0).gameObject.GetComponent<RectTransform>().sizeDelta = sizeOfPanel;
            fenceOnStartScreen.transform.localScale = new Vector3(1.11f, 1.05f, 1);

            foreach (Transform child in bgPlainsHolder.transform)
            {
                child.gameObject.GetComponent<RectTransform>().sizeDelta = sizeOfPanel;
            }
            Debug.Log("Postition x: " + bgElementsHolder.transform.localPosition.x);
        }
        else 
        {
            Debug.Log("16:9");
            move_value = 1920.0f;
            bgElementsHolder.GetComponent<RectTransform>().sizeDelta = new Vector2(1920, 1440);
            bgPlainsHolder.GetComponent<RectTransform>().sizeDelta = new Vector2(1920, 1440);
            sizeOfPanel= new Vector2(1920, 1440);
            bgElementsHolder.transform.GetChild(0).gameObject.GetComponent<RectTransform>().sizeDelta = sizeOfPanel;


            foreach (Transform child in bgPlainsHolder.transform)
            {
                child.gameObject.GetComponent<RectTransform>().sizeDelta = sizeOfPanel;
            }
            Debug.Log("Postition x: " + bgElementsHolder.transform.localPosition.x);
        }

        // The transition overlay is hidden on every entry except the first one after the splash
        // scene.
        if(GameMenager.instance.lastloadedscene != "Splash")
            GameObject.Find("TransitionScreenHolder/AnimationHolder").GetComponent<Animator>().Play("TransitionHide");

        // Restores progress before loading the panel list, which filters out panels already named
        // in "PassedPanels".
        lastIndex = PlayerPrefs.GetInt("panelIndex");
        loadNotPassedPanels();
        StartCoroutine("startSceneShowRateAndMoreGamesBtns");
        // lastloadedscene still holds the previous scene here; it is overwritten only after these
        // checks.
        if (GameMenager.instance.lastloadedscene == "MemmoryGame")
        {
            BackFromMemoryGame();
        }
        if (GameMenager.instance.lastloadedscene == "PuzzleGame" || GameMenager.instance.lastloadedscene == "Painting")
        {
            miniGames.SetActive(true);
        }
        GameMenager.instance.lastloadedscene = SceneManager.GetActiveScene().name;
        moveTopyOnRightPos();

        if (GameMenager.instance.backFromPaint == true)
        {
            openPaintChoosePicturePanel();
        }
    }

    /// <summary>
    /// Escape opens the exit confirmation only while Play has never been pressed in this scene.
    /// </summary>
    private void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape) && playClicked == false)
        {
            GameObject.Find("Canvas").GetComponent<MenuManager>().ShowPopUpMenu(popUpExitApplication);
        }
    }

    /// <summary>
    /// Spawns the next panel into bgElementsHolder and advances lastIndex. A stored
    /// "CurrentPanelName" that is non-empty and not yet in "PassedPanels" resumes that panel.
    /// Otherwise a random panel is picked, other than the one on screen. The plains layer and
    /// holder are then recycled so at most two panels remain.
    /// </summary>
    public void InstantietePanel()
    {

        if(lastIndex >= panels.Count)
        {
            lastIndex = 0;
        }

        // "PassedPanels" is one string, and matching is a substring test against it.
        if(PlayerPrefs.GetString("PassedPanels").Contains(PlayerPrefs.GetString("CurrentPanelName")) == false && PlayerPrefs.GetString("CurrentPanelName") != string.Empty)
        {
            Debug.Log("NASTAVLJAM");
            // Every panel whose name matches is instantiated and counted, so duplicate names would
            // spawn more than one.
            foreach (GameObject p in panels)
            {
                if (p.GetComponent<PanelData>().name == PlayerPrefs.GetString("CurrentPanelName"))
                {
                    clone = Instantiate(p, bgElementsHolder);
                    clone.name = p.GetComponent<PanelData>().name;
                    clone.transform.localPosition = new Vector3(clone.transform.localPosition.x, clone.transform.localPosition.y, 0);
                    clone.transform.localScale = Vector3.one;
                    clone.GetComponent<RectTransform>().sizeDelta = sizeOfPanel;
                    nextPanel = clone;
                    lastIndex++;
                }
            }
        }
        else
        {
            // With an empty list nothing is spawned and nextPanel keeps pointing at the previous
            // panel.
            if (panels.Count > 0 && lastIndex < panels.Count)
            {
                int nextIndex = Random.Range(0, panels.Count);
                // Rerolls until the name differs from the current panel. It is skipped when only
                // one panel is left, so that single panel can repeat.
                if(nextPanel != null && panels.Count > 1)
                {
                    while (panels[nextIndex].GetComponent<PanelData>().name == nextPanel.GetComponent<PanelData>().name)
                    {
                        nextIndex = Random.Range(0, panels.Count);
                    }
                }
                clone = Instantiate(panels[nextIndex], bgElementsHolder);
                clone.name = clone.GetComponent<PanelData>().name;
                clone.transform.localPosition = new Vector3(clone.transform.localPosition.x, clone.transform.localPosition.y, 0);
                clone.transform.localScale = Vector3.one;
                clone.GetComponent<RectTransform>().sizeDelta = sizeOfPanel;
                nextPanel = clone;
                lastIndex++;
            }
        }

        // Each scroll moves the plains about half of move_value, so two scrolls cover one width.
        // The counter goes 1, 2, 3 and is then reset to 1, so the snap back to -move_value/2
        // happens on every second call after the first two.
        plainsCounter++;
        if (plainsCounter == 3)
        {
            bgPlainsHolder.transform.localPosition = new Vector3(-move_value / 2, bgPlainsHolder.transform.localPosition.y, 0);
            plainsCounter = 1;
        }

        // Once a third panel exists, the oldest is destroyed and the holder is shifted right by
        // one panel width to offset its removal.
        if (bgElementsHolder.childCount > 2)
        {
            Destroy(bgElementsHolder.GetChild(0).gameObject);
            bgElementsHolder.transform.localPosition = new Vector3(bgElementsHolder.transform.localPosition.x + move_value, bgElementsHolder.transform.localPosition.y, 0);
        }
    }

    /// <summary>
    /// Button handler for Play. The first accepted press only starts the intro; the intro's
    /// coroutine calls back here to show the first panel. Later presses spawn a panel, pick its
    /// animals and start the scroll.
    /// </summary>
    public void NextPanel()
    {
        playClicked = true;
        if (btnPlayEnabled)
        {
            btnPlayEnabled = false;
            if (startAlredayPlayed == false)
            {
                StartCoroutine("startSceneMoveToPoint");
                StartCoroutine("startSceneMoveRateAndMoreGamesBtns");
                startAlredayPlayed = true;
                Debug.Log("PRvi");
                privacy.gameObject.SetActive(false);
                rate.gameObject.SetActive(false);
                sound.gameObject.SetActive(false);
            }
            else
            {
                // Must run before the animals are picked, because the picks use the new
                // nextPanel's name.
                InstantietePanel();
                Debug.Log("NePRvi");
                clearAnimalsList();
                if (nextPanel != null)
                {
                    // Names chosen so far are collected space-separated and passed to the second
                    // pick. The third slot always holds the panel's own named animal.
                    string animalName = string.Empty;
                    animalsInVagons.Add(animals.retRandomAnimal(nextPanel.GetComponent<PanelData>().name, animalName));
                    animalName += animalsInVagons[0].name + " ";
                    animalsInVagons.Add(animals.retRandomAnimal(nextPanel.GetComponent<PanelData>().name, animalName));
                    animalName += animalsInVagons[1].name + " ";
                    animalsInVagons.Add(animals.retAnimalWithName(nextPanel.GetComponent<PanelData>().name));
                }
                StartCoroutine("MovePanel");
                // Saving the name lets the next visit resume this panel through the first branch
                // of InstantietePanel.
                if (nextPanel != null)
                    PlayerPrefs.SetString("CurrentPanelName", nextPanel.GetComponent<PanelData>().name);
            }
        }
    }

    /// <summary>
    /// Scrolls the panel holder by move_value at 7 units per frame and the plains at 3.5, so speed
    /// follows frame rate. At 1920 wide the loop runs about 275 frames and the plains move about
    /// 960. Only the panel holder's position ends the loop; both destinations are fixed from the
    /// positions at the start.
    /// </summary>
    IEnumerator MovePanel()
    {
        backBtnEnabled = false;
        // lockObj stays active for the whole scroll and is turned off one frame after it ends.
        lockObj.SetActive(true);
        fillVagonsWithAnimals();
        tractorReachedDestination = false;
        wheelsAnimator.enabled = true;

        RectTransform rectT = bgElementsHolder.GetComponent<RectTransform>();
        RectTransform rectP = bgPlainsHolder.GetComponent<RectTransform>();

        Vector3 destination = new Vector3(rectT.localPosition.x - move_value, rectT.localPosition.y, 0);
        Vector3 destination2 = new Vector3(rectP.localPosition.x - move_value, rectP.localPosition.y, 0);

        while (rectT.localPosition.x > destination.x)
        {

            rectT.localPosition = Vector3.MoveTowards(rectT.localPosition, destination, 7);
            rectP.localPosition = Vector3.MoveTowards(rectP.localPosition, destination2, 3.5f);

            yield return new WaitForEndOfFrame();
        }

        Debug.Log("Moved Panel");
        wheelsAnimator.enabled = false;
        // Play is re-enabled one frame before tractorReachedDestination and the back button.
        btnPlayEnabled = true;

        yield return new WaitForEndOfFrame();

        tractorReachedDestination = true;
        lockObj.SetActive(false);
        backBtnEnabled = true;
        StartCoroutine("HomeShowBtns");
    }

    /// <summary>
    /// Lowers bgTargetX by the width of the first child of bgElementsHolder, or by 0 when the
    /// holder is empty.
    /// </summary>
    void UpdateTargetXPositions()
    {

        float firstChildWidth = 0;
        if (bgElementsHolder.childCount != 0)
        {
            firstChildWidth = bgElementsHolder.GetChild(0).GetComponent<RectTransform>().rect.width;
        }
        bgTargetX = bgTargetX - firstChildWidth;
    }

    /// <summary>
    /// Moves the tractor over 2 seconds to the point's x and z, keeping its own y. Lerp clamps at t
    /// = 1, so the last frame lands on the point. It then re-opens the Play gate and calls
    /// NextPanel, which now takes the later-press branch.
    /// </summary>
    IEnumerator startSceneMoveToPoint()
    {

        startAlredayPlayed = true;
        wheelsAnimator.enabled = true;
        Vector3 startPos = tractorHolder.transform.position;
        float moveTime = 0.0f;

        while (moveTime < 2)
        {
            moveTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
            tractorHolder.transform.position = Vector3.Lerp(startPos, new Vector3(point.position.x, startPos.y, point.position.z), moveTime / 2);
        }
        btnPlayEnabled = true;
        wheelsAnimator.enabled = false;
        NextPanel();
    }
    /// <summary>
    /// The loop runs 2 seconds but divides by 1.5, so the settings group reaches the lower point at
    /// 1.5 seconds and holds there, because Lerp clamps.
    /// </summary>
    IEnumerator startSceneMoveRateAndMoreGamesBtns()
    {
        Vector3 startPos2 = settings.transform.position;
        float moveTime = 0.0f;
        while (moveTime < 2)
        {
            moveTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
            settings.transform.position = Vector3.Lerp(startPos2, new Vector3(startPos2.x, pointDownForRateAndMoreGBtns.position.y, startPos2.z), moveTime / 1.5f);
        }
    }
    /// <summary>
    /// Same timing as the downward slide, but toward the on-screen point; Start begins it as the
    /// scene opens.
    /// </summary>
    IEnumerator startSceneShowRateAndMoreGamesBtns()
    {
        Vector3 startPos2 = settings.transform.position;
        float moveTime = 0.0f;
        while (moveTime < 2)
        {
            moveTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
            settings.transform.position = Vector3.Lerp(startPos2, new Vector3(startPos2.x, pointOnScreenForRateAndMoreGBtns.position.y, startPos2.z), moveTime / 1.5f);
        }
    }
    /// <summary>
    /// Spawns one 200x200 animal image per entry, in order, into the matching holder. It then
    /// shuffles them by swapping parent and local position between each animal and a random one; r
    /// can equal i, which leaves that pair as it was. This keeps the panel's own animal, always
    /// added last, from always landing in the last slot.
    /// </summary>
    public void fillVagonsWithAnimals()
    {
        List<GameObject> spawnedAnimals = new List<GameObject>();
        int j = 0;
        foreach(Animal anim in animalsInVagons)
        {
            GameObject a = Instantiate(animalPrefab, animalsHolders[j],false);
            a.transform.position = animalsHolders[j].position;
            a.GetComponent<RectTransform>().sizeDelta = new Vector2(200, 200);
            j++;
            a.GetComponent<Image>().sprite = anim.sprite;
            a.name = anim.name;
            spawnedAnimals.Add(a);
        }

        for (int i = 0; i < spawnedAnimals.Count; i++)
        {
            int r = Random.Range(0, spawnedAnimals.Count);
            Vector2 tmp = spawnedAnimals[i].transform.localPosition;
            Transform tmpPar = spawnedAnimals[i].transform.parent;
            spawnedAnimals[i].transform.parent = spawnedAnimals[r].transform.parent;
            spawnedAnimals[i].transform.localPosition = spawnedAnimals[r].transform.localPosition;
            spawnedAnimals[r].transform.parent = tmpPar;
            spawnedAnimals[r].transform.localPosition = tmp;
        }

    }

    /// <summary>
    /// Destroys every child under the animal holders and empties the list, so NextPanel starts each
    /// panel with no leftover animals.
    /// </summary>
    private void clearAnimalsList()
    {
        foreach(Transform holder in animalsHolders)
        {
            foreach(Transform child in holder)
            {
                Destroy(child.gameObject);
            }
        }
        animalsInVagons.Clear();
    }


    /// <summary>
    /// moveTime starts at 0.2 and t is moveTime × 1.2, so the first frame is already about a
    /// quarter of the way. t reaches 1 near moveTime 0.83, after which the button holds at topy
    /// height until the loop ends and the final snap.
    /// </summary>
    IEnumerator levelCompleteShowBtns()
    {
        Debug.Log("Show btns");        

        float moveTime = 0.2f;
        Vector3 v = new Vector3(0, 0, 0);
        while (moveTime < 1.5f)
        {
            moveTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
            v = pointStartPlay.position;
            // The start is read fresh each frame from pointStartPlay, so the Lerp runs from there up
            // to topy height.
            btnPlay.transform.position = Vector3.Lerp(pointStartPlay.position, new Vector3(v.x, topy.position.y, v.z), moveTime * 1.2f);

        }
        btnPlay.transform.position = new Vector3(v.x, topy.position.y, v.z);

    }
    /// <summary>
    /// Same timing as levelCompleteShowBtns, applied to the home button. MovePanel starts it when a
    /// scroll finishes.
    /// </summary>
    IEnumerator HomeShowBtns()
    {
        Debug.Log("Topy: " + topy.GetComponent<RectTransform>().anchoredPosition.y);
        Debug.Log("Show btns");

        float moveTime = 0.2f;
        Vector3 v = new Vector3(0, 0, 0);
        while (moveTime < 1.5f)
        {
            moveTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
            v = pointStartHome.position;
            btnHome.transform.position = Vector3.Lerp(pointStartHome.position, new Vector3(v.x, topy.position.y, v.z), moveTime * 1.2f);

        }
        btnHome.transform.position = new Vector3(v.x, topy.position.y, v.z);

    }

    public void hideBtns()
    {
        StartCoroutine("hideBtnsPlayClicked");
    }

    /// <summary>
    /// Reverses both show animations at once. There is no final snap, but t passes 1 near moveTime
    /// 0.83, so both buttons still settle on their start points.
    /// </summary>
    IEnumerator hideBtnsPlayClicked()
    {
        float moveTime = 0.2f;
        Vector3 v = new Vector3(0, 0, 0);
        while (moveTime < 1.5f)
        {
            moveTime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
            v = pointStartHome.position;
            btnHome.transform.position = Vector3.Lerp(new Vector3(v.x, topy.position.y, v.z), pointStartHome.position, moveTime * 1.2f);

            v = pointStartPlay.position;
            btnPlay.transform.position = Vector3.Lerp(new Vector3(v.x, topy.position.y, v.z), pointStartPlay.position, moveTime * 1.2f);
        }
    }

    /// <summary>
    /// Rebuilds panels from the full panelsData list, skipping any whose name appears anywhere in
    /// the "PassedPanels" string.
    /// </summary>
    public void loadNotPassedPanels()
    {
        panels.Clear();
        string passedString = PlayerPrefs.GetString("PassedPanels");
        foreach(GameObject p in panelsData.panels)
        {
            if(passedString.Contains(p.GetComponent<PanelData>().name) == false)
            {
                panels.Add(p);
            }
        }
    }

    /// <summary>
    /// Removes one entry whose name matches, the last match found. It does nothing when none match,
    /// and the "PassedPanels" pref is left unchanged.
    /// </summary>
    public void RemovePanel(GameObject panel)
    {
        GameObject tmp = null;
        foreach (GameObject p in panels)
        {
            if (p.GetComponent<PanelData>().name == panel.GetComponent<PanelData>().name)
            {
                tmp = p;
            }
        }
        if (tmp!=null)
        {
            panels.Remove(tmp);
        }
    }

    /// <summary>
    /// Only the passed list is cleared; lastIndex and "CurrentPanelName" are left as they are.
    /// </summary>
    public void resetLevelsAndStartFromHome()
    {
        PlayerPrefs.SetString("PassedPanels", string.Empty);
        loadNotPassedPanels();
    }

    public void ShowMiniGames()
    {
        miniGames.gameObject.SetActive(true);
        if (PlayerPrefs.GetInt("SoundOn") == 1)
        {
            SoundManager.Instance.Play_ButtonClick();
        }
    }
    
    public void ShowMemoryGame()
    {
        miniGamesBtns.gameObject.SetActive(false);
        memoryGames.gameObject.SetActive(true);
        if (PlayerPrefs.GetInt("SoundOn") == 1)
        {
            SoundManager.Instance.Play_ButtonClick();
        }
    }

    //Clears the last panel that is outside the screen and sets the bgElementHolder to the beginning
    public void clearBgElementsHolder()
    {
        // Destroy is deferred to the end of the frame, so the child count and sibling indices stay
        // fixed during this loop and only the last child survives.
        foreach (Transform child in bgElementsHolder)
        {
            if (child.GetSiblingIndex() < (bgElementsHolder.GetChildCount() - 1))
            {
                Destroy(child.gameObject);
            }
        }
        bgElementsHolder.transform.localPosition = new Vector3(-960.1846f, 0.0f, 0.0f);

        Vector2 tmp = bgElementsHolder.GetComponent<RectTransform>().anchoredPosition;
        // The anchored x is then forced to 0, keeping y.
        bgElementsHolder.GetComponent<RectTransform>().anchoredPosition = new Vector2(0,tmp.y);

        // An empty name makes the next InstantietePanel pick a random panel instead of resuming
        // one.
        PlayerPrefs.SetString("CurrentPanelName", string.Empty);
    }

    /// <summary>
    /// Stores the row count that GameMenager keeps for the memory game; SetMemoryGameY sets the
    /// column count.
    /// </summary>
    public void SetMemoryGameX(int x)
    {
        GameMenager.instance.numOfRowsForMemGame = x;
    }

    public void SetMemoryGameY(int y)
    {
        GameMenager.instance.numOfCollsForMemGame = y;
        GameObject tmpGO = GameObject.Find("Canvas");
        MenuManager menuManager = tmpGO.GetComponent<MenuManager>();
    }

    /// <summary>
    /// Reopens both the mini-games menu and the memory game menu, as Start does when the previous
    /// scene was the memory game.
    /// </summary>
    public void BackFromMemoryGame()
    {
        memoryGames.SetActive(true);
        miniGames.SetActive(true);
    }

    public void gotopaint(int index)
    {
        GameMenager.instance.indexOfDrawingPicture = index;
    }

    public void showPaintPanel()
    {
        paintPanel.SetActive(true);
        if (PlayerPrefs.GetInt("SoundOn") == 1)
        {
            SoundManager.Instance.Play_ButtonClick();
        }
    }

    /// <summary>
    /// Plays the click only when i is 1; unlike the other handlers, this one does not check the
    /// SoundOn pref.
    /// </summary>
    public void playBtnClick(int i)
    {
        if(i == 1)
            SoundManager.Instance.Play_ButtonClick();
    }

    /// <summary>
    /// Flipped as soon as a slide starts, so a press during the slide is ignored through
    /// buttonSettingsEnabled rather than through this flag.
    /// </summary>
    bool settingsBtnsOpened;
    public void showHideBtns()
    {
        if (!settingsBtnsOpened && buttonSettingsEnabled)
        {
            buttonSettingsEnabled = false;
            StartCoroutine("showSettingsBtns");
            settingsBtnsOpened = true;
        }
        else if(buttonSettingsEnabled)
        {
            buttonSettingsEnabled = false;
            StartCoroutine("HideSettingsBtns");
            settingsBtnsOpened = false;
        }
    }

    /// <summary>
    /// Each frame lerps from the buttons' current positions, so they ease out toward the settings
    /// x. t only reaches about 0.42 by 0.5 seconds, which is why they are snapped to the target
    /// after the loop.
    /// </summary>
    IEnumerator showSettingsBtns()
    {
        float movetime = 0.0f;
        while (movetime < 0.5f)
        {
            movetime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
            sound.position = Vector3.Lerp(sound.position, new Vector3(settings.transform.position.x, sound.position.y, 0), movetime / 1.2f);
            rate.position = Vector3.Lerp(rate.position, new Vector3(settings.transform.position.x, rate.position.y, 0), movetime / 1.2f);
            privacy.position = Vector3.Lerp(privacy.position, new Vector3(settings.transform.position.x, privacy.position.y, 0), movetime / 1.2f);

        }
        sound.position = new Vector3(settings.transform.position.x, sound.position.y, 0);
        rate.position = new Vector3(settings.transform.position.x, rate.position.y, 0);
        privacy.position = new Vector3(settings.transform.position.x, privacy.position.y, 0);
        buttonSettingsEnabled = true;
    }
    /// <summary>
    /// Each frame lerps from the settings x to pointRightSettingsBtns. t reaches about 0.6 at 0.5
    /// seconds, and the snap after the loop completes the move.
    /// </summary>
    IEnumerator HideSettingsBtns()
    {
        float movetime = 0.0f;
        while (movetime < 0.5f)
        {
            movetime += Time.deltaTime;
            yield return new WaitForEndOfFrame();
            sound.position = Vector3.Lerp(new Vector3(settings.transform.position.x, sound.position.y, 0), new Vector3(pointRightSettingsBtns.transform.position.x, sound.position.y, 0), movetime * 1.2f);
            rate.position = Vector3.Lerp(new Vector3(settings.transform.position.x, rate.position.y, 0), new Vector3(pointRightSettingsBtns.transform.position.x, rate.position.y, 0), movetime * 1.2f);
            privacy.position = Vector3.Lerp(new Vector3(settings.transform.position.x, privacy.position.y, 0), new Vector3(pointRightSettingsBtns.transform.position.x, privacy.position.y, 0), movetime * 1.2f);
        }
        sound.position = new Vector3(pointRightSettingsBtns.transform.position.x, sound.position.y, 0);
        rate.position = new Vector3(pointRightSettingsBtns.transform.position.x, rate.position.y, 0);
        privacy.position = new Vector3(pointRightSettingsBtns.transform.position.x, privacy.position.y, 0);
        buttonSettingsEnabled = true;
    }

    /// <summary>
    /// Places topy below the banner: a banner height of 100 gives anchored y of -250. The sun is
    /// moved to topy's world height and then dropped by a tenth of its own height; a 200-tall sun
    /// ends 20 units lower.
    /// </summary>
    public void moveTopyOnRightPos()
    {
        Debug.Log("HEIGHT: " + AdsManager.bannerHeight);
        topy.GetComponent<RectTransform>().anchoredPosition = new Vector2(topy.GetComponent<RectTransform>().anchoredPosition.x, -AdsManager.bannerHeight - 120f - 30);
        this.sun.transform.position = new Vector3(this.sun.transform.position.x, topy.transform.position.y, 0);
        this.sun.transform.localPosition = new Vector3(this.sun.transform.localPosition.x, this.sun.transform.localPosition.y - this.sun.GetComponent<RectTransform>().sizeDelta.y / 10, 0);
        Debug.Log("Topy.y: " + topy.GetComponent<RectTransform>().anchoredPosition.y);
    }

    /// <summary>
    /// Storing 1 makes Start hide the rate button on later loads.
    /// </summary>
    public void rateFunc()
    {
        GameMenager.instance.rated = 1;
        PlayerPrefs.SetInt("Rated", 1);
    }

    /// <summary>
    /// Disables the settings button and the two post buttons; nothing in this class enables them
    /// again.
    /// </summary>
    public void lockAllUI()
    {
        settings.GetComponent<Button>().interactable = false;
        playBtnOnPost.GetComponent<Button>().interactable = false;
        moreGamesBtnOnPost.GetComponent<Button>().interactable = false;
    }

    /// <summary>
    /// Clearing the flag first makes the paint picker open only once per return from the painting
    /// scene. The parent is activated too, so the panel shows even when its parent was inactive.
    /// </summary>
    void openPaintChoosePicturePanel()
    {
        GameMenager.instance.backFromPaint = false;
        paintPanel.SetActive(true);
        paintPanel.transform.parent.gameObject.SetActive(true);
    }

    public void quitAplication()
    {
        Application.Quit();
    }
}
