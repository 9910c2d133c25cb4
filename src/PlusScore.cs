/*
 * A floating score label. While follow is set, each frame fades it by 0.75 alpha per second,
 * raises it by 2.5 units per second and drifts it sideways by vector. It also picks which of the
 * four mode objects to show from the manager's bonusMode and purchase flags. When alpha drops
 * below zero, RestartObj parks the label at y -10 and clears follow, leaving it ready to be
 * reused.
 */
using UnityEngine;

public class PlusScore : MonoBehaviour {
	public float _count;
	public int vector;
	private float speed;
	private TextMesh _textMesh;
	private float _alpha;
	public bool follow;
	private IManager _iManager;
	public GameObject _mode1;
	public GameObject _mode2;
	public GameObject _mode3;
	public GameObject _mode4;
	[SerializeField] GameObject[] _numbers;
	// Use this for initialization
	void Start () {
		_iManager = GameObject.FindWithTag("MainCamera").GetComponent<IManager>();
		_textMesh = gameObject.GetComponent<TextMesh>();
		speed = Random.Range(0.5f,1f);
		// The integer Random.Range excludes its upper bound, so vector is 0, 1 or 2. 0 means no
		// drift, 1 drifts toward +x and 2 drifts toward -x.
		vector = Random.Range(0, 3);
		vector = Random.Range(0, 3);
		_alpha = 1;
	}
	
	// Update is called once per frame
	void Update () {
		if(follow){
			FollowScore();
			ApplyScore();
		}
	}

	public void ApplyScore(){

		// Outside bonus mode, having only the 100 flag shows mode3, the 500 flag shows mode4
		// whether or not 100 is set, and having neither shows mode1.
		if(!_iManager.bonusMode){
			if(_iManager.sku_tap_100 && !_iManager.sku_tap_500){//mode 3
				_mode1.SetActive(false);
				_mode2.SetActive(false);
				_mode3.SetActive(true);
				_mode4.SetActive(false);
			}else if(_iManager.sku_tap_500 && !_iManager.sku_tap_100){//mode 4
				_mode1.SetActive(false);
				_mode2.SetActive(false);
				_mode3.SetActive(false);
				_mode4.SetActive(true);
			}else if(_iManager.sku_tap_500 && _iManager.sku_tap_100){
				_mode1.SetActive(false);
				_mode2.SetActive(false);
				_mode3.SetActive(false);
				_mode4.SetActive(true);
			}else{
				_mode1.SetActive(true);
				_mode2.SetActive(false);
				_mode3.SetActive(false);
				_mode4.SetActive(false);
			}
		}
		// In bonus mode too the 500 boost wins over the 100 one. With neither boost, mode2 shows.
		if(_iManager.bonusMode){
			if(_iManager.sku_tap_100 && !_iManager.sku_tap_500){//mode 3
				_mode1.SetActive(false);
				_mode2.SetActive(false);
				_mode3.SetActive(true);
				_mode4.SetActive(false);
			}else if(_iManager.sku_tap_500){//mode 4
				_mode1.SetActive(false);
				_mode2.SetActive(false);
				_mode3.SetActive(false);
				_mode4.SetActive(true);
			}else{
				_mode1.SetActive(false);
				_mode2.SetActive(true);
				_mode3.SetActive(false);
				_mode4.SetActive(false);
			}
		}

	}


	public void FollowScore(){
		// Starting from 1, the label fades out after about 1 / 0.75 ≈ 1.33 seconds.
		_alpha -= .75f * Time.deltaTime;
		if(_alpha < 0){
			RestartObj();
		}
		_textMesh.color = new Color(1,1,1,_alpha);
		// _numbers needs at least four entries. They all share the label's alpha under a fixed
		// green tint.
		_numbers[0].GetComponent<SpriteRenderer>().color = new Color(0.25f,0.6f,0.26f,_alpha);
		_numbers[1].GetComponent<SpriteRenderer>().color = new Color(0.25f,0.6f,0.26f,_alpha);
		_numbers[2].GetComponent<SpriteRenderer>().color = new Color(0.25f,0.6f,0.26f,_alpha);
		_numbers[3].GetComponent<SpriteRenderer>().color = new Color(0.25f,0.6f,0.26f,_alpha);
		transform.position += Vector3.up * 2.5f * Time.deltaTime;
		if(vector == 1){
			// Subtracting Vector3.left moves toward +x.
			transform.position -= Vector3.left * 1.5f * Time.deltaTime;
		}
		if(vector == 2){
			transform.position += Vector3.left * 1.5f * Time.deltaTime;
		}
	}
	/// <summary>
	/// Resetting alpha to 1 here lets the next use start fully opaque.
	/// </summary>
	public void RestartObj(){
		_alpha = 1;
		transform.position = new Vector3(0,-10,0);
		follow = false;
	}
}
