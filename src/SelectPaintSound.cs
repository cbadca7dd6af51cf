/*
 * Plays a sound while a drag lasts: OnBeginDrag starts the AudioSource on selectedOne and
 * OnEndDrag stops it, skipped when its name matches flood's.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SelectPaintSound : MonoBehaviour, IBeginDragHandler,IEndDragHandler {

    public GameObject selectedOne;

    public GameObject brush, flood, eraser;

    // Use this for initialization
    void Start () {
		
	}

    /// <summary>
    /// Needs to run before any drag, as both handlers read selectedOne.
    /// </summary>
    public void setSoundObj(GameObject soundObj)
    {
        selectedOne = soundObj;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        
        if(selectedOne.name != flood.name)
        {
            selectedOne.GetComponent<AudioSource>().Play();
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        if (selectedOne.name != flood.name)
        {
            selectedOne.GetComponent<AudioSource>().Stop();
        }
    }


}
