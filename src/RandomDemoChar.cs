/*
 * Spawns one prefab from demoChars as a child, at this object's position and rotation. While some
 * indices are missing from shownCharacters it keeps drawing until it finds one of them, and Start
 * spawns the first.
 */
using UnityEngine;
using System.Collections.Generic;

public class RandomDemoChar : MonoBehaviour
{

    public Transform[] demoChars = new Transform[2];
    public int attempts;
    public List<int> shownCharacters;
	void Start ()
    {
        NewRandomChar();
	}

    private void OnDrawGizmos()
    {
        Gizmos.color = new Color32(0, 255, 0, 125);
        Gizmos.DrawCube(transform.position + new Vector3(0,0.25f,0), new Vector3(0.5f, 0.5f, 0.5f));
    }

    public void NewRandomChar()
    {
        attempts++;
        int random = Random.Range(0, demoChars.Length);

        // Once every index is recorded, the first random pick is used as drawn. With 2 prefabs,
        // the third call may therefore repeat either one.
        if (shownCharacters.Count < demoChars.Length)
        {
            while (shownCharacters.Contains(random))
            {
                random = Random.Range(0, demoChars.Length);

            }
            shownCharacters.Add(random);
        }

        Transform newChar = Instantiate(demoChars[random]);
        newChar.position = transform.position;
        newChar.eulerAngles = transform.eulerAngles;
        newChar.parent = transform;
    }

}
