using UnityEngine;

public class DestroyEffect : MonoBehaviour {

	public float time;
	
	// Use this for initialization
	void Start () {
		// The whole object is destroyed time seconds after Start runs.
		Destroy(gameObject, time);
	}
	
}
