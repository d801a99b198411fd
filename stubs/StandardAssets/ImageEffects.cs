// Stand-in for the Standard Assets' UnityStandardAssets.ImageEffects camera effects: GPU effects are not
// rebuilt, so they hold their values.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class Bloom : MonoBehaviour
    {
        public float bloomIntensity = 0.5f;
    }

    public class ScreenOverlay : MonoBehaviour
    {
        public float intensity = 1f;
    }

    public class SunShafts : MonoBehaviour { }
    public class DepthOfField : MonoBehaviour { }
    public class Antialiasing : MonoBehaviour { }
}
