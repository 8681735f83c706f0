using UnityEngine;

public class PowerUp : MonoBehaviour {

	public PowerupType type;
	public float Speed;

	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.up * Time.deltaTime * Speed);
		if(transform.position.y > 7f){
			GameManager.instance.StopPowerUpSound();
			Destroy(gameObject);
		}
	}
}
