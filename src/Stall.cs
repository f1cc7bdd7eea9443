/*
 * A plain data component: six flags, each paired with an array of GameObject variants sized 2 to
 * 4. It has no behaviour of its own.
 */
using UnityEngine;

public class Stall : MonoBehaviour
{

    public bool stillCharacter;
    public GameObject[] stillCharacters = new GameObject[2];

    public bool shootingCharacter;
    public GameObject[] shootingCharacters = new GameObject[2];

    public bool horse;
    public GameObject[] horses = new GameObject[3];

    public bool revolver;
    public GameObject[] revolvers = new GameObject[3];

    public bool shotgun;
    public GameObject[] shotguns = new GameObject[4];

    public bool meelee;
    public GameObject[] meelees = new GameObject[4];

}
