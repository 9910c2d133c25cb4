/*
 * Starts special panel animations from outside calls: a saber flicker followed by spawning an
 * animation prefab, a matrix object, or a hand trigger. Each of these is refused while the
 * IManager on the main camera is in demo or bonus mode. StartJakson sets demoMode, which blocks
 * these entry points until it is cleared, as MLG_Anim.StopMlg does.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using GAF.Core;
using GAF.Animation;
using System.Collections.Generic;
using UnityEngine.UI;
using Soomla.Store;

public class PlayAnim : MonoBehaviour {

	[SerializeField]

	private GameObject go;
	private IManager _iManager;

	// Use this for initialization
	void Start () {

		_iManager = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<IManager>();

	}

	public void StartSaber(string _nameAnim){

		if(!_iManager.demoMode && !_iManager.bonusMode){

			StartCoroutine(SaberAnim(_nameAnim));

		}

	}
	IEnumerator SaberAnim(string _nameAnim){

		// Ten passes with 0.1 second waits delay StartJakson by about one second while go stays
		// active.
		for(int i =0; i <10; i++){

			go.SetActive(true);
			yield return new WaitForSeconds(0.1f);

		}

		StartJakson(_nameAnim);

	}

	public void StartJakson(string _nameAnim){

		if(!_iManager.demoMode && !_iManager.bonusMode){

			GameObject.FindGameObjectWithTag("Panel").GetComponent<Animator>().SetBool("Open", false);
			GameObject.FindGameObjectWithTag("Panel").GetComponent<Animator>().SetBool("Open2", false);
			// The prefab is loaded from Resources as AnimPanel/ followed by the given name, for
			// example AnimPanel/Male/MLG.
			var _backGround = Resources.Load("AnimPanel/"+_nameAnim) as GameObject;
			go.SetActive(true);
			StartCoroutine("FlashScreen");
			GameObject.FindGameObjectWithTag("TurboBar").GetComponent<Animator>().SetTrigger("TurboOn");
			GameObject _bgEndLevel  = Instantiate(_backGround);

			// Names other than the two MLG variants are placed at (0, -2, 0); each MLG variant
			// gets its own position below.
			if(_nameAnim != "Male/MLG" && _nameAnim != "Female/MLG2")
			{

				_bgEndLevel.transform.position = new Vector3(0f, -2f, 0f);

			}

			if(_nameAnim == "Male/MLG")
			{

				_bgEndLevel.transform.position = new Vector3(-0.5f, -1.26f, 0f);

			}
			if(_nameAnim == "Female/MLG2")
			{
				
				_bgEndLevel.transform.position = new Vector3(1.63f, -1.799f, 0f);
				
			}

			// Setting the flag blocks later calls, including a StartJakson reached by a second
			// saber coroutine that was started before this point.
			_iManager.demoMode = true;

		}

	}

	// Update is called once per frame
	void Update () {

	}

	public void StartMatrix(GameObject _matrix){

		if(!_iManager.demoMode && !_iManager.bonusMode){

			GameObject.FindGameObjectWithTag("Panel").GetComponent<Animator>().SetBool("Open", false);
			GameObject.FindGameObjectWithTag("Panel").GetComponent<Animator>().SetBool("Open2", false);

			_matrix.SetActive(true);

			GameObject.FindGameObjectWithTag("MainCamera").GetComponent<AudioSource>().mute = true;
			
			GameObject.FindGameObjectWithTag("Panel").SetActive(false);

		}
	}

	public void StartFlash(){

		go.SetActive(true);
		StartCoroutine("FlashScreen");

	}

	IEnumerator FlashScreen(){

		// The loop runs about 22 frames, lowering alpha by 0.05 per frame from 1 toward 0, before
		// go is hidden; without a SpriteRenderer it only waits and then hides go.
		for(float i = 0f; i < 1.1f; i += 0.05f)
		{
			
			if(go.GetComponent<SpriteRenderer>() != null)
			{
				
				go.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f - i);
				
			}

			yield return null;
			
		}

		go.SetActive(false);

	}

	public void DownHand(GameObject _hand){

		if(!_iManager.demoMode && !_iManager.bonusMode){

			_hand.GetComponent<Animator>().SetTrigger("Matrix");

		}

	}
}
