using UnityEngine;

/// <summary>
/// Holds a health value that drains 0.5 per frame. Time is frozen while health is at or below zero.
/// </summary>
public class CarHealth : MonoBehaviour {
	public float health;
	GameObject healthGUI;


	// Use this for initialization
	void Start () {
		// From 227 at 0.5 per frame, health reaches zero after 454 frames, about 7.6 seconds at 60
		// fps.
		health = 227;
		Time.timeScale=1f;
		healthGUI = GameObject.Find ("Health");

	}
	
	// Update is called once per frame
	void Update () {
		// The drain is per frame, not per second, so the rate depends on frame rate.
		HealthDecrease1 ();
		// Time runs from Start, so a pause set by another script holds until that script ends it.
		if(health<=0){
			Time.timeScale=0f;
		}


	}
	/// <summary>
	/// Subtracts a fixed amount that depends on the loaded scene index. Scenes 10 to 12 share the
	/// 8.0 step, and scenes not listed lose nothing.
	/// </summary>
	public void HealthDecrease()
	{
			if (Application.loadedLevel==1) {
				health = health - 4.9f;
			}
				if (Application.loadedLevel==2) {
				health =health- 5.0f;
			}
				if (Application.loadedLevel==3) {
				health =  health- 5.96f;
			}
				if (Application.loadedLevel==4) {
				health =  health- 5.56f;
			}
				if (Application.loadedLevel==5) {
				health =  health- 6.56f;
			}
				if (Application.loadedLevel==6) {
				health =  health- 6.56f;
			}
			if (Application.loadedLevel==7) {
				health =  health- 6.56f;
			}
			if (Application.loadedLevel==8) {
				health =  health- 6f;
			}
			if (Application.loadedLevel==9) {
				health =  health- 6f;
			}
			if (Application.loadedLevel==10 ||Application.loadedLevel==11 ||Application.loadedLevel==12) {
				health =  health- 8f;
			}

		}
		public void HealthDecrease1(){
		health = health- 0.5f;

		}
	}
