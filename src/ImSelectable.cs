/*
 * Makes a rotatable emitter. Selected records the pointer's world position, and DoRotate turns the
 * object while the pointer stays dragged away from that spot. ShotNow plays the attached sound
 * and, after a short delay, spawns FireSprite at the "signal" child and pushes it along the
 * object's right axis. Entering a trigger whose collider name lacks "Voyager" also fires it.
 */
using System.Collections;
using UnityEngine;

public class ImSelectable : MonoBehaviour {
	const int degrees = 120;
	const int  addedForce=150;
	private bool ImSelected;
	public int hitIndex;
	private Vector3 posInicial;
	public GameObject FireSprite;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (ImSelected){

		}
	}

	public void Selected(){
		Debug.Log ("IM selected in some way or other");
		this.ImSelected = true;
		this.posInicial = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		Debug.Log ("la posicion inicial es"+this.posInicial);
	}

	public void UnSelect(){

		Debug.Log ("Im unselected now!!!!");
		this.ImSelected = false;

	}
	public void DoRotate(){
		
		Vector3 currPos = Camera.main.ScreenToWorldPoint (Input.mousePosition);
		// Dragging from y 1.0 to y 0.5 gives result.y 0.5, which is above 0.27, so RotateClockwise
		// runs; moves within 0.27 either way do nothing.
		Vector3 result = posInicial - currPos;
		if (result.y > 0.27f) {
			this.RotateClockwise ();
		} else if (result.y < -0.27f) {
			this.RotateCounterClockwise ();
		}
	}

	public void RotateClockwise(){
	
		Debug.Log ("rotando a la derecha");
		// Scaling by Time.deltaTime turns the constant into 120 degrees per second.
		transform.Rotate (0f, 0f, degrees * Time.deltaTime);

	}
	public void RotateCounterClockwise(){
		Debug.Log ("rotando a la derecha");
		transform.Rotate (0f, 0f, -degrees * Time.deltaTime);

	}

	public void OnCollisionEnter2D(Collision2D collision){
		Debug.LogError ("colisiono algo con esto " + GetComponent<Collider> ());
	}
	private void OnTriggerEnter2D(Collider2D collision){
		Debug.LogWarning ("trigger " + collision);
		if (!collision.name.Contains ("Voyager")) {
			ShotNow ();
		}
	}
	public void ShotNow(){
		AudioSource snd = GetComponent<AudioSource> ();
		snd.Play ();

		StartCoroutine (ShotNowCoroutine ());
	}

	public IEnumerator ShotNowCoroutine(){
		yield return new WaitForSeconds (.15f);
		Transform child = transform.FindChild ("signal");
		GameObject fire = Instantiate (FireSprite, child.position, transform.rotation);
		Rigidbody2D rigidbody = fire.GetComponent<Rigidbody2D> ();
		// One push of 150 times each right-axis component.
		rigidbody.AddForce (new Vector2(transform.right.x*addedForce,transform.right.y*addedForce));

	}

}
