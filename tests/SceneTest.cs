using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clean engine: no objects, no saved preferences, nothing reported, no sign-in.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Reset();
        UnityEngine.Random.InitState(1);
        MainUI.isAuthenticated = false;
        LanguageDictionary.SetLanguage(SystemLanguage.English);
    }

    protected static void Run(float seconds)
    {
        Scenes.Run(seconds);
    }

    // The copies of a prefab that are in play.
    protected static List<GameObject> Spawned(string prefab)
    {
        return Engine.objects.Where(o => o.name == prefab + "(Clone)" && o.activeInHierarchy).ToList();
    }
}
