/*
 * Slides the object along negative z at 3 units a second while enabled. MoveEnable re-reads the
 * position, so motion continues from wherever the object now is.
 */
using UnityEngine;

public class StrawRoll : MonoBehaviour
{

	int			iMoveEnable;
	Vector3		vCurentPos;


	void Start()
	{
		vCurentPos  =  transform.position;
	}
	
	void Update() 
	{
		if(iMoveEnable == 1)
		{
		    vCurentPos.z      -= Time.deltaTime*3.0f;
			transform.position =  vCurentPos;
		}
	
	}
	
	public void MoveEnable()
	{
	   	vCurentPos         =  transform.position;
		iMoveEnable        = 1;
	}
	
	public void MoveDiable()
	{
		iMoveEnable = 0;
	}
	
	
}
