/*
 * Drives the example's command loop with scripted input and checks what it prints. Run resets the
 * static sound switches, swaps Console.Out for a StringWriter, feeds the commands to Program.Run
 * and returns all the output. The tests then look for state lines printed by frame and audio lines
 * from the stub audio source, or count them with Count.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

// Each test drives the car the example builds, through the example's own commands.
public class CarTests
{
    private static string Run(string commands)
    {
        // The switches are static, so a "sound off" or "carsound off" in one test would otherwise
        // carry into the next.
        GameSound.nSound = GameSound.nSoundCar = true;
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            Program.Run(new StringReader(commands));
        }
        finally
        {
            // Restoring in finally keeps a run that throws from leaving later output captured.
            Console.SetOut(console);
        }
        return output.ToString();
    }

    private static int Count(string output, string text)
    {
        // Escaping makes the text match literally, so dots and brackets in it aren't read as
        // pattern syntax.
        return Regex.Matches(output, Regex.Escape(text)).Count;
    }

    [Fact]
    public void ForwardSquaresThrottleEasesTopSpeedAndClampsSteer()
    {
        string output = Run("throttle 0.5\nsteer 3\nframe\nframe");
        Assert.Contains("steer=1 throttle=0.25 brake=0 maxForward=42.5 maxReverse=20 ", output);
        // A throttle set once keeps its power on the next frame.
        Assert.Contains("steer=1 throttle=0.25 brake=0 maxForward=36.5 maxReverse=20 ", output);
    }

    [Fact]
    public void ReverseGivesNegativeThrottleAndOneGearClick()
    {
        string output = Run("gear REVERSE\nthrottle 0.5\nframe\nframe");
        Assert.Contains("throttle=-0.25 brake=0 maxForward=50 maxReverse=17 ", output);
        Assert.Contains("throttle=-0.25 brake=0 maxForward=50 maxReverse=14.6 ", output);
        Assert.Equal(1, Count(output, "audio gear once volume 0.5"));
    }

    [Fact]
    public void BrakeLightsAtFullBrakeAndBrakeSoundFollowsWheelSpeed()
    {
        string output = Run("brake 1\nwheels 5\nframe\nbrake 0.5\nwheels 2\nframe");
        Assert.Contains("light=on brakeVolume=1 ", output);
        Assert.Contains("light=off brakeVolume=0.2 ", output);
    }

    [Fact]
    public void CoinPlaysGoldUnlessSoundIsOff()
    {
        Assert.Equal(1, Count(Run("coin\nsound off\ncoin"), "audio gold play"));
    }

    [Fact]
    public void MuteStopsBrakeLoopAndVehicleAudioUntilUnmute()
    {
        Assert.Matches(new Regex("brake stop.*vehicleAudio=off.*brake play.*vehicleAudio=on", RegexOptions.Singleline),
            Run("mute\nframe\nunmute\nframe"));
    }

    [Fact]
    public void CollisionPlaysCrashByImpactButNotOnWheelOrBorderline()
    {
        string output = Run("hit 0 0 10\nhit 10 0 0\nhit 0 0 10 Borderline\nhit 0 0 10 Untagged wheel");
        // Only the first two hits sound, in that order; the Borderline tag and the wheel layer
        // give none, which the count of two confirms.
        Assert.Contains("audio crash once volume 0.9\naudio crash once volume 0.62\n", output);
        Assert.Equal(2, Count(output, "audio crash"));
    }

    [Fact]
    public void CarSoundOffSilencesBrakeLoopAndCollisions()
    {
        string output = Run("brake 1\nwheels 5\nframe\ncarsound off\nframe\nhit 0 0 10\ncarsound on\nunmute\nframe");
        // The [^\n]* allows exactly one line, the frame's state line, between the brake loop
        // stopping and starting again.
        Assert.Matches(new Regex("brake stop volume 1\n[^\n]*\naudio brake play volume 1", RegexOptions.Singleline), output);
        Assert.Equal(0, Count(output, "audio crash"));
    }
}
