/*
 * Keeps this object alive across scene loads, sets the Respawn-tagged audio source to the saved
 * music volume, and destroys itself once GameMale or GameFemale is loaded.
 */
using UnityEngine;

public class NoDestroy : MonoBehaviour {
	
	void Start () {
		DontDestroyOnLoad(gameObject);
		if(PlayerPrefs.HasKey("_music")){
			GameObject.FindWithTag("Respawn").GetComponent<AudioSource>().volume = PlayerPrefs.GetInt("_music");
		}
	}
	
	void Update(){
		if(Application.loadedLevelName=="GameMale"||Application.loadedLevelName=="GameFemale"){
			GameObject.Destroy(gameObject);
		}
	}
}
