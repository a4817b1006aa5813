// Plain stand-in for the wave renderer (a renderer is not rebuilt): it only holds the wave's drawing scale.
using UnityEngine;

public class Drawer : MonoBehaviour
{
    public float scaleWave = 1;
}
