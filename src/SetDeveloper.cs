/*
 * Saves Parameters.devNumber[devNumber] under "chosenChar" and loads gameplay. Index 0 unlocks one
 * achievement and any other index unlocks a second one.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.Analytics;

public class SetDeveloper : MonoBehaviour
{
	public void SetDev(int devNumber = 0)
    {
        PlayerPrefs.SetInt("chosenChar", Parameters.devNumber[devNumber]);
        if (devNumber == 0)
            Achievements.Unlock("YOUR_ACHIEVEMENT_ID_FIRST_DEVELOPER");
        else
            Achievements.Unlock("YOUR_ACHIEVEMENT_ID_SECOND_DEVELOPER");
        SceneManager.LoadScene("gameplay");
    }
}
