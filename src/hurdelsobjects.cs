using UnityEngine;
/// <summary>
/// Trigger on the player side: hitting a "Hurdels" object sets the speed and booster on
/// NewControls.
/// </summary>
public class hurdelsobjects : MonoBehaviour
{

    public GameObject hurdels;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnTriggerEnter(Collider other)
    {
        print("innnnnnnnnnn");
        if (other.gameObject.tag == "Hurdels")
        {
            print("destroyyyyyyyyyyyy");
            NewControls.Instance.speed = 70;
            NewControls.Instance.BoosterCheck = true;
            // Destroys only the collider component, not the hurdle's GameObject; the hurdels
            // reference is hidden on the next line.
            Destroy(other);
            hurdels.SetActive(false);
        }
    }
}
