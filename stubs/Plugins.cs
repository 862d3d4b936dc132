// Stand-ins for the plug-ins that the scripts use: the car controller and the radar on the player's
// car (only switched on and off here), and the ad plug-in, which records each interstitial asked
// for and shows nothing.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour { }

public class Radar : MonoBehaviour { }

public class AdmobVNTIS_Interstitial : MonoBehaviour
{
	public int asked;
	public void showInterstitial() => asked++;
}
