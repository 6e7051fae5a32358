/*
 * Drives a jet ski from keyboard keys, on-screen button flags or the device accelerometer. The
 * "TiltCont" player preference picks the mode: 0 for keys and buttons, 1 for tilt, and an unset
 * key reads as 0. The public Down/Up methods only latch flags, which FixedUpdate reads each
 * physics step to change speed, yaw the object and compute a roll angle that is applied to the
 * first child as a lean. Update then moves the Rigidbody forward by speed each frame, and
 * OnCollisionEnter drops speed after hitting a boundary.
 */
using UnityEngine;
using UnityEngine.UI;

public class JetSkiControls : MonoBehaviour
{



    /// <summary>
    /// Signed forward speed in units per second; input keeps it roughly between -10 and 25, and
    /// collisions can overwrite it.
    /// </summary>
    public float speed;
    public float tilt;


    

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
    public Sprite[] Sounds;
   


    public GameObject Button1;
    public GameObject Button2;
    // Use this for initialization
    void Start()
	{
        // Read only here, so ControlTransfer changes steering at once but leaves these buttons'
        // visibility as it is until Start runs again.
        if (PlayerPrefs.GetInt ("TiltCont") == 1) {


			Button1.SetActive (false);
			Button2.SetActive (false);


		} else {

			Button1.SetActive (true);
			Button2.SetActive (true);

		}

        LightsCheck = true;
        

        Time.timeScale = 1;

        speed = 0;
		tilt = 0;


		right = false;
		left = false;

		// Overwrites any child0 set in the inspector, so the model that leans must be the first
		// child.
		child0 = transform.GetChild(0);

		StartGame = false;
	}

	void  FixedUpdate()
	{
		StartGame = true;
		if (StartGame) {

            if (PlayerPrefs.GetInt ("TiltCont") == 0) {


				if (!TurnLeftCheck && !TurnRightCheck) {
					if (tilt > 0) {
						tilt -= 2;
					} else if (tilt < 0) {
						tilt += 2;
					}
				}
				if (right || TurnRightCheck) {
					// Slerp from identity makes the lean a fixed fraction of tilt rather than a
					// smoothing over time; at a 0.02 s fixed step t is 0.6, so tilt -32 gives
					// about -19 degrees of roll, and the idle case below uses 0.3.
					child0.transform.localRotation = Quaternion.Slerp (Quaternion.identity, Quaternion.Euler (Vector3.forward * tilt), 30 * Time.deltaTime);

				} else if (left || TurnLeftCheck) {
					child0.transform.localRotation = Quaternion.Slerp (Quaternion.identity, Quaternion.Euler (Vector3.forward * tilt), 30 * Time.deltaTime);

				} else {
					child0.transform.localRotation = Quaternion.Slerp (Quaternion.identity, Quaternion.Euler (Vector3.forward * tilt), 15 * Time.deltaTime);
				}

            }

            // Moves speed 1 toward zero per step and clamps at zero, so braking never reverses
            // direction; 0.5 becomes 0, not -0.5.
            if (BrakeCheck )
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
		
			if (Input.GetKey (KeyCode.W) || SpeedCheck)
			{
				// The check comes before the add, so speed stops just above 25; at 0.1 per 0.02 s
				// step, reaching 25 from rest takes about 5 s.
				if (speed <= 25)
				{


					speed += 0.1f;

				}




			}
			

			if (Input.GetKey (KeyCode.S) || DecelerateCheck )
			{
				if (speed >= -10)
				{


					speed -= 0.1f;

                }


			}
            if (PlayerPrefs.GetInt("TiltCont") == 0)
            {
                if (Input.GetKey(KeyCode.D) || TurnRightCheck)
                {


                    // Right steering lowers tilt by 2 while it lies within -30 to 32, so from 0 it
                    // settles at -32; the left branch mirrors this up to 32.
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
            } else if (PlayerPrefs.GetInt("TiltCont") == 1)
            {

                // Readings past ±0.5 are nudged toward ±1 by deltaTime/6, then scaled: a reading
                // of 0.4 gives tilt -10 and a yaw of 0.6 degrees this step.
                float tilt1 = Input.acceleration.x;

                if (tilt1 < -0.5f && tilt1 < 0)
                {
                    tilt1 = Mathf.Lerp(tilt1, -1, Time.deltaTime / 6);
                }else if(tilt1>0.5f)
                    tilt1 = Mathf.Lerp(tilt1, 1, Time.deltaTime / 6);

                tilt = -tilt1 * 25;
                transform.Rotate(0, tilt1 * 1.5f, 0);
                child0.transform.localRotation = Quaternion.Slerp(Quaternion.identity, Quaternion.Euler(Vector3.forward * tilt), 100 * Time.deltaTime);

        }
        }

	}
	void Update()
	{
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            FindObjectOfType<SDKManager>().Quit_UnityByType();
        }

        if (speed >= 0)
        {
            GetComponent<Rigidbody>().MovePosition(transform.position + transform.forward * (speed * Time.deltaTime));
        }

        else
        {
            // For negative speed, -forward times -speed moves the body backward by |speed| per
            // second.
            GetComponent<Rigidbody>().MovePosition(transform.position + (-transform.forward) * -speed * Time.deltaTime);

        }
    }

    void OnCollisionEnter(Collision other)
	{
		// A direct hit sets speed to 6, but if the object's parent is also tagged Boundary, the
		// check below runs afterwards and leaves 2.
		if (other.gameObject.tag == "Boundary") {
			Debug.Log ("collide with boundary");
			speed = 6;
		}

        if (other.transform.parent != null)
        {
            if (other.transform.parent.tag == "Boundary") {
                speed = 2.0f;
			}
		}
        

    }

  
    //buttons

    public void SpeedDown()
    {
        SpeedCheck = true;
    }

    public void SpeedUp()
    {
        Debug.Log("speed up button is pressed");
        SpeedCheck = false;
    }


    public void DecelerateDown ()
	{
		DecelerateCheck = true;

	}

	public void DecelerateUp ()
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
    public void ControlTransfer()
    {
        if (PlayerPrefs.GetInt("TiltCont") == 0)
        {
            PlayerPrefs.SetInt("TiltCont",1);
        }
        else if (PlayerPrefs.GetInt("TiltCont") == 1)
        {
            PlayerPrefs.SetInt("TiltCont",0);
        }
    }




  
}
