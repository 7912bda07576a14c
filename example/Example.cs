using System;
using UnityEngine;
using UnityEngine.SceneManagement;

// The start: there is no Unity here, so this plays the host's part for one round of map1.
public static class Example {
	static GameObject Make (string name, float x, float y) {
		var made = new GameObject (name);
		made.transform.position = new Vector3 (x, y, 0);
		return made;
	}

	// The menu's button loads map1, then the objects that the scene would hold are built.
	public static void Map1 () {
		new GameObject ("menu").AddComponent<MainMenu> ().LaunchMap1 ();
		// Clears any finger left by an earlier run, so the first frame of the round sees no touch.
		Input.touches = new Touch [0];
		new GameObject ("GameController").AddComponent<GameController> ().IntentosIniciales = 2;
		var bullet = Make ("Bullet", 0, -10);
		bullet.AddComponent<Collider2D> ();
		bullet.AddComponent<Rigidbody2D> ();
		bullet.AddComponent<WaveBullet> ();
		var launcher = Make ("launcher", -3, 0);
		launcher.AddComponent<Collider2D> ();
		launcher.AddComponent<AudioSource> ();
		// The detached Bullet at (0, -10) is the object the launcher copies when it fires; a shot
		// shows up as "Bullet(Clone)".
		launcher.AddComponent<ImSelectable> ().FireSprite = bullet;
		// The signal sits 0.5 to the launcher's right, where the tests find the fired copy placed.
		Make ("signal", -2.5f, 0).transform.parent = launcher.transform;
		new GameObject ("button").AddComponent<ShootNow> ();
		var asteroid = Make ("Asteroid", 3, -2);
		asteroid.AddComponent<Collider2D> ();
		asteroid.AddComponent<DoRotate> ().velocidad = 90;
		var ship = Make ("Voyager", 0, 2);
		ship.AddComponent<Collider2D> ();
		var walk = ship.AddComponent<VoyagerWalk> ();
		walk.speed = 2;
		// At speed 2 the ship reaches point1, one unit away, in 0.5 s, then turns back toward
		// point2, two units away.
		walk.patrolPointList = new [] { Make ("point1", 1, 2).transform, Make ("point2", -1, 2).transform };
		Make ("pend", 0, -4);
		Make ("aliens", 0, -5).AddComponent<DieOnHit> ();
	}

	// One finger down at (x, y) in that phase, or none when phase is null, for a frame.
	public static void Touch (TouchPhase? phase, float x, float y) {
		Input.mousePosition = new Vector3 (x, y, 0);
		Input.touches = phase == null ? new Touch [0] : new [] { new Touch { phase = phase.Value, position = Input.mousePosition } };
		Engine.Frame (0.1f);
	}

	static void Main () {
		Map1 ();
		// (-3, 0) is the launcher's centre, inside its default collider radius of 0.5.
		Touch (TouchPhase.Began, -3, 0);
		Touch (TouchPhase.Moved, -3, -1);
		Touch (null, -3, -1);
		Console.WriteLine ("launcher angle: " + GameObject.Find ("launcher").transform.rotation.eulerAngles.z);
		// The copy appears only on the second frame after the press, so both frames below are
		// needed before the lookup.
		GameObject.FindObjectOfType<ShootNow> ().SendNow ();
		Engine.Frame (0.1f);
		Engine.Frame (0.1f);
		var shot = GameObject.Find ("Bullet(Clone)");
		var velocity = shot.GetComponent<Rigidbody2D> ().velocity;
		Console.WriteLine ("shot velocity: " + velocity.x + ", " + velocity.y);
		var ship = GameObject.Find ("Voyager");
		// The message is sent both ways so the shot's own handler and the ship's handler each run.
		shot.SendMessage ("OnTriggerEnter2D", ship.GetComponent<Collider2D> ());
		ship.SendMessage ("OnTriggerEnter2D", shot.GetComponent<Collider2D> ());
		// Fifty frames of 0.1 s give the ship 5 s, the span the tests allow for its pull toward
		// pend.
		for (int i = 0; i < 50; i++) Engine.Frame (0.1f);
		Console.WriteLine ("ship at " + ship.transform.position);
		// A hit by the ship, not a bullet, is the case the tests treat as a won round.
		GameObject.Find ("aliens").SendMessage ("OnCollisionEnter2D", new Collision2D { collider = ship.GetComponent<Collider2D> () });
		GameObject.FindObjectOfType<GameController> ().GoMenu ();
		Console.WriteLine ("scene: " + SceneManager.GetActiveScene ().name);
	}
}
