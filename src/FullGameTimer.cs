/*
 * Counts mygametimer down by one per second of scaled time, starting from 200, and shows it in the
 * GameTime text. At 1 or below it resets the enemy count, timer and fuel, then loads scene 3.
 * While timeScale is 0, deltaTime is 0, so the countdown pauses.
 */
using UnityEngine;
using UnityEngine.UI;

public class FullGameTimer : MonoBehaviour {
	public static int mygametimer=0;
	public Text gametimertext;
	public static int check;
	public float timerinstance = 1;
	// Use this for initialization
	void Start () {
		gametimertext = GameObject.FindGameObjectWithTag ("GameTime").GetComponent<Text> ();
		mygametimer = 200;

	}
	
	// Update is called once per frame
	void Update () {
		timerinstance = timerinstance - Time.deltaTime;
		if (timerinstance <= 0)
		{
			check=1;
			mygametimer-=1;
			timerinstance = 1f;
		}

		gametimertext.text = mygametimer.ToString();
		if (mygametimer <= 1) {
			EnemyCount.ecount = 7;
			mygametimer = 200;
			UIFuel.amount=1f;
			Application.LoadLevel(3);
		}
}
}
