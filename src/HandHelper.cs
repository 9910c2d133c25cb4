/*
 * Shows and hides a tutorial hand whose progress is kept in PlayerPrefs under hand_helper. With no
 * key, the hand fades in. A value of 1 means the first stage is passed and the hand stays hidden.
 * A value of 2 means the tutorial is done and the object is disabled. The first stage ends once
 * the IManager score goes above zero, and Trigger2Show and Trigger2 drive the second stage.
 */
using UnityEngine;
using System.Collections;

public class HandHelper : MonoBehaviour {
	
	private SpriteRenderer _rend;
	private IManager _iManager;
	private int _score;
	
	private bool _trigger1;
	private bool _trigger2;

	void Awake () {
		_rend = gameObject.GetComponent<SpriteRenderer>();
		_iManager = GameObject.FindWithTag("MainCamera").GetComponent<IManager>(); 
		
		if(PlayerPrefs.HasKey("hand_helper"))
		{
			if(PlayerPrefs.GetInt("hand_helper") == 1)
			{
				HideHand();
			}
			
			if(PlayerPrefs.GetInt("hand_helper") == 2)
			{
				_trigger2 = true;
				gameObject.SetActive(false);
			}
			
		}
		else
		{
			StartCoroutine("ShowHand");	
		}
	}
	
	// Update is called once per frame
	void Update () {
	
		_score = _iManager.score;
		
		if(_score > 0 && !_trigger1)
		{
			HideHand();
			PlayerPrefs.SetInt("hand_helper", 1);
			_trigger1 = true;
		}
	}
	
	IEnumerator ShowHand()
	{
		
		// Alpha rises by 0.1 per frame from 0, so the hand fades in over about ten frames and its
		// alpha stays below 1.
		for(var i = 0.0f; i < 1; i += 0.1f)
		{
      	   	_rend.color = new Color(1, 1, 1, i);
		    yield return null;
		}
	}
	
	public void HideHand()
	{
		_rend.color = new Color(0, 0, 0, 0);
	}
	
	public void Trigger2Show()
	{
		if(!_trigger2)
		{
			StartCoroutine("ShowHand"); 
			gameObject.GetComponent<Animator>().SetTrigger("Trigger2");  			
		}
	}
	
	public void Trigger2()
	{
		PlayerPrefs.SetInt("hand_helper",2);
		_trigger2 = true;
		gameObject.SetActive(false);
	}
}
