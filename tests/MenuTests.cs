/*
 * Drives the main menu end to end through separate host runs. Each test reaches the menu with the
 * shared prefix, clicks through screens, and checks the printed GUI, the object lists and the
 * prefs file left behind. Preset prefs supply coins, saves and scores before a run. The statistics
 * tests also start a python3 HTTP server or a silent TCP listener on a free loopback port and pass
 * its address with --stats-url. They then compare the requests the server saw with what the screen
 * showed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

public class MenuTests
{
    static HostRun Menu(string commands, string prefs = "", params string[] flags)
    {
        // MenuPrefs always comes first, so a caller's prefs only add lines; a null dir gives each
        // run a fresh temporary directory.
        return HostRun.Start(HostRun.ToMenu + commands, HostRun.MenuPrefs + prefs, null, flags);
    }

    [Fact]
    public void TheButtonsGlideOnAndEachScreenMovesTheCameraAndBack()
    {
        // The After indexes follow the show commands in order: 0 on the menu, 1 in Options, 2 back
        // on the menu, 3 on Stats.
        HostRun run = Menu("show\nclick Options\nwait 6\nframes 1\nshow\nobjects\nclick Ok\nwait 8\nshow\nobjects\nclick Stats\nwait 4\nshow\n");
        Assert.Contains("collider Play at", run.After("show"));
        Assert.Contains("collider Exit at", run.After("show"));
        Assert.Contains("gui Box \"\\nOptions\"", run.After("show", 1));
        Assert.DoesNotContain("collider", run.After("show", 1));
        Assert.Contains("Main Camera (20.00, 0.00, -30.00)", run.After("objects"));
        Assert.Contains("Main Camera (0.00, 0.00, -10.00)", run.After("objects", 1));
        Assert.Contains("collider Shop at", run.After("show", 2));
        foreach (string button in new[] { "AppStat", "TowerStat", "Enemy Stat", "Back" })
        {
            Assert.Contains("collider " + button + " at", run.After("show", 3));
        }
        Assert.DoesNotContain("collider Play", run.After("show", 3));
        foreach (string persistent in new[] { "TheLoadingScreen", "VibrationManager", "AppStatsManager", "AudioManager" })
        {
            // Single: going to Options and back must not create a second copy of any object that
            // lives across screens.
            Assert.Single(Regex.Matches(run.After("objects", 1), persistent + "\\(Clone\\)"));
        }
    }

    [Fact]
    public void TheMapsCycleWithTheirDataAndMenuGoesBack()
    {
        HostRun run = Menu("click Play\nwait 9\nshow\nclick nextButton\nwait 9\nshow\nclick nextButton\nwait 2\nshow\n"
            + "click nextButton\nwait 3\nshow\ntouch began 600 300\ntouch moved 560 300 -40 0\nwait 9\nshow\nclick Menu\nwait 9\nshow\n",
            HostRun.Int("Map0_Tutorial_MapHighScore", 1234) + HostRun.Int("Map0_Tutorial_highestWave", 7));
        Assert.Contains("gui Label \"Tutorial\"", run.After("show"));
        Assert.Contains("Best Progress: 7/28", run.After("show"));
        Assert.Contains("High Score: 1234", run.After("show"));
        Assert.Contains("Difficulty: Easy", run.After("show"));
        Assert.Contains("gui Label \" Irac\"", run.After("show", 1));
        Assert.Contains("Unlock this map for 10 coins", run.After("show", 1));
        Assert.Contains("Unlock by getting to wave 13 On Tutorial", run.After("show", 1));
        Assert.Contains("Difficulty: Super freaking hard!", run.After("show", 2));
        // Three nextButton clicks wrap from the third map back to the first; the swipe with a
        // delta of -40 then steps forward to the second map again.
        Assert.Contains("gui Label \"Tutorial\"", run.After("show", 3));
        Assert.Contains("gui Label \" Irac\"", run.After("show", 4));
        Assert.Contains("collider Play at", run.After("show", 5));
    }

    [Fact]
    public void EnoughCoinsUnlockAMap()
    {
        // With 25 coins and a 10-coin price, the unlock leaves 15 coins and writes the map's
        // unlocked flag as 1.
        HostRun run = Menu("click Play\nwait 9\nclick nextButton\nwait 9\nclick Unlock\nframes 1\nshow\n", HostRun.Int("currentCoins", 25));
        Assert.Contains("Best Progress: 0/47", run.After("show"));
        Assert.Contains(HostRun.Int("currentCoins", 15), run.Prefs);
        Assert.Contains(HostRun.Int("Map1_irac_IsItUnlocked", 1), run.Prefs);
    }

    [Fact]
    public void TooFewCoinsShowTheMessageUntilClosed()
    {
        HostRun run = Menu("click Play\nwait 9\nclick nextButton\nwait 9\nclick Unlock\nframes 1\nshow\nclick closeButton\nframes 1\nshow\n", HostRun.Int("currentCoins", 9));
        Assert.Contains("You don't have enough coins", run.After("show"));
        Assert.DoesNotContain("enough coins", run.After("show", 1));
        // A failed unlock leaves the coins at 9 and writes no unlocked key at all.
        Assert.Contains(HostRun.Int("currentCoins", 9), run.Prefs);
        Assert.DoesNotContain("Map1_irac_IsItUnlocked", run.Prefs);
    }

    [Fact]
    public void PlayLoadsTheMapAndASavedGameAsksToResume()
    {
        // Without a saved game, Play goes straight into the map.
        HostRun fresh = Menu("click Play\nwait 9\nclick Play\nframes 30\nshow\n");
        Assert.Contains("All visible", fresh.After("show"));

        // A saveStatus of 1 makes Play ask first; Sure loads the map and the status becomes 2,
        // while Nope in the next test keeps it at 1.
        HostRun saved = Menu("click Play\nwait 9\nclick Play\nframes 1\nshow\nclick Sure\nframes 30\nshow\n", HostRun.Int("Map0_Tutorial_saveStatus", 1));
        Assert.Contains("Want to resume your saved game?", saved.After("show"));
        Assert.Contains("All visible", saved.After("show", 1));
        Assert.Contains(HostRun.Int("Map0_Tutorial_saveStatus", 2), saved.Prefs);
    }

    [Fact]
    public void NopeLoadsTheMapAndKeepsTheSave()
    {
        HostRun run = Menu("click Play\nwait 9\nclick Play\nframes 1\nclick Nope\nframes 30\nshow\n", HostRun.Int("Map0_Tutorial_saveStatus", 1));
        Assert.Contains("All visible", run.After("show"));
        Assert.Contains(HostRun.Int("Map0_Tutorial_saveStatus", 1), run.Prefs);
    }

    [Fact]
    public void TheShopSellsUpgradesAtRisingPrices()
    {
        HostRun run = Menu("click Shop\nwait 9\nframes 1\nshow\nclick startingMoneyImage\nframes 1\nshow\nclick Upgrade\nframes 1\nshow\n"
            + "click closeButton\nclick Upgrades: on\nframes 1\nshow\nclick Next\nframes 1\nshow\nclick criticalHitImage\nframes 1\nclick Upgrade\nframes 1\nshow\n"
            + "click closeButton\nclick Next\nclick Previous\nclick closeButton\nwait 12\nshow\n", HostRun.Int("currentCoins", 100));
        Assert.Contains("You have 100 coins.", run.After("show"));
        Assert.Contains("You currently get 0% more starting money. Upgrade to 5% for 10 coins?", run.After("show", 1));
        Assert.Contains("You currently get 5% more starting money. Upgrade to 10% for 20 coins?", run.After("show", 2));
        Assert.Contains("You have 90 coins.", run.After("show", 2));
        Assert.Contains("gui Button \"Upgrades: off\"", run.After("show", 3));
        Assert.Contains("Critical\\nHits", run.After("show", 4));
        Assert.Contains("You currently have a 5% chance of a critial hit. Upgrade to 10% for 20 coins?", run.After("show", 5));
        Assert.Contains("collider Shop at", run.After("show", 6));
        // Trace: the starting-money upgrade costs 10, taking 100 to 90, and its next step is
        // offered at 20; the critical hit's first step also costs 10, which leaves 80 in prefs.
        Assert.Contains(HostRun.Int("currentCoins", 80), run.Prefs);
        Assert.Contains(HostRun.Int("StartingMoneyUpgrade", 5), run.Prefs);
        // Clicking "Upgrades: on" flips its label to off, and the setting is saved as a string
        // pref rather than an int.
        Assert.Contains("string\tareUpgradesOn\toff", run.Prefs);
    }

    [Fact]
    public void AnUpgradeWithTooFewCoinsShowsTheMessage()
    {
        HostRun run = Menu("click Shop\nwait 9\nframes 1\nclick towerRangeImage\nframes 1\nclick Upgrade\nframes 1\nshow\n", HostRun.Int("currentCoins", 9));
        Assert.Contains("You don't have enough coins", run.After("show"));
        // Too few coins must write no upgrade key, not even a zero.
        Assert.DoesNotContain("TowerRangeUpgrade", run.Prefs);
    }

    [Fact]
    public void OptionsAreSavedAppliedAndReadBack()
    {
        HostRun run = Menu("click Options\nwait 6\nframes 1\nclick Fast\nclick High Detail\nclick Show the terrain\nclick Show your FPS\nclick Play Vibrations\nclick 460 330\nclick 280 230\nclick 371 330\n"
            + "frames 1\nobjects\ninspect AudioManager(Clone)\nclick Ok\nwait 8\nclick Play\nwait 6\nshow\n");
        Assert.DoesNotContain("Terrain", run.After("objects"));
        Assert.DoesNotContain("HighDetail(Clone)", run.After("objects"));
        Assert.DoesNotContain("FPS(Clone)", run.After("objects"));
        Assert.Contains("mute = True", run.After("inspect"));
        Assert.Contains("volume = 0.75", run.After("inspect"));
        Assert.Contains("float\tcurrentSoundEffectsVolume\t0.25", run.Prefs);
        // Vibrations were switched off, so no TouchSense output may appear after Ok.
        Assert.DoesNotContain("TouchSense", run.Output.Substring(run.Output.IndexOf("> click Ok")));
        Assert.Contains("gui Label \"Tutorial\"", run.After("show"));
        foreach (string pref in new[] { "int\thighDetailOn\t0", "int\tshowTerrain\t0", "int\tshowFPS\t0", "int\tdoIUseVibrations\t0", "float\ttheCameraPanSpeedMode\t0.2", "int\tdoIPlayMusic\t1" })
        {
            Assert.Contains(pref, run.Prefs);
        }

        // Reusing run.Dir with empty prefs keeps the saved prefs file, so this second run reads
        // back what the first one saved.
        HostRun next = HostRun.Start(HostRun.ToMenu + "click Options\nwait 6\nframes 1\nshow\nobjects\n", "", run.Dir);
        Assert.Matches("gui Toggle \"Fast\" .* = True", next.After("show"));
        Assert.Matches("gui Toggle \"High Detail\" .* = False", next.After("show"));
        Assert.Matches("gui Toggle \"Play Vibrations\" .* = False", next.After("show"));
        Assert.DoesNotContain("Terrain", next.After("objects"));
    }

    [Fact]
    public void TheHelpScrollsAndHidesTheCheatMenu()
    {
        HostRun run = Menu("click Help\nwait 6\nframes 1\nshow\ntouch moved 600 300 0 100\nwait 4\nshow\nclick .\nframes 1\nclick .\nframes 1\nclick .\nframes 1\nshow\n");
        // Info starts at (213, 228); after the upward drag of 100 it is no longer there, which
        // shows the page scrolled.
        Assert.Contains("gui Label \"Info\" (213, 228,", run.After("show"));
        Assert.DoesNotContain("gui Label \"Info\" (213, 228,", run.After("show", 1));
        Assert.Contains("gui Button \".\"", run.After("show", 1));
        // The "." button, visible after the scroll, opens the cheat menu after three clicks.
        Assert.Contains("Secret Cheat Menu", run.After("show", 2));
    }

    [Fact]
    public void CheatsAreEnteredToggledAndSavedOnClose()
    {
        HostRun run = Menu("click Help\nwait 6\nframes 1\ntouch moved 600 300 0 100\nwait 4\nclick .\nframes 1\nclick .\nframes 1\nclick .\nframes 1\n"
            + "type super small dude\nclick Submit\nshow\ntouch moved 600 300 0 13\nwait 1\nshow\nclick Miniture Mode\nclick Cheats: off\nshow\nclick closeButton\nshow\n");
        // Submitting a known cheat puts "Valid Cheat!" in the text field; the Miniture Mode toggle
        // only shows after a further drag of 13, and the prefs end with minitureMode 1 and
        // areCheatsOn on.
        Assert.Contains("gui TextField \"Valid Cheat!\"", run.After("show"));
        Assert.DoesNotContain("Miniture Mode", run.After("show"));
        Assert.Matches("gui Toggle \"Miniture Mode\" .* = False", run.After("show", 1));
        Assert.Contains("gui Label \"Unknown cheat\"", run.After("show", 1));
        Assert.Contains("gui Button \"Cheats: on\"", run.After("show", 2));
        Assert.Contains("Help FAQ", run.After("show", 3));
        Assert.Contains(HostRun.Int("minitureMode", 1), run.Prefs);
        Assert.Contains("string\tareCheatsOn\ton", run.Prefs);
    }

    static int FreePort()
    {
        // Port 0 lets the system pick a free loopback port; the port is read back and released, so
        // a server can bind it afterwards.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    /// <summary>Runs the Menu against the stats server stand-in; gives back the run and the server's log.</summary>
    static HostRun WithStatsServer(string commands, out string log)
    {
        int port = FreePort();
        ProcessStartInfo start = new ProcessStartInfo("python3") { RedirectStandardOutput = true, UseShellExecute = false };
        // The script path climbs four directories up from the test output folder.
        start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "../../../../stubs/stats_server.py"));
        start.ArgumentList.Add(port.ToString());
        using (Process server = Process.Start(start))
        {
            try
            {
                // Waiting for a first line containing "listening" makes sure the server accepts
                // connections before the host sends anything.
                Assert.Contains("listening", server.StandardOutput.ReadLine());
                HostRun run = Menu(commands, "", "--stats-url", "http://127.0.0.1:" + port + "/");
                // Killing the server first closes its output, so ReadToEnd returns the complete
                // request log instead of blocking.
                server.Kill();
                log = server.StandardOutput.ReadToEnd();
                return run;
            }
            finally
            {
                // This also runs when an assertion throws, so no server process outlives a failed
                // test.
                server.Kill();
            }
        }
    }

    [Fact]
    public void TheStatisticsComeFromTheServerAndRefreshSendsTheCounts()
    {
        HostRun run = WithStatsServer("click Stats\nwait 4\nclick AppStat\nframes 1\nshow\nframes 3\nshow\nclick Refresh\nframes 1\nshow\nframes 3\nshow\n"
            + "focus false\nframes 3\nclick closeButton\nwait 4\nclick Back\nwait 4\nclick Play\nwait 9\nclick Play\nframes 30\n", out string log);
        // There must be three GET requests across the whole run, each carrying appRunTime and a
        // mapsPlayed of 0 or 1.
        Assert.Equal(3, Regex.Matches(log, "GET /\\?appRunTime=[0-9]+&mapsPlayed=[01]&").Count);
        // Right after the page opens the values read Loading...; three frames later the server's
        // zeros arrive; Refresh shows Loading... again, and then a nonzero run time.
        Assert.Contains("Total points: Loading...", run.After("show"));
        Assert.Contains("Shop upgrades bought: 0", run.After("show", 1));
        Assert.Contains("App run time: 0", run.After("show", 1));
        Assert.Contains("Shop upgrades bought: Loading...", run.After("show", 2));
        Assert.Matches("App run time: [1-9]", run.After("show", 3));
    }

    [Fact]
    public void TwoSendsBeforeAnAnswerAddTheCountsOnce()
    {
        HostRun run = WithStatsServer("focus false\nfocus false\nframes 3\nclick Stats\nwait 4\nclick AppStat\nframes 3\nshow\n", out string log);
        string total = Regex.Match(run.After("show"), "App run time: ([0-9]+)\"").Groups[1].Value;
        Assert.NotEqual("0", total);
        // Total is nonzero, so an ordinal sort puts "0" first: exactly one request carried 0 and
        // the other carried the total the screen shows.
        Assert.Equal(new[] { "0", total }, Regex.Matches(log, "appRunTime=([0-9]+)&").Select(m => m.Groups[1].Value).OrderBy(v => v, StringComparer.Ordinal));
    }

    [Fact]
    public void WithoutTheServerOrTheInternetTheScreenSaysSo()
    {
        string commands = "click Stats\nwait 4\nclick AppStat\nframes 5\nshow\n";
        // FreePort returns a port whose listener was already stopped, so the connection is refused
        // and the screen shows Error.; --offline gives No internet instead.
        HostRun down = Menu(commands, "", "--stats-url", "http://127.0.0.1:" + FreePort() + "/");
        Assert.Contains("Total points: Error.", down.After("show"));
        HostRun offline = Menu(commands, "", "--offline");
        Assert.Contains("Total points: No internet", offline.After("show"));
    }

    [Fact]
    public void AServerThatNeverAnswersIsAskedAgainAfterTenSeconds()
    {
        TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
        silent.Start();
        int asked = 0;
        // Counts each accepted connection and never replies; Stop on the listener makes
        // AcceptSocket throw SocketException, which ends the loop and the thread.
        Thread accept = new Thread(() =>
        {
            try
            {
                while (true)
                {
                    silent.AcceptSocket();
                    Interlocked.Increment(ref asked);
                }
            }
            catch (SocketException)
            {
            }
        });
        accept.Start();
        try
        {
            Menu("click Stats\nwait 4\nclick AppStat\nwait 9\n", "", "--stats-url", "http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/");
            // Trace: nine seconds on the page gives one connection; in the second run eleven
            // seconds pass the ten-second retry, adding two more for a total of 3.
            Assert.Equal(1, asked);
            Menu("click Stats\nwait 4\nclick AppStat\nwait 11\n", "", "--stats-url", "http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/");
            Assert.Equal(3, asked);
        }
        finally
        {
            silent.Stop();
            // Join waits for the accept thread to finish after Stop, so it never outlives the
            // test.
            accept.Join();
        }
    }

    [Fact]
    public void TheTowerAndEnemyPagesScrollAndCloseToTheStatisticsButtons()
    {
        HostRun run = Menu("click Stats\nwait 4\nclick TowerStat\nframes 1\nshow\ntouch moved 600 300 0 30\nwait 2\nshow\nclick closeButton\nwait 4\nshow\nclick Enemy Stat\nframes 1\nshow\n");
        Assert.Contains("Tower Information", run.After("show"));
        Assert.Contains("gui Label \"Beam Cannon\"", run.After("show"));
        Assert.Contains("gui Label \"Info\" (213, 228,", run.After("show"));
        // A drag of 30 scrolls Info away from (213, 228); closing the page returns to the
        // statistics buttons.
        Assert.DoesNotContain("gui Label \"Info\" (213, 228,", run.After("show", 1));
        Assert.Contains("collider AppStat at", run.After("show", 2));
        Assert.Contains("Enemy Information", run.After("show", 3));
    }

    [Fact]
    public void TheQuitQuestionCancelsOrQuits()
    {
        HostRun run = Menu("click Exit\nframes 1\nshow\nclick Cancel\nwait 2\nshow\nclick Exit\nframes 1\nshow\nclick Quit\nshow\n");
        Assert.Contains("Are you sure you want to quit?", run.After("show"));
        Assert.DoesNotContain("quit?", run.After("show", 1));
        Assert.Contains("collider Exit at", run.After("show", 1));
        Assert.Contains("Are you sure you want to quit?", run.After("show", 2));
        Assert.Contains("Application.Quit", run.After("click Quit"));
        // The show sent after Quit must not echo, so no command after Quit is processed.
        Assert.DoesNotContain("> show", run.Output.Substring(run.Output.IndexOf("> click Quit")));
    }

    [Fact]
    public void UnitsRoamTheMenuAlongTheirPaths()
    {
        HostRun run = Menu("objects\nwait 12\nobjects\n");
        // At the start a tank clone is at height -4; after 12 seconds more clones exist and a
        // helicopter is at height 1.
        Assert.Matches("Tank\\(Clone\\) \\([-0-9.]+, -4.00,", run.After("objects"));
        Assert.True(Regex.Matches(run.After("objects", 1), "\\(Clone\\) \\(").Count > Regex.Matches(run.After("objects"), "\\(Clone\\) \\(").Count);
        Assert.Matches("Helicopter\\(Clone\\) \\([-0-9.]+, 1.00,", run.After("objects", 1));
    }
}
