/*
 * On Awake, uses the system language if it is English, Spanish or Portuguese, and English
 * otherwise.
 */
using UnityEngine;

public class SetLanguage : MonoBehaviour
{

    private void Awake()
    {
        if (Application.systemLanguage == SystemLanguage.English || Application.systemLanguage == SystemLanguage.Spanish || Application.systemLanguage == SystemLanguage.Portuguese)
        {
            LanguageDictionary.SetLanguage(Application.systemLanguage);
        }
        else
        {
            LanguageDictionary.SetLanguage(SystemLanguage.English);
        }

        // The log prints the system language even when English was set as the fallback.
        Debug.Log("<color=cyan>Language set: " + Application.systemLanguage + "</color>", gameObject);
    }

}
