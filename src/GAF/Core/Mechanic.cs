/*
 * Drives a grid-based collector character through a GAF movie clip. While idle, it cycles idle
 * animations and keeps rebuilding the BDMoney grid; when the grid's current cell is non-zero, it
 * records that cell as the target. It then plays a collect sequence chosen by the line distance
 * (diff) and the column, moving step world units per line. ClearMoney removes the money at one
 * fixed clip frame of each collect sequence, and ChangeOrient mirrors the sprite for leftward
 * runs. LateUpdate ends a pending turbo once the current sequence reaches its end frame, then
 * calls IManager.StartTurbo.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using GAF;
using GAF.Controllers;
using GAF.Objects;
using GAF.Events;
using GAF.Core;

namespace GAF.Core
{
	#pragma warning disable 0168
	#pragma warning disable 0219
	
	public class Mechanic : MonoBehaviour 
	{
		 
		public bool male;

		/// <summary>
		/// World distance per grid line; every Translate below moves a multiple of it.
		/// </summary>
		float step = 0.8f;

		int side = 1;

		int facing;

		private AudioSource _audio;
		public AudioClip _sndSwing;

		private GAFMovieClip _movieClip;

		public bool _getMoney = false;

		int endFrame;

		[SerializeField] BDMoney _bdMoney;
		
		/// <summary>
		/// Current grid line of the character; Start puts it at 3, and only moves of two or more
		/// lines update it.
		/// </summary>
		public int line;
		int column;
		
		/// <summary>
		/// Target cell copied from _bdMoney when money is found; getColumn picks the L/M/H suffix
		/// of the collect sequence.
		/// </summary>
		public int getLine;
		public int getColumn;

		float _tmrIdle;
		
		/// <summary>
		/// Target line minus current line, fixed when the target is found; it picks the animation
		/// branch in Update.
		/// </summary>
		public int diff;

		bool orient;

		/// <summary>
		/// Phase of a long move (|diff| &gt; 2): 0 while the run sequence plays, 1 while the
		/// collect sequence plays.
		/// </summary>
		int stateAnim;

		string posX;
		string posY;

		int _selAnim;
		
		public float _timer01;

		/// <summary>
		/// Which idle variant plays next: 0 Look_around, 1 Hair_swing, 2 Hand_swing, then back to
		/// 0.
		/// </summary>
		int idleState = 0;

		private IManager _iManager;

		private void Start()
		{
			_audio = GetComponent<AudioSource> ();
			_iManager = GameObject.FindWithTag ("MainCamera").GetComponent <IManager>();

			_movieClip = this.gameObject.GetComponent<GAFMovieClip>();

			line = 3;
			
			_getMoney = false;
			
			_movieClip.setSequence("Idle", true);			
		}
		
		// Update is called once per frame
		private void Update() 
		{

			// Sound volume follows the manager every frame, so changes apply at once.
			_audio.volume = _iManager._volSound;

			if (!_getMoney && !_turbo)
			{
				// Grows by 0.1 per second, so an idle variant starts after about 5 seconds of
				// plain Idle.
				_timer01 += 0.1f * Time.deltaTime;
				
				if (_timer01 > 0.5f)
				{
					if (idleState == 0)
					{
						_movieClip.setSequence ("Look_around", true);
					}
					
					if (idleState == 1)
					{
						_movieClip.setSequence ("Hair_swing", true);
					}

					if (idleState == 2)
					{
						_movieClip.setSequence ("Hand_swing", true);
						
						if (_movieClip.currentSequence.name == "Hand_swing" && !_audio.isPlaying)
						{
							_audio.PlayOneShot (_sndSwing);
						}
					}

					// A variant has finished: return to Idle, restart the wait and step idleState
					// through 0, 1, 2.
					if (_movieClip.currentFrameNumber == _movieClip.currentSequence.endFrame)
					{
						_movieClip.setSequence ("Idle", true);
						_timer01 = 0.0f;
						idleState += 1;
					

						if (idleState > 2)
						{
							idleState = 0;
						}
					}
				}
				else
				{
					if (_movieClip.currentFrameNumber == _movieClip.currentSequence.endFrame)
					{
						_movieClip.setSequence ("Idle", true);
					}
				}

				_tmrIdle += 1f * Time.deltaTime;
				
				// _tmrIdle is only reset when money is found, so after the first 0.1 s the grid is
				// rebuilt and checked every frame until a non-zero cell appears.
				if (_tmrIdle > 0.1f) 
				{
					GetMoney ();
					
					if (_bdMoney.grid [_bdMoney.line, _bdMoney.column] != 0) 
					{
						getLine = _bdMoney.line;
						getColumn = _bdMoney.column;
						
						diff = getLine - line;
						
						_tmrIdle = 0;
						_getMoney = true;
					}
				}
			} 
			else if (_getMoney) 
			{
				_timer01 = 0.0f;
				_tmrIdle = 0.0f;

				// Columns 0, 1, 2 give suffix L, M, H; any other column keeps the previous suffix.
				switch (getColumn) 
				{
				case 0:
					posY = "L";
					break;
					
				case 1:
					posY = "M";
					break;
					
				case 2:
					posY = "H";
					break;
					
				default:
					break;
				}
				
				// Each case re-requests its sequence and calls ClearMoney every frame. The
				// end-frame check also matches the sequence name, so a previous sequence's end
				// frame cannot finish the collect.
				switch (diff) 
				{
				
				// Two lines right: after the collect, move 2 * 0.8 = 1.6 units and take the grid's
				// line as the new line.
				case 2:
					
					_movieClip.setSequence ("Collect_R2" + posY, true);
					
					ClearMoney ();		
					
					if (_movieClip.currentFrameNumber == _movieClip.currentSequence.endFrame && _movieClip.currentSequence.name == "Collect_R2" + posY) 
					{	
						line = _bdMoney.line;
						
						this.transform.Translate (step * 2, 0, 0);
						
						_movieClip.setSequence ("Idle", true);
						
						_getMoney = false;
					}

					break;
					
				// For diff 1, 0 and -1 the character collects without moving, and line is left
				// unchanged.
				case 1:
					_movieClip.setSequence ("Collect_R1" + posY, true);
					ClearMoney ();
					
					if (_movieClip.currentFrameNumber == _movieClip.currentSequence.endFrame && _movieClip.currentSequence.name == "Collect_R1" + posY) 
					{
						_getMoney = false;
					}
					break;
					
				case 0:
					_movieClip.setSequence ("Collect_C" + posY, true);
					
					ClearMoney ();		

					if (_movieClip.currentFrameNumber == _movieClip.currentSequence.endFrame && _movieClip.currentSequence.name == "Collect_C" + posY) 
					{
						_getMoney = false;
					}
					break;
					
				case -1:
					_movieClip.setSequence ("Collect_L1" + posY, true);					
					
					ClearMoney ();		

					if (_movieClip.currentFrameNumber == _movieClip.currentSequence.endFrame && _movieClip.currentSequence.name == "Collect_L1" + posY) 
					{
						_getMoney = false;
					}
					break;
					
				case -2:
					_movieClip.setSequence ("Collect_L2" + posY, true);
					
					ClearMoney ();		

					if (_movieClip.currentFrameNumber == _movieClip.currentSequence.endFrame && _movieClip.currentSequence.name == "Collect_L2" + posY) 
					{
						line = _bdMoney.line;						
						
						this.transform.Translate (-(step * 2), 0, 0);

						_movieClip.setSequence ("Idle", true);
						
						_getMoney = false;
					}
					
					break;
					
					
				default:
					break;
				}
				
				if (diff > 2 || diff < -2) {
					if (getLine - line > 0) {
						int val = getLine - line - 2;
						
						if (stateAnim == 0) 
						{
							_movieClip.setSequence ("Run_R" + val, true);
						}
						
						if (_movieClip.currentFrameNumber == _movieClip.currentSequence.endFrame && _movieClip.currentSequence.name == "Run_R" + val) 
						{
							if (stateAnim == 0) 
							{
								this.transform.Translate (step * val, 0, 0);
							}
							stateAnim = 1;
						}
						
						// Checked after the run block, so the collect sequence is requested in the
						// same frame the run finishes.
						if (stateAnim == 1) 
						{
							_movieClip.setSequence ("Collect_" + posY, true);
							ClearMoney ();
							
							if (_movieClip.currentFrameNumber == _movieClip.currentSequence.endFrame && _movieClip.currentSequence.name == "Collect_" + posY) 
							{
								line = _bdMoney.line;
								
								if (stateAnim == 1) 
								{
									this.transform.Translate (step * 2, 0, 0);
								}
								
								_movieClip.setSequence ("Idle", true);
								
								stateAnim = 0;
								
								_getMoney = false;
							}
						}
					}
					
					// Mirror of the rightward case with negative moves; the sprite is flipped for
					// the collect.
					if (getLine - line < 0) {
						int val = line - getLine - 2;
						
						if (stateAnim == 0) 
						{
							_movieClip.setSequence ("Run_L" + val, true);
						}
						
						if (_movieClip.currentFrameNumber == _movieClip.currentSequence.endFrame && _movieClip.currentSequence.name == "Run_L" + val) 
						{
							if (stateAnim == 0) 
							{
								this.transform.Translate (-1 * (step * val), 0, 0);
							}

							// Faces left before collecting; facing returns to 1 when the collect
							// ends.
							facing = -1;
							
							ChangeOrient ();
							
							stateAnim = 1;
						}
						
						if (stateAnim == 1) 
						{
							_movieClip.setSequence ("Collect_" + posY, true);
							
							ClearMoney ();
							
							if (_movieClip.currentFrameNumber == _movieClip.currentSequence.endFrame && _movieClip.currentSequence.name == "Collect_" + posY) 
							{
								line = _bdMoney.line;
								
								if (stateAnim == 1) 
								{
									this.transform.Translate (-1 * (step * 2), 0, 0);
								}															
								
								facing = 1;
								
								ChangeOrient ();
								
								_movieClip.setSequence ("Idle", true);
								
								stateAnim = 0;
								
								_getMoney = false;				
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Set from outside; while true, Update skips the idle branch, although a collect already
		/// under way keeps running.
		/// </summary>
		public bool _turbo = false;

		/// <summary>
		/// Waits for the current sequence's end frame before clearing the collect state and
		/// starting turbo, so turbo never cuts a sequence short.
		/// </summary>
		private void LateUpdate()
		{
			if (_turbo)
			{
				if (_movieClip.currentFrameNumber == _movieClip.currentSequence.endFrame)
				{
					stateAnim = 0;
					_getMoney = false;

					_iManager.StartTurbo ();

					_turbo = false;
				}
			}
		}
		
		/// <summary>
		/// Flips only the X scale sign at the fixed 0.009 scale; a facing other than 1 or -1 leaves
		/// the scale unchanged.
		/// </summary>
		void ChangeOrient()
		{
			if (facing == 1) 
			{
				transform.localScale = new Vector3 (0.009f, 0.009f, 0.009f);
			}
			
			if (facing == -1) 
			{
				transform.localScale = new Vector3 (-0.009f, 0.009f, 0.009f);
			}
		}
		
		/// <summary>
		/// Each collect sequence clears money on exactly one absolute clip frame, and for some
		/// sequences the male and female clips differ by one frame. Sequence names not listed do
		/// nothing.
		/// </summary>
		void ClearMoney()
		{
			switch (_movieClip.currentSequence.name)
			{		
			case "Collect_CM":
				
				if (_movieClip.currentFrameNumber == 199)
				{
					_bdMoney.ClearMoney ();
				}
				break;
				
			case "Collect_CL":
				
				if (_movieClip.currentFrameNumber == 232)
				{
					_bdMoney.ClearMoney ();
				}
				break;

			case "Collect_CH":
				
				if (_movieClip.currentFrameNumber == 283)
				{
					_bdMoney.ClearMoney ();
				}
				break;


			case "Collect_R1M":
				
				if ((_movieClip.currentFrameNumber == 322 && !male ) || (_movieClip.currentFrameNumber == 321 && male )) 
				{
					_bdMoney.ClearMoney();
				}
				break;
				
			case "Collect_R1H":
				
				if ((_movieClip.currentFrameNumber == 362 && !male ) || (_movieClip.currentFrameNumber == 363 && male )) 
				{
					_bdMoney.ClearMoney ();
				}
				break;
				
			case "Collect_R1L":
				
				if (_movieClip.currentFrameNumber == 405)
				{
					_bdMoney.ClearMoney ();
				}
				break;
				
			case "Collect_L1H":
				
				if (_movieClip.currentFrameNumber == 456)
				{
					_bdMoney.ClearMoney ();
				}
				break;
				
			case "Collect_L1M":
				
				if (_movieClip.currentFrameNumber == 491)
				{
					_bdMoney.ClearMoney ();
				}
				break;
				
			case "Collect_L1L":
				
				if (_movieClip.currentFrameNumber == 532)
				{
					_bdMoney.ClearMoney ();
				}
				break;
				
			case "Collect_R2H":
				
				if ((_movieClip.currentFrameNumber == 591 && !male ) || (_movieClip.currentFrameNumber == 590 && male )) 
				{
					_bdMoney.ClearMoney ();
				}
				break;
				
			case "Collect_R2M":
				
				if (_movieClip.currentFrameNumber == 635)
				{
					_bdMoney.ClearMoney ();
				}
				break;
				
			case "Collect_R2L":
				
				if (_movieClip.currentFrameNumber == 676)
				{
					_bdMoney.ClearMoney ();
				}
				break;
				
			case "Collect_L2H":
				
				if ((_movieClip.currentFrameNumber == 724 && !male ) || (_movieClip.currentFrameNumber == 725 && male )) 
				{
					_bdMoney.ClearMoney ();
				}
				break;

			case "Collect_L2M":
				
				if (_movieClip.currentFrameNumber == 769)
				{
					_bdMoney.ClearMoney ();
				}
				break;
				
			case "Collect_L2L":
				
				if (_movieClip.currentFrameNumber == 813)
				{
					_bdMoney.ClearMoney ();
				}
				break;
				
			case "Collect_H":
				if (_movieClip.currentFrameNumber == 862)
				{
					_bdMoney.ClearMoney ();
				}
				break;
				
			case "Collect_M":
				if (_movieClip.currentFrameNumber == 909)
				{
					_bdMoney.ClearMoney ();
				}
				break;
				
			case "Collect_L":
				if (_movieClip.currentFrameNumber == 948)
				{
					_bdMoney.ClearMoney ();
				}
				break;
				
			default:
				break;
			}
		}
		
		/// <summary>
		/// Clears the grid before creating it, so each check starts from a fresh grid.
		/// </summary>
		public void GetMoney()
		{
			_bdMoney.ClearGrid();
			
			_bdMoney.CreateGrid();
		}

		public void FindOrientation()
		{
			if (getColumn > column) {
			}
			
			if (getColumn < column) 
			{
				side = -1;
			}
			
			if (getColumn == column) {
			}		
			// Overwrites the diff that Update uses to choose the collect branch, so calling this
			// during a collect changes that branch.
			diff = getColumn - column;
		}
	}
}
