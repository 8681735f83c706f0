/*
 * Keeps an arrow's rotation aligned with its flight and can split one arrow into two extra copies.
 * Clone is called by ArrowTip. It marks the copies' tips as ai, so losing those copies does not
 * count as a player misfire.
 */
using UnityEngine;

public class Arrow : MonoBehaviour {

	void Update () {
		
		if (GetComponent<Rigidbody> () != null) {
			
			var velocity = GetComponent<Rigidbody> ().velocity;
			// Uses only velocity x and y: for example, (1, 1) gives 45°, which is written as the z
			// rotation.
			float angle = Mathf.Atan2(velocity.y, velocity.x) * Mathf.Rad2Deg;
			transform.eulerAngles = new Vector3 (0, 0, angle);

		}

	}

	public void Clone(){

		// Each copy gets the parent's velocity plus or minus 5 along transform.up. Because Update
		// turns the arrow to its flight angle, this pushes the copies apart sideways.
		GameObject myArrow = Instantiate (gameObject, transform.position, transform.rotation);
		myArrow.GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity +  transform.up*5;

		myArrow.transform.GetChild (0).GetComponent<ArrowTip> ().ai = true;

		myArrow = Instantiate (gameObject, transform.position, transform.rotation);
		myArrow.GetComponent<Rigidbody>().velocity = GetComponent<Rigidbody>().velocity +  transform.up* -5;

		myArrow.transform.GetChild (0).GetComponent<ArrowTip> ().ai = true;

	}
}
