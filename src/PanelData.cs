using UnityEngine;

/// <summary>
/// On each level panel; name is the animal the panel shows, a field of its own so clones keep it.
/// </summary>
public class PanelData : MonoBehaviour
{
    public new string name;
}
