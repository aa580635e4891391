/*
 * Sets isCollision once the Player-tagged object reaches or passes this object's z position;
 * nothing here clears it.
 */
using UnityEngine;

public class ColliderSpawnCheck : MonoBehaviour {

	public bool isCollision = false;
	public GameObject headParent;
	public string nameColliderHit;
	public bool checkByName;
	public bool checkByTag;
	GameObject player;
	public float nextPos;

	public void Update() 
	{
		// The z check starts the frame after the player is found.
		if(player == null)
		{
			player=GameObject.FindGameObjectWithTag("Player");
		}
		else
		{
			if(player.transform.position.z >= transform.position.z)
			{
				isCollision = true;	
			}	
		}

	}

}
