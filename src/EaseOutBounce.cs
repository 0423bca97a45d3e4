using UnityEngine;

public class EaseOutBounce : MonoBehaviour {

	public float Value;

    public float TTtime;
    public float DDelay;
    public GameObject Gate;

    
// Use this for initialization
    void Start()
    {
        // Moves Gate's y to Value once, bouncing at the end, after DDelay.
        iTween.MoveTo(Gate, iTween.Hash("y", Value, "easeType", iTween.EaseType.easeOutBounce, "loopType", iTween.LoopType.none, "time", TTtime,"delay",DDelay));


    }
}
