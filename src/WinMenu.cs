/*
 * Drives the sound and music toggle buttons. Start reads both flags from PlayerPrefs, where 1
 * means on and a missing key also means on. It pushes the saved values into IManager's volumes,
 * or, when the main camera has no IManager, straight into the Respawn and MainCamera AudioSources,
 * and then sets the button sprites. Each toggle flips its flag, applies volume 1 or 0 through the
 * same two routes, swaps the sprite and saves 1 or 0. Update silences this object's own click
 * source whenever sound is off.
 */
using UnityEngine;
using UnityEngine.UI;
public class WinMenu : MonoBehaviour {
	private AudioSource _audio;
	public AudioClip _click;
	public Sprite _spSound,_spNoSound,_spMusic,_spNoMusic;
	public GameObject btnSound,btnMusic;
	
	bool _sound,_music;
	IManager _iManager;
	// Use this for initialization
	void Start () {
		_iManager = GameObject.FindWithTag("MainCamera").GetComponent<IManager>();


		_audio = GetComponent<AudioSource>();
		_sound = true;
		_music = true;

		if(PlayerPrefs.HasKey("_sound")){
			// The toggles store only 0 or 1, so comparing to 1 restores the flag.
			_sound = PlayerPrefs.GetInt("_sound") == 1; 
		}
		if(PlayerPrefs.HasKey("_music")){ 
			_music = PlayerPrefs.GetInt("_music") == 1;
		}

		// Chooses between the two volume routes. With no IManager, the saved values go straight
		// onto the tagged audio sources.
		if(_iManager != null){
		if(PlayerPrefs.HasKey("_music")){

			// The stored 0 or 1 doubles as the volume, so it maps directly to silent or full.
			_iManager._volMusic = PlayerPrefs.GetInt("_music");
		}
		
		if(PlayerPrefs.HasKey("_sound")){
			_iManager._volSound = PlayerPrefs.GetInt("_sound");

		}
		}else{
			if(PlayerPrefs.HasKey("_music")){
				GameObject.FindWithTag("Respawn").GetComponent<AudioSource>().volume = PlayerPrefs.GetInt("_music");
			}
			if(PlayerPrefs.HasKey("_sound")){
				GameObject.FindWithTag("MainCamera").GetComponent<AudioSource>().volume = PlayerPrefs.GetInt("_sound");
			}
		}

		if(_music){
			btnMusic.GetComponent<Image>().sprite = _spMusic;
		}else{
			btnMusic.GetComponent<Image>().sprite = _spNoMusic;
		}

		if(_sound){
			btnSound.GetComponent<Image>().sprite = _spSound;
		}else{
			btnSound.GetComponent<Image>().sprite = _spNoSound;
		}

	}
	
	// Update is called once per frame
	void Update () {
		// The click source follows the sound flag every frame, so turning sound off also silences
		// PlaySndClick.
		_audio.volume = _sound?1:0;
	}
	public void ClearSave(){
		PlaySndClick();
		// DeleteAll removes every key, not just these two, so on the next Start both toggles fall
		// back to on.
		PlayerPrefs.DeleteAll();
	}

	public void OpenSite(string urlSite){
		PlaySndClick();
		Application.OpenURL(urlSite);
	}

	public void NoSound(){
		_sound = !_sound;
		if(_iManager != null){
		if(_sound){
			btnSound.GetComponent<Image>().sprite = _spSound;
			_iManager._volSound = 1;
			// The click plays only when sound is turned back on.
			PlaySndClick();
		}else{
			btnSound.GetComponent<Image>().sprite = _spNoSound;
			_iManager._volSound = 0;
		}
		}
		if(_iManager == null){
			if(_sound){
				btnSound.GetComponent<Image>().sprite = _spSound;
				GameObject.FindWithTag("MainCamera").GetComponent<AudioSource>().volume = 1;
				PlaySndClick();
			}else{
				btnSound.GetComponent<Image>().sprite = _spNoSound;
				GameObject.FindWithTag("MainCamera").GetComponent<AudioSource>().volume = 0;
			}
		}
		// Saved after either route, so the choice persists whether or not an IManager exists.
		PlayerPrefs.SetInt("_sound",_sound?1:0);
	}

	public void NoMusic(){
		_music = !_music;
		if(_iManager != null){
		if(_music){
			btnMusic.GetComponent<Image>().sprite = _spMusic;
			_iManager._volMusic = 1;
		}else{
			btnMusic.GetComponent<Image>().sprite = _spNoMusic;
			_iManager._volMusic = 0;
		}
		}
		if(_iManager == null){
			if(_music){
				btnMusic.GetComponent<Image>().sprite = _spMusic;

				GameObject.FindWithTag("Respawn").GetComponent<AudioSource>().volume = 1;
				// Only the route without an IManager plays a click when music is turned on.
				PlaySndClick();
			}else{
				btnMusic.GetComponent<Image>().sprite = _spNoMusic;
				GameObject.FindWithTag("Respawn").GetComponent<AudioSource>().volume = 0;
			}
		}
		PlayerPrefs.SetInt("_music",_music?1:0);
	}
   
	public void UpdateSprite(){

	}

	public void PlaySndClick(){
		_audio.PlayOneShot(_click);
	}
}
