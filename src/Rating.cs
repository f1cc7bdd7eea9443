/*
 * Drives a star-rating screen. Each star tap calls Rate, which stores the score and restarts a
 * coroutine that relights the star sprites, plays a sound, flashes a short reaction above the
 * highest lit star and sets bottomText. Continue, also reached by Escape, stores a completion
 * flag, then either opens StoreWindow for scores above 3 or loads the gameplay scene after a short
 * delay. Analytics receives a "rating" custom event on Start, one with the score when there is
 * one, and one with whether the player voted.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Rating : MonoBehaviour
{

    /// <summary>
    /// Index 0 is the unlit star sprite and index 1 the lit one.
    /// </summary>
    public Sprite[] ratingStar = new Sprite[2];
    /// <summary>
    /// Holds one clip per star count: ratingSounds[stars - 1] plays, so five entries cover 1 to 5
    /// stars.
    /// </summary>
    public AudioClip[] ratingSounds = new AudioClip[5];

    private string starReaction = "Ok!";
    private string storeURL = string.Empty;

    public GameObject StoreWindow;
    public Text topText;
    public Text bottomText;

    private int score;
    private AudioSource audioSource;

    public GameObject tapButton;

    /// <summary>
    /// bye counts one-star results and thanks counts five-star results. Neither is ever reset, and
    /// together they pick the messages for case 1 and case 5.
    /// </summary>
    private int bye;
    private int thanks;

    private Coroutine highlight;

    private void Awake()
    {
        audioSource = GetComponent<AudioSource>();
    }

    private void Start()
    {
        string eventName = "rating";

        var customData = new Dictionary<string, object>();
        customData.Add("showed_up", true);
        Analytics.CustomEvent(eventName, customData);
    }

    private void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            Continue();
        }
    }

    public void Continue()
    {
        // This is stored before any branch, so it is set whether or not the player voted.
        PlayerPrefs.SetInt("rating_final", 1);

        if (didVote())
        {
            // Scores above 3 only show StoreWindow and load no scene here; TakeToStore loads it
            // afterwards through Skip.
            if(score > 3)
            {
                StoreWindow.SetActive(true);
            }
            else
            {
                Skip();
            }

            Debug.Log("Sending score of: " + score + " stars to Analytics...");

            string eventName = "rating";
            var customData = new Dictionary<string, object>();
            customData.Add("score", score);
            Analytics.CustomEvent(eventName, customData);
        }
        else
        {
            Skip();
        }

        string eventName1 = "rating";
        var customData1 = new Dictionary<string, object>();
        // didVote is evaluated again here. score has not changed since the earlier check, so both
        // give the same answer.
        customData1.Add("voted", didVote());
        Analytics.CustomEvent(eventName1, customData1);

    }

    private void LoadScene()
    {
        SceneManager.LoadScene("gameplay");
    }

    /// <summary>
    /// Returns true for any score above zero. score stays 0 until Rate is called with a positive
    /// value.
    /// </summary>
    bool didVote()
    {
        if (score > 0)
        {
            return true;
        }
        return false;
    }

    public void Rate(int stars = 5)
    {
        // Tapping the first star while the score is already 1 clears the rating. Both values
        // become 0, so the coroutine unlights every star and blanks the text.
        if(score == 1 && stars == 1)
        {
            score = 0;
            stars = 0;
        }

        score = stars;

        // A new tap stops the earlier highlight, so its stars and sound don't outlast the new score.
        if (highlight != null)
        {
            StopCoroutine(highlight);
        }
        highlight = StartCoroutine(HighlightRating(stars));

        tapButton.SetActive(false);
    }

    IEnumerator HighlightRating(int stars = 5)
    {
        // These three checks cover every value: below 3 gives "No!", 3 gives "Ok!" and above 3
        // gives "Yes!". They run before the first yield, so StarReaction started later reads the
        // new text.
        if (stars < 3)
        {
            starReaction = "No!";
        }

        if(stars == 3)
        {
            starReaction = "Ok!";
        }

        if(stars > 3)
        {
            starReaction = "Yes!";
        }

        if (stars < 5 && stars > 0)
        {
            // Unlights children from the last one down to index stars, one every 0.05 s. With 5
            // children and 2 stars, children 4, 3 and 2 are reset.
            for (int i = transform.childCount - 1; i > stars - 1; i--)
            {
                transform.GetChild(i).GetComponent<Image>().sprite = ratingStar[0];
                yield return new WaitForSeconds(0.05f);
            }
        }

        // A score of 0 unlights every star at once, with no delay.
        if (stars == 0)
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).GetComponent<Image>().sprite = ratingStar[0];
            }
        }

        if (stars > 0)
        {
            // Lights children 0 to stars-1 in order and plays each one's Animation. A 3-star tap
            // lights children 0, 1 and 2 over about 0.15 s before the sound starts.
            for (int i = 0; i < stars; i++)
            {
                transform.GetChild(i).GetComponent<Image>().sprite = ratingStar[1];
                transform.GetChild(i).GetComponent<Animation>().Play();
                yield return new WaitForSeconds(0.05f);
            }

            audioSource.clip = ratingSounds[stars - 1];
            audioSource.Play();
            // stars - 1 is the child index of the highest lit star, where the reaction text
            // appears.
            StartCoroutine(StarReaction(stars - 1));
        }

        switch (stars)
        {
            case 0:
                bottomText.text = string.Empty;
                break;

            case 1:
                // Pairs where bye equals thanks get their own texts; otherwise bye alone chooses.
                // For example, a first one-star tap after one five-star result (bye 0, thanks 1)
                // shows "What?".
                if (bye == 0 && thanks == 0)
                {
                    bottomText.text = LanguageDictionary.GetTranslation("I have a secret, tap 5 stars!");
                }
                else if (bye == 0 && thanks == 1)
                {
                    bottomText.text = LanguageDictionary.GetTranslation("What?");
                }
                else if (bye == 1 && thanks == 1)
                {
                    bottomText.text = LanguageDictionary.GetTranslation("Ok, you're not!");
                }
                else if (bye == 2 && thanks == 2)
                {
                    bottomText.text = LanguageDictionary.GetTranslation("Don't you like this awesome game?");
                }
                else if (bye == 3 && thanks == 3)
                {
                    bottomText.text = LanguageDictionary.GetTranslation("It's not fair!\n :(");
                }
                else if (bye == 4 && thanks == 4)
                {
                    bottomText.text = LanguageDictionary.GetTranslation("Ok, we got it!");
                }
                else if (bye == 1)
                {
                    bottomText.text = LanguageDictionary.GetTranslation("We deserve better than that!\n:(");
                }
                else if (bye == 2)
                {
                    bottomText.text = LanguageDictionary.GetTranslation("Why?");
                }
                else
                {
                    bottomText.text = LanguageDictionary.GetTranslation("It's so unfair!\n :(");
                }

                // bye is raised only after the text is chosen, so the next one-star tap sees the
                // new count.
                bye++;

                break;

            case 2:
                bottomText.text = LanguageDictionary.GetTranslation("Oh, come on!");
                break;

            case 3:
                bottomText.text = LanguageDictionary.GetTranslation("One more star, please!");
                break;

            case 4:
                bottomText.text = LanguageDictionary.GetTranslation("Ohhh, we love you too!");
                break;

            case 5:
                // The texts step through thanks values 0 to 3. From the fifth five-star result on,
                // the last text repeats.
                if (thanks == 0)
                {
                    bottomText.text = LanguageDictionary.GetTranslation("You're the best player in the world!");
                }
                else if (thanks == 1)
                {
                    bottomText.text = LanguageDictionary.GetTranslation("Seriously, we love you!");
                }
                else if (thanks == 2)
                {
                    bottomText.text = LanguageDictionary.GetTranslation("You're awesome!");
                }
                else if (thanks == 3)
                {
                    bottomText.text = LanguageDictionary.GetTranslation("You have a good taste!");
                }
                else
                {
                    bottomText.text = LanguageDictionary.GetTranslation("You're our hero! We'll never forget that!");
                }

                thanks++;

                break;
        }
    }

    IEnumerator StarReaction(int starNumber = 0)
    {
        // Each star child needs a Text as its own first child. That text is shown for 0.25 s and
        // then hidden.
        transform.GetChild(starNumber).GetChild(0).GetComponent<Text>().text = starReaction;
        transform.GetChild(starNumber).GetChild(0).GetComponent<Text>().enabled = true;

        yield return new WaitForSeconds(0.25f);

        transform.GetChild(starNumber).GetChild(0).GetComponent<Text>().enabled = false;
    }

    public void Skip()
    {
        // Invoke looks LoadScene up by name, so renaming that method stops the scene from loading.
        // The gameplay scene loads 0.2 s later.
        Invoke("LoadScene", 0.2f);
    }

    public void TakeToStore()
    {
        // Opens the store page, then loads gameplay the same way Skip does.
        storeURL = "https://play.google.com/store/apps/details?id=com.example.westerngame";
        Application.OpenURL(storeURL);
        Skip();
    }

}
