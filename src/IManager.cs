/*
 * Drives a tap-for-money scene: it loads the per-scene score and turbo threshold from PlayerPrefs,
 * starts music and ads, and each frame turns tap speed into a turbo progress bar. Holding tapRate
 * at or above _speedBonusMode fills _valueProgress, and at 99 it raises _mechanic._turbo.
 * StartTurbo swaps the player for turboClip; StopTurbo swaps back and sets respawnBonus, which
 * drains the bar before a new run can build. While the progress circle shows, AddBill spawns or
 * reuses a bill every half second, and Update shows the score grouped in threes.
 */
using UnityEngine;
using AppodealAds.Unity.Api;
using System.Collections;
using GAF.Core;
using UnityEngine.UI;


public class IManager : MonoBehaviour
{
		public long score_long;
		[HideInInspector]
		public bool sku_no_ads;
		public bool sku_tap_100;
		public bool sku_tap_500;
		public bool sku_all_inclusive;
		public bool sku_upgrade_octopus;
		public bool sku_upgrade_brain; 
		public bool sku_upgrade_dog;
		public bool sku_upgrade_gnome; 
		public bool sku_upgrade_red_heel; 
		public bool sku_upgrade_sign;
		[SerializeField]
		private GameObject _flash;
		[HideInInspector]
		public bool _buyHand;
		[HideInInspector]
		public bool male;

		[SerializeField]
		private float _timerBonus;
		private float _timerBonus2;
		[SerializeField]
		private GameObject bar01;
		[SerializeField]
		private GameObject bar02;
		public AudioClip sndGPlay;
		public AudioClip sndTurbo;


		private AudioSource _audio;
		private int rndMoneyPos;
		[SerializeField]
		private GameObject _objScore;
		private Text _txtScore;
		public int score;
		[SerializeField]
		private GameObject[] bills;
		private float _range;
		private float _layer;
		private float _count;
		public GameObject scetcik;
		public GameObject perSecond;
		private Text _txtPerSec;
		private int _perSec;
		private float _time1, _time2;
		public GameObject progress;
		public GameObject progressCircle;
		public GameObject troll;
		public GameObject troll2;
		/// <summary>
		/// Turbo progress, clamped to 0..100 at the end of each Update; 99 or more counts as full.
		/// </summary>
		public float _valueProgress;

		public bool demoMode;
		public bool bonusMode;
		/// <summary>
		/// Tap rate from the gap between the last two calls: taps 0.2 s apart give 5. Two calls
		/// in the same frame divide by zero and give Infinity.
		/// </summary>
		public void TapScan ()
		{
				_tmpTap1 = Time.time;
				tapRate = 1 / (_tmpTap1 - _tmpTap2);
				_tmpTap2 = _tmpTap1;
		}

		private float _tmrBonus;
		private float _tmrTapRate, _lastClick;
		/// <summary>
		/// Taps per second, written by TapScan and by the once-a-second sample in Update, and
		/// compared against _speedBonusMode.
		/// </summary>
		public float tapRate;
		public string u;
		public int click;
		private string _strMoney;
		private float _timer02;

		private int temp_score;
		private float tmr04;
		private float tmr03;
		private bool scScale;
		private int _perSec_tmp;
		[SerializeField]
		private GameObject turboClip;
		private Mechanic _mechanic;
		private GameObject player;
		public GameObject TimerForSpeed;

		[HideInInspector]
		public int _volSound;
		[HideInInspector]
		public int _volMusic;

		/// <summary>
		/// While true, Update only drains _valueProgress and skips all tap, turbo and bill logic;
		/// Start and StopTurbo set it.
		/// </summary>
		private bool respawnBonus;

		private int _scoreLenght1;
		private int _scoreLenght2;


		/// <summary>
		/// Tap rate needed to build turbo; Start replaces it with the saved Speed_mode1 or
		/// Speed_mode2 value for the current scene.
		/// </summary>
		public float _speedBonusMode = 10f;

		private void Start ()
		{
				// The scene name picks which saved keys apply; in any other scene the defaults
				// stay.
				if (Application.loadedLevelName == "GameMale") {
						if (PlayerPrefs.HasKey ("Speed_mode1")) {
								_speedBonusMode = PlayerPrefs.GetInt ("Speed_mode1");
						}
				} 

				if (Application.loadedLevelName == "GameFemale") {
						if (PlayerPrefs.HasKey ("Speed_mode2")) {
								_speedBonusMode = PlayerPrefs.GetInt ("Speed_mode2");
						}
				}


				_tmpTap1 = Time.time;
				respawnBonus = true;
			
				_volMusic = 1;
				_volSound = 1;

				// _mechanic must be found before male is copied from it below, and both lookups
				// need an object tagged Player.
				_mechanic = GameObject.FindWithTag ("Player").GetComponent<Mechanic> ();
				player = GameObject.FindWithTag ("Player");
				_audio = gameObject.GetComponent<AudioSource> ();
				_txtScore = _objScore.GetComponent<Text> ();
				_txtPerSec = perSecond.GetComponent<Text> ();
				troll.SetActive (false);
				troll2.SetActive (false);
				progressCircle.SetActive (false);
				turboClip.SetActive (false);
				male = _mechanic.male;

				_audio.clip = sndGPlay;
				_audio.Play ();
				if (Application.loadedLevelName == "GameMale") {
						if (PlayerPrefs.HasKey ("score_male")) {
								score = PlayerPrefs.GetInt ("score_male");
						}
				}

				if (Application.loadedLevelName == "GameFemale") {
						if (PlayerPrefs.HasKey ("score_female")) {
								score = PlayerPrefs.GetInt ("score_female");
						}
				}

				if (PlayerPrefs.HasKey ("_sound")) {
						// Update overwrites _audio.volume with _volMusic every frame, so this
						// value holds only until the first Update.
						_audio.volume = PlayerPrefs.GetInt ("_sound");
				}

				// The flag is read once here; a later change to sku_no_ads only affects the
				// interstitial checks in Update and ShowAdsInterstitial.
				if (!sku_no_ads) {
						Appodeal.initialize (appKey, Appodeal.INTERSTITIAL | Appodeal.BANNER_TOP);
						Appodeal.initialize (appKey, Appodeal.REWARDED_VIDEO);
						Appodeal.show (Appodeal.BANNER_TOP);
				}

				if (PlayerPrefs.HasKey ("_music")) {
						_volMusic = PlayerPrefs.GetInt ("_music");
				}

				if (PlayerPrefs.HasKey ("_sound")) {
						_volSound = PlayerPrefs.GetInt ("_sound");
				}

				// Invoke runs SaveScore once, 60 seconds after Start, and does not repeat.
				Invoke ("SaveScore", 60f);
		}

		/// <summary>
		/// Writes score under the current scene's key and flushes PlayerPrefs; in other scenes it
		/// only flushes.
		/// </summary>
		public void SaveScore ()
		{
				if (Application.loadedLevelName == "GameMale") {
						PlayerPrefs.SetInt ("score_male", score);
				}
				if (Application.loadedLevelName == "GameFemale") {
						PlayerPrefs.SetInt ("score_female", score);
				}
				PlayerPrefs.Save ();
		}

		/// <summary>
		/// Grows the per-second text from size 12 to 15 in red over four frames, then sets it back
		/// to 12 and white; scScale in Update limits it to one start per stretch of fast tapping.
		/// </summary>
		private IEnumerator ScoreScale ()
		{
				for (int i=12; i<16; i++) {
						perSecond.GetComponent<Text> ().fontSize = i;
						perSecond.GetComponent<Text> ().color = new Color (1, 0, 0, 1);
						yield return null;
				}
				perSecond.GetComponent<Text> ().fontSize = 12;
				perSecond.GetComponent<Text> ().color = new Color (1, 1, 1, 1);
		}

		/// <summary>
		/// Same pulse on the turbo countdown; stepping i by 0.5 gives sizes 12, 12, 13, 13 up to
		/// 16, 16 over ten frames. Update may start it on several frames in a row, so runs can
		/// overlap.
		/// </summary>
		private IEnumerator Score2Scale ()
		{
				for (float i=12; i<17; i+=0.5f) {
						TimerForSpeed.GetComponent<Text> ().fontSize = (int)i;
						TimerForSpeed.GetComponent<Text> ().color = new Color (1, 0, 0, 1);
						yield return null;
				}
				TimerForSpeed.GetComponent<Text> ().fontSize = 12;
				TimerForSpeed.GetComponent<Text> ().color = new Color (1, 1, 1, 1);
		}


		public string score_space;
		private float _tmpTap1;
		private float _tmpTap2;
		private string appKey = "YOUR_APPODEAL_APP_KEY";
		private float step = 0.8f;

		public void ShowAdsInterstitial ()
		{
				if (!sku_no_ads) {
						Appodeal.show (Appodeal.INTERSTITIAL);
				}
		}


		/// <summary>
		/// Seconds passed with no mouse button held and outside bonus and demo mode.
		/// </summary>
		private float timer_ads;

		private void Update ()
		{
				score = Mathf.Clamp (score, 0, int.MaxValue);

				if (!sku_no_ads) {
						timer_ads += 1f * Time.deltaTime;
						// After 15 such seconds one interstitial is shown and logged, then the
						// count restarts.
						if (timer_ads >= 15f) {
								ShowAdsInterstitial ();
								GameObject.FindWithTag ("GameController").GetComponent<MainAnalytics> ().EventGame ("Show ads 20 sec");
								timer_ads = 0f;
						}

						if (Input.GetMouseButton (0)) {
								timer_ads = 0f;
						}

						if (bonusMode || demoMode) {
								timer_ads = 0f;
						}

				}


				_audio.volume = _volMusic;

				// During bonus the bar is pinned full and the countdown hidden.
				if (bonusMode) {
						TimerForSpeed.SetActive (false);
						_valueProgress = 100f;
				}

				if (respawnBonus) {
						// Drains 3.3 points per second, so from 100 this cooldown takes about 30
						// seconds and ends once the bar is at 1 or less.
						_valueProgress -= 3.3f * Time.deltaTime;
						if (_valueProgress <= 1f) {
								respawnBonus = false;
						}
				} else {
						if (!bonusMode) {
								if (_valueProgress != 0) {
										// Seconds left until full: 8 - (int)(v*0.08) gives 8 at
										// v=0, 4 at v=50 and 1 at v=99, matching the 12.5 points
										// per second fill below.
										TimerForSpeed.GetComponent<Text> ().text = "" + (8 - (int)(_valueProgress*0.08f));
										// Pulses the countdown on every frame whose bar value has
										// a whole part that is a multiple of 10, such as 10.0 to
										// 10.99.
										if ((int)_valueProgress % 10 == 0) {
												StartCoroutine ("Score2Scale");
										}
										if (_valueProgress <= 94f) {
												TimerForSpeed.SetActive (true);
										} else {
												TimerForSpeed.SetActive (false);
										}
								}else{
									TimerForSpeed.SetActive (false);
								}

								if (_timerBonus2 > 0f) {
										_timerBonus2 = _timerBonus;
								}
								_timerBonus = 0f; 
						}

						// temp_score moves one unit per frame toward score.
						if (score > temp_score) {
								temp_score++;
						}
						if (score < temp_score) {
								temp_score--;
						}

						// Fast tapping fills 12.5 points per second, so going from 0 to 99 takes
						// about 7.9 seconds at or above the threshold.
						if (tapRate >= _speedBonusMode) {
								if (!scScale) {
										StartCoroutine ("ScoreScale");
								}
								scScale = true;
								if (!bonusMode) {
										_valueProgress += 12.5f * Time.deltaTime;
								}
						}
						// A full bar outside bonus raises the turbo flag; below 99, any sample
						// under the threshold throws away all progress.
						if (_valueProgress >= 99f) {
								if (!bonusMode) {
										_mechanic._turbo = true;
								}
						} else {
								if (tapRate < _speedBonusMode) {
										_valueProgress = 0f;
										scScale = false;
								}
						}

						if (bonusMode) {
								if (_valueProgress >= 99f) {
										if (!progressCircle.activeSelf) {
												progressCircle.SetActive (true);
										}
								}
						}

						// While the circle is shown the bar is held at 99 and _timer02 spawns a
						// bill every 0.5 seconds; troll appears once tmr03 passes 0.75 seconds,
						// and StopTurbo clears tmr03 and hides both.
						if (progressCircle.activeSelf) {
								tmr03 += 1 * Time.deltaTime;
								_valueProgress = 99f;
								_timer02 += 1 * Time.deltaTime;
								if (_timer02 > 0.5f) {
										AddBill ();
										_timer02 = 0f;
								}
						}
						if (tmr03 > 0.75f) {
								troll.SetActive (true);
						}

				}
				// Once a second tapRate is overwritten by clicks counted since the last sample,
				// replacing the TapScan rate.
				_tmrTapRate += 1 * Time.deltaTime;
				if (_tmrTapRate > 1f) {
						tapRate = click - _lastClick;
						_lastClick = click;
						_tmrTapRate = 0f;
				}

				// The displayed per-second value moves one step per frame toward tapRate.
				int sec = (int)tapRate;
				if (_perSec_tmp < sec) {
						_perSec_tmp++;
				} else {
						if (_perSec_tmp > sec) {
								_perSec_tmp--;
						}
				}

				_txtPerSec.text = "$ " + _perSec_tmp + "/ sec.";
				_valueProgress = Mathf.Clamp (_valueProgress, 0, 100);

				// For v=50, bar01 is 28.5 wide and bar02 150; at v=100 they are 57 and 100.
				bar01.GetComponent<RectTransform> ().sizeDelta = new Vector2 (0.57f * _valueProgress, 12f);
				bar02.GetComponent<RectTransform> ().sizeDelta = new Vector2 (100f + (100f - _valueProgress), 12f);

				score_space = "" + score;
				_scoreLenght1 = score_space.Length;
		
				// _scoreLenght2 keeps its default of 0 in this class, so every score string gets
				// grouped.
				if (_scoreLenght1 > _scoreLenght2) {
						score_space = SpaceString (score_space);
				}
		
				_txtScore.text = "" + score_space + "$";
		}

		/// <summary>
		/// Inserts a space every three characters, counting from the end and working from high
		/// index to low so earlier inserts don't shift positions still to come. "123456" becomes
		/// "123456 ", then "123 456 ", then " 123 456 "; "1234567" ends as "1 234 567 ", and an
		/// empty string gives " ".
		/// </summary>
		public string SpaceString (string s)
		{
				for (int i = s.Length; i >= 0; i -= 3) {
						s = s.Insert (i, " ");
				}
				return s;
		}

		public void OpenAllPurchase ()
		{
				sku_all_inclusive = true;
		}

		/// <summary>
		/// Leaves turbo: restores gameplay music, hides the bonus visuals, copies the lane back
		/// from the Packman or Truck on turboClip (Truck's wins if both are present) and puts the
		/// player where turboClip ended. respawnBonus then makes Update drain the bar before turbo
		/// can build again.
		/// </summary>
		public void StopTurbo ()
		{
				_audio.Stop ();

				_audio.clip = sndGPlay;
				_audio.Play ();
				respawnBonus = true;

				progressCircle.SetActive (false);
				troll.SetActive (false);
				troll2.SetActive (false);
				troll.GetComponent<Animator> ().StopPlayback ();
				progressCircle.GetComponent<Animator> ().StopPlayback ();

				tmr03 = 0;
				turboClip.SetActive (false);
				player.SetActive (true);
				if (turboClip.GetComponent<Packman> () != null) {
						_mechanic.line = turboClip.GetComponent<Packman> ().line;
				}
				if (turboClip.GetComponent<Truck> () != null) {
						_mechanic.line = turboClip.GetComponent<Truck> ().line;
				}
				player.transform.position = turboClip.transform.position;
				_tmrBonus = 0;
				GameObject.FindWithTag ("GameController").GetComponent<MainAnalytics> ().EventGame ("Turbo Mode activate");
				bonusMode = false;
		}

		/// <summary>
		/// Mirror of StopTurbo: the lane and position flow from the player to turboClip before it
		/// is shown and the player is hidden.
		/// </summary>
		public void StartTurbo ()
		{

				_audio.Stop ();
				_audio.clip = sndTurbo;
				_audio.Play ();
				if (turboClip.GetComponent<Packman> () != null) {
						turboClip.GetComponent<Packman> ().getLine = _mechanic.line;
						turboClip.GetComponent<Packman> ().line = _mechanic.line;
				}
				if (turboClip.GetComponent<Truck> () != null) {
						turboClip.GetComponent<Truck> ().getLine = _mechanic.line;
						turboClip.GetComponent<Truck> ().line = _mechanic.line;
				}
				turboClip.transform.position = player.transform.position;
				turboClip.SetActive (true);
				player.SetActive (false);
				bonusMode = true;
		}

		/// <summary>
		/// Reuses the first object tagged Kupyra whose Bill is not activ; only when none is free
		/// does it instantiate a random entry of bills, which is destroyed 2 seconds later. Every
		/// Kupyra object needs a Bill component for the search loop to work.
		/// </summary>
		public void AddBill ()
		{ 
				GameObject kupyra = null;
		

				int rnd = Random.Range (0, bills.Length);

				GameObject[] _kupury = GameObject.FindGameObjectsWithTag ("Kupyra");
				foreach (GameObject kupura in _kupury) {
						if (!kupura.GetComponent<Bill> ().activ) {
								kupyra = kupura;
								break;
						}
				}
				if (kupyra == null) {
						kupyra = Instantiate (bills [rnd]);
						Destroy (kupyra, 2f);
				}

				if (kupyra.GetComponent<Bill> () != null) {
						kupyra.GetComponent<Bill> ().activ = true;
						kupyra.GetComponent<Bill> ()._count = _count;

						kupyra.GetComponent<Bill> ().ChangeMat (bonusMode);
				
						_count++;

						// rndMoneyPos runs 1 to 10 and then 0, so of every 11 bills 5 start on the
						// left (vector 0), 3 in the middle (vector 1) and 3 on the right (vector
						// 2), all at y 4, z 5.
						rndMoneyPos += 1;
						if (rndMoneyPos > 10) {
								rndMoneyPos = 0;
						}
						kupyra.transform.position = new Vector3 (Random.Range (-2.3f, -1f), 4f, 5f);
						kupyra.GetComponent<Bill> ().vector = 0;

						if (rndMoneyPos <= 4) {
								kupyra.transform.position = new Vector3 (Random.Range (-2.3f, -1f), 4f, 5f);
								kupyra.GetComponent<Bill> ().vector = 0;
						}
						if (rndMoneyPos > 4 && rndMoneyPos <= 7) {
								kupyra.transform.position = new Vector3 (Random.Range (-1f, 1f), 4f, 5f);
								kupyra.GetComponent<Bill> ().vector = 1;
						}
						if (rndMoneyPos > 7) {
								kupyra.transform.position = new Vector3 (Random.Range (1f, 2.3f), 4f, 5f);
								kupyra.GetComponent<Bill> ().vector = 2;
						}
					
						// _count is a float; even counts stamp _time2 and odd ones _time1.
						if (_count % 2f == 0) {
								_time2 = Time.time;
						} else {
								_time1 = Time.time;
						}
				}
		}


		public void AddCash ()
		{
		}

		public void ScoreChange ()
		{
				if (!bonusMode) {
						// Tap 500 wins over tap 100, inside bonus as well; inside bonus the
						// base is 10 instead of 1.
						if (sku_tap_100 && !sku_tap_500) {
								score += 100;
						} else if (sku_tap_500 & !sku_tap_100) {
								score += 500;
						} else if (sku_tap_500 & sku_tap_100) {
								score += 500;
						} else {
								score++;
						}
				} else {
						if (sku_tap_100 && !sku_tap_500) {
								score += 100;
						} else if (sku_tap_500) {
								score += 500;
						} else {
								score += 10;
						}
				}

				scetcik.GetComponent<Animator> ().SetTrigger ("Money");
		}

		/// <summary>
		/// Moves scetcik from y 0 to y 10 at x 110 over eleven frames and leaves it at y 10.
		/// </summary>
		private IEnumerator Vibraciya ()
		{
				for (int i = -5; i < 6; i++) {
						scetcik.GetComponent<RectTransform> ().localPosition = new Vector2 (110f, i + 5f);
						yield return null;
				}
		}

		/// <summary>
		/// Shows _flash and fades it from alpha 1 by 0.05 per frame, 22 frames for i from 0 to
		/// 1.05, then hides it.
		/// </summary>
		public IEnumerator FlashScreen ()
		{
				_flash.SetActive (true);
				for (float i = 0f; i < 1.1f; i += 0.05f) {
						_flash.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1 - i);
						yield return null;
				}
				_flash.SetActive (false);
		}
}
