/*
 * Picks the hand sprite every frame from two flags. While the IManager's bonus mode is on, it
 * shows the second sprite. Otherwise it shows the third sprite once ActivHand has run, or the
 * first sprite before that. ActivHand also raises the manager's own _buyHand flag.
 */
using UnityEngine;

public class Hand : MonoBehaviour {
	
	public bool bonusMode; 
	
	[SerializeField]
	private IManager _iManager;
	
	[SerializeField]
	private Sprite _sprite1;
	
	[SerializeField]
	private Sprite _sprite2;
	
	[SerializeField]
	private Sprite _sprite3;
		
	private float _tmrBonus;
	private SpriteRenderer _spRenderer;
	
	private bool _buyHand;
	
	// Use this for initialization
	void Start () {
		_spRenderer = GetComponent<SpriteRenderer>();
	}
	
	public void BuyHand()
	{
		gameObject.GetComponent<Animator>().SetTrigger("Female"); 	
	}
	
	public void ActivHand()
	{
		_buyHand = true;
		_iManager._buyHand = true;
	}
	
	// Update is called once per frame
	void Update () {
	
		// This is copied each frame, so any value set on the public field from outside is
		// overwritten.
		bonusMode = _iManager.bonusMode;
	
		if(bonusMode)
		{
			if (_spRenderer.sprite != _sprite2)
			{
				_spRenderer.sprite = _sprite2; 	
			}
		}
		
		
		if(!bonusMode)
		{
			if(_buyHand)
			{
				_spRenderer.sprite = _sprite3;
			}
			
			if(!_buyHand)
			{
				_spRenderer.sprite = _sprite1;	
			
			}
			
    	}
     
	}
}
