/*
 * Shop purchase handlers that each take a target GameObject. Each one plays the till sound through
 * the AudioManager on the GameController object and clears the Open and Open2 bools on the _popup
 * Animator. Buy activates the target, BuyHand fires its Female trigger, and BuyProps activates it
 * and then grows it over several frames, after which it may ask the IManager to show an
 * interstitial.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BuyTab : MonoBehaviour {

    [SerializeField]
    GameObject _popup;
    [SerializeField]
    GameObject _popup1;
    [SerializeField]
    GameObject _popup2;

    public void Buy(GameObject go)
    {


        GameObject.FindWithTag("GameController").GetComponent<AudioManager>().PlaySndKassa();
        go.SetActive(true);
        _popup.GetComponent<Animator>().SetBool("Open", false);
        _popup.GetComponent<Animator>().SetBool("Open2", false);

    }

    public void BuyHand(GameObject go)
    {
        GameObject.FindWithTag("GameController").GetComponent<AudioManager>().PlaySndKassa();
        _popup.GetComponent<Animator>().SetBool("Open", false);
        _popup.GetComponent<Animator>().SetBool("Open2", false);
        go.GetComponent<Animator>().SetTrigger("Female");
    }

    public void BuyProps(GameObject go)
    {
        GameObject.FindWithTag("GameController").GetComponent<AudioManager>().PlaySndKassa();
        _popup.GetComponent<Animator>().SetBool("Open", false);
        _popup.GetComponent<Animator>().SetBool("Open2", false);
        go.SetActive(true);
        StartCoroutine("ScaleGO",go);
    }

    IEnumerator ScaleGO(GameObject go)
    {
        // Scale rises by 0.01 per frame starting from 0, about 30 frames in all, so the last scale
        // applied is just under 0.3 rather than 1.
        for (float i = 0; i < 0.3f; i += 0.01f)
        {
            go.transform.localScale = new Vector3(i, i, 1);
            yield return null;

        }

        if (GameObject.FindWithTag("MainCamera").GetComponent<IManager>().click > 5)
        {
            GameObject.FindWithTag("MainCamera").GetComponent<IManager>().ShowAdsInterstitial();

        }

        

    }


}
