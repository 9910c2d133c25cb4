/*
 * Sets a caption saying that any purchase removes ads, choosing the text from the device's system
 * language, with English as the fallback for languages other than Russian, Spanish and German.
 */
using UnityEngine;
using UnityEngine.UI;

public class PurchaseSubText : MonoBehaviour {
	
	private Text _text;

	// Use this for initialization
	void Start () {

        _text = GetComponent<Text>();
		
		_text.text = "Any purchase removes ads";
		
		if(Application.systemLanguage.ToString() == "Russian")
		{
			_text.text = "Любая покупка отключает рекламу ";
		}
		
		
		if(Application.systemLanguage.ToString() == "English")
		{
			_text.text = "Any purchase removes ads";
		}	
		
		if(Application.systemLanguage.ToString() == "Spanish")
		{
			_text.text = "¡Con cualquier compra eliminarás la publicidad!";
		}	
		
		if(Application.systemLanguage.ToString() == "German")
		{
			_text.text = "Jeder Einkauf entfernt Werbungen!";
		}	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
