/*
 * Runs a screen whose Start hides ao and na and shows an interstitial ad. bandka and the Escape
 * key swap biadasara and bandawa for ao and na. nadeghaim swaps them back, aoghaimde quits, and
 * Xayebiakoam loads scene 1. Each handler first plays btnsound through btnaud.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOver : MonoBehaviour {
	public GameObject biadasara;
	public GameObject bandawa;
	public GameObject ao;
	public GameObject na;
	public GameObject dakarha;

	public AudioSource aud;
	public AudioSource btnaud;
	public AudioClip btnsound;
	public GameObject interstitial;
	
	// Use this for initialization
	void Start () {
		ao.SetActive (false);
		na.SetActive (false);
		aud.GetComponent<AudioSource> ();
		btnaud.GetComponent<AudioSource> ();
		interstitial.GetComponent<AdmobVNTIS_Interstitial>().showInterstitial();
	}
	
	public void Xayebiakoam()
	{
		btnaud.PlayOneShot (btnsound);
		btnaud.volume=2.0f;
		Application.LoadLevel (1);
	}
	public void bandka()
	{
		btnaud.PlayOneShot (btnsound);
		btnaud.volume=2.0f;
		ao.SetActive (true);
		na.SetActive (true);
		biadasara.SetActive (false);
		bandawa.SetActive (false);

	}
	public void aoghaimde()
	{
		btnaud.PlayOneShot (btnsound);
		btnaud.volume=2.0f;
		// Application.Quit is ignored in the editor, so this only closes a built player.
		Application.Quit ();
	}
	public void nadeghaim()
	{
		btnaud.PlayOneShot (btnsound);
		btnaud.volume=2.0f;
		ao.SetActive (false);
		na.SetActive (false);
		biadasara.SetActive (true);
		bandawa.SetActive (true);
		
	}
	
	// Update is called once per frame
	void Update () {
		// Escape reaches the same state as bandka, without needing a button press.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			btnaud.PlayOneShot (btnsound);
			btnaud.volume=2.0f;
			ao.SetActive (true);
			na.SetActive (true);
			biadasara.SetActive (false);
			bandawa.SetActive (false);
			
		}
	}
	
	
	
	
	
}
