/*
 * Fires the Animator trigger named by triggerName once, on Start.
 */
using UnityEngine;

public class SetAnimationTrigger : MonoBehaviour
{
    public string triggerName = "idle";
    private void Start()
    {
        GetComponent<Animator>().SetTrigger(triggerName);
    }
}
