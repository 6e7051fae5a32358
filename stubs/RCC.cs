// Stand-in for the car-controller asset's RCC_Camera and RCC_AICarController (outside code): only
// the members the game's scripts set. The rivals are not driven.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
    public Transform playerCar;
}

public class RCC_AICarController : MonoBehaviour
{
    public float maximumSpeed;
}
