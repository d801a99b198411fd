// Stand-in for the third-party assets SSAOPro (an ambient occlusion camera effect) and SimpleSmoothMouseLook
// (a mouse look script): the game only turns them on and off.
using UnityEngine;

public class SSAOPro : MonoBehaviour { }
public class SimpleSmoothMouseLook : MonoBehaviour { }
