/*
 * Subscribes to PayMgr's purchase event; once the "NoAds" flag reads true, it removes the banner
 * ad and hides this button, and other purchases leave the button visible.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class NoAdsBtn : MonoBehaviour
{
    private void Awake()
    {
        Singleton<PayMgr>.Instance.BuyEvent += BuyComplete;
    }

    public void BuyComplete()
    {
        Debug.Log(ObscuredPrefs.GetBool("NoAds", false));
        if (ObscuredPrefs.GetBool("NoAds", false) == true)
        {
            Singleton<MopubCommunicator>.Instance.destroyBanner();
            this.gameObject.SetActive(false);
        }
    }
}
