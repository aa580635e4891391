/*
 * Pulses and spins the object. Its x and y scale swing between fStartSize and fEndSize at
 * fScaleFactor units per second, starting midway, while z stays 1. It also turns about its forward
 * axis at 10 degrees per second.
 */
using UnityEngine;

public class Bonus_Shine : MonoBehaviour {

	public int iDirectTriger;
	public float fStartSize = 1.0f;
	public float fEndSize = 1.0f;
	public float fCurentSize = 1.0f;
	public float fScaleFactor = 1.0f;
	private Vector3 ScaleVector;

	private float RotateDirect = 1.0f;

	// Use this for initialization
	void Start () {

		ScaleVector = new Vector3(0, 0, 0);

		// For example, a start size of 1 and an end size of 2 give a starting size of 1.5.
		fCurentSize = fStartSize + (fEndSize -fStartSize)/2.0f;
		ScaleVector.x = fCurentSize;
		ScaleVector.y = fCurentSize;
		ScaleVector.z = 1.0f;
		transform.localScale = ScaleVector;

		// The spin direction is fixed here from the initial iDirectTriger; later flips of that
		// field change only the scaling.
		if(0 == iDirectTriger)
		{
			RotateDirect = 10;
		}
		else
		{
			RotateDirect = -10;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		if( 0 == iDirectTriger)
		{
			fCurentSize += Time.deltaTime * fScaleFactor;
			if( fCurentSize > fEndSize)
			{
				// The flip happens only after the bound is passed, so the size can overshoot it by
				// one frame's step.
				iDirectTriger = 1;
			}
		}
		else
		{
			fCurentSize -= Time.deltaTime * fScaleFactor;
			if( fCurentSize < fStartSize )
			{
				iDirectTriger = 0;
			}
		}

		ScaleVector.x = fCurentSize;
		ScaleVector.y = fCurentSize;
		transform.localScale = ScaleVector;
		transform.Rotate(Vector3.forward * Time.deltaTime * RotateDirect);
	}
}
