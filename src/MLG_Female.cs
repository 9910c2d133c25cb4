/*
 * Start hides the player, fires the camera animator's MLG2 trigger, mutes the camera's audio and
 * plays the first clip. The public methods let outside calls switch to the second clip, trigger
 * the background animator and start the two extra sources. StopMlg undoes the setup and removes
 * the object. Update copies the manager's music volume onto all three sources every frame.
 */
using UnityEngine;

public class MLG_Female : MonoBehaviour {
	GameObject  backGround;
	GameObject _camera;
	AudioSource _audio;
	public AudioClip _clip1,_clip2;
	GameObject player;
	public AudioSource _audio2;
	public AudioSource _audio3;
	IManager _iManager;
	int _volMusic;
	// Use this for initialization
	void Start () {
		_audio = GetComponent<AudioSource>();

		backGround = GameObject.FindWithTag("Finish");
		_camera = GameObject.FindWithTag("MainCamera");
		player = GameObject.FindWithTag("Player");

		_iManager = GameObject.FindWithTag("MainCamera").GetComponent<IManager>();

		StartMlg();

	}
	
	// Update is called once per frame
	void Update () {
		_volMusic = _iManager._volMusic;
		_audio.volume = _volMusic;
		_audio2.volume = _volMusic;
		_audio3.volume = _volMusic;
	}

	public void StartMlg(){
		player.SetActive(false);
		_camera.GetComponent<Animator>().SetTrigger("MLG2");
		GameObject.FindWithTag("MainCamera").GetComponent<AudioSource>().mute = true;
		_audio.PlayOneShot(_clip1);
	}

	public void PlaySoundMlg2(){
		// Stopping first keeps clip1 from overlapping clip2.
		_audio.Stop();
		_audio.PlayOneShot(_clip2);
	}

	public void PlayBG(){
		backGround.GetComponent<Animator>().SetTrigger("MLG");
	}
	public void StartSound2(){
		_audio2.Play();
	}

	public void StartSound3(){
		_audio3.Play();
	}

	/// <summary>
	/// Reverses StartMlg by unmuting the camera audio and showing the player again. It also turns
	/// the background effect off and fires TurboOff.
	/// </summary>
	public void StopMlg(){
		_audio.Stop();
		backGround.GetComponent<Animator>().SetTrigger("MLGoff");
		_iManager.StartCoroutine("FlashScreen");
		GameObject.FindWithTag("MainCamera").GetComponent<AudioSource>().mute = false;
		player.SetActive(true);
		_iManager.demoMode = false;
		GameObject.FindWithTag("TurboBar").GetComponent<Animator>().SetTrigger("TurboOff");
		Destroy(gameObject);
		gameObject.SetActive(false);
		_iManager.ShowAdsInterstitial();
	}

}
