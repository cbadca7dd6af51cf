/*
 * Loads the scene named "TransitionScene" in place of the current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class animatorController : MonoBehaviour {
	public void GoNextScene()
	{
		SceneManager.LoadScene ("TransitionScene");
	}
}
