using UnityEngine;

public class DieOnHit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// A collider named with "Bullet" ends the round as lost only when no shots remain; any other
	/// collider ends it as won.
	/// </summary>
	public void OnCollisionEnter2D(Collision2D collision)
	{
		GameController gc=GameObject.FindObjectOfType<GameController>();
		if (collision.collider.name.Contains("Bullet")){
			if (gc.GetIntentos()==0){
				gc.GameOverKO();
			}
			return;
		}
		gc.GameOverOK();
	}
}
