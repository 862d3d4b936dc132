/*
 * Fires bullets from point while its own EnemyBehaviour reports inrange. Muzzle speed is set by
 * distance band, from far to near: 75, 55, 48, 25 and 10. One timer is shared by every band and
 * counts down only while a band matches. Time spent outside all bands does not shorten the wait,
 * and moving between bands keeps the part already elapsed. When distance4 is exactly 0, no band
 * matches.
 */
using UnityEngine;

public class EnemyShoot : MonoBehaviour {
public float speed;
public GameObject Muzzle;
	public Rigidbody bullet;
	public GameObject  player;
	public GameObject point;
	public float timer;
	public Transform target;
	EnemyBehaviour guard;
	// Use this for initialization
	void Start () {
		timer=4;
		speed=105;
		guard = GetComponent<EnemyBehaviour> ();
	}
	
	// Update is called once per frame
	void Update () {
		// The bands read distance4 and inrange of this shooter's own guard. The bands do not
		// overlap: (0,25], (25,40), [40,60], (60,70], (70,85].
		if (guard.inrange == true && guard.distance4 > 70 && guard.distance4 <= 85) 
		{
			speed=75;
			timer -= Time.deltaTime;
			if(timer <= 0)
			{
				Rigidbody clone;
				clone = Instantiate(bullet, point.transform.position, transform.rotation);
				// TransformDirection turns local +Z into world space, so the bullet travels along
				// this object's facing at speed units per second.
				clone.velocity = transform.TransformDirection(new Vector3(0,0,speed));
				Instantiate(Muzzle,point.transform.position,transform.rotation);
				// Start sets timer to 4 but each shot resets it to 1, so only the first shot waits
				// 4 seconds.
				timer=1;
			}
		}

		if (guard.distance4 > 60 && guard.distance4 <= 70 && guard.inrange == true) 
		{
			speed=55;
			timer -= Time.deltaTime;
			if(timer <= 0)
			{
				Rigidbody clone;
				clone = Instantiate(bullet, point.transform.position, transform.rotation);
				clone.velocity = transform.TransformDirection(new Vector3(0,0,speed));
				Instantiate(Muzzle,point.transform.position,transform.rotation);
				timer=1;
			}
		}

		if (guard.distance4 >= 40 && guard.distance4 <= 60 && guard.inrange == true) 
		{
			speed=48;
			timer -= Time.deltaTime;
			if(timer <= 0)
			{
				Rigidbody clone;
				clone = Instantiate(bullet, point.transform.position, transform.rotation);
				clone.velocity = transform.TransformDirection(new Vector3(0,0,speed));
				Instantiate(Muzzle,point.transform.position,transform.rotation);
				timer=1;
			}
		}
		if (guard.distance4 > 25 && guard.distance4 < 40 && guard.inrange == true) 
		{
			speed=25;
			timer -= Time.deltaTime;
			if(timer <= 0)
			{
				Rigidbody clone;
				clone = Instantiate(bullet, point.transform.position, transform.rotation);
				clone.velocity = transform.TransformDirection(new Vector3(0,0,speed));
				Instantiate(Muzzle,point.transform.position,transform.rotation);
				timer=1;
			}
		}

		if (guard.distance4 > 0 && guard.distance4 <= 25 && guard.inrange == true) 
		{
			speed=10;
			timer -= Time.deltaTime;
			if(timer <= 0)
			{
				Rigidbody clone;
				clone = Instantiate(bullet, point.transform.position, transform.rotation);
				clone.velocity = transform.TransformDirection(new Vector3(0,0,speed));
				Instantiate(Muzzle,point.transform.position,transform.rotation);
				timer=1;
			}
		}

	}
}
