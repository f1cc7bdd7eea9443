/*
 * On Awake, swaps the positions of the first two buildings with a one-in-two chance.
 */
using UnityEngine;

public class SwitchBuildings : MonoBehaviour
{

    public Transform[] buildings = new Transform[2];

    void Awake()
    {
        // The positions are copied first, so the swap reads original values rather than one
        // already overwritten.
        Vector3[] positions = new Vector3[buildings.Length];
        for (int i = 0; i < positions.Length; i++)
        {
            positions[i] = buildings[i].position;
        }

        // With more than two buildings, only indices 0 and 1 ever swap.
        if(buildings.Length > 1)
        {
            int random = Random.Range(0, 2);

            if(random == 0)
            {
                buildings[0].position = positions[1];
                buildings[1].position = positions[0];
            }
        }
    }
}
