using UnityEngine;

/// <summary>
/// The player: runs forward during a run, changes lane, jumps and rolls on the arrow keys, takes
/// the items it touches and holds the power-ups with their timers.
/// </summary>
public class Controller : MonoBehaviour {

	public static Controller instace;

	public float jumpValue = 8.0f;			//upward speed of a jump
	public float gravity = 20.0f;
	public float laneSpeed = 12.0f;			//sideways speed of a lane change
	public GameObject m_MagnetTrigger;		//child with the Magnet script, active while the magnet is on

	[HideInInspector] public bool isRoll;
	[HideInInspector] public bool isMagnet;
	[HideInInspector] public bool isDoubleJump;
	[HideInInspector] public bool isCoins2xMultiply;
	[HideInInspector] public bool isScores2xMultiply;
	[HideInInspector] public float timeSprint;
	[HideInInspector] public float timeMagnet;
	[HideInInspector] public float timeJump;
	[HideInInspector] public CharacterController characterController;

	private AnimationManager animationManager;
	private Vector3 vStartPosition;
	private float fTimeCoinsMultiply;
	private float fTimeScoresMultiply;
	private float fSprintSpeed;
	private float fVerticalSpeed;
	private int iCurentLine = 1;			// lanes 0, 1 and 2 are at x = -2, 0 and 2
	private int iJumpCount;

	void Awake()
	{
		// The last Controller to awake becomes instace. Program also reads it to tell whether the
		// level is loaded.
		instace = this;
		characterController = GetComponent<CharacterController>();
		animationManager = GetComponent<AnimationManager>();
		vStartPosition = transform.position;
		// The magnet stays off until Magnet() is called. m_MagnetTrigger must be assigned, or
		// Awake fails here.
		m_MagnetTrigger.SetActive(false);
	}

	void Update()
	{
		// Input, power-up timers and movement all freeze while paused or not playing.
		if (GameAttribute.gameAttribute.isPlaying && !GameAttribute.gameAttribute.pause)
		{
			KeyControl();
			CountBonusTime();
			MovePlayer();
		}
	}

	void KeyControl()
	{
		// Lanes stay within 0 to 2. A lane change in the air still moves the player; only the turn
		// animation needs the ground.
		if (Input.GetKeyDown(KeyCode.LeftArrow) && iCurentLine > 0)
		{
			iCurentLine--;
			if (characterController.isGrounded)
			{
				animationManager.animationState = animationManager.TurnLeft;
			}
		}
		if (Input.GetKeyDown(KeyCode.RightArrow) && iCurentLine < 2)
		{
			iCurentLine++;
			if (characterController.isGrounded)
			{
				animationManager.animationState = animationManager.TurnRight;
			}
		}
		if (Input.GetKeyDown(KeyCode.UpArrow))
		{
			if (characterController.isGrounded)
			{
				fVerticalSpeed = jumpValue;
				iJumpCount = 1;
				animationManager.animationState = animationManager.Jump;
				SoundManager.instance.PlaySound(enumSoundType.SOUND_JUMP);
			}
			else if (isDoubleJump && iJumpCount == 1)
			{
				fVerticalSpeed = jumpValue;
				iJumpCount = 2;
				animationManager.animationState = animationManager.JumpSecond;
				SoundManager.instance.PlaySound(enumSoundType.SOUND_DOUBLE_JAMP);
			}
		}
		// Rolling is allowed only on the ground.
		if (Input.GetKeyDown(KeyCode.DownArrow) && characterController.isGrounded)
		{
			animationManager.animationState = animationManager.Roll;
			SoundManager.instance.PlaySound(enumSoundType.SOUND_SLIDE);
		}
	}

	void MovePlayer()
	{
		float fSpeed = GameAttribute.gameAttribute.speed;
		// While a sprint runs, its speed replaces the game speed.
		if (timeSprint > 0.0f)
		{
			fSpeed = fSprintSpeed;
		}

		// Moves toward the lane's x = -2 + 2*lane, by at most laneSpeed*dt per frame. For example,
		// from x 0 to lane 2 with dt 0.02 the step is capped at 0.24, so the move takes 9 frames.
		float fStepX = -2.0f + 2.0f * iCurentLine - transform.position.x;
		float fMaxStepX = laneSpeed * Time.deltaTime;
		if (fStepX > fMaxStepX)
		{
			fStepX = fMaxStepX;
		}
		if (fStepX < -fMaxStepX)
		{
			fStepX = -fMaxStepX;
		}

		// On the ground, downward speed is cleared so the fall speed does not build up. Gravity
		// below then adds a small downward push each frame. A jump's upward speed is kept.
		if (characterController.isGrounded && fVerticalSpeed < 0.0f)
		{
			fVerticalSpeed = 0.0f;
		}
		fVerticalSpeed -= gravity * Time.deltaTime;

		characterController.Move(new Vector3(fStepX, fVerticalSpeed * Time.deltaTime, fSpeed * Time.deltaTime));
		// Checked after the move, so the jump count resets only on landing.
		if (characterController.isGrounded)
		{
			iJumpCount = 0;
		}
	}

	/// <summary>
	/// Each power-up runs out when its time reaches 0; the HUD bars and labels follow.
	/// </summary>
	void CountBonusTime()
	{
		// KeyControl runs before this, so a double jump in the frame its timer runs out still
		// works.
		if (TimeOut(ref timeSprint))
		{
			GameBarManager.instance.CheckAditionalSet(enumGameBar.BAR_NONE);
		}
		if (TimeOut(ref timeMagnet))
		{
			isMagnet = false;
			m_MagnetTrigger.SetActive(false);
			GameBarManager.instance.CheckAditionalSet(enumGameBar.BAR_NONE);
		}
		if (TimeOut(ref timeJump))
		{
			isDoubleJump = false;
			GameBarManager.instance.CheckAditionalSet(enumGameBar.BAR_NONE);
		}
		if (TimeOut(ref fTimeCoinsMultiply))
		{
			isCoins2xMultiply = false;
			GameAttribute.gameAttribute.multiplyCoinsValue = 1;
			GameBarManager.instance.CheckAditionalSet(enumGameBar.BAR_NONE);
		}
		if (TimeOut(ref fTimeScoresMultiply))
		{
			isScores2xMultiply = false;
			GameAttribute.gameAttribute.multiplyScoresValue = 1;
			GameBarManager.instance.CheckAditionalSet(enumGameBar.BAR_NONE);
		}
	}

	/// <summary>
	/// Counts a running timer down; true in the frame it runs out.
	/// </summary>
	bool TimeOut(ref float fTime)
	{
		// 0 means the timer is not running; such a timer never reports running out.
		if (fTime <= 0.0f)
		{
			return false;
		}
		fTime -= Time.deltaTime;
		// Overshoot is clamped to 0. For example, 0.01 left with dt 0.02 gives true and 0, never a
		// negative time.
		if (fTime <= 0.0f)
		{
			fTime = 0.0f;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Takes the item that the player touches; a coin that the magnet pulls in is counted when it
	/// arrives, not here.
	/// </summary>
	void OnTriggerEnter(Collider col)
	{
		// A coin being pulled in by the magnet is skipped here and counted when it arrives.
		if (col.tag == "Items" && !col.GetComponent<Items>().useAbsorb)
		{
			col.GetComponent<Items>().GetItem();
		}
	}

	public void JumpDouble(float fTime)
	{
		isDoubleJump = true;
		// A second pickup restarts the timer at fTime rather than adding to what is left.
		timeJump = fTime;
		GameBarManager.instance.CheckAditionalSet(enumGameBar.BAR_DOUBLE_JUMP);
	}

	public void Sprint(float fSpeed, float fTime)
	{
		fSprintSpeed = fSpeed;
		timeSprint = fTime;
		GameBarManager.instance.CheckAditionalSet(enumGameBar.BAR_NONE);
	}

	public void Magnet(float fTime)
	{
		isMagnet = true;
		timeMagnet = fTime;
		m_MagnetTrigger.SetActive(true);
		GameBarManager.instance.CheckAditionalSet(enumGameBar.BAR_MAGNET);
	}

	public void ScoresMultiply(float fTime)
	{
		isScores2xMultiply = true;
		fTimeScoresMultiply = fTime;
		GameBarManager.instance.CheckAditionalSet(enumGameBar.BAR_NONE);
	}

	public void CoinMultiply(float fTime)
	{
		isCoins2xMultiply = true;
		fTimeCoinsMultiply = fTime;
		GameBarManager.instance.CheckAditionalSet(enumGameBar.BAR_NONE);
	}

	/// <summary>
	/// The startled look when the father reaches the player.
	/// </summary>
	public void SetGameStart()
	{
		animationManager.animationState = animationManager.GameStart;
	}

	public void SetRun()
	{
		animationManager.animationState = animationManager.Run;
	}

	public void SetDead()
	{
		animationManager.animationState = animationManager.Dead;
	}

	/// <summary>
	/// Back at the start place, idle, with no power-up.
	/// </summary>
	public void Reset()
	{
		// Every timer is cleared along with its flag, so no power-up expiry fires after a restart.
		transform.position = vStartPosition;
		iCurentLine = 1;
		iJumpCount = 0;
		fVerticalSpeed = 0.0f;
		isRoll = false;
		isMagnet = false;
		isDoubleJump = false;
		isCoins2xMultiply = false;
		isScores2xMultiply = false;
		timeSprint = 0.0f;
		timeMagnet = 0.0f;
		timeJump = 0.0f;
		fTimeCoinsMultiply = 0.0f;
		fTimeScoresMultiply = 0.0f;
		m_MagnetTrigger.SetActive(false);
		GameBarManager.instance.CheckAditionalSet(enumGameBar.BAR_NONE);
		animationManager.animationState = animationManager.Idle;
	}
}
