using UnityEngine;

public class Flirt : MonoBehaviour {
	public GameObject insta;
	private GAF.Core.GAFMovieClip _clip;
	bool _insta;
	// Use this for initialization
	void Start () {
		_insta = false;
		_clip = GetComponent<GAF.Core.GAFMovieClip>();
	}
	
	// Update is called once per frame
	void Update () {
		// The 644–660 window still catches the cue if frames are skipped. _insta makes it fire
		// only once.
		if(_clip.currentFrameNumber >= 644 && _clip.currentFrameNumber <= 660 && !_insta){
			gameObject.GetComponent<AudioSource>().Pause();
			insta.SetActive(true);
			_clip.pause();
			_insta = true;
		}
	}
}
