using UnityEngine;
using UnityEngine.UI;

public class Scroll : MonoBehaviour {
	public GameObject female; // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Copies the slider value to female's x each frame, so the slider range is in world units.
		female.transform.position = new Vector3(gameObject.GetComponent<Slider>().value,female.transform.position.y,female.transform.position.z);
	}
}
