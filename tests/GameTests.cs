// One test for each thing the game does, through the example's scenes and the commands a user
// types; then the rules that these rest on.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class GameTests
{
    // Runs the example with the commands on its standard input; returns all that it printed.
    static string Run(string build, params string[] commands)
    {
        // The test runs the built example.dll from its own output directory through the dotnet
        // host, with the build name (main or live) as its one argument, which Program.Main reads
        // as args[0].
        ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
        start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "example.dll"));
        start.ArgumentList.Add(build);
        using Process example = Process.Start(start);
        // Each command goes on its own line. Closing standard input makes Console.ReadLine return
        // null, which ends Main's loop once every command has run, so the process exits by itself.
        example.StandardInput.Write(string.Join("\n", commands) + "\n");
        example.StandardInput.Close();
        // The output is read to the end before WaitForExit, so a full output pipe cannot keep the
        // example blocked while the test waits for it.
        string output = example.StandardOutput.ReadToEnd();
        example.WaitForExit();
        return output;
    }

    // What each `look` printed, in order.
    static string[] Looks(string output)
    {
        // Singleline lets the lazy .*? run across lines, and Multiline anchors ^ and $ at each
        // line. A match therefore spans from a header such as "scene 1 (gameplay), timeScale 1" to
        // the end of the next drawn: line. A "scene 1 loaded" line lacks the " (" and never starts
        // a match.
        return Regex.Matches(output, @"^scene \d+ \(.*?^drawn:.*?$", RegexOptions.Singleline | RegexOptions.Multiline).Select(m => m.Value).ToArray();
    }

    // The scenes loaded, in order.
    static int[] Scenes(string output)
    {
        // Engine.Load prints one such line per load, the first for the Load(0) at start, so the
        // array gives the whole load order, as in { 0, 1 } after one stage is chosen.
        return Regex.Matches(output, @"^scene (\d+) loaded", RegexOptions.Multiline).Select(m => int.Parse(m.Groups[1].Value)).ToArray();
    }

    static int Count(string output, string line)
    {
        // TrimEnd drops a trailing carriage return, and a line counts only when it equals the text
        // whole, so "MainMenu plays" would not count "MainMenu plays clip".
        return output.Split('\n').Count(l => l.TrimEnd() == line);
    }

    [Fact]
    public void MainMenuOpensWithOnlyTheFirstStageOpen()
    {
        // Each press runs inside its own frame, after the Start calls. A look prints the state the
        // last frame left, then runs one more frame.
        string output = Run("main", "press Play", "look");
        Assert.Contains("ad: banner shown", output);
        string look = Looks(output).Single();
        Assert.Contains("timeScale 1", look);
        Assert.Contains("Stage1 (interactable)", look);
        // Range(2, 5) yields stages 2 to 6, every stage but the first.
        foreach (int stage in Enumerable.Range(2, 5))
            Assert.Contains("Stage" + stage + " (not interactable)", look);
    }

    [Fact]
    public void MainMenuButtons()
    {
        string output = Run("main", "press Play", "look", "press back", "look", "press soundon", "look", "press soundoff", "look", "press More", "press Rate");
        string[] looks = Looks(output);
        // A look lists only objects active in the hierarchy, so a panel's name appears or drops
        // out with the press before it.
        Assert.Contains("LevelPanel", looks[0]);
        Assert.DoesNotContain("LevelPanel", looks[1]);
        Assert.DoesNotContain("SoundPanel", looks[2]);
        Assert.Contains("SoundPanel", looks[3]);
        // The one stop comes from soundon. The two plays are the one at scene build and the one
        // from soundoff.
        Assert.Equal(1, Count(output, "Music stops"));
        Assert.Equal(2, Count(output, "Music plays"));
        Assert.Equal(1, Count(output, "ad: interstitial, Unity Ads first"));
        // Six, one for each press in the run.
        Assert.Equal(6, Count(output, "MainMenu plays clip"));
        Assert.Contains("open https://play.google.com/store/apps/developer?id=Elteza%20Apps&hl=en", output);
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.dalrelor.tractor.driving.simulator.games", output);
    }

    [Fact]
    public void ChoosingAStageLoadsGameplayButALockedStageDoesNothing()
    {
        // wait 0.1 is Round(0.1 / 0.05) = 2 frames. Scene 1 loads at the end of the press frame,
        // and the next frame runs its Start calls before the look.
        string output = Run("main", "press Play", "press Stage2", "look", "press Stage1", "wait 0.1", "look");
        Assert.Contains("Stage2 is not interactable", output);
        Assert.Equal(new[] { 0, 1 }, Scenes(output));
        Assert.Equal(1, Count(output, "ad: interstitial, AdMob first"));
        string[] looks = Looks(output);
        Assert.StartsWith("scene 0", looks[0]);
        // The two leading spaces and the newline match the object's own line whole, with no text
        // or button state after the name.
        Assert.Contains("  Level0\n", looks[1]);
    }

    [Fact]
    public void StageStartsItsCountdownOnScaledTime()
    {
        // wait 2 runs 40 frames. After pause, wait 3 runs 60 frames at timeScale 0, which adds
        // nothing to Engine.time, so a countdown on scaled time must show the same text.
        string output = Run("main", "press Play", "press Stage1", "wait 2", "look", "press pause", "wait 3", "look");
        Assert.Contains("ad: banner hidden", output);
        string[] looks = Looks(output);
        Assert.Contains("timeScale 1", looks[0]);
        Assert.Contains("Timer \"117\"", looks[0]);
        Assert.DoesNotContain("FailPanel", looks[0]);
        Assert.Contains("Timer \"117\"", looks[1]);
    }

    [Fact]
    public void TimeUpOpensTheFailPanelAtOne()
    {
        // wait 59 is 1180 frames. The second look, 40 frames on, expects the timer held at 1 with
        // the fail panel up, not a count to 0.
        string[] looks = Looks(Run("main", "press Play", "press Stage1", "wait 59", "look", "wait 2", "look"));
        Assert.Contains("Timer \"3\"", looks[0]);
        Assert.DoesNotContain("FailPanel", looks[0]);
        Assert.Contains("timeScale 0", looks[1]);
        Assert.Contains("Timer \"1\"", looks[1]);
        Assert.Contains("FailPanel", looks[1]);
    }

    [Fact]
    public void OnlyTheTractorCompletesTheParking()
    {
        // Engine.Enter sends OnTriggerEnter to both objects. The bare Enemy object has no script,
        // so on the first enter only Parking hears it, with Enemy as the other collider.
        string output = Run("main", "press Play", "press Stage1", "enter Enemy Parking", "look", "enter Tractor Parking", "look");
        string[] looks = Looks(output);
        Assert.Contains("timeScale 1", looks[0]);
        Assert.DoesNotContain("CompletePanel", looks[0]);
        Assert.Equal(1, Count(output, "tractor enter"));
        Assert.Contains("timeScale 0", looks[1]);
        Assert.Contains("CompletePanel", looks[1]);
    }

    [Fact]
    public void GameplayButtons()
    {
        // The first resume comes while PausePanel is inactive, so GameObject.Find misses the
        // button and Press prints that it is not shown.
        string output = Run("main", "press Play", "press Stage1", "press resume", "press pause", "look", "press resume", "look",
            "press pause", "press restart", "wait 0.1", "look", "press pause", "press main", "look");
        Assert.Contains("resume is not shown", output);
        string[] looks = Looks(output);
        Assert.Contains("timeScale 0", looks[0]);
        Assert.Contains("PausePanel", looks[0]);
        Assert.Contains("timeScale 1", looks[1]);
        Assert.DoesNotContain("PausePanel", looks[1]);
        Assert.Contains("  Level0\n", looks[2]);
        Assert.StartsWith("scene 0", looks[3]);
        // restart reloads scene 1 in place, and main goes back to scene 0.
        Assert.Equal(new[] { 0, 1, 1, 0 }, Scenes(output));
        // The menu's Play, three pauses and main.
        Assert.Equal(5, Count(output, "ad: interstitial, Unity Ads first"));
    }

    [Fact]
    public void NextMarksTheStageFinishedAndUnlocksTheNextStage()
    {
        // After next, the Play press and first look check in the level panel that stage 2 is open
        // and stage 3 still locked.
        string output = Run("main", "press Play", "press Stage1", "enter Tractor Parking", "press next", "press Play", "look",
            "press Stage2", "wait 1.5", "look");
        string[] looks = Looks(output);
        Assert.Contains("Stage2 (interactable)", looks[0]);
        Assert.Contains("Stage3 (not interactable)", looks[0]);
        Assert.Contains("  Level1\n", looks[1]);
        // wait 1.5 is 30 frames. Stage 2 must show Level1 and its own count.
        Assert.Contains("Timer \"178\"", looks[1]);
    }

    [Fact]
    public void DistanceMatchStartsTheStageOnceWithinReach()
    {
        // The tractor sits at the origin and Enemy starts at z 50. The moves put Enemy 20.5 and
        // then 20 away by Vector3.Distance, which pins the reach between the two. The closing wait
        // 1 checks that the match is reported only once.
        string output = Run("main", "press Play", "press Stage1", "move Enemy 0 0 20.5", "look", "move Enemy 0 0 20", "look", "wait 1");
        string[] looks = Looks(output);
        Assert.Contains("  Enemy\n", looks[0]);
        Assert.DoesNotContain("STAG1Traffic", looks[0]);
        Assert.DoesNotContain("  Enemy\n", looks[1]);
        Assert.Contains("STAG1Traffic", looks[1]);
        Assert.Equal(1, Count(output, "Distance 2 Matched"));
    }

    [Fact]
    public void TrafficLightReportReachesItsHandlerOnce()
    {
        // Main runs in this process on the swapped console and returns once input runs out. The
        // loaded scene stays in Engine's static lists, so the tractor can still be found. wait 1
        // gives its scripts 20 frames past Start.
        Console.SetIn(new StringReader("press Play\npress Stage1\nwait 1\n"));
        Console.SetOut(new StringWriter());
        Program.Main(new string[0]);
        TrafficSystemVehiclePlayer player = GameObject.Find("Tractor").GetComponent<TrafficSystemVehiclePlayer>();
        player.hasEnteredTrafficLightTrigger(new TrafficSystemTrafficLight());
        // The delegate must hold exactly one handler, ProcessHasEnteredTrafficLightTrigger, so the
        // report is neither lost nor handled twice.
        Assert.Equal(nameof(player.ProcessHasEnteredTrafficLightTrigger), Assert.Single(player.hasEnteredTrafficLightTrigger.GetInvocationList()).Method.Name);
    }

    [Fact]
    public void LiveMenuPlayMoreGamesAndEscape()
    {
        // Taps are in pixels on the 800 by 480 stub screen. GUI.Button takes a tap only inside its
        // rect.
        string output = Run("live", "tap 650 300", "tap 650 200", "look", "key escape", "key escape", "look");
        Assert.Contains("open https://play.google.com/store/apps/developer?id=Example+Studio", output);
        Assert.Contains("play button click ", output);
        Assert.Equal(new[] { 0, 1, 0 }, Scenes(output));
        // Single means only the first look prints. The last must not run, which happens when the
        // second escape sets Engine.quit and Main stops reading.
        string look = Looks(output).Single();
        // This look follows the tap that loaded scene 1, so its drawn line still holds the menu's
        // last frame, the spinner's texture among it.
        Assert.Contains("loadingimg", look);
    }

    [Fact]
    public void LevelSelectionLoadsEachLevel()
    {
        string output = Run("live", "tap 650 200", "tap 100 200", "key escape", "tap 300 200", "key escape", "tap 500 200", "key escape",
            "tap 700 200", "look", "key escape", "key escape");
        // Each level button loads its level, 2 to 5, and escape returns to scene 1. The closing
        // escapes go to 0 and then end the run.
        Assert.Equal(new[] { 0, 1, 2, 1, 3, 1, 4, 1, 5, 1, 0 }, Scenes(output));
        Assert.Equal(4, Count(output, "LevelSelection plays ClickSound"));
        Assert.Equal(4, Count(output, "ad: interstitial, AdMob first"));
        // Scripts run in object order, so LevelSelection draws before the Spinner, whose texture
        // comes last.
        Assert.Contains("Backgroundimg, loadingimg", Looks(output).Single());
    }

    [Theory]
    [InlineData(100, 2, 330)]
    [InlineData(300, 3, 330)]
    [InlineData(500, 4, 230)]
    [InlineData(700, 5, 230)]
    public void PauseInALevel(int button, int level, int home)
    {
        // In each level, 760 20 pauses, 400 265 resumes and 400 200 restarts. home is the home
        // button's y, which differs between levels 2 and 3 and levels 4 and 5.
        string output = Run("live", "tap 650 200", $"tap {button} 200", "tap 760 20", "look", "tap 400 265", "wait 0.1", "look",
            "tap 760 20", "tap 400 200", "tap 760 20", $"tap 400 {home}", $"tap {button} 200", "key escape");
        string[] looks = Looks(output);
        Assert.Contains("timeScale 0", looks[0]);
        // EndsWith on the whole drawn line means the pause panel is the only texture drawn, and
        // after resume nothing is.
        Assert.EndsWith("drawn: PausePannel", looks[0]);
        Assert.Contains("timeScale 1", looks[1]);
        Assert.EndsWith("drawn: ", looks[1]);
        Assert.Equal(new[] { 0, 1, level, level, 1, level, 1 }, Scenes(output));
        if (level == 2)
            Assert.Equal(3, Count(output, "game paused"));
    }

    [Theory]
    [InlineData(100, 2, 330, 3)]
    [InlineData(300, 3, 330, 4)]
    [InlineData(500, 4, 300, 5)]
    [InlineData(700, 5, 300, 3)]
    public void LevelClearedOrFailed(int button, int level, int home, int next)
    {
        string output = Run("live", "tap 650 200", $"tap {button} 200",
            "enter Player Water_Collider", "wait 0.2", "look", "tap 400 200",
            "enter Player Water_Collider", "tap 400 265", "tap 650 200", $"tap {button} 200",
            "enter Player Water_Collider", $"tap 400 {home}", $"tap {button} 200",
            "enter Player Clearpoint", "wait 0.2", "look", "tap 400 200",
            "enter Player Clearpoint", $"tap 400 {home}", $"tap {button} 200",
            "enter Player Clearpoint", "tap 400 265");
        string[] looks = Looks(output);
        Assert.Contains("timeScale 0", looks[0]);
        Assert.EndsWith("drawn: GameOverPanel", looks[0]);
        Assert.Contains("timeScale 0", looks[1]);
        Assert.EndsWith("drawn: LeveClearPanel", looks[1]);
        Assert.Equal(3, Count(output, "Level Failed"));
        Assert.Equal(3, Count(output, "Level Cleared"));
        // On the fail panel, 400 265 leads to scene 0. On the clear panel it leads to the next
        // level, which for level 5 wraps to 3.
        Assert.Equal(new[] { 0, 1, level, level, 0, 1, level, 1, level, level, 1, level, next }, Scenes(output));
        // Level 2 asks for an ad once for each panel it opens: 4 level choices, 6 panels, home from the clear panel.
        if (level == 2)
            Assert.Equal(4 + 6 + 1, Count(output, "ad: interstitial, AdMob first"));
    }

    [Fact]
    public void SpinnerDrawsItsLoadingTextureOnceAsked()
    {
        // The spinner is added after LiveMenu, so once asked it draws last. The third look, 20
        // frames on, shows it keeps drawing.
        string[] looks = Looks(Run("live", "look", "tap 650 300", "look", "wait 1", "look"));
        Assert.DoesNotContain("loadingimg", looks[0]);
        Assert.EndsWith("loadingimg", looks[1]);
        Assert.EndsWith("loadingimg", looks[2]);
    }

    [Fact]
    public void AdsPrintTheAdAskedFor()
    {
        string output = Run("live", "tap 650 200", "tap 100 200");
        // Only the ad lines are kept, so only their order is checked: the menu's ads first, then
        // those of the level choice.
        Assert.Equal(new[] { "ad: banner shown", "ad: interstitial, Unity Ads first", "ad: banner hidden", "ad: interstitial, AdMob first" },
            output.Split('\n').Where(l => l.StartsWith("ad: ")));
    }

    [Fact]
    public void OverlappingIMGUIButtons_OnlyTheFirstTakesTheTap()
    {
        // The tap lies inside two overlapping buttons. GUI.Button clears Engine.tap for the first
        // button that holds it, so only play acts and no URL opens.
        string output = Run("live", "tap 600 250");
        Assert.Contains("play button click ", output);
        Assert.DoesNotContain("open ", output);
    }
}
