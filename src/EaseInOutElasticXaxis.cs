/*
 * On start, uses iTween to move Gate's x position to Value once, with an elastic ease in and out,
 * over TTtime seconds after waiting DDelay seconds.
 */
using UnityEngine;

public class EaseInOutElasticXaxis : MonoBehaviour {

    public float Value;

    public float TTtime;
    public float DDelay;
    public GameObject Gate;

    
// Use this for initialization
    void Start()
    {
        iTween.MoveTo(Gate, iTween.Hash("x", Value, "easeType", iTween.EaseType.easeInOutElastic, "loopType", iTween.LoopType.none, "time", TTtime,"delay",DDelay));


    }
}
