/*
 * Manages two popup panels through the Animator bools Open and Open2. It also plays UI sounds on
 * the GameController's audio source, scales in two message objects over several frames, and
 * handles scene and URL navigation. Start clears both bools, resets both content scroll positions
 * and schedules a repeating local notification worded for the system language. ClosePopup resets
 * whichever panel is active, zeroes the add counters and hides both panels.
 */
using UnityEngine;
using System.Collections;

public class Popup : MonoBehaviour {
	
	[SerializeField] private GameObject panel1,panel2;
	[SerializeField] private GameObject but1, but2;
	public AudioClip _click,_cascade;
	private bool _open;
	private Animator _anim;
	public GameObject _messageDance;
	public GameObject _messageProp;
	public GameObject _txtmessageDance;
	public GameObject _txtmessageProp;
	/// <summary>
	/// Both this and _addProp are reset to 0 by ClosePopup.
	/// </summary>
	public int _addDance;
	public int _addProp;
	public GameObject _content1,_content2;
	private AudioSource _audio;
	private string _gameURL = "https://play.google.com/store/apps/details?id=com.zenvirel.stickmanmoney";
	// Use this for initialization
	void Start () {
		_audio = GameObject.FindWithTag("GameController").GetComponent<AudioSource>();
		_anim = gameObject.GetComponent<Animator>();
		_anim.SetBool("Open",false);
		_anim.SetBool("Open2",false);
		_content1.GetComponent<RectTransform>().anchoredPosition= new Vector2(0,0);
		_content2.GetComponent<RectTransform>().anchoredPosition= new Vector2(0,0);
		_content1.SetActive(true);
		_content2.SetActive(true);
		Notify();//LocalNotification
	}
	
	// Update is called once per frame
	void Update () {

		if(_anim.GetBool("Open2")){
		}
		if(_anim.GetBool("Open")){
		}
	}

	public void PlayClick(){
		_audio.PlayOneShot(_click);
	}
	public void PlayCascade(){
		_audio.PlayOneShot(_cascade);
	}

	public void StartScaleMD(){
		// String-based StartCoroutine finds the method by name, so renaming _scaleMessageD without
		// updating this string stops the animation from running.
		StartCoroutine("_scaleMessageD");
	}

	public void StartScaleMP(){
		StartCoroutine("_scaleMessageP");
	}

	public IEnumerator _scaleMessageD(){
		// Scales up by 0.1 per frame over about ten frames. The loop ends before i reaches 1, so
		// it never sets the scale to 1 itself.
		for(float i=0;i < 1f;i+=.1f){
			_messageDance.GetComponent<RectTransform>().localScale = new Vector3(i,i,i);
				yield return null;
		}
	}

	public IEnumerator _scaleMessageP(){
		for(float i=0;i < 1f;i+=.1f){
			_messageProp.GetComponent<RectTransform>().localScale = new Vector3(i,i,i);
				yield return null;
		}
	}

	void OnMouseDown(){
	}

	public void OpenPopup(GameObject cont){
		cont.SetActive(true);
	}
	public void PopUpAnim(string state){
		// state must match a bool parameter on the Animator, such as Open or Open2.
		_anim.SetBool(state + "",true);
	}

	/// <summary>
	/// panel1 is paired with Open2 and _content1, and panel2 with Open and _content2.
	/// </summary>
	public void ClosePopup(){
		if(panel1.activeSelf){
			_open = false;
			_anim.SetBool("Open2",false);
			_content1.GetComponent<RectTransform>().anchoredPosition= new Vector2(0,0);
		}
		if(panel2.activeSelf){
			_open = false;
			_anim.SetBool("Open",false);
			_content2.GetComponent<RectTransform>().anchoredPosition= new Vector2(0,0);
		}
		_addDance = 0;
		_addProp = 0;
		panel1.SetActive(false);
		panel2.SetActive(false);
	}

	public void OpenMenu(GameObject menu){
		PlayClick();
		menu.SetActive(!menu.activeSelf);
	}

	public void CloseTab(GameObject cont){
		cont.SetActive(false);
	}

	public void Notify(){
		string no = "Hi, I am stickman, let’s earn some money!";
		// Compares the enum's name. Any language other than these four keeps the default text set
		// above.
		if(Application.systemLanguage.ToString() == "Russian"){
			no = "Давай заработаем денег!";
		}
		if(Application.systemLanguage.ToString() == "English"){
			no = "I am stickman, let’s earn some money!";
		}
		if(Application.systemLanguage.ToString() == "Spanish"){
			no = "Vamos a ganar dinero!";
		}
		if(Application.systemLanguage.ToString() == "German"){
			no = "Verdienen viel Geld!";
		}
		LocalNotification.SendRepeatingNotification (1, 172800L, 172800L, "Stickman Money", "" + no, new Color32(0xff, 0x44, 0x44, 255), true, true, true ,"app_icon");
	}


	public void GoMainMenu(){
		// Saves the score before loading the next scene, so it is stored while this scene's
		// manager still exists.
		GameObject.FindWithTag("MainCamera").GetComponent<IManager>().SaveScore();
		UnityEngine.SceneManagement.SceneManager.LoadScene("MainMenu");
	}
	public void OpenUrl(string url){
		Application.OpenURL(""+url);
	}

}
