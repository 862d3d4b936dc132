/*
 * Every collision with a Player-tagged object subtracts 2 from FullGameTimer.mygametimer.
 */
using UnityEngine;

public class DesignCollision : MonoBehaviour {



	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag == "Player") {
			FullGameTimer.mygametimer-= 2;


		}

	}
}
