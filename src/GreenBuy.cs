/*
 * Styles a buy button's label once at start from the Localisation component on the
 * MainCamera-tagged object: it sets the font, bold style, per-language size and the localised buy
 * text.
 */
using UnityEngine;
using UnityEngine.UI;

public class GreenBuy : MonoBehaviour {
	
	public Text _nameButton;
	private Localisation _local;

	// Use this for initialization
	void Start () {
	
		_local = GameObject.FindWithTag("MainCamera").GetComponent<Localisation>();  
		
		if(_local.Language == "Russian")
		{
			_nameButton.font = _local._ruFnt;
		}
		else
		{
			_nameButton.font = _local._enFnt;		
		}
		
		_nameButton.fontStyle = FontStyle.Bold;
		
		
		// Languages other than these three keep the size set on the Text in the editor.
		if(_local.Language == "Russian")
		{
			_nameButton.fontSize = 16;
		}
		
		if(_local.Language == "German")
		{
			_nameButton.fontSize = 11;
		}
		
		if(_local.Language == "Spanish")
		{
			_nameButton.fontSize = 10;
		}
		
		_nameButton.text = string.Empty + _local._txtBuy; 
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
