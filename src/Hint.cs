/*
 * Drives a paged hint panel that stays locked behind a rewarded video until the player has watched
 * one for the current scene or owns "NoAds". Awake takes the name of the second loaded scene and
 * uses it as the save key for whether that scene's hint is unlocked. While unlocked,
 * HintButtonClick toggles the hint animator between Open and Close; while locked, it opens the ad
 * offer panel. A finished video runs ShowAdButtonCallback, which stores the unlock and opens the
 * hint, and LeftButtonClick and RightButtonClick step through hintSprites while keeping the page
 * label in sync.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;
using Percent.Event;

public class Hint : MonoBehaviour
{
    /// <summary>
    /// Static so the MoPub failure handlers are attached once per run rather than once per Hint;
    /// each handler re-enables the listener captured by the first Hint that ran Awake.
    /// </summary>
    static bool isAdsCheck = false;

    [SerializeField]
    private AudioListener audioListener; 
    private string sceneName;
    
    public bool isShowAd;

    //넘기는 버튼들 누르면 _sprites 하나씩 넘겨줌 Count 1씩 증가 말고 감소, 
    public Sprite[] hintSprites;

    public Image hintImage;
    public Animator hintAnimator;
    public Animator showAdPannelAnimator;
    public Text pageText;

    private int pageCnt;
    PercentTracker tracker;
    private bool isClickFirst = true;
    private void Awake()
    {
        audioListener = Singleton<Player>.Instance.transform.GetComponent<AudioListener>();
        pageText.text = (pageCnt + 1).ToString() + "/" + hintSprites.Length.ToString();
        if(SceneManager.GetAllScenes().Length > 1)
        sceneName = SceneManager.GetAllScenes()[1].name;
        // Each scene name is its own key, so unlocking one scene's hint leaves the other scenes
        // locked.
        isShowAd = ObscuredPrefs.GetBool(sceneName);
        hintImage.sprite = hintSprites[0];
        hintImage.preserveAspect = true;
        tracker = this.gameObject.AddComponent<PercentTracker>();
        if (!isAdsCheck)
        {
            isAdsCheck = true;
            // These handlers restore the sound that ShowAdButtonClick mutes when a video fails,
            // expires or cannot play.
            MoPubManager.OnRewardedVideoFailedEvent += (a, b) => { audioListener.enabled = true; };
            MoPubManager.OnRewardedVideoExpiredEvent += (a) => { audioListener.enabled = true; };
            MoPubManager.OnRewardedVideoFailedToPlayEvent += (a, b) => { audioListener.enabled = true; };
        }
    }

    public void HintButtonClick()
    {
        // showad되었거나
        if (isShowAd||ObscuredPrefs.GetBool("NoAds"))
        {
            // isClickFirst makes clicks alternate: one click opens the panel and the next closes
            // it.
            if (isClickFirst)
            {
                isClickFirst = false;
                hintAnimator.SetTrigger("Open");
            }
            else
            {
                isClickFirst = true;
                hintAnimator.SetTrigger("Close");
            }

        }
        else
        {
            // 돈받고 팔기 버튼과 뒤로가기 버튼이 있는 판넬 오픈
            showAdPannelAnimator.SetBool("OpenClose", true);
        }
    }

    //광고 열기 버튼 누르고 광고 실행 후 힌트 패널 킴
    public void ShowAdButtonClick()
    {
        if (!Singleton<MopubCommunicator>.Instance.hasVideo())
        {
            Singleton<MopubCommunicator>.Instance.loadVideo();
        }
        // Game audio stays muted while the video plays; the success callback and the failure
        // handlers set in Awake turn it back on.
        audioListener.enabled = false;
        Singleton<MopubCommunicator>.Instance.showVideo(() =>
        {
            tracker.triggerSeeAdsInterstitial();
            GAManager.Instance.analytics.LogEvent("광고", "보상", "힌트", 1L);
            showAdPannelAnimator.SetBool("OpenClose", false);
            ShowAdButtonCallback();
        });
    
    }

    public void ShowAdButtonCallback()
    {
        audioListener.enabled = true;
        isShowAd = true;
        ObscuredPrefs.SetBool(sceneName,isShowAd);
        // Runs after isShowAd is true, so the hint itself opens instead of the ad panel, provided
        // isClickFirst is still true.
        HintButtonClick();
    }

    //돈 받고 팔기 버튼 
    public void adDenyButtonClick()
    {
        isShowAd = false;
        showAdPannelAnimator.SetBool("OpenClose", false);
    }

    //패널 앞 뒤 이동 버튼 _pageCount가 init 이하로 안내려가거나 sprite길이 보다 많지않게
    public void LeftButtonClick()
    {
        // With 3 sprites, repeated clicks move the label 3/3, 2/3, 1/3 and stop there; at page 0
        // nothing changes.
        if (pageCnt <= 0)
        {
            pageCnt = 0;
        }
        else
        {
            --pageCnt;
            pageText.text = (pageCnt + 1).ToString() + "/" + hintSprites.Length.ToString();
            hintImage.sprite = hintSprites[pageCnt];
        
        }
    }

    public void RightButtonClick()
    {
        // With 3 sprites the last index is 2; once there, further clicks leave the page and the
        // label as they are.
        if (pageCnt >= hintSprites.Length - 1)
        {
            pageCnt = hintSprites.Length - 1;
        }
        else
        {
            ++pageCnt;
            pageText.text = (pageCnt + 1).ToString() + "/" + hintSprites.Length.ToString();
            hintImage.sprite = hintSprites[pageCnt];
        }
    }
}
