/*
 * At Start, places a pooled floor tile at this position with the dark or light sand material from
 * ObjectPool.sandTiles. When blockedTile is set, it also removes this position from
 * Level.manager.freeTiles. In the editor, the tile shows as a flat slab, and a blocked tile also
 * as a tinted cube above it.
 */
using UnityEngine;

public class Tile : MonoBehaviour
{

    [Tooltip("Dark tile")]
    public bool typeA = false;
    public bool blockedTile = false;

    void Start ()
    {
		if(blockedTile)
        {
            Level.manager.freeTiles.Remove(transform.position);
        }

        Transform newTile;

        ObjectPool objectPool = ObjectPool.manager;
        // The rotation is forced to zero, so the floor tile stays axis-aligned whatever this
        // object's rotation.
        newTile = objectPool.request(objectPool.tile, transform.position, Vector3.zero);

        if (typeA)
        {
            newTile.GetComponent<Renderer>().material = objectPool.sandTiles[0];
        }
        else
        {
            newTile.GetComponent<Renderer>().material = objectPool.sandTiles[1];
        }

    }

    private void OnDrawGizmos()
    {
        if(typeA)
        {
            Gizmos.color = GizmoManager.darkTile;
        }
        else
        {
            Gizmos.color = Color.white;
        }

        Vector3 pos = transform.position;

        // A 0.1-high slab centred at y = -0.05 has its top at y = 0, whatever this object's
        // height.
        Gizmos.DrawCube(new Vector3(pos.x, -0.05f, transform.position.z), new Vector3(1, 0.1f, 1));

        if (blockedTile)
        {
            Gizmos.color = GizmoManager.blockedTile;
           
            Gizmos.DrawCube(transform.position + new Vector3(0, 0.5f, 0), new Vector3(1, 1, 1));
        }
    }

}
