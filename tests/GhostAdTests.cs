/*
 * Checks the ghost scenes and the ad and purchase paths. Touching a ghost swaps in a ghost scene
 * that returns to Main after a wait, and a paid Talisman turns the ghost scene into NoneGhost. The
 * hint, no-ads and save buttons are checked against rewarded videos, interstitials and purchases.
 * Purchases and ad rewards are brought about by calling PayMgr.StoreAnswersPaid and
 * MopubCommunicator.videoReward directly, and Restart shows what outlives a quit.
 */
using System.Reflection;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;
using static Play;

public class GhostAdTests
{
    [Fact]
    public void AGhostOpensItsSceneWhichReturnsToTheLastSave()
    {
        Start();
        // The name card is saved, and the bin's item is taken only after the save. The return to
        // the last save therefore brings back the card alone and leaves Bin in the scene.
        Run("touch TeacherDesk", "click Save", "touch Bin", "touch Ghost");
        Assert.Equal(new[] { "Ghost1" }, Engine.LoadedScenes);
        // Main comes back after a wait of between 1.9 and 2.1 seconds.
        Run("wait 1.9");
        Assert.Equal(new[] { "Ghost1" }, Engine.LoadedScenes);
        Run("wait 0.2");
        Assert.Equal(new[] { "Main" }, Engine.LoadedScenes);
        Assert.Equal(new[] { "NameCard" }, Carried);
        Assert.NotNull(Engine.Find("Bin"));
    }

    [Fact]
    public void TheTalismanTurnsEveryGhostIntoNoneGhost()
    {
        Start();
        // Leaving the wandering ghost's reach makes it speak. Until the Talisman is paid for, the
        // ghost scene's name is Ghost1.
        Run("leave WanderingGhost");
        Assert.Equal("Don't go...", Said());
        Assert.Equal("Ghost1", Singleton<GhostSceneNameGenerator>.Instance.GetGhostSceneName());
        Singleton<PayMgr>.Instance.StoreAnswersPaid("Talisman");
        Assert.Equal("NoneGhost", Singleton<GhostSceneNameGenerator>.Instance.GetGhostSceneName());
        Run("touch WanderingGhost");
        Assert.Equal(new[] { "NoneGhost" }, Engine.LoadedScenes);
        // NoneGhost also hands the player back to Main, here after 1.1 seconds.
        Run("wait 1.1");
        Assert.Equal(new[] { "Main" }, Engine.LoadedScenes);
    }

    [Fact]
    public void TheHintWaitsForAnAdThatNeverComesAndTurnsPages()
    {
        Start();
        // A new start of the program: Hint adds its ad handlers once a run.
        typeof(Hint).GetField("isAdsCheck", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
        Start();
        Hint hint = Get<Hint>("HintPanel");
        // Hint opens the ad panel. ShowAd with no ad arriving leaves the Player's audio listener
        // on and the hint still locked, and Deny closes the panel.
        Run("click Hint");
        Assert.True(Get<Animator>("AdPanel").GetBool("OpenClose"));
        Run("click ShowAd");
        Assert.True(Get<AudioListener>("Player").enabled);
        Assert.False(hint.isShowAd);
        Run("click Deny");
        Assert.False(Get<Animator>("AdPanel").GetBool("OpenClose"));
        // Paging stops at both ends: HintLeft on the first page stays at 1/3, and three HintRight
        // clicks from there end at 3/3 rather than going past it.
        Run("click HintLeft");
        Assert.Equal("1/3", hint.pageText.text);
        Run("click HintRight", "click HintRight", "click HintRight");
        Assert.Equal("3/3", hint.pageText.text);
        Assert.Equal("Hint 3", hint.hintImage.sprite.name);
    }

    [Fact]
    public void AWatchedAdUnlocksTheHintForGood()
    {
        Start();
        Run("click Hint", "click ShowAd");
        // Calling the reward directly unlocks the hint and closes the panel, and the unlock
        // survives a quit and restart.
        Singleton<MopubCommunicator>.Instance.videoReward();
        Assert.True(Get<Hint>("HintPanel").isShowAd);
        Assert.False(Get<Animator>("AdPanel").GetBool("OpenClose"));
        Restart();
        Assert.True(Get<Hint>("HintPanel").isShowAd);
    }

    [Fact]
    public void OnlyAPaidPurchaseRemovesAdsAndItsButton()
    {
        Start();
        // Clicking NoAds alone buys nothing: the button stays and the pref stays false. Only the
        // paid answer removes the button and keeps Hint from opening the ad panel.
        Run("click NoAds");
        Assert.NotNull(Engine.Find("NoAds"));
        Assert.False(ObscuredPrefs.GetBool("NoAds"));
        Singleton<PayMgr>.Instance.StoreAnswersPaid("NoAds");
        Assert.Null(Engine.Find("NoAds"));
        Run("click Hint");
        Assert.False(Get<Animator>("AdPanel").GetBool("OpenClose"));
    }

    [Fact]
    public void TheSaveButtonAsksForAnInterstitialUnlessNoAdsIsBought()
    {
        Start();
        // Save leaves an interstitial result on MopubCommunicator. Once NoAds is set and the game
        // restarted, the same click leaves none.
        Run("click Save");
        Assert.Equal("Saved.", Said());
        Assert.NotNull(Singleton<MopubCommunicator>.Instance.interstitialResult);
        ObscuredPrefs.SetBool("NoAds", true);
        Restart();
        Run("click Save");
        Assert.Null(Singleton<MopubCommunicator>.Instance.interstitialResult);
    }
}
