/*
 * Handles main-menu buttons, and each handler first plays btnsound through btnaud. warxapr loads
 * scene 1, and sundara toggles the aud music at full volume. bandawa and the Escape key hide
 * shorosha, awazraxe, bandka, more and rate and show ao and na. Only bandawa also shows an
 * interstitial ad. nadeghaim restores the hidden buttons, and aoghaimde quits. The remaining
 * handlers open store pages in the browser.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {
	public GameObject shorosha;
	public GameObject awazraxe;
	public GameObject bandka;
	public GameObject ao;
	public GameObject na;
	public AudioSource aud;
	public AudioSource btnaud;
	public AudioClip btnsound;
	public GameObject more;
	public GameObject rate;
	public GameObject gi1;
	public GameObject gi2;
	public GameObject gi3;
	public GameObject gi4;
	public GameObject gi5;
	public GameObject interstitial;

	// Use this for initialization
	void Start () {


		ao.SetActive (false);
		na.SetActive (false);
		aud.GetComponent<AudioSource> ();
		btnaud.GetComponent<AudioSource> ();

	}
	
	public void warxapr()

	{
		btnaud.PlayOneShot (btnsound);
		btnaud.volume=2.0f;
		Application.LoadLevel (1);
	}
	public void sundara()

	{
		btnaud.PlayOneShot (btnsound);
		btnaud.volume=2.0f;
		aud.volume = 1.0f;
		// isPlaying decides the direction of the toggle. Playing music is stopped; otherwise it
		// plays again from the start, because Stop resets the playback position.
		if(aud.isPlaying){
			aud.Stop();
			
		}else{
			aud.Play();
		}
		
	}
	public void bandawa()
	{
		btnaud.PlayOneShot (btnsound);
		btnaud.volume=2.0f;
		ao.SetActive (true);
		na.SetActive (true);
		shorosha.SetActive (false);
		awazraxe.SetActive (false);
		bandka.SetActive (false);
		more.SetActive (false);
		rate.SetActive (false);
		interstitial.GetComponent<AdmobVNTIS_Interstitial>().showInterstitial();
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
		shorosha.SetActive (true);
		awazraxe.SetActive (true);
		bandka.SetActive (true);
		more.SetActive (true);
		rate.SetActive (true);

	}
	/// <summary>
	/// more1, rate1 and g1 to g5 differ only in the page they open.
	/// </summary>
	public void more1()
	{
		btnaud.PlayOneShot (btnsound);
		btnaud.volume=2.0f;
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
	}
	public void rate1()
	{
		btnaud.PlayOneShot (btnsound);
		btnaud.volume=2.0f;
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app0");
	}
	public void g1()
	{
		btnaud.PlayOneShot (btnsound);
		btnaud.volume=2.0f;
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app1");
	}
	public void g2()
	{
		btnaud.PlayOneShot (btnsound);
		btnaud.volume=2.0f;
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app2&hl=en");
	}
	public void g3()
	{
		btnaud.PlayOneShot (btnsound);
		btnaud.volume=2.0f;
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app3");
	}
	public void g4()
	{
		btnaud.PlayOneShot (btnsound);
		btnaud.volume=2.0f;
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app4&hl=en");
	}
	public void g5()
	{
		btnaud.PlayOneShot (btnsound);
		btnaud.volume=2.0f;
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app5");
	}
	
	// Update is called once per frame
	void Update () {
		// Escape repeats bandawa's panel changes but not its interstitial call.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			btnaud.PlayOneShot (btnsound);
			btnaud.volume=2.0f;
			ao.SetActive (true);
			na.SetActive (true);
			shorosha.SetActive (false);
			awazraxe.SetActive (false);
			bandka.SetActive (false);
			more.SetActive (false);
			rate.SetActive (false);
		}
	}
	
	
	
	
	
}
