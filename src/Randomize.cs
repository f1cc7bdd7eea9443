/*
 * When levelCount is negative, Awake disables this object with chance 1/chance: one in two for
 * chance 2.
 */
using UnityEngine;

public class Randomize : MonoBehaviour
{
    [Range(2,3)]
    public int chance = 2;
    private void Awake()
    {
        if (Level.manager.levelCount < 0)
        {
            int random = Random.Range(0, chance);
            if (random == 0)
            {
                gameObject.SetActive(false);
            }
        }
    }

}
