/*
 * Runs a truck bonus: the truck jumps out at one side, rides between x = ±4.8 until it has hit an
 * edge three times, then jumps back in and calls IManager.StopTurbo. getLine sets which side the
 * truck comes from and the direction it travels. Every 0.25 seconds, ClearMoney gives bills tagged
 * Kupyra in a low band of the screen a BoxCollider2D and a gravity-free Rigidbody2D.
 * OnTriggerEnter2D then destroys those bills through Bill.DestroyBill. The camera's "Quake2"
 * trigger is set on every frame.
 */
using GAF;
using UnityEngine;
using UnityEngine.UI;
using GAF.Core;

namespace GAF.Core
{
	public class Truck : MonoBehaviour
	{
		int stateAnim;

		private GAFMovieClip _movieClip;

		/// <summary>
		/// Lane index: shifted by ±4 on jump out, set to 0 or 6 at the left or right edge.
		/// </summary>
		public int line;
		/// <summary>
		/// Read every frame: 3 and above gives orient 1, below 3 gives orient -1.
		/// </summary>
		public int getLine;

		GameObject player;
		int vectTruck=-1;

		float step=0.8f;

		private IManager _iManager;

		float tmr01;
		int turn;

		/// <summary>
		/// Distance per frame with no deltaTime scaling; at the default of 0 the truck does not
		/// move.
		/// </summary>
		public float speed=0;

		int orient=1;


		/// <summary>
		/// scale1 is used for the jump sequences and scale2 for riding; a negative x scale mirrors
		/// the sprite.
		/// </summary>
		float scale1=0.009f;
		float scale2=0.007f;


		int _counterMoney;

		void Start () 
		{			
			_iManager=GameObject.FindWithTag("MainCamera").GetComponent<IManager>();

			_movieClip=gameObject.GetComponent<GAFMovieClip>();

			player=GameObject.FindWithTag("Player");
		}

		void Update () 
		{
			GameObject.FindWithTag("MainCamera").GetComponent<Animator>().SetTrigger("Quake2");


			if(getLine>=3){orient=1;}
			if(getLine<3){orient=-1;}

			tmr01+=1*Time.deltaTime;
			if(tmr01>0.25f)
			{
				ClearMoney();
				tmr01=0;
			}

			if(stateAnim==0)
			{
				if(orient==1){transform.localScale=new Vector3(scale1,scale1,1);}
				if(orient==-1){transform.localScale=new Vector3(-1*scale1,scale1,1);}

				_movieClip.setSequence("Jump_out",true);
				if(_movieClip.currentFrameNumber==_movieClip.currentSequence.endFrame
					&& _movieClip.currentSequence.name=="Jump_out")
				{
					// With orient 1, the truck lands at x = 3.2 and line grows by 4, for example
					// from 2 to 6.
					if(orient==1){transform.position=new Vector3(3.2f,-2.2f,transform.position.z);line+=4;}
					if(orient==-1){transform.position=new Vector3(-3.2f,-2.2f,transform.position.z);line-=4;}

					_movieClip.setSequence("Collect_Ride",true);

					if(orient==1){transform.localScale=new Vector3(scale2,scale2,1);}
					if(orient==-1){transform.localScale=new Vector3(-1*scale2,scale2,1);}

					gameObject.transform.position=new Vector3(gameObject.transform.position.x,-2.2f,gameObject.transform.position.z);

					stateAnim=1;
				}


			}

			if(stateAnim==1)
			{
				if(_movieClip.currentFrameNumber==_movieClip.currentSequence.endFrame 
					&& _movieClip.currentSequence.name=="Collect_Ride")
				{
					_movieClip.setSequence("Collect_Ride",true);
				}

				// With orient -1 the sign is inverted, so vectTruck -1 moves right. With step 0.8
				// and speed 0.1, each frame moves 0.08 units.
				if(orient==1){transform.Translate(step*speed*vectTruck,0,0);}
				if(orient==-1)
				{
					if(vectTruck==1){transform.Translate(-1*step*speed,0,0);}
					if(vectTruck==-1){transform.Translate(step*speed,0,0);}
				}

				// At the left edge, both orientations choose the vectTruck value that makes the
				// next move go right.
				if(transform.position.x<-4.8)
				{
					if(orient==1){transform.localScale=new Vector3(-1*scale2,scale2,1);vectTruck=1;turn++;line=0;}
					if(orient==-1){transform.localScale=new Vector3(-1*scale2,scale2,1);vectTruck=-1;turn++;line=0;}
				}

				if(transform.position.x>4.8)
				{
					if(orient==1){transform.localScale=new Vector3(scale2,scale2,1);vectTruck=-1;turn++;line=6;}
					if(orient==-1){transform.localScale=new Vector3(scale2,scale2,1);vectTruck=1;turn++;line=6;}
				}

				if(turn==3)
				{
					vectTruck=1;
					stateAnim=2;
					_movieClip.setSequence("Jump_in",true);

					if(orient==1){transform.localScale=new Vector3(scale1,scale1,scale1);}
					if(orient==-1){transform.localScale=new Vector3(-1*scale1,scale1,scale1);}

					if(line==0){transform.position=new Vector3(+2.4f,-2,transform.position.z);}
					if(line==6) {transform.position=new Vector3(-2.4f,-2,transform.position.z);}
				}
			}

			if(stateAnim==2)
			{

				if(_movieClip.currentFrameNumber==_movieClip.currentSequence.endFrame
					&& _movieClip.currentSequence.name=="Jump_in")
				{
					if(orient==1)
					{line=6;}
					
					if(orient==-1)
					{line=0;}

					_counterMoney=0;
					turn=0;
					stateAnim=0;
					vectTruck=-1;

					// Lets IManager leave turbo once the truck has jumped back in.
					_iManager.StopTurbo();
				}

			}

		}

		void OnTriggerEnter2D(Collider2D coll) 
		{
			if(coll.tag=="Kupyra"){coll.GetComponent<Bill>().DestroyBill();}
		}

		void ClearMoney()
		{
			GameObject[] kps=GameObject.FindGameObjectsWithTag("Kupyra");

			float xTruck=gameObject.transform.position.x;
			float yTruck=gameObject.transform.position.y;

			foreach(GameObject kp in kps)
			{
				float xkp=kp.transform.position.x;
				float ykp=kp.transform.position.y;

				// Together with the inner checks, this limits bills to y between -2.5 and -1.1.
				if(ykp<-1.1f && ykp>-3f)
				{
					if(vectTruck==-1 && ykp>-2.5f && ykp<0)
					{
						if(kp.GetComponent<BoxCollider2D>()==null){kp.AddComponent<BoxCollider2D>();}
						// Gravity is set to zero so the added body does not make the bill fall.
						if(kp.GetComponent<Rigidbody2D>()==null){kp.AddComponent<Rigidbody2D>();kp.GetComponent<Rigidbody2D>().gravityScale=0;}
						_counterMoney++;
					}

					if(vectTruck==1 && ykp>-2.5f && ykp<0)
					{
						if(kp.GetComponent<BoxCollider2D>()==null){kp.AddComponent<BoxCollider2D>();}
						if(kp.GetComponent<Rigidbody2D>()==null){kp.AddComponent<Rigidbody2D>();kp.GetComponent<Rigidbody2D>().gravityScale=0;}
						_counterMoney++;
					}
				}

			}

			_counterMoney=0;
		}
	}
}
