/*
 * Counts unlock notices for dance animations and props: each frame it reads IManager.score, and
 * for every threshold reached for the first time whose buy flag is false it plays _clip and adds
 * one to _addDance or _addProp. The counts show as badges on _dance and _prop, hidden at zero, and
 * ResetDance and ResestProp clear them. The once-only flags live only in this component, so a new
 * instance starts with them clear and notifies again for thresholds already reached.
 */
using UnityEngine;
using UnityEngine.UI;

public class NotifyPush : MonoBehaviour {

	public AudioClip _clip;
	private AudioSource _audio;

	public GameObject _dance;
	public GameObject _prop;


	public Text _txtDance;
	public Text _txtProp;

	public int _addDance;
	public int _addProp;

	/// <summary>
	/// Set when a dance threshold has fired, so each one fires once per instance.
	/// </summary>
	bool anim01;
	bool anim02;
	bool anim03;
	bool anim04;
	bool anim05;
	bool anim06;

	bool prop01;	
	bool prop02;
	bool prop03;
	bool prop04;
	bool prop05;
	bool prop06;
	bool prop07;
	bool prop08;

	/// <summary>
	/// A true buy flag suppresses the matching notice.
	/// </summary>
	[HideInInspector]
	public bool anim01buy;
	[HideInInspector]
	public bool anim02buy;
	[HideInInspector]
	public bool anim03buy;
	[HideInInspector]
	public bool anim04buy;
	[HideInInspector]
	public bool anim05buy;
	[HideInInspector]
	public bool anim06buy;

	[HideInInspector]
	public bool prop01buy;	
	[HideInInspector]
	public bool prop02buy;
	[HideInInspector]
	public bool prop03buy;
	[HideInInspector]
	public bool prop04buy;
	[HideInInspector]
	public bool prop05buy;
	[HideInInspector]
	public bool prop06buy;
	[HideInInspector]
	public bool prop07buy;
	[HideInInspector]
	public bool prop08buy;


	private int score;

	private IManager _iManager;

	// Use this for initialization
	void Start () {
		_iManager = GameObject.FindWithTag("MainCamera").GetComponent<IManager>();
		_audio = GameObject.FindWithTag("GameController").GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		score = _iManager.score;
		// Thresholds fire independently, so a jump from 0 to 20000 in one frame fires dance 500
		// and 10000 and props 500, 2000 and 10000: five PlayOneShot calls, _addDance 2 and
		// _addProp 3.
		if(score>=500&&!anim01buy&&!anim01){
			_audio.PlayOneShot(_clip);
			_addDance+=1;
			anim01 = true;
		}
		if(score>=10000&&!anim02buy&&!anim02){
			_audio.PlayOneShot(_clip);
			_addDance+=1;
			anim02 = true;
		}
		if(score>=100000&&!anim03buy&&!anim03){
			_audio.PlayOneShot(_clip);
			_addDance+=1;
			anim03 = true;
		}
		if(score>=1000000&&!anim04buy&&!anim04){
			_audio.PlayOneShot(_clip);
			_addDance+=1;
			anim04 = true;
		}
		if(score>=5000000&&!anim05buy&&!anim05){
			_audio.PlayOneShot(_clip);
			_addDance+=1;
			anim05 = true;
		}
		if(score>=1000000000&&!anim06buy&&!anim06){
			_audio.PlayOneShot(_clip);
			_addDance+=1;
			anim06 = true;
		}


		if(score>=500&&!prop01&&!prop01buy){
			_addProp+=1;
			_audio.PlayOneShot(_clip);
			prop01 = true;
		}		
		if(score>=2000&&!prop02buy&&!prop02){
			_addProp+=1; _audio.PlayOneShot(_clip);  prop02=true;
		}
		if(score>=10000&&!prop03buy&&!prop03){
			_addProp+=1; _audio.PlayOneShot(_clip);  prop03=true;
		}
		if(score>=100000&&!prop04buy&&!prop04){
			_addProp+=1; _audio.PlayOneShot(_clip);  prop04=true;
		}
		if(score>=500000&&!prop05buy&&!prop05){
			_addProp+=1; _audio.PlayOneShot(_clip);  prop05=true;
		}
		if(score>=1000000&&!prop06buy&&!prop06){
			_addProp+=1; _audio.PlayOneShot(_clip);  prop06=true;
		}
		if(score>=5000000&&!prop07buy&&!prop07){
			_addProp+=1; _audio.PlayOneShot(_clip);  prop07=true;
		}
		if(score>=1000000000&&!prop08buy&&!prop08){
			_addProp+=1; _audio.PlayOneShot(_clip);  prop08=true;
		}




		if(_addDance<1){
			_dance.SetActive(false);
		}else{
			_dance.SetActive(true);
			_txtDance.text = ""+_addDance;
		}
		if(_addProp<1){
			_prop.SetActive(false);
		}else{
			_prop.SetActive(true);
			_txtProp.text = ""+_addProp;
		}
	}

	/// <summary>
	/// Clearing a count leaves the fired flags set, so the same thresholds do not count again.
	/// </summary>
	public void ResetDance(){
		_addDance = 0;
	}
	public void ResestProp(){
		_addProp = 0;
	}
}
