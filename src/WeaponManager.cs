using UnityEngine;
public class WeaponManager : MonoBehaviour
{
    // The look sensitivity FPSinput last applied.
    public static float Look;
}
