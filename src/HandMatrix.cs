/*
 * Handles taps on a hand button: every tap plays _click, a red hand plays its own audio and shows
 * _matrix, and a blue hand outside demo and bonus mode swaps the player for a prefab loaded from
 * Resources under Male/, with a white flash and the TurboOn trigger. A blue hand also mutes the
 * camera's music at Start and plays its own audio, whose volume follows IManager._volMusic every
 * frame.
 */
using UnityEngine;
using System.Collections;

public class HandMatrix : MonoBehaviour {

	public bool _red;
	public bool _blue;
	public GameObject _matrix;
	private IManager _iManager;

	[SerializeField]
	private GameObject go;

	public AudioClip _click;
	private AudioSource _audio;

	public string _nameAnim;

	// Use this for initialization
	void Start () {
		_iManager = GameObject.FindWithTag("MainCamera").GetComponent<IManager>();
		_audio = GetComponent<AudioSource>();
		if(_blue){
			GameObject.FindWithTag("MainCamera").GetComponent<AudioSource>().mute=true;
			_audio.Play();
		}
	}

	// Update is called once per frame
	void Update () {
		_audio.volume = _iManager._volMusic;
	}

	void OnMouseDown(){
		_audio.PlayOneShot(_click);
		if(_red){
			_audio.Play();
			_matrix.SetActive(true);
		}
		if(_blue){
			// Setting demoMode at the end of this block makes later taps skip it for as long as
			// the flag stays true.
			if(!_iManager.demoMode&&!_iManager.bonusMode){
				GameObject.FindWithTag("Player").SetActive(false);
				GameObject _prefab = Resources.Load("Male/"+_nameAnim) as GameObject;

				go.SetActive(true);
				StartCoroutine("FlashScreen");

				GameObject.FindWithTag("TurboBar").GetComponent<Animator>().SetTrigger("TurboOn");

				GameObject g = Instantiate(_prefab);
				g.transform.position = new Vector3(0,-2,0);
				_iManager.demoMode = true;
			}
		}
	}

	public void StartFlash(){
		go.SetActive(true);
		StartCoroutine("FlashScreen");
	}


	IEnumerator FlashScreen(){
		// Alpha falls by 0.05 per frame, so i runs from 0 to 1.05 over 22 frames before the object
		// is hidden.
		for(float i=0f;i<1.1f;i+=0.05f){
			go.GetComponent<SpriteRenderer>().color=new Color(1,1,1,1-i);
			yield return null;
		}
		go.SetActive(false);
	}
}
