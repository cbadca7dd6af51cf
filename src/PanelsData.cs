/*
 * Holds the panel prefabs; TractorScene fills it with one per animal.
 */
using System.Collections.Generic;
using UnityEngine;

public class PanelsData : ScriptableObject
{
    public List<GameObject> panels;
}
