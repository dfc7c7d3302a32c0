// Stand-in for the radar (minimap) component: it is only switched on and off.
using UnityEngine;

public class RadarSystem : MonoBehaviour
{
}
