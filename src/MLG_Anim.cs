/*
 * Drives a one-off full-screen effect. StartMlg hides the player, mutes the main camera's audio,
 * shows the obey and crack objects and plays the first clip. The other public methods show further
 * animations and sounds. StopMlg undoes all of it and destroys this object. Music volume and the
 * demoMode flag come from the IManager on the main camera.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Soomla.Store;

public class MLG_Anim : MonoBehaviour {

	[SerializeField]
	private GameObject animExplode;
	[SerializeField]
	private GameObject animDed;

	private GameObject backGround;

	private GameObject _camera;
	private AudioSource _audio;
	public AudioClip _clip1;
	public AudioClip _clip2;

	private GameObject player;

	private IManager _iManager;

	public GameObject _obey;
	public GameObject _glass;
	public GameObject _crack;
	public GameObject[] _obey2;
	public GameObject _glass2;
	public GameObject[] _crack2;
	
	private int _hideCount;

	private int _volMusic;

	// Use this for initialization
	void Start () {
		_audio = GetComponent<AudioSource>();

		backGround = GameObject.FindGameObjectWithTag("Finish");

		_camera = GameObject.FindGameObjectWithTag("MainCamera");

		player = GameObject.FindGameObjectWithTag("Player");

		// This IManager supplies the music volume every frame and owns the demoMode flag that
		// StopMlg clears.
		_iManager = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<IManager>();

	}

	// Update is called once per frame
	void Update () {

		_volMusic = _iManager._volMusic;

		// The volume is copied every frame, so a change in the IManager takes effect on the next
		// frame.
		_audio.volume = _volMusic;

	}

	public void StartMlg(){

		// HideGlass toggles rather than hides, so each glass object ends up in the opposite state
		// to the one it had before this call.
		HideGlass ();
		// _obey2 must hold at least five elements; only the first five are hidden here, while
		// HideObeyAndCrack shows every element.
		_obey2[0].SetActive(false);
		_obey2[1].SetActive(false);
		_obey2[2].SetActive(false);
		_obey2[3].SetActive(false);
		_obey2[4].SetActive(false);
		_obey.SetActive (true);
		_crack.SetActive (true);
		player.SetActive (false);
		_camera.GetComponent<Animator>().SetTrigger("MLG");
		GameObject.FindGameObjectWithTag("MainCamera").GetComponent<AudioSource>().mute = true;
		_audio.PlayOneShot(_clip1);
		
	}

	public void StopMlg(){

		animDed.GetComponent<Animator>().StopPlayback();
		animDed.SetActive(false);

		animExplode.GetComponent<Animator>().StopPlayback();
		animExplode.SetActive(false);

		_audio.Stop();

		backGround.GetComponent<Animator>().SetTrigger("MLGoff");
		// StartCoroutine runs the flash on the IManager rather than on this object, which is
		// destroyed below.
		_iManager.StartCoroutine("FlashScreen");

		GameObject.FindGameObjectWithTag("MainCamera").GetComponent<AudioSource>().mute = false;

		player.SetActive(true);

		// Clearing demoMode reopens PlayAnim's StartSaber, StartJakson, StartMatrix and DownHand,
		// which do nothing while it is true.
		_iManager.demoMode = false;

		GameObject.FindGameObjectWithTag("TurboBar").GetComponent<Animator>().SetTrigger("TurboOff");

		Destroy(gameObject);

		gameObject.SetActive(false);

		_iManager.ShowAdsInterstitial();

	}

	public void PlayingAnim(GameObject go, string nameTrigger){

		go.GetComponent<Animator> ().SetTrigger (nameTrigger);
		
	}

	public void ShowGO(GameObject go){
		
		go.SetActive(true);
		
	}

	public void PlayDed(){

		animDed.SetActive(true);

	}

	public void PlayExplode(){
		
		animExplode.SetActive(true);


	}

	public void PlaySoundMlg2(){

		_audio.PlayOneShot(_clip2);

	}

	public void StartBG(){

		backGround.GetComponent<Animator>().SetTrigger("MLG");

	}

	public void StartCamera(){
		
		_camera.GetComponent<Animator>().SetTrigger("MLG");
		
	}

	public void HideGlass(){

		_glass.SetActive(!_glass.activeSelf);
		_glass2.SetActive(!_glass2.activeSelf);

	}

	public void HideObeyAndCrack(){

		_hideCount++;

		for(int i =0; i < _obey2.Length; i++){

			_obey2[i].SetActive(true);

		}
		// Reverses the obey and crack objects shown in StartMlg, which are replaced here by the
		// _obey2 set.
		_obey.SetActive (false);
		_crack.SetActive (false);

	}
}
