/*
 * Shows a pop-up menu by turning its game object on.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour
{
    public void ShowPopUpMenu(GameObject popUp)
    {
        popUp.SetActive(true);
    }
}
