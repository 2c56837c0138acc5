// One test a job, through the example's scene and typed commands, then the rules those jobs rest on.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scene and the engine stand-in are static: the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test rebuilds the shared static scene, so no state carries over from one test to the next.
/// </summary>
public class GameTests
{
    /// <summary>
    /// The touch starts at (100, 100) and ends at (100, 300) 0.2 seconds later; the tests expect
    /// this throw to leave a force of (0, 200, 50).
    /// </summary>
    const string Throw = "swipe 100 100 100 300 0.2";

    /// <summary>Makes the example's scene, runs its first frame, then the commands; returns what they printed.</summary>
    static string[] Play(params string[] commands)
    {
        Game.Build();
        Game.Frame();
        return Printed(commands);
    }

    /// <summary>
    /// Console output is captured while the commands run and restored in finally even when a
    /// command throws; unlike Main, exceptions here reach the test and fail it.
    /// </summary>
    static string[] Printed(params string[] commands)
    {
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { foreach (var command in commands) Game.Run(command); }
        finally { Console.SetOut(console); }
        // Run's status lines are discarded, so only what scripts and stubs print is returned, one
        // entry per line.
        return output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    static string Balls => Game.canvas.ballsLefttext.text;
    static bool Shown(string name) => GameObject.Find(name) != null;
    /// <summary>
    /// Single throws unless exactly one ball is live, so every use of it also checks that no extra
    /// ball was left behind.
    /// </summary>
    static GameObject Ball => GameObject.FindGameObjectsWithTag("ball").Single();
    static string MovingWalls => $"{GameObject.Find("movingWall").transform.position} {GameObject.Find("movingWallUpAndDown").transform.position}";

    [Fact]
    public void GameStartsWithTwentyBallsAndPanelsHidden()
    {
        Play();
        Assert.Equal(" Balls Left : 20", Balls);
        Assert.False(Shown("Panel") || Shown("youWinPanel") || Shown("fieldOfViewCamer"));
        Assert.True(Shown("fullversion"));
        Assert.Equal(60f, Game.canvas.m_FieldOfView, 3);

        Game.Build();
        // The value is set between Build and Frame so Start already sees it; with 2, the
        // fullversion object is hidden.
        Game.canvas.fullversionint = 2;
        Game.Frame();
        Assert.False(Shown("fullversion"));
    }

    [Fact]
    public void SwipeThrowsTheBallOnceAndSpendsOneBall()
    {
        // The second swipe changes nothing: the force is still the first throw's and only one ball
        // is spent.
        Play(Throw, "swipe 0 0 50 50 0.1");
        Assert.False(Ball.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal("(0, 200, 50)", Ball.GetComponent<Rigidbody>().force.ToString());
        Assert.Equal(" Balls Left : 19", Balls);
    }

    [Fact]
    public void ResetPutsANewBallAtTheStartThatCanBeThrownAgain()
    {
        Play(Throw);
        // The ball is moved away first, so the check below shows that the reset really puts a ball
        // back at the start.
        Ball.transform.position = new Vector3(3, 2, 8);
        Printed("click resetBallPlace");
        Assert.Equal("(0, 1, -5)", Ball.transform.position.ToString());
        Assert.True(Ball.GetComponent<Rigidbody>().isKinematic);

        Printed(Throw);
        Assert.Equal("(0, 200, 50)", Ball.GetComponent<Rigidbody>().force.ToString());
        Assert.Equal(" Balls Left : 18", Balls);
    }

    [Fact]
    public void OutOfBallsTheNewChancePanelGivesFiveMore()
    {
        Play();
        // Twenty throw-and-reset rounds leave the panel hidden; it shows on the next throw, with
        // the count at zero.
        for (int i = 0; i < 20; i++) Printed(Throw, "click resetBallPlace");
        Assert.False(Shown("Panel"));
        Printed(Throw);
        Assert.True(Shown("Panel"));
        Assert.Equal(" Balls Left : 0", Balls);
        // With no balls left, closing only plays the sound and the panel stays; after the five
        // extra balls, reopening and closing it does hide it.
        Assert.Equal(new[] { "sound: menuPubup" }, Printed("click closeNewChancePanel"));
        Assert.True(Shown("Panel"));

        Printed("click addNewballsleftint");
        Assert.Equal(" Balls Left : 5", Balls);
        Assert.False(Shown("Panel"));
        Printed("click openNewChancePanel");
        Assert.True(Shown("Panel"));
        Printed("click closeNewChancePanel");
        Assert.False(Shown("Panel"));
    }

    [Fact]
    public void WatchingAVideoGivesFiveMoreBalls()
    {
        Assert.Equal(new[] { "ad: the rewarded video was watched" }, Play("click addNewballsleftintWhatchNow"));
        // The ad stub adds its reward to the full starting count: 20 + 5 = 25.
        Assert.Equal(" Balls Left : 25", Balls);
    }

    [Fact]
    public void TheFourteenthWallOnTheGroundWins()
    {
        // The count drops as soon as the wall touches the ground, but the wall itself is still
        // live after 2.9 seconds and gone by 3.1 seconds.
        Play("enter wall1 ground", "frame 29");
        Assert.Equal(13, Game.canvas.wallsBegan);
        Assert.True(Shown("wall1"));
        Printed("frame 2");
        Assert.False(Shown("wall1"));

        for (int i = 2; i < 14; i++) Printed($"enter wall{i} ground");
        Assert.False(Shown("youWinPanel"));
        // The walls before have brought the count down to one, so this contact prints the ad line
        // and shows the win panel.
        Assert.Equal(new[] { "ad: the interstitial ad would show now" }, Printed("enter wall14 ground"));
        Assert.True(Shown("youWinPanel"));
    }

    [Fact]
    public void AWallCountsOnceOnItsFirstGroundContactAfterAnyOtherContact()
    {
        // A second ground contact by the same wall does not count again, and contacts with a side
        // wall or the ball neither count nor remove the wall.
        Play("enter wall1 ground", "enter wall1 ground", "enter wall2 leftWall", "enter wall3 ball", "frame 31");
        Assert.Equal(13, Game.canvas.wallsBegan);
        Assert.True(Shown("wall2"));
        // The earlier contacts do not stop a later ground contact from counting: 13 - 2 = 11.
        Printed("enter wall2 ground", "enter wall3 ground");
        Assert.Equal(11, Game.canvas.wallsBegan);
    }

    [Fact]
    public void MovingWallsTurnOnWallsAndTheGround()
    {
        // After touching a side wall, one wall moves along negative x; after touching the ground,
        // the other moves along negative y.
        Play("enter movingWall leftWall", "enter movingWallUpAndDown ground", "frame 2");
        Assert.Equal("(-0.1, 0, 0) (0, -0.1, 0)", MovingWalls);
    }

    [Fact]
    public void AMovingWallTurnsOnceInsideAWallAndAgainAfterLeavingIt()
    {
        // Entering the same wall twice without an exit makes each moving wall turn only once.
        Play("enter movingWall leftWall", "enter movingWall leftWall",
            "enter movingWallUpAndDown rightWall", "enter movingWallUpAndDown rightWall", "frame");
        Assert.Equal("(0, 0, 0) (0, 0, 0)", MovingWalls);
        Printed("exit movingWall leftWall", "enter movingWall rightWall",
            "exit movingWallUpAndDown rightWall", "enter movingWallUpAndDown ground", "frame");
        Assert.Equal("(0.1, 0, 0) (0, 0.1, 0)", MovingWalls);
    }

    [Fact]
    public void TheCameraPanelSetsTheFieldOfView()
    {
        // The panel opens with a sound, and a slide value of 0.75 gives a field of view of 75.
        Assert.Equal(new[] { "sound: menuPubup" }, Play("click openCameraViewChangePanel", "slide 0.75"));
        Assert.True(Shown("fieldOfViewCamer"));
        Assert.Equal(75f, Camera.main.fieldOfView, 3);
        Assert.Equal(new[] { "sound: menuPubup" }, Printed("click closeCameraViewChangePanel"));
        Assert.False(Shown("fieldOfViewCamer"));
    }

    [Fact]
    public void LevelsLoadByNumberAndByName()
    {
        Assert.Equal(new[] { "scene loaded: level7", "scene loaded: level3" },
            Play("type 7", "click goToNewLevel", "click changeLevel2 level3", "click addNewLevelInt"));
        Assert.Equal(2, Game.canvas.levelint);
    }

    [Fact]
    public void LevelNumbersOutsideTwoToTenOrEmptyLoadNothing()
    {
        Assert.Equal(new[] { "No Level Found !", "No Level Found !" },
            Play("type 11", "click goToNewLevel", "type 1", "click goToNewLevel", "type", "click goToNewLevel"));
    }

    [Fact]
    public void StartOverPlaysTheLossSoundAndLoadsTheFirstScene()
    {
        Assert.Equal(new[] { "sound: lossAudio", "scene loaded: SampleScene" }, Play("click startOver"));
    }

    [Fact]
    public void LinksOpenTheNewsPageAndCloseAppQuits()
    {
        Assert.Equal(new[] { "open url: https://games.example/news", "open url: https://games.example/news", "sound: lossAudio", "quit" },
            Play("click getNewVersionUrl", "click goToUrl", "click closeApp"));
    }
}
