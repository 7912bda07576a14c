/*
 * SendNow fires only the first ImSelectable with hitIndex 0, charges one shot to GameController,
 * and destroys this object once the count reaches zero. Start must run first to cache the list and
 * reset the count.
 */
using UnityEngine;

public class ShootNow : MonoBehaviour {
	private ImSelectable[] lista;
	private int intentos;

	private GameController gc;
	// Use this for initialization
	void Start () {
		lista = GameObject.FindObjectsOfType<ImSelectable> ();
		gc=GameObject.FindObjectOfType<GameController>();
		gc.ResetIntentos ();
		intentos = gc.GetIntentos ();

	}
	public void SendNow(){
		foreach (ImSelectable next in lista) {
			if (next.hitIndex==0){
				next.ShotNow();
				gc.MinusOneShoot();
				if (gc.GetIntentos()==0){
					GameObject.Destroy(gameObject);
				}
				break;
			}
		}
	}
}
