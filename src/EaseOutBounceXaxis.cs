/*
 * On start, uses iTween to move Gate's x position to Value once over TTtime seconds after DDelay
 * seconds, bouncing as it arrives.
 */
using UnityEngine;

public class EaseOutBounceXaxis : MonoBehaviour {

	public float Value;

    public float TTtime;
    public float DDelay;
    public GameObject Gate;

    // Use this for initialization
    void Start()
    {
        iTween.MoveTo(Gate, iTween.Hash("x", Value, "easeType", iTween.EaseType.easeOutBounce, "loopType", iTween.LoopType.none, "time", TTtime,"delay",DDelay));


    }
}
