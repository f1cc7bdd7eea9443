/*
 * Checks the rating screen. Tapping stars lights them, plays a sound and an animation, shows a
 * short reaction, and picks a bottom message based on earlier taps. Continue, the Escape key and
 * the store button then record analytics events, save rating_final and leave the screen. The
 * constructor builds the scene and runs one frame before each test.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class RatingTests : SceneTest
{
    public RatingTests()
    {
        Scenes.RatingScene();
        Engine.Frame();
    }

    private static string[] Stars()
    {
        // The first five children of the rating object are the stars, and child 0 is star one.
        return Enumerable.Range(0, 5).Select(i => Scenes.rating.transform.GetChild(i).GetComponent<Image>().sprite.name).ToArray();
    }

    private static object[] Events(string key)
    {
        // Collects the value under the given key from each analytics event that has it, in the
        // order the events were sent.
        return Analytics.events.Where(e => e.data.ContainsKey(key)).Select(e => e.data[key]).ToArray();
    }

    [Fact]
    public void Tapped_stars_light_up_play_and_answer()
    {
        Scenes.rating.Rate(3);
        // At 0.4 s the reaction is still showing, and it is gone after 0.3 s more.
        Run(0.4f);

        Assert.Equal(new[] { "Full star", "Full star", "Full star", "Empty star", "Empty star" }, Stars());
        Assert.True(Scenes.rating.transform.GetChild(2).GetComponent<Animation>().isPlaying);
        Assert.False(Scenes.rating.transform.GetChild(3).GetComponent<Animation>().isPlaying);
        Assert.Equal("Star sound 3", Scenes.rating.GetComponent<AudioSource>().clip.name);
        Assert.True(Scenes.rating.GetComponent<AudioSource>().isPlaying);
        Assert.Equal("One more star, please!", Scenes.bottomText.text);
        Assert.False(Scenes.tapButton.activeSelf);
        Text reaction = Scenes.rating.transform.GetChild(2).GetChild(0).GetComponent<Text>();
        Assert.Equal("Ok!", reaction.text);
        Assert.True(reaction.enabled);
        Run(0.3f);
        Assert.False(reaction.enabled);

        Scenes.rating.Rate(5);
        // A tap of 2 only 0.06 s after a tap of 5 still decides the final stars, sound and
        // message.
        Run(0.06f);
        Scenes.rating.Rate(2);
        Run(0.5f);
        Assert.Equal(new[] { "Full star", "Full star", "Empty star", "Empty star", "Empty star" }, Stars());
        Assert.Equal("Star sound 2", Scenes.rating.GetComponent<AudioSource>().clip.name);
        Assert.Equal("Oh, come on!", Scenes.bottomText.text);
    }

    /// <summary>
    /// The message depends on earlier taps. For example, 1 alone asks for five stars, 5 then 1
    /// answers "What?", and repeated 1-2 swings lead to harsher messages.
    /// </summary>
    [Theory]
    [InlineData(new[] { 1 }, "I have a secret, tap 5 stars!")]
    [InlineData(new[] { 5, 1 }, "What?")]
    [InlineData(new[] { 1, 5, 1 }, "Ok, you're not!")]
    [InlineData(new[] { 1, 2, 1 }, "We deserve better than that!\n:(")]
    [InlineData(new[] { 1, 2, 1, 2, 1 }, "Why?")]
    [InlineData(new[] { 1, 5, 1, 5, 1 }, "Don't you like this awesome game?")]
    [InlineData(new[] { 1, 2, 1, 2, 1, 2, 1 }, "It's so unfair!\n :(")]
    [InlineData(new[] { 5, 5, 5, 5, 5 }, "You're our hero! We'll never forget that!")]
    public void Message_follows_the_earlier_one_and_five_star_taps(int[] taps, string message)
    {
        foreach (int stars in taps)
        {
            // Each tap is given 0.5 s so its message settles before the next tap.
            Scenes.rating.Rate(stars);
            Run(0.5f);
        }
        Assert.Equal(message, Scenes.bottomText.text);
    }

    [Fact]
    public void Message_comes_in_the_language_set()
    {
        LanguageDictionary.SetLanguage(SystemLanguage.Portuguese);
        Scenes.rating.Rate(4);
        Run(0.5f);
        Assert.Equal("Ohhh, nós também te amamos!", Scenes.bottomText.text);
    }

    [Fact]
    public void Star_one_tapped_twice_clears_and_Continue_skips()
    {
        Scenes.rating.Rate(1);
        Run(0.5f);
        // Tapping star one again, while only that star is lit, clears every star and the message.
        Scenes.rating.Rate(1);
        Run(0.5f);
        Assert.All(Stars(), s => Assert.Equal("Empty star", s));
        Assert.Equal(string.Empty, Scenes.bottomText.text);

        Scenes.rating.Continue();
        Run(0.3f);
        Assert.Equal("gameplay", SceneManager.loadedScene);
        // With no rating left, no score event is sent and voted is false.
        Assert.Empty(Events("score"));
        Assert.Equal(new object[] { false }, Events("voted"));
        Assert.Equal(1, PlayerPrefs.GetInt("rating_final"));
    }

    [Theory]
    [InlineData(4, true)]
    [InlineData(3, false)]
    public void Continue_shows_the_store_above_3_stars_else_loads_gameplay_after_a_delay(int stars, bool store)
    {
        Scenes.rating.Rate(stars);
        Run(0.5f);
        Scenes.rating.Continue();

        // Above 3 stars the store window opens and no scene loads. At 3 stars gameplay loads after
        // a 0.3 s delay.
        Assert.Equal(store, Scenes.storeWindow.activeSelf);
        Assert.Null(SceneManager.loadedScene);
        Run(0.3f);
        Assert.Equal(store ? null : "gameplay", SceneManager.loadedScene);
        // Events arrive as showed_up true, then the score, then voted true.
        Assert.Equal(new object[] { true, stars, true }, Events("showed_up").Concat(Events("score")).Concat(Events("voted")));
        Assert.Equal(1, PlayerPrefs.GetInt("rating_final"));
    }

    [Fact]
    public void Back_key_continues()
    {
        // Escape acts as Continue: rating_final is saved on that same frame and the voted event
        // follows on the next frame.
        Engine.Frame(0.02f, KeyCode.Escape);
        Assert.Equal(1, PlayerPrefs.GetInt("rating_final"));
        Engine.Frame();
        Assert.Equal(new object[] { false }, Events("voted"));
    }

    [Fact]
    public void TakeToStore_opens_the_store_page_and_leaves()
    {
        // Opens the store page and then loads gameplay after 0.3 s.
        Scenes.rating.TakeToStore();
        Assert.StartsWith("https://play.google.com/store/apps/details?id=", Application.openedURL);
        Run(0.3f);
        Assert.Equal("gameplay", SceneManager.loadedScene);
    }
}
