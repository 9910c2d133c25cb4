/*
 * Each frame this copies the shared score from the IManager on the MainCamera object and updates
 * shop buttons against fixed price thresholds. It checks two dance items and two prop items. If an
 * item is not bought and the score is strictly above its threshold, its button gets the active
 * sprite and is enabled. The first time that happens, the Popup's dance or prop counter goes up
 * and its scale animation starts. Below the threshold the button gets the inactive sprite. A
 * bought item is always shown active and enabled, whatever the score.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyList : MonoBehaviour {

    IManager _iManager;
    Popup _popup;

    public Sprite _spActivBtn;
    public Sprite _spNoActivBtn;

    public GameObject _btnAnim01;
    public GameObject _btnAnim02;
    public GameObject _btnAnim03;
    public GameObject _btnAnim04;
    public GameObject _btnAnim05;
    public GameObject _btnAnim06;

    /// <summary>
    /// Set once the matching popup notification has been sent, so the counter is bumped only once
    /// while the flag stays true; being public, it can also be preset from the Inspector.
    /// </summary>
    public bool _OnAnim01;
    public bool _OnAnim02;
    public bool _OnAnim03;
    public bool _OnAnim04;
    public bool _OnAnim05;
    public bool _OnAnim06;

    /// <summary>
    /// When true, the button is shown active and enabled regardless of score.
    /// </summary>
    public bool _buyAnim01;
    public bool _buyAnim02;
    public bool _buyAnim03;
    public bool _buyAnim04;
    public bool _buyAnim05;
    public bool _buyAnim06;

    public GameObject _btnProp01;
    public GameObject _btnProp02;
    public GameObject _btnProp03;
    public GameObject _btnProp04;
    public GameObject _btnProp05;
    public GameObject _btnProp06;
    public GameObject _btnProp07;
    public GameObject _btnProp08;

    public bool _OnProp01;
    public bool _OnProp02;
    public bool _OnProp03;
    public bool _OnProp04;
    public bool _OnProp05;
    public bool _OnProp06;
    public bool _OnProp07;
    public bool _OnProp08;

    public bool _buyProp01;
    public bool _buyProp02;
    public bool _buyProp03;
    public bool _buyProp04;
    public bool _buyProp05;
    public bool _buyProp06;
    public bool _buyProp07;
    public bool _buyProp08;

    /// <summary>
    /// A per-frame copy of IManager.score, so all four checks compare against the same value.
    /// </summary>
    int _score;

    void Start()
    {
        _iManager = GameObject.FindWithTag("MainCamera").GetComponent<IManager>();
        // If no object carries the tag, FindWithTag returns null and this call throws, leaving the
        // fields unset for Update.
        _popup = GameObject.FindWithTag("Panel").GetComponent<Popup>();
    }

	void Update () {

       

        _score = _iManager.score;


        //Анимации//
        //Танец за 500
        if (!_buyAnim01)
        {
            // The comparison is strict: a score of exactly 500 still counts as too low, and 501
            // unlocks.
            if (_score > 500)
            {
                if (!_OnAnim01)
                {
                    // This block runs once per item because the flag is set inside it, even though
                    // Update passes here every frame.
                    _popup._addDance += 1;
                    _popup.StartScaleMD();
                    _OnAnim01 = true;
                }
             

                _btnAnim01.GetComponent<Image>().sprite = _spActivBtn;
                _btnAnim01.GetComponent<Button>().interactable = true;
            }
            else
            {
                // Only the sprite reverts here and interactable is left as it was, so a button
                // enabled earlier stays clickable if the score later drops.
                _btnAnim01.GetComponent<Image>().sprite = _spNoActivBtn;
            }
        }
        else
        {
            _btnAnim01.GetComponent<Image>().sprite = _spActivBtn;
            _btnAnim01.GetComponent<Button>().interactable = true;
        }

        //Танец за 2000
        if (!_buyAnim02)
        {
            if (_score > 2000)
            {
                if (!_OnAnim02)
                {
                    _popup._addDance += 1;
                    _OnAnim02 = true;
                    _popup.StartScaleMD();
                }

                _btnAnim02.GetComponent<Image>().sprite = _spActivBtn;
                _btnAnim02.GetComponent<Button>().interactable = true;
            }
            else
            {
                _btnAnim02.GetComponent<Image>().sprite = _spNoActivBtn;
            }
        }
        else
        {
            _btnAnim02.GetComponent<Image>().sprite = _spActivBtn;
            _btnAnim02.GetComponent<Button>().interactable = true;
        }

        ///Props///
        //Props 10
        if (!_buyProp01)
        {
            // With a threshold of 10 this is the first item to unlock; a score of 11 passes.
            if (_score > 10)
            {
                if (!_OnProp01)
                {
                    _popup._addProp += 1;
                    _popup.StartScaleMP();
                    _OnProp01 = true;
                }

                _btnProp01.GetComponent<Image>().sprite = _spActivBtn;
                _btnProp01.GetComponent<Button>().interactable = true;
            }
            else
            {
                _btnProp01.GetComponent<Image>().sprite = _spNoActivBtn;
            }
        }
        else
        {
            _btnProp01.GetComponent<Image>().sprite = _spActivBtn;
            _btnProp01.GetComponent<Button>().interactable = true;
        }

        //Props 5000
        if (!_buyProp02)
        {
            // 5000 equals the rewarded-video bonus in CameraAwards, so one finished video from a
            // score of zero reaches 5000 but not more, and this strict check still fails.
            if (_score > 5000)
            {
                if (!_OnProp02)
                {
                    _popup._addProp += 1;
                    _popup.StartScaleMP();
                    _OnProp02 = true;
                }
                _btnProp02.GetComponent<Image>().sprite = _spActivBtn;
                _btnProp02.GetComponent<Button>().interactable = true;
            }
            else
            {
                _btnProp02.GetComponent<Image>().sprite = _spNoActivBtn;
            }
        }
        else
        {
            _btnProp02.GetComponent<Image>().sprite = _spActivBtn;
            _btnProp02.GetComponent<Button>().interactable = true;
        }

    }
}
