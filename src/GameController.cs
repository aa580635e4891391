using UnityEngine;

/// <summary>
/// Holds the player's character models and shows the one the profile has chosen.
/// </summary>
public class GameController : MonoBehaviour {

	public static GameController instace;

	public GameObject[] m_Characters;		//one model per character, in character order

	void Awake()
	{
		instace = this;
	}

	void Start()
	{
		RelodPlayer();
	}

	public void RelodPlayer()
	{
		for (int i = 0; i < m_Characters.Length; i++)
		{
			m_Characters[i].SetActive(i == ProFile.str_PlayerData.iCurentCharacters);
		}
	}
}
