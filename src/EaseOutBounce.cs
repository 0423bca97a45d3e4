using UnityEngine;

public class EaseOutBounce : MonoBehaviour {

	public float Value;

    public float TTtime;
    public float DDelay;
    public GameObject Gate;

    
// Use this for initialization
    void Start()
    {
        // Moves Gate's y to Value once with an elastic overshoot, not a bounce.
        iTween.MoveTo(Gate, iTween.Hash("y", Value, "easeType", iTween.EaseType.easeOutElastic, "loopType", iTween.LoopType.none, "time", TTtime,"delay",DDelay));


    }
}
