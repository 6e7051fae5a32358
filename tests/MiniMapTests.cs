/*
 * Checks bl_MiniMapUtils' centred position and its lookup of maps by index.
 */
using UnityEngine;
using Xunit;

// The engine stand-in is one shared state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MiniMapTests
{
    [Fact]
    public void MiniMapPositionIsCentredAndGetMiniMapFindsTheIdthMap()
    {
        Game.Start();
        var anchor = new GameObject("Anchor").AddComponent<RectTransform>();
        anchor.sizeDelta = new Vector2(200, 100);

        // (0.75 − 0.5) × 200 = 50 and (0.2 − 0.5) × 100 = −30.
        Vector3 position = bl_MiniMapUtils.CalculateMiniMapPosition(new Vector3(0.75f, 0.2f, 0), anchor);

        Assert.Equal(50, position.x, 3);
        Assert.Equal(-30, position.y, 3);
        // GetMiniMap(id) is expected to give maps in creation order, and null before any exists or
        // past the last.
        Assert.Null(bl_MiniMapUtils.GetMiniMap());
        var first = new GameObject("MiniMap1").AddComponent<bl_MiniMap>();
        var second = new GameObject("MiniMap2").AddComponent<bl_MiniMap>();
        Assert.Same(first, bl_MiniMapUtils.GetMiniMap());
        Assert.Same(second, bl_MiniMapUtils.GetMiniMap(1));
        Assert.Null(bl_MiniMapUtils.GetMiniMap(2));
    }
}
