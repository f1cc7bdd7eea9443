/*
 * Checks how a level is built and dressed. After a level scene is set up, one engine frame spawns
 * objects from markers; the tests then read the active prefab copies, the level's free, forbidden,
 * first and last tile records, and the gizmos the editor markers draw. Tile records are already
 * filled before any frame runs, so some tests check them without calling Engine.Frame. SceneTest
 * resets the engine and seeds the random generator with 1 before each test, so random outcomes are
 * checked against ranges rather than exact counts.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Shares static Engine and Scenes state with the other test classes, which is why test
/// parallelization is turned off for the assembly.
/// </summary>
public class LevelTests : SceneTest
{
    [Fact]
    public void Tile_lays_dark_or_light_floor_under_each_marker()
    {
        Scenes.LevelScene(1);
        Engine.Frame();

        // Only tiles at height 0 belong to the laid grid; the extra tile under a cactus or rock
        // sits at y -0.01 and is counted in a later test.
        var floor = Spawned("Floor tile").Where(t => t.transform.position.y == 0).ToList();
        // 18 is the number of floor tiles expected from the markers of level 1.
        Assert.Equal(18, floor.Count);
        // Neighbouring positions (0,0,0) and (1,0,0) expect different materials, the dark one at x
        // 0 and the light one at x 1.
        Assert.Equal("Dark sand", floor.Single(t => t.transform.position == new Vector3(0, 0, 0)).GetComponent<Renderer>().material.name);
        Assert.Equal("Light sand", floor.Single(t => t.transform.position == new Vector3(1, 0, 0)).GetComponent<Renderer>().material.name);
        // (2,0,3) is also checked before any frame in the next test, so this confirms that
        // spawning does not add it to the free set.
        Assert.DoesNotContain(new Vector3(2, 0, 3), Scenes.level.freeTiles);
    }

    [Fact]
    public void TileStatus_registers_first_last_and_forbidden_tiles_and_copies_destinations()
    {
        Scenes.LevelScene(1);
        Level level = Scenes.level;

        // No frame runs before these checks, so first, last and forbidden tiles are registered
        // during scene setup.
        Assert.Equal(new Vector3(1, 0, 0), level.firstTilePosition);
        Assert.Equal(new Vector3(1, 0, 5), level.lastTile.Single().position);
        // The comparison is order-sensitive: first tile, then last tile, then (1,0,4). (1,0,4) is
        // barred to NPCs yet stays free, while the last tile is left out of freeTiles.
        Assert.Equal(new[] { new Vector3(1, 0, 0), new Vector3(1, 0, 5), new Vector3(1, 0, 4) }, level.NPCforbiddenTiles);
        Assert.Contains(new Vector3(1, 0, 4), level.freeTiles);
        Assert.DoesNotContain(new Vector3(1, 0, 5), level.freeTiles);
        Assert.DoesNotContain(new Vector3(2, 0, 3), level.freeTiles);

        // For level 1, SetNewTheme on the last tile is expected to turn on the city and ranch
        // flags and leave mine and desert off.
        level.lastTile[0].GetComponent<TileStatus>().SetNewTheme();
        Assert.True(level.newCity && level.newRanch);
        Assert.False(level.newMine || level.newDesert);
    }

    [Fact]
    public void Spawn_puts_each_kind_from_the_pool_with_its_settings()
    {
        Scenes.LevelScene(1);
        Engine.Frame();

        // Single also asserts that exactly one bandit copy is active.
        GameObject bandit = Spawned("Bandit").Single();
        Assert.Equal(new Vector3(0, 0, 4), bandit.transform.position);
        Assert.True(bandit.GetComponent<Enemy>().shouldMove && bandit.GetComponent<Enemy>().shouldRotate);
        Civilian banker = Spawned("Civilian").Single().GetComponent<Civilian>();
        Assert.True(banker.banker && banker.immortal);
        Assert.Equal(new[] { "idle" }, Spawned("Bear trap").Single().GetComponent<Animator>().triggers);
        // Loot may come out as any of three prefabs. SelectMany over all three names, followed by
        // Single, asserts that exactly one loot item exists and that it stands at (2,0,4).
        Assert.Equal(new Vector3(2, 0, 4), new[] { "Bag", "Money", "Gold" }.SelectMany(Spawned).Single().transform.position);
        Assert.Single(Spawned("Chicken"));
        Assert.Single(Spawned("Box"));
        Assert.Single(Spawned("Cactus"));
        // A rock gets a random yaw that must be one of the four right-angle turns.
        Assert.Contains(Spawned("Rock").Single().transform.eulerAngles.y, new[] { 0f, 90f, 180f, 270f });
    }

    [Fact]
    public void Spawn_marks_tiles_busy_except_for_enemies_and_loot()
    {
        Scenes.LevelScene(1);
        Engine.Frame();

        // The enemy at (0,0,4) and the loot at (2,0,4) leave their tiles free, while the other
        // kinds of spawn take (0,0,2) and (2,0,1) out of the free set.
        Assert.Contains(new Vector3(0, 0, 4), Scenes.level.freeTiles);
        Assert.Contains(new Vector3(2, 0, 4), Scenes.level.freeTiles);
        Assert.DoesNotContain(new Vector3(0, 0, 2), Scenes.level.freeTiles);
        Assert.DoesNotContain(new Vector3(2, 0, 1), Scenes.level.freeTiles);
    }

    [Fact]
    public void Spawn_puts_only_the_first_flagged_kind_and_parents_characters_and_animals()
    {
        Scenes.LevelScene(1);
        // This marker at (5,5) has both the trap and the box flag set. Only a trap is expected
        // there and the box count stays at one, so the trap outranks the box.
        Spawn both = Scenes.Place(Scenes.level.transform, "Two kinds", 5, 5);
        both.trap = true;
        both.box = true;
        Engine.Frame();

        Assert.Single(Spawned("Bear trap"), t => t.transform.position == new Vector3(5, 0, 5));
        Assert.Single(Spawned("Box"));
        // Characters and animals are placed under their marker object, while a box stays at the
        // scene root with a null parent.
        Assert.Equal("Bandit placeholder", Spawned("Bandit")[0].transform.parent.gameObject.name);
        Assert.Equal("Banker placeholder", Spawned("Civilian")[0].transform.parent.gameObject.name);
        Assert.Equal("Chicken placeholder", Spawned("Chicken")[0].transform.parent.gameObject.name);
        Assert.Null(Spawned("Box")[0].transform.parent);
    }

    [Theory]
    [InlineData(0, 20, 20)]
    [InlineData(1, 20, 20)]
    [InlineData(3, 1, 19)]
    public void Spawn_randomChance_spawns_one_time_in_n(int randomChance, int least, int most)
    {
        Scenes.LevelScene(1);
        for (int i = 0; i < 20; i++)
        {
            Spawn spawn = Scenes.Place(Scenes.level.transform, "Piano", 10 + i, 0);
            spawn.piano = true;
            spawn.randomChance = randomChance;
        }
        Engine.Frame();

        Assert.InRange(Spawned("Piano").Count, least, most);
    }

    [Fact]
    public void Spawn_again_on_reenable_only_for_enemies_and_civilians()
    {
        Scenes.LevelScene(1);
        Engine.Frame();
        // The bandit's parent is its marker, as the parenting test shows. Turning that marker off
        // and on spawns a second bandit, while doing the same to the box marker does not add a
        // box.
        GameObject bandit = Spawned("Bandit")[0].transform.parent.gameObject;
        GameObject box = Engine.objects.Single(o => o.name == "Box placeholder");

        bandit.SetActive(false);
        box.SetActive(false);
        bandit.SetActive(true);
        box.SetActive(true);

        Assert.Equal(2, Spawned("Bandit").Count);
        Assert.Single(Spawned("Box"));
    }

    [Fact]
    public void Spawn_lays_a_floor_tile_under_a_cactus_or_rock_off_the_free_tiles()
    {
        Scenes.LevelScene(1);
        Engine.Frame();

        var extraFloor = Spawned("Floor tile").Where(t => t.transform.position.y != 0).ToList();
        // The extra tile lies 0.01 below the grid and 0.01 past z 2, at x -1. That puts it off the
        // laid floor and outside the y == 0 count.
        Assert.Equal(new Vector3(-1, -0.01f, 2.01f), extraFloor.Single().transform.position);
        // Unlike the rock it sits under, this tile keeps zero rotation.
        Assert.Equal(Vector3.zero, extraFloor[0].transform.eulerAngles);
    }

    [Fact]
    public void Spawn_resets_a_reused_box_cactus_and_trap()
    {
        Scenes.LevelScene(1);
        Engine.Frame();
        Transform box = Spawned("Box")[0].transform;
        Transform cactus = Spawned("Cactus")[0].transform;
        Transform trap = Spawned("Bear trap")[0].transform;
        // Changes the spawned copies first, by swapping which children are active and unsetting
        // the trap, then deactivates them so they can be taken again.
        box.GetChild(0).gameObject.SetActive(false);
        box.GetChild(1).gameObject.SetActive(true);
        cactus.GetChild(0).gameObject.SetActive(false);
        cactus.GetChild(3).gameObject.SetActive(true);
        trap.GetComponent<Trap>().isSet = false;
        box.gameObject.SetActive(false);
        cactus.gameObject.SetActive(false);
        trap.gameObject.SetActive(false);

        // New markers in column 7 take the deactivated copies. Assert.Same below proves that no
        // new instance was made and that each copy was put back to its first state.
        Scenes.Place(Scenes.level.transform, "Box", 7, 0).box = true;
        Scenes.Place(Scenes.level.transform, "Cactus", 7, 1).cactus = true;
        Scenes.Place(Scenes.level.transform, "Bear trap", 7, 2).trap = true;
        Engine.Frame();

        Assert.Same(box, Spawned("Box").Single().transform);
        Assert.Equal(new Vector3(7, 0, 0), box.position);
        Assert.True(box.GetChild(0).gameObject.activeSelf);
        Assert.False(box.GetChild(1).gameObject.activeSelf);
        Assert.Same(cactus, Spawned("Cactus").Single().transform);
        Assert.Equal(new[] { true, false, false, false }, Enumerable.Range(0, 4).Select(i => cactus.GetChild(i).gameObject.activeSelf));
        Assert.Same(trap, Spawned("Bear trap").Single().transform);
        Assert.True(trap.GetComponent<Trap>().isSet);
        // There are two idle triggers: one from the first spawn and one from the reuse.
        Assert.Equal(new[] { "idle", "idle" }, trap.GetComponent<Animator>().triggers);
    }

    [Theory]
    [InlineData(-1, true)]
    [InlineData(0, false)]
    public void Randomize_hides_objects_in_endless_levels_only(int levelCount, bool hides)
    {
        // A levelCount of -1 is expected to hide some props and 0 to hide none.
        Scenes.LevelScene(levelCount);
        var objects = Enumerable.Range(0, 20).Select(i => new GameObject("Prop " + i)).ToList();
        // No frame runs before the count, so Randomize acts as soon as it is added.
        objects.ForEach(o => o.AddComponent<Randomize>());

        int hidden = objects.Count(o => !o.activeSelf);
        // For the hiding case, bounds of 1 to 19 out of 20 only require a mix of hidden and shown
        // props.
        Assert.InRange(hidden, hides ? 1 : 0, hides ? 19 : 0);
    }

    [Fact]
    public void SwitchBuildings_swaps_the_first_two_buildings_half_the_time()
    {
        int swapped = 0;
        for (int i = 0; i < 20; i++)
        {
            GameObject street = new GameObject("Street");
            // The street stays inactive while the buildings are assigned, so the component acts on
            // activation with the array already in place.
            street.SetActive(false);
            SwitchBuildings switchBuildings = street.AddComponent<SwitchBuildings>();
            switchBuildings.buildings = new[] { Scenes.Child(null, "Saloon", 0, 1).transform, Scenes.Child(null, "Bank", 0, 4).transform };
            street.SetActive(true);

            float[] z = switchBuildings.buildings.Select(b => b.position.z).ToArray();
            // z values of 1 and 4 add up to 5 whether or not they are swapped, which proves the
            // positions are exchanged and never lost or duplicated.
            Assert.Equal(5f, z[0] + z[1]);
            swapped += z[0] == 4 ? 1 : 0;
        }

        Assert.InRange(swapped, 1, 19);
    }

    [Theory]
    [InlineData(499, false)]
    [InlineData(500, true)]
    public void SwitchSprite_blinks_the_sprite_and_child_from_a_saved_balance_of_500(int balance, bool blinks)
    {
        // The balance is saved multiplied by standardSaveMultiplier. 500 is the threshold for
        // blinking and 499 is just under it.
        PlayerPrefs.SetInt(Parameters.bankBalance, balance * Parameters.standardSaveMultiplier);
        Scenes.LevelScene(1);
        Image sign = Scenes.bankSign.GetComponent<Image>();
        GameObject sparkle = Scenes.bankSign.transform.GetChild(0).gameObject;

        // Just over one second in, a blinking sign shows the lit sprite and hides its child; after
        // another second both return.
        Run(1.01f);
        Assert.Equal(blinks ? "Sign lit" : "Sign", sign.sprite.name);
        Assert.Equal(!blinks, sparkle.activeSelf);
        Run(1);
        Assert.Equal("Sign", sign.sprite.name);
        Assert.True(sparkle.activeSelf);
    }

    [Fact]
    public void Editor_markers_draw_their_cubes_and_icons()
    {
        Scenes.LevelScene(1);
        Scenes.MenuScene();
        Spawn cow = new GameObject("Cow marker").AddComponent<Spawn>();
        cow.animal = true;
        cow.animalNumber = 3;
        // Each draw is recorded in Gizmos.drawn as a center, a second vector, an icon and a color.
        Engine.DrawGizmos();

        Assert.Contains((new Vector3(0, 0.5f, 4), Vector3.zero, "enemy_gizmo.png", new Color32(255, 0, 0, 255)), Gizmos.drawn);
        Assert.Contains(Gizmos.drawn, d => d.icon == null && d.center == new Vector3(1, 0.5f, 0) && d.color == GizmoManager.firstTile);
        Assert.Contains(Gizmos.drawn, d => d.icon == "cow_gizmo.png");
        // Floor gizmos at y -0.05 follow the floor materials: dark at x 0 and white at x 1.
        Assert.Contains(Gizmos.drawn, d => d.icon == null && d.center == new Vector3(0, -0.05f, 0) && d.color == GizmoManager.darkTile);
        Assert.Contains(Gizmos.drawn, d => d.icon == null && d.center == new Vector3(1, -0.05f, 0) && d.color == Color.white);
        Assert.Contains(Gizmos.drawn, d => d.center == new Vector3(0, 0.25f, 2) && d.color == new Color32(0, 255, 0, 125));
    }
}
