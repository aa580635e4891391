using UnityEngine;
using System.Collections;

/// <summary>
/// State of the current run: speed, distance, score, coins and life, and the game over, continue
/// and restart that end or resume it.
/// </summary>
public class GameAttribute : MonoBehaviour {

	public static GameAttribute gameAttribute;

	public float starterSpeed = 7.0f;		//speed at the start of a run
	public float speedAdd = 0.1f;			//speed gained per second of running
	public float speedMax = 18.0f;			//top speed
	public float speedLimit = 12.0f;		//top speed while the speed limit option is on
	public int starterLife = 1;				//life at the start of a run
	public float deleyDetectTime = 2.0f;	//grace time after a continue
	public GameObject m_ContinuePanel;		//panel with NGUI_UseKey, opened at game over
	public GameObject m_Camera;				//camera shaken on a hit

	[HideInInspector] public float speed;
	[HideInInspector] public bool isPlaying;
	[HideInInspector] public bool pause;
	[HideInInspector] public bool deleyDetect;
	[HideInInspector] public bool ageless;
	[HideInInspector] public int coin;
	[HideInInspector] public int life;
	[HideInInspector] public float distance;
	[HideInInspector] public float Curent_distance;
	[HideInInspector] public int iScores;
	[HideInInspector] public int multiplyCoinsValue;
	[HideInInspector] public int multiplyScoresValue;
	[HideInInspector] public int iUpdateHut;
	[HideInInspector] public int iUpdateMarket;
	[HideInInspector] public int iNewSpeed;
	[HideInInspector] public int iZeroRezultData;

	private bool isShakeCamera;

	void Awake()
	{
		gameAttribute = this;
		speed = starterSpeed;
		life = starterLife;
		multiplyCoinsValue = 1;
		multiplyScoresValue = 1;
	}

	void Update()
	{
		if (isPlaying && !pause)
		{
			// The speed limit option lowers the top speed; speed never grows past it.
			float fTopSpeed = speedMax;
			if (ProFile.str_PlayerData.iUseSpeedLimit > 0)
			{
				fTopSpeed = speedLimit;
			}
			if (speed < fTopSpeed)
			{
				speed += speedAdd * Time.deltaTime;
				if (speed > fTopSpeed)
				{
					speed = fTopSpeed;
				}
			}

			distance += speed * Time.deltaTime;

			if (life <= 0)
			{
				GameOver();
			}
		}
	}

	/// <summary>
	/// The run stops, the player falls, the father catches him and the continue panel opens.
	/// </summary>
	void GameOver()
	{
		isPlaying = false;
		Controller.instace.SetDead();
		InhabitantsManager.instace.SetDaddyState(enumDaddyState.DADDY_SET_CAPTURE);
		NGUITools.SetActive(m_ContinuePanel, true);
	}

	/// <summary>
	/// Goes on from where the run stopped: the items just ahead are cleared, life is back, the
	/// father stops following and the player is not hit for a short grace time.
	/// </summary>
	public void ResetInCurentPosition()
	{
		EnvironManager.instace.ResetInCurentPosition();
		life = starterLife;
		InhabitantsManager.instace.SetDaddyState(enumDaddyState.DADDY_IDLE);
		StartCoroutine(DeleyDetect());
	}

	IEnumerator DeleyDetect()
	{
		deleyDetect = true;
		yield return new WaitForSeconds(deleyDetectTime);
		deleyDetect = false;
	}

	/// <summary>
	/// Everything back to the start of a run, before a new run or the menu.
	/// </summary>
	public void Reset()
	{
		distance = 0f;
		Curent_distance = 0f;
		coin = 0;
		iScores = 0;
		iNewSpeed = 0;
		multiplyCoinsValue = 1;
		multiplyScoresValue = 1;
		speed = starterSpeed;
		life = starterLife;
		isPlaying = false;
		pause = false;
		deleyDetect = false;

		Controller.instace.Reset();
		EnvironManager.instace.ResetInStartPosition();
		InhabitantsManager.instace.ResetInhabitantsPoz();
	}

	public void SaveGameAttribute()
	{
		ProFile.SaveCurentPlayer();
		ProFile.SaveProFile();
	}

	public void ActiveShakeCamera()
	{
		if (!isShakeCamera)
		{
			StartCoroutine(ShakeCamera());
		}
	}

	IEnumerator ShakeCamera()
	{
		isShakeCamera = true;
		Vector3 vCameraPoz = m_Camera.transform.localPosition;
		float fShakeTime = 0.3f;
		while (fShakeTime > 0f)
		{
			m_Camera.transform.localPosition = vCameraPoz + new Vector3(Random.Range(-0.1f, 0.1f), Random.Range(-0.1f, 0.1f), 0f);
			fShakeTime -= Time.deltaTime;
			yield return 0;
		}
		m_Camera.transform.localPosition = vCameraPoz;
		isShakeCamera = false;
	}
}
