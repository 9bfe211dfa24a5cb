/*
 * Saves and loads game state through the Save and Load events, whose subscribers write to and read
 * from ObscuredPrefs. On the first launch Start only sets a flag; on later launches it loads.
 * Saving also starts a dialogue and flushes the prefs. Init wipes all prefs but keeps the
 * ad-removal flag, both item flags and the country. The save button saves, then may show an
 * interstitial ad.
 */
using UnityEngine;
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using Percent.Event;

[Serializable]
public class SaveMgr : Singleton<SaveMgr>
{
    public event Action Save;
    public event Action Load;
    public bool getCall = false;

    public DialogueMgr dialogueMgr;
    public Dialogue dialogue;

    private int firstTime;
    private PercentTracker tracker;

    private void Awake()
    {
        tracker = gameObject.AddComponent<PercentTracker>();
    }

    private void Start()
    {
        firstTime = ObscuredPrefs.GetInt("FirstTime", 0);
        // A zero FirstTime means no earlier run has set the flag, so there is nothing to load yet.
        if(firstTime == 0)
        { 
            ObscuredPrefs.SetInt("FirstTime", 1);
        }
        else
        {
            Load();
        }
    }

    public void Saving() // SAVE
    {
        Save();
        dialogueMgr.StartDialogue(dialogue, false);
        ObscuredPrefs.Save();
    }

    public void NonDialogueSave()
    {
        Save();
    }

    public void Loading() // LOAD
    {
        Load();
    }

    public void Init()
    {
        // Each flag is read and written back under the same key, so the swapped local names do not
        // swap the values.
        bool _talisman = ObscuredPrefs.GetBool("Potion", false);
        bool _potion = ObscuredPrefs.GetBool("Talisman", false);
        bool _noAds = ObscuredPrefs.GetBool("NoAds", false);
        string _country = ObscuredPrefs.GetString("Country", "KOR");
        
        ObscuredPrefs.DeleteAll();
        ObscuredPrefs.SetBool("NoAds", _noAds);
        ObscuredPrefs.SetBool("Talisman", _potion);
        ObscuredPrefs.SetBool("Potion", _talisman);
        ObscuredPrefs.SetString("Country", _country);
        ObscuredPrefs.Save();
    }

    public void SaveButtonClick()
    {
        RewardComplete();

        if (!ObscuredPrefs.GetBool("NoAds", false))
        {
            if (!MopubCommunicator.Instance.hasInsterstital())
            {
                MopubCommunicator.Instance.loadInterstitial();
            }

            // Only a shown ad logs analytics and runs RewardComplete, which saves a second time
            // after the save at the top.
            MopubCommunicator.Instance.showInterstitial((bool _result) =>
            {
                if (_result)
                {
                    tracker.triggerSeeAdsInterstitial();
                    GAManager.Instance.analytics.LogEvent("광고", "전면", "저장", 1, null);
                    RewardComplete();
                }
            });
        }
    }

    public void RewardComplete()
    {
        Saving();
    }
}
