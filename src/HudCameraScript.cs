using UnityEngine;

// The HUD camera's script; touchnitro finds it on "Hud Camera" and calls none of its members.
public class HudCameraScript : MonoBehaviour
{
}
