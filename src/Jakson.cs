/*
 * Plays a one-shot performance through the GAF sequences Intro, Main, Loop, Main and End, moving
 * on each time the current sequence reaches its end frame. While it runs, the player is hidden and
 * the camera's audio is muted. When End finishes, it restores both, starts FlashScreen, clears
 * demoMode, fires TurboOff, destroys itself and asks for an interstitial. A light object is shown
 * from frame 225 on and slides along x during two frame windows of Main.
 */
using UnityEngine;


	public class Jakson : MonoBehaviour {
		[SerializeField] private GameObject _light;
		AudioSource _audio;
		GAF.Core.GAFMovieClip _movieClip;
		int _stateAnim;
		GameObject player;
		float _posX;
		public float speedLight;
		IManager _iManager;
		int _volMusic;
		float _vol01;
		// Use this for initialization
		void Start () {
			_audio = GetComponent<AudioSource>();
			_movieClip = GetComponent<GAF.Core.GAFMovieClip>();
			_stateAnim = 0;
			player = GameObject.FindWithTag("Player");
			_iManager = GameObject.FindWithTag("MainCamera").GetComponent<IManager>();
		}
		
		// Update is called once per frame
		void Update () {
			_volMusic = _iManager._volMusic;
			_audio.volume = _volMusic;
		// This check runs every frame, so it decides the light's visibility and overrides the
		// one-off activation in state 0.
		if(_movieClip.currentFrameNumber >= 225){
				_light.SetActive(true);
			}else{
				_light.SetActive(false);
			}

			if(_movieClip.currentSequence.name == "Main"){
			if(_movieClip.currentFrameNumber >704 && _movieClip.currentFrameNumber < 744){
				// Eases from near 0 to -1.6 across frames 705–743. Example: frame 724 gives
				// (744-724)/40 = 0.5, so 1-0.5 = 0.5 and x = -0.8.
				_posX = -1.6f * (1-(744 - _movieClip.currentFrameNumber)/40.0f);
			}else if(_movieClip.currentFrameNumber > 754 && _movieClip.currentFrameNumber < 806){
				// Eases back from about -1.57 at frame 755 toward 0 at frame 805. Outside both
				// windows, _posX keeps its last value.
				_posX = -1.6f * ((806 - _movieClip.currentFrameNumber)/52.0f);
			}else{

			}
			}
			_light.transform.position = new Vector3(_posX,_light.transform.position.y,_light.transform.position.z);


			// These steps repeat on every state-0 frame. The isPlaying check stops PlayOneShot
			// from stacking a new copy each frame.
			if(_stateAnim == 0){
				GameObject.FindWithTag("MainCamera").GetComponent<AudioSource>().mute = true;
				_movieClip.setSequence("Intro",true);
				if(!_audio.isPlaying){
					_audio.PlayOneShot(_audio.clip);
				}
				player.SetActive(false);
				if(_movieClip.currentFrameNumber == _movieClip.currentSequence.endFrame && _movieClip.currentSequence.name == "Intro"){
					_movieClip.setSequence("Main",true);
					_stateAnim = 1;
				}
				if(_movieClip.currentFrameNumber == 225){
					_light.SetActive(true);
				}
			}
			// Main is played twice: state 1 leads from Main into Loop, state 2 from Loop back into
			// Main, and state 3 from Main into End.
			if(_stateAnim == 1){
				if(_movieClip.currentFrameNumber == _movieClip.currentSequence.endFrame && _movieClip.currentSequence.name == "Main"){
					_movieClip.setSequence("Loop",true);
					_stateAnim = 2;
				}
			}
			if(_stateAnim == 2){
				if(_movieClip.currentFrameNumber == _movieClip.currentSequence.endFrame && _movieClip.currentSequence.name == "Loop"){
					_movieClip.setSequence("Main",true);
					_stateAnim = 3;
				}
			}
			if(_stateAnim == 3){
				if(_movieClip.currentFrameNumber == _movieClip.currentSequence.endFrame && _movieClip.currentSequence.name == "Main"){
					_movieClip.setSequence("End",true);
					_stateAnim = 4;
				}
			}
			if(_stateAnim == 4){
				if(_movieClip.currentSequence.name == "End" && _movieClip.currentFrameNumber == _movieClip.currentSequence.endFrame){
					_light.SetActive(false);
					_iManager.StartCoroutine("FlashScreen");
					GameObject.FindWithTag("MainCamera").GetComponent<AudioSource>().mute = false;
					player.SetActive(true);
					_stateAnim= 0;
					_iManager.demoMode = false;
					GameObject.FindWithTag("TurboBar").GetComponent<Animator>().SetTrigger("TurboOff");
					Destroy(this.gameObject);
					gameObject.SetActive(false);
				_iManager.ShowAdsInterstitial();
				}
			}

		}
	}
