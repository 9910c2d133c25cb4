/*
 * Plays a sprite through a three-state cycle: a transform-in sequence, a side-to-side run, and a
 * transform-out sequence. Each Update reads the GAF clip's current frame, and the state moves on
 * only when the active sequence sits on its end frame. getLine picks the facing (orient), so one
 * code path serves both mirrored directions. During the run, frame 44 calls ClearMoney. Once turn
 * reaches 6, the exit sequence plays, the fields reset, and StopTurbo is called on the IManager
 * found on the main camera.
 */
using UnityEngine;

namespace GAF.Core{
public class Packman : MonoBehaviour {
		int stateAnim;
		GAFMovieClip _movieClip;
		/// <summary>
		/// Shifted by -4/+4 on entry, set to 0 or 6 at the screen edges, and shifted by +2/-2 on
		/// exit.
		/// </summary>
		public int line;
		public int getLine;
		GameObject player;
		IManager _iManager;
		float tmr01;
		int turn;
		public float speed;
		float step = .8f;
		int vectPackman =1;

		int orient = 1;
		// Use this for initialization
		void Start () {
			_iManager = GameObject.FindWithTag("MainCamera").GetComponent<IManager>();
			_movieClip = gameObject.GetComponent<GAFMovieClip>();
			player = GameObject.FindWithTag("Player");
		}
		float scale1 = .009f;
		float scale2 = .009f;
		// Update is called once per frame
		void Update () {
			// Recomputed every frame, so a change to getLine can flip orientation partway through
			// a cycle. Example: getLine 4 gives orient 1 and getLine 3 gives orient -1.
			if(getLine > 3){
				orient = 1;
			}

			if(getLine <= 3){
				orient = -1;
			}
			
			if(stateAnim == 0){

				if(orient == 1){
					transform.localScale = new Vector3(scale1 ,scale1 , 1);
				}
				if(orient == -1){
					transform.localScale = new Vector3(-1 * scale1 ,scale1 , 1);
				}
				_movieClip.setSequence("Into_Pacman",true);
				// The name check keeps the end-frame test from firing on a different sequence's
				// end frame before the switch to Into_Pacman takes effect.
				if(_movieClip.currentFrameNumber == _movieClip.currentSequence.endFrame && _movieClip.currentSequence.name == "Into_Pacman"){
					if(orient == 1){
						// 3 * step is 3 * 0.8 = 2.4 units, so the sprite jumps 2.4 left when
						// facing 1 and 2.4 right when facing -1.
						transform.Translate(-3 * step,0,0);
						line -=4;
					}
					if(orient == -1){
						transform.Translate(3 * step,0,0);
						line +=4;
					}
					_movieClip.setSequence("WakaWaka",true);
					if(orient == 1){
						transform.localScale = new Vector3(-1*scale2 ,scale2 , 1);
					}
					if(orient == -1){
						transform.localScale = new Vector3(scale2 ,scale2 , 1);
					}
					stateAnim = 1;
				}
			}

			if(stateAnim == 1){
				// Frame-rate independent: it counts seconds and wraps to 0 once it passes 1.
				tmr01+=1 * Time.deltaTime;

				if(tmr01 > 1){
					tmr01 = 0f;
				}
				// Runs on every Update while the clip is on frame 44, so ClearMoney can run more
				// than once if that frame is held.
				if(_movieClip.currentFrameNumber == 44){
					ClearMoney();
				}

				if(_movieClip.currentFrameNumber == _movieClip.currentSequence.endFrame && _movieClip.currentSequence.name == "WakaWaka"){
					_movieClip.setSequence("WakaWaka",true);
				}
				if(orient == 1){
					// The move is per frame rather than per second because it is not scaled by
					// Time.deltaTime. Example: speed 0.05 gives 0.04 units a frame, with the sign
					// set by vectPackman.
					transform.Translate(step * speed * vectPackman,0,0);
				}
				if(orient == -1){
					if(vectPackman == 1){
						transform.Translate(-step * speed,0,0);
					}
					if(vectPackman == -1){
						transform.Translate(step * speed,0,0);
					}
				}
				// Past an edge, vectPackman is set so the next move heads back toward the middle.
				// turn rises on every frame the x position stays beyond ±2.4.
				if(transform.position.x < -2.4f){
					if(orient == 1){
						transform.localScale = new Vector3(-1*scale2 ,scale2 , 1);
						vectPackman = 1;
						turn ++;
						line =0;
					}
					if(orient == -1){
						transform.localScale = new Vector3(-1*scale2 ,scale2 , 1);
						vectPackman = -1;
						turn ++;
						line =0;
					}
				}
				if(transform.position.x > 2.4f){
					if(orient == 1){
						transform.localScale = new Vector3(scale2 ,scale2 , 1);
						vectPackman = -1;
						turn ++;
						line =6;
					}
					if(orient == -1){
						transform.localScale = new Vector3(scale2 ,scale2 , 1);
						vectPackman = 1;
						turn ++;
						line =6;
					}

				}
				// turn climbs by one per frame, so this equality is always met before it could
				// skip past 6.
				if(turn == 6){
					vectPackman = 1;
					stateAnim = 2;
				}
			}

			if(stateAnim == 2){
				_movieClip.setSequence("From_Pacman",true);
				if(orient == 1){
					transform.localScale = new Vector3(scale2, scale2 , 1);
				}
				if(orient == -1){
					transform.localScale = new Vector3(-1 * scale2 ,scale2 , 1);
				}
				if(_movieClip.currentFrameNumber == _movieClip.currentSequence.endFrame && _movieClip.currentSequence.name == "From_Pacman"){
					if(orient == 1){
						// 2 * step is 1.6 units, applied as the clip returns from its transformed
						// state.
						gameObject.transform.Translate(2*step,0,0);
						line +=2;
					}
					if(orient == -1){
						gameObject.transform.Translate(-2*step,0,0);
						line -=2;
					}
					turn = 0;
					stateAnim = 0;
					vectPackman = 1;
				_iManager.StopTurbo();
				}
			}
		}

		/// <summary>
		/// Destroys, through Bill.DestroyBill, every Kupyra-tagged object lying below y -0.2 and
		/// strictly within 1 unit horizontally. Example: packX 0.5 covers kX from -0.5 to 1.5, both
		/// ends excluded.
		/// </summary>
		void ClearMoney(){
			GameObject[] gk = GameObject.FindGameObjectsWithTag("Kupyra");
			float packX = gameObject.transform.position.x;
			float packY = gameObject.transform.position.y;
			foreach(GameObject kt in gk){
				float kX = kt.transform.position.x;
				float kY = kt.transform.position.y;

				if(kY < -.2f){
					if(vectPackman == -1){
						if(kX > packX -1 && kX < packX + 1){
							kt.GetComponent<Bill>().DestroyBill();
						}
					}
					if(vectPackman == 1){
						if(kX > packX -1 && kX < packX + 1){
							kt.GetComponent<Bill>().DestroyBill();
						}
					}
				}
			}
		}
	}
}
