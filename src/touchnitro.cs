/*
 * Drives a nitro button. Start fills the charge and shows the truck chosen by the "Truck"
 * PlayerPref. Each frame, the nitro bar is scaled to the charge, and each touch is raycast through
 * Camra. Tapping or holding the button pushes the chosen truck and shows its flame while the
 * charge lasts. With the charge spent, a tap offers a refill for 30 of TotalEarning, pausing the
 * game, or briefly shows an insufficient-cash dialog. State passes through the PlayerPrefs keys
 * "nitroValue", "Truck", "dire" and "TotalEarning".
 */
using UnityEngine;
using System.Collections;

public class touchnitro : MonoBehaviour {
	
	public Camera Camra;
	RaycastHit hit;
	Ray myRay;
	public Touch touch;
	int myTouchCount;
	public DriveScript driveScript;
	[HideInInspector]public GameObject Truck;
	public GameObject Truck1;
	public GameObject Truck2;
	public GameObject Truck3;
	public GameObject Truck4;
	GameObject hudCameraObj;
	HudCameraScript hudScript;
	public GameObject t1Flame;
	public GameObject t2Flame;
	public GameObject t3Flame;
	public GameObject t4Flame;
	
	public Transform unlockCashDialog;
	public Transform insufficientCashDialog;
	
	public Transform nitroBarScale;
	
	
	void Start () 
	{
		// 5 is a full charge; Update divides by 5, so the bar's y scale runs from 0 to 1.
		PlayerPrefs.SetFloat("nitroValue",5f);
		hudCameraObj=GameObject.Find("Hud Camera");
		hudScript = ((HudCameraScript)hudCameraObj.GetComponent("HudCameraScript"));	
		// Only the values 1 to 4 pick a truck; any other value leaves Truck unset and every truck
		// as it is.
		if(PlayerPrefs.GetInt("Truck")==1)
		{
			Truck1.SetActive(true);
			Truck=Truck1;
		}
		if(PlayerPrefs.GetInt("Truck")==2)
		{
			Truck2.SetActive(true);
			Truck=Truck2;
		}
		if(PlayerPrefs.GetInt("Truck")==3)
		{
			Truck3.SetActive(true);
			Truck=Truck3;
		}
		if(PlayerPrefs.GetInt("Truck")==4)
		{
			Truck4.SetActive(true);
			Truck=Truck4;
		}
		
		t1Flame.SetActive(false);
		t2Flame.SetActive(false);
		t3Flame.SetActive(false);
		t4Flame.SetActive(false);
		
		insufficientCashDialog.gameObject.SetActive(false);
	}
	
	void Update () 
{
	
	nitroBarScale.localScale= new Vector3(nitroBarScale.localScale.x,PlayerPrefs.GetFloat("nitroValue")/5,nitroBarScale.localScale.z);
			
			
				for(int n=0;n<Input.touchCount;n++)
				{
				touch=Input.GetTouch(n);
			
				myRay = Camra.ScreenPointToRay(touch.position);
				if(Physics.Raycast(myRay, out hit))
				{					
				if(Input.GetTouch(n).phase==TouchPhase.Began)
				{
				
				if(hit.collider.gameObject==this.gameObject)
				{
					// Above 0.1 with "dire" at 1, the tap boosts; above 0.1 with any other "dire",
					// it does nothing; at or below 0.1, it opens a dialog instead.
					if(PlayerPrefs.GetFloat("nitroValue")>0.1f)
					{
					if(PlayerPrefs.GetInt("dire")==1)
					{
					transform.animation.CrossFade("nitroButtonAnimation");
				if(PlayerPrefs.GetInt("Truck")==1)
				{
				// Each boosting frame pushes the chosen truck with a force of 50000 along negative
				// z and shows that truck's flame.
				Truck1.rigidbody.AddForce (0,0,-10000*5);
					t1Flame.SetActive(true);
				}
				if(PlayerPrefs.GetInt("Truck")==2)
				{
				Truck2.rigidbody.AddForce (0,0,-10000*5);
					t2Flame.SetActive(true);
				}
				if(PlayerPrefs.GetInt("Truck")==3)
				{
				Truck3.rigidbody.AddForce (0,0,-10000*5);
					t3Flame.SetActive(true);
				}
				if(PlayerPrefs.GetInt("Truck")==4)
				{
				Truck4.rigidbody.AddForce (0,0,-10000*5);
					t4Flame.SetActive(true);
				}
					}
				}
				
					else
					{
						// Offering the refill pauses the game by setting timeScale to 0 until one
						// of the dialog's two buttons sets it back to 1.
						if(PlayerPrefs.GetInt("TotalEarning")>=30)
						{
							unlockCashDialog.gameObject.SetActive(true);
							Time.timeScale=0f;
						}
						
						else
						{
							
							insufficientCashDialog.gameObject.SetActive(true);
						}
						
						StartCoroutine("wait");
						
					}
				}
				
				// Child 1 of the refill dialog buys a full charge, so for example a TotalEarning
				// of 45 becomes 15 and nitro goes back to 5.
				if(hit.collider.transform==unlockCashDialog.GetChild(1))
				{
				PlayerPrefs.SetFloat("nitroValue",5f);
					PlayerPrefs.SetInt("TotalEarning",PlayerPrefs.GetInt("TotalEarning")-30);
					unlockCashDialog.gameObject.SetActive(false);
					Time.timeScale=1f;
				}
				
				
				if(hit.collider.transform==unlockCashDialog.GetChild(2))
				{
				Time.timeScale=1f;
					unlockCashDialog.gameObject.SetActive(false);
				}
				if(hit.collider.transform == insufficientCashDialog)
				{
					insufficientCashDialog.gameObject.SetActive(false);
				}
				
				}
				// Holding still on the button keeps boosting and drains 0.1 per frame, so a full
				// charge of 5 lasts about fifty held frames, whose length in time depends on the
				// frame rate.
				if(Input.GetTouch(n).phase==TouchPhase.Stationary)
				{
				if(hit.collider.gameObject==this.gameObject&&PlayerPrefs.GetFloat("nitroValue")>0.1f)
				{
				if(PlayerPrefs.GetInt("dire")==1)
				{
				if(PlayerPrefs.GetInt("Truck")==1)
				{
				Truck1.rigidbody.AddForce (0,0,-10000*5);
					t1Flame.SetActive(true);
				}
				if(PlayerPrefs.GetInt("Truck")==2)
				{
				Truck2.rigidbody.AddForce (0,0,-10000*5);
					t2Flame.SetActive(true);
				}
				if(PlayerPrefs.GetInt("Truck")==3)
				{
				Truck3.rigidbody.AddForce (0,0,-10000*5);
					t3Flame.SetActive(true);
				}
				if(PlayerPrefs.GetInt("Truck")==4)
				{
				Truck4.rigidbody.AddForce (0,0,-10000*5);
					t4Flame.SetActive(true);
				}
				PlayerPrefs.SetFloat("nitroValue",PlayerPrefs.GetFloat("nitroValue")-0.1f);
				
				}
				}
				
				}
				// Releasing anywhere hides the selected truck's flame; the button animation stops
				// only if the release is over this button.
				if(Input.GetTouch(n).phase==TouchPhase.Ended||Input.GetTouch(n).phase==TouchPhase.Canceled)
				{
				
				if(PlayerPrefs.GetInt("Truck")==1)
				{
				Truck1.rigidbody.AddForce (0,0,0);
					t1Flame.SetActive(false);			
				}	
				if(PlayerPrefs.GetInt("Truck")==2)
				{
				Truck2.rigidbody.AddForce (0,0,0);
					t2Flame.SetActive(false);
				}	
				if(PlayerPrefs.GetInt("Truck")==3)
				{
				Truck3.rigidbody.AddForce (0,0,0);
					t3Flame.SetActive(false);
				}
				if(PlayerPrefs.GetInt("Truck")==4)
				{
				Truck4.rigidbody.AddForce (0,0,0);
					t4Flame.SetActive(false);
				}
				if(hit.collider.gameObject==this.gameObject)
				{
					transform.animation.Stop("nitroButtonAnimation");				
				}	
				
				}
			
						
			
				}
	
	
}
		
	}
		/// <summary>
		/// WaitForSeconds uses scaled time, so while the refill dialog holds timeScale at 0, this
		/// two-second wait does not advance.
		/// </summary>
		IEnumerator wait()
		{
			yield return new WaitForSeconds (2.0f);
			insufficientCashDialog.gameObject.SetActive(false);
			StopCoroutine("wait");
		}
		
		
}
