/*
 * Holds an enemy's state as five public flags, with no behaviour of its own.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    public bool shouldMove;
    public bool shouldRotate;
    public bool onlyAttack;
    public bool isInside;
    public bool onToilet;
}
