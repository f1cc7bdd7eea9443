using GooglePlayGames;
using UnityEngine;

public class MainUI : MonoBehaviour
{
    // Set only from the Play Games sign-in answer.
    public static bool isAuthenticated;

    private void Start()
    {
        PlayGamesPlatform.Instance.Authenticate((bool success) =>
        {
            isAuthenticated = success;
            Debug.Log("Play Games sign-in: " + success);
        });
    }
}
