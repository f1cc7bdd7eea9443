using UnityEngine;

public class TileStatus : MonoBehaviour
{
    [Header("Tile type")]
    public bool firstTile = false;
    public bool lastTile = false;
    public bool blockedTile = false;

    [Header("Possible Destinations")]
    public bool city = false;
    public bool mine = false;
    public bool desert = false;
    public bool ranch = false;

    private void OnEnable()
    {
        SetTile();
    }

    /// <summary>
    /// Free, last and first tiles are all stored by world position, so tiles have to sit on exact
    /// whole-unit positions for the lookups to match.
    /// </summary>
    public void SetTile()
    {
        //add itself to the allowed tiles (free tiles)
        if(!blockedTile)
        {
            // Runs on every enable, so a tile that is re-enabled adds its position again.
            Level.manager.freeTiles.Add(transform.position);
        }
        else
        {
            Level.manager.freeTiles.Remove(transform.position);
        }

        //if it's a last tile
        if (lastTile)
        {
            //add itself to the last tile list
            Level.manager.lastTile.Add(transform);

            //remove itself from free tiles (it's not a free tile anymore)
            Level.manager.freeTiles.Remove(transform.position);

            // The tile behind the last tile is also kept off limits to NPCs.
            Vector3 posBack = transform.position + Vector3.back;

            Level.manager.NPCforbiddenTiles.Add(transform.position);
            Level.manager.NPCforbiddenTiles.Add(posBack);
        }

        //if it's the first tile
        if (firstTile)
        {
            //set this as the first tile position
            Level.manager.firstTilePosition = transform.position;

            Level.manager.NPCforbiddenTiles.Add(transform.position);
        }
    }

    /// <summary>
    /// Copies this tile's destination flags into the level as the next theme; more than one can be
    /// true.
    /// </summary>
    public void SetNewTheme()
    {
        Level.manager.newCity = city;
        Level.manager.newMine = mine;
        Level.manager.newDesert = desert;
        Level.manager.newRanch = ranch;
    }

    private void OnDrawGizmos()
    {
        if (firstTile)
        {
            Gizmos.color = GizmoManager.firstTile;
        }
        else if (lastTile)
        {
            Gizmos.color = GizmoManager.lastTile;
        }
        else if (blockedTile)
        {
            Gizmos.color = GizmoManager.blockedTile;
        }

        Gizmos.DrawCube(transform.position + new Vector3(0, 0.5f, 0), new Vector3(1, 1, 1));
    }
}
