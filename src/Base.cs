using UnityEngine;

public class Base : MonoBehaviour {

	GameObject currBanknota;

	GameObject[] money;
	GameObject[] popUpScore;
	[SerializeField]
	GameObject plusScore;
	
	[SerializeField]
	IManager _iManager;//интерфейс
	
	Camera _camera;//камера
	Vector3 _resp; //для координат входа банкноты в зону игры
	Vector3 _startPos;//для определения потягивания банкноты
	Vector3 _lastPos;
	Vector3 _startRot;//вектор для ротации
	
	public AudioClip[] _clipBill; //звуки захвата банкноты

	[SerializeField]
	Animator _animPanel;//енимация панелей

	int rndMoneyPos;//рандомная позиция банкноты
	int intBonus;//бонус за клик

	AudioSource _audio; //глобальный звук

	// Use this for initialization
	void Start () {
		_audio = GetComponent<AudioSource>(); //глобальный звук
		money = GameObject.FindGameObjectsWithTag("Money"); //отсылка к очкам, отлипающим от банкноты при клике игрока
		popUpScore = GameObject.FindGameObjectsWithTag("Score");
		_camera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
		_startRot = new Vector3(this.transform.position.x,this.transform.position.y,Random.Range(80,120)); //угол 
		_resp = this.transform.position; //заполняем вектор для респавна банкноты
		_iManager = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<IManager>();
	}
	
	// Update is called once per frame
	void Update () {
		_audio.volume = _iManager._volSound;
		// Checked every frame, so releasing away from the note still ends the drag.
		if(Input.GetMouseButtonUp(0)) currBanknota = null; //если отпустили мышку, то перестаём перетаскивать банкноту
	}

	void OnMouseOver() //игрок водит по банкноте, она скользит
	{
	// No note is grabbed while either panel flag is set.
	if (!_animPanel.GetBool("Open") && !_animPanel.GetBool("Open2"))
		{
			Vector3 _mousePos = _camera.ScreenToWorldPoint(Input.mousePosition); //позиция мыши

			if(Input.GetMouseButtonDown(0)) //как только игрок потянул банкноту
			{
				_startPos = _camera.ScreenToWorldPoint(Input.mousePosition); //узнаём позицию
			}

			// A press must move more than 0.15 world units before a note is taken.
			if(Input.GetMouseButton(0) && Vector3.Distance(_startPos, _mousePos) > 0.15f) //если игрок двигает мышкой по банкноте 
			{
				// Only one note is taken per drag, until a release clears currBanknota.
				if(currBanknota==null) //если на данный момент не перетаскивается другая банкнота
				{
					foreach(GameObject _bank in money)
					{
						// Takes the first pooled note that is not already following. If none is
						// free, nothing is scored.
						if(!_bank.GetComponent<Money>()._followMoney) //если банкнота не перетаскивается и не залетела в зону игры
						{
							_bank.transform.localPosition = new Vector3(0.0058f, 0f, -0.003f);

							_bank.GetComponent<Money>()._followMoney = true;
							currBanknota = _bank;
							currBanknota.GetComponent<Money>().vector = Random.Range(0,3);

							// The one-shot makes its own random pick, independent of the clip
							// assigned here.
							_audio.clip = _clipBill[Random.Range(0, _clipBill.Length)];
							_audio.PlayOneShot(_clipBill[Random.Range(0, _clipBill.Length)]); //звук скольжения

							foreach(GameObject _pop in popUpScore) //создаём бонус за клик
							{
								if(!_pop.GetComponent<PlusScore>().follow)
								{
									_pop.GetComponent<PlusScore>().follow = true;
									_pop.transform.position = new Vector3(_mousePos.x + 0f , _mousePos.y + 0f, -1);
									// Integer Range excludes the max, so this is 5 to 9. It is set
									// only when a free popup exists.
									intBonus = Random.Range(5,10);
									break;
								}
							}
							// Score and clicks count even when no popup was free.
							_iManager.ScoreChange();
							_iManager.click++;
							break;
						}
					}
				}
			}

			if(Input.GetMouseButtonUp(0)) //когда мышку отпускаем
			{
				currBanknota = null;
			}
		}
	}
	
	void OnMouseUp() //руку убрал
	{
		currBanknota = null;
	}
}
