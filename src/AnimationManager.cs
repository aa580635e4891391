/*
 * Drives the character's legacy Animation component as a state machine held in a delegate. Update
 * calls whatever method animationState points to on every frame, starting with Idle. Each state
 * method plays its clip and, once that clip's normalized time passes 0.95, assigns the next state,
 * usually Run. Run scales its playback to the current game speed, Roll keeps the Controller's
 * isRoll flag in step with its clip, and JumpLoop returns to Run once the character controller is
 * grounded.
 */
using UnityEngine;

[RequireComponent(typeof(Controller))]
public class AnimationManager : MonoBehaviour {

	public AnimationSet run;
	public AnimationSet turnLeft;
	public AnimationSet turnRight;
	public AnimationSet jumpUp;
	public AnimationSet jumpLoop;
	public AnimationSet jumpDown;
	public AnimationSet roll;
	public AnimationSet dead;
	public AnimationSet idle;
	public AnimationSet gameStart;

	/// <summary>
	/// Public, so other components switch states by assigning a method here; a null value stops all
	/// state updates.
	/// </summary>
	public AnimationHandle animationState;

	private Controller controller;

	private float speed_Run;
	/// <summary>
	/// Game speed captured at Start and used as the baseline for Run's playback rate.
	/// </summary>
	private float default_Speed_Run;

	/// <summary>
	/// Set to 1 by Jump so that landing in JumpLoop plays one step sound; JumpSecond does not set
	/// it.
	/// </summary>
	private int iStepTriger;

	void Start()
	{
		controller = GetComponent<Controller>();
		default_Speed_Run = GameAttribute.gameAttribute.speed;
		animationState = Idle;
		iStepTriger = 0;
	}

	void Update() {

		if( null != animationState )
		{
			animationState();
		}

	} 


	public void Run()
	{
		// Runs on every frame while in the Run state, so it keeps clearing the roll flag.
		Controller.instace.isRoll = false;
		animation.Play (run.animation.name);
		// For example, a baseline speed of 10, a current speed of 15 and a speedAnimation of 1
		// give a playback rate of 1.5.
		speed_Run = (GameAttribute.gameAttribute.speed/default_Speed_Run) * run.speedAnimation;
		animation[run.animation.name].speed = speed_Run;
	}

	public void Jump()
	{
		animation.Play(jumpUp.animation.name);
		iStepTriger = 1;
		if(animation[jumpUp.animation.name].normalizedTime > 0.95f)
		{
			animationState = JumpLoop;
		}
	}

	public void JumpSecond()
	{
		animation.Play(roll.animation.name);
		if(animation[roll.animation.name].normalizedTime > 0.95f)
		{
			animationState = JumpLoop;
		}
	}



	public void JumpLoop()
	{
		animation.CrossFade(jumpLoop.animation.name);
		// The state stays in the loop clip until the character controller reports ground contact.
		if(controller.characterController.isGrounded == true)
		{
			animationState = Run;
			if(iStepTriger == 1)
			{
				SoundManager.instance.PlaySound(enumSoundType.SOUND_STEP_01);
				iStepTriger = 0;
			}
		}
	}

	public void JumpDown()
	{
		animation.Play(jumpDown.animation.name);
		if(animation[jumpDown.animation.name].normalizedTime > 0.95f)
		{
			animationState = Run;
		}
	}

	public void TurnLeft()
	{
		animation.Play(turnLeft.animation.name);
		animation[turnLeft.animation.name].speed = turnLeft.speedAnimation;
		if(animation[turnLeft.animation.name].normalizedTime > 0.95f)
		{
			animationState = Run;
		}
	}

	public void TurnRight()
	{
		animation.Play(turnRight.animation.name);
		animation[turnRight.animation.name].speed = turnRight.speedAnimation;
		if(animation[turnRight.animation.name].normalizedTime > 0.95f)
		{
			animationState = Run;
		}
	}

	public void Roll()
	{
		animation.Play(roll.animation.name);
		animation[roll.animation.name].speed = roll.speedAnimation;
		// Until the clip is 95% done, isRoll stays true on every frame.
		if(animation[roll.animation.name].normalizedTime > 0.95f)
		{
			controller.isRoll = false;
			animationState = Run;
		}
		else
		{
			controller.isRoll = true;
		}
	}

	public void Dead()
	{
		animation.Play(dead.animation.name);
		animation[dead.animation.name].speed = dead.speedAnimation;
		if(animation[dead.animation.name].normalizedTime > 0.95f)
		{

		}
	}
	
	public void Idle()
	{
		animation.Play(idle.animation.name);
	}

	public void GameStart()
	{
		animation.Play(gameStart.animation.name);
		animation[gameStart.animation.name].speed = gameStart.speedAnimation;
		if(animation[gameStart.animation.name].normalizedTime > 0.95f)
		{
			animationState = Run;
		}
	}

	[System.Serializable]
	public class AnimationSet
	{
		public AnimationClip animation;
		public float speedAnimation = 1f;
	}

	public delegate void AnimationHandle();
}
