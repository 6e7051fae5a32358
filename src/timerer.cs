/*
 * Counts down a per-level race time shown as mm:ss. Start picks the seconds from
 * GUIManager.lvl_num, 50 for level 1 rising to 140 for levels 11 to 15; Update subtracts frame
 * time and, on running out, sets both LevelCompleteCollision flags and disables itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timerer : MonoBehaviour
{
    public float myTimersec;
    public static bool countdown;

    public Text timerText;
    // Start is called before the first frame update
    void Start()
    {
        countdown = true;
        // Replaces any Inspector-assigned timerText with the Text on this same object, so the
        // script needs a Text component beside it.
        timerText = GetComponent<Text>();

        // A level number outside 1 to 15 leaves myTimersec at its Inspector value.
        if (GUIManager.lvl_num == 1)
        {
            myTimersec = 50;
        }
        else if (GUIManager.lvl_num == 2)
        {
            myTimersec = 60;

        }
        else if (GUIManager.lvl_num == 3)
        {
            myTimersec = 80;

        }
        else if (GUIManager.lvl_num == 4)
        {
            myTimersec = 100;

        }
        else if (GUIManager.lvl_num == 5)
        {
            myTimersec = 110;
        }
        else if (GUIManager.lvl_num == 6)
        {
            myTimersec = 110;
        }
        else if (GUIManager.lvl_num == 7)
        {
            myTimersec = 110;
        }
        else if (GUIManager.lvl_num == 8)
        {
            myTimersec = 130;
        }
        else if (GUIManager.lvl_num == 9)
        {
            myTimersec = 130;
        }
        else if (GUIManager.lvl_num == 10)
        {
            myTimersec = 130;
        }
        else if (GUIManager.lvl_num == 11)
        {
            myTimersec = 140;
        }
        else if (GUIManager.lvl_num == 12)
        {
            myTimersec = 140;
        }
        else if (GUIManager.lvl_num == 13)
        {
            myTimersec = 140;
        }
        else if (GUIManager.lvl_num == 14)
        {
            myTimersec = 140;
        }
        else if (GUIManager.lvl_num == 15)
        {
            myTimersec = 140;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Stops at one second rather than zero, so the display never reaches 00:00; both flags are
        // set once and the timer then stops.
        if (myTimersec <= 1)
        {
            LevelCompleteCollision.playerReach = true;
            LevelCompleteCollision.Enemywin = true;
            enabled = false;
        }
        else
        {
            myTimersec -= Time.deltaTime;
            int minutes = Mathf.FloorToInt(myTimersec / 60);
            // Example: 75.4 seconds gives minutes 1 and seconds 15, shown as 01:15.
            int seconds = Mathf.FloorToInt(myTimersec - minutes * 60);

            timerText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
        }
    }
}
