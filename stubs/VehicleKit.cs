// Stand-in for the vehicle kit: the car's controller, and the kit's shared driving state and throttle.
using UnityEngine;

public class VehicleControl : MonoBehaviour { }

public static class GameControl
{
    public static bool driving;
    public static float accelFwd;
    public static float accelBack;
}
