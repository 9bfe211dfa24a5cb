/*
 * Waits out the length of the assigned animation clip in real time. Then, unless the "NoAds"
 * purchase flag is set, it requests an interstitial ad and returns to the main scene. The scene
 * switch does not wait for the ad callback; a successful ad only records tracking and analytics
 * events.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;
using Percent.Event;

public class GhostScene : MonoBehaviour
{
    //애니메이션 끝낸 후 씬 전환
    public AnimationClip animationClip;
    float delayTime;
    IEnumerator Start()
    {
        delayTime = animationClip.length;

        // A realtime wait keeps counting even if Time.timeScale is 0 on arrival; the scale is
        // reset to 1 afterward.
        yield return new WaitForSecondsRealtime(delayTime);
        if (!ObscuredPrefs.GetBool("NoAds", false))
        {
            Singleton<MopubCommunicator>.Instance.showInterstitial((bool _result) => {
                if (_result)
                {
                    PercentTracker tracker = transform.gameObject.AddComponent<PercentTracker>();
                    tracker.triggerSeeAdsInterstitial();
                    GAManager.Instance.analytics.LogEvent("광고", "전면", "죽음", 1L);
                }
            });
        }

        Time.timeScale = 1f;
        Singleton<SceneMgr>.Instance.MainSceneOpen();
    }
}
