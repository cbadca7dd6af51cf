/*
 * Each click moves an image to the next sprite in a list, wrapping after the last one, and plays a
 * sound only when SoundManager.soundOn is 1.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Advertisements;

public class sun : MonoBehaviour, IPointerClickHandler {
	public GameObject face;
	public AudioSource source;
	public List<Sprite> faces;
	public int index = 0;

	void Start () {
	}
	public void OnPointerClick(PointerEventData pointerEventData)
	{
		// The index rises before the check, so the first click shows faces[1], and a one-sprite
		// list stays at 0.
		index++;
		if (index >= faces.Count) {
			index = 0;
		}
		face.GetComponent<Image> ().sprite = faces [index];
		if (SoundManager.soundOn==1) {
			source.Play ();
		}
	}



}
