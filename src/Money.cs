/*
 * Drives one draggable bill: each frame it picks a texture from IManager's bonusMode, male and
 * _buyHand flags, and while the mouse button is held over it the bill follows the cursor at z 0.
 * Once it is dragged more than 0.25 units from where the cursor entered, it flies upward, drifting
 * by vector, shrinking and spinning. Above y 10 it calls AddCash and AddBill on IManager, then
 * parks at (0, -10, 0) at full scale.
 */
using UnityEngine;

public class Money : MonoBehaviour {

	
	Vector3 _resp;
	Vector3 _startPos;
	Vector3 _lastPos; 
	Vector3 _startRot;
	Camera _camera;
	public bool _followMoney; 
	public int vector;


	private IManager _iManager;
	public int naminal;
	public bool bonusMode;
	[SerializeField]
	private Texture _sprite1;
	[SerializeField]
	private Texture _sprite2;
	[SerializeField]
	private Texture _sprite3;
	[SerializeField]
	private Texture _sprite4;
	public float speedScale = 1f;

	// Use this for initialization
	void Start() {
		_iManager = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<IManager>();
		// Random.Range with int bounds excludes the top, so the Z angle is 80 to 119 degrees.
		_startRot = new Vector3 (transform.eulerAngles.x, transform.eulerAngles.y, Random.Range (80, 120));
		_camera = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<Camera> ();
		_resp = gameObject.transform.position;
		transform.eulerAngles = _startRot;
	}
	
	// Update is called once per frame
	void Update () {

		bonusMode = _iManager.bonusMode;
		if (bonusMode) {
			if(gameObject.GetComponent<MeshRenderer>().material.mainTexture!=_sprite2){
				gameObject.GetComponent<MeshRenderer>().material.mainTexture = _sprite2;
			}
		}else{
			if(!_iManager.male){
				if(_iManager._buyHand){
					gameObject.GetComponent<MeshRenderer>().material.mainTexture = _sprite3;
				}
				if(!_iManager._buyHand){
					gameObject.GetComponent<MeshRenderer>().material.mainTexture = _sprite1;
				}
			}else{
				if(gameObject.GetComponent<MeshRenderer>().material.mainTexture!=_sprite1){
					gameObject.GetComponent<MeshRenderer>().material.mainTexture = _sprite1;
				}
			}
		}

		if (_followMoney) {
						FollowMoney ();
				}


				if (transform.position.y > 10f) {



						_followMoney = false;

						transform.localEulerAngles = new Vector3 (270f, 15f, 0f);
						_iManager.AddCash ();
						_iManager.AddBill ();
						transform.position = _resp;
						transform.position = new Vector3 (0, -10f, 0);

						speedScale = 1;
			transform.localScale = new Vector3 (speedScale, speedScale, speedScale);

				}
	}
	
	
	void OnMouseEnter() {
		var mousePos = _camera.ScreenToWorldPoint (Input.mousePosition);

		_startPos = mousePos;
	}
	
	void OnMouseOver() {
		var mousePos = _camera.ScreenToWorldPoint (Input.mousePosition);
		if (Input.GetMouseButton (0)) {
			transform.position = new Vector3(mousePos.x, mousePos.y, 0);
			// The 0.25 distance separates a flick from a plain hold: below it the bill only tracks
			// the cursor.
			if(Vector3.Distance(_startPos,mousePos)>0.25f){
				_followMoney = true;
			}
		
		}
	}
	
	public void FollowMoney(){
		transform.position += Vector3.up*10f*Time.deltaTime;
		if (vector == 1) {
			// Vector3.left is (-1, 0, 0), so vector 1 drifts right and vector 2 drifts left at 3
			// units per second, while vertical speed is 10.
			transform.position -= Vector3.left * 3f * Time.deltaTime;
		}
		if (vector == 2) {
			transform.position += Vector3.left * 3f * Time.deltaTime;
		}
		
		// Scale drops by 1 per second from its value when the flight began.
		speedScale-=1f*Time.deltaTime;
		transform.localScale = new Vector3(speedScale*1,speedScale*1,speedScale*1);
		transform.Rotate(2f*1,2f*1,2f*1);
	}
}
