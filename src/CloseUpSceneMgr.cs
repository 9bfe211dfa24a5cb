/*
 * Holds close-up puzzle progress as public flags plus references to key items, and joins SaveMgr's
 * Save and Load events from Awake until OnDestroy. Save writes each flag through ObscuredPrefs,
 * and Load reads each one back into its field. BoxMgr, for instance, reads and sets inputBoxPart
 * and boxIsOpen here. Awake and OnDestroy both reach Singleton<SaveMgr>.Instance, so SaveMgr must
 * be available at those times.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

/// <summary>
/// Close-up progress is kept in the main scene, since close-up scenes are unloaded on leaving.
/// </summary>
public class CloseUpSceneMgr : Singleton<CloseUpSceneMgr>
{
    public bool boardIsGetStick;
    public bool boardIsSolved;
    public bool bookShelfInputCandle;
    public bool chalkLockerIsOpen;
    public bool chalkLockerIsGetChalk;
    public bool closeUpDoorInputDial;
    public bool closeUpDoorUnlock;
    public bool closeUpDoorOneTimeGhost;
    public bool deskDrawerIsOpen;
    public bool friendshipPhotoIsUnlock;
    public bool inputBoxPart;
    public bool boxIsOpen;
    public bool mazeInputUpButton;
    public bool mazeInputLeftButton;
    public bool mazeInputRightButton;
    public bool mazeOfMemoryIsOpen;

    /// <summary>
    /// Scenes.MainScene points these at the matching items of its shared dictionary: Stick, Chalk,
    /// Dial, Hair, LeftButton and RightButton.
    /// </summary>
    public GameObj stick;
    public GameObj chalk;
    public GameObj dial;
    public GameObj deskDrawerHair;
    public GameObj deskDrawerLeftButton;
    public GameObj firendshipRightButton;

    /// <summary>
    /// Scenes.MainScene sets this to the classroom door.
    /// </summary>
    public Door doorCloseUp;

    private void Awake()
    {
        Singleton<SaveMgr>.Instance.Save += Save;
        Singleton<SaveMgr>.Instance.Load += Load;
    }

    private void OnDestroy()
    {
        // Unsubscribing stops SaveMgr from calling into a destroyed manager on a later save or
        // load.
        Singleton<SaveMgr>.Instance.Save -= Save;
        Singleton<SaveMgr>.Instance.Load -= Load;
    }

    // Each flag is stored under its own name.
    private void Save()
    {
        // The key strings here and in Load must stay identical; a new flag needs a line in both
        // places, or it will not come back after a save and a load.
        ObscuredPrefs.SetBool("boardIsGetStick", boardIsGetStick);
        ObscuredPrefs.SetBool("boardIsSolved", boardIsSolved);
        ObscuredPrefs.SetBool("bookShelfInputCandle", bookShelfInputCandle);
        ObscuredPrefs.SetBool("chalkLockerIsOpen", chalkLockerIsOpen);
        ObscuredPrefs.SetBool("chalkLockerIsGetChalk", chalkLockerIsGetChalk);
        ObscuredPrefs.SetBool("closeUpDoorInputDial", closeUpDoorInputDial);
        ObscuredPrefs.SetBool("closeUpDoorUnlock", closeUpDoorUnlock);
        ObscuredPrefs.SetBool("closeUpDoorOneTimeGhost", closeUpDoorOneTimeGhost);
        ObscuredPrefs.SetBool("deskDrawerIsOpen", deskDrawerIsOpen);
        ObscuredPrefs.SetBool("friendshipPhotoIsUnlock", friendshipPhotoIsUnlock);
        ObscuredPrefs.SetBool("inputBoxPart", inputBoxPart);
        ObscuredPrefs.SetBool("boxIsOpen", boxIsOpen);
        ObscuredPrefs.SetBool("mazeInputUpButton", mazeInputUpButton);
        ObscuredPrefs.SetBool("mazeInputLeftButton", mazeInputLeftButton);
        ObscuredPrefs.SetBool("mazeInputRightButton", mazeInputRightButton);
        ObscuredPrefs.SetBool("mazeOfMemoryIsOpen", mazeOfMemoryIsOpen);
    }

    private void Load()
    {
        boardIsGetStick = ObscuredPrefs.GetBool("boardIsGetStick");
        boardIsSolved = ObscuredPrefs.GetBool("boardIsSolved");
        bookShelfInputCandle = ObscuredPrefs.GetBool("bookShelfInputCandle");
        chalkLockerIsOpen = ObscuredPrefs.GetBool("chalkLockerIsOpen");
        chalkLockerIsGetChalk = ObscuredPrefs.GetBool("chalkLockerIsGetChalk");
        closeUpDoorInputDial = ObscuredPrefs.GetBool("closeUpDoorInputDial");
        closeUpDoorUnlock = ObscuredPrefs.GetBool("closeUpDoorUnlock");
        closeUpDoorOneTimeGhost = ObscuredPrefs.GetBool("closeUpDoorOneTimeGhost");
        deskDrawerIsOpen = ObscuredPrefs.GetBool("deskDrawerIsOpen");
        friendshipPhotoIsUnlock = ObscuredPrefs.GetBool("friendshipPhotoIsUnlock");
        inputBoxPart = ObscuredPrefs.GetBool("inputBoxPart");
        boxIsOpen = ObscuredPrefs.GetBool("boxIsOpen");
        mazeInputUpButton = ObscuredPrefs.GetBool("mazeInputUpButton");
        mazeInputLeftButton = ObscuredPrefs.GetBool("mazeInputLeftButton");
        mazeInputRightButton = ObscuredPrefs.GetBool("mazeInputRightButton");
        mazeOfMemoryIsOpen = ObscuredPrefs.GetBool("mazeOfMemoryIsOpen");
    }
}
