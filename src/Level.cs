using System.Collections.Generic;
using UnityEngine;

public class Level : MonoBehaviour
{
    public static Level manager;

    // Below 0 in the endless mode.
    public int levelCount;

    public List<Vector3> freeTiles = new List<Vector3>();
    public List<Transform> lastTile = new List<Transform>();
    public List<Vector3> NPCforbiddenTiles = new List<Vector3>();
    public Vector3 firstTilePosition;

    public bool newCity;
    public bool newMine;
    public bool newDesert;
    public bool newRanch;

    private void Awake()
    {
        manager = this;
    }

    /// <summary>
    /// Puts a bag, money or gold, at random, from the pool at this position.
    /// </summary>
    public void DropLoot(Vector3 position)
    {
        ObjectPool objectPool = ObjectPool.manager;
        objectPool.request(objectPool.loot[Random.Range(0, objectPool.loot.Length)], position, Vector3.zero);
    }
}
