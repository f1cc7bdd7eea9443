/*
 * Builds the menu, level and rating scenes as object trees in code and keeps the parts that
 * Program reads in static fields. Each scene and each prefab set hangs under a root that Root
 * makes inactive, so components added while building get no Awake or OnEnable yet. The closing
 * SetActive(true) on a scene root then wakes every script under it, parent before children and in
 * the order added. The prefab roots are never switched on, so prefab scripts stay asleep until
 * Instantiate copies them out as active top-level objects.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What the scene files would hold, built in code with the values a designer sets in the inspector.
/// Each scene is built under an inactive root and switched on at the end, as a scene loads.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Set by the builders below to parts of the scene of that kind built last; each is null until
    /// its builder has run.
    /// </summary>
    public static SetDeveloper developer;
    public static RandomDemoChar demoChar;
    public static Animator titleAnimator;

    public static Level level;
    public static ObjectPool pool;
    public static SwitchBuildings buildings;
    public static SwitchSprite bankSign;

    public static Rating rating;
    public static GameObject storeWindow;
    public static GameObject tapButton;
    public static Text bottomText;

    public static void MenuScene()
    {
        Transform scene = Root("Menu");
        Transform prefabs = Root("Prefabs");

        Child(scene, "Main UI").AddComponent<MainUI>();
        Child(scene, "Language").AddComponent<SetLanguage>();

        demoChar = Child(scene, "Demo character", 0, 2).AddComponent<RandomDemoChar>();
        demoChar.demoChars = new Transform[] { Prefab(prefabs, "Sheriff", false), Prefab(prefabs, "Outlaw", false) };
        demoChar.shownCharacters = new List<int>();

        GameObject title = Child(scene, "Title");
        titleAnimator = title.AddComponent<Animator>();
        title.AddComponent<SetAnimationTrigger>();

        developer = Child(scene, "Developer button").AddComponent<SetDeveloper>();
        // Switching the root on wakes the scripts on Main UI, Language, Demo character, Title and
        // Developer button in that order; their Start waits for the first Engine.Frame.
        scene.gameObject.SetActive(true);
    }

    /// <summary>
    /// A town street of 3 by 6 tiles, first tile at (1, 0), last at (1, 5), (2, 3) blocked, with a
    /// placeholder of each kind, two buildings and the bank sign.
    /// </summary>
    public static void LevelScene(int levelCount)
    {
        Transform scene = Root("Level");
        Transform prefabs = Root("Prefabs");

        level = Child(scene, "Level").AddComponent<Level>();
        level.levelCount = levelCount;

        pool = Child(scene, "Object pool").AddComponent<ObjectPool>();
        pool.tile = Prefab(prefabs, "Floor tile", false);
        pool.tile.gameObject.AddComponent<Renderer>();
        pool.sandTiles = new Material[] { new Material { name = "Dark sand" }, new Material { name = "Light sand" } };
        // The takesTile argument gives a prefab a BusyTile, whose MakeBusy takes the tile under it
        // out of Level.freeTiles; the tile, cactus, rock and loot prefabs get none.
        pool.enemy = Prefab(prefabs, "Bandit", true);
        pool.enemy.gameObject.AddComponent<Enemy>();
        pool.civilian = Prefab(prefabs, "Civilian", true);
        pool.civilian.gameObject.AddComponent<Civilian>();
        // Box shows its model and hides the broken one; Copy carries each child's activeSelf, so
        // every copy starts the same way.
        pool.box = Prefab(prefabs, "Box", true, "Box model", "Broken box");
        pool.box.GetChild(1).gameObject.SetActive(false);
        pool.cactus = Prefab(prefabs, "Cactus", false, "Cactus model", "Cut cactus", "Cactus top", "Cactus stump");
        for (int i = 1; i < 4; i++)
        {
            pool.cactus.GetChild(i).gameObject.SetActive(false);
        }
        pool.rock = Prefab(prefabs, "Rock", false);
        pool.piano = Prefab(prefabs, "Piano", true);
        pool.tnt = Prefab(prefabs, "TNT barrel", true);
        pool.toilet = Prefab(prefabs, "Toilet", true);
        pool.well = Prefab(prefabs, "Well", true);
        pool.goldChest = Prefab(prefabs, "Gold chest", true);
        pool.goldNugget = Prefab(prefabs, "Gold nugget", true);
        // Names go in the index order of ObjectPool's tooltips, here and for animals and loot, so
        // traps[1] is the snake.
        string[] traps = { "Bear trap", "Snake", "Horse" };
        for (int i = 0; i < 3; i++)
        {
            pool.traps[i] = Prefab(prefabs, traps[i], true);
            // Trap.Idle fetches its Animator with GetComponent, so each trap prefab needs one.
            pool.traps[i].gameObject.AddComponent<Trap>();
            pool.traps[i].gameObject.AddComponent<Animator>();
        }
        string[] animals = { "Coyote", "Chicken", "Rat", "Cow" };
        for (int i = 0; i < 4; i++)
        {
            pool.animals[i] = Prefab(prefabs, animals[i], true);
        }
        string[] loot = { "Bag", "Money", "Gold" };
        for (int i = 0; i < 3; i++)
        {
            pool.loot[i] = Prefab(prefabs, loot[i], false);
        }

        // Makes 18 markers, z rows 0 to 5 by x columns 0 to 2. typeA alternates as on a
        // chessboard, so (0, 0) is type A and (1, 0) is not.
        for (int z = 0; z < 6; z++)
        {
            for (int x = 0; x < 3; x++)
            {
                GameObject marker = Child(scene, "Tile", x, z);
                TileStatus status = marker.AddComponent<TileStatus>();
                Tile tile = marker.AddComponent<Tile>();
                tile.typeA = (x + z) % 2 == 0;
                status.firstTile = x == 1 && z == 0;
                status.lastTile = x == 1 && z == 5;
                // Only the last tile, (1, 5), is marked as city and ranch.
                status.city = status.ranch = status.lastTile;
                status.blockedTile = tile.blockedTile = x == 2 && z == 3;
            }
        }

        // Placeholders sit at street positions; the rock at x = -1 and the buildings at x = -3 lie
        // outside the three columns.
        Place(scene, "Bandit", 0, 4).enemy = true;
        Spawn banker = Place(scene, "Banker", 2, 1);
        banker.banker = true;
        banker.immortal = true;
        Place(scene, "Bear trap", 0, 2).trap = true;
        Place(scene, "Loot", 2, 4).loot = true;
        Spawn chicken = Place(scene, "Chicken", 0, 1);
        chicken.animal = true;
        chicken.animalNumber = 1;
        Place(scene, "Box", 2, 2).box = true;
        Place(scene, "Cactus", 0, 3).cactus = true;
        Place(scene, "Rock", -1, 2).rock = true;
        Spawn barrel = Place(scene, "Barrel", 2, 5);
        barrel.tnt = true;
        barrel.gameObject.AddComponent<Randomize>();

        buildings = Child(scene, "Buildings").AddComponent<SwitchBuildings>();
        buildings.buildings = new Transform[] { Child(scene, "Saloon", -3, 1).transform, Child(scene, "Bank", -3, 4).transform };

        GameObject sign = Child(scene, "Bank sign");
        // Sparkle is the sign's only child, so it is child 0, which Program reads as the sparkle.
        Child(sign.transform, "Sparkle");
        bankSign = sign.AddComponent<SwitchSprite>();
        bankSign.blinkChild = true;
        bankSign.sprites = new Sprite[] { new Sprite { name = "Sign" }, new Sprite { name = "Sign lit" } };
        // The sign starts on sprites[0]; Program prints the sprite name after the level has run.
        sign.AddComponent<Image>().sprite = bankSign.sprites[0];

        scene.gameObject.SetActive(true);
    }

    /// <summary>
    /// The prompt: five stars under the Rating object, each with an Image, an Animation and a Text.
    /// </summary>
    public static void RatingScene()
    {
        Transform scene = Root("Rating prompt");

        GameObject stars = Child(scene, "Stars");
        stars.AddComponent<AudioSource>();
        Sprite emptyStar = new Sprite { name = "Empty star" };
        // The five stars become children 0 to 4 of Stars, in order, and share one empty-star
        // sprite; Program reads their sprites by these indexes.
        for (int i = 0; i < 5; i++)
        {
            GameObject star = Child(stars.transform, "Star " + (i + 1));
            star.AddComponent<Image>().sprite = emptyStar;
            star.AddComponent<Animation>();
            Child(star.transform, "Reaction").AddComponent<Text>().enabled = false;
        }

        // Rating goes on Stars after its children exist; ratingStar[0] is the same empty sprite
        // that the stars start with.
        rating = stars.AddComponent<Rating>();
        rating.ratingStar = new Sprite[] { emptyStar, new Sprite { name = "Full star" } };
        for (int i = 0; i < 5; i++)
        {
            rating.ratingSounds[i] = new AudioClip { name = "Star sound " + (i + 1) };
        }
        rating.topText = Child(scene, "Top text").AddComponent<Text>();
        bottomText = rating.bottomText = Child(scene, "Bottom text").AddComponent<Text>();
        storeWindow = rating.StoreWindow = Child(scene, "Store window");
        storeWindow.SetActive(false);
        tapButton = rating.tapButton = Child(scene, "Tap button");

        scene.gameObject.SetActive(true);
    }

    // Frames of 20 ms for this many seconds.
    public static void Run(float seconds)
    {
        for (float t = 0; t < seconds; t += 0.02f)
        {
            Engine.Frame();
        }
    }

    /// <summary>
    /// The position is stored as given, not relative to the parent, and y is always 0.
    /// </summary>
    public static GameObject Child(Transform parent, string name, float x = 0, float z = 0)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent;
        child.transform.position = new Vector3(x, 0, z);
        return child;
    }

    public static Spawn Place(Transform parent, string name, float x, float z)
    {
        return Child(parent, name + " placeholder", x, z).AddComponent<Spawn>();
    }

    private static Transform Root(string name)
    {
        GameObject root = new GameObject(name);
        root.SetActive(false);
        return root.transform;
    }

    // Prefabs stay under an inactive root, out of play, as assets do.
    private static Transform Prefab(Transform prefabs, string name, bool takesTile, params string[] children)
    {
        // The prefab object itself stays activeSelf true under its inactive root, so Instantiate
        // makes an active copy and wakes its scripts.
        GameObject prefab = Child(prefabs, name);
        if (takesTile)
        {
            prefab.AddComponent<BusyTile>();
        }
        foreach (string child in children)
        {
            Child(prefab.transform, child);
        }
        return prefab.transform;
    }
}
