/*
 * Tests of the race scene, driven through the Game harness. Every test calls Game.Start first, and
 * most then pick a level and boat with Game.Race. Each test advances simulated time and input with
 * Game.Run command strings such as "wait", "key", "click", "touch" and "tilt". It then checks
 * scene objects, static fields, PlayerPrefs and the captured output text. Two helpers turn vectors
 * into a heading in degrees and a length, for the steering and camera distance checks.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests
{
    /// <summary>
    /// Heading about the Y axis in degrees: Atan2(x, z) is 0 along +z and positive toward +x, in
    /// the range -180 to 180; for example (1, 0, 1) gives 45.
    /// </summary>
    static float Yaw(Vector3 direction)
    {
        return (float)(Math.Atan2(direction.x, direction.z) * 180 / Math.PI);
    }

    /// <summary>
    /// Euclidean length worked out by hand; for example (3, 0, 4) gives 5.
    /// </summary>
    static float Vector3Length(Vector3 v)
    {
        return (float)Math.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z);
    }

    [Fact]
    public void GameplaySetsUpTheChosenBoatTrackCameraAndSky()
    {
        Game.Start();
        // The asserts show that Race takes one-based level and boat numbers: level 9 and boat 2
        // map to child index 8 of Levels and Player_start_pos and to child index 1 of Players.
        Game.Race(9, 2);

        var boat = Game.Child("Players", 1);
        var start = Game.Child("Player_start_pos", 8);
        // Only the chosen boat, out of the ten under Players, may be active.
        Assert.Equal(new[] { 1 }, Enumerable.Range(0, 10).Where(i => Game.Child("Players", i).gameObject.activeSelf));
        // Compares formatted strings, so float differences below the printed precision do not fail
        // the check.
        Assert.Equal(start.position.ToString(), boat.position.ToString());
        Assert.Equal(start.rotation, boat.rotation);
        Assert.Equal(new[] { 8 }, Enumerable.Range(0, 15).Where(i => Game.Child("Levels", i).gameObject.activeSelf));
        Assert.True(Game.Shown("IntroCam1"));
        Assert.False(Game.Shown("IntroCam0"));
        Assert.True(GameObject.Find("GameManager").GetComponent<SpeedcontrolScript>().enabled);
        // Skip(1) leaves out the first entry of the skybox list, so the active skybox must be one
        // of the others.
        Assert.Contains(RenderSettings.skybox, GameObject.Find("GameManager").GetComponent<GammeManager>().Skyboxxxx.Skip(1));
    }

    [Fact]
    public void LevelOnePlacesOneRivalAtTheFirstStartPoint()
    {
        Game.Start();
        Game.Race(1, 1);

        var rival = Game.ActiveRival();
        Assert.Single(Enumerable.Range(0, 10), i => Game.Child("Oppent", i).gameObject.activeSelf);
        Assert.Equal(Game.Child("oppent_pos", 0).position.ToString(), rival.transform.position.ToString());
        // InRange is inclusive at both ends, so a top speed of exactly 80 or 99 passes.
        Assert.InRange(rival.GetComponent<RCC_AICarController>().maximumSpeed, 80, 99);

        // Each later level's picks are different cars, so all five rivals race.
        foreach (int level in new[] { 11, 12, 13, 14, 15 })
        {
            Game.Start();
            Game.Race(level, 1);
            Assert.Equal(5, Enumerable.Range(0, 10).Count(i => Game.Child("Oppent", i).gameObject.activeSelf));
        }
    }

    [Fact]
    public void LevelOutsideOneToFifteenPlacesNoRival()
    {
        Game.Start();
        Game.Run("wait 3.1");
        // The level number is set directly between the two waits to reach 16, a value Race is not
        // used for here.
        GUIManager.lvl_num = 16;
        Game.Run("click GUIManager PlayerSelection 1", "wait 5.1");

        // SpeedcontrolScript is enabled by hand, and the short wait lets one update run before the
        // rivals are checked.
        GameObject.Find("GameManager").GetComponent<SpeedcontrolScript>().enabled = true;
        Game.Run("wait 0.1");

        Assert.DoesNotContain(Enumerable.Range(0, 10), i => Game.Child("Oppent", i).gameObject.activeSelf);
    }

    [Fact]
    public void IntroCameraCountsDownThenHandsOverToTheChaseCamera()
    {
        Game.Start();
        Game.Race(1, 1);
        var starter = GameObject.Find("Starter").GetComponent<Text>();
        var camera = GameObject.Find("IntroCam0").transform;
        var view = GameObject.FindGameObjectsWithTag("target1")[0].transform;

        // The countdown timeline from load is "3" at 1.1 s, "2" at 4.1 s, "1" at 7.1 s and "GO" at
        // 10.1 s.
        Game.Run("wait 1.1");
        Assert.Equal("3", starter.text);
        Game.Run("wait 3");
        Assert.Equal("2", starter.text);
        // The camera started at the origin and has eased toward the first view.
        Assert.True(Vector3Length(view.position - camera.position) < Vector3Length(view.position));
        Game.Run("wait 3");
        Assert.Equal("1", starter.text);
        Game.Run("wait 3");
        Assert.Equal("GO", starter.text);
        Game.Run("wait 1.7");
        // At 11.8 s the Starter text is still up; by 12.0 s it has gone.
        Assert.True(Game.Shown("Starter"));

        Game.Run("wait 0.2");
        Assert.False(Game.Shown("Starter"));
        Assert.False(Game.Shown("IntroCam0"));
        // With boat 1 chosen, the chase camera must follow Players child 0, and both that boat and
        // the rival must no longer be kinematic.
        Assert.Same(Game.Child("Players", 0), GameObject.Find("RCCCamera").GetComponent<RCC_Camera>().playerCar);
        Assert.True(Game.Shown("GameplayP"));
        Assert.False(Game.Child("Players", 0).GetComponent<Rigidbody>().isKinematic);
        Assert.False(Game.ActiveRival().GetComponent<Rigidbody>().isKinematic);
        Assert.True(Game.Shown("Timer"));
    }

    [Fact]
    public void IntroViewButtonsStepAndWrapRound()
    {
        Game.Start();
        Game.Race(1, 1);
        Game.Run("wait 1.1");
        Assert.Equal(0, lerp_cam_GamePlay.i);

        // From view 0, "previouse" lands on 3, CamControl steps to 4 and then wraps to 0, and Last
        // jumps to 4.
        Game.Run("click IntroCam0 previouse");
        Assert.Equal(3, lerp_cam_GamePlay.i);
        Game.Run("click IntroCam0 CamControl");
        Assert.Equal(4, lerp_cam_GamePlay.i);
        Game.Run("click IntroCam0 CamControl");
        Assert.Equal(0, lerp_cam_GamePlay.i);
        Game.Run("click IntroCam0 Last");
        Assert.Equal(4, lerp_cam_GamePlay.i);
        Assert.Equal(0.3f, GameObject.Find("IntroCam0").GetComponent<lerp_cam_GamePlay>().transitionDuration);
    }

    [Fact]
    public void CountdownShowsThreeToZeroThenStartsTheRace()
    {
        var output = Game.Start();
        Game.Race(3, 2);
        var count = GameObject.Find("Count").GetComponent<Text>();
        Game.Run("click _321Go _321GoSound");
        // The click plays the countdown clip at volume 0.7, as the harness logs it.
        Assert.Contains("PlayOneShot 321go at 0.7", output.ToString());

        // Count stays blank until about 17.35 s. It shows "3" at 17.45 s and then one digit per
        // second down to "0", and the panel hides a second later.
        Game.Run("wait 17.35");
        Assert.Equal("", count.text);
        foreach (string shown in new[] { "3", "2", "1", "0" })
        {
            Game.Run(shown == "3" ? "wait 0.1" : "wait 1");
            Assert.Equal(shown, count.text);
        }
        Assert.True(Game.Shown("_321Go"));
        Game.Run("wait 1");

        Assert.False(Game.Shown("_321Go"));
        Assert.True(Game.Shown("GameplayP"));
        Assert.True(Game.Child("Players", 1).GetChild(1).gameObject.activeSelf);
        Assert.False(Game.Shown("IntroCam0"));
        // No active rival may still be kinematic once the race has started.
        Assert.DoesNotContain(Enumerable.Range(0, 10).Select(i => Game.Child("Oppent", i).gameObject), rival => rival.activeSelf && rival.GetComponent<Rigidbody>().isKinematic);

        // Pausing and then pressing OnDone returns to the gameplay panel.
        Game.Run("click GameManager Buttons pause", "click GameManager OnDone");
        Assert.True(Game.Shown("GameplayP"));
    }

    [Fact]
    public void KeysDriveTheBoatFromOneSecondAfterLoad()
    {
        var output = Game.Start();
        Game.Race(1, 1);
        var controls = NewControls.Instance;
        var boat = Game.Child("Players", 0);
        var start = boat.position;
        // W is held from load, but speed stays 0 until after the first second.
        Game.Run("key W down", "wait 0.8");
        Assert.Equal(0, controls.speed);

        Game.Run("wait 0.32");
        // By 1.12 s the speed has built to 2; the precision argument rounds both values to three
        // decimals.
        Assert.Equal(0.2f * 10, controls.speed, 3);
        Assert.Equal(0.4f, GameObject.Find("Players").GetComponent<AudioSource>().pitch);
        Game.Run("wait 3");
        // After 3 more seconds the speed sits just above 25 and the engine pitch has risen from
        // 0.4 to 0.8.
        Assert.InRange(controls.speed, 25, 25.21f);
        float top = controls.speed;
        Assert.Equal(0.8f, GameObject.Find("Players").GetComponent<AudioSource>().pitch);
        Vector3 moved = boat.position - start;
        // The boat's travel starts at a heading of 15 degrees.
        Assert.Equal(15, Yaw(moved), 2);

        Game.Run("key W up", "key D down", "wait 0.2", "key D up");
        // Holding D for 0.2 s adds 15 degrees and the left button for 0.1 s takes off 7.5, so both
        // turn at 75 degrees per second.
        Assert.Equal(15 + 1.5f * 10, Yaw(boat.forward), 2);
        Game.Run("click Players TurnLeftDown", "wait 0.1", "click Players TurnLeftUp");
        Assert.Equal(30 - 1.5f * 5, Yaw(boat.forward), 2);
        // While turning left, the boat's first child leans with a positive z rotation.
        Assert.True(boat.GetChild(0).localRotation.z > 0);

        Game.Run("click Players BrakeDown", "wait 0.1");
        // Braking for 0.1 s drops the speed by 5 from its top value, and a further second brings
        // it to exactly 0, not below it.
        Assert.Equal(top - 5, controls.speed, 3);
        Game.Run("wait 1");
        Assert.Equal(0, controls.speed);
        Game.Run("click Players BrakeUp", "key S down", "wait 2");
        // Holding S for 2 s reverses the boat to about -10.
        Assert.InRange(controls.speed, -10.21f, -10);

        Game.Run("key Escape down", "wait 0.02");
        Assert.True(EngineHost.Quit);
        // The quit line appears twice in the captured output.
        Assert.Equal(2, Game.Count(output, "[Android] UQuitGame(activity)"));
    }

    [Fact]
    public void TiltModeHidesTheTurnButtonsAndSteersByTheAccelerometer()
    {
        Game.Start();
        Game.Race(1, 1);
        Game.Run("click Players ControlTransfer");
        // ControlTransfer stores tilt mode in PlayerPrefs as 1.
        Assert.Equal(1, PlayerPrefs.GetInt("TiltCont"));
        Game.Run("wait 1", "tilt 0.4", "wait 0.2");

        Assert.False(NewControls.Instance.Button1.activeSelf);
        Assert.False(NewControls.Instance.Button2.activeSelf);
        // A tilt reading of 0.4 gives a tilt value of -10 and turns the boat 6 degrees in 0.2 s,
        // from 15 to 21.
        Assert.Equal(-10, NewControls.Instance.tilt, 3);
        Assert.Equal(15 + 0.6f * 10, Yaw(Game.Child("Players", 0).forward), 2);
    }

    [Fact]
    public void HurdleBoostsTheBoatThenSettlesAt28()
    {
        Game.Start();
        Game.Race(1, 1);
        var hurdle = GameObject.Find("Hurdle");
        Game.Run("wait 1", "touch aus1 Hurdle");
        // Touching the hurdle sets the speed to 70 at once and hides the hurdle.
        Assert.Equal(70, NewControls.Instance.speed);
        Assert.False(Game.Shown("Hurdle"));

        Game.Run("wait 0.02");
        // One 0.02 s step takes off 1.2 and removes the hurdle's collider, and after a second the
        // boost ends with the speed at 28.
        Assert.Equal(68.8f, NewControls.Instance.speed, 3);
        Assert.Equal(1f, GameObject.Find("Players").GetComponent<AudioSource>().pitch);
        Assert.Null(hurdle.GetComponent<Collider>());
        Game.Run("wait 1");
        Assert.Equal(28, NewControls.Instance.speed);
        Assert.False(NewControls.Instance.BoosterCheck);
    }

    [Fact]
    public void HittingTheBoundaryOrARivalStopsTheBoat()
    {
        var output = Game.Start();
        Game.Race(1, 1);
        // After 2 s of throttle, hitting the boundary drops the speed to 0 and plays the crash
        // sound at volume 1.
        Game.Run("key W down", "wait 2", "touch aus1 Boundary");
        Assert.Equal(0, NewControls.Instance.speed);
        Assert.Contains("PlayOneShot crash at 1", output.ToString());

        Game.Run("wait 0.5");
        // W is still held, so within 0.5 s the boat is moving again.
        Assert.True(NewControls.Instance.speed > 0);
        // The rival is hit through an object named after it with "2" appended, and that also stops
        // the boat.
        Game.Run("touch aus1 " + Game.ActiveRival().name + "2");
        Assert.Equal(0, NewControls.Instance.speed);
    }

    [Fact]
    public void PlayerFirstOverTheLineCompletesTheLevel()
    {
        var output = Game.Start();
        Game.Race(3, 1);
        Game.Run("wait 1", "touch aus1 Finish", "wait 0.02");

        Assert.True(Game.Shown("LevelcompleteP"));
        Assert.False(Game.Shown("LevelFailP"));
        // Finishing level 3 first stores 3 as the cleared level, sets next1, mutes the boat audio
        // and logs the player in rank 1.
        Assert.Equal(3, PlayerPrefs.GetInt("Levels"));
        Assert.True(GammeManager.next1);
        Assert.Equal(0, GameObject.Find("Players").GetComponent<AudioSource>().volume);
        Assert.Contains("pLAYER  the rank of your vehicle is :1..aus1", output.ToString());
    }

    [Fact]
    public void ARivalFirstOverTheLineFailsTheRace()
    {
        var output = Game.Start();
        Game.Race(1, 1);
        var rival = Game.ActiveRival();
        var body = rival.transform.GetChild(0);
        // The rival's first child crosses the line before the player does.
        Game.Run("touch " + body.name + " Finish", "touch aus1 Finish", "wait 0.02");

        Assert.True(Game.Shown("LevelFailP"));
        Assert.False(Game.Shown("LevelcompleteP"));
        // Levels stays at 0 and the rival is frozen, with its body's local z at 2; the log shows
        // the rival first and the player second.
        Assert.Equal(0, PlayerPrefs.GetInt("Levels"));
        Assert.True(rival.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(2, body.localPosition.z);
        Assert.Contains("ENEMY the rank of your vehicle is :1.." + body.name, output.ToString());
        Assert.Contains("pLAYER  the rank of your vehicle is :2..aus1", output.ToString());
    }

    [Fact]
    public void ReplayingAnEarlierLevelKeepsTheHighestCleared()
    {
        Game.Start();
        PlayerPrefs.SetInt("Levels", 5);
        Game.Race(3, 1);
        Game.Run("touch aus1 Finish", "wait 0.02");

        // Finishing level 3 leaves a stored value of 5 unchanged, so the saved value only ever
        // grows.
        Assert.Equal(5, PlayerPrefs.GetInt("Levels"));
    }

    [Fact]
    public void TimerCountsDownTheLevelTimeThenFailsTheRaceOnce()
    {
        var output = Game.Start();
        Game.Race(1, 1);
        Game.Run("wait 12.5");
        // The level 1 timer reads 00:49 at 12.5 s and 00:01 at 60.9 s, and the fail panel appears
        // by 61.1 s.
        Assert.Equal("00:49", GameObject.Find("Timer").GetComponent<Text>().text);

        Game.Run("wait 48.4");
        Assert.Equal("00:01", GameObject.Find("Timer").GetComponent<Text>().text);
        Assert.False(Game.Shown("LevelFailP"));
        Game.Run("wait 0.2");
        Assert.True(Game.Shown("LevelFailP"));
        int asked = Game.Count(output, "SwitchAdID_ID=3_ADID=");
        Game.Run("wait 2");
        // The ad request count does not change in the next 2 s, so failing on time runs only once.
        Assert.Equal(asked, Game.Count(output, "SwitchAdID_ID=3_ADID="));
    }

    [Fact]
    public void PauseResumeRestartAndHome()
    {
        Game.Start();
        Game.Race(1, 1);
        Game.Run("wait 12.5", "click GameManager Buttons pause");
        var timer = GameObject.Find("Timer").GetComponent<Text>();
        string shown = timer.text;
        // Pausing sets timeScale to 0.00001 rather than 0, mutes the boat and swaps the gameplay
        // panel for the pause panel; the timer text then holds through 2 s of waiting.
        Assert.Equal(0.00001f, Time.timeScale);
        Assert.Equal(0, GameObject.Find("Players").GetComponent<AudioSource>().volume);
        Assert.True(Game.Shown("LevelPauseP"));
        Assert.False(Game.Shown("GameplayP"));
        Game.Run("wait 2");
        Assert.Equal(shown, timer.text);

        Game.Run("click GameManager Buttons resume");
        Assert.Equal(1, Time.timeScale);
        // Resuming restores timeScale 1 and a volume of 0.728.
        Assert.Equal(0.728f, GameObject.Find("Players").GetComponent<AudioSource>().volume);
        Assert.True(Game.Shown("GameplayP"));
        Assert.False(Game.Shown("LevelPauseP"));

        Game.Run("click GameManager Buttons restart", "wait 0.02");
        // Restart reloads scene 2, which shows the Starter again, and Home loads scene 1 with the
        // main menu.
        Assert.Equal(2, Application.loadedLevel);
        Assert.True(Game.Shown("Starter"));
        Game.Run("click GameManager Buttons home", "wait 0.02");
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(Game.Shown("MainMenuP"));
    }

    [Fact]
    public void ChaseCameraTrailsTheBoatAndStaysWithoutATarget()
    {
        Game.Start();
        Game.Race(1, 1);
        Game.Run("wait 12", "key W down", "wait 3");
        var camera = GameObject.Find("RCCCamera").transform;
        var boat = Game.Child("Players", 0);

        Vector3 behind = boat.position - camera.position;
        // After 15 s, 3 of them under throttle, the camera sits 10 units behind the boat
        // horizontally and 5 above it, facing the same heading to the nearest degree.
        Assert.Equal(10, (float)Math.Sqrt(behind.x * behind.x + behind.z * behind.z), 2);
        Assert.Equal(-5, behind.y, 1);
        Assert.Equal(Yaw(boat.forward), Yaw(camera.forward), 0);

        // Clearing SmoothFollow's private target through reflection leaves the camera with nothing
        // to follow, and it must then stay where it is.
        typeof(UnityStandardAssets.Utility.SmoothFollow).GetField("target", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(camera.GetComponent<UnityStandardAssets.Utility.SmoothFollow>(), null);
        Vector3 before = camera.position;
        Game.Run("wait 1");
        Assert.Equal(before, camera.position);
    }
}
