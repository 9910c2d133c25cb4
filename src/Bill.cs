using UnityEngine;

public class Bill : MonoBehaviour {

	public float _count;
	public int massiv;
	public int vector;
	public bool activ;
	float speed;
	float speed2;

	IManager _iManager;

	[SerializeField]
	Material _mat1;
	[SerializeField]
	Material _mat2;

	BoxCollider2D _box; //хитбокс банкноты (не используется)
	
	[SerializeField]
	GameObject popupScore; //всплывающее окно, которое поднимается вверх, когда банкнота удаляется (используется пул)
	bool _phisics;	//включение физики

	// Use this for initialization
	void Start () {
		speed2 = 1f;
		_iManager = GameObject.FindWithTag("MainCamera").GetComponent<IManager>();
		// Float Range, so 0.25 to 0.5. speed2 is 1, or 1.5 with the bonus material.
		speed = Random.Range(0.25f,0.5f); //скорость
		vector = Random.Range(0,3); //направление
	}

	public void ChangeMat(bool onBonus) //Меняем внешность бонуса и скорость
	{
		if (onBonus)
		{
			speed2 = 1.5f;
			this.gameObject.GetComponent<MeshRenderer>().material = _mat2;
		}
		else
		{
			speed2 = 1f;
			this.gameObject.GetComponent<MeshRenderer>().material = _mat1;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// A note outside this range is not moved away, so this repeats every frame; DestroyBill
		// tolerates repeated calls.
		if (this.transform.position.x > 3.2f || this.transform.position.x < -3.2f)
		{
			DestroyBill(); //все банкноты, достигшие границы по бокам этой области -> уплывает
		}

		if (activ) //банкнота падает вниз
		{
			// Falls until y -2.1, then rests in place.
			if (this.transform.position.y > -2.1f)
			{
				this.transform.position -= Vector3.up * speed * speed2 * Time.deltaTime;  
				if (vector == 0) // прямо
				{
					// Drifts at 0.07 of the sideways rate used by the other two directions.
					this.transform.position -= Vector3.left * 0.07f * Time.deltaTime * (-speed) * speed2;
					// Rotation follows Time.time, so notes with the same vector and speed turn in
					// step.
					this.transform.rotation = Quaternion.Euler(Mathf.Cos(Time.time)*100 * speed * speed2, Mathf.Cos(Time.time)*100 * speed * speed2, Mathf.Cos(Time.time)*100 * speed * speed2);
				}

				if (vector == 1) // вправо
				{
					this.transform.position -= Vector3.left * Mathf.Sin(Time.time) * 1f * Time.deltaTime * speed;
					this.transform.rotation = Quaternion.Euler(Mathf.Cos(Time.time)*100 * speed, Mathf.Cos(Time.time)*100 * -speed, Mathf.Cos(Time.time)*100 * -speed * speed2);
				}

				if (vector == 2) // влево
				{
					this.transform.position -= Vector3.left * Mathf.Sin(Time.time) * 1f * Time.deltaTime * (-speed) * speed2;
					this.transform.rotation = Quaternion.Euler(290, Mathf.Cos(Time.time)*100 * speed * speed2, Mathf.Cos(Time.time)*100 * speed * speed2);
				}
			}
		}
	}

	public void DestroyBill() //функция удаления банкноты
	{
		// Parking at y -15 and clearing activ means only the first call spawns an icon.
		if (activ) //в самом низу создаём поп-ап окно
		{
			GameObject _go = null;
			GameObject[] _popUp = GameObject.FindGameObjectsWithTag("DollarIco"); //проверяем есть ли свободные ящики, которые уже были созданны
			// Keeps the last free icon found.
			foreach(GameObject _pop in _popUp)
			{
				if(!_pop.GetComponent<DollarAnim>().active)//если есть свободный ящик
				{
					_go = _pop; //записываем его вместо создания нового
				}
			}

			if(_go == null)
			{
				_go = Instantiate(popupScore, this.transform.position, this.transform.rotation); //свободных ящиков нет, создаём новый
				// Only newly created icons destroy themselves after 1.5 s; reused icons persist.
				Destroy (_go, 1.5f);
			}

			_go.GetComponent<DollarAnim>().active = true; //включение анимации поп-апа
			_go.transform.position = this.transform.position;
			_go.transform.rotation = Quaternion.Euler(0f,0f, 0f);

			this.transform.position = new Vector3(0f,-15f, 0f);
			activ = false;
		}

		// The collider check stops repeated calls from destroying components twice.
		if (!_iManager.bonusMode && this.gameObject.GetComponent<BoxCollider2D>() != null) //в обычном режиме удаляем физику банкноты
			{
				Destroy (this.gameObject.GetComponent<Rigidbody2D>());
				Destroy (this.gameObject.GetComponent<BoxCollider2D>());
			}
	}
}
