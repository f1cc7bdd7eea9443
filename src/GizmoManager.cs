using UnityEngine;

/// <summary>
/// Colours of the tile markers in the editor.
/// </summary>
public static class GizmoManager
{
    public static Color darkTile = new Color(0.55f, 0.4f, 0.2f, 1);
    public static Color blockedTile = new Color(1, 0, 0, 0.5f);
    public static Color firstTile = new Color(0, 1, 0, 0.5f);
    public static Color lastTile = new Color(0, 0, 1, 0.5f);
}
