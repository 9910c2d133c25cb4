using GAF;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Matrix : MonoBehaviour 
{
	int _check;


	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if( Input.GetMouseButtonDown(0))
		{_check++;}
	}

	/// <summary>
	/// The scene named MainMenu must be listed in the build settings.
	/// </summary>
	public void ReturnToMenu()
	{
		SceneManager.LoadScene("MainMenu");
	}
}
