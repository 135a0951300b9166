/*
 * Moves a 2D character by its transform each physics step, using the horizontal and vertical input
 * axes, keeps it inside a fixed rectangle, and switches its sprite between idle, walk and wave
 * frames. Each FixedUpdate first shows the idle or wave frame, then lets held movement keys
 * replace it with a walk frame, then moves and clamps the character. The flags waving and
 * idle_horizontal and the shared counter whichFrame carry the animation state from one step to the
 * next.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour {

	public float speed; // increase this number to change the players speed
	private float half_size_x;
	private float half_size_y;
	/// <summary>
	/// Space sets this and any movement key clears it in animate, so the wave keeps looping until
	/// the player moves.
	/// </summary>
	private bool waving;
	/// <summary>
	/// Remembers whether the last movement was horizontal, so idle and wave pick the side or the
	/// front sprites.
	/// </summary>
	private bool idle_horizontal;

	private SpriteRenderer spriteRenderer;
	private Rigidbody2D rb2d;
	private Sprite idleFront;
	private Sprite idleSide;
	private Sprite[] waveFront;
	private Sprite[] waveSide;
	private Sprite[] walkDown;
	private Sprite[] walkSide;
	private Sprite[] walkUp;
	/// <summary>
	/// Walk animations cycle this from 0 to 15, showing each sprite for four steps; waving cycles
	/// it from 0 to 7.
	/// </summary>
	private int whichFrame; // counter to run thourgh the walkin animations

	// Use this for initialization
	void Start () {
		rb2d = GetComponent<Rigidbody2D>();
		spriteRenderer = GetComponent<SpriteRenderer>();
		// Reads the sprite already on the renderer before loadSprites runs; for example, a sprite
		// 1.5 units wide gives 1.
		half_size_x = spriteRenderer.sprite.bounds.size.x/1.5f;
		half_size_y = spriteRenderer.sprite.bounds.size.y/1.5f;
		loadSprites ();
	}
	
	// FixedUpdate is called once per physics step
	void FixedUpdate () {
		// Must come before keyboardInputs, so a held key's walk frame overwrites the idle frame in
		// the same step.
		idle ();
		keyboardInputs ();
		// move the player using the up down left right arrows
		float moveHorizontal = Input.GetAxis("Horizontal") * speed * Time.deltaTime;
		float moveVertical = Input.GetAxis("Vertical") * speed * Time.deltaTime;
		// Changes the transform directly rather than going through rb2d.
		move(moveHorizontal, moveVertical);
		keepInsideOfScreen ();

	}

	/// <summary>
	/// Each pressed direction calls animate, so holding two directions advances whichFrame twice in
	/// one step, and the last check that matches decides the sprite.
	/// </summary>
	void keyboardInputs() {
		// moves the player to the left
		if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow)) {
			animate(true, true);
		} 
		if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow)) {
			animate(true, false);
		} 
		if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow)) {
			animate(false, true);
		} 
		if (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow)) {
			animate(false, false);
		} 
		// Only sets the flag; the wave frame appears in the next step's idle call, because idle
		// has already run in this step.
		if(Input.GetKey(KeyCode.Space)) {
			waving = true;
		}
	}

	// as the name says it moves the object
	void move(float horizontal, float vertical) {

		Vector3 movement = new Vector3 (horizontal, vertical, 0.0f);
		transform.position += movement;
			
	}

	// keeps the player inside the boundaries of the current screen
	void keepInsideOfScreen() {
		// Pushes back by one step's distance instead of snapping to the edge; with full axis input
		// this cancels the step's move. Only one bound per axis is checked.
		if (transform.position.y > 4.4f - half_size_y) {
			move (0, -speed * Time.deltaTime);
		} 
		else if(transform.position.y < -5 + half_size_y) {
			move (0, speed * Time.deltaTime);
		}
		if(transform.position.x > 9 - half_size_x) {
			move (-speed * Time.deltaTime, 0);
		} 
		else if(transform.position.x < -9 + half_size_x){
			move (speed * Time.deltaTime, 0);
		}

	}

	void loadSprites() {
		idleFront = Resources.Load<Sprite> ("Prefabs/Sprites/Dude/idleFrontView01");
		idleSide = Resources.Load<Sprite> ("Prefabs/Sprites/Dude/idleSideView01");

		waveFront = new Sprite[2];
		// Resource names are numbered from 1, so index i loads the suffix i + 1.
		for (int i = 0; i < 2; i++) {
			waveFront [i] = Resources.Load<Sprite> ("Prefabs/Sprites/Dude/WaveFrontView0" + (i + 1));
		}

		waveSide = new Sprite[4];
		for (int i = 0; i < 2; i++) {
			waveSide [i] = Resources.Load<Sprite> ("Prefabs/Sprites/Dude/WaveSideView0" + (i + 1));
		}

		walkDown = new Sprite[4];
		for (int i = 0; i < 4; i++) {
			walkDown [i] = Resources.Load<Sprite> ("Prefabs/Sprites/Dude/walkDown0" + (i + 1));
		}

		walkSide = new Sprite[4];
		for (int i = 0; i < 4; i++) {
			walkSide [i] = Resources.Load<Sprite> ("Prefabs/Sprites/Dude/walkLeft0" + (i + 1));
		}

		walkUp = new Sprite[4];
		for (int i = 0; i < 4; i++) {
			walkUp [i] = Resources.Load<Sprite> ("Prefabs/Sprites/Dude/walkUp0" + (i + 1));
		}		
	}

	void animate(bool horizontal, bool left) {
		waving = false;
		if (horizontal) {
			idle_horizontal = true;
			// Wraps 15 back to 0; whichFrame/4 then maps 0–15 to indices 0–3.
			if (whichFrame >= 15) {
				whichFrame = 0;
			} else {
				whichFrame++;
			}

			spriteRenderer.sprite = walkSide [whichFrame/4];
			// Moving left keeps the sprite unflipped and moving right mirrors it.
			if (left) {
				spriteRenderer.flipX = false;
			} else {
				spriteRenderer.flipX = true;
			}
		}
		else {
			idle_horizontal = false;
			if (whichFrame >= 15) {
				whichFrame = 0;
			} else {
				whichFrame++;
			}
			if (!left) {
				spriteRenderer.sprite = walkDown [whichFrame/4];
			} else {
				spriteRenderer.sprite = walkUp [whichFrame/4];			
			}
		}
	}

	void wave(bool front) {
		// Values 0–7 divided by 4 give index 0 or 1; a leftover walk value of 7 or more restarts
		// the cycle at 0.
		if (whichFrame >= 7) {
			whichFrame = 0;
		} else {
			whichFrame++;
		}
		if (front) {
			spriteRenderer.sprite = waveFront [whichFrame/4];
		} else {
			spriteRenderer.sprite = waveSide [whichFrame/4];
		}
	}

	void idle() {
		if (!waving) {
			if (!idle_horizontal) {
				spriteRenderer.sprite = idleFront;
			} else {
				spriteRenderer.sprite = idleSide;			
			}

		} else if (!idle_horizontal) {
			wave (true);
		} else {
			wave (false);
		}
	}

}
