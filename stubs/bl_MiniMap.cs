// Stand-in for the minimap asset's bl_MiniMap component (outside code): bl_MiniMapUtils only finds
// it in the scene.
using UnityEngine;

public class bl_MiniMap : MonoBehaviour
{
}
