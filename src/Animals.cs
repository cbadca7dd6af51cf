using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every animal of the game, with its picture.
/// </summary>
public class Animals : ScriptableObject
{
    public List<Animal> animals;

    /// <summary>
    /// A random animal that is neither the panel's own nor one of usedNames, a space-separated
    /// list of names.
    /// </summary>
    public Animal retRandomAnimal(string panelName, string usedNames)
    {
        List<string> used = new List<string>(usedNames.Split(' '));
        List<Animal> free = new List<Animal>();
        foreach (Animal a in animals)
        {
            if (a.name != panelName && used.Contains(a.name) == false)
            {
                free.Add(a);
            }
        }
        return free[Random.Range(0, free.Count)];
    }

    public Animal retAnimalWithName(string name)
    {
        foreach (Animal a in animals)
        {
            if (a.name == name)
            {
                return a;
            }
        }
        return null;
    }
}
