// Stand-in for the in-app billing manager: the store answers every purchase unpaid, so nothing
// is saved and BuyEvent is not raised.
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class PayMgr : Singleton<PayMgr>
{
    public event Action BuyEvent;

    public void Buy(string product)
    {
        Debug.Log("PayMgr: " + product + " was not paid");
    }

    // For a test's own call only, never called by the game: the store answers paid, so the
    // product's flag is saved and BuyEvent is raised.
    public void StoreAnswersPaid(string product)
    {
        ObscuredPrefs.SetBool(product, true);
        ObscuredPrefs.Save();
        BuyEvent?.Invoke();
    }
}
