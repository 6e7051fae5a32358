/*
 * Tracks arrivals at the finish line through a trigger collider, ranking each arrival in order
 * with count. It publishes the outcome in three static flags that other scripts read; NewControls,
 * for example, mutes its audio once playerReach is set. Colliders tagged with the ten names ending
 * in 2 set Enemywin and are stopped, while those ending in 1 set playerReach and win only if no
 * 2-tagged arrival came first. Start clears the static flags, so they hold only from that point
 * on.
 */
using UnityEngine;

public class LevelCompleteCollision : MonoBehaviour
{
    int count;
    // Use this for initialization

    public static bool playerwin;
    public static bool Enemywin;
    public static bool playerReach;
    void Start()
    {
        playerwin = false;
        Enemywin = false;
        playerReach = false;
        count = 0;

    }

    // Update is called once per frame
    void Update()
    {
        
    }


    //Player win/Enemy Win calculation according to rank and which boat reaches finish line
    public void OnTriggerEnter(Collider other)
    {
       

        if (other.gameObject.tag == "aus2" ||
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
            
            
            
            {

                Enemywin = true;
                count++;
                Debug.Log("ENEMY the rank of your vehicle is :"+count+".."+other.gameObject.tag);
                // Assumes the tagged collider sits under a parent that has a Rigidbody; making
                // that body kinematic stops physics from moving it, and the collider is then
                // shifted 2 units along its local z.
                other.transform.parent.GetComponent<Rigidbody>().isKinematic = true;
                other.transform.localPosition = new Vector3(other.transform.localPosition.x, other.transform.localPosition.y, other.transform.localPosition.z + 2);
            }
            
        }


        if (other.gameObject.tag == "aus1" ||
          other.gameObject.tag == "uae1" ||
          other.gameObject.tag == "uk1" ||
          other.gameObject.tag == "pak1" ||
          other.gameObject.tag == "usa1" ||
          other.gameObject.tag == "germany1" ||
          other.gameObject.tag == "ind1" ||
          other.gameObject.tag == "france1" ||
          other.gameObject.tag == "china1" ||
          other.gameObject.tag == "italy1")
        {
            
            {
                // Order decides the result: once any 2-tagged object has entered, playerwin stays
                // false until Start runs again.
                if (Enemywin == false)
                {
                    playerwin = true;
                }
                playerReach = true;
                count++;
                Debug.Log("pLAYER  the rank of your vehicle is :" + count + ".." + other.gameObject.tag);

            }
        }
    }
}
