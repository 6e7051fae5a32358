/*
 * Crash response: when this object collides with a Boundary object or with any of the ten tags
 * ending in 2, it plays the crash clip and stops the player by zeroing the speed of the
 * NewControls singleton. A NewControls must already have run Awake in the scene, since Instance is
 * read directly.
 */
using UnityEngine;

public class ReduceSpeed : MonoBehaviour
{


    public AudioClip crash;
    AudioSource fx;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Boundary" ||
            other.gameObject.tag == "aus2" ||
          other.gameObject.tag == "uae2" ||
          other.gameObject.tag == "uk2" ||
          other.gameObject.tag == "pak2" ||
          other.gameObject.tag == "usa2" ||
          other.gameObject.tag == "germany2" ||
          other.gameObject.tag == "ind2" ||
          other.gameObject.tag == "france2" ||
          other.gameObject.tag == "china2" ||
          other.gameObject.tag == "italy2")
        {
            // One source is added on the first crash and reused after.
            if (fx == null)
            {
                fx = gameObject.AddComponent<AudioSource>();
            }
            fx.PlayOneShot(crash);
            NewControls.Instance.speed = 0;
            Debug.Log("PLAYER speed reduce to" + NewControls.Instance.speed);


        }


    }
}
