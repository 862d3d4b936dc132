/*
 * Moves a guard around three waypoints in the order point1, point2, point3 and back to point1. It
 * walks at speed (5 from Start) while the player is over 20 units away and sprints at 7 units per
 * second within 20. A waypoint counts as reached within 6 units, which advances the guard to the
 * next one. Walking and sprinting keep separate indices, movepoint and movpt, so switching modes
 * can resume toward a different waypoint. Both branches require firstshoot == 0, which Start sets.
 */
using UnityEngine;

public class EnemyBehaviour : MonoBehaviour {
public GameObject point1,point2,point3;
public float distance3;
	/// <summary>
	/// This guard's distance to the player, read by the EnemyShoot on the same guard.
	/// </summary>
	public float distance4;
	public GameObject player;
	public int movdst;
	public int movpt;
	public float distance1;
	public float distance2;
	public float firstshoot;
	/// <summary>
	/// Whether the player is within 20 units of this guard, read in the same way as distance4.
	/// </summary>
	public bool inrange ;
	public float speed;
	public float runspeed;
	public int movepoint;
	public bool togglegamescore;
	public GameObject scorer;

	public float dist1;
	public float dist2;
	public float dist3;
	public float dist4;
	public GameObject busted;
	// Use this for initialization
	void Start () 
	{
		player = GameObject.Find ("Player");
		firstshoot = 0;
		movepoint = 1;
		movdst = 0;
		movpt = 1;
		speed = 5;
		togglegamescore = true;
		inrange = false;
		runspeed = 8;
	}
	
	// Update is called once per frame
	void Update () {
	distance1 = Vector3.Distance(transform.position,point1.transform.position);
		distance2 = Vector3.Distance(transform.position,point2.transform.position);
		distance3 = Vector3.Distance(transform.position,point3.transform.position);
		distance4 = Vector3.Distance (transform.position, player.transform.position);

		// The checks run in the order 1, 2, 3, so the later check wins when two waypoints are
		// within 6 units at once. For example, near both point1 and point2, movepoint ends as 3.
		if (distance1 < 6 )
		{
			movepoint = 2;

		}
		if (distance2 < 6 )
		{
			movepoint = 3;

		}
		if (distance3 < 6 )
		{
			movepoint = 1;

		}
		// Because > 20 here and <= 20 below cover every distance, exactly one branch runs each
		// frame.
		if ( firstshoot == 0 && distance4 > 20 ) 
		{
			inrange=false;
			if(movepoint==1)
			{
				GetComponent<Animation>().Play("Move_Walk225");
				transform.position = Vector3.MoveTowards(transform.position,point1.transform.position,speed * Time.deltaTime);
				transform.LookAt(point1.transform.position);
			}
			if(movepoint==2)
			{
				GetComponent<Animation>().Play("Move_Walk225");
				transform.position = Vector3.MoveTowards(transform.position,point2.transform.position,speed * Time.deltaTime);
				transform.LookAt(point2.transform.position);
			}
			if(movepoint==3)
			{

				GetComponent<Animation>().Play("Move_Walk225");
				transform.position = Vector3.MoveTowards(transform.position,point3.transform.position,speed * Time.deltaTime);
				transform.LookAt(point3.transform.position);
			}

		}

		if ( firstshoot == 0 && distance4 <= 20 ) 
		{
			inrange=true;

			GetComponent<Animation>().Play("Move_Sprint450");

			dist1 = Vector3.Distance(transform.position,point1.transform.position);
			dist2 = Vector3.Distance(transform.position,point2.transform.position);
			dist3 = Vector3.Distance(transform.position,point3.transform.position);
			dist4 = Vector3.Distance (transform.position, player.transform.position);

			if (dist1 < 6 )
			{
				movpt = 2;
				
			}
			if (dist2 < 6 )
			{
				movpt = 3;
				
			}
			if (dist3 < 6 )
			{
				movpt = 1;
				
			}

			if(movpt==1)
			{
				GetComponent<Animation>().Play("Move_Sprint450");
				// MoveTowards stops at the target rather than overshooting it. The guard therefore
				// crosses the 6-unit switch radius and turns toward the next waypoint before it
				// could halt on this one.
				transform.position = Vector3.MoveTowards(transform.position,point1.transform.position,7 * Time.deltaTime);
				transform.LookAt(point1.transform.position);
			}
			if(movpt==2)
			{
				GetComponent<Animation>().Play("Move_Sprint450");
				transform.position = Vector3.MoveTowards(transform.position,point2.transform.position,7 * Time.deltaTime);
				transform.LookAt(point2.transform.position);
			}
			if(movpt==3)
			{
				
				GetComponent<Animation>().Play("Move_Sprint450");
				transform.position = Vector3.MoveTowards(transform.position,point3.transform.position,7 * Time.deltaTime);
				transform.LookAt(point3.transform.position);
			}
			
		}


	}
}
