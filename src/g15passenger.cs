/*
 * Plays Please_Hands while the Player is strictly between 5 and 10 units away, and
 * Idle_Combat_Neck beyond 20. Player contact takes 2 from the game timer, plays Falling_Back and
 * plays CollisionSound.
 */
using UnityEngine;

public class g15passenger : MonoBehaviour {
	public GameObject player;
	public float distance;
	public GameObject collisound;
	// Use this for initialization
	void Start () {
		player = GameObject.Find ("Player");
		collisound = GameObject.Find ("CollisionSound");
	}
	
	// Update is called once per frame
	void Update () {
		distance = Vector3.Distance (transform.position, player.transform.position);
		// At 5 units or less, and from 10 to 20, neither branch runs, so the last animation and
		// collider state carry over.
		if (distance <10 && distance > 5) 
		{
			gameObject.GetComponent<Animation>().CrossFade("Please_Hands");
			gameObject.GetComponent<CapsuleCollider>().enabled=true;
		}
		if (distance>20) {
			gameObject.GetComponent<Animation>().CrossFade("Idle_Combat_Neck");
			gameObject.GetComponent<CapsuleCollider>().enabled=true;
			
		}
	}
	void OnCollisionEnter(Collision coli)
	{
		if (coli.gameObject.tag == "Player") {
			FullGameTimer.mygametimer-= 2;
			GetComponent<Animation>().Play("Falling_Back");
			collisound.GetComponent<AudioSource>().Play();
			gameObject.GetComponent<CapsuleCollider>().enabled=false;
			
		}
	}
}
