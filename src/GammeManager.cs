/*
 * Sets up and runs a race in the gameplay scene, with the instance exposed through Instance. Start
 * reads GUIManager's static choices to activate the intro camera, player and level, places the
 * player, and picks a skybox. Update polls static flags of LevelCompleteCollision and opens the
 * complete or fail panel once per finish. Buttons handle pause, resume, restart and scene changes.
 * Completing a level saves progress and sets next1 so the menu opens on the level list.
 */
using UnityEngine;
using UnityEngine.UI;


public class GammeManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so Instance is usable only after this object has awoken, and a later instance
    /// replaces it.
    /// </summary>
    private static GammeManager instance;
    public GameObject Levels;
    public GameObject Players;
    public GameObject Player_start_pos;  
    public Material[] Skyboxxxx;
    int index;
    public GameObject[] Lerpcamobj;
    public GameObject _321Go;
    /// <summary>
    /// Static, so it survives the load back to the menu, where GUIManager reads and clears it.
    /// </summary>
    public static bool next1;
    public GameObject LevelcompleteP, LevelFailP, LevelPauseP, GameplayP;

    public static GammeManager Instance
    {
        get { return instance; }
    }


    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // Cleared at each race start, so only a win in this race carries over to the menu.
        next1 = false;
        if (PlayerPrefs.GetInt("Removeads", 0) == 0)
        {
        }
        // Levels 1 to 7 use the first intro camera object and levels 8 onward the second.
        if (GUIManager.lvl_num <8)
        {
            Lerpcamobj[0].SetActive(true);
        }
        if (GUIManager.lvl_num >=8)
        {
            Lerpcamobj[1].SetActive(true);
        }
        // The saved "Players" value takes precedence over player_num; both are 1-based, so player
        // 2 is child 1.
        Players.transform.GetChild(PlayerPrefs.GetInt("Players", GUIManager.player_num) -1).gameObject.SetActive(true);
        Levels.transform.GetChild(GUIManager.lvl_num - 1).gameObject.SetActive(true);
        // Start points match levels by child order, so level 3 takes the third child's position
        // and rotation.
        Players.gameObject.transform.GetChild(GUIManager.player_num - 1).transform.position = Player_start_pos.gameObject.transform.GetChild(GUIManager.lvl_num - 1).transform.position;
        Players.gameObject.transform.GetChild(GUIManager.player_num - 1).transform.rotation = Player_start_pos.gameObject.transform.GetChild(GUIManager.lvl_num - 1).transform.rotation;
        GetComponent<SpeedcontrolScript>().enabled = true;
        // The integer Random.Range excludes its upper bound, so with four materials the index is
        // 1, 2 or 3.
        index = Random.Range(1, Skyboxxxx.Length);
        RenderSettings.skybox = Skyboxxxx[index];



    }

    void Update()
    {
        // Each flag is cleared after use, so one finish opens one panel and Update does not repeat
        // it every frame.
        if (LevelCompleteCollision.playerReach)
        {
            if (LevelCompleteCollision.playerwin)
            {
                LevlComplete();
                LevelCompleteCollision.playerwin = false;
            }
            if (LevelCompleteCollision.Enemywin)
            {
                Levelfail();
                LevelCompleteCollision.Enemywin = false;
            }
            LevelCompleteCollision.playerReach = false;
        }
    }
    public void Buttons(string btn)
    {
        if (btn == "next")
        {
            SDKManager.GetInstance().AdShowRequest_Unity(2, 2, "");
            LevelcompleteP.SetActive(false);
            Application.LoadLevel("MainMenu");
        }
        if (btn == "restart")
        {
            SDKManager.GetInstance().AdShowRequest_Unity(2, 2, "");
            Time.timeScale = 1;
            LevelFailP.SetActive(false);
            LevelcompleteP.SetActive(false);
            LevelPauseP.SetActive(false);
            Application.LoadLevel(Application.loadedLevel);
        }
        if (btn == "home")
        {
            SDKManager.GetInstance().AdShowRequest_Unity(2, 2, "");
            Application.LoadLevel("MainMenu");
        }
        if (btn == "pause")
        {
            SDKManager.GetInstance().AdShowRequest_Unity(2, 3, "");
            // Nearly stops scaled time; resume and restart set it back to 1.
            Time.timeScale = 0.00001f;
            // Mutes the Players audio source while paused; resume restores it to 0.728.
            Players.GetComponent<AudioSource>().volume = 0f;           
            LevelPauseP.SetActive(true);
            GameplayP.SetActive(false);
        }
        if (btn == "resume")
        {
            SDKManager.GetInstance().AdShowRequest_Unity(2, 2, "");
            Time.timeScale = 1;
            Players.GetComponent<AudioSource>().volume = 0.728f;
            GameplayP.SetActive(true);
            LevelPauseP.SetActive(false);

        }
    }
    public void Levelfail()
    {
        SDKManager.GetInstance().AdShowRequest_Unity(2, 3, "");
        NewControls.Instance.speed = 0f;
        GameplayP.SetActive(false);
        LevelFailP.SetActive(true);
        Invoke("LevleFailAds", 0.3f);
    }
    public void LevlComplete()
    {
        SDKManager.GetInstance().AdShowRequest_Unity(2, 3, "");
        next1 = true;
        NewControls.Instance.speed = 0f;
        GameplayP.SetActive(false);
        LevelcompleteP.SetActive(true);
        // Mathf.Max keeps the highest level won, so winning level 2 after level 5 leaves Levels at
        // 5.
        PlayerPrefs.SetInt("Levels", Mathf.Max(PlayerPrefs.GetInt("Levels"), GUIManager.lvl_num));
        Invoke("LevleCompleteAds", 0.3f);
    }
    /// <summary>
    /// Performs the camera and panel part of what AnimationEnd's countdown does at its end.
    /// </summary>
    public void OnDone()
    {
        GameplayP.SetActive(true);
        Lerpcamobj[0].SetActive(false);
        Lerpcamobj[1].SetActive(false);
    }
    public void LevleCompleteAds()
    {
        if (PlayerPrefs.GetInt("Removeads", 0) == 0)
        {
        }
    }
    public void LevleFailAds()
    {
        if (PlayerPrefs.GetInt("Removeads", 0) == 0)
        {
        }
    }
}
