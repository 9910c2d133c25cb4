/*
 * Loading screen for the scene named in levelName. The first Update starts the _Start coroutine,
 * which begins the async load. Later frames size two bars and a percentage label from
 * async.progress.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadScene : MonoBehaviour 
{

	AsyncOperation async;
	private bool isLoading = false;
	public string levelName = "GameMale";
	[SerializeField] GameObject bar01;
	[SerializeField] GameObject bar02;

	private float _tmr1 = 0.0f;
	private float _tmr2 = 0.0f;
	private float progress = 0.0f;
	private float curprogress = 0.0f;

	public GameObject sprload;

	IEnumerator _Start () 
	{
		async = SceneManager.LoadSceneAsync(levelName);
		
		while (!async.isDone)	yield return null;

		isLoading = false;
		bar01.GetComponent<RectTransform> ().sizeDelta = new Vector2 (256,48);
		bar02.GetComponent<RectTransform> ().sizeDelta = new Vector2 (384,48);

		yield return async;
		
	}

	private void Update()
	{
		if( progress < curprogress )
		{
			progress += 0.05f;
		}

		_tmr1 += 1f * Time.deltaTime;
		_tmr2 += 1f * Time.deltaTime;

		if (!isLoading) 
		{
			isLoading = true;
			// StartCoroutine runs _Start up to its first yield, so async is assigned before the
			// next Update reads it.
			StartCoroutine ("_Start");

		} else 
		{
			// Example: at progress 0.5, bar01 is 90 wide and bar02 is 405 wide; bar02 shrinks from
			// 540 toward 270.
			bar01.GetComponent<RectTransform> ().sizeDelta = new Vector2 (180 * async.progress, 24);
			bar02.GetComponent<RectTransform> ().sizeDelta = new Vector2 (270 + (270 - (async.progress * 270)), 24);

			int val =(int)(async.progress * 100);

			sprload.GetComponent<Text>().text = "Loading " + val + "%";
		}
	}
}
