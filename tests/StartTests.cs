/*
 * Tests that script a host run of the app's start-up with commands such as show, click, frames,
 * wait and objects, then check the echoed output and the saved prefs. They cover the message shown
 * off Android, the storage and expansion-file checks, downloading the expansion file and its
 * failures, the warning box and its prefs, and the path from splash through the loading screen to
 * the menu.
 */
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

public class StartTests
{
    [Fact]
    public void OffAndroidTheMessageAndContinueLoadTheSplashScreen()
    {
        // The first show comes before Continue and catches the off-Android message. With no prefs
        // given, Continue plus one frame leads to the warning box.
        HostRun run = HostRun.Start("show\nclick Continue\nframes 1\nshow\n");
        Assert.Contains("This app is only available to android devices", run.After("show"));
        Assert.Contains("gui Box \"\\nWarning\"", run.After("show", 1));
    }

    [Fact]
    public void OnAndroidTheExpansionFolderDecidesTheScreen()
    {
        // This run passes --android but no --obb-dir, and the output reports that storage isn't
        // available.
        HostRun noStorage = HostRun.Start("frames 1\nshow\n", "", null, "--android");
        Assert.Contains("your storage device isn't available", noStorage.After("show"));

        string folder = Directory.CreateTempSubdirectory("obb").FullName;
        // With an empty expansion folder, the download button is offered.
        HostRun missing = HostRun.Start("frames 1\nshow\n", "", null, "--android", "--obb-dir", folder);
        Assert.Contains("gui Button \"Let's download those robots!\"", missing.After("show"));

        // Once a file with the expected expansion name exists, the run skips the download screen
        // and goes on to the warning.
        File.WriteAllText(Path.Combine(folder, "main.1.com.teltaria.towerdefense.beta.obb"), "robots");
        HostRun present = HostRun.Start("frames 1\nshow\n", "", null, "--android", "--obb-dir", folder);
        Assert.Contains("Warning", present.After("show"));
    }

    [Fact]
    public void TheDownloadWritesTheExpansionFile()
    {
        string source = Directory.CreateTempSubdirectory("server").FullName;
        string folder = Path.Combine(Directory.CreateTempSubdirectory("device").FullName, "obb");
        File.WriteAllBytes(Path.Combine(source, "main.1.com.teltaria.towerdefense.beta.obb"), new byte[] { 1, 2, 3 });
        // The folder is an "obb" subfolder that doesn't exist yet, so the download must create it.
        // The URL ends in a slash so the file name can be appended. The show right after the click
        // catches the loading status, and the show after five frames catches the success text.
        HostRun run = HostRun.Start("click Let's download those robots!\nshow\nframes 5\nshow\n", "", null,
            "--android", "--obb-dir", folder, "--obb-url", "file://" + source + "/");
        Assert.Contains("Status: Loading...", run.After("show"));
        Assert.Contains("% done downloading", run.After("show"));
        Assert.Contains("all robots have been sucessfully transfered", run.After("show", 1));
        Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(folder, "main.1.com.teltaria.towerdefense.beta.obb")));

        // A file stands where the expansion folder should be: the write fails and the error screen says why.
        string blocked = Path.Combine(source, "blocked");
        File.WriteAllText(blocked, "");
        HostRun failed = HostRun.Start("click Let's download those robots!\nframes 5\nshow\n", "", null,
            "--android", "--obb-dir", blocked, "--obb-url", "file://" + source + "/");
        // Regex.Escape keeps characters in the temporary path, such as backslashes, from being
        // read as pattern syntax.
        Assert.Matches("OH NO!.*The monkeys keep chanting .*" + Regex.Escape(blocked), failed.After("show"));
        Assert.Contains("gui Button \"Refresh\"", failed.After("show"));
    }

    [Fact]
    public void AFailedDownloadShowsItsErrorAndRefreshTriesAgain()
    {
        string folder = Directory.CreateTempSubdirectory("device").FullName;
        // After the failure, Refresh and one frame bring back a status line. Then Quit is clicked
        // before the last show.
        HostRun run = HostRun.Start("click Let's download those robots!\nframes 5\nshow\nclick Refresh\nframes 1\nshow\nframes 5\nclick Quit\nshow\n", "", null,
            "--android", "--obb-dir", folder, "--obb-url", "file:///nonexistent-robots/");
        Assert.Contains("The monkeys keep chanting Couldn't open file /nonexistent-robots/main.1.com.teltaria.towerdefense.beta.obb", run.After("show"));
        Assert.Contains("Status: ", run.After("show", 1));
        Assert.Contains("Application.Quit", run.After("click Quit"));
        // No show is echoed after Quit, so the script stops running once the app quits.
        Assert.DoesNotContain("> show", run.Output.Substring(run.Output.IndexOf("> click Quit")));
        // The failed download leaves no file behind in the expansion folder.
        Assert.Empty(Directory.GetFiles(folder));
    }

    [Fact]
    public void TheWarningShowsThePrefsAndOkSavesThem()
    {
        // Prefs start with showFPS at 0, so the toggle shows False. Clicking it flips the pref to
        // 1, and Ok saves both prefs.
        HostRun first = HostRun.Start("click Continue\nframes 1\nshow\nclick Show your FPS\nclick Don't show this again\nclick Ok\n", HostRun.Int("showFPS", 0));
        Assert.Contains("gui Toggle \"Show your FPS\" (800, 384, 128, 51) = False", first.After("show"));
        Assert.Contains("gui Toggle \"High detail\" (800, 312, 128, 51) = True", first.After("show"));
        Assert.Contains(HostRun.Int("showFPS", 1), first.Prefs);
        Assert.Contains(HostRun.Int("DontShowOptions", 0), first.Prefs);

        // Reusing first.Dir carries the saved prefs over, so this run goes straight to the splash
        // with no warning.
        HostRun next = HostRun.Start("click Continue\nframes 1\nshow\n", "", first.Dir);
        Assert.Contains("gui Texture \"splashImage\"", next.After("show"));
        Assert.DoesNotContain("Warning", next.Output);
    }

    [Fact]
    public void TheSplashShowsForItsTimeThenTheLoadingScreenLoadsTheMenu()
    {
        // At 4.5 seconds the menu isn't loaded yet. One more second and 30 frames later it is,
        // with exactly one loading-screen clone.
        HostRun run = HostRun.Start("click Continue\nframes 1\nshow\nwait 4.5\nobjects\nwait 1\nframes 30\nobjects\n", HostRun.MenuPrefs);
        Assert.Contains("gui Texture \"splashImage\"", run.After("show"));
        Assert.DoesNotContain("MainMenuManager", run.After("objects"));
        Assert.Contains("MainMenuManager", run.After("objects", 1));
        Assert.Single(Regex.Matches(run.After("objects", 1), "TheLoadingScreen\\(Clone\\)"));
        Assert.Contains("GUITexture (disabled)", run.After("objects", 1));
        Assert.Contains(HostRun.Int("Map0_Tutorial_IsItUnlocked", 1), run.Prefs);
    }

    [Fact]
    public void AClickSkipsTheSplash()
    {
        // A click at 5, 5 ends the splash early, so 30 frames are enough to reach the menu.
        HostRun run = HostRun.Start("click Continue\nframes 1\nclick 5 5\nframes 30\nobjects\n", HostRun.MenuPrefs);
        Assert.Contains("MainMenuManager", run.After("objects"));
    }
}
