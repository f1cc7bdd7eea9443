/*
 * Holds a civilian's state as five public flags, with no behaviour of its own.
 */
using UnityEngine;

public class Civilian : MonoBehaviour
{
    public bool shouldMove;
    public bool immortal;
    public bool isInside;
    public bool onToilet;
    public bool banker;
}
