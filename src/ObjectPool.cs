/*
 * Reuses copies of prefabs instead of making a new one each time. request keeps one list of copies
 * per prefab, hands back the first copy that is switched off, and instantiates only when there is
 * none, so a prefab's list grows to the most copies live at once. manager is set in Awake, once
 * the pool's object is switched on. instantiate places a new copy without adding it to any list.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectPool : MonoBehaviour
{
    public static ObjectPool manager;

    public Transform tile;
    public Transform enemy;
    public Transform civilian;
    public Transform piano;
    public Transform box;
    public Transform cactus;
    public Transform tnt;
    public Transform toilet;
    public Transform well;
    public Transform goldChest;
    public Transform goldNugget;
    public Transform rock;

    [Tooltip("0 = bear trap, 1 = snake, 2 = horse")]
    public Transform[] traps = new Transform[3];
    [Tooltip("0 = coyote, 1 = chicken, 2 = rat, 3 = cow")]
    public Transform[] animals = new Transform[4];
    [Tooltip("0 = bag, 1 = money, 2 = gold")]
    public Transform[] loot = new Transform[3];
    public Material[] sandTiles = new Material[2];

    // The copies that request made, by prefab.
    private Dictionary<Transform, List<Transform>> pooled = new Dictionary<Transform, List<Transform>>();

    private void Awake()
    {
        manager = this;
    }

    /// <summary>
    /// Takes back an inactive copy of the prefab, as it was left, or makes a new one; then places,
    /// turns and switches it on.
    /// </summary>
    public Transform request(Transform prefab, Vector3 position, Vector3 eulerAngles)
    {
        if (!pooled.ContainsKey(prefab))
        {
            pooled.Add(prefab, new List<Transform>());
        }

        // A copy counts as free only when its own activeSelf is false; one switched off only
        // through a parent stays busy.
        Transform pooledObject = pooled[prefab].Find(copy => !copy.gameObject.activeSelf);
        if (pooledObject == null)
        {
            pooledObject = instantiate(prefab, position, eulerAngles);
            pooled[prefab].Add(pooledObject);
        }

        pooledObject.position = position;
        pooledObject.eulerAngles = eulerAngles;
        // A fresh copy is already active, so this changes nothing for it; a reused copy gets
        // OnEnable again here.
        pooledObject.gameObject.SetActive(true);
        return pooledObject;
    }

    public Transform instantiate(Transform prefab, Vector3 position, Vector3 eulerAngles)
    {
        Transform newObject = Instantiate(prefab);
        newObject.position = position;
        newObject.eulerAngles = eulerAngles;
        return newObject;
    }
}
