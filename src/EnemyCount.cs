/*
 * Shows ecount, which starts at 7, in the ECount-tagged text. At zero or below it resets the
 * count, timer, fuel and time scale, then loads scene 2.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class EnemyCount : MonoBehaviour {
	public static int ecount=7;

	public Text ectxt;

	// Use this for initialization
	void Start () {
		ecount = 7;
		ectxt = GameObject.FindGameObjectWithTag ("ECount").GetComponent<Text> ();

	}
	
	// Update is called once per frame
	void Update () {
		ectxt.text = ecount.ToString ();

		if (ecount <= 0) {
			ecount = 7;
			FullGameTimer.mygametimer=200;
			UIFuel.amount=1f;
			Time.timeScale=1f;
			Application.LoadLevel(2);
		
		}
		}
}
