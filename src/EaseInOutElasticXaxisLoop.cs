/*
 * On start, uses iTween to move Gate's x position towards Value with an elastic ease in and out,
 * ping-ponging between start and Value, over TTtime seconds after DDelay seconds.
 */
using UnityEngine;

public class EaseInOutElasticXaxisLoop : MonoBehaviour {

	
	public float Value;

    public float TTtime;
    public float DDelay;
    public GameObject Gate;

    
// Use this for initialization
    void Start()
    {
        iTween.MoveTo(Gate, iTween.Hash("x", Value, "easeType", iTween.EaseType.easeInOutElastic, "loopType", iTween.LoopType.pingPong, "time", TTtime,"delay",DDelay));


    }
}
