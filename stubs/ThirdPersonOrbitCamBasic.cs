// Stand-in for the orbit camera: the offset of the camera from the player.
using UnityEngine;

public class ThirdPersonOrbitCamBasic : MonoBehaviour
{
    public Vector3 camOffset;
}
