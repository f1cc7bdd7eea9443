/*
 * Makes this UI Image alternate between two sprites every interval seconds, optionally toggling
 * its first child along with it. This happens only when the saved bank balance divided by
 * Parameters.standardSaveMultiplier is at least 500.
 */
using UnityEngine;
public class SwitchSprite : MonoBehaviour
{

    public bool blinkChild;
    private UnityEngine.UI.Image imageToChange;
    public float interval = 1f;
    public Sprite[] sprites = new Sprite[2];

    private void Start()
    {
        // The check runs only in Start. A balance that reaches 500 later starts no blinking until
        // this object starts again.
        if (PlayerPrefs.GetInt(Parameters.bankBalance) / Parameters.standardSaveMultiplier >= 500)
        {
            imageToChange = GetComponent<UnityEngine.UI.Image>();
            InvokeRepeating("Switch", interval, interval);
        }
    }

    void Switch()
    {
        // Any sprite other than sprites[0], including the starting one, switches to sprites[0] and
        // shows the child.
        if(imageToChange.sprite == sprites[0])
        {
            if (blinkChild)
            {
                transform.GetChild(0).gameObject.SetActive(false);
            }
            imageToChange.sprite = sprites[1];
        }
        else
        {
            if (blinkChild)
            {
                transform.GetChild(0).gameObject.SetActive(true);
            }
            imageToChange.sprite = sprites[0];
        }
    }

}
