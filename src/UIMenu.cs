/*
 * Menu helpers that apply the saved sound volume, play a click, toggle a window and open a URL.
 */
using UnityEngine;

public class UIMenu : MonoBehaviour {

	public AudioClip _click;

	// Use this for initialization
	void Start () {
		if(PlayerPrefs.HasKey("_sound"))
		{
			// The saved integer is the volume, so 0 mutes and 1 is full.
			this.gameObject.GetComponent<AudioSource>().volume = PlayerPrefs.GetInt("_sound");
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OpenWin(GameObject win)
	{
		// The click plays on the camera's AudioSource, not this object's.
		GameObject.FindWithTag ("MainCamera").GetComponent<AudioSource> ().PlayOneShot (_click);
		win.SetActive (!win.activeSelf);
	}

	public void PlaySndClick()
	{
		GetComponent<AudioSource> ().PlayOneShot (_click);
	}

	public void OpenSite(string _url)
	{
		Application.OpenURL (""+_url);
	}
}
