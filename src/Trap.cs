using UnityEngine;

public class Trap : MonoBehaviour
{
    // False once the trap has gone off.
    public bool isSet = true;

    public void PutTrap()
    {
        isSet = true;
    }

    public void Idle()
    {
        GetComponent<Animator>().SetTrigger("idle");
    }
}
