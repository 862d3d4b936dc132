/*
 * Builds each scene's objects directly and fills the fields that the scripts expect. Each method
 * returns the script, or a Level that holds the handles Program and the tests need. Every object
 * joins the current scene as it is constructed, so callers clear the scene first when they want
 * only these objects. At places objects with y always 0, so all of Level1 lies on one plane.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects as the editor would, with the names, tags and fields the scripts use.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Creates the object and adds T in one step and returns the component. The tag defaults to
	/// Untagged, as on a new GameObject.
	/// </summary>
	public static T Make<T>(string name, string tag = "Untagged") where T : Component, new() =>
		new GameObject(name) { tag = tag }.AddComponent<T>();

	public static GameObject At(string name, float x, float z)
	{
		var o = new GameObject(name);
		o.transform.position = new Vector3(x, 0, z);
		return o;
	}

	public static MainMenu Menu()
	{
		var m = Make<MainMenu>("MainMenu");
		m.shorosha = new GameObject("shorosha");
		m.awazraxe = new GameObject("awazraxe");
		m.bandka = new GameObject("bandka");
		m.ao = new GameObject("ao");
		m.na = new GameObject("na");
		m.more = new GameObject("more");
		m.rate = new GameObject("rate");
		m.gi1 = new GameObject("gi1");
		m.gi2 = new GameObject("gi2");
		m.gi3 = new GameObject("gi3");
		m.gi4 = new GameObject("gi4");
		m.gi5 = new GameObject("gi5");
		m.aud = Make<AudioSource>("Music");
		m.aud.Play(); // the music plays on awake
		m.btnaud = Make<AudioSource>("ButtonSound");
		m.btnsound = new AudioClip { name = "click" };
		m.interstitial = Make<AdmobVNTIS_Interstitial>("Interstitial").gameObject;
		return m;
	}

	public static GameOver GameOver()
	{
		var g = Make<GameOver>("GameOver");
		g.biadasara = new GameObject("biadasara");
		g.bandawa = new GameObject("bandawa");
		g.ao = new GameObject("ao");
		g.na = new GameObject("na");
		g.dakarha = new GameObject("dakarha");
		g.aud = Make<AudioSource>("Music");
		g.btnaud = Make<AudioSource>("ButtonSound");
		g.btnsound = new AudioClip { name = "click" };
		g.interstitial = Make<AdmobVNTIS_Interstitial>("Interstitial").gameObject;
		return g;
	}

	public static FailGameOver Fail()
	{
		var f = Make<FailGameOver>("FailGameOver");
		f.interstitial = Make<AdmobVNTIS_Interstitial>("Interstitial").gameObject;
		return f;
	}

	/// <summary>
	/// Handles to the level's parts, so callers can move the car, deliver contacts and read the
	/// texts.
	/// </summary>
	public class Level
	{
		public GameObject car, scenery;
		public BustedIMage busted;
		public Text timer, count;
		public AudioSource collisionSound;
		public List<GameObject> guards = new List<GameObject>(), passengers = new List<GameObject>();
		public EnemyShoot shooter;
	}

	/// <summary>
	/// Level 1: the car far to the south, seven guards each walking a triangle of waypoints 200 apart
	/// along x, a wall, seven passengers along z = -200, and the last guard armed.
	/// </summary>
	public static Level Level1()
	{
		// At (0, -500) the car is hundreds of units from the guards (z near 8.66) and from the
		// passengers (z -200), so nothing reacts until it is moved.
		var l = new Level { car = At("Player", 0, -500) };
		l.car.tag = "Player";
		l.car.AddComponent<RCCCarControllerV2>();
		l.car.AddComponent<Radar>();
		l.busted = Make<BustedIMage>("Bustedscript");
		l.busted.bImage = new GameObject("bImage");
		l.busted.fuel = new GameObject("fuel");
		l.busted.sliderrr = new GameObject("sliderrr");
		// The timer and the guard counter carry tags equal to their names.
		l.timer = Make<Text>("GameTime", "GameTime");
		l.timer.gameObject.AddComponent<FullGameTimer>();
		l.count = Make<Text>("ECount", "ECount");
		l.count.gameObject.AddComponent<EnemyCount>();
		l.collisionSound = Make<AudioSource>("CollisionSound");
		l.scenery = At("Wall", -100, -300);
		l.scenery.AddComponent<DesignCollision>();
		for (int i = 0; i < 7; i++)
		{
			// The three points below form an equilateral triangle with side 30. Its centre
			// (200i+15, 8.66) lies 17.32 from each corner, so guard 7 starts at (1215, 8.66).
			var guard = At("Guard" + (i + 1), 200 * i + 15, 8.66f);
			// Frame sends Update in the order components were added, so this script runs before
			// EnemyBehaviour and reads what it set on the previous frame.
			if (i == 6) l.shooter = guard.AddComponent<EnemyShoot>(); // placed on the guard ahead of its behaviour
			var e = guard.AddComponent<EnemyBehaviour>();
			e.point1 = At("point1", 200 * i, 0);
			e.point2 = At("point2", 200 * i + 30, 0);
			e.point3 = At("point3", 200 * i + 15, 25.98f);
			guard.AddComponent<EnemyCollision>();
			guard.AddComponent<Animation>();
			l.guards.Add(guard);
		}
		var shooter = l.guards[6];
		// The bullet and the muzzle flash are templates parked at z -1000. Instantiate copies them
		// with "(Clone)" added to the name, which is the name Program and the tests count.
		l.shooter.bullet = At("Bullet", 0, -1000).AddComponent<Rigidbody>();
		l.shooter.Muzzle = At("MuzzleFlash", 0, -1000);
		// The fire point is a separate object placed at the guard's start. It does not follow the
		// guard unless a caller moves it.
		l.shooter.point = At("FirePoint", shooter.transform.position.x, shooter.transform.position.z);
		Passenger<g10passenger>(l);
		Passenger<g11passenger>(l);
		Passenger<g12passenger>(l);
		Passenger<g13passenger>(l);
		Passenger<g14passenger>(l);
		Passenger<g15passenger>(l);
		Passenger<g16passenger>(l);
		return l;
	}

	static void Passenger<T>(Level l) where T : MonoBehaviour, new()
	{
		// x is 100 times the number of passengers already placed, so g10passenger stands at (0,
		// -200) and g16passenger at (600, -200).
		var p = At(typeof(T).Name, 100 * l.passengers.Count, -200);
		p.AddComponent<T>();
		p.AddComponent<Animation>();
		// The collider lets Contact refuse a passenger whose script has switched it off.
		p.AddComponent<CapsuleCollider>();
		l.passengers.Add(p);
	}

	/// <summary>Level 10, a scene of its own: the car with its health and the health display.</summary>
	public static CarHealth HealthLevel()
	{
		// Level 10 has only this Health text and the car, which is named and tagged Player.
		new GameObject("Health").AddComponent<Text>();
		return Make<CarHealth>("Player", "Player");
	}
}
