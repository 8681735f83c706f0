/*
 * Moves one pooled bird: while alive it flies along a direction picked for the current input mode
 * and mirrors its sprite to face its motion, and once dead it stops animating and drops each
 * frame, dragging any stuck arrow with it. GameManager reactivates birds from its pool, so
 * OnEnable resets the state each time, and a trigger tagged Respawn deactivates them again.
 */
using UnityEngine;

public class BirdFly : MonoBehaviour {

	public float speed;
	private bool died;
	private float timer;
	private float nextTime;
	public Animator anim;
	private Vector2 dir;
	public GameObject child;

	private float ScaleOnX;
	private float posX;

	private int directionOnMove = 1;

	private GameObject arrow;
	public bool direction = true;
	public float fallSpeed = 0.1f;

	void Awake() {
		anim = GetComponent<Animator>();
		// Cached once so the facing flips below can mirror the prefab's own x scale by sign.
		ScaleOnX = transform.localScale.x;
	}

	// Use this for initialization
	void OnEnable()
	{
		// Clears everything a previous life changed, since the same object comes back from
		// GameManager's pool.
		arrow = null;
		directionOnMove = -1;
		transform.localScale = new Vector2(ScaleOnX, transform.localScale.y);
		died = false;
		anim.enabled = true;
		SetDirection();
	}

	// Update is called once per frame
	void Update() {
		if(GameManager.instance.gamestate == GameState.Freeze && GameManager.instance.gamestate != GameState.GameOver && anim.enabled) {
			anim.enabled = false;
		}

		//DEATH FIX
		if(GameManager.instance.gamestate != GameState.Playing && GameManager.instance.gamestate != GameState.GameOver && !died) {
			// Living birds hold still in any state but Playing and GameOver, such as Freeze or
			// Pause; dead birds skip this return and keep falling.
			return;
		}

		if(!died) {
			if(GameManager.instance.tapMode) {
				timer += Time.deltaTime;
				if(timer > nextTime) {
					SetDirection();
				}
			} else if(transform.position.x < -2){
				// In bow mode a bird that has drifted left of x = -2 while below y = 0 is turned
				// to climb along (0.1, 0.8).
				if(transform.position.y < 0f)
					dir = new Vector2(0.1f, 0.8f);
			}
			transform.Translate(dir * speed * Time.deltaTime);
			// Facing compares with last frame's x: moving left keeps the positive scale, moving
			// right or standing still mirrors it, and directionOnMove makes each flip write the
			// scale once.
			if(transform.position.x < posX){
				if(directionOnMove == 1){
					transform.localScale = new Vector2(ScaleOnX, transform.localScale.y);
					directionOnMove = -1;
				}
			}
			else {
				if(directionOnMove == -1){
					transform.localScale = new Vector2(-ScaleOnX, transform.localScale.y);
					directionOnMove = 1;
				}
			}
			posX = transform.position.x;
		}
		else {
			//DEATH FIX
			transform.position += new Vector3(0, -fallSpeed);
			if(arrow != null){
				arrow.transform.position += new Vector3(0, -fallSpeed);
			}
		}
	}

	public void Die() {
		GameManager.instance.BirdDieSound();
		died = true;
		anim.enabled = false;	//DEATH FIX

		if (PlayerPrefs.GetInt("Tut") == 2) {
			PlayerPrefs.SetInt ("Tut", 3);
			GameManager.instance.TutorialMethod (PlayerPrefs.GetInt ("Tut"));
		}
	}

	private void ArrowStick(GameObject col) {
		// The hit collider sits on a child of the arrow, so the parent is kept and moved down with
		// the bird; removing the bodies and colliders stops physics moving it and stops further
		// hits.
		arrow = col.transform.parent.gameObject;
		arrow.transform.Translate(Vector3.right * 0.8f);
		Destroy(col.GetComponent<Rigidbody2D>());
		Destroy(col.GetComponentInParent<Rigidbody>());
		Destroy(GetComponent<BoxCollider2D>());
		Destroy(col.GetComponent<BoxCollider2D>());
	}

	void OnTriggerEnter2D(Collider2D other) {
		if(other.tag == "Respawn") {
			gameObject.SetActive(false);
		}

		if(other.tag == "arrow" && !died) {
			GameManager.instance.Score++;
			ArrowStick(other.gameObject);
			Die ();
		}
	}

	void SetDirection() {
		if (GameManager.instance.tapMode) {
			// The z part is dropped and y made non-negative so birds head upward, e.g. (1, -2)
			// becomes (1, 2), normalized to about (0.45, 0.89); y is then raised to at least 0.3
			// without renormalizing.
			dir = Random.onUnitSphere * 10;
			dir.y = Mathf.Abs (dir.y);
			dir = dir.normalized;
			if (dir.y < 0.3f) {
				dir.y = 0.3f;
			}
			if (dir.x == 0) {
				dir.x = 0.2f;
			}
			timer = 0;
			if (GameManager.instance.tapMode) {
				if ((GameManager.instance.gameMode == GameMode.Easy) || (GameManager.instance.gameMode == GameMode.Medium)) {
					nextTime = Random.Range (0.6f, 1.2f);
				} else {
					nextTime = Random.Range (0.2f, 1.0f);
				}
			} else {
				nextTime = Random.Range (0.6f, 1.2f);
			}
		} else {
			// Aims at a random point on x = 0 between y = -1 and 5, e.g. from (6, 2) toward (0, 3)
			// gives (-6, 1), normalized to about (-0.99, 0.16).
			Vector2 bowPos = new Vector2 (0f, Random.Range (-1.0f, 5f));
			dir = new Vector2 (transform.position.x, transform.position.y) - bowPos;
			dir = -dir;
			dir = dir.normalized;
		}
	}
}
