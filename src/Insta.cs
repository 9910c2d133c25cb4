/*
 * Each frame it copies the manager's sound volume onto this audio source and writes an increasing
 * counter into a TextMesh. PlayStick swaps this audio for the stick object's clip and sound.
 */
using UnityEngine;

public class Insta : MonoBehaviour {
	public GameObject _text3d;
	public GameObject stick;
	private int _timer01;
	IManager _iManager;
	AudioSource _audio;
	// Use this for initialization
	void Start () {
		_audio = GetComponent<AudioSource>();
		_iManager = GameObject.FindWithTag("MainCamera").GetComponent<IManager>();
	}
	
	// Update is called once per frame
	void Update () {
		_audio.volume = _iManager._volSound;
	
		// Counts Update calls, not seconds, so the rate at which it rises follows the frame rate.
		_timer01++;
		_text3d.GetComponent<TextMesh>().text = "" +_timer01;
	}

	public void PlayStick(){
		_audio.Stop();
		stick.GetComponent<GAF.Core.GAFMovieClip>().play();
		stick.GetComponent<AudioSource>().Play();
	}
}
