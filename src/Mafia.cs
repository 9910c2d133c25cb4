/*
 * Reveals fifteen broken pieces one by one as a GAF movie clip plays, keyed to its current frame
 * number. It hides them all again when the clip reaches the last frame of its current sequence.
 * broken must hold at least fifteen objects.
 */
using UnityEngine;
using GAF.Core;
using GAF.Animation;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Soomla.Store;

public class Mafia : MonoBehaviour {

	public GameObject[] broken;

	private GAFMovieClip _movie;

	private bool brokenOn;

	// Use this for initialization
	void Start () {

		_movie = GetComponent<GAFMovieClip>();

		if (_movie.currentFrameNumber == _movie.currentSequence.endFrame)
		{

			// The pieces are hidden at start only when the clip already sits on its end frame;
			// otherwise they keep their scene state.
			for(int i =0; i< 15;i++){

				broken[i].SetActive(false);

			}
				
		}

	}
	
	// Update is called once per frame
	void Update () {

		// The latch is set only while the frame is between 340 and 344, so playback that jumps
		// past this window never shows the pieces.
		if(_movie.currentFrameNumber >= 340 && _movie.currentFrameNumber <= 344){

			brokenOn = true;

		}

		if(brokenOn){
			
			// Thresholds step by four frames from 340 to 392, then jump to 398. At frame 350, for
			// example, broken[0] to broken[2] are active.
			if(_movie.currentFrameNumber >= 340){
				
				broken[0].SetActive(true);
				
			}
			
			if(_movie.currentFrameNumber >= 344){
				
				broken[1].SetActive(true);
				
			}
			
			if(_movie.currentFrameNumber >= 348){
				
				broken[2].SetActive(true);
				
			}
			
			if(_movie.currentFrameNumber >= 352){
				
				broken[3].SetActive(true);
				
			}
			
			if(_movie.currentFrameNumber >= 356){
				
				broken[4].SetActive(true);
				
			}
			
			if(_movie.currentFrameNumber >= 360){
				
				broken[5].SetActive(true);
				
			}
			
			if(_movie.currentFrameNumber >= 364){
				
				broken[6].SetActive(true);
				
			}
			
			if(_movie.currentFrameNumber >= 368){
				
				broken[7].SetActive(true);
				
			}
			
			if(_movie.currentFrameNumber >= 372){
				
				broken[8].SetActive(true);
				
			}
			
			if(_movie.currentFrameNumber >= 376){
				
				broken[9].SetActive(true);
				
			}
			
			if(_movie.currentFrameNumber >= 380){
				
				broken[10].SetActive(true);
				
			}
			
			if(_movie.currentFrameNumber >= 384){
				
				broken[11].SetActive(true);
				
			}
			
			if(_movie.currentFrameNumber >= 388){
				
				broken[12].SetActive(true);
				
			}
			
			if(_movie.currentFrameNumber >= 392){
				
				broken[13].SetActive(true);
				
			}
			
			if(_movie.currentFrameNumber >= 398){
				
				broken[14].SetActive(true);
				
			}

		}
		// Clearing the latch means the pieces appear again only when a later pass enters the 340
		// to 344 window.
		if (_movie.currentFrameNumber == _movie.currentSequence.endFrame)
		{

			for(int i =0; i< 15;i++){
				
				broken[i].SetActive(false);
				
			}

			brokenOn = false;
			
		}
	}
}
