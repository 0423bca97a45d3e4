using UnityEngine;

// The truck's driving script; touchnitro holds one and calls none of its members.
public class DriveScript : MonoBehaviour
{
}
