/*
 * Plays whole scenes through Program.Command, with the same strings the console takes, and checks
 * the text that run reports along with the scripts' static fields. The engine and the scripts keep
 * their state in static fields that outlive each test. The constructor therefore registers the
 * levels again and empties the input before every test, and each test begins by loading a level.
 * Clicks and touches are given in GUI coordinates on the 800 by 480 screen, and every run steps
 * whole frames of 0.02 s.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Plays the example's own scenes through its commands, as a player would.</summary>
public class GameTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every one. Registering again
    /// only rewrites the same three entries.
    /// </summary>
    public GameTests()
    {
        Program.Register();
        Input.keys.Clear();
        Input.axes.Clear();
        Input.acceleration = default;
        Input.touches = new Touch[0];
    }

    static string Play(params string[] lines) => string.Concat(lines.Select(Program.Command));

    /// <summary>
    /// Finds the live object by name, then the first T on it or, depth first, on its children. A
    /// name that finds nothing throws.
    /// </summary>
    static T Find<T>(string name) where T : Component => (T)GameObject.Find(name).transform.GetComponentInChildren(typeof(T));

    // Jobs

    [Fact]
    public void GarageShowsTurnsSelectsAndGoesBack()
    {
        // The counter is static and survives scene loads, so it is set to a known 0 first.
        GarageGUI.counter = 0;
        // Half a second after one click on the right, car 3 is listed, turned 10 degrees, and car
        // 1 is no longer live.
        var shown = Play("level 1", "click 700 160", "run 0.5");
        Assert.Contains("car 3 at (0, 0, 0) heading 10", shown);
        Assert.DoesNotContain("car 1 at", shown);
        // The button at the bottom right loads level 2, having stored slot 1; the one at the
        // bottom left goes back to level 0.
        Play("click 700 420", "run 0.02");
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedCar"));
        Play("level 1", "click 30 420", "run 0.02");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void CarDrivesAfterTheCountdown()
    {
        // Until the countdown ends the throttle gives no torque: after 295 frames the front wheel
        // still shows motor 0, and ten frames later it drives.
        Assert.Contains("front left motor 0, brake 0", Play("level 2", "axis Vertical 1", "wheels 300 true", "speed 10", "tilt 0.5", "run 5.9"));
        var driving = Play("run 0.2");
        Assert.Contains("front left motor 114.4, brake 0, steer 16.2", driving);
        Assert.Contains("rear left motor 114.4, brake 0, steer 0", driving);
        // A speed of 10 along z reads 36.0 km/h, that is 10 × 3.6.
        Assert.Contains("speed text 36.0\tkm/h", driving);
        Assert.Contains("rpm text 1526\trpm", driving);
        Assert.Contains("speedOMeterPointer (664, 96, 128, 128) turned 7.2", driving);
        Assert.Contains("car pitch 0.94", driving);
        Assert.True(Fuel.amount < 100);
        Assert.Contains("rear left motor 0, brake 520", Play("axis Vertical 0", "key space", "run 0.02"));
        // A bare "key" releases space. A touch at x 700 then drives, and one at x 50 brakes with
        // 120.
        Assert.Contains("front left motor 116.7", Play("key", "touch 700 400", "run 0.02"));
        Assert.Contains("front left motor 0, brake 120", Play("touch 50 400", "run 0.02"));
        // A bare "touch" empties the touch list, so the reloaded car gets no touch input.
        Play("level 2", "touch", "wheels 60 true");
        var rim = new GameObject("rim").transform;
        Find<Wheel>("rear left").wheelObject = rim;
        Play("run 6.1");
        // At 60 rpm a wheel makes one turn a second, 360 degrees, so one 0.02 s frame turns the
        // rim 7.2 degrees about x. The expected forward vector is the current one turned by that
        // much.
        var turned = Quaternion.Euler(7.2f, 0, 0) * (rim.localRotation * Vector3.forward);
        Play("run 0.02");
        var spun = rim.localRotation * Vector3.forward;
        Assert.Equal(turned.y, spun.y, 3);
        Assert.Equal(turned.z, spun.z, 3);
    }

    [Fact]
    public void FuelDrainsAndTheBottleRefillsOnce()
    {
        // After 5 s of throttle the fuel bar is 118.08 wide, nine tenths of the 131.2 that the
        // bottle brings back.
        Assert.Contains("fuelBar (269.6, 9.6, 118.08", Play("level 2", "run 6.1", "axis Vertical 1", "run 5"));
        // Entering the bottle refills the fuel, plays fuelSound and removes the bottle, which then
        // gets no position line.
        var refilled = Play("enter bottle", "exit bottle", "axis Vertical 0", "run 0.02");
        Assert.Contains("fuelBar (269.6, 9.6, 131.2,", refilled);
        Assert.Contains("sounds fuelSound", refilled);
        Assert.DoesNotContain("bottle at", refilled);
    }

    [Fact]
    public void CheckpointsScoreOnceAndTheFinishCompletesLevelOne()
    {
        Assert.Contains("Label \"Checkpoint +100\"", Play("level 2", "run 6.1", "enter checkpoint1", "run 0.02"));
        // OnTrigger disables the checkpoint's collider on exit, so entering checkpoint1 again no
        // longer reaches it. The two checkpoints make 100 each, 200 in all.
        Play("exit checkpoint1", "enter checkpoint1", "exit checkpoint1", "enter checkpoint2");
        Assert.Equal(200, OnTrigger.score);
        // Once the level is complete the throttle gives no torque, and the score label reads 300
        // plus the timer, truncated.
        var complete = Play("enter finish", "axis Vertical 1", "wheels 300 true", "run 0.1");
        Assert.Contains("Texture LevelComplete", complete);
        Assert.Contains($"Label \"{(int)(300 + JsTimer.timer)}\"", complete);
        Assert.Contains("front left motor 0", complete);
        // On the level-complete screen the buttons at x 570, 410 and 230 (y 340) load level 4, the
        // menu and level 2.
        foreach (var (x, level) in new[] { (570, 4), (410, 0), (230, 2) })
        {
            Play("level 2", "run 0.02", "enter finish", "run 0.02", $"click {x} 340", "run 0.02");
            Assert.Equal(level, Application.loadedLevel);
        }
        Assert.Contains("Box \"3\"", Play("run 0.02"));
    }

    [Fact]
    public void TimerRunsOutToLevelFailedWithRestartAndMenu()
    {
        // 10 s of throttle and then 60.1 s idle runs out the timer: LevelFailed is drawn and "You
        // Lose!" is printed.
        var failed = Play("level 2", "axis Vertical 1", "run 10", "axis Vertical 0", "run 60.1");
        Assert.Contains("Texture LevelFailed", failed);
        Assert.Contains("log You Lose!", failed);
        // The restart button at (300, 300) reloads the level: two frames later the fuel is full
        // and the timer is back above 69.9.
        var restarted = Play("click 300 300", "run 0.04");
        Assert.DoesNotContain("LevelFailed", restarted);
        Assert.False(JsTimer.TimeOver);
        Assert.Equal(100, Fuel.amount);
        Assert.True(JsTimer.timer > 69.9f);
        Play("run 70.1", "click 500 300", "run 0.02");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void PauseButtonFreezesTheTimerAndResumeRestartsIt()
    {
        // The pause button at the top right stops time. Frames keep running on the unscaled step,
        // but the timer holds still and Resume is drawn.
        Play("level 2", "run 1", "click 760 20", "run 0.02");
        var timer = JsTimer.timer;
        Assert.Contains("Button \"Resume\"", Play("run 1"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(timer, JsTimer.timer);
        // PauseMenu's Resume button covers (320, 72) to (480, 144) on the 800 by 480 screen, so
        // (400, 100) hits it and time runs again.
        Play("click 400 100", "run 0.1");
        Assert.False(PauseMenu.isPaused);
        Assert.True(JsTimer.timer < timer);
    }

    [Fact]
    public void CrashPlaysItsSoundAndTheRockExplodesOnTheGround()
    {
        Assert.Contains("sounds u", Play("level 2", "run 0.02", "hit car rock", "run 0.02"));
        // The rock striking the ground leaves an explosion clone at the rock's z of 120, and the
        // rock is gone.
        var exploded = Play("hit rock ground", "run 0.02");
        Assert.Contains("explosion(Clone) at (0, 0, 120)", exploded);
        Assert.DoesNotContain("rock at", exploded);
    }

    [Fact]
    public void ArcadeCarSpeedsTurnsBrakesAndGetsDownforce()
    {
        Assert.Contains("car at (0, 0, 20) heading 0", Play("level 4", "run 1"));
        var car = Find<objectMove>("car");
        Play("key up", "run 1");
        Assert.Equal(25, car.currentSpeed);
        Assert.Contains("heading -", Play("key left", "run 0.1"));
        Play("key space", "run 0.1");
        Assert.Equal(19, car.currentSpeed, 3);
        Play("key", "run 1");
        Assert.Equal(20, car.currentSpeed, 3);
        // With grounded wheels at speed 10 the body gets a downward force of 7.92 in that frame;
        // with no wheel grounded it gets none.
        Assert.Contains("force (0, -7.92, 0)", Play("speed 10", "wheels 0 true", "run 0.02"));
        Assert.Contains("force (0, 0, 0)", Play("wheels 0 false", "run 0.02"));
    }

    [Fact]
    public void LevelTwoPauseButtonAndCountDown()
    {
        // The countdown shows 3 after 1 s and still 3 after 2 s paused by the button at (650,
        // 110). A second click resumes it, and 4 s later it shows 0.
        Assert.Contains("countdown text text 3", Play("level 4", "run 1"));
        Assert.Contains("countdown text text 3", Play("click 650 110", "run 2"));
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("countdown text text 0", Play("click 650 110", "run 4"));
        Assert.Equal(1, Time.timeScale);
        // Built by hand with allowedTime 2, Awake writes "2" into the countdown's Text.
        new CountDownTimer { gameObject = GameObject.Find("countdown"), allowedTime = 2 }.Awake();
        Assert.Equal("2", Find<Text>("countdown").text);
    }

    [Fact]
    public void LevelTwoScoresCheckpointsAndFinishes()
    {
        var scored = Play("level 4", "run 0.02", "enter checkpoint1", "exit checkpoint1", "enter checkpoint2", "run 0.02");
        Assert.Contains("Label \"200\"", scored);
        var complete = Play("enter finish", "run 0.02");
        Assert.Contains("Texture LevelComplete", complete);
        Assert.Contains($"Label \"{(int)(300 + JsTimer.timer)}\"", complete);
        // Restart at (230, 340) clears the level-two score and the complete screen. In level two,
        // (570, 340) goes to the menu rather than to a next level.
        Play("click 230 340", "run 0.04");
        Assert.Equal(0, lvl2Ontrigger.score);
        Assert.DoesNotContain("LevelComplete", Play("run 0.02"));
        Play("enter finish", "run 0.02", "click 570 340", "run 0.02");
        Assert.Equal(0, Application.loadedLevel);
    }

    // Rules the jobs rest on

    [Fact]
    public void TorqueCurvePeaksMidRangeAndOnlyMotorisedWheelsGiveRpm()
    {
        // The curve gives 300 at 0 rpm, 475 at 3000 and 0 at 6000. With the wheels at 300 rpm the
        // engine reads 300, and with no motorised wheel it reads 0.
        Play("level 2", "wheels 300 true", "run 0.02");
        var car = Find<Car>("car");
        Assert.Equal(300, car.MotorTorqueCurve(0));
        Assert.Equal(475, car.MotorTorqueCurve(3000));
        Assert.Equal(0, car.MotorTorqueCurve(6000));
        Assert.Equal(300, car.ComputeRpmFromWheels());
        foreach (Wheel wheel in car.GetComponentsInChildren(typeof(Wheel)))
            wheel.motorised = false;
        Assert.Equal(0, car.ComputeRpmFromWheels());
    }

    [Fact]
    public void PedalAgainstTheSpinBrakesAndHandbrakeOnlyWhereFlaggedAndStronger()
    {
        // Pressing the pedal forward while the wheels spin backward brakes with 120 and gives no
        // torque.
        var against = Play("level 2", "run 6.1", "wheels -300 true", "axis Vertical 1", "run 0.02");
        Assert.Contains("front left motor 0, brake 120", against);
        var handbrake = Play("axis Vertical 0", "key space", "run 0.02");
        // With the handbrake on, the front wheels brake with 20 and the rear ones, which take the
        // handbrake, with 500 more.
        Assert.Contains("front left motor 0, brake 20,", handbrake);
        Assert.Contains("rear left motor 0, brake 520,", handbrake);
        var rear = Find<Wheel>("rear left");
        var collider = (WheelCollider)rear.collider;
        rear.UpdateWheel(50, 0.5f, 100, 0);
        Assert.Equal(120, collider.brakeTorque);
        rear.UpdateWheel(0, 1, 0, 0);
        Assert.Equal(0, collider.brakeTorque);
    }

    [Fact]
    public void SteerAngleFallsWithSpeed()
    {
        // Full tilt steers 45 degrees standing still, 27.5 at 13.8889 m/s (50 km/h) and 10 at 40
        // m/s.
        Assert.Contains("steer 45", Play("level 2", "run 6.1", "tilt 1", "run 0.02"));
        Assert.Contains("steer 27.5", Play("speed 13.8889", "run 0.02"));
        Assert.Contains("steer 10", Play("speed 40", "run 0.02"));
    }

    [Fact]
    public void NoInputOnceCompleteTimeOverOrOutOfFuel()
    {
        // Each block reloads level 2, sets one stopping state by hand and checks that the forward
        // pedal gives no torque.
        foreach (var block in new System.Action[] { () => finalCheckpoint.LvlComplete = true, () => JsTimer.TimeOver = true, () => Fuel.amount = 0 })
        {
            Play("level 2", "run 6.1", "wheels 300 true");
            block();
            Assert.Contains("front left motor 0,", Play("axis Vertical 1", "run 0.02"));
            Play("axis Vertical 0");
        }
    }

    [Fact]
    public void LevelFailedShowsBelowZeroFuelButNotAtZero()
    {
        // Fuel at exactly 0 neither fails the level nor lets the timer move; fuel just below 0
        // shows LevelFailed.
        Play("level 2", "run 0.02");
        Fuel.amount = 0;
        var timer = JsTimer.timer;
        Assert.DoesNotContain("LevelFailed", Play("run 1"));
        Assert.Equal(timer, JsTimer.timer);
        Fuel.amount = -0.01f;
        Assert.Contains("LevelFailed", Play("run 0.02"));
    }

    [Fact]
    public void ArcadeKeysActInOrderWithinTheSpeedClamp()
    {
        Play("level 4", "run 0.02");
        var car = Find<objectMove>("car");
        Assert.Contains("car at (0, 0,", Play("key up left right", "run 1"));
        Assert.Equal(25, car.currentSpeed);
        // With left held, down leaves the speed at 25. Down alone brings it to 20 in 1 s, space to
        // 5, and 10 s with no keys back to 20.
        Play("key left down", "run 1");
        Assert.Equal(25, car.currentSpeed);
        Play("key down", "run 1");
        Assert.Equal(20, car.currentSpeed, 3);
        Play("key space", "run 1");
        Assert.Equal(5, car.currentSpeed);
        Play("key", "run 10");
        Assert.Equal(20, car.currentSpeed);
    }

    [Fact]
    public void GarageCounterStaysWithinThreeCarsAndSavesEachSlot()
    {
        // The cases run in sequence on the one static counter, so each starts where the last left
        // off, with the garage reloaded between them.
        GarageGUI.counter = 0;
        foreach (var (clicks, saved) in new[] { (new[] { 700, 700 }, 1), (new[] { 50, 50, 50 }, 2), (new[] { 700 }, 0) })
        {
            Play("level 1");
            foreach (var x in clicks)
                Play($"click {x} 160", "run 0.02");
            Play("click 700 420", "run 0.02");
            Assert.Equal(saved, PlayerPrefs.GetInt("SelectedCar"));
        }
    }
}
