/*
 * Drives the player's 2D rigidbody in a side-scrolling run. While the game is started, a held
 * press sets vertical speed from how far the pointer sits above or below the press point, and
 * horizontal drag raises or lowers velx within limits around fastvel; FixedUpdate writes velx and
 * vely to the rigidbody each physics step and turns the sprite to face its motion. Slowing down
 * fills a five-second bar, and a bar held full for one more second turns red, forces a speed boost
 * and blocks further slowing until release. Collisions slow the player, end the game or spend the
 * shield, and ring triggers build a diamond combo.
 */
using UnityEngine;
using UnityEngine.UI;

public class charactercontrolscript : MonoBehaviour {
	public float velx;
	public float vely;
	/// <summary>
	/// Divides the pointer's vertical pixel offset from the press point to give vely; e.g. 150 px
	/// above with the default 100 gives vely 1.5.
	/// </summary>
	public float veldevider = 100f;
	public float slowvel;
	public float fastvel;
	public Sprite Faster;
	public Sprite Hit;
	public Transform heatontop;
	public Transform particlesofplayer;
	public Transform circletrans;
	public GameObject shield;
	public AudioClip lessDangerObtacle;
	public AudioClip deathSound;
    public GameObject diamonPlus;
	public Text comboText;

    // Progress Bar Variables
    public Image slowProgressBar;
    /// <summary>
    /// Seconds of slowdown gathered, from 0 to 5, shown as fillAmount = value / 5; once the bar has
    /// filled, the field holds a Time.time deadline instead (see IncreaseProgressBarVal).
    /// </summary>
    public float slowProgBarVal;

	private float comboWindow = 0.35f;
	/// <summary>
	/// Static, so the combo deadline is shared by every instance and keeps its value across scene
	/// reloads.
	/// </summary>
	private static float comboWindowEnd = 0;
    /// <summary>
    /// True from the moment the bar fills until release or a drain step; while it is set,
    /// slowProgBarVal must be read as a timestamp, not a fill amount.
    /// </summary>
    private bool slowTimeReached = false;
    /// <summary>
    /// While true and isSlowDown stays set, leftward drag, the right-button slowdown and all bar
    /// updates are skipped; once the pointer is no longer left of the press point, isSlowDown
    /// clears and the next drain step clears this flag.
    /// </summary>
    private bool isRedProgressBar = false;
	/// <summary>
	/// True between a left press and its release; FixedUpdate only lets vely decay while it is
	/// false.
	/// </summary>
	private bool moving;
	private bool movingup = false;
	private bool movingdown = false;
    private bool isMovingForward = false;
    private bool isSlowDown = false;
	/// <summary>
	/// Set only on the press, so every offset in Update is measured from the press point, and the
	/// change to velx repeats each frame the pointer stays off to one side.
	/// </summary>
	private Vector2 prevpos;
	private bool ishit;
	private bool isslower = false;
	private Rigidbody2D myRb;
	private int ringCombo = 0;
	private int diamonds = 0;
	
	private Vector2 velBeforePause;

	// Lifecycle Event Methods 
	// ------------------------------------------------
	// This function is used to add event listeners for the game's pause, resume and start events
	void OnEnable() {
		// The events are reached through the GameManager type, so they are static and would keep a
		// reference to this component unless OnDisable removes these handlers.
		GameManager.OnPauseGame += OnPauseGame;
		GameManager.OnResumeGame += OnResumeGame;
		GameManager.OnStartGame += OnStartGame;
	}

	// This function is used to remove event listener
	void OnDisable() {
		GameManager.OnPauseGame -= OnPauseGame;
		GameManager.OnResumeGame -= OnResumeGame;
		GameManager.OnStartGame -= OnStartGame;
	}
	// ------------------------------------------------

	void Awake () {
		myRb = GetComponent<Rigidbody2D> ();
        // Both sprite fields are overwritten with the renderer's starting sprite, so the later
        // swaps between Faster and Hit assign that same sprite.
        Hit = GetComponent<SpriteRenderer>().sprite;
        Faster =  Hit;
		comboText.gameObject.SetActive (false);
	}
	// Use this for initialization
	void Start () {
		shield.SetActive (false);
        slowProgBarVal = 0;
        // Starts the slowdown bar empty.
        this.slowProgressBar.fillAmount = slowProgBarVal / 5f;
    }

	void OnStartGame(){
		// Also sets the rigidbody velocity directly, so the player moves at fastvel from the start
		// event rather than from the next physics step.
		velx = fastvel;
		myRb.velocity = new Vector2 (velx, 0);
	}
	
	// Update is called once per frame
	void Update () {
		
		if (GameManager.Instance.isGameOver || !GameManager.Instance.isGameStarted) {
			return;
		}

		if (GameManager.Instance.isGameStarted) {
			// During a dash all input and bar handling is skipped, leaving velx and vely as
			// ActivateDash set them.
			if (PowerupManager.Instance.isDashPowerup) {
				return;
			}
			if (moving) {
				// Vertical speed follows the pointer's offset from the press point with its sign;
				// with the pointer level with it, vely keeps its last value.
				if (prevpos.y < Input.mousePosition.y) {
					movingup = true;
					movingdown = false;
					vely = (Input.mousePosition.y - prevpos.y)/veldevider;
				} else if (prevpos.y > Input.mousePosition.y) {
					movingup = false;
					movingdown = true;
					vely = -1*(prevpos.y-Input.mousePosition.y)/veldevider;
				}

				// Horizontal drag is skipped on these two device models, so dragging never changes
				// velx on them.
				if(SystemInfo.deviceModel != "iPhone8,1" && SystemInfo.deviceModel != "iPhone8,2"){
					if (prevpos.x < Input.mousePosition.x) {
                        isMovingForward = true;
                        // Each frame the pointer is right of the press point adds offset ×
                        // deltaTime; e.g. 120 px at 0.02 s adds 2.4, capped at fastvel + 4.25.
                        velx += (Input.mousePosition.x - prevpos.x) *  Time.deltaTime;
						if (velx > fastvel + 4.25f) {
							velx = fastvel + 4.25f;
						}
					}
					if (prevpos.x > Input.mousePosition.x) {
                        // Leftward drag is ignored once the bar is red; otherwise it lowers velx
                        // by offset × deltaTime, no lower than fastvel − 2, and marks the player
                        // as slowing, which fills the bar.
                        if (!isRedProgressBar)
                        {
                            isSlowDown = true;
                            isMovingForward = true;
                            velx -= (prevpos.x - Input.mousePosition.x) *  Time.deltaTime;
                            if (velx < fastvel - 2f)
                            {
                                velx = fastvel - 2f;
                            }
                        }
					} else {
                        isSlowDown = false;
					}
				}
			}
			// The press point is recorded after the drag code, so the press frame itself changes
			// no speed.
			if (Input.GetMouseButtonDown (0)) {
				moving = true;
				prevpos = Input.mousePosition;
			}
			// Release restores cruising speed and zeroes vely, so FixedUpdate has nothing left to
			// decay.
			if (Input.GetMouseButtonUp (0)) {
				movingup = false;
				movingdown = false;
				moving = false;
                isMovingForward = false;
				if (!PowerupManager.Instance.isDashPowerup) {
					velx = fastvel;
				}
				vely = 0;


                // A bar that filled or turned red restarts from full, so it drains from 5 over
                // five seconds rather than from the deadline timestamp.
                if (slowTimeReached || isRedProgressBar)
                {
                    slowProgBarVal = 5;
                }
                isSlowDown = false;
                slowTimeReached = false;
                isRedProgressBar = false;
            }
			// Holding the right button passes a fixed force of 6, so velx drops by 3 each frame
			// until it reaches its floor.
			if (Input.GetMouseButton (1)) {
				MoveForwardFor3DTouch ("6");
			}
			if (Input.GetMouseButtonUp (1)) {
				ResetXValue ();
			}

			// While slowing, the bar fills; otherwise it drains. A red bar returns before either,
			// so it stays full and red.
			if (isSlowDown) {
                if (isRedProgressBar)
                {
                    return;
                }
                IncreaseProgressBarVal();
            } else {
                DecreaseProgressBarVal();
            }
		}
	}

	/// <summary>
	/// Parses the force text and lowers velx by half of it, no lower than fastvel − 2.75; text that
	/// does not parse changes nothing, and a red bar blocks the call entirely.
	/// </summary>
	void MoveForwardFor3DTouch(string forceString){
        if (isRedProgressBar)
        {
            return;
        }
        float force = 0;
		if (float.TryParse (forceString, out force)) {
			velx -= force*0.5f;
			if (velx < fastvel - 2.75f) {
				velx = fastvel - 2.75f;
			}
            isSlowDown = true;
			Debug.Log("Force X Value: " +  velx);
        }
	}

	/// <summary>
	/// Matches the left-button release reset, but leaves vely and the drag flags alone.
	/// </summary>
	void ResetXValue(){
		velx = fastvel;
        if (slowTimeReached || isRedProgressBar)
        {
            slowProgBarVal = 5;
        }
        isSlowDown = false;
        slowTimeReached = false;
        isRedProgressBar = false;
    }

	// Decrease Progress Bar Value
	void DecreaseProgressBarVal ()
	{
        // After a fill, slowProgBarVal holds a Time.time deadline, so it is reset to 5 before
        // draining; 5 then drains to 0 in five seconds.
        if (slowTimeReached)
        {
            slowProgBarVal = 5;
        }
        slowProgBarVal-= Time.deltaTime;
        if (slowProgBarVal <= 0)
        {
            slowProgBarVal = 0;
        }
        // Each drain step returns the bar to white and clears both the filled and the red state.
        this.slowProgressBar.color = Color.white;
        this.slowProgressBar.fillAmount = slowProgBarVal / 5f;
        slowTimeReached = false;
        isRedProgressBar = false;
    }

	// Increase Progress Bar Value
	void IncreaseProgressBarVal() {
        if (PowerupManager.Instance.isDashPowerup)
        {
            return;
        }
        // After a fill, slowProgBarVal is the deadline Time.time + 1; once that time is reached
        // the bar turns red and full and velx jumps to fastvel + 2.75, and until then the method
        // returns without touching the bar.
        if (slowTimeReached)
        {
            if (Time.time >= slowProgBarVal)
            {
                this.slowProgressBar.color = Color.red;
                this.slowProgressBar.fillAmount = 1;
                slowProgBarVal = 5;
                velx = fastvel + 2.75f;
                isRedProgressBar = true;
            }
            return;
        }
        // Fill grows with real frame time: two seconds of slowing gives 2 / 5 = 0.4.
        slowProgBarVal += Time.deltaTime;
        if (slowProgBarVal >= 5)
        {
            slowTimeReached = true;
            // Reuses the field as the moment, one second ahead, at which the red state begins.
            slowProgBarVal = Time.time + 1f;
            return;
        }
        this.slowProgressBar.fillAmount = slowProgBarVal / 5f;
    }

	/// <summary>
	/// Ends the three-second slow state: restores speed, sprite, heat effect and animator flag, and
	/// turns collisions back on unless ghost mode is active.
	/// </summary>
	void transformplayertofaster(){
		velx = fastvel;
		isslower = false;
		GetComponent<SpriteRenderer> ().sprite = Faster;
		heatontop.gameObject.SetActive (true);
		if (!PowerupManager.Instance.isGhostPowerup) {
			setcollisiontrue ();
		}
		GetComponent<Animator>().SetBool("slow",false);
	}
	
	void transformplayertoslower(){
		// The first hit slows the player for three seconds; a second hit while still slow ends the
		// game and cancels the pending recovery.
		if (!isslower) {
			velx = slowvel;
			isslower = true;
			GetComponent<SpriteRenderer> ().sprite = Hit;
			heatontop.gameObject.SetActive (false);
			GetComponent<Animator>().SetBool("slow",true);
			Invoke ("transformplayertofaster", 3f);
		}else{
			SoundManager.Instance.PlaySingleAudioShot(deathSound, 0.5f);
			CancelInvoke("transformplayertofaster");
			gameObject.SetActive (false);
			GameManager.Instance.GameOver ();
		}
	}

	void FixedUpdate(){

		if (GameManager.Instance.isGameOver || !GameManager.Instance.isGameStarted) {
			return;
		}

		// After release, vely moves 0.5 toward zero each physics step and snaps to 0 inside (−1,
		// 1); e.g. 2.3 → 1.8 → 1.3 → 0.8 → 0.
		if (!moving) {
	        if(vely>=1){
	            vely = vely - 0.5f;
	        }else
	        if(vely<=-1){
	            vely = vely + 0.5f;
	        }else
	        if(vely>-1 && vely<1){
	            vely = 0;
	        }
			myRb.velocity = new Vector2 (velx,vely);
		}else if(movingup || movingdown || isMovingForward){
			myRb.velocity = new Vector2 (velx,vely);
		}else{
			myRb.velocity = new Vector2 (velx,0);
		}

        // Turns the sprite to face its velocity; e.g. a velocity of (4, 4) gives 45°.
        transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, Mathf.Rad2Deg * Mathf.Atan2(myRb.velocity.y, myRb.velocity.x)));
	}

	//Power up abilities
	public void ActivateShield() {
		if (shield) {
			shield.SetActive (true);
		}
	}

	public void DeActiveShield() {
		if (shield) {
			shield.SetActive (false);
		} 
		PowerupManager.Instance.DeActivateShieldAfterCollision (0.5f); 
	}

	public void ActivateDash() {
		// A trigger collider raises OnTriggerEnter2D instead of OnCollisionEnter2D, so none of the
		// collision outcomes apply during the dash.
		gameObject.GetComponent<Collider2D> ().isTrigger = true;
		velx = fastvel * 2;
		vely = 0f;

		// Snaps the player to y = 0 for the dash.
		transform.position = new Vector3 (transform.position.x, 0f, transform.position.z);
		Debug.Log ("Dash Activated");
	}

	public void DeActivateDash() {
		// Restores a solid collider and cruising speed, and snaps y to 0 again.
		gameObject.GetComponent<Collider2D> ().isTrigger = false;
		velx = fastvel;
		vely = 0f;

		transform.position = new Vector3 (transform.position.x, 0f, transform.position.z);
		Debug.Log ("Dash DeActivated");
	}

	public void ActivateGhostMode() {
		// Ghost mode, setcollisionfalse and setcollisiontrue all toggle the same layer pair. The end
		// of the slow period leaves it alone while ghost mode lasts; any other call to
		// setcollisiontrue turns collisions back on for all of them.
		Physics2D.IgnoreLayerCollision(9, 8, true);
		gameObject.GetComponent<Animator> ().Play ("GhostAnim");
		Debug.Log ("Ghost Mode Activated");
	}

	public void DeActivateGhostMode() {
		Physics2D.IgnoreLayerCollision(9, 8, false);
         Debug.Log ("Ghost DeActivated");
	}

	public void setcollisionfalse(){
		GetComponent<Animator>().SetBool("slow",false);
		Physics2D.IgnoreLayerCollision(9,8, true);
	}

	public void setcollisiontrue(){
		Physics2D.IgnoreLayerCollision(9,8, false);
	}

	public void BlinkAnim() {
	}
	
	// Detect collision to lose from obstacles
	void OnCollisionEnter2D(Collision2D coll) {
		// With a shield, either obstacle type only costs the shield, and only the less dangerous
		// one is destroyed; the method returns before any other outcome.
		if (PowerupManager.Instance.isShieldPowerup) {
			if (coll.gameObject.tag == "lessdangerousobstacle" || coll.gameObject.tag == "moredangerousobstacle") {
				SoundManager.Instance.PlaySingleAudioShot(lessDangerObtacle, 1f);
				DeActiveShield();
				if (coll.gameObject.tag == "lessdangerousobstacle") {
					//fast obstacles will be eliminated
					Destroy (coll.gameObject);
				}
				return;
			}
		}

		// The more dangerous obstacle ends the game at once, spawning an effect at each contact
		// point before the player is disabled.
		if (coll.gameObject.tag == "moredangerousobstacle") {
			SoundManager.Instance.PlaySingleAudioShot(deathSound, 0.5f);
			setcollisiontrue();
			foreach (ContactPoint2D hit in coll.contacts) {
				Debug.DrawRay(hit.point, hit.normal, Color.white);
				Instantiate(circletrans,hit.point,Quaternion.identity);
			}
			gameObject.SetActive(false);
			GameManager.Instance.GameOver();
			return;
		}

		if (coll.gameObject.tag == "lessdangerousobstacle") {
            SoundManager.Instance.PlaySingleAudioShot(lessDangerObtacle , 1f);
			//all are revertable
			foreach (ContactPoint2D hit in coll.contacts) {
				Debug.DrawRay(hit.point, hit.normal, Color.white);
				Instantiate(circletrans,hit.point,Quaternion.identity);
			}
			transformplayertoslower ();
			// Destroy is deferred, so the collider is made a trigger first to stop further solid
			// contact in the meantime.
			coll.gameObject.GetComponent<Collider2D> ().isTrigger = true;
			Destroy(coll.gameObject);
		} else if(coll.gameObject.tag!="Powerup"){
			SoundManager.Instance.PlaySingleAudioShot(deathSound, 0.5f);
			foreach (ContactPoint2D hit in coll.contacts) {
				Debug.DrawRay(hit.point, hit.normal, Color.white);
				Instantiate(circletrans,hit.point,Quaternion.identity);
			}
			setcollisiontrue();
			gameObject.SetActive(false);
			GameManager.Instance.GameOver();
		}
	}
	
	void OnTriggerEnter2D(Collider2D other){
		// A ring counts toward the combo only within 0.35 s of the previous trigger. comboWindowEnd is
		// refreshed by every trigger, and a trigger after the window resets the combo. From the
		// 10th chained ring on, each ring adds a diamond.
		if (other.tag.Equals ("Ring") && Time.time < comboWindowEnd) {
			ringCombo++;

			// Diamonds start with the 10th chained ring: ringCombo 10 gives diamonds 1 and "Combo
			// 1x", and ringCombo 12 gives 3.
			if (ringCombo >= 10) {
				// Each combo diamond is added straight to the saved Diamonds total.
				PlayerPrefs.SetInt ("Diamonds", PlayerPrefs.GetInt ("Diamonds") + 1);
				diamonds++;
				CheckComboAchievements (diamonds);
				comboText.text = "Combo " + diamonds + "x";
				// The label grows one point every second diamond and is capped at 65.
				if (diamonds % 2 == 0) {
					comboText.fontSize = comboText.fontSize + 1;
				}

				if (comboText.fontSize >= 65) {
					comboText.fontSize = 65;
				}

				comboText.gameObject.SetActive (true);
				// From the 10th ring on, the ring's collider is switched off so it cannot trigger
				// again.
				other.gameObject.GetComponent<Collider2D> ().enabled = false;
				Debug.Log ("Combo: " + ringCombo);
			}
		} else if (Time.time > comboWindowEnd) {
			comboText.text = string.Empty;
			comboText.fontSize = 30;
			comboText.gameObject.SetActive (false);
			ringCombo = 0;
			diamonds = 0;
		}
		comboWindowEnd = Time.time + comboWindow;

		// A golden ring gives one diamond regardless of the combo, has already refreshed the combo
		// window above, and spawns a +1 pop-up at z = −1.
		if (other.tag.Equals ("GoldenRing")) {
			PlayerPrefs.SetInt ("Diamonds", PlayerPrefs.GetInt ("Diamonds") + 1);

			GameObject diamonPlusObj = Instantiate (diamonPlus, new Vector3 (other.transform.position.x, other.transform.position.y, -1f), Quaternion.identity) as GameObject;
			diamonPlusObj.GetComponent<DiamonPlus> ().isCombo = false;
			diamonPlusObj.GetComponent<DiamonPlus> ().plusDiamonds = 1;

			other.gameObject.GetComponent<Collider2D> ().enabled = false;
		}
	}

	/// <summary>
	/// Receives the diamond count, so achievements are sent when a combo reaches exactly 5, 10, 15
	/// or 20 diamonds.
	/// </summary>
	void CheckComboAchievements(int combo){
		if (combo == 5) {
			TeensySocialManager.getInstance.SubmitAchievementWithName(100, "Combo 5x", true);
		}
		if (combo == 10) {
			TeensySocialManager.getInstance.SubmitAchievementWithName(100, "Combo 10x", true);
		}
		if (combo == 15) {
			TeensySocialManager.getInstance.SubmitAchievementWithName(100, "Combo 15x", true);
		}
		if (combo == 20) {
			TeensySocialManager.getInstance.SubmitAchievementWithName(100, "Combo 20x", true);
		}
	}

	//paused the Game
	private void OnPauseGame() {
	}
	
	//resumes the Game
	private void OnResumeGame() {
	}
}
