/*
 * Plays "Unwear_Suit" once and then repeats "Laugh_loop". _clip1 plays at start, and _clip2
 * replays whenever the audio goes quiet.
 */
using GAF;
using UnityEngine;
using GAF.Core;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Unwear : MonoBehaviour
 {
	public AudioClip _clip1;
	public AudioClip _clip2;
	private AudioSource _audio;
	private GAFMovieClip _clip;

	/// <summary>
	/// 0 while the suit sequence plays, then rises by one at each completed laugh loop.
	/// </summary>
	private int _animState;
	private IManager _iManager;

	private int _tap;

	void Start () 
	{
        _iManager=GameObject.FindWithTag("MainCamera").GetComponent<IManager>();
		_audio=GetComponent<AudioSource>();

		_clip=gameObject.GetComponent<GAFMovieClip>();

		_audio.PlayOneShot(_clip1);
	}

	void Update () 
	{
		_audio.volume=_iManager._volMusic;

		if(_animState==0)
		{
			_clip.setSequence("Unwear_Suit",true);
			if(_clip.currentFrameNumber==_clip.currentSequence.endFrame)
			{_clip.setSequence("Laugh_loop",true);_animState=1;}
		}

		if(_animState>0)
		{
			if(_audio.isPlaying==false){_audio.PlayOneShot(_clip2);}

			if(_clip.currentSequence.name=="Laugh_loop")
			{
				if(_clip.currentFrameNumber==_clip.currentSequence.endFrame)
				{
					_clip.setSequence("Laugh_loop",true);_animState++;
				}
			}
		}

		// Reached after two completed laugh loops; a click then loads MainMenu.
		if(_animState>2)
		{
			if(Input.GetMouseButtonDown(0))
			{
				SceneManager.LoadScene("MainMenu");
			}
		}

	}




}
