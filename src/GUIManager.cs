/*
 * Drives the main-menu scene by swapping panels (main menu, levels, player selection, loading,
 * quit) in response to string keys from UI buttons. Picking a level and then a player fills the
 * static lvl_num and player_num, which the gameplay scene reads after it is loaded five seconds
 * later. Unlocked levels and the sound choice persist in PlayerPrefs and are restored in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUIManager : MonoBehaviour
{

    public GameObject MainMenuP,LevelsP, selectionP, LoadingP, Quitp, SoundON, SoundOFF;
    public static int lvl_num, player_num;
    public GameObject Levels;

    void Awake()
    {
    }

    void Start()
    {
        // GammeManager sets next1 when a level is won, so coming back after a win opens the level
        // list directly; clearing it keeps later visits on the main menu.
        if (GammeManager.next1)
        {
            MainMenuP.SetActive(false);
            LevelsP.SetActive(true);
            GammeManager.next1 = false;
        }
        // Leaving a paused race through "home" keeps the near-zero time scale, so it is reset
        // here.
        Time.timeScale = 1;
        // Buttons 0 through the stored Levels value are unlocked, e.g. Levels = 3 opens four
        // buttons, and an unset key opens only the first; childCount caps the loop.
        for (int i = 0; i <= PlayerPrefs.GetInt("Levels") && i < Levels.transform.childCount; i++)
        {
            Levels.transform.GetChild(i).GetComponent<Button>().interactable = true;
        }
        // 1 means muted and 2 means sound on; an unset value (0) leaves the listener unchanged.
        if (PlayerPrefs.GetInt("sound", 0) == 1)
        {
            AudioListener.pause = true;
        }
        else if (PlayerPrefs.GetInt("sound", 0) == 2)
        {
            AudioListener.pause = false;
        }
    }

    void Update()
    {
    }

    public void Buttons(string btn)
    {
        if (btn == "play")
        {
            SDKManager.GetInstance().AdShowRequest_Unity(2, 3, "");
            MainMenuP.SetActive(false);
            LevelsP.SetActive(true);
        }
        if (btn == "rateus")
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.boatracing");
        }
        if (btn == "quit")
        {
            MainMenuP.SetActive(false);
            Quitp.SetActive(true);
        }
        if (btn == "yes")
        {
            FindObjectOfType<SDKManager>().Quit_UnityByType();
        }
        if (btn == "no")
        {
            Quitp.SetActive(false);
            MainMenuP.SetActive(true);
        }
        if (btn == "back1")
        {
            SDKManager.GetInstance().AdShowRequest_Unity(2, 3, "");
            LevelsP.SetActive(false);
            MainMenuP.SetActive(true);
        }
        if (btn == "back2")
        {
            SDKManager.GetInstance().AdShowRequest_Unity(2, 3, "");
            selectionP.SetActive(false);
            LevelsP.SetActive(true);
        }
    }

    public void Sounds(string btn)
    {
        SDKManager.GetInstance().AdShowRequest_Unity(2, 3, "");
        if (btn == "soundon")
        {
            // Pressing the "on" button mutes and stores 1, the value Start treats as muted.
            AudioListener.pause = true;
            SoundON.SetActive(false);
            SoundOFF.SetActive(true);
            PlayerPrefs.SetInt("sound", 1);
        }
        if (btn == "soundoff")
        {
            AudioListener.pause = false;
            SoundOFF.SetActive(false);
            SoundON.SetActive(true);
            PlayerPrefs.SetInt("sound", 2);
        }
    }
    public void PlayerSelection(int num)
    {
        SDKManager.GetInstance().AdShowRequest_Unity(2, 2, "");
        // Also saved under "Players", which GammeManager reads first, with player_num as the
        // fallback.
        player_num = num;
        PlayerPrefs.SetInt("Players", player_num);
        selectionP.SetActive(false);
        LoadingP.SetActive(true);
        // Invoke runs on scaled time, which Start set to 1, so the loading panel shows for five
        // seconds.
        Invoke("GameplaySceneLoad", 5);
    }


    public void LevelSelection(int num)
    {
        SDKManager.GetInstance().AdShowRequest_Unity(2, 2, "");
        // lvl_num is 1-based; GammeManager subtracts 1 to index level and start-position children.
        lvl_num = num;
        LevelsP.SetActive(false);
        selectionP.SetActive(true);
    }
    void GameplaySceneLoad()
    {
        Application.LoadLevel("Gameplay");
    }
}
