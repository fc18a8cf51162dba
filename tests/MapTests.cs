/*
 * Checks the map scene end to end. Each test walks from the menu into the map with the same
 * command prefix, then runs its own commands. It parses positions, light intensities and gizmo
 * lines from the text printed after chosen commands.
 */
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class MapTests
{
    static HostRun Map(string commands)
    {
        return HostRun.Start(HostRun.ToMenu + "click Play\nwait 9\nclick Play\nframes 25\n" + commands, HostRun.MenuPrefs);
    }

    static float Number(string text, string pattern)
    {
        // Group 1 is parsed with the invariant culture, so "57.5" reads the same on any locale; a
        // pattern that does not match yields an empty string, and parsing that throws.
        return float.Parse(Regex.Match(text, pattern).Groups[1].Value, CultureInfo.InvariantCulture);
    }

    [Fact]
    public void TheTutorialStagesComeInOrderAndDoneRemovesIt()
    {
        string five = string.Concat(Enumerable.Repeat("click Next\n", 5));
        string seven = string.Concat(Enumerable.Repeat("click Next\n", 7));
        // Counting one stage per Next click, the five shows fall at stage one, stage one again ten
        // frames later, then stages eight, thirteen and twenty, where Done appears.
        HostRun run = Map("frames 5\nshow\nframes 10\nshow\n" + seven + "show\n" + five + "show\n" + seven + "show\nclick Done\nobjects\ninspect UI\n");
        Assert.Contains("All visible", run.After("show"));
        Assert.NotEqual(Number(run.After("show"), "arrowRight\" \\(([0-9]+)"), Number(run.After("show", 1), "arrowRight\" \\(([0-9]+)"));
        // Stage eight's left arrow moves between a ninth and an eleventh of the screen's width.
        Assert.InRange(Number(run.After("show", 2), "arrowLeft\" \\(([0-9]+)"), 1280 / 11 - 1, 1280 / 9 + 1);
        Assert.Contains("Slide your finger around to pan the camera.", run.After("show", 3));
        Assert.Contains("This is the spawn button.", run.After("show", 4));
        Assert.Contains("gui Button \"Done\"", run.After("show", 4));
        Assert.DoesNotContain("Tutorial", run.After("objects"));
        Assert.Contains("playingTutorial = False", run.After("inspect"));
        // Twenty matches one effect for each button click from "frames 5" on: 7 + 5 + 7 Next
        // clicks plus the Done click.
        Assert.Equal(20, Regex.Matches(run.Output.Substring(run.Output.IndexOf("> frames 5")), "TouchSense: playBuiltinEffect\\(24\\)").Count);
    }

    [Fact]
    public void TouchesPanPinchAndTurnTheCamera()
    {
        // Semicolons put several touches into one command: one finger pans, two moving apart
        // pinch, and three moving together turn the rig.
        HostRun run = Map("frames 5\ntouch began 640 360\ntouch moved 700 360 60 0\nobjects\nframes 1\n"
            + "touch moved 600 360 -20 0; moved 700 360 20 0\ninspect CameraRig\nframes 1\n"
            + "touch moved 500 300 0 10; moved 600 300 0 10; moved 700 300 0 10\nwait 6\nobjects\n");
        float x = Number(run.After("objects"), "CameraRig \\(([-0-9.]+),");
        Assert.InRange(x, -2.2f, -1.7f);
        Assert.Contains("fieldOfView = 57.5", run.After("inspect"));
        // After the turn, the rig must sit at a height of 14.x or 15.x and a depth of -7.x or
        // -8.x.
        Assert.Matches("CameraRig \\([-0-9.]+, 1[45]\\.[0-9]+, -[78]\\.[0-9]+\\)", run.After("objects", 1));
    }

    [Fact]
    public void TheSceneBehavioursMoveAndDrawTheirGizmos()
    {
        HostRun run = Map("objects\nwait 2\nobjects\ninspect Halo\nwait 6\ninspect Halo\ngizmos\nwait 11\nobjects\n");
        string start = run.After("objects"), later = run.After("objects", 1);
        Assert.Contains("CriticalHit (0.00, 1.00, -2.00)", start);
        Assert.DoesNotContain("CriticalHit", later);
        Assert.DoesNotContain("YAnimator (2.00, 1.00, 2.00)", later);
        Assert.DoesNotContain("SplineAnimator (-5.00, 0.00, -5.00)", later);
        Assert.DoesNotContain("SplineAnimatorGravity (0.00, 3.00, 0.00)", later);
        float dimmed = Number(run.After("inspect"), "intensity = ([0-9.]+)");
        float bounced = Number(run.After("inspect", 1), "intensity = ([0-9.]+)");
        Assert.InRange(dimmed, 0.07f, 0.29f);
        // The second reading, taken eight seconds after the first, must be at least 0.01 brighter
        // but no more than 0.6.
        Assert.InRange(bounced, dimmed + 0.01f, 0.6f);
        Assert.Contains("gizmo wire sphere (3.00, 0.00, 3.00) r=0.5", run.After("gizmos"));
        Assert.Contains("gizmo line (-10.00, 20.00, 10.00) (10.00, 20.00, 10.00) rgb(0,1,0)", run.After("gizmos"));
        // The green line's height may vary here, and a cyan line must come exactly three lines
        // after it.
        Assert.Matches("gizmo line \\(-10.00, [-0-9.]+, 10.00\\) \\(10.00, [-0-9.]+, 10.00\\) rgb\\(0,1,0\\)\n(.*\n){3}gizmo line .*rgb\\(0,1,1\\)", run.After("gizmos"));
        Assert.Contains("Robot (", later);
        // By the third snapshot, 2 + 6 + 11 = 19 seconds after the first, the robot is gone and an
        // explosion clone exists.
        Assert.DoesNotContain("Robot (", run.After("objects", 2));
        Assert.Contains("Explosion(Clone)", run.After("objects", 2));
    }
}
