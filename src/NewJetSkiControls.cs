/*
 * Jet ski controller that moves its own Rigidbody inside FixedUpdate. Speed, yaw and a lean on its
 * first child come from keys, on-screen button flags or the accelerometer, as the "TiltCont"
 * preference selects. The public Down/Up methods only latch flags, and each physics step applies
 * them in this order: move, lean, brake, accelerate, reverse, steer. Start must run before the
 * first FixedUpdate, since it caches child0 and zeroes speed and tilt, and boundary collisions cut
 * speed to 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewJetSkiControls : MonoBehaviour
{
    public float speed;
    public float tilt;
    public int count;
    public Transform child0;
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
    public GameObject Button1;
    public GameObject Button2;
    public GameObject[] JetSkiPart;
    public Texture[] Textures;

    // Use this for initialization
    void Start()
    {
        // Read only here, so a later ControlTransfer changes steering at once but leaves these
        // buttons as they are.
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

        // Overrides any inspector value for child0, so the model that leans must be the first
        // child.
        child0 = transform.GetChild(0);
        StartGame = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            FindObjectOfType<SDKManager>().Quit_UnityByType();
        }
    }

    // Physics
    void FixedUpdate()
    {
        StartGame = true;

        if (speed >= 0)
        {
            // Movement uses the speed left by the previous step, because input is applied below;
            // inside FixedUpdate, Time.deltaTime is the fixed step, so speed 25 at 0.02 s moves
            // 0.5 units.
            GetComponent<Rigidbody>().MovePosition(transform.position + transform.forward * (speed * Time.deltaTime));
        }
        else
        {
            GetComponent<Rigidbody>().MovePosition(transform.position + (-transform.forward) * -speed * Time.deltaTime);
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
                    // At a 0.02 s step, 100 * 0.02 and 50 * 0.02 both reach 1, so the lean snaps
                    // fully to tilt; with a 0.01 s step, the idle case would lean only half way.
                    child0.transform.localRotation = Quaternion.Slerp(Quaternion.identity, Quaternion.Euler(Vector3.forward * tilt), 100 * Time.deltaTime);

                }
                else if (left || TurnLeftCheck)
                {
                    child0.transform.localRotation = Quaternion.Slerp(Quaternion.identity, Quaternion.Euler(Vector3.forward * tilt), 100 * Time.deltaTime);

                }
                else
                {
                    child0.transform.localRotation = Quaternion.Slerp(Quaternion.identity, Quaternion.Euler(Vector3.forward * tilt), 50 * Time.deltaTime);
                }

            }

            // Moves speed 1 toward zero per step without crossing it, so 0.5 becomes 0 and -3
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

            if (Input.GetKey(KeyCode.W) || SpeedCheck)
            {
                // Speed rises by 0.2 per step and the check precedes the add, so it stops just
                // above 25; reverse likewise stops just below -10.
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


                    // Right steering lowers tilt by 2 per step while it lies within -30 to 32,
                    // settling at -32; left mirrors this up to 32.
                    if (tilt <= 32 && tilt >= -30)
                    {
                        tilt -= 2;



                    }
                    transform.Rotate(0, 1.5f, 0);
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

                    transform.Rotate(0, -1.5f, 0);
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

                // Readings past ±0.5 drift toward ±1 by deltaTime/6; tilt is -25 times the
                // reading, so 0.4 gives -10 degrees of lean and 0.6 degrees of yaw.
                if (tilt1 < -0.5f && tilt1 < 0)
                {
                    tilt1 = Mathf.Lerp(tilt1, -1, Time.deltaTime / 6);
                }
                else if (tilt1 > 0.5f)
                    tilt1 = Mathf.Lerp(tilt1, 1, Time.deltaTime / 6);

                tilt = -tilt1 * 25;
                transform.Rotate(0, tilt1 * 1.5f, 0);
                child0.transform.localRotation = Quaternion.Slerp(Quaternion.identity, Quaternion.Euler(Vector3.forward * tilt), 100 * Time.deltaTime);

            }
        }
    }

    void OnCollisionEnter(Collision other)
    {

        // Both checks set the same value, so a hit on a Boundary object or on a child of one
        // leaves speed at 2.
        if (other.transform.parent != null)
        {
            if (other.transform.parent.tag == "Boundary")
            {
                speed = 2.0f;
            }
        }
        if (other.gameObject.tag == "Boundary")
        {
            speed = 2.0f;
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
    /// Toggles "TiltCont" between 0 and 1; any other stored value is left unchanged.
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
