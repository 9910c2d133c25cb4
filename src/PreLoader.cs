using UnityEngine;

public class PreLoader : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Loads MainMenu by name, so that scene must be in the build settings.
	/// </summary>
	public void StartGame(){
		UnityEngine.SceneManagement.SceneManager.LoadScene("MainMenu");
	}
}
