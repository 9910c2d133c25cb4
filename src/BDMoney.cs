using UnityEngine;

public class BDMoney : MonoBehaviour {

	/// <summary>
	/// Seven x cells by three y bands, refilled by CreateGrid.
	/// </summary>
	public int[,] grid = new int[7,3];

	public int line;
	public int column;

	public int summaryMoney = 0;

	float y1 = 0.1f;
	float y2 = -0.4f;
	float y3 = -1.7f;
	float y4 = -2.5f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetMouseButtonDown(2))
		{
			ClearGrid();
			CreateGrid();
			PrintGrid();
		}
	}

	public void ClearGrid()
	{
		for (int i = 0; i < 7; i++)//x
		{
			for (int h = 0; h < 3; h++)//y
			{
				grid[i,h] = 0;
			}
		}
	}

	void PrintGrid()
	{
		for (int i = 0; i < 7; i++)//x
		{
			for (int h = 0; h < 3; h++)//y
			{
				Debug.Log("grid[" + i + "," + h + "] = " + grid[i,h]);
			}
		}
	}

	public void FindMax()
	{
		int _maxCount = 0;
		for (int i = 0; i < 7; i++)//x
		{
			for (int h = 0; h < 3; h++)//y
			{
				if (grid[i,h] > _maxCount)
				{
					_maxCount = grid[i,h];
				}
			}
		}

		// The last cell holding the maximum wins ties. With an empty grid that is cell 6,2 with
		// summaryMoney 0.
		for (int i = 0; i < 7; i++)//x
		{
			for (int h = 0; h < 3; h++)//y
			{
				if (grid[i,h] == _maxCount)
				{
					line = i;
					column = h;
					summaryMoney = grid[i,h];
				}
			}
		}
	}

	/// <summary>
	/// Counts are only added, so ClearGrid must run first.
	/// </summary>
	public void CreateGrid()
	{
		for (int i = 0; i < 7; i++)//x
		{
			for (int h =0; h < 3; h++)//y
			{
				GameObject[] _banknots = GameObject.FindGameObjectsWithTag("Kupyra");
				foreach(GameObject _bn in _banknots)
				{
					float _x =_bn.transform.position.x; //вычисляем координыты банкноты
					float _y =_bn.transform.position.y;

					// Cell i is 0.8 wide from -2.8: i 0 is -2.8 to -2.0, i 6 is 2.0 to 2.8. Strict
					// bounds skip notes lying exactly on an edge.
					if (_x > -2.8f + 0.8f * (i) && _x < -2.8f + 0.8f * (i+1))
					{
						// h 0 is y -2.5 to -1.7, h 1 is -1.7 to -0.4, h 2 is -0.4 to 0.1.
						if (h == 0)
						{
							if (_y > y4 && _y < y3)//ряд с самыми негативными очками
							{
								grid[i,h]++;
							}
						}
						if (h == 1)
						{
							if (_y > y3 && _y < y2)//ряд с самыми положительными очками
							{
								grid[i,h]++;
							}
						}
						if (h == 2)
						{
							if (_y > y2 && _y < y1)//ряд с средними положительными очками
							{
								grid[i,h]++;
							}
						}
					}
				}
			}
		}
		FindMax();
	}

	public void ClearMoney()//удаляем банкноты по ящеику
	{
		float _szX = 0.5f;//размер отступа по x в центр
		float _szY = 0.5f;//размер отступа по y в центр
		GameObject[] _banknots = GameObject.FindGameObjectsWithTag("Kupyra");
		foreach(GameObject _bn in _banknots)
		{
			float _x =_bn.transform.position.x; //вычисляем координыты банкноты
			float _y =_bn.transform.position.y;

			if (_x > -2.8f + 0.8f * (line) - _szX && _x < -2.8f + 0.8f * (line+1) + _szX)
			{
				if (column == 0)
				{
					if (_y > y4 - _szY && _y < y3 + _szY)//ряд с самыми негативными очками
					{
						_bn.GetComponent<Bill>().DestroyBill();
					}
				}
				if (column == 1)
				{
					if (_y > y3 - _szY && _y < y2 + _szY)//ряд с самыми положительными очками
					{
						_bn.GetComponent<Bill>().DestroyBill();
					}
				}
				if (column == 2)
				{
					if (_y > y2 - _szY && _y < y1 + _szY)//ряд с средними положительными очками
					{
						_bn.GetComponent<Bill>().DestroyBill();
					}
				}
			}
		}
	}
}
