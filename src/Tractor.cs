/*
 * Moves a tractor to a target position with its wheel animations running, and fills its wagons
 * with animal images. On start, a coroutine waits four seconds, enables every wheel Animator,
 * interpolates the position over five seconds, then disables them again. initNewAnimals clears
 * earlier animal images and places the given animal plus two different animals, each on its own
 * randomly chosen wagon among the first three.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Tractor : MonoBehaviour
{
    public Animals animals;
    public List<GameObject> wheels;
    private Vector3 startPos;
    public Transform startPosOfTractor;
    public Transform wagonsParent;
    public List<GameObject> wagons;
    public GameObject prefabOfAnimal;

    // Start is called before the first frame update
    void Start()
    {
        // Saved once so that the interpolation runs from a fixed origin rather than from the
        // moving current position.
        startPos = transform.position;
        StartCoroutine("moveOnStartPos");
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    IEnumerator moveOnStartPos()
    {
        yield return new WaitForSeconds(4);
        startWheels();
        float movetime = 0;
        while (movetime < 5)
        {
            movetime += Time.deltaTime;
            yield return new WaitForEndOfFrame();

            // movetime can pass 5 on the last frame, and Lerp clamps the fraction to 1, so the
            // tractor ends exactly on the target.
            transform.position = Vector3.Lerp(startPos, startPosOfTractor.position, movetime / 5);
        }//end while

        stopWheels();
    }//end coroutine

    public void startWheels()
    {
        foreach (GameObject g in wheels)
        {
            g.GetComponent<Animator>().enabled = true;
        }
    }

    public void stopWheels()
    {
        foreach (GameObject g in wheels)
        {
            g.GetComponent<Animator>().enabled = false;
        }
    }

    public void initNewAnimals(Animal animal)
    {
        foreach(Transform t in wagonsParent.transform)
        {
            if (t.gameObject.tag != "wagon")
            {
                // Removes every child not tagged wagon, that is, images placed by an earlier call.
                Destroy(t.gameObject);
            }
        }
        System.Random rd = new System.Random();
        List<int> indexes = new List<int>();
        indexes.Add(0);
        indexes.Add(1);
        indexes.Add(2);
        // indexes holds the unused wagon slots (0 to 2), so wagons needs at least three entries,
        // each with a child marking the spot.
        int index = indexes[rd.Next(0, indexes.Count)];
        //first wagon (for sure there is the same sprite)
        GameObject obj = Instantiate(prefabOfAnimal,wagonsParent,false);
        obj.transform.position = wagons[index].transform.GetChild(0).transform.position;
        // Being first among siblings draws the image behind the wagon images.
        obj.transform.SetSiblingIndex(0);
        obj.name = animal.name;
        obj.GetComponent<Image>().sprite = animal.sprite;
        indexes.Remove(index);
        for(int i = 0; i < 2; i++)
        {
            bool cont = false;
            index = indexes[rd.Next(0, indexes.Count)];
            // With one slot left, rd.Next(0, 1) already yields 0, so this picks the same slot.
            if(indexes.Count == 1)
            {
                index = indexes[0];
            }
            indexes.Remove(index);
            // Draws until an animal with a different name comes up, so the list must hold at least
            // one such animal; the two extra animals may match each other.
            while (!cont)
            {
                int ind = rd.Next(0,animals.animals.Count);
                if(animals.animals[ind].name != animal.name)
                {
                    obj = Instantiate(prefabOfAnimal, wagonsParent, false);
                    obj.transform.position = wagons[index].transform.GetChild(0).transform.position;
                    obj.transform.SetSiblingIndex(0);
                    obj.name = animals.animals[ind].name;
                    obj.GetComponent<Image>().sprite = animals.animals[ind].sprite;
                    cont = true;
                }
                
            }
        }
    }
}
