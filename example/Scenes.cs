using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

/// <summary>
/// The game's three scenes, built in code as Unity would read them from scene files, with every
/// reference the scripts read set. Art is plain named objects.
/// </summary>
public static class Scenes
{
    public static readonly string[] Countries = { "aus", "uae", "uk", "pak", "usa", "germany", "ind", "france", "china", "italy" };

    /// <summary>
    /// Starts the player: registers the scenes in build order and loads the first.
    /// </summary>
    public static void Start()
    {
        EngineHost.Boot();
        EngineHost.AddScene("Splash", Splash);
        EngineHost.AddScene("MainMenu", MainMenu);
        EngineHost.AddScene("Gameplay", Gameplay);
        EngineHost.LoadScene(0);
    }

    static void Splash()
    {
        var sdk = Make("SDKManager").AddComponent<SDKManager>();
        sdk.m_SDKType = SDKType.AD;
        Set(sdk, "UpdateToQuit", true);
        var data = New<AD_Data>();
        for (int slot = 1; slot <= 3; slot++)
        {
            var item = New<AD_Item>();
            item.ADID = new[] { 1, 2, 3, 4 }.Select(n => "ad" + slot + "-" + n).ToArray();
            item.OPENID = "appkey" + slot;
            data.m_Data.Add(item);
        }
        Set(sdk, "Multiple_ADdata", data);
        var splash = Make("Splash").AddComponent<LoadScence>();
        Set(splash, "WaitTime", 3f);
        Set(splash, "ScenceName", "MainMenu");
    }

    static void MainMenu()
    {
        var gui = Make("GUIManager").AddComponent<GUIManager>();
        var ad = gui.gameObject.AddComponent<LifeShowAD>();
        ad.m_type = LifeType.START;
        ad.m_ADIndex = 1;
        gui.MainMenuP = Panel("MainMenuP", "Main menu", true);
        gui.LevelsP = Panel("LevelsP", "Choose a level", false);
        gui.selectionP = Panel("selectionP", "Choose a boat", false);
        gui.LoadingP = Panel("LoadingP", "Loading", false);
        gui.Quitp = Panel("Quitp", "Quit the game?", false);
        gui.SoundON = Panel("SoundON", "Sound on", true);
        gui.SoundOFF = Panel("SoundOFF", "Sound off", false);
        gui.Levels = Make("Levels", gui.LevelsP);
        for (int n = 1; n <= 15; n++)
        {
            Make("Level" + n, gui.Levels).AddComponent<Button>().interactable = false;
        }
    }

    static void Gameplay()
    {
        var gameplayP = Panel("GameplayP", "Race", false);
        var turnLeft = Make("TurnLeft", gameplayP);
        turnLeft.AddComponent<Button>();
        var turnRight = Make("TurnRight", gameplayP);
        turnRight.AddComponent<Button>();

        var hurdle = Make("Hurdle", tag: "Hurdels");
        hurdle.AddComponent<Collider>().isTrigger = true;
        var finish = Make("Finish");
        finish.AddComponent<Collider>().isTrigger = true;
        finish.AddComponent<LevelCompleteCollision>();
        Make("Boundary", tag: "Boundary").AddComponent<Collider>();

        var levels = Make("Levels");
        var starts = Make("Player_start_pos");
        for (int n = 1; n <= 15; n++)
        {
            Make("Track" + n, levels, false);
            Point("Start" + n, starts, new Vector3(10 * n, 0, 20 * n), 15 * n);
        }
        var rivals = Make("Oppent");
        foreach (string country in Countries)
        {
            var rival = Make(country, rivals, false, "Eplayer");
            rival.AddComponent<Rigidbody>().isKinematic = true;
            rival.AddComponent<RCC_AICarController>();
            Make(country + "2", rival, tag: country + "2").AddComponent<Collider>();
        }
        var rivalStarts = Make("oppent_pos");
        for (int n = 1; n <= 53; n++)
        {
            Point("Pos" + n, rivalStarts, new Vector3(5 * (n % 5), 0, 20 * n), 15 * (n / 5));
        }
        for (int n = 1; n <= 5; n++)
        {
            Point("View" + n, null, new Vector3(20 * n, 5, -10), 30 * n).tag = "target1";
        }
        Make("Starter").AddComponent<Text>();
        var count = Make("Count").AddComponent<Text>();

        var rccCamera = Make("RCCCamera", active: false);
        rccCamera.AddComponent<Camera>();
        rccCamera.AddComponent<RCC_Camera>();
        var follow = rccCamera.AddComponent<SmoothFollow>();
        Set(follow, "rotationDamping", 3f);
        Set(follow, "heightDamping", 2f);
        var timer = Make("Timer", active: false);
        timer.AddComponent<Text>();
        timer.AddComponent<Timerer>();
        var introCams = new GameObject[2];
        for (int n = 0; n < 2; n++)
        {
            introCams[n] = Make("IntroCam" + n, active: false, tag: "mycam");
            introCams[n].AddComponent<Camera>();
            var intro = introCams[n].AddComponent<lerp_cam_GamePlay>();
            intro.rcccam = rccCamera;
            intro.timer = timer;
            intro.gameplaypanel = gameplayP;
            intro.target = new List<Transform>();
        }

        var players = Make("Players");
        var controls = players.AddComponent<NewControls>();
        controls.Button1 = turnLeft;
        controls.Button2 = turnRight;
        players.AddComponent<AudioSource>().volume = 0.728f;
        foreach (string country in Countries)
        {
            var boat = Make(country, players, false, "Player");
            boat.AddComponent<Rigidbody>().isKinematic = true;
            Make("model", boat);
            Make("wake", boat, false);
            var body = Make(country + "1", boat, tag: country + "1");
            body.AddComponent<Collider>();
            body.AddComponent<ReduceSpeed>().crash = new AudioClip { name = "crash" };
            body.AddComponent<hurdelsobjects>().hurdels = hurdle;
        }
        Set(follow, "target", GUIManager.player_num >= 1 && GUIManager.player_num <= Countries.Length ? players.transform.GetChild(GUIManager.player_num - 1) : null);

        var manager = Make("GameManager");
        var game = manager.AddComponent<GammeManager>();
        game.Levels = levels;
        game.Players = players;
        game.Player_start_pos = starts;
        game.Skyboxxxx = new[] { "Sky0", "Sky1", "Sky2" }.Select(n => new Material { name = n }).ToArray();
        game.Lerpcamobj = introCams;
        game.LevelcompleteP = Panel("LevelcompleteP", "Level complete", false);
        game.LevelFailP = Panel("LevelFailP", "Level failed", false);
        game.LevelPauseP = Panel("LevelPauseP", "Paused", false);
        game.GameplayP = gameplayP;
        var placement = manager.AddComponent<SpeedcontrolScript>();
        placement.enabled = false;
        placement.Oppent = rivals;
        placement.oppent_pos = rivalStarts;

        game._321Go = Make("_321Go");
        var countdown = game._321Go.AddComponent<AnimationEnd>();
        countdown.GamePlayP = gameplayP;
        countdown.LerpcamObj = introCams;
        countdown.Players = players;
        countdown.oppent = Enumerable.Range(0, rivals.transform.childCount).Select(i => rivals.transform.GetChild(i).gameObject).ToArray();
        countdown._321Soundclip = new AudioClip { name = "321go" };
        countdown._321text = count;
        game._321Go.AddComponent<AudioSource>();
    }

    static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.parent = parent?.transform;
        go.SetActive(active);
        return go;
    }

    static GameObject Point(string name, GameObject parent, Vector3 position, float yaw)
    {
        var point = Make(name, parent);
        point.transform.position = position;
        point.transform.rotation = Quaternion.Euler(0, yaw, 0);
        return point;
    }

    static GameObject Panel(string name, string title, bool active)
    {
        var panel = Make(name, active: active);
        panel.AddComponent<Text>().text = title;
        return panel;
    }

    /// <summary>
    /// Sets a serialized field, private ones included, as Unity's serializer does.
    /// </summary>
    static void Set(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    /// <summary>
    /// Makes a serialized class through its private constructor, as Unity's serializer does.
    /// </summary>
    static T New<T>()
    {
        return (T)Activator.CreateInstance(typeof(T), true);
    }
}
