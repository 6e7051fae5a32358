/*
 * Runs the pre-race camera tour and countdown. Start collects objects tagged target1 as stops and
 * schedules next, which every three seconds writes the countdown, advances the static index i and
 * sets isLerp; Update turns each isLerp into one Transition coroutine that eases the tagged camera
 * toward target[i]. Two seconds after GO, RemoveText hides the tour camera and countdown, gives
 * the player car to the RCC camera, frees both cars' physics and shows the timer. CamControl,
 * previouse and Last move i and set isLerp the same way.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class lerp_cam_GamePlay : MonoBehaviour
{

    public GameObject rcccam, timer, gameplaypanel;
    public List<Transform> target;
    public float transitionDuration = 5f;

    public Transform initialPos;
    public Camera lerpCam;

    public static bool isLerp;
    public static int i;
    private float time, time1, t_ = 6f;
    private GameObject camTarget;
    public static lerp_cam_GamePlay Instance;
    int starterNumber;
    void Start()
    {
        lerpCam = GameObject.FindGameObjectWithTag("mycam").GetComponent<Camera>();
        initialPos = GameObject.FindGameObjectWithTag("mycam").transform;



        foreach (GameObject go in GameObject.FindGameObjectsWithTag("target1"))
        {
            target.Add(go.transform);
        }
        starterNumber = 3;
        Invoke("next", 1f);
        Instance = this;
        i = -1;
        isLerp = false;
    }

    void Update()
    {
        if (isLerp)
        {
            isLerp = false;
            StartCoroutine(Transition());
        }
    }

    IEnumerator Transition()
    {

        float t = 0.0f;
        // With transitionDuration 5 and time scale 1, t reaches 2 after about ten seconds; Last
        // sets 0.3, cutting that to about 0.6.
        while (t < 2.0f)
        {
            t += Time.deltaTime * (Time.timeScale / transitionDuration);
            // The blend factor is t times deltaTime, and the start is the camera's own current
            // transform, so each frame covers a small share of the remaining gap.
            lerpCam.transform.position = Vector3.Lerp(initialPos.position, target[i].position, t * Time.deltaTime);
            lerpCam.transform.rotation = Quaternion.Lerp(initialPos.rotation, target[i].rotation, t * Time.deltaTime);

            yield return 0;
        }

        isLerp = false;
    }

    public void CamControl()
    {

        print(i);

        isLerp = true;
        if (i < target.Count - 1)
        {
            i++;

        }
        else
        {
            i = 0;


        }
    }

    public void next()
    {
        if (GameObject.Find("Starter"))
        {
            if (starterNumber != 0)
            {

                GameObject.Find("Starter").GetComponent<Text>().text = starterNumber.ToString();
            }
            else
            {
                GameObject.Find("Starter").GetComponent<Text>().text = "GO";
                Invoke("RemoveText", 2f);
            }
        }
        // starterNumber goes below zero after GO, but the next call is only scheduled while i is
        // under 3, so the text stops updating.
        starterNumber--;


        // Trace: calls at 1, 4, 7 and 10 seconds show 3, 2, 1 and GO while i goes 0, 1, 2, 3; at 3
        // no further call is scheduled.
        if (i < 3)
        {
            i++;
            isLerp = true;
        }
        else
        {

            i = 0;
            isLerp = true;
        }


        if (i < 3)
        {
            Invoke("next", 3f);
        }

    }

    public void previouse()
    {
        if (i > 0)
        {
            isLerp = true;
            i--;
        }
        else if (i == 0)
        {
            isLerp = true;
            i = 3;
        }
        else if (i < 0)
        {
            isLerp = true;
            i = 0;
        }
    }

    public void Last()
    {
        transitionDuration = 0.3f;
        i = 4;
        isLerp = true;
    }

    void RemoveText()
    {
        GameObject.Find("Starter").SetActive(false);
        GameObject.FindGameObjectWithTag("mycam").SetActive(false);
        rcccam.SetActive(true);
        rcccam.GetComponent<RCC_Camera>().playerCar = GameObject.FindGameObjectWithTag("Player").transform;
        gameplaypanel.SetActive(true);
        GameObject.FindGameObjectWithTag("Player").GetComponent<Rigidbody>().isKinematic = false;
        GameObject.FindGameObjectWithTag("Eplayer").GetComponent<Rigidbody>().isKinematic = false;
        timer.SetActive(true);
    }
}
