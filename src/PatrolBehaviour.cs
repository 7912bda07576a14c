using UnityEngine;

/// <summary>
/// Walks the object toward its current patrol point at speed units a second; once there it heads
/// for the next one, round again after the last.
/// </summary>
public class PatrolBehaviour : MonoBehaviour {
	public Transform[] patrolPointList;
	public float speed;
	private int current;

	// Update is called once per frame
	void Update () {
		Vector3 target = patrolPointList [current].position;
		transform.position = Vector3.MoveTowards (transform.position, target, speed * Time.deltaTime);
		if (transform.position.Equals (target)) {
			current = (current + 1) % patrolPointList.Length;
		}
	}
}
