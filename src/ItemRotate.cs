using UnityEngine;

/// <summary>
/// Turns a coin or bonus about its upright axis once PlayCoin is called; Reset stops it and puts
/// back the rotation it started with.
/// </summary>
public class ItemRotate : MonoBehaviour {

	public float rotateSpeed = 180.0f;		//degrees per second

	private Quaternion qStartRotation;
	private bool isRotate;

	void Awake()
	{
		qStartRotation = transform.rotation;
	}

	void Update()
	{
		if (isRotate)
		{
			transform.Rotate(new Vector3(0.0f, rotateSpeed * Time.deltaTime, 0.0f));
		}
	}

	public void PlayCoin()
	{
		isRotate = true;
	}

	public void Reset()
	{
		isRotate = false;
		transform.rotation = qStartRotation;
	}
}
