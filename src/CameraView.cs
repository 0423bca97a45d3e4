/*
 * Starts with the audio on the first four cars switched off and sets the "selectionOn" and
 * "selection" PlayerPrefs flags. Each frame, it hides the skip button once "selectionOn" is 0. It
 * also casts a ray through the assigned camera for each touch. A tap that begins on the skip
 * button hides the button, clears "selectionOn", sets "selection" to 1 and turns the car sound on
 * at once, without waiting for the coroutine.
 */
using UnityEngine;
using System.Collections;

public class CameraView : MonoBehaviour {

	/// <summary>
	/// Both sound methods use indices 0 to 3 directly, so this needs at least four cars, each with
	/// an AudioSource.
	/// </summary>
	public GameObject[] car;
	public float Value;
	
		public float TTtime;
		public float DDelay;
    	public GameObject Gate;
		public Touch touch;
		RaycastHit hit;
		Ray myRay;
		int myTouchCount;
	public Camera camera;
	
	public GameObject SkipBtn;

	// Use this for initialization
	void Start () {
	// After nine seconds EnableCarSoundLater turns the car audio sources back on.
	disableCarSound();
	StartCoroutine("EnableCarSoundLater");
	
	PlayerPrefs.SetInt("selectionOn",1);
	PlayerPrefs.SetInt("selection",1);

	}
	
	// Update is called once per frame
	void Update () {
		
		// selectionOn 0 keeps the skip button hidden; Start sets it to 1 and the skip to 0.
		if(PlayerPrefs.GetInt("selectionOn")==0)
		{
		SkipBtn.SetActive(false);
		}
		
			// Only touches whose ray hits a collider are handled; the phase checks below read the
			// touch again by its index.
			for(int n=0;n<Input.touchCount;n++)
				{
				touch=Input.GetTouch(n);
			
				myRay = camera.ScreenPointToRay(touch.position);
				if(Physics.Raycast(myRay, out hit))
				{					
					if(Input.GetTouch(n).phase==TouchPhase.Began)
					{
						if(hit.collider.gameObject == SkipBtn.gameObject)
						{
							Debug.Log("abc");
							SkipBtn.SetActive(false);
							PlayerPrefs.SetInt("selectionOn",0);
							PlayerPrefs.SetInt("selection",1);
							enableCarSound();
						}
					}
				
					if(Input.GetTouch(n).phase==TouchPhase.Canceled)
					{
						if(hit.collider.gameObject==this.gameObject)
						{
							gameObject.GetComponent<SpriteRenderer>().color = Color.white;
						}	
					}
				
								
					if(Input.GetTouch(n).phase==TouchPhase.Ended)
					{
					
						// Unlike the Canceled case, an ended touch resets this sprite to white
						// whichever collider it hit.
						gameObject.GetComponent<SpriteRenderer>().color = Color.white;
					}
				}
			}
	}
	 
	void disableCarSound()
	{
		car[0].GetComponent<AudioSource>().enabled=false;
		car[1].GetComponent<AudioSource>().enabled=false;
		car[2].GetComponent<AudioSource>().enabled=false;
		car[3].GetComponent<AudioSource>().enabled=false;
		
	}
	
	void enableCarSound()
	{
		car[0].GetComponent<AudioSource>().enabled=true;
		car[1].GetComponent<AudioSource>().enabled=true;
		car[2].GetComponent<AudioSource>().enabled=true;
		car[3].GetComponent<AudioSource>().enabled=true;
	}

IEnumerator EnableCarSoundLater()
	{
	yield return new WaitForSeconds (9.0f);

			enableCarSound();
	StopCoroutine("EnableCarSoundLater");
	}
	
}
