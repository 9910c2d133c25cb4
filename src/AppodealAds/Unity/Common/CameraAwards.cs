/*
 * Runs a rewarded-video ad button. On Start it finds the IManager on the object tagged MainCamera,
 * initializes Appodeal for rewarded video and registers itself as the callback listener. ShowAds
 * logs an analytics event, shows the video and plays the Animator's Out trigger. When the SDK
 * reports a finished video, onRewardedVideoFinished adds to the shared IManager score, which
 * BuyList reads every frame.
 */
using UnityEngine;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

namespace AppodealAds.Unity.Common
{
    public class CameraAwards : MonoBehaviour, IRewardedVideoAdListener
    {
        IManager _iManager;
        Animator _anim;

        bool _on;

        bool push;

        private string appKey = "YOUR_APPODEAL_APP_KEY";

        void Start()
        {
            _anim = GetComponent<Animator>();
            _iManager = GameObject.FindWithTag("MainCamera").GetComponent<IManager>();
            Appodeal.initialize(appKey, Appodeal.REWARDED_VIDEO);
            // Registering this instance is what routes the SDK callbacks below to it; Start must
            // have run before ShowAds so that _anim and _iManager are set.
            Appodeal.setRewardedVideoCallbacks(this);
            Appodeal.isLoaded(Appodeal.REWARDED_VIDEO);
        }

        void Update()
        {
            
        }

        public void OnIn()
        {
            _anim.SetTrigger("In");
        }

        public void ShowAds()
        {
           Debug.Log("Show ads");
         GameObject.FindWithTag("GameController").GetComponent<MainAnalytics>().EventGame("Show rewarded video");
            Appodeal.show(Appodeal.REWARDED_VIDEO);
            _anim.SetTrigger("Out");
        }

        public void OnOut()
        {
            _anim.SetTrigger("Out");
        }


        //AD//

        public void onRewardedVideoLoaded()
        {
        }

        public void onRewardedVideoFailedToLoad()
        {
        }

        public void onRewardedVideoShown()
        {
        }

        /// <summary>
        /// The reward is a flat 5000, whatever amount and name the SDK passes in.
        /// </summary>
        public void onRewardedVideoFinished(int amount, string name)
        {
            _iManager.score += 5000;
        }


        public void onRewardedVideoClosed()
        {
        }
    }

}
