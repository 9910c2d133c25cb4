/*
 * Plays a one-time cutscene. On its first frame it disables the camera Animator, mutes the
 * camera's audio, plays its own sound, restarts its clip and hides the player. When the clip
 * reaches its end frame, it undoes those changes. It also starts IManager's FlashScreen coroutine,
 * clears demoMode, triggers TurboOff, shows an interstitial ad and destroys itself. While it runs,
 * the camera follows targetCamera.
 */
using GAF;
using UnityEngine;
using GAF.Core;
using UnityEngine.UI;


public class Saber : MonoBehaviour
{
	private AudioSource _audio;
	private GAFMovieClip _movieClip;
	private int _stateAnim;
	GameObject player;

	private IManager _iManager;
	GameObject _camera;
    public GameObject targetCamera;

	float _vol01;

	int _volMusic;
	void Start () 
	{
		_audio=GetComponent<AudioSource>();

		_movieClip=GetComponent<GAFMovieClip>();
		_stateAnim=0;
		player=GameObject.FindWithTag("Player");

		_iManager=GameObject.FindWithTag("MainCamera").GetComponent<IManager>();

		_camera=GameObject.FindWithTag("MainCamera");
	}
	
	// Update is called once per frame
	void Update () 
	{
		_volMusic=_iManager._volMusic;
		_audio.volume=_volMusic;

        if(targetCamera!=null)
        {
            // Fixes z at -10 so the camera stays in front of the scene.
            _camera.transform.position=new Vector3(targetCamera.transform.position.x,targetCamera.transform.position.y,-10);
        }

		if(_stateAnim==0)
		{
			// Turned off so its animation does not fight the follow position set above.
			_camera.GetComponent<Animator>().enabled=false;

			if(_audio.isPlaying==false)
			{
				_audio.PlayOneShot(_audio.clip);
			}

			GameObject.FindWithTag("MainCamera").GetComponent<AudioSource>().mute=true;
			// Rewinds to the sequence start so the cutscene always plays from the beginning.
			_movieClip.internalFrameNumber=_movieClip.currentSequence.startFrame;

			_movieClip.play();

			player.SetActive(false);

			_stateAnim=1;
		}

		if(_stateAnim==1)
		{
			if(_movieClip.currentFrameNumber==_movieClip.currentSequence.endFrame)
			{
				_iManager.StartCoroutine("FlashScreen");

				GameObject.FindWithTag("MainCamera").GetComponent<AudioSource>().mute=false;

				player.SetActive(true);
				_movieClip.internalFrameNumber=_movieClip.currentSequence.startFrame;
				_iManager.demoMode=false;

				GameObject.FindWithTag("TurboBar").GetComponent<Animator>().SetTrigger("TurboOff");

				gameObject.SetActive(false);
				_stateAnim=0;
				this._camera.GetComponent<Animator>().enabled=true;

				_iManager.ShowAdsInterstitial();

				Destroy(gameObject);
			}
		}
	}

}
