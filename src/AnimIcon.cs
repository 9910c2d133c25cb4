/*
 * Loops the GAF movie clip on the same object over a frame range: it jumps to _startAnim, then
 * jumps back each time the current frame equals _endAnim.
 */
using UnityEngine;

public class AnimIcon : MonoBehaviour {
	
	public uint _startAnim;
	public uint _endAnim;
	GAF.Core.GAFMovieClip _movieClip;

	int _animState = 0;

	// Use this for initialization
	void Start () {
		_movieClip = this.gameObject.GetComponent<GAF.Core.GAFMovieClip>();
	}
	
	// Update is called once per frame
	void Update () {
		if (_animState == 0)
		{
			_movieClip.internalFrameNumber = _startAnim;
			_animState = 1;
		}

		if (_animState == 1)
		{
			if(_movieClip.currentFrameNumber == _endAnim)
			{
				_movieClip.internalFrameNumber = _startAnim;
				// Resetting to state 0 makes the next Update set the start frame once more.
				_animState = 0;
			}
		}
	}
}
