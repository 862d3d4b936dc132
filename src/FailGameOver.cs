/*
 * Shows the interstitial ad through the assigned object when the scene starts.
 */
using UnityEngine;

public class FailGameOver : MonoBehaviour
{
	public GameObject interstitial;

	// Use this for initialization

	void Start ()
	{
		interstitial.GetComponent<AdmobVNTIS_Interstitial>().showInterstitial();

	}
}
