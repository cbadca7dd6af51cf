/*
 * A serializable pair of an animal's name and its sprite.
 */
using UnityEngine;

[System.Serializable]
public class Animal
{
    public string name;
    public Sprite sprite;
}
