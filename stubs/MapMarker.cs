// Stand-in for the minimap marker: whether the object shows on the map.
using UnityEngine;

public class MapMarker : MonoBehaviour
{
    public bool isActive;
}
