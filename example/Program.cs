using System;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;

// The start: does the engine's part for the menu, an endless level and the rating prompt, then
// prints what came out.
Engine.Reset();
UnityEngine.Random.InitState(7);

Console.WriteLine("== Menu");
Scenes.MenuScene();
Scenes.Run(1);
Scenes.developer.SetDev(1);
Console.WriteLine("demo character: " + Scenes.demoChar.transform.GetChild(0).gameObject.name);
Console.WriteLine("title triggers: " + string.Join(", ", Scenes.titleAnimator.triggers));
Console.WriteLine("chosen character: " + PlayerPrefs.GetInt("chosenChar") + ", scene loaded: " + SceneManager.loadedScene);

Console.WriteLine("== Level");
// Saved amounts carry standardSaveMultiplier, so 500 is stored as 1500 with the factor of 3.
PlayerPrefs.SetInt(Parameters.bankBalance, 500 * Parameters.standardSaveMultiplier);
// A count of -1, below 0, builds the level in the endless mode.
Scenes.LevelScene(-1);
Scenes.Run(1.5f);
Events.Increment(Events.clearedLevels, 1);
Leaderboards.SubmitScore(Leaderboards.levels, 1);
// OnDrawGizmos runs once here, only on scripts of active objects, and the gizmo print below reads
// what they drew.
Engine.DrawGizmos();
Level level = Scenes.level;
Console.WriteLine("free tiles: " + string.Join(" ", level.freeTiles));
Console.WriteLine("NPC forbidden tiles: " + string.Join(" ", level.NPCforbiddenTiles));
Console.WriteLine("first tile: " + level.firstTilePosition + ", last tiles: " + string.Join(" ", level.lastTile.Select(t => t.position)));
// Only active objects whose names end in (Clone) are printed, that is, copies made by Instantiate.
foreach (GameObject spawned in Engine.objects.Where(o => o.name.EndsWith("(Clone)") && o.activeInHierarchy))
{
    Console.WriteLine("spawned " + spawned.name + " at " + spawned.transform.position + " turned " + spawned.transform.eulerAngles);
}
Console.WriteLine("saloon at " + Scenes.buildings.buildings[0].position + ", bank at " + Scenes.buildings.buildings[1].position);
Console.WriteLine("bank sign: " + Scenes.bankSign.GetComponent<UnityEngine.UI.Image>().sprite.name + ", sparkle shown: " + Scenes.bankSign.transform.GetChild(0).gameObject.activeSelf);
Console.WriteLine("gizmos drawn: " + Gizmos.drawn.Count + ", icons: " + string.Join(" ", Gizmos.drawn.Where(d => d.icon != null).Select(d => d.icon)));

Console.WriteLine("== Rating");
Scenes.RatingScene();
Scenes.Run(0.1f);
foreach (int stars in new[] { 1, 5, 1, 5 })
{
    Scenes.rating.Rate(stars);
    // Half a second of frames lets the timed steps due within it run before the bottom text is
    // read.
    Scenes.Run(0.5f);
    Console.WriteLine(stars + " stars: " + Scenes.bottomText.text.Replace("\n", " "));
}
// The stars are children 0 to 4 of the Rating object, in the order RatingScene added them.
Console.WriteLine("stars: " + string.Join(", ", Enumerable.Range(0, 5).Select(i => Scenes.rating.transform.GetChild(i).GetComponent<UnityEngine.UI.Image>().sprite.name)));
Scenes.rating.Continue();
Console.WriteLine("store window shown: " + Scenes.storeWindow.activeSelf);
Scenes.rating.TakeToStore();
Scenes.Run(0.5f);

Console.WriteLine("== Account");
Console.WriteLine("scene loaded: " + SceneManager.loadedScene + ", store opened: " + Application.openedURL);
Console.WriteLine("rating_final: " + PlayerPrefs.GetInt("rating_final") + ", chosenChar: " + PlayerPrefs.GetInt("chosenChar"));
Console.WriteLine("Play Games events: " + string.Join(", ", PlayGamesPlatform.Instance.Events.totals.Select(e => e.Key + " = " + e.Value)));
Console.WriteLine("achievements: " + string.Join(", ", Social.progressReported.Select(p => p.id + " " + p.progress)));
Console.WriteLine("scores: " + string.Join(", ", Social.scoresReported.Select(s => s.board + " " + s.score)));
foreach (var analyticsEvent in Analytics.events)
{
    Console.WriteLine("analytics " + analyticsEvent.name + ": " + string.Join(", ", analyticsEvent.data.Select(d => d.Key + " = " + d.Value)));
}
