/*
 * Drives both jet ski controllers with key and click commands on a jet ski built by hand in the
 * running menu scene. It then checks speed and heading, and how touching a Boundary-tagged wall or
 * its untagged child changes speed.
 */
using UnityEngine;
using Xunit;

public class ControllerTests
{
    /// <summary>
    /// A jet ski with its own controller, added to the running menu scene.
    /// </summary>
    static T JetSki<T>() where T : MonoBehaviour, new()
    {
        Game.Start();
        Game.Run("wait 3.1");
        var jetSki = new GameObject("JetSki");
        new GameObject("model").transform.parent = jetSki.transform;
        jetSki.AddComponent<Rigidbody>();
        jetSki.AddComponent<Collider>();
        var controls = jetSki.AddComponent<T>();
        // Both controller types need public fields named Button1 and Button2; otherwise GetField
        // returns null and SetValue throws.
        typeof(T).GetField("Button1").SetValue(controls, new GameObject("Button1"));
        typeof(T).GetField("Button2").SetValue(controls, new GameObject("Button2"));
        return controls;
    }

    static GameObject Boundary()
    {
        // Only the wall carries the Boundary tag; its child part keeps the default Untagged tag.
        var wall = new GameObject("Wall") { tag = "Boundary" };
        wall.AddComponent<Collider>();
        var part = new GameObject("WallPart");
        part.transform.parent = wall.transform;
        part.AddComponent<Collider>();
        return wall;
    }

    [Fact]
    public void JetSkiControlsAccelerateByATenthAndSlowAtTheBoundary()
    {
        var controls = JetSki<JetSkiControls>();
        Game.Run("key W down", "wait 0.2");
        // Speed after 0.2 s of W must be 1, to three decimal places.
        Assert.Equal(1, controls.speed, 3);
        Assert.True(controls.transform.position.z > 0);
        Game.Run("wait 0.06", "key W up", "click JetSki BrakeDown", "wait 0.1");
        Assert.Equal(0, controls.speed);

        var wall = Boundary();
        // Touching the wall is expected to set speed to 6, and touching its child part to 2.
        EngineHost.Contact(controls.gameObject, wall);
        Assert.Equal(6, controls.speed);
        EngineHost.Contact(controls.gameObject, wall.transform.GetChild(0).gameObject);
        Assert.Equal(2, controls.speed);
    }

    [Fact]
    public void NewJetSkiControlsAccelerateByTwoTenthsAndSlowAtTheBoundary()
    {
        var controls = JetSki<NewJetSkiControls>();
        Game.Run("key W down", "wait 0.2", "key D down", "wait 0.1");
        // After 0.2 s of W and 0.1 s more with D, speed must be 3 and the nose must have turned
        // toward positive x.
        Assert.Equal(3, controls.speed, 3);
        Assert.True(controls.transform.forward.x > 0);
        Game.Run("wait 0.02", "key W up", "click JetSki BrakeDown", "wait 0.1");
        Assert.Equal(0, controls.speed);

        EngineHost.Contact(controls.gameObject, Boundary());
        Assert.Equal(2, controls.speed);
    }
}
