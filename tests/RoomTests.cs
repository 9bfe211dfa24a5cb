/*
 * Plays the rooms through Play's commands. It covers the Intro's dialogue, items taken from
 * furniture, locked objects and doors that use up their keys, and surroundings that change the
 * light, footsteps, sound and collider triggers. It also covers saving and restoring state over a
 * restart, SaveMgr.Init's wipe and the mixing recipe. Wait commands advance the clock, so several
 * asserts check a state just before and just after a timed change.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Sound;
using UnityEngine;
using Xunit;
using static Play;

public class RoomTests
{
    [Fact]
    public void IntroPlaysItsDialoguesAndTheDiaryOpensMain()
    {
        Start("Intro");
        Assert.Equal("Where am I?", Said());
        // Two Next clicks move through the intro lines to the hint about the diary.
        Run("click Next", "click Next");
        Assert.Equal("There is a diary on the desk.", Said());
        // Clicking the diary removes it and shows its line. Main replaces Intro after a wait of
        // between 2.9 and 3.1 seconds.
        Run("click Diary");
        Assert.Null(Engine.Find("Diary"));
        Assert.Equal("If you read this, you are one of us now.", Said());
        Run("wait 2.9");
        Assert.Equal(new[] { "Intro" }, Engine.LoadedScenes);
        Run("wait 0.2");
        Assert.Equal(new[] { "Main" }, Engine.LoadedScenes);
    }

    [Fact]
    public void GettableObjectsGiveTheirItemOnce()
    {
        Start();
        // The first touch gives NameCard and switches the desk's sprite to the open drawer. The
        // second touch only says the drawer is empty, so the card is not given twice, and the bin
        // gives Wax and is removed.
        Run("touch TeacherDesk");
        Assert.Equal(new[] { "NameCard" }, Carried);
        Assert.Equal("Open drawer", Get<SpriteRenderer>("TeacherDesk").sprite.name);
        Assert.Equal("A name card lies in the drawer.", Said());
        Run("touch TeacherDesk", "touch Bin");
        Assert.Equal("The drawer is empty now.", Said());
        Assert.Equal(new[] { "NameCard", "Wax" }, Carried);
        Assert.Null(Engine.Find("Bin"));
    }

    [Fact]
    public void InteractableObjectsSoundAndSpeak()
    {
        Start();
        Run("touch Window");
        Assert.Equal("It is dark outside.", Said());
        Assert.True(Get<AudioSource>("Window").isPlaying);
    }

    [Fact]
    public void LockedObjectsOpenOnlyWithTheirKeysWhichTheyTake()
    {
        Start();
        // With no items the cupboard stays locked. With Stick and Wax in the bag, the touch takes
        // only the Stick and leaves Wax.
        Run("touch Cupboard");
        Assert.Equal("The cupboard is stuck. Something long could pry it open.", Said());
        Assert.True(Get<LockableObj>("Cupboard").isLock);
        Give("Stick", "Wax");
        Run("touch Cupboard");
        Assert.False(Get<LockableObj>("Cupboard").isLock);
        Assert.Equal(new[] { "Wax" }, Carried);
        Assert.Equal("The stick pries the cupboard open.", Said());
        // Next closes the pry line before the cupboard is touched again, so its open line can be
        // read.
        Run("click Next", "touch Cupboard");
        Assert.Equal("The cupboard stands open.", Said());
    }

    [Fact]
    public void AnUnlockedLockerGivesItsItemOnce()
    {
        Start();
        // Two touches leave a single UpButton, so the locker does not give its item again.
        Run("touch Locker", "touch Locker");
        Assert.Equal(new[] { "UpButton" }, Carried);
    }

    [Fact]
    public void AnOpenDoorStopsTimeThenMovesThePlayerToTheNextMap()
    {
        Start();
        // Without the dial the door only speaks and the player stays at the origin.
        Run("touch ClassDoor");
        Assert.Equal("The door is locked. Its lock needs a dial.", Said());
        Assert.Equal(Vector3.zero, Engine.Find("Player").transform.position);
        Give("Dial");
        // With the dial, the touch stops time. After a wait of 0.5 seconds time runs again, the
        // player stands at (30, 0, 0), the camera has two limit points and the dial is gone from
        // the bag.
        Run("touch ClassDoor");
        Assert.Equal(0f, Time.timeScale);
        Run("wait 0.5");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(new Vector3(30, 0, 0), Engine.Find("Player").transform.position);
        Assert.Equal(2, Singleton<CameraMove>.Instance.limitPoints.Length);
        Assert.Empty(Carried);
    }

    [Fact]
    public void SurroundingsSetLightFootstepsMuteAndSolidity()
    {
        Start();
        // Outside sets IsOut on the light and grass footsteps. Inside goes back to ground
        // footsteps, and QuietZone mutes the background until LoudZone is touched.
        Run("touch Outside");
        Assert.True(Get<Animator>("Light").GetBool("IsOut"));
        Assert.Equal(AudioKey.Foot_Grass, Singleton<Player>.Instance.audioKeyFoot);
        Run("touch Inside", "touch QuietZone");
        Assert.Equal(AudioKey.Foot_Ground, Singleton<Player>.Instance.audioKeyFoot);
        Assert.True(Get<AudioSource>("Background").mute);
        Run("touch LoudZone");
        Assert.False(Get<AudioSource>("Background").mute);

        // The Classmate's collider starts as a trigger. With the player put at (1, 0, 0) it turns
        // solid within 0.1 seconds, and a move of 2 along x makes it a trigger again.
        Assert.True(Get<Collider2D>("Classmate").isTrigger);
        Engine.Place(Engine.Find("Player").transform, new Vector3(1, 0, 0));
        Run("wait 0.1");
        Assert.False(Get<Collider2D>("Classmate").isTrigger);
        Run("move 2 0");
        Assert.True(Get<Collider2D>("Classmate").isTrigger);
    }

    [Fact]
    public void SavingKeepsObjectsBagAndCloseUpFlagsOverARestart()
    {
        Start();
        // Next closes the bin's line before the save. A close-up flag is set by hand to show that
        // the save also keeps CloseUpSceneMgr's flags.
        Run("touch TeacherDesk", "touch Bin", "click Next");
        Flags.boxIsOpen = true;
        Run("click Save");
        Assert.Equal("Saved.", Said());
        Restart();
        Assert.Equal(new[] { "NameCard", "Wax" }, Carried);
        Assert.Equal("Open drawer", Get<SpriteRenderer>("TeacherDesk").sprite.name);
        Assert.Null(Engine.Find("Bin"));
        Assert.True(Flags.boxIsOpen);
    }

    [Fact]
    public void ASaveWhileADialogueShowsLeavesItAndStillSaves()
    {
        Start();
        // Saving while the Window's line is shown keeps that line on screen. The desk's key is
        // written even though the desk was never touched.
        Run("touch Window", "click Save");
        Assert.Equal("It is dark outside.", Said());
        Assert.True(ObscuredPrefs.HasKey("TeacherDeskIsGet"));
    }

    [Fact]
    public void InitWipesAllButPurchasesAndCountry()
    {
        Start();
        // Talisman and Country are set and a save writes the room state. Init must clear that
        // state but keep Talisman and Country, while Potion and NoAds, never set here, stay false.
        ObscuredPrefs.SetBool("Talisman", true);
        ObscuredPrefs.SetString("Country", "ENG");
        Run("click Save");
        Singleton<SaveMgr>.Instance.Init();
        Assert.False(ObscuredPrefs.HasKey("TeacherDeskIsGet"));
        Assert.True(ObscuredPrefs.GetBool("Talisman"));
        Assert.False(ObscuredPrefs.GetBool("Potion"));
        Assert.False(ObscuredPrefs.GetBool("NoAds"));
        Assert.Equal("ENG", ObscuredPrefs.GetString("Country"));
    }

    [Fact]
    public void MixingTurnsTheRecipeIntoItsResultOnlyWithAllItems()
    {
        Start();
        // Mixing with Wax alone changes nothing; once Hair is in the bag too, Mix replaces both
        // with a Candle.
        Give("Wax");
        Run("click Mix");
        Assert.Equal(new[] { "Wax" }, Carried);
        Give("Hair");
        Run("click Mix");
        Assert.Equal(new[] { "Candle" }, Carried);
    }
}
