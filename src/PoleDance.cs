using UnityEngine;

public class PoleDance : MonoBehaviour {
	GAF.Core.GAFMovieClip _clip;
	public GameObject _light;
	// Use this for initialization
	void Start () {
		_light.SetActive(false);
		_clip = GetComponent<GAF.Core.GAFMovieClip>();
	}
	
	// Update is called once per frame
	void Update () {
		// The light is on only for frames 54 to 737 inclusive.
		if(_clip.currentFrameNumber < 54){
			_light.SetActive(false);
		}
		if(_clip.currentFrameNumber >= 54 && _clip.currentFrameNumber <= 737){
			_light.SetActive(true);
		}
		if(_clip.currentFrameNumber > 737){
			_light.SetActive(false);
		}
	}
}
