/*
 * Destroys this object when it enters any trigger collider.
 */
using UnityEngine;

public class WaveBullet : MonoBehaviour {

	private void OnTriggerEnter2D(Collider2D collision)
	{
		GameObject.Destroy (this.gameObject);
	}
}
