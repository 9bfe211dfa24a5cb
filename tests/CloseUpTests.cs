/*
 * Drives the close-up puzzles opened from Main through Play's text commands, then checks the
 * results on CloseUpSceneMgr's flags, the bag, the loaded scenes and the shown UI. Each test
 * starts with wiped prefs and hands items over with Give instead of finding them. It then runs
 * clicks, item uses and typed answers in the order a player would. Later asserts read the state
 * left by earlier Run calls, so the order of commands inside a test matters.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class CloseUpTests
{
    [Fact]
    public void TheNameCardOpensTheChalkLockerAndTheChalkIsTaken()
    {
        Start();
        Give("NameCard");
        // The close-up is opened without any item used on it, so the locker answers with its
        // locked line in the CloseUp panel's own DialogueText.
        Run("click OpenChalk", "click");
        // Main stays loaded under the close-up, so both scenes are expected, Main first.
        Assert.Equal(new[] { "Main", "Chalk" }, Engine.LoadedScenes);
        Assert.Equal("The locker is locked. It has a slot for a name card.", Said("CloseUp"));
        // The name card is used up: after the chalk is taken, Chalk is the only item in the bag.
        Run("use NameCard", "click Chalk");
        Assert.True(Flags.chalkLockerIsOpen);
        Assert.True(Flags.chalkLockerIsGetChalk);
        Assert.Equal(new[] { "Chalk" }, Carried);
        // Back closes the close-up and leaves Main as the only loaded scene.
        Run("click Back");
        Assert.Equal(new[] { "Main" }, Engine.LoadedScenes);
    }

    [Fact]
    public void TheBoardTakesChalkAndItsAnswerDropsTheStick()
    {
        Start();
        Give("Chalk");
        // The right answer typed before any chalk is used must not solve the board.
        Run("click OpenBoard", "type BoardInput FRIEND");
        Assert.False(Flags.boardIsSolved);
        // One wrong answer sets the Hit flag on the background animator and leaves the quiz with 2
        // lives; the next test shows that a third wrong answer ends in a ghost scene.
        Run("use Chalk", "type BoardInput WRONG");
        Assert.True(Get<Animator>("HitBackground").GetBool("Hit"));
        Assert.Equal(2, Get<StringQuiz>("BoardQuiz").life);
        // Chalk is used again before each answer, yet the bag ends with only Stick, so the chalk
        // is gone by the time the dropped stick is clicked.
        Run("use Chalk", "type BoardInput FRIEND", "click StickCollider");
        Assert.True(Flags.boardIsSolved);
        Assert.Equal(new[] { "Stick" }, Carried);
        // When the board is reopened it stays solved: the stick's collider is not there any more
        // and the answer is still in the field.
        Run("click Back", "click OpenBoard");
        Assert.Null(Engine.Find("StickCollider"));
        Assert.Equal("FRIEND", Get<InputField>("BoardInput").text);
    }

    [Fact]
    public void ThreeWrongAnswersOnTheBoardOpenAGhostScene()
    {
        Start();
        Give("Chalk");
        Run("click OpenBoard");
        // Three rounds of chalk plus a wrong answer use up the board's lives, and Ghost1 replaces
        // every scene, Main included.
        for (int i = 0; i < 3; i++)
            Run("use Chalk", "type BoardInput WRONG");
        Assert.Equal(new[] { "Ghost1" }, Engine.LoadedScenes);
    }

    [Fact]
    public void TheCandleLightsTheBookShelfAndClicksZoom()
    {
        Start();
        // With no candle, opening the book sets the shelf's BookCloseUp flag but the text is too
        // dark to read; the bare click that follows clears the flag.
        Run("click OpenBookShelf", "click Book");
        Animator shelf = Get<Animator>("BookShelf");
        Assert.True(shelf.GetBool("BookCloseUp"));
        Assert.Equal("Too dark to read.", Said("CloseUp"));
        Run("click");
        Assert.False(shelf.GetBool("BookCloseUp"));
        Give("Candle");
        // Once the candle is used, a click on Doll sets DollCloseUp instead. A Candle object can
        // still be found, yet the bag is empty, so the candle has gone from the bag onto the
        // shelf.
        Run("use Candle", "click Doll");
        Assert.True(shelf.GetBool("DollCloseUp"));
        Assert.True(Flags.bookShelfInputCandle);
        Assert.NotNull(Engine.Find("Candle"));
        Assert.Equal("Album: 1 3 2", Get<Image>("Album").sprite.name);
        Assert.Empty(Carried);
    }

    [Fact]
    public void TheDeskLockOpensBothDrawers()
    {
        Start();
        // The first four digits, 1 2 2 3, leave the drawer shut. Two more clicks, on Num2 and
        // Num3, open the drawer and the photo, and Digit2 then shows 3.
        Run("click OpenDesk", "click Num1", "click Num2", "click Num2", "click Num3");
        Assert.False(Flags.deskDrawerIsOpen);
        Run("click Num2", "click Num3");
        Assert.Equal("3", Get<Text>("Digit2").text);
        Assert.True(Flags.deskDrawerIsOpen);
        Assert.True(Flags.friendshipPhotoIsUnlock);
        // The two clicks after the drawer opens leave three items in the bag, in the order
        // asserted.
        Run("click Hair", "click Item");
        Assert.Equal(new[] { "Hair", "LeftButton", "RightButton" }, Carried);
    }

    [Fact]
    public void TheMazeTakesThreeButtonsAndItsGoalGivesTheDial()
    {
        Start();
        Give("UpButton", "LeftButton", "RightButton");
        Run("click OpenMaze");
        // MazeDown stays disabled until all three buttons have been used on the maze; the use of
        // RightButton is also stored under its own ObscuredPrefs key.
        Assert.False(Get<Button>("MazeDown").interactable);
        Run("use UpButton", "use LeftButton", "use RightButton");
        Assert.True(Get<Button>("MazeDown").interactable);
        Assert.True(ObscuredPrefs.GetBool("mazeInputRightButton"));
        // The first MazeDown drops opportunity to 2 and plays the Child audio. The path Right,
        // Down, Right, Down then reaches the goal, and the Dial can be clicked into a bag that no
        // longer holds the three buttons.
        Run("click MazeDown");
        Assert.Equal(2, Get<Maze>("Maze").opportunity);
        Assert.True(Get<AudioSource>("Child").isPlaying);
        Run("click MazeRight", "click MazeDown", "click MazeRight", "click MazeDown");
        Assert.True(Flags.mazeOfMemoryIsOpen);
        Run("click Dial");
        Assert.Equal(new[] { "Dial" }, Carried);
    }

    [Fact]
    public void TheLastChanceInTheMazeOpensAGhostScene()
    {
        Start();
        Give("UpButton", "LeftButton", "RightButton");
        Run("click OpenMaze", "use UpButton", "use LeftButton", "use RightButton");
        // Three MazeUp moves from the start all fail; the third spends the last chance and leaves
        // Ghost1 as the only scene.
        Run("click MazeUp", "click MazeUp", "click MazeUp");
        Assert.Equal(new[] { "Ghost1" }, Engine.LoadedScenes);
    }

    [Fact]
    public void TheDialOpensTheCloseUpDoorAndUnlocksMainsDoor()
    {
        Start();
        // A click on Dial before a dial has been used only gives the no-dial line.
        Run("click OpenDoor", "click Dial");
        Assert.Equal("The lock has no dial.", Said("CloseUp"));
        Give("Dial");
        // Dial1 once and Dial2 once are not the code yet; a second Dial2 unlocks. GetBool is given
        // true as its default, so the assert passes only if false was actually stored under
        // ClassDoorIsLock.
        Run("use Dial", "click Dial1", "click Dial2");
        Assert.True(Flags.closeUpDoorInputDial);
        Assert.False(Flags.closeUpDoorUnlock);
        Run("click Dial2");
        Assert.True(Flags.closeUpDoorUnlock);
        Assert.False(Flags.doorCloseUp.isLock);
        Assert.False(ObscuredPrefs.GetBool("ClassDoorIsLock", true));
        // Clicking the door image leaves the close-up and returns to Main alone.
        Run("click DoorImage");
        Assert.Equal(new[] { "Main" }, Engine.LoadedScenes);
    }

    [Fact]
    public void TheBoxOpensWithItsPartAndTheRightWheels()
    {
        Start();
        // Before the box part is used, a wheel click leaves WheelText1 empty.
        Run("click OpenBox", "click Wheel1");
        Assert.Equal("", Get<Text>("WheelText1").text);
        Give("BoxPart");
        // Wheel1 twice and Wheel2 three times do not open the box; the click on Wheel3 does, and
        // the part has left the bag by then.
        Run("use BoxPart", "click Wheel1", "click Wheel1", "click Wheel2", "click Wheel2", "click Wheel2");
        Assert.False(Flags.boxIsOpen);
        Run("click Wheel3");
        Assert.True(Flags.boxIsOpen);
        Assert.Empty(Carried);
    }
}
