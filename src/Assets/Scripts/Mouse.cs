/*
 * Moves the mouse toward a cheese while a cheese reference is set, and otherwise toward the spot
 * where the dude stood when space was last pressed, choosing a walk or idle sprite every frame.
 * Start must find the sibling named dude and cache the SpriteRenderer before Update uses them.
 * Movement and animation share the lastWaved target, so the walk frames face the same way the
 * mouse moves.
 */
using UnityEngine;

public class Mouse : MonoBehaviour {
	private GameObject dude;
	public GameObject cheese;

	private Vector3 lastWaved;
	private SpriteRenderer spriteRenderer;
	private bool runningToWave;

	public float speed;

	private Sprite idleFront;
	private Sprite idleSide;
	private Sprite[] sideWalk = new Sprite[3];
	private Sprite[] downWalk = new Sprite[4];
	private Sprite[] upWalk = new Sprite[4];
	/// <summary>
	/// Shared frame counter for both walk cycles; each sprite is shown for four consecutive frames.
	/// </summary>
	private int whichFrame;

	// Use this for initialization
	void Start () {
		findTarget();
		spriteRenderer = GetComponent<SpriteRenderer>();
		loadAnimations();
	}
	
	// Update is called once per frame
	void Update () {
		animate();
		// Unity reports a destroyed object as null, so once the cheese is destroyed the mouse
		// switches to following waves.
		if (cheese != null)
			moveTowardsCheese();
		else {
			keyboardInputs();
			if (runningToWave)
				moveTowardsLastWaved();
		}
	}

	private void keyboardInputs(){
		if (Input.GetKeyDown("space")){
			// Copies the dude's position at the moment of the press; later movement of the dude
			// does not change the target until space is pressed again.
			lastWaved = dude.transform.position;
			runningToWave = true;
		}
	}

	private void findTarget(){
		dude = transform.parent.FindChild("dude").gameObject;
	}

	private Vector3 getDistanceToDude(){
		Vector3 mousePosition = transform.position;
		Vector3 dudePosition = dude.transform.position;
		Vector3 direction = dudePosition - mousePosition;
		return direction;
	}

	private Vector3 getDistanceToCheese(){
		Vector3 mousePosition = transform.position;
		Vector3 cheesePosition = cheese.transform.position;
		Vector3 direction = cheesePosition - mousePosition;
		return direction;
	}

	private Vector3 getDistanceToLastWaved(){
		Vector3 mousePosition = transform.position;
		Vector3 direction = lastWaved - mousePosition;
		return direction;
	}

	private void moveTowardsDude(){
		transform.position = transform.position + Vector3.Normalize(getDistanceToDude()) * Time.deltaTime * speed;
	}

	private void moveTowardsCheese(){
		// Normalizing gives a unit direction, so each step covers speed units per second whatever
		// the distance or frame rate.
		transform.position = transform.position + Vector3.Normalize(getDistanceToCheese()) * Time.deltaTime * speed;
	}

	private void moveTowardsLastWaved(){
		transform.position = transform.position + Vector3.Normalize(getDistanceToLastWaved()) * Time.deltaTime * speed;

	}

	void OnCollisionEnter2D(Collision2D other) {
		if (!other.transform.parent.name.Equals ("wallsParent") && other.transform.parent.parent.name.Equals ("buttonDoorManager")) {
		}
	}
	void OnCollisionStay2D(Collision2D other) {
		if (!other.transform.parent.name.Equals ("wallsParent") && other.transform.parent.parent.name.Equals ("buttonDoorManager")) {
		}
	}

	private void loadAnimations() {
		idleFront = Resources.Load<Sprite> ("Prefabs/Sprites/Mouse/idleFrontView01");
		idleSide = Resources.Load<Sprite> ("Prefabs/Sprites/Mouse/idleSideView01");
		for (int i = 0; i < 3; i++) {
			sideWalk[i] = Resources.Load<Sprite> ("Prefabs/Sprites/Mouse/walk0" + (i + 1));
		}
		for (int i = 0; i < 4; i++) {
			downWalk[i] = Resources.Load<Sprite> ("Prefabs/Sprites/Mouse/walkDown0" + (i + 1));
		}
		for (int i = 0; i < 4; i++) {
			upWalk[i] = Resources.Load<Sprite> ("Prefabs/Sprites/Mouse/walkUp0" + (i + 1));
		}
	}

	private void animate() {
		if (runningToWave)
			animateRun();
		else spriteRenderer.sprite = idleFront;
	}
	
	private void animateRun() {
		if (horizontal(getDistanceToLastWaved()))
			animateHorizontalRun();
		else animateVerticalRun();
	}
		
	private void animateHorizontalRun() {
		// The reset at 11 keeps whichFrame / 4 within 0 to 2 for the three side frames, and also
		// catches values up to 15 left by the vertical cycle.
		if (whichFrame >= 11)
			whichFrame = 0;
		else whichFrame++;
		// The side sprite is mirrored when the target lies to the right.
		if (getDistanceToLastWaved().x > 0)
			spriteRenderer.flipX = true;
		else spriteRenderer.flipX = false;
		spriteRenderer.sprite = sideWalk[whichFrame / 4];
	}

	private void animateVerticalRun() {
		if (whichFrame >= 15)
			whichFrame = 0;
		else whichFrame++;

		if (getDistanceToLastWaved().y < 0)
			spriteRenderer.sprite = downWalk[whichFrame / 4];
		else
			spriteRenderer.sprite = upWalk[whichFrame / 4];
	}
		
	
	/// <summary>
	/// Dominant-axis test: (3, -1) is horizontal, (1, -2) is not, and equal magnitudes count as
	/// vertical.
	/// </summary>
	private bool horizontal(Vector3 vector) {
		float xvalue = Mathf.Abs(vector.x);
		float yvalue = Mathf.Abs(vector.y);
		return xvalue > yvalue;
	}
	
	
	private void teleportToDude(){
		transform.position = transform.position + getDistanceToDude();
	}
}
