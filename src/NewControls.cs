/*
 * Jet ski controller that drives whichever child of this object is active, rather than the object
 * itself. It is exposed as a static singleton so that scripts such as ReduceSpeed can set its
 * speed. Awake registers the instance, and Start1 runs one second later to pick the active child,
 * configure the on-screen buttons and set isSetUp. FixedUpdate then moves and yaws that child's
 * Rigidbody and leans its first child, reading keys, latched button flags or the accelerometer
 * according to "TiltCont". Update sets the engine sound's pitch from speed and winds down a boost.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewControls : MonoBehaviour
{
    /// <summary>
    /// Holds the most recently awakened NewControls; if a scene has several, the last Awake wins.
    /// </summary>
    static NewControls instance;
    public float speed;
    public float tilt;
    public int count;

    public GameObject child0;
    public GameObject Country;
    bool right;
    bool left;

    bool SpeedCheck;
    bool DecelerateCheck;
    bool BrakeCheck;
    bool TurnRightCheck;
    bool TurnLeftCheck;
    bool TurnRightAcc;
    bool TurnLeftAcc;
    bool StartGame;

    bool LightsCheck;
    /// <summary>
    /// While true, Update lowers speed by 1.2 per frame until it is 25 or less, then sets it to 28
    /// and clears this flag.
    /// </summary>
    public bool BoosterCheck;
    public GameObject Button1;
    public GameObject Button2;
    public GameObject[] JetSkiPart;
    public Texture[] Textures;



    bool isSetUp;

    public static NewControls Instance
    {
        get { return instance; }
    }


    void Awake()
    {
        instance = this;
    }
    // Use this for initialization

    void Start()
    {
        isSetUp = false;
        // Setup runs 1 s later. Until then isSetUp stays false, and FixedUpdate does nothing
        // while Country and child0 are unset.
        Invoke("Start1", 1.0f);
    }
    void Start1()
    {
        // The loop does not stop at the first match, so if several children are active the last
        // one becomes Country; if none are, Country and child0 keep their inspector values.
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).gameObject.active)
            {
                Country = gameObject.transform.GetChild(i).transform.gameObject;
                // The lean target is the first child of the chosen child, so each selectable child
                // needs at least one child of its own.
                child0 = gameObject.transform.GetChild(i).GetChild(0).transform.gameObject;
            }   
            
        }
        // Read once during setup; ControlTransfer changes steering immediately but button
        // visibility only on the next setup.
        if (PlayerPrefs.GetInt("TiltCont") == 1)
        {

            Button1.SetActive(false);
            Button2.SetActive(false);

        }
        else
        {

            Button1.SetActive(true);
            Button2.SetActive(true);

        }

        LightsCheck = true;


        Time.timeScale = 1;

        count = 0;
        speed = 0;
        tilt = 0;


        right = false;
        left = false;


        StartGame = false;
        
        isSetUp = true;

        BoosterCheck = false;
    }



   
    
    void  Update()
    {
        
        // playerReach is the static flag that LevelCompleteCollision sets when a 1-tagged object
        // enters the finish trigger; after that, volume is forced to 0 every frame.
        if (LevelCompleteCollision.playerReach)
        {
            GetComponent<AudioSource>().volume = 0;
        }

        // Key presses are read once per frame here, not per physics step.
        if (isSetUp && Input.GetKeyDown(KeyCode.Escape))
        {
            FindObjectOfType<SDKManager>().Quit_UnityByType();
        }

        // Speeds up to 20 play at pitch 0.4, above 20 and up to 60 at 0.8, and above 60 at 1; for
        // example, speed 25 gives 0.8.
        if (speed <= 20)
        {
            GetComponent<AudioSource>().pitch = 0.4f;
        }
        if (speed > 20 && speed <= 60)
        {
            GetComponent<AudioSource>().pitch = 0.8f;
        }
        if(speed > 60)
        {
            GetComponent<AudioSource>().pitch = 1f;
        }



        if (BoosterCheck)
        {
            

            // Traced from 40: after 13 frames speed is 40 - 15.6 = 24.4, so it becomes 28, and
            // being above 25 it gets nothing more from acceleration input until it falls.
            speed-=1.2f;
            if(speed <= 25)
            {
                print("speed"+speed);
                speed = 28;
                BoosterCheck = false;
            }
        }

    }
    // Physics
    void  FixedUpdate()
    {
        if (isSetUp)
        {
            

            StartGame = true;
            
                if (speed >= 0)
                {
                // Moves the selected child's Rigidbody, not this object's, using the speed left by
                // the previous step.
                Country.GetComponent<Rigidbody>().MovePosition(Country.transform.position + Country.transform.forward * (speed * Time.deltaTime));
                }
                else
                {
                Country.GetComponent<Rigidbody>().MovePosition(Country.transform.position + (-Country.transform.forward) * -speed * Time.deltaTime);
                }

            if (StartGame)
            {

                if (PlayerPrefs.GetInt("TiltCont") == 0)
                {

                    if (!TurnLeftCheck && !TurnRightCheck)
                    {
                        if (tilt > 0)
                        {
                            tilt -= 2;
                        }
                        else if (tilt < 0)
                        {
                            tilt += 2;
                        }
                    }
                    if (right || TurnRightCheck)
                    {
                        child0.transform.localRotation = Quaternion.Slerp(Quaternion.identity, Quaternion.Euler(Vector3.forward * tilt), 30 * Time.deltaTime);

                    }
                    else if (left || TurnLeftCheck)
                    {
                        child0.transform.localRotation = Quaternion.Slerp(Quaternion.identity, Quaternion.Euler(Vector3.forward * tilt), 30 * Time.deltaTime);

                    }
                    else
                    {
                        child0.transform.localRotation = Quaternion.Slerp(Quaternion.identity, Quaternion.Euler(Vector3.forward * tilt), 15 * Time.deltaTime);
                    }

                }

                // Moves speed 1 toward zero per step and clamps at zero, so 0.5 becomes 0 and -3
                // becomes -2.
                if (BrakeCheck)
                {
                    if (speed < 0)
                    {
                        speed = Mathf.Min(speed + 1, 0);
                    }
                    else if (speed > 0)
                    {
                        speed = Mathf.Max(speed - 1, 0);
                    }

                    else if (speed == 0)
                    {
                        speed = 0;
                    }
                }

                // At 0.2 per step, reaching 25 from rest takes about 126 steps, roughly 2.5 s at a
                // 0.02 s fixed step; because the check precedes the add, speed ends just above 25.
                if (Input.GetKey(KeyCode.W) || SpeedCheck)
                {
                    if (speed <= 25)
                    {


                        speed += 0.2f;


                    }


                }


                if (Input.GetKey(KeyCode.S) || DecelerateCheck)
                {
                    if (speed >= -10)
                    {


                        speed -= 0.2f;



                    }


                }
                if (PlayerPrefs.GetInt("TiltCont") == 0)
                {

                    if (Input.GetKey(KeyCode.D) || TurnRightCheck)
                    {
                        // Right steering lowers tilt by 2 while it lies within -30 to 32, so it
                        // settles at -32; left mirrors this up to 32, and the release branch above
                        // pulls it back by 2 per step.
                        if (tilt <= 32 && tilt >= -30)
                        {
                            tilt -= 2;



                        }
                        Country.transform.Rotate(0, 1.5f, 0);
                        if (!right)
                        {
                            right = true;
                            left = false;
                        }
                    }
                    else if (right)
                    {
                        right = false;
                    }

                    if (Input.GetKey(KeyCode.A) || TurnLeftCheck)
                    {
                        if (tilt >= -32 && tilt <= 30)
                        {
                            tilt += 2;



                        }
                        Country.transform.Rotate(0, -1.5f, 0);
                        if (!left)
                        {
                            left = true;
                            right = false;
                        }

                    }
                    else if (left)
                    {
                        left = false;
                    }

                }
                else if (PlayerPrefs.GetInt("TiltCont") == 1)
                {

                    float tilt1 = Input.acceleration.x;

                    // Readings past ±0.5 are nudged toward ±1 by deltaTime/6; tilt is then -25
                    // times the reading, so 0.4 gives -10 degrees of lean and 0.6 degrees of yaw.
                    if (tilt1 < -0.5f && tilt1 < 0)
                    {
                        tilt1 = Mathf.Lerp(tilt1, -1, Time.deltaTime / 6);
                    }
                    else if (tilt1 > 0.5f)
                        tilt1 = Mathf.Lerp(tilt1, 1, Time.deltaTime / 6);

                    tilt = -tilt1 * 25;
                    Country.transform.Rotate(0, tilt1 * 1.5f, 0);
                    // At a 0.02 s step, 100 * deltaTime is 2, which Slerp clamps to 1, so in tilt
                    // mode the lean follows tilt fully each step.
                    child0.transform.localRotation = Quaternion.Slerp(Quaternion.identity, Quaternion.Euler(Vector3.forward * tilt), 100 * Time.deltaTime);

                }
            }
        }

    }







    public void SpeedDown()
    {
        SpeedCheck = true;

    }

    public void SpeedUp()
    {
        SpeedCheck = false;

    }


    public void DecelerateDown()
    {
        DecelerateCheck = true;

    }

    public void DecelerateUp()
    {
        DecelerateCheck = false;

    }

    public void BrakeDown()
    {
        BrakeCheck = true;
    }

    public void BrakeUp()
    {
        BrakeCheck = false;
    }

    public void TurnRightDown()
    {
        TurnRightCheck = true;
    }

    public void TurnRightUp()
    {
        TurnRightCheck = false;
    }

    public void TurnLeftDown()
    {
        TurnLeftCheck = true;
    }

    public void TurnLeftUp()
    {
        TurnLeftCheck = false;
    }
    /// <summary>
    /// Flips "TiltCont" between 0 and 1; any other stored value is left as it is and selects
    /// neither steering mode.
    /// </summary>
    public void ControlTransfer()
    {
        if (PlayerPrefs.GetInt("TiltCont") == 0)
        {
            PlayerPrefs.SetInt("TiltCont", 1);
        }
        else if (PlayerPrefs.GetInt("TiltCont") == 1)
        {
            PlayerPrefs.SetInt("TiltCont", 0);
        }
    }
}
