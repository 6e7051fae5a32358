using UnityEngine;

/// <summary>
/// Holds inspector references only; Start and Update do nothing, so no field here is read by this
/// class.
/// </summary>
public class Testing : MonoBehaviour
{
    public GameObject Aus;
    public float Speed;
    public GameObject OppentsGameobj;
    int randomsOppent;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
