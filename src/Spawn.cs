/*
 * Marks a placement point in a level and, on Start, spawns one kind of object there through the
 * shared ObjectPool. The kind is the first set flag in a fixed order: enemy, trap, loot, animal,
 * civilian, piano, box, cactus, tnt, toilet, well, gold chest, gold nugget, rock. Enemies and
 * civilians receive this point's behaviour flags on their scripts. randomChance can skip the
 * spawn, and enemy and civilian points spawn again each time they are re-enabled. In the editor,
 * OnDrawGizmos shows an icon or box for what the point will produce.
 */
using UnityEngine;

public class Spawn : MonoBehaviour
{

    public SpawnObjects ObjectToSpawn;

    public bool onToilet;
    public bool isInside;
    public bool levelChild;

    /// <summary>
    /// This is the exclusive upper bound of Random.Range in Start, and only a roll of 0 spawns. So
    /// 0 or 1 always spawns, 2 spawns about half the time and 4 about a quarter.
    /// </summary>
    [Tooltip("0 = not random, bigger the number = more random")]
    public int randomChance;
    public bool shouldMove = true;
    public bool shouldRotate = true;
    public bool immortal = false;
    public bool onlyAttack = false;

    [Header("Characters")]
    public bool enemy = false;
    public bool civilian = false;
    public bool banker;

    [Header("Traps")]
    public bool trap = false;
    /// <summary>
    /// trapNumber indexes objectPool.traps, and trap 1 also gets its own gizmo icon.
    /// </summary>
    [Range(0, 2)]
    [Tooltip("0 = bear trap, 1 = snake, 2 = horse")]
    public int trapNumber = 0;

    [Header("Loot")]
    public bool loot = false;
    [Range(0, 2)]
    [Tooltip("0 = saco, 1 = dinheiro, 2 = gold")]
    public int lootNumber = 0;

    [Header("Animals")]
    public bool animal = false;
    /// <summary>
    /// animalNumber indexes objectPool.animals and picks the gizmo icon; values outside 0 to 3 draw
    /// no icon.
    /// </summary>
    [Range(0, 3)]
    [Tooltip("0 = coyote, 1 = chicken, 2 = rat, 3 = cow")]
    public int animalNumber = 0;

    [Header("Props")]
    public bool box = false;
    public bool cactus = false;
    public bool goldNugget = false;
    public bool goldChest = false;
    public bool piano = false;
    public bool rock = false;
    public bool toilet = false;
    public bool tnt = false;
    public bool well = false;

    private ObjectPool objectPool;
    /// <summary>
    /// Holds the most recent object spawned from this point. It is a field, so its value carries
    /// over between Start calls.
    /// </summary>
    private Transform newObject;

    /// <summary>
    /// Set on the first OnDisable, so OnEnable can tell a re-enable from the first enable. Unity
    /// calls OnEnable before the first Start, and Start already handles that first spawn.
    /// </summary>
    private bool wasDisabled = false;

    /// <summary>
    /// These are four quarter-turn yaw rotations. Rocks pick one at random instead of using this
    /// point's rotation.
    /// </summary>
    private Vector3[] angles = new Vector3[]
    {
        new Vector3(0,0,0),
        new Vector3(0,90,0),
        new Vector3(0,180,0),
        new Vector3(0,270,0)
    };

    private void OnEnable()
    {
        if (wasDisabled)
        {
            // Calling Start directly reruns the whole spawn, random roll included, but only for
            // characters; other kinds spawn once.
            if (civilian ||enemy) Start();
        }
    }

    private void OnDisable()
    {
        wasDisabled = true;
    }

    void Start ()
    {
        int random = Random.Range(0, randomChance);

        if (random == 0)
        {
            objectPool = ObjectPool.manager;

            Vector3 pos = transform.position;
            Vector3 rot = transform.eulerAngles;

            // A banker point becomes a civilian here, so the civilian branch spawns it with banker
            // passed on. The flag stays set, so OnEnable also re-spawns bankers.
            if (banker)
            {
                civilian = true;
            }

            // Because this is an else-if chain, only the first matching flag spawns. For example,
            // a point with both enemy and loot set spawns only the enemy.
            if (enemy)
            {
                // Enemies, animals, civilians, piano, tnt, toilet, well, chest, nugget and rock
                // use instantiate. Traps, boxes, cactus and tiles use request.
                newObject = objectPool.instantiate(objectPool.enemy, pos, rot);
                newObject.GetComponent<Enemy>().shouldMove = shouldMove;
                newObject.GetComponent<Enemy>().shouldRotate = shouldRotate;
                newObject.GetComponent<Enemy>().onlyAttack = onlyAttack;
                newObject.GetComponent<Enemy>().isInside = isInside;
                newObject.GetComponent<Enemy>().onToilet = onToilet;
            }
            else if (trap)
            {
                newObject = objectPool.request(objectPool.traps[trapNumber], pos, rot);

                // Trap setup runs only when the object carries a Trap component, and PutTrap is
                // called before Idle.
                if (newObject.GetComponent<Trap>() != null)
                {
                    newObject.GetComponent<Trap>().PutTrap();
                    newObject.GetComponent<Trap>().Idle();
                }
            }
            else if (loot)
            {
                // Loot goes through Level.manager.DropLoot at this position and does not assign
                // newObject.
                Level.manager.DropLoot(transform.position);
            }
            else if (animal)
            {
                newObject = objectPool.instantiate(objectPool.animals[animalNumber], pos, rot);
            }
            else if (civilian)
            {
                newObject = objectPool.instantiate(objectPool.civilian, pos,rot);
                Civilian civilianScript = newObject.GetComponent<Civilian>();
                civilianScript.shouldMove = shouldMove;
                civilianScript.immortal = immortal;
                civilianScript.isInside = isInside;
                civilianScript.onToilet = onToilet;
                civilianScript.banker = banker;
            }
            else if (piano)
            {
                newObject = objectPool.instantiate(objectPool.piano, pos, rot);
            }
            else if (box)
            {
                newObject = objectPool.request(objectPool.box, pos, rot);
                // Leaves only child 0 of the box active on every spawn. The cactus below does the
                // same with children 1 to 3 hidden.
                newObject.GetChild(0).gameObject.SetActive(true);
                newObject.GetChild(1).gameObject.SetActive(false);
            }
            else if (cactus)
            {
                newObject = objectPool.request(objectPool.cactus, pos, rot);
                newObject.GetChild(0).gameObject.SetActive(true);
                newObject.GetChild(1).gameObject.SetActive(false);
                newObject.GetChild(2).gameObject.SetActive(false);
                newObject.GetChild(3).gameObject.SetActive(false);
            }
            else if (tnt)
            {
                newObject = objectPool.instantiate(objectPool.tnt, pos, rot);
            }
            else if (toilet)
            {
                newObject = objectPool.instantiate(objectPool.toilet, pos, rot);
            }
            else if (well)
            {
                newObject = objectPool.instantiate(objectPool.well, pos, rot);
            }
            else if (goldChest)
            {
                newObject = objectPool.instantiate(objectPool.goldChest, pos, rot);
            }
            else if (goldNugget)
            {
                newObject = objectPool.instantiate(objectPool.goldNugget, pos, rot);
            }
            else if (rock)
            {
                // Rocks ignore this point's rotation and use one of the four angles.
                newObject = objectPool.instantiate(objectPool.rock, pos, angles[Random.Range(0,angles.Length)]);
            }
            if(newObject != null)
            {
                // Enemies and loot are never marked busy, even if the object has a BusyTile.
                if(!enemy && !loot && newObject.GetComponent<BusyTile>() != null)
                {
                    newObject.GetComponent<BusyTile>().MakeBusy();
                }

                // Only characters, level children and inside objects are parented to this point,
                // so they deactivate and are destroyed with it.
                if(civilian || animal || enemy || levelChild || isInside )
                {
                    newObject.parent = this.transform;
                }
            }

            // For cactus and rock, a tile is requested under the object when its position is not
            // in Level.manager.freeTiles. It sits 0.01 lower and 0.01 further along z, and its
            // rotation is reset to zero.
            if (cactus || rock)
            {
                if(Level.manager.freeTiles.Contains(newObject.position) == false)
                {
                    Transform tile = objectPool.request(objectPool.tile, pos + new Vector3(0,-0.01f,0.01f), rot);
                    tile.eulerAngles = Vector3.zero;
                }
            }
        }
	}

    private void OnDrawGizmos()
    {
        // The size chosen here is used only by the cube fallback at the end.
        Vector3 size = new Vector3(0.25f, 0.25f, 0.25f);
        if (enemy)
        {
            size = new Vector3(0.4f, 0.5f, 0.25f);
            Gizmos.color = new Color32(255, 0, 0, 255);
        }
        else if (trap)
        {
            size = new Vector3(0.4f, 0.1f, 0.4f);
            Gizmos.color = Color.black;
        }
        else if (civilian || banker)
        {
            size = new Vector3(0.25f, 0.5f, 0.25f);
            Gizmos.color = Color.cyan;
        }
        else if (piano)
        {
            size = new Vector3(0.25f, 0.4f, 1f);
            Gizmos.color = new Color32(65,65,65,255);
        }
        else if (box)
        {
            size = new Vector3(0.45f, 0.45f, 0.45f);
            Gizmos.color = new Color32(205, 110, 50, 255);
        }
        else if (cactus)
        {
            size = new Vector3(0.2f, 0.6f, 0.2f);
            Gizmos.color = Color.green;
        }
        else if (tnt)
        {
            size = new Vector3(0.4f, 0.5f, 0.4f);
            Gizmos.color = Color.black;
        }
        else if (goldChest)
        {
            size = new Vector3(0.25f, 0.4f, 0.7f);
            Gizmos.color = Color.yellow;
        }
        else if (goldNugget)
        {
            Gizmos.color = Color.yellow;
        }

        // Each kind with an icon gets it 0.5 above the point. Points with no icon branch, such as
        // well, loot or a banker not also marked civilian, fall through to the cube.
        if (enemy)
        {
            Gizmos.DrawIcon(transform.position + new Vector3(0, 0.5f, 0), "enemy_gizmo.png", true);
        }
        else if (civilian)
        {
            Gizmos.DrawIcon(transform.position + new Vector3(0, 0.5f, 0), "civilian_gizmo.png", true);
        }
        else if (goldNugget)
        {
            Gizmos.DrawIcon(transform.position + new Vector3(0, 0.5f, 0), "goldnugget_gizmo.png", true);
        }
        else if (piano)
        {
            Gizmos.DrawIcon(transform.position + new Vector3(0, 0.5f, 0), "piano_gizmo.png", true);
        }
        else if (box)
        {
            Gizmos.DrawIcon(transform.position + new Vector3(0, 0.5f, 0), "box_gizmo.png", true);
        }
        else if (goldChest)
        {
            Gizmos.DrawIcon(transform.position + new Vector3(0, 0.5f, 0), "chest_gizmo.png", true);
        }
        else if (toilet)
        {
            Gizmos.DrawIcon(transform.position + new Vector3(0, 0.5f, 0), "toilet_gizmo.png", true);
        }
        else if (trap)
        {
            // Trap 1 gets the snake icon and every other trap number gets the generic trap icon.
            if(trapNumber != 1)
            {
                Gizmos.DrawIcon(transform.position + new Vector3(0, 0.5f, 0), "trap_gizmo.png", true);
            }
            else
            {
                Gizmos.DrawIcon(transform.position + new Vector3(0, 0.5f, 0), "snake_gizmo.png", true);
            }
        }
        else if (tnt)
        {
            Gizmos.DrawIcon(transform.position + new Vector3(0, 0.5f, 0), "barrel_gizmo.png", true);
        }
        else if (cactus)
        {
            Gizmos.DrawIcon(transform.position + new Vector3(0, 0.5f, 0), "cactus_gizmo.png", true);
        }
        else if (rock)
        {
            Gizmos.DrawIcon(transform.position + new Vector3(0, 0.5f, 0), "rock_gizmo.png", true);
        }
        else if (animal)
        {
            if(animalNumber == 0)
            {
                Gizmos.DrawIcon(transform.position + new Vector3(0, 0.5f, 0), "coyote_gizmo.png", true);
            }
            else if (animalNumber == 1)
            {
                Gizmos.DrawIcon(transform.position + new Vector3(0, 0.5f, 0), "chicken_gizmo.png", true);
            }
            else if (animalNumber == 2)
            {
                Gizmos.DrawIcon(transform.position + new Vector3(0, 0.5f, 0), "rat_gizmo.png", true);
            }
            else if (animalNumber == 3)
            {
                Gizmos.DrawIcon(transform.position + new Vector3(0, 0.5f, 0), "cow_gizmo.png", true);
            }
        }
        else
        {
            // Raising the cube by half its height makes it sit on the point instead of being
            // centred on it.
            Gizmos.DrawCube(transform.position + new Vector3(0, size.y / 2, 0), size);
        }
    }
}
