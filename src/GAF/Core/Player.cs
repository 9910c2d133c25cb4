/*
 * Cycles a GAF movie clip through idle animations: Idle1 plays until _timer01 passes 0.5 (about 5
 * seconds at 0.1 per second), then Idle2, Idle3 or Idle4 plays in turn.
 */
using UnityEngine;

namespace GAF.Core{
	public class Player : MonoBehaviour {

		public float _timer01;
		GAFMovieClip _movieClip;
		int idleState;
		int endIdle;
		
		// Use this for initialization
		void Start () {
			_movieClip = gameObject.GetComponent<GAFMovieClip>();
			_movieClip.setSequence("Idle1",true);
		}
		
		// Update is called once per frame
		void Update () {
			_timer01+=0.1f*Time.deltaTime;
			if(_timer01>0.5f){
				if(idleState==0){
					_movieClip.setSequence("Idle2",true);
					endIdle = 109;
				}
				if(idleState==1){
					_movieClip.setSequence("Idle3",true);
					endIdle = 159;
				}
				if(idleState==2){
					_movieClip.setSequence("Idle4",true);
					endIdle = 184;
				}
				// Reaching the chosen end frame returns to Idle1, restarts the timer and moves
				// idleState through 0, 1, 2 in a loop.
				if(_movieClip.currentFrameNumber == endIdle){
					_movieClip.setSequence("Idle1",true);
					_timer01 = 0;
					idleState+=1;
					if(idleState>2){
						idleState = 0;
					}
				}
			}
		}
	}
}
