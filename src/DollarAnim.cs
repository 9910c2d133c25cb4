/*
 * Grows and fades a pooled pop-up sprite while active is true, then resets itself and clears
 * active so Bill.DestroyBill can reuse it.
 */
using UnityEngine;

public class DollarAnim : MonoBehaviour {
	private float currScale;
	private float startScale = 0.23f;
	private float _alpha;
	public int _xFactor = 1;
	public float _yFactor = 1f;
	public bool active = false;
	private Transform _transform;

	// Use this for initialization
	void Start () {
		// _xFactor scales both the start size and the growth per frame; with 1 the start is 0.23.
		startScale = startScale * _xFactor;
		this._transform = transform;
		this.currScale = this.startScale;
		_alpha = 1f;
	}
	
	// Update is called once per frame
	void Update () {
		if (active) {
			currScale += 0.005f * _xFactor;
			this._transform.localScale = new Vector3(this.currScale,this.currScale,1f);

			// With _yFactor 1, alpha falls 0.025 per frame, so a fade lasts about 40 frames.
			_alpha -= _yFactor*0.025f;
			this.gameObject.GetComponent<SpriteRenderer>().color = new Color (0.25f,0.6f,0.26f,_alpha);

			if (_alpha<= 0) {
				_alpha = 1f;
				currScale = startScale;
				this.active = false;
			}
		}
	}
}
