using UnityEngine;

public class MoveSpr : MonoBehaviour {
	
	public float speed;
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Moves by speed per frame, not per second, so speed depends on frame rate.
		transform.Translate(0,speed,0);
	}
}
