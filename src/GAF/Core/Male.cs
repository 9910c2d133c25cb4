/*
 * Replaces the player with a riding truck once the score from IManager passes 500, then runs a
 * three-stage animation: jump out, ride back and forth for a while, then jump back in. While the
 * truck is active, the player is hidden by zero scale, Mechanic is disabled and IManager.bonusMode
 * is true; all three are restored at the end. stateAnim moves from 0 to 1 to 2 and back to 0.
 * Because _bonusTruck is never cleared here, this component starts the bonus at most once.
 */
using GAF;
using UnityEngine;
using GAF.Core;
using UnityEngine.UI;
namespace GAF.Core
{
	public class Male : MonoBehaviour
	{
		/// <summary>
		/// Sign of horizontal motion: -1 moves left, +1 moves right.
		/// </summary>
		int vectTruck=-1;

		[SerializeField]
		private GameObject truck;
		private GAFMovieClip _movieTruck;

		float step=0.8f;
		/// <summary>
		/// Counts half-second ticks during the ride; 48 ticks is about 24 seconds.
		/// </summary>
		int turnTruck;

		int score;
		float speedTruck=100;
		private IManager _iManager;

		int stateAnim;

		public bool _bonusTruck;

		void Start ()
		{
			// Overrides the initializer, so the truck rides at one unit per second.
			speedTruck=1f;

			truck.SetActive(false);

			_iManager=GameObject.FindWithTag("MainCamera").GetComponent<IManager>();

			_movieTruck=truck.GetComponent<GAFMovieClip>();

			_mechanic=GetComponent<Mechanic>();
		}

		int line;

		private Mechanic _mechanic;

		void Update () 
		{
			line=_mechanic.line;

			score=_iManager.score;

			if(score>500 && _bonusTruck==false)
			{
				truck.SetActive(true);

				_iManager.bonusMode=true;

				// Zero scale hides the player but keeps this object active, so Update keeps
				// driving the truck.
				transform.localScale=new Vector3(0,0,0);

				truck.transform.position=transform.position;
				// Keeps the player's x position but pins the truck to the ground height of -2.2.
				truck.transform.position=new Vector3(truck.transform.position.x,-2.2f,truck.transform.position.z);

				_mechanic.enabled=false;

				_bonusTruck=true;
			}

			if(truck.activeSelf==true)
			{
					if(stateAnim==0)
					{
						// Re-requested every frame; the end-frame check then starts the ride from
						// the right edge.
						_movieTruck.setSequence("Jump_out",true);
						if(_movieTruck.currentFrameNumber==_movieTruck.currentSequence.endFrame)
						{
							truck.transform.position=new Vector3(5.4f,-2.2f,0);
							_movieTruck.setSequence("Collect_Ride",true);
							stateAnim=1;
						}
					}

					if(stateAnim==1)
					{
						tmr01+=1*Time.deltaTime;
						if(tmr01>0.5f)
						{
							tmr01=0;
							turnTruck++;
						}

						truck.transform.Translate(speedTruck*vectTruck*Time.deltaTime,0,0);

						if(_movieTruck.currentFrameNumber==_movieTruck.currentSequence.endFrame 
							&& _movieTruck.currentSequence.name=="Collect_Ride")
						{_movieTruck.setSequence("Collect_Ride",true);}

						// Edges at ±5.4 mirror the sprite by negating its x scale and reverse
						// vectTruck.
						if(truck.transform.position.x<-5.4)
						{
							truck.transform.localScale=new Vector3(-0.007f,0.007f,0.007f);
							vectTruck=1;
						}

						if(truck.transform.position.x>5.4)
						{
							truck.transform.localScale=new Vector3(0.007f,0.007f,0.007f);
							vectTruck=-1;
						}

						// turnTruck rises by one per tick, so this equality is reached exactly
						// once per ride.
						if(turnTruck==48)
						{
							_movieTruck.setSequence("Jump_in",true);
							stateAnim=2;
							// Moves the still-hidden player to its lane while Jump_in plays.
							transform.position=new Vector3(step*(line-3),-2.2f,0);
						}
					}

					if(stateAnim==2)
					{
						if(_movieTruck.currentFrameNumber==_movieTruck.currentSequence.endFrame)
						{
							truck.transform.Translate(4*step,0,0);
							// Restores the player's visible scale, which undoes the zero scale set
							// at bonus start.
							transform.localScale=new Vector3(0.009f,0.009f,0.009f);
							turnTruck=0;
							stateAnim=0;
							vectTruck=-1;
							_mechanic.enabled=true;
							_iManager.bonusMode=false;
							truck.SetActive(false);
						}
					}
			}
		}


	    float tmr01;
		void ClearMoney()
		{
			GameObject[] kps=GameObject.FindGameObjectsWithTag("Kupyra");

			float xTruck=truck.transform.position.x;
			float yTruck=truck.transform.position.y;
			foreach(GameObject kp in kps)
			{
				float xkp=kp.transform.position.x;
				float ykp=kp.transform.position.y;

				if(ykp<-0.75f)
				{
					if(vectTruck==-1 && xkp>xTruck-3 && xkp<xTruck-2)
					{
					}

					if(vectTruck==1 && xkp>xTruck+2 && xkp<xTruck+3)
					{
					}
				}

			}
		}
	}
}
