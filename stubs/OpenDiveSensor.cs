// Stand-in for the headset's sensor script (a device, not rebuilt): only the flag VisualSelection sets.
using UnityEngine;

public class OpenDiveSensor : MonoBehaviour
{
    public static bool StartPerspectiveReduction;
}
