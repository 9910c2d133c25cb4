using UnityEngine;

/// <summary>
/// Every Unity callback here is empty, so this component does nothing at runtime.
/// </summary>
public class PushNotification : MonoBehaviour {

	// Use this for initialization

	void Awake () {
	
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
