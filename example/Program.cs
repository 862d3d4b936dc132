/*
 * Plays the game scene by scene without a window and prints what the scripts did. Play restarts
 * the game, then on each pass empties the scene and builds the one that Application.loadedLevel
 * names. A handler that loads a new level hands control to the next pass; the loop ends when a
 * scene leaves the level as it was, or when quit was asked. The first run clicks through the menu,
 * catches every guard and quits from game over. The second lets the level run out of time into the
 * fail scene. Level 10 then runs alone for the car's health.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// The host's part: builds each scene that Application.loadedLevel names, runs frames, clicks
// buttons, presses keys, moves the car, delivers contacts, and prints what the scripts did.
Console.WriteLine("== first run: the menu, a level won, game over, quit");
Play(tour: true);
Console.WriteLine("== second run: the level lost on time");
Play(tour: false);
Console.WriteLine("== level 10 on its own: car health");
// Restart sets level 0 and full-speed time. LoadLevel(10) only sets the index, which picks the
// size of the health step.
SceneHost.Restart();
Application.LoadLevel(10);
CarHealthScene();

void Play(bool tour)
{
	SceneHost.Restart();
	// scene starts at -1 so the first test passes whatever level is loaded. On the first run: the
	// menu loads 1, the level loads 2, and game over loads 1 but also asks to quit, so the loop
	// stops on the quit flag and does not replay level 1.
	for (int scene = -1; scene != Application.loadedLevel && !Application.quitAsked;)
	{
		scene = Application.loadedLevel;
		// Clearing first means objects of the previous scene get no more frames or contacts.
		// Statics such as Time.timeScale carry over.
		SceneHost.Clear();
		Console.WriteLine($"-- scene {scene}");
		if (scene == 0) MenuScene(tour);
		if (scene == 1) LevelScene(tour);
		if (scene == 2) GameOverScene();
		if (scene == 3) FailScene();
	}
}

string Shown(params GameObject[] objects) =>
	"shown: " + string.Join(" ", objects.Where(o => o.activeSelf).Select(o => o.name));

// A press counts only during the frame that follows it, so Press and Frame must stay together.
void Escape()
{
	SceneHost.Press(KeyCode.Escape);
	SceneHost.Frame();
}

void MenuScene(bool tour)
{
	var m = Scenes.Menu();
	var ad = m.interstitial.GetComponent<AdmobVNTIS_Interstitial>();
	// ao and na form the quit dialog and the others are menu buttons, so Shown tells which side is
	// visible.
	GameObject[] dialog = { m.ao, m.na, m.shorosha, m.awazraxe, m.bandka, m.more, m.rate };
	// This first frame runs Start on every script before any button is clicked.
	SceneHost.Frame();
	Console.WriteLine($"menu {Shown(dialog)}; music playing {m.aud.isPlaying}");
	if (tour)
	{
		m.sundara();
		Console.WriteLine($"sundara: music playing {m.aud.isPlaying}");
		m.sundara();
		Console.WriteLine($"sundara: music playing {m.aud.isPlaying}");
		foreach (Action link in new Action[] { m.more1, m.rate1, m.g1, m.g2, m.g3, m.g4, m.g5 })
		{
			link();
			// Each link appends to urlsOpened, so Last is the page this link just opened.
			Console.WriteLine($"{link.Method.Name}: opens {Application.urlsOpened.Last()}");
		}
		m.bandawa();
		Console.WriteLine($"bandawa: {Shown(dialog)}; ads asked {ad.asked}");
		m.nadeghaim();
		Console.WriteLine($"nadeghaim: {Shown(dialog)}");
		// Escape opens the same dialog as bandawa but asks for no ad, so the count printed stays
		// at one.
		Escape();
		Console.WriteLine($"Escape: {Shown(dialog)}; ads asked {ad.asked}");
		m.nadeghaim();
	}
	// This runs on both runs: it plays the click clip and loads level 1, which ends this pass.
	m.warxapr();
	Console.WriteLine($"warxapr: sound {m.btnaud.oneShot.name}; level {Application.loadedLevel} loaded");
}

void GameOverScene()
{
	var g = Scenes.GameOver();
	var ad = g.interstitial.GetComponent<AdmobVNTIS_Interstitial>();
	GameObject[] dialog = { g.ao, g.na, g.biadasara, g.bandawa };
	// The ad is asked for as the scene starts, so after this frame the count reads one.
	SceneHost.Frame();
	Console.WriteLine($"game over {Shown(dialog)}; ads asked {ad.asked}");
	g.bandka();
	Console.WriteLine($"bandka: {Shown(dialog)}");
	g.nadeghaim();
	Console.WriteLine($"nadeghaim: {Shown(dialog)}");
	Escape();
	Console.WriteLine($"Escape: {Shown(dialog)}");
	g.nadeghaim();
	// Level 1 is loaded here, but the quit asked just below stops Play's loop before that level is
	// built.
	g.Xayebiakoam();
	Console.WriteLine($"Xayebiakoam: level {Application.loadedLevel} loaded; timeScale {Time.timeScale}");
	g.aoghaimde();
	Console.WriteLine($"aoghaimde: quit asked {Application.quitAsked}");
}

void FailScene()
{
	var f = Scenes.Fail();
	SceneHost.Frame();
	Console.WriteLine($"fail scene: ads asked {f.interstitial.GetComponent<AdmobVNTIS_Interstitial>().asked}");
}

// catchAll decides whether every guard is caught, which ends the level in game over instead of on
// time.
void LevelScene(bool catchAll)
{
	var l = Scenes.Level1();
	var b = l.busted;
	GameObject[] screen = { b.bImage, b.fuel, b.sliderrr };
	void Status(string what) => Console.WriteLine(
		$"{what}: timer {l.timer.text}, guards {l.count.text}, {Shown(screen)}, timeScale {Time.timeScale}, level {Application.loadedLevel}");
	// Drive moves the car and then runs frames, so the scripts see the new position from the first
	// of them. With 0 frames it only moves the car.
	void Drive(float x, float z, int frames)
	{
		l.car.transform.position = new Vector3(x, 0, z);
		SceneHost.Frames(frames);
	}
	SceneHost.Frames(120);
	Status("after 2 s");
	// guards[6] is the guard that carries EnemyShoot.
	var shooter = l.guards[6];
	var anim = shooter.GetComponent<Animation>();
	for (int s = 0; s < 3; s++)
	{
		SceneHost.Frames(60);
		Console.WriteLine($"guard 7 at {shooter.transform.position}, {anim.playing}");
	}
	if (catchAll)
	{
		foreach (var guard in l.guards)
		{
			// Stopping 15 behind a guard puts it in range, so the printed clip shows it sprinting.
			Drive(guard.transform.position.x, guard.transform.position.z - 15, 1);
			Console.WriteLine($"car near {guard.name}: {guard.GetComponent<Animation>().playing}");
			SceneHost.Contact(l.car, guard);
			SceneHost.Frame();
			Status($"caught {guard.name}");
			// Catching the seventh guard loads level 2. The steps after this would act on a scene
			// that Play is about to replace, so the method returns.
			if (Application.loadedLevel != 1) return;
			// The catch set timeScale to 0. The button puts it back to 1 and hides the busted
			// screen.
			b.Bimagebtn();
			Status("Bimagebtn");
		}
	}
	// Each contact between the car and the wall takes two seconds off the timer.
	SceneHost.Contact(l.car, l.scenery);
	SceneHost.Frame();
	Status("car hits the wall");
	var p = l.passengers[0];
	var pa = p.GetComponent<Animation>();
	Drive(p.transform.position.x, p.transform.position.z - 8, 1);
	Console.WriteLine($"car 8 from {p.name}: {pa.playing}");
	Drive(p.transform.position.x, p.transform.position.z - 2, 1);
	SceneHost.Contact(l.car, p);
	SceneHost.Frame();
	Status($"car hits {p.name} ({pa.playing}, collision sound {l.collisionSound.isPlaying})");
	// The first hit switched the passenger's collider off, so Contact returns false and no time is
	// charged.
	var again = SceneHost.Contact(l.car, p);
	SceneHost.Frame();
	Status($"car hits {p.name} again (contact {again}: the collider is off)");
	Drive(p.transform.position.x, p.transform.position.z - 30, 1);
	Console.WriteLine($"car 30 from {p.name}: {pa.playing}");
	for (int frame = 1; frame <= 360; frame++)
	{
		l.shooter.point.transform.position = shooter.transform.position; // the fire point moves with its guard
		Drive(shooter.transform.position.x, shooter.transform.position.z - 15, 1);
		// Prints on frames 60, 120 … 360, which is once per second.
		if (frame % 60 > 0) continue;
		var shots = SceneHost.Objects.Where(o => o.name == "Bullet(Clone)").ToList();
		Console.WriteLine($"car 15 behind guard 7 at {shooter.transform.position}, {anim.playing}: shots fired {shots.Count}"
			+ (shots.Count == 0 ? "" : $", the last at {shots.Last().transform.position} with velocity {shots.Last().GetComponent<Rigidbody>().velocity}"));
	}
	// Sends the car back to the start, far from every guard and passenger, without running a
	// frame.
	Drive(0, -500, 0);
	for (var shown = ""; Application.loadedLevel == 1; SceneHost.Frame())
	{
		// Prints once for each new reading that ends in 0, so every ten seconds (190, 180 …).
		// shown holds the last reading, so a value that stays for 60 frames prints only once.
		if (l.timer.text != shown && l.timer.text.EndsWith("0")) Status("driving on");
		shown = l.timer.text;
	}
	Status("time is up");
}

void CarHealthScene()
{
	var car = Scenes.HealthLevel();
	SceneHost.Frames(60);
	Console.WriteLine($"after 60 frames: health {car.health}, timeScale {Time.timeScale}");
	car.HealthDecrease();
	Console.WriteLine($"hit at level {Application.loadedLevel}: health {car.health}");
	while (Time.timeScale > 0) SceneHost.Frame();
	Console.WriteLine($"health {car.health}: timeScale {Time.timeScale}");
}
