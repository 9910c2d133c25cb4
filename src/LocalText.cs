/*
 * Sets a UI Text once at Start from the Localisation component on the MainCamera object. It picks
 * the Russian font or the English font by the detected language and forces bold. It then maps the
 * _selText value to one of Localisation's strings and, for some languages, changes the font size.
 * For objects present when the scene loads, Unity runs Localisation's Awake before any Start, so
 * the strings read here are already localized. Later changes to Localisation are not picked up.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalText : MonoBehaviour {
    Localisation _local;

    Text _text;

    /// <summary>
    /// The t-prefixed members map to _txtAnim1 to _txtAnim11 in declaration order. The prop names
    /// from Car to WomanHand map to _txtProp1 to _txtProp16, and the rest map to the menu labels
    /// and the comment strings. Unity stores the selection as the member's integer value, so
    /// inserting or reordering members changes what existing objects display.
    /// </summary>
    public enum _TextAnimation
{
	tMafia,
    tSlot,
    tMlg,
    tJakson,
    tStarWars,
    tTopSecret,
    tWoman1,
    tWoman2,
    tWoman3,
    tWoman4,
    tWoman5,

    Car,
    Dog,
    House,
    Boat,
    Eyes,
    Pokemon,
    Znak,
    Terminator,
    Moto,
    Kabluk,
    Air,
	Oskar,
	Gnome,
	Magaz,
	Ktulhu,
	WomanHand,
    
    Options,
    Purshase,
    Share,

    Com1,
    Com2,
    Com3,
    
    comBill1,
    comBill2,
    comBill3,
}
	/// <summary>
	/// Chosen per object in the Inspector; it defaults to tMafia, the member with value zero.
	/// </summary>
	public _TextAnimation _selText;
	
	void Start () 
	{
		_text = GetComponent<Text> ();
	    _local = GameObject.FindWithTag ("MainCamera").GetComponent<Localisation> ();

        // Every language other than Russian, including German and Spanish, gets _enFnt.
        if (_local.Language == "Russian") {
			_text.font = _local._ruFnt;
		} else {
			_text.font = _local._enFnt;
		}

        _text.fontStyle = FontStyle.Bold;

        // Font sizes are set only for certain languages; otherwise the size configured on the Text
        // component is kept.
        switch (_selText)
        {
            case _TextAnimation.comBill3:
                // Concatenating with string.Empty turns a null field into an empty string rather
                // than assigning null.
                _text.text = string.Empty + _local._commentBill3;
                if (_local.Language == "Russian")
                {
                    // The bill entries use 14 in Russian, the Com entries use 12, and the item
                    // names use 18.
                    _text.fontSize = 14;
                }

                break;

            case _TextAnimation.comBill2:
                _text.text = string.Empty + _local._commentBill2;
                if (_local.Language == "Russian")
                {
                    _text.fontSize = 14;
                }

                break;

            case _TextAnimation.comBill1:
                _text.text = string.Empty + _local._commentBill1;
                if (_local.Language == "Russian")
                {
                    _text.fontSize = 14;
                }

                break;

            case _TextAnimation.Com3:
                _text.text = string.Empty + _local._comment3obj;
                if (_local.Language == "Russian")
                {
                    _text.fontSize = 12;
                }
                break;

            case _TextAnimation.Com2:
                _text.text = string.Empty + _local._comment2obj;
                if (_local.Language == "Russian")
                {
                    _text.fontSize = 12;
                }
                break;

            case _TextAnimation.Com1:
                _text.text = string.Empty + _local._comment1obj;
                if (_local.Language == "Russian")
                {
                    _text.fontSize = 12;
                }
                break;

            // The three menu labels never change font size in any language.
            case _TextAnimation.Share:
                _text.text = string.Empty + _local._Share;
                

                break;
            case _TextAnimation.Purshase:
                _text.text = string.Empty + _local._Purshase;
                

                break;
            case _TextAnimation.Options:
                _text.text = string.Empty + _local._Options;
                

                break;
			case _TextAnimation.WomanHand:
				_text.text = string.Empty + _local._txtProp16;
				if (_local.Language == "Russian") {
					_text.fontSize = 18;
				}
				break;
			case _TextAnimation.Ktulhu:
				_text.text = string.Empty + _local._txtProp15;
				if (_local.Language == "Russian") {
					_text.fontSize = 18;
				}
				break;
			case _TextAnimation.Magaz:
				_text.text = string.Empty + _local._txtProp14;
				if (_local.Language == "Russian") {
					_text.fontSize = 18;
				}
				break;
			case _TextAnimation.Gnome:
				_text.text = string.Empty + _local._txtProp13;
				if (_local.Language == "Russian") {
					_text.fontSize = 18;
				}
                // Gnome and Dog are the only cases that also adjust the size for German, down to
                // 10. The two language checks cannot both match, so at most one of them applies.
                if (_local.Language == "German")
                {
                    _text.fontSize = 10;
                }
				break;
			case _TextAnimation.Oskar:
				_text.text = string.Empty + _local._txtProp12;
				if (_local.Language == "Russian") {
					_text.fontSize = 18;
				}
				break;
			case _TextAnimation.Air:
				_text.text = string.Empty + _local._txtProp11;
				if (_local.Language == "Russian") {
					_text.fontSize = 18;
				}
				break;
			case _TextAnimation.Kabluk:
				_text.text = string.Empty + _local._txtProp10;
				if (_local.Language == "Russian") {
					_text.fontSize = 18;
				}
				break;
			case _TextAnimation.Moto:
				_text.text = string.Empty + _local._txtProp9;
				if (_local.Language == "Russian") {
					_text.fontSize = 18;
				}
				break;
			case _TextAnimation.Terminator:
				_text.text = string.Empty + _local._txtProp8;
				if (_local.Language == "Russian") {
					_text.fontSize = 18;
				}
				break;
			case _TextAnimation.Znak:
				_text.text = string.Empty + _local._txtProp7;
				if (_local.Language == "Russian") {
					_text.fontSize = 18;
				}
				break;
			case _TextAnimation.Pokemon:
				_text.text = string.Empty + _local._txtProp6;
				if (_local.Language == "Russian") {
					_text.fontSize = 18;
				}
				break;
			case _TextAnimation.Eyes:
				_text.text = string.Empty + _local._txtProp5;
				if (_local.Language == "Russian") {
					_text.fontSize = 18;
				}
				break;
			case _TextAnimation.Boat:
				_text.text = string.Empty + _local._txtProp4;
				if (_local.Language == "Russian") {
					_text.fontSize = 18;
				}
				break;
			case _TextAnimation.House:
				_text.text = string.Empty + _local._txtProp3;
				if (_local.Language == "Russian") {
					_text.fontSize = 18;
				}
				break;
			case _TextAnimation.Dog:
				_text.text = string.Empty + _local._txtProp2;
				if (_local.Language == "Russian") {
					_text.fontSize = 18;
				}
                if (_local.Language == "German")
                {
                    _text.fontSize = 10;
                }
                break;
			case _TextAnimation.Car:
				_text.text = string.Empty + _local._txtProp1;
				if (_local.Language == "Russian") {
					_text.fontSize = 18;
				}
				break;
			case _TextAnimation.tWoman5:
				_text.text = string.Empty + _local._txtAnim11;
				if (_local.Language == "Russian") {
					_text.fontSize = 18;
				}
				break;
			case _TextAnimation.tWoman4:
				_text.text = string.Empty + _local._txtAnim10;
				if (_local.Language == "Russian") {
					_text.fontSize = 18;
				}
				break;
			case _TextAnimation.tWoman3:
				_text.text = string.Empty + _local._txtAnim9;
				if (_local.Language == "Russian") {
					_text.fontSize = 18;
				}
				break;
			case _TextAnimation.tWoman2:
				_text.text = string.Empty + _local._txtAnim8;
				if (_local.Language == "Russian") {
					_text.fontSize = 18;
				}
				break;

			case _TextAnimation.tWoman1:
				_text.text = string.Empty + _local._txtAnim7;
				if (_local.Language == "Russian") {
					_text.fontSize = 18;
				}
				break;
			case _TextAnimation.tTopSecret:
				_text.text = string.Empty + _local._txtAnim6;
				if (_local.Language == "Russian") {
					_text.fontSize = 18;
				}
				break;
			case _TextAnimation.tStarWars:
				_text.text = string.Empty + _local._txtAnim5;
				if (_local.Language == "Russian") {
					_text.fontSize = 18;
				}
				break;

			case _TextAnimation.tJakson:
				_text.text = string.Empty + _local._txtAnim4;
				if (_local.Language == "Russian") {
					_text.fontSize = 18;
				}
				break;

			case _TextAnimation.tMafia:
				_text.text = string.Empty + _local._txtAnim1;
				if (_local.Language == "Russian") {
					_text.fontSize = 18;
				}
				break;
			case _TextAnimation.tSlot:
				_text.text = string.Empty + _local._txtAnim2;
				if (_local.Language == "Russian") {
					_text.fontSize = 18;
				}
				break;
			case _TextAnimation.tMlg:
				_text.text = string.Empty + _local._txtAnim3;
				if (_local.Language == "Russian") {
					_text.fontSize = 18;
				}
				break;
			// Every enum member has its own case, so default is reached only by an integer value
			// outside the enum.
			default:
				break;
			}

	}

	void Update () 
	{

	}
}
