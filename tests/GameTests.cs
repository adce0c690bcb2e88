/*
 * Drives the game through Program.Start and typed commands passed to Program.Command, such as
 * "key", "press", "click" and "wait", and then checks the scene and the console output. Run
 * captures what the scripts print during a batch of commands, and Count then counts whole lines
 * such as "Clear" or "Bomb plays explosion". Each test restarts from the title with Program.Start,
 * either directly or through the Commentator and Player helpers, because the engine state is
 * shared by every test. Ordered sorts the gimmicks by indexInRightOrder, so index 0 is always the
 * first correct step.
 */
using UnityEngine;
using System;
using System.IO;
using System.Linq;
using Xunit;

// The engine is one per process, as Unity is.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as the program does: example/'s scenes, its typed commands and the frame loop.
/// </summary>
public class GameTests {

    // Runs commands and returns what the scripts logged and played.
    static string Run(params string[] commands)
    {
        // Console.Out is swapped for a StringWriter so the script logs land in output. The finally
        // block puts the old writer back even when a command throws; otherwise later output would
        // keep going to this test's writer.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (string command in commands) Program.Command(command);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    static int Count(string output, string line)
    {
        // Trimming '\r' makes the count independent of line endings, and only exact lines match.
        // For "Clear\r\nAll Cleared\nClear", asking for "Clear" gives 2.
        return output.Split('\n').Count(l => l.TrimEnd('\r') == line);
    }

    // From the title to the commentator's turn, the order closed.
    static void Commentator()
    {
        Program.Start();
        // The 0.2 s wait gives the commentator's order time to appear, as the test below checks,
        // and the click closes it.
        Run("key space", "wait 0.2", "click");
    }

    // On to the player's turn, the order closed.
    static void Player()
    {
        Commentator();
        // The three NextButton presses step through the button, wire and key labels and hand over
        // to the player, and the click closes the player's order.
        Run("press NextButton", "press NextButton", "press NextButton", "click");
    }

    // The gimmicks NAME1 to NAMEcount in their right order, which BombRandomizer shuffles.
    static GameObject[] Ordered(string name, int count)
    {
        return Enumerable.Range(1, count).Select(i => GameObject.Find(name + i)).OrderBy(g => g.GetComponent<GimmickObject>().indexInRightOrder).ToArray();
    }

    static string Press(params GameObject[] gimmicks)
    {
        // Each click is followed by a half-second wait, so two gimmicks become "click A", "wait
        // 0.5", "click B", "wait 0.5". The result is all the output of those commands.
        return Run(gimmicks.SelectMany(g => new[] { "click " + g.name, "wait 0.5" }).ToArray());
    }

    static GameObject[] Named(string name)
    {
        // This walks Engine.Objects instead of calling Find, so duplicates and clones can be
        // counted.
        return Engine.Objects.Where(g => g.name == name).ToArray();
    }

    static T Script<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    static string Digits()
    {
        // The six digits are minutes, seconds and hundredths, two each, so 180 s reads "030000".
        return string.Concat(Enumerable.Range(1, 6).Select(i => Script<SpriteRenderer>("Digit" + i).sprite.name));
    }

    // Each label shows the right order of the gimmick it stands over.
    static void AssertLabels(string name, int count)
    {
        GameObject[] gimmicks = Ordered(name, count);
        GameObject[] labels = Named("Label(Clone)");
        Assert.Equal(count, labels.Length);
        foreach (GameObject label in labels)
        {
            // Each label is matched to the gimmick nearest to it along x. Its sprite name is the
            // 1-based order, so indexInRightOrder 0 shows "1".
            GameObject under = gimmicks.OrderBy(g => Math.Abs(g.transform.position.x - label.transform.position.x)).First();
            Assert.Equal((under.GetComponent<GimmickObject>().indexInRightOrder + 1).ToString(), label.GetComponent<SpriteRenderer>().sprite.name);
        }
    }

    [Fact]
    public void TitleStartsTheGameByKeyOrButtonAndQuits()
    {
        Program.Start();
        Run("key space");
        Assert.Equal("GameMain", Engine.Level);
        Program.Start();
        Run("press StartButton");
        Assert.Equal("GameMain", Engine.Level);
        Program.Start();
        Run("press QuitButton");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void GameStartsOnPhaseOneOfTheCommentatorsTurnBehindAnOrder()
    {
        Program.Start();
        Run("key space", "wait 0.2");
        Assert.Single(Named("Phase1(Clone)"));
        Assert.Single(Named("CommentatorTurn(Clone)"));
        // Exactly one of the two order variants appears.
        Assert.Single(Named("CommentatorOrder1(Clone)").Concat(Named("CommentatorOrder2(Clone)")));
        Assert.Empty(Named("Label(Clone)"));
        Run("click");
        Assert.Empty(Named("CommentatorOrder1(Clone)").Concat(Named("CommentatorOrder2(Clone)")));
        Assert.Equal(4, Named("Label(Clone)").Length);
    }

    [Fact]
    public void CommentatorSeesEachPhasesOrderThenHandsOver()
    {
        Commentator();
        AssertLabels("Button", 4);
        Run("press NextButton");
        AssertLabels("Wire", 3);
        Run("press NextButton");
        AssertLabels("Key", 3);
        // The 0.1 s wait lets the hand-over to the player's turn take effect.
        Run("press NextButton", "wait 0.1");
        Assert.Single(Named("PlayerTurn(Clone)"));
        Assert.Single(Named("PlayerOrder(Clone)"));
        Assert.Empty(Named("Label(Clone)"));
        Assert.Null(GameObject.Find("NextButton"));
    }

    [Fact]
    public void PlayersTimerCountsDownOnceTheOrderIsClosed()
    {
        Commentator();
        Run("press NextButton", "press NextButton", "press NextButton", "wait 1");
        BombTimer timer = Script<BombTimer>("Timer");
        Assert.Equal(3, Named("LifeIcon(Clone)").Length);
        // The timer stays at 180 while the order is still open, even after the one-second wait.
        Assert.Equal(180.0f, timer.GetTimer());
        Assert.Equal("030000", Digits());
        string output = Run("click", "wait 2.5");
        double left = timer.GetTimer();
        // About 2.5 s after the click, frame steps allow a small range. As an example, 177.46
        // formats as 02, 57, 46, giving "025746".
        Assert.InRange(left, 177.4, 177.5);
        Assert.Equal(string.Format("{0:00}{1:00}{2:00}", (int)left / 60, (int)left % 60, (int)(left * 100) % 100), Digits());
        // Either 2 or 3 ticks, depending on where the second boundaries fall within the frames.
        Assert.InRange(Count(output, "Timer plays tick"), 2, 3);
    }

    [Fact]
    public void ButtonsInTheRightOrderSinkCountAndOpenTheCodeCover()
    {
        Player();
        GameObject[] buttons = Ordered("Button", 4);
        string output = Run("click " + buttons[0].name);
        // The first correct button flashes at once.
        Assert.Equal("flash", buttons[0].renderer.material.name);
        output += Run("wait 0.5") + Press(buttons.Skip(1).ToArray()) + Run("wait 1");
        // Sunk buttons rest just below their start height of 3.0.
        Assert.All(buttons, b => Assert.InRange(b.transform.position.y, 2.92f, 2.93f));
        Assert.Equal(4, Count(output, "Clear"));
        Transform cover = GameObject.Find("CodeCover").transform;
        Assert.InRange(cover.position.z, -0.5f, -0.45f);
        Assert.True(cover.position.y < -1.1f);
        Assert.Single(Named("Phase2(Clone)"));
    }

    [Fact]
    public void WiresAreCutInOrderOnceTheCodeCoverIsOpen()
    {
        Player();
        string output = Run("click Wire1", "wait 0.5");
        // A wire clicked while the code cover is still closed is not cut.
        Assert.True(GameObject.Find("Wire1").renderer.enabled);
        Press(Ordered("Button", 4));
        Run("wait 1");
        GameObject[] wires = Ordered("Wire", 3);
        output += Press(wires);
        Assert.All(wires, w => Assert.False(w.renderer.enabled));
        Assert.All(wires, w => Assert.True(w.transform.GetChild(0).gameObject.activeSelf));
        Assert.Equal(3, Count(output, "Clear"));
        Assert.Equal(0, Count(output, "Bomb plays explosion"));
        Assert.Single(Named("Phase3(Clone)"));
    }

    [Fact]
    public void KeyCoverOpensAndTheKeysClearTheBomb()
    {
        Player();
        Press(Ordered("Button", 4));
        Run("wait 1");
        Press(Ordered("Wire", 3));
        Run("click Key1", "wait 1");
        // Once the key cover has opened, isPave is false.
        Assert.False(Script<GimmickKeyCover>("KeyCover").isPave);
        Assert.True(GameObject.Find("KeyCover").transform.position.y < -4.1f);
        Assert.Contains("All Cleared", Press(Ordered("Key", 3)));
        BombTimer timer = Script<BombTimer>("Timer");
        float left = timer.GetTimer();
        Run("wait 2");
        // After "All Cleared" the timer no longer moves.
        Assert.Equal(left, timer.GetTimer());
        Assert.Equal("GameMain", Engine.Level);
        Run("wait 1");
        // The level is still GameMain after 2 s and has become Game_Clear a second later.
        Assert.Equal("Game_Clear", Engine.Level);
    }

    [Fact]
    public void WrongStepExplodesCostsALifeAndResetsTheBomb()
    {
        Player();
        GameObject[] buttons = Ordered("Button", 4);
        Press(buttons);
        Run("wait 1");
        // Cutting the second wire before the first is a wrong step.
        Assert.Contains("Bomb plays explosion", Press(Ordered("Wire", 3)[1]));
        Assert.Single(Named("Explosion(Clone)"));
        Assert.Empty(Named("Fire(Clone)"));
        Assert.Equal(2, Named("LifeIcon(Clone)").Length);
        Run("wait 1");
        // Fire appears only about a second after the explosion.
        Assert.Single(Named("Fire(Clone)"));
        Run("wait 2");
        Assert.Empty(Named("Explosion(Clone)"));
        // Once the explosion is gone, every gimmick, the cover and the timer are back to their
        // start state.
        Assert.All(buttons, b => Assert.Equal(3.0f, b.transform.position.y));
        Assert.All(Ordered("Wire", 3), w => Assert.True(w.renderer.enabled));
        Assert.Equal(new Vector3(0.0f, 0.0f, -1.0f), GameObject.Find("CodeCover").transform.position);
        Assert.True(Script<GimmickCodeCover>("CodeCover").isPave);
        Assert.InRange(Script<BombTimer>("Timer").GetTimer(), 179.0f, 180.0f);
        Assert.Single(Named("Phase1(Clone)"));
        // The lost life is not given back by the reset.
        Assert.Equal(2, Named("LifeIcon(Clone)").Length);
        // A wrong key ends its travel in the frame that a wrong wire is cut: one explosion.
        Press(buttons);
        Run("wait 1", "click Key1", "wait 1");
        // The 0.32 s wait is timed so the key's travel ends in the same frame as the wire cut. A
        // count of 1 shows the two wrong steps do not stack into two explosions.
        string output = Run("click " + Ordered("Key", 3)[1].name, "wait 0.32", "click " + Ordered("Wire", 3)[1].name, "wait 1");
        Assert.Equal(1, Count(output, "Bomb plays explosion"));
        Assert.Single(Named("Explosion(Clone)"));
        Assert.Single(Named("LifeIcon(Clone)"));
    }

    [Fact]
    public void TimeRunningOutExplodesTheBombOnce()
    {
        Player();
        // 182 s outlasts the 180 s timer, and only one explosion and one lost life follow.
        string output = Run("wait 182");
        Assert.Equal(1, Count(output, "Bomb plays explosion"));
        Assert.Equal(2, Named("LifeIcon(Clone)").Length);
    }

    [Fact]
    public void ThirdExplosionEndsTheGameAndAKeyReturnsToTheTitle()
    {
        Player();
        string wrong = "click " + Ordered("Button", 4)[1].name;
        // The 4 s waits let each explosion clear before the next wrong click, since an earlier
        // test sees it gone within 3 s.
        Run(wrong, "wait 4", wrong, "wait 4");
        Assert.Equal("GameMain", Engine.Level);
        Run(wrong, "wait 4");
        Assert.Equal("GameOver", Engine.Level);
        Run("key space");
        Assert.Equal("Title", Engine.Level);
    }

    [Fact]
    public void MusicPlaysTheLoopAfterTheIntro()
    {
        Program.Start();
        string output = Run("key space", "wait 0.1");
        int intro = output.IndexOf("BGM plays intro\n");
        Assert.True(intro >= 0);
        // The intro is logged first, and the loop is set to follow after 44100 samples.
        Assert.True(output.IndexOf("BGM plays loop after 44100 samples\n") > intro);
    }

    [Fact]
    public void FrameCountAndSetTimerUseTheBombsTimeInSeconds()
    {
        Player();
        Run("wait 10");
        BombTimer timer = Script<BombTimer>("Timer");
        Script<BombManager>("Bomb").GetFrameCount();
        // GetFrameCount stores the current timer value under "SetFrame".
        Assert.Equal(timer.GetTimer(), PlayerPrefs.GetFloat("SetFrame"));
        timer.SetTimer(1, 30);
        // SetTimer takes minutes and seconds, so 1 * 60 + 30 = 90.
        Assert.Equal(90.0f, timer.GetTimer());
        Run("wait 0.02");
        // 0.02 s later 89.98 s remains, which reads 01 minutes and 29 seconds.
        Assert.StartsWith("0129", Digits());
    }

    [Fact]
    public void ClicksCountOnlyOnThePlayersTurnAndNotDuringAnExplosion()
    {
        Commentator();
        GameObject[] buttons = Ordered("Button", 4);
        Run("click " + buttons[0].name, "press NextButton", "press NextButton", "press NextButton", "click", "wait 0.5");
        // A click during the commentator's turn does not sink the button.
        Assert.Equal(3.0f, buttons[0].transform.position.y);
        // buttons[2] is still sinking when buttons[1] explodes the bomb.
        Run("click " + buttons[1].name, "click " + buttons[2].name, "wait 0.5", "click " + buttons[0].name, "wait 4");
        Assert.Equal(3.0f, buttons[0].transform.position.y);
        // Both the click made during the explosion and the button that was still sinking end back
        // at 3.0.
        Assert.Equal(3.0f, buttons[2].transform.position.y);
        Assert.Equal(2, Named("LifeIcon(Clone)").Length);
    }
}
