using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Example;
using static UnityEngine.TouchPhase;

// One class, since the stand-in's scene is shared.
public class GameTests {
	static string Scene => SceneManager.GetActiveScene ().name;
	/// <summary>
	/// Throws NullReferenceException when no object has that name, which fails the test.
	/// </summary>
	static Transform At (string name) => GameObject.Find (name).transform;
	static Collider2D Collider (string name) => GameObject.Find (name).GetComponent<Collider2D> ();

	[Fact]
	public void MenuLoadsScenesAndQuits () {
		var menu = new GameObject ("menu").AddComponent<MainMenu> ();
		menu.LaunchMap2 ();
		Assert.Equal ("map2", Scene);
		menu.LaunchCredits ();
		Assert.Equal ("Credits", Scene);
		menu.LaunchMainMenu ();
		Assert.Equal ("MenuInicial", Scene);
		menu.LaunchMap1 ();
		Assert.Equal ("map1", Scene);
		new GameObject ("gc").AddComponent<GameController> ().GoMenu ();
		Assert.Equal ("MenuInicial", Scene);
		bool quit = false;
		// The handler stays attached to the static event after this test ends.
		Application.quitting += () => quit = true;
		menu.ExitGame ();
		Assert.True (quit);
	}

	[Fact]
	public void TouchSelectsLauncherAndDragTurnsIt () {
		Map1 ();
		Touch (Began, -3, 0);
		// A 0.2 drag leaves the angle at 0, while the further move to -1 gives 12.
		Touch (Moved, -3, -0.2f);
		Assert.Equal (0, At ("launcher").rotation.eulerAngles.z);
		Touch (Moved, -3, -1);
		Assert.Equal (12, At ("launcher").rotation.eulerAngles.z, 3);
		Touch (Moved, -3, 1);
		// Two fingers turn it no faster.
		Input.touches = new Touch [2];
		Engine.Frame (0.1f);
		Assert.Equal (-12, At ("launcher").rotation.eulerAngles.z, 3);
		// After the lift, only a second finger on it selects it.
		Touch (null, -3, 1);
		Touch (Began, 5, 5);
		// Keeps the first finger at (5, 5) and adds a default-phase finger on the launcher.
		Input.touches = new [] { Input.touches [0], new Touch { position = new Vector3 (-3, 0, 0) } };
		Engine.Frame (0.1f);
		Touch (Moved, 5, 3);
		Assert.Equal (0, At ("launcher").rotation.eulerAngles.z, 3);
	}

	[Fact]
	public void FireButtonShootsAlongLauncherAndCountsDown () {
		Map1 ();
		// The first frame runs every script's Start before the launcher is turned.
		Engine.Frame (0.1f);
		// With z at 90 the stub's right is (0, 1), so a shot along the launcher carries all its
		// speed, 3, on y.
		At ("launcher").Rotate (0, 0, 90);
		var button = GameObject.FindObjectOfType<ShootNow> ();
		button.SendNow ();
		Assert.True (At ("launcher").GetComponent<AudioSource> ().isPlaying);
		// Right after the press there is still no copy; it appears one frame later.
		Engine.Frame (0.1f);
		Assert.Null (GameObject.Find ("Bullet(Clone)"));
		Engine.Frame (0.1f);
		Assert.Equal (At ("signal").position, At ("Bullet(Clone)").position);
		Assert.Equal (3, At ("Bullet(Clone)").GetComponent<Rigidbody2D> ().velocity.y, 3);
		Assert.NotNull (GameObject.Find ("button"));
		// With IntentosIniciales at 2 from Map1, the second press removes the button.
		button.SendNow ();
		Assert.Null (GameObject.Find ("button"));
	}

	[Fact]
	public void TriggerFiresLauncherUnlessShip () {
		Map1 ();
		var sound = At ("launcher").GetComponent<AudioSource> ();
		// The message goes to every component of the launcher's object, and only the non-ship
		// collider starts the sound.
		sound.SendMessage ("OnTriggerEnter2D", Collider ("Voyager"));
		Assert.False (sound.isPlaying);
		sound.SendMessage ("OnTriggerEnter2D", Collider ("Asteroid"));
		Assert.True (sound.isPlaying);
	}

	[Fact]
	public void BulletVanishesOnContact () {
		Map1 ();
		Collider ("Bullet").SendMessage ("OnTriggerEnter2D", Collider ("Asteroid"));
		Assert.Null (GameObject.Find ("Bullet"));
	}

	[Fact]
	public void RoundEndsLostOnlyWhenShotsRunOutAndWonOtherwise () {
		Map1 ();
		Engine.Frame (0.1f);
		var log = new StringWriter ();
		// Debug.Log writes to Console in the stub, so the log captures the game's messages.
		Console.SetOut (log);
		void Hit (string name) => GameObject.Find ("aliens").SendMessage ("OnCollisionEnter2D", new Collision2D { collider = Collider (name) });
		// With shots still left, a bullet hit prints nothing.
		Hit ("Bullet");
		Assert.Equal ("", log.ToString ());
		var gc = GameObject.FindObjectOfType<GameController> ();
		gc.IntentosIniciales = 0;
		// After the reset with IntentosIniciales at 0, the next bullet hit prints the lost-round
		// line.
		gc.ResetIntentos ();
		Hit ("Bullet");
		Assert.Equal ("No hubo comida!!!\n", log.ToString ());
		Hit ("Voyager");
		Assert.EndsWith ("Los aliens comen con chimpachole!!!\n", log.ToString ());
	}

	[Fact]
	public void AsteroidSpinsAtItsSpeed () {
		Map1 ();
		Engine.Frame (0.5f);
		// At 90 degrees a second, one 0.5-second frame gives 90 × 0.5 = 45.
		Assert.Equal (45, At ("Asteroid").rotation.eulerAngles.z, 3);
	}

	[Fact]
	public void ShipPatrolsAndIsPulledToPendWhenHit () {
		Map1 ();
		var ship = At ("Voyager");
		Engine.Frame (0.5f);
		Assert.Equal (At ("point1").position, ship.position);
		// The one-second frame covers 2 units, exactly the distance to point2, and MoveTowards
		// snaps onto the target.
		Engine.Frame (1);
		Assert.Equal (At ("point2").position, ship.position);
		Engine.Frame (1);
		Assert.Equal (At ("point1").position, ship.position);
		ship.SendMessage ("OnTriggerEnter2D", Collider ("Asteroid"));
		// An asteroid hit leaves the patrol points where they were.
		Assert.Equal (new Vector3 (1, 2, 0), At ("point1").position);
		ship.SendMessage ("OnTriggerEnter2D", Collider ("Bullet"));
		// One 5-second frame at speed 2 covers the roughly 6.1 units to pend, so the ship ends on
		// it.
		Engine.Frame (5);
		Assert.Equal (At ("pend").position, ship.position);
	}
}
