/// <summary>
/// Converts a 0–1 viewport point to a position centred on a RectTransform, with z set to 0; for
/// example, x 0.75 on a width of 200 gives 50. Also returns the bl_MiniMap at an index, or null
/// when fewer exist.
/// </summary>
public static class bl_MiniMapUtils
{

    public static UnityEngine.Vector3 CalculateMiniMapPosition(UnityEngine.Vector3 viewPoint, UnityEngine.RectTransform maxAnchor)
    {
        viewPoint = new UnityEngine.Vector2(viewPoint.x * maxAnchor.sizeDelta.x - maxAnchor.sizeDelta.x * 0.5f, viewPoint.y * maxAnchor.sizeDelta.y - maxAnchor.sizeDelta.y * 0.5f);
        return viewPoint;
    }

    public static bl_MiniMap GetMiniMap(int id = 0)
    {
        var maps = UnityEngine.Object.FindObjectsOfType<bl_MiniMap>();
        if (maps.Length >= id + 1)
        {
            return maps[id];
        }
        return null;
    }
}
