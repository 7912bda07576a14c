/*
 * On a trigger from a collider whose name lacks both substrings, reports a hit and moves every
 * patrol point onto the "pend" object.
 */
using UnityEngine;

public class VoyagerWalk : PatrolBehaviour {

	public void OnTriggerEnter2D(Collider2D collision){
		if (!collision.name.Contains("eroid") && !collision.name.Contains("ellit")){
			GameController gc=GameObject.FindObjectOfType<GameController>();
			gc.DidHitShip();
			GameObject pendulumHolder = GameObject.Find ("pend");
			foreach (Transform nextPatrol in patrolPointList){
				nextPatrol.position=pendulumHolder.transform.position;
			}
		}
	}

}
