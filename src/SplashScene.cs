/*
 * Shows a splash screen that fits its background panels to the screen's aspect ratio, initializes
 * ads, and loads TractorScene after about three seconds. Start launches the timer coroutine, calls
 * AdsManager.Instance.Initialize and then aspect, which gives each resized panel a width of 1920,
 * 2100 or 2340 at height 1440.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SplashScene : MonoBehaviour
{
    private int appStartedNumber;
    private AsyncOperation progress;

    private Image progressBar;
    private float myProgress;

    private string sceneToLoad;
    
    public GameObject bgPlainsHolder, bgElementsHolder;

    private Vector2 sizeOfPanel;

    void Start()
    {

        sceneToLoad = "MainScene";
        StartCoroutine(LoadScene());
        AdsManager.Instance.Initialize();

        aspect();

    }

    /// <summary>
    /// Waits one second three times, so the switch comes roughly three seconds after Start, then
    /// loads TractorScene by name.
    /// </summary>
    IEnumerator LoadScene()
    {

        int time=0;
        while(time<3)
        {
            time++;
            yield return new WaitForSeconds(1);
        }
        SceneManager.LoadScene("TractorScene");
    }

    void aspect()
    {
        // The narrow 2.1–2.12 window must be tested before the broader aspect > 2 branch, which
        // would otherwise take it; an aspect of 2.11 gives width 2100.
        if ((Camera.main.aspect > 2.1f) && (Camera.main.aspect<2.12f))
        {
            Debug.Log("19:9");
            sizeOfPanel = new Vector2(2100, 1440);

            bgElementsHolder.GetComponent<RectTransform>().sizeDelta = sizeOfPanel;
            bgPlainsHolder.GetComponent<RectTransform>().sizeDelta = sizeOfPanel;
            // Only the first child of bgElementsHolder is resized, whereas the loop covers every
            // child of bgPlainsHolder.
            bgElementsHolder.transform.GetChild(0).gameObject.GetComponent<RectTransform>().sizeDelta = sizeOfPanel;
            foreach (Transform bgPlain in bgPlainsHolder.transform)
            {
                bgPlain.gameObject.GetComponent<RectTransform>().sizeDelta = sizeOfPanel;
            }
            
            Debug.Log("Postition x: " + bgElementsHolder.transform.localPosition.x);
        }
        else if (Camera.main.aspect > 2f)
        {
            Debug.Log("VECE OD 19:9");
            sizeOfPanel = new Vector2(2340, 1440);

            bgElementsHolder.GetComponent<RectTransform>().sizeDelta = sizeOfPanel;
            bgPlainsHolder.GetComponent<RectTransform>().sizeDelta = sizeOfPanel;
            bgElementsHolder.transform.GetChild(0).gameObject.GetComponent<RectTransform>().sizeDelta = sizeOfPanel;
            foreach (Transform bgPlain in bgPlainsHolder.transform)
            {
                bgPlain.gameObject.GetComponent<RectTransform>().sizeDelta = sizeOfPanel;
            }
            
            Debug.Log("Postition x: " + bgElementsHolder.transform.localPosition.x);
        }
        else
        {
            // Aspects of 2 or below, such as 16:9 at about 1.78, fall here and get width 1920.
            Debug.Log("16:9");

            bgElementsHolder.GetComponent<RectTransform>().sizeDelta = new Vector2(1920, 1440);
            bgPlainsHolder.GetComponent<RectTransform>().sizeDelta = new Vector2(1920, 1440);
            sizeOfPanel = new Vector2(1920, 1440);
            bgElementsHolder.transform.GetChild(0).gameObject.GetComponent<RectTransform>().sizeDelta = sizeOfPanel;
            foreach (Transform bgPlain in bgPlainsHolder.transform)
            {
                bgPlain.gameObject.GetComponent<RectTransform>().sizeDelta = sizeOfPanel;
            }

            Debug.Log("Postition x: " + bgElementsHolder.transform.localPosition.x);
        }

        


    }

}
