/*
 * Player contact adds 3 to the game timer, decrements EnemyCount.ecount, sets check, then destroys
 * this enemy.
 */
using UnityEngine;

public class EnemyCollision : MonoBehaviour {
	public static int check=0;

	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag == "Player") {
			FullGameTimer.mygametimer+= 3;
			EnemyCount.ecount--;
			check=1;
			Destroy(gameObject);
		}
	}
}
