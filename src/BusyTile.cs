using UnityEngine;

public class BusyTile : MonoBehaviour
{
    /// <summary>
    /// Takes the tile under this object out of the free tiles.
    /// </summary>
    public void MakeBusy()
    {
        Level.manager.freeTiles.Remove(transform.position);
    }
}
