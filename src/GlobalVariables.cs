/*
 * Keeps game-wide state in static fields that any scene can read and write. This covers level
 * selection and loading flags, the chosen horse and its tack indices, garden decoration indices,
 * coins and purchase flags. Awake sets up input, keeps this object alive across scene loads, and
 * sets the application identifier.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SocialPlatforms;

public class GlobalVariables : MonoBehaviour {

	public static string applicationID;


	public static string unlockedButtonsForSession = string.Empty;
	public static string unlockedButtons = string.Empty;

	public static bool levelIsLoading; 
	public static string sceneToLoad;


	public bool unlockShade;

	public static int selectedLevelIndex;

	public static int instantiatedHorseIndex;

	public static int currentReins;
	public static int currentSaddle;
	public static int currentTail;
	public static int currentSaddleBlanket;
	public static int currentMane;

	public static int gardenDecorationCounter;
	public static int fenceIndex;
	public static int mainDecoIndex;
	public static int chairIndex;
	public static int flower0Index;
	public static int flower1Index;
	public static int flower2Index;
	public static int flower3Index;
	public static int flower4Index;

	public static int coins; 

	public static bool removeAdsOwned;
	public static bool unlockAllOwned;

	private static GameObject characterClone;

	public int numberOfRows;
	public int numberOfCols;

    private void Awake() {
		// Only one touch is reported at a time, so drag and tap handlers see a single finger.
		Input.multiTouchEnabled = false;

		DontDestroyOnLoad (this.gameObject);

		applicationID = "com.Country.Farm.Village.Farming.Games";
    }

	void Start () {
	}

	public void DisableLog(string msg)
	{
		// Turns off Debug logging for the whole app until logEnabled is set back to true.
		Debug.logger.logEnabled = false;
	}

}
