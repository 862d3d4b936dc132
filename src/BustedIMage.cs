/*
 * Shows bImage when EnemyCollision.check is 1, stopping time and disabling the player's
 * RCCCarControllerV2 and Radar and the BustedIMage on Bustedscript. Bimagebtn reverses each of
 * these steps and hides bImage. Both paths reset check to 0, so a later collision must set it
 * again.
 */
using UnityEngine;
using UnityEngine.UI;

public class BustedIMage : MonoBehaviour {
	public GameObject bImage;
	public GameObject fuel;
	public GameObject sliderrr;
	// Use this for initialization
	void Start () {
		bImage.SetActive (false);

	}
	
	// Update is called once per frame
	void Update () {
		if (EnemyCollision.check ==1) {
			bImage.SetActive(true);
			sliderrr.SetActive(false);
			fuel.SetActive(false);
			GameObject.Find("Bustedscript").GetComponent<BustedIMage>().enabled=false;
			GameObject.Find ("Player").GetComponent<RCCCarControllerV2>().enabled= false;
			GameObject.Find ("Player").GetComponent<Radar>().enabled= false;
			Time.timeScale=0f;
			EnemyCollision.check=0;
		}
	}
	public void Bimagebtn(){

		Time.timeScale=1f;
		sliderrr.SetActive(true);
		fuel.SetActive(true);
		GameObject.Find("Bustedscript").GetComponent<BustedIMage>().enabled=true;
		GameObject.Find ("Player").GetComponent<RCCCarControllerV2>().enabled= true;
		GameObject.Find ("Player").GetComponent<Radar>().enabled= true;
		EnemyCollision.check=0;
		bImage.SetActive (false);
	}
}
