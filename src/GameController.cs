/*
 * Tracks the touch-selected ImSelectable, rotates it each frame, and holds the shot count in
 * intentos. Update first drops the selection when no finger is down, then checks new touches: a 2D
 * raycast at the touch point sends Selected to the hit collider and stores its ImSelectable. Call
 * ResetIntentos before MinusOneShoot or GetIntentos, because until then intentos keeps the int
 * default of zero.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameController : MonoBehaviour {

	public GameObject FireSprite;

	public int IntentosIniciales;
	private int intentos;
	private ImSelectable  CurrentObject;

	private void TapSelect(){
		foreach (Touch nextTouch in  Input.touches) {

			if (nextTouch.phase  == TouchPhase.Began){

				// A zero direction makes this a point test that finds the collider under the
				// finger.
				RaycastHit2D raycastHit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint( nextTouch.position ), Vector2.zero );

				if( raycastHit.collider != null )
				{
					Debug.Log("Activando trampa: " + raycastHit.collider.gameObject.transform.position);
					raycastHit.collider.SendMessage("Selected");

					// A hit collider without ImSelectable clears CurrentObject, so no rotation
					// follows.
					ImSelectable objSelected = raycastHit.collider.transform.GetComponent<ImSelectable>();

					Debug.Log("la trampa seleccionada es "+objSelected);
					CurrentObject = objSelected;

				}

			}
			
		}
		// Rotation runs once a frame, using the drag start that Selected may just have stored.
		if (CurrentObject){
			CurrentObject.DoRotate ();
			
		}

	}
	void Start () {
		Debug.Log ("la cacería a comenzado!!!");
	}

	private void ResetIfNotTouched(){
		if (Input.touchCount==0 && CurrentObject!=null){
			CurrentObject.UnSelect();
			CurrentObject=null;
		}

		
		
	}
	
	// Update is called once per frame
	void Update () {
		ResetIfNotTouched ();
		TapSelect ();
	}

	public void DidHitShip(){
		Debug.Log ("Nice!!! now got your meal little puppy!!!");
	}
	public void MinusOneShoot(){
		Debug.Log ("un tiro menos");
		// Nothing bounds this, so calls past zero make the count negative.
		intentos--;

	}

	public void GameOverOK(){
		Debug.Log ("Los aliens comen con chimpachole!!!");
	}
	public void GameOverKO(){
		Debug.Log ("No hubo comida!!!");
	}
	public void ResetIntentos(){
		intentos = IntentosIniciales;
	}
	public int GetIntentos(){
		return intentos;
	}

	public void GoMenu(){
		SceneManager.LoadScene ("MenuInicial");
	}

}
