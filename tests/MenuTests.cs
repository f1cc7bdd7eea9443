/*
 * Checks the menu scene: the demo character stage, the title animator trigger, choosing a language
 * from the system culture, and choosing a developer. It also checks that achievements, events and
 * leaderboard scores are sent only once the first frame has signed the player in.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void RandomDemoChar_shows_each_character_once_then_any()
    {
        Scenes.MenuScene();
        Engine.Frame();
        // The first frame already shows one character, so this call adds the second; the two
        // children are compared after sorting by name.
        Scenes.demoChar.NewRandomChar();

        Transform stage = Scenes.demoChar.transform;
        Assert.Equal(new[] { "Outlaw(Clone)", "Sheriff(Clone)" }, Enumerable.Range(0, 2).Select(i => stage.GetChild(i).gameObject.name).OrderBy(n => n));
        Assert.Equal(new Vector3(0, 0, 2), stage.GetChild(1).position);

        // With both characters shown, another call still adds a stage child, but the list of shown
        // characters stays at two.
        Scenes.demoChar.NewRandomChar();
        Assert.Equal(3, stage.childCount);
        Assert.Equal(2, Scenes.demoChar.shownCharacters.Count);
    }

    [Fact]
    public void SetAnimationTrigger_sets_its_trigger_at_start()
    {
        Scenes.MenuScene();
        Assert.Empty(Scenes.titleAnimator.triggers);
        Engine.Frame();
        Assert.Equal(new[] { "idle" }, Scenes.titleAnimator.triggers);
    }

    [Theory]
    [InlineData("es-ES", "¿Por qué?")]
    [InlineData("pt-BR", "Por quê?")]
    [InlineData("en-US", "Why?")]
    [InlineData("fr-FR", "Why?")]
    public void SetLanguage_picks_the_system_language_or_English(string culture, string why)
    {
        CultureInfo system = CultureInfo.CurrentUICulture;
        CultureInfo.CurrentUICulture = new CultureInfo(culture);
        // Spanish is set first, so the expected results show that the scene replaces it based on
        // the culture; French falls back to English.
        LanguageDictionary.SetLanguage(SystemLanguage.Spanish);
        Scenes.MenuScene();
        // The culture is restored at once, so the language must be chosen during MenuScene setup.
        CultureInfo.CurrentUICulture = system;

        Assert.Equal(why, LanguageDictionary.GetTranslation("Why?"));
        Assert.Equal("Continue", LanguageDictionary.GetTranslation("Continue"));
    }

    [Fact]
    public void SetDeveloper_saves_the_character_unlocks_and_loads_gameplay()
    {
        Scenes.MenuScene();
        Engine.Frame();

        Scenes.developer.SetDev(0);
        Assert.Equal(Parameters.devNumber[0], PlayerPrefs.GetInt("chosenChar"));
        Scenes.developer.SetDev(1);
        Assert.Equal(Parameters.devNumber[1], PlayerPrefs.GetInt("chosenChar"));
        // Each developer choice reports its own achievement, in the order chosen.
        Assert.Equal(new[] { "YOUR_ACHIEVEMENT_ID_FIRST_DEVELOPER", "YOUR_ACHIEVEMENT_ID_SECOND_DEVELOPER" }, Social.progressReported.Select(p => p.id));
        Assert.Equal("gameplay", SceneManager.loadedScene);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void Services_report_only_after_MainUI_signed_in(bool signIn)
    {
        Scenes.MenuScene();
        // Without this frame the player is never authenticated, and the same calls must then
        // report nothing.
        if (signIn)
        {
            Engine.Frame();
        }

        Achievements.Unlock("achievement", "log", 50f);
        Events.Increment(Events.killedBandits, 2);
        Events.Increment(Events.killedBandits, 3);
        Leaderboards.SubmitScore(Leaderboards.bandits, 42);

        Assert.Equal(signIn, MainUI.isAuthenticated);
        Assert.Equal(signIn ? new[] { ("achievement", 50.0) } : new (string, double)[0], Social.progressReported);
        // The increments of 2 and 3 add up to a total of 5.
        Assert.Equal(signIn ? 5UL : 0UL, PlayGamesPlatform.Instance.Events.totals.GetValueOrDefault(Events.killedBandits));
        Assert.Equal(signIn ? new[] { (42L, Leaderboards.bandits) } : new (long, string)[0], Social.scoresReported);
    }
}
