/*
 * Handles trigger hits on an arrow's tip and destroys the parent arrow on the hits it handles. A
 * "Respawn" hit counts as a misfire for player arrows. A "powerup" hit either clones the arrow or
 * passes the power-up to GameManager.
 */
using UnityEngine;

public class ArrowTip : MonoBehaviour {
	
	public bool ai;

	void OnTriggerEnter2D(Collider2D other){

		if (other.gameObject.tag == "Respawn") {
			
			Destroy (transform.parent.gameObject);

			// Arrows cloned by Arrow.Clone have ai set, so they never count as a misfire.
			if (!ai) {
				
				GameManager.instance.misFire ();

			}

		} else if (other.tag == "powerup") {

			GameManager.instance.MissedShotSound ();

			PowerUp pow = other.GetComponent<PowerUp>();

			if(pow.type == PowerupType.Clone){
			
				transform.parent.GetComponent<Arrow>().Clone();
			
			} else {
			
				GameManager.instance.applyPowerUP (other.GetComponent<PowerUp>());
			
			}

			Destroy (other.gameObject);
			// The original arrow is destroyed even after Clone, so only the two copies keep
			// flying.
			Destroy (transform.parent.gameObject);

		}

	}
	
}
