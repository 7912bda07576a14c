using UnityEngine;

public class DoRotate : MonoBehaviour {
	public float velocidad;

	// Update is called once per frame
	void Update () {
		
		// velocidad is in degrees per second around the z axis, so rotation speed does not depend
		// on frame rate.
		transform.Rotate (Vector3.forward, velocidad * Time.deltaTime);
	}
}
