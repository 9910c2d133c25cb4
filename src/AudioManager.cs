using UnityEngine;

public class AudioManager : MonoBehaviour {

	public AudioSource _audio; 
	public AudioClip _sndKassa;
	public AudioClip _sndFlash;
	public AudioClip _sndBonus;
	public AudioClip _sndClick;	

	private IManager _iManager;	

	void Awake() {		
		// AUDIO SETUP ------------------	
		_audio = GetComponent<AudioSource>();
	}
	
	void Start () {
		// Needs a MainCamera-tagged object carrying IManager; otherwise Update throws every frame.
		_iManager = GameObject.FindWithTag("MainCamera").GetComponent<IManager>();			
	}
	    void Update()
    {
		_audio.volume = _iManager._volSound;		

    }

	public void PlaySndKassa() {
		_audio.Stop(); // STOP IF ANOTHER SOUND IS PLAYING
		_audio.PlayOneShot(_sndKassa, 1.0f);
	}
	public void PlaySndFlash() {
		_audio.Stop(); // STOP IF ANOTHER SOUND IS PLAYING
		_audio.PlayOneShot(_sndFlash, 1.0f);
	}
	public void PlaySndBonus() {
		_audio.Stop(); // STOP IF ANOTHER SOUND IS PLAYING
		_audio.PlayOneShot(_sndBonus, 1.0f);
	}
	public void PlaySndClick() {
		// Unlike the other sounds, a click doesn't stop playback, so it layers over whatever is
		// still playing.
		_audio.PlayOneShot(_sndClick, 1.0f);
	}	
}
