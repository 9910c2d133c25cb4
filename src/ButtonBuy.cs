using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Shop button for an item or a dance. _sum is both the price and the key that selects its texts
/// and NotifyPush flags; sums not listed leave those unset.
/// </summary>
public class ButtonBuy : MonoBehaviour {

	public string _keyButton;
	public string _name;

	public int _sum; //Сумма покупки
	public bool _on;//Закупился - нет
	public bool _buy; //куплен предмет или нет
	public bool _dance; //кнопка покупки анимации

	private IManager _iManager; //интелфейс
	private Popup _popup; //всплывающие окна (для получения бонуга)
	
	private int _score; //количество очков

	public Sprite _spActivBtn;
	public Sprite _spNoActivBtn;

	public Text _nameButton; //название кнопки
	public Text _comment; //комментарий об особенностях/названии предмета
	public Text _subText; //эффект от покупки предмета

	Localisation _local; //локализация
	public bool doNotSave;

	// Use this for initialization
	void Start () {
		_local = GameObject.FindWithTag("MainCamera").GetComponent<Localisation>();

		// Only the Russian branch changes the _comment font; other languages keep its current
		// font.
		if(_local.Language == "Russian"){	_nameButton.font = _local._ruFnt; if (_comment != null) {_comment.font = _local._ruFnt;}} else{_nameButton.font = _local._enFnt;} //шрифты на разных языках
		_nameButton.fontStyle = FontStyle.Bold;

		// Runs before the saved purchase is read, so _buy here is the Inspector value. Bought
		// Russian dances are reset to 14 below.
		if(_local.Language == "Russian"){if (!_buy) {_nameButton.fontSize = 16;}else{_nameButton.fontSize = 14;}} //размер шрифта на разных языках
		// German and Spanish sizes ignore the purchase state.
		if(_local.Language == "German"){_nameButton.fontSize = 11;}
		if(_local.Language == "Spanish"){_nameButton.fontSize = 10;}

		_nameButton.text = ""+_local._txtBuy; //текст кнопок

		if (PlayerPrefs.HasKey("" + _keyButton))
		{
			// A saved 1 marks the item bought, unless doNotSave is set.
			if (PlayerPrefs.GetInt(_keyButton) == 1 && !doNotSave) //если есть установка, что предмет куплен - покупаем его
			{
				_buy = true;
			}

			if (_dance)
			{
				if (_buy)
				{
					_nameButton.text = "" + _local._txtLook; //если анимация уже куплена на кнопке пишем "смотреть"
					if(_buy && _local.Language == "Russian"){_nameButton.fontSize = 14;}
				}
			}
		}

		_iManager = GameObject.FindWithTag("MainCamera").GetComponent<IManager>(); //подтягиваем IManager
		_popup = GameObject.FindWithTag("Panel").GetComponent<Popup>();

		if (!_dance)
		{
			// Replays a click on this button for bought items. If Deduct is a listener, it charges
			// nothing now, since _buy is already true.
			if (_buy) ExecuteEvents.Execute<IPointerClickHandler>(this.gameObject, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler); //если предмет куплен кнопка начинает светить
		}

		if (!_dance) //ставим комментарии на предметах
		{
			if (_buy)
			{
				if (_sum == 2000){_comment.text = ""+_local._comment1b;}
				if (_sum == 500000){_comment.text = ""+_local._comment2b;}
				if (_sum == 5000000){_comment.text = "" + _local._comment3b;}
			}
			else
				{
					if (_sum == 2000){_comment.text = ""+_local._comment1obj;}
					if (_sum == 500000){_comment.text = ""+_local._comment2obj;}
					if (_sum == 5000000){_comment.text = "" + _local._comment3obj;}
				}
			
			UpdateSubText(); //устанавливаем эффект предметов
		}

		if (_dance)
		{
			if (_buy)
			{
				if (_sum == 500)
				{
					GameObject.FindWithTag("MainCamera").GetComponent<NotifyPush>().anim01buy = true;
				}
				if (_sum == 10000)
				{
					GameObject.FindWithTag("MainCamera").GetComponent<NotifyPush>().anim02buy = true;
				}
				if (_sum == 100000)
				{
					GameObject.FindWithTag("MainCamera").GetComponent<NotifyPush>().anim03buy = true;
				}
				if (_sum == 1000000)
				{
					GameObject.FindWithTag("MainCamera").GetComponent<NotifyPush>().anim04buy = true;
				}
				if (_sum == 5000000)
				{
					GameObject.FindWithTag("MainCamera").GetComponent<NotifyPush>().anim05buy = true;
				}
				if (_sum == 1000000000)
				{
					GameObject.FindWithTag("MainCamera").GetComponent<NotifyPush>().anim06buy = true;
				}
			}
		}
	}

	void Awake () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (!_buy) //если предмет не куплен
		{
			_score = _iManager.score; //определяем количество очков
			// The offer unlocks every button regardless of score.
			if (_iManager.sku_all_inclusive) //если куплен special offer - доступны любые вкладки
			{
				this.gameObject.GetComponent<Image>().sprite = _spActivBtn; //подсветка вкладки
				_on = true;

				if (_dance)
				{
					_nameButton.text = ""+_local._txtLook;
				}

				this.gameObject.GetComponent<Button>().interactable = true; //включаем кнопку
			}
			else //special offer не куплен
			{
				if (_score >= _sum) //если очков достаточно
				{
					// _on makes the popup show once each time the score rises to _sum. Dropping
					// below resets it, so the popup can show again.
					if (!_on) //если вкладка ещё не открывалась - открываем её
					{
						_popup.StartScaleMD(); //всплывающее окно с благодарностью
						_on = true;
					}
					this.gameObject.GetComponent<Image>().sprite = _spActivBtn;
					this.gameObject.GetComponent<Button>().interactable = true; //активация кнопки для покупки предмета
				}
				else //недостаточно очков
				{
					this.gameObject.GetComponent<Image>().sprite = _spNoActivBtn;
					this.gameObject.GetComponent<Button>().interactable = false; //деактивация кнопки для покупки предмета
					_on = false;
				}
			}
		}
		else //если предмет уже куплен, отключаем кнопку, если это обычный предмет
		{
			this.gameObject.GetComponent<Image>().sprite = _spActivBtn;
			// Bought items hide their button; dance buttons stay visible for viewing.
			if (!_dance)
			{
				this.gameObject.SetActive(false);
			}
		}
	}

	public void UpdateSubText()//текст эффекта предмета в зависимости от уровня
	{
		// Any scene other than GameMale uses the second text set.
		if (Application.loadedLevelName == "GameMale")
		{
			if (!_buy)
			{
				if (_sum == 2000) {_subText.text = ""+_local._txtProp2;}
				if (_sum == 500000) {_subText.text = ""+_local._txtProp5;}
				if (_sum == 5000000) {_subText.text = "" + _local._txtProp7;}
			}
			else
				{
					if (_sum == 2000) {_subText.text = "" + _local._txtProp2b;}
					if (_sum == 500000) {_subText.text = "" + _local._txtProp5b;}
					if (_sum == 5000000) {_subText.text = "" + _local._txtProp7b;}
				}
		}
		else
		{
			if (!_buy)
			{
				if (_sum == 2000) {_subText.text = "" + _local._txtProp10;}
				if (_sum == 500000) {_subText.text = "" + _local._txtProp13;}
				if (_sum == 5000000) {_subText.text = "" + _local._txtProp15;}
			}
			else
				{
					if (_sum == 2000) {_subText.text = "" + _local._txtProp10b;}
					if (_sum == 500000) {_subText.text = "" + _local._txtProp13b;}
					if (_sum == 5000000) {_subText.text = "" + _local._txtProp15b;}
				}
		}
	}

	/// <summary>
	/// Does not check the score itself. It relies on the button being interactable only with enough
	/// score or with the offer.
	/// </summary>
	public void Deduct()
	{
		if(!_dance)//ставим уведомления о том, что предмет куплен 
		{
			if(_sum == 500)
			{
				GameObject.FindWithTag("MainCamera").GetComponent<NotifyPush>().prop01buy = true;
			}
			if(_sum == 2000)
			{
				GameObject.FindWithTag("MainCamera").GetComponent<NotifyPush>().prop02buy = true;
			}
			if(_sum == 10000)
			{
				GameObject.FindWithTag("MainCamera").GetComponent<NotifyPush>().prop03buy = true;
			}
			if(_sum == 100000)
			{
				GameObject.FindWithTag("MainCamera").GetComponent<NotifyPush>().prop04buy = true;
			}
			if(_sum == 500000)
			{
				GameObject.FindWithTag("MainCamera").GetComponent<NotifyPush>().prop05buy = true;
			}
			if(_sum == 1000000)
			{
				GameObject.FindWithTag("MainCamera").GetComponent<NotifyPush>().prop06buy = true;
			}
			if(_sum == 5000000)
			{
				GameObject.FindWithTag("MainCamera").GetComponent<NotifyPush>().prop07buy = true;
			}
			if(_sum == 1000000000)
			{
				GameObject.FindWithTag("MainCamera").GetComponent<NotifyPush>().prop08buy = true;
			}
		}

		if(_dance)
		{
			if(_sum == 500)
			{
				GameObject.FindWithTag("MainCamera").GetComponent<NotifyPush>().anim01buy = true;
			}
			if(_sum == 10000)
			{
				GameObject.FindWithTag("MainCamera").GetComponent<NotifyPush>().anim02buy = true;
			}
			if(_sum == 100000)
			{
				GameObject.FindWithTag("MainCamera").GetComponent<NotifyPush>().anim03buy = true;
			}
			if(_sum == 1000000)
			{
				GameObject.FindWithTag("MainCamera").GetComponent<NotifyPush>().anim04buy = true;
			}
			if(_sum == 5000000)
			{
				GameObject.FindWithTag("MainCamera").GetComponent<NotifyPush>().anim05buy = true;
			}
			if(_sum == 1000000000)
			{
				GameObject.FindWithTag("MainCamera").GetComponent<NotifyPush>().anim06buy = true;
			}
		}
		if (!_buy) //если нажимаем кнопку покупки предмета, но предмет ещё не куплен
		{
			if (!_iManager.sku_all_inclusive)//если special offer не куплен
			{
				// The price is subtracted only when the offer is not owned.
				GameObject.FindWithTag("MainCamera").GetComponent<IManager>().score -= _sum; //вычитаем из очков стоимость предмета
			}

			if (!_dance)
			{
				GameObject.FindWithTag("GameController").GetComponent<MainAnalytics>().BuyItems(_name); //отсылка в аналитику, что предмет куплен
			}

			_buy = true;

			if (_dance)
			{
				GameObject.FindWithTag("GameController").GetComponent<AudioManager>().PlaySndKassa();
				_nameButton.text = ""+_local._txtLook; //меняем на кнопке текст "смотреть" вместо "купить"

				if(_local.Language == "Russian"){_nameButton.fontSize = 14;}
			}

			// Saved as 1, which Start reads back as bought.
			PlayerPrefs.SetInt(_keyButton, 1); 

			if (!_dance)
			{

				if (_sum == 2000){_comment.text = ""+_local._comment1b;}
				if (_sum == 500000){_comment.text = ""+_local._comment2b;}
				if (_sum == 5000000){_comment.text = "" + _local._comment3b;}

				UpdateSubText();
			}
		}
	}

	public void ChangeBonusMode(float speed)//изменяем скорость бонусного режима
	{
		_iManager._speedBonusMode = speed;
		
		if (Application.loadedLevelName == "GameMale")
		{
			// The cast truncates, so 1.5 is saved as 1. Scenes other than these two save nothing.
			PlayerPrefs.SetInt("Speed_mode1", (int)speed); //изменяем скорость в saves для GameMale
		}
		
		if (Application.loadedLevelName == "GameFemale")
		{
			PlayerPrefs.SetInt("Speed_mode2", (int)speed); //изменяем скорость в saves для GameFemale
		}
	}

	public void OnGlow(GameObject glow)
	{
		glow.SetActive(true);
	}
}
