/*
 * Checks the rules that play rests on, in a game launched fresh for each test: the stored top ten,
 * how fast the speed grows per frame, which swipes act, and how escape, resume and restart are
 * timed. Tests drive the game by commands and single engine frames, then assert on screens,
 * components or the prefs file.
 */
using System.IO;
using UnityEngine;
using Xunit;

// The rules that play rests on.
public class RuleTests : Play
{
    [Fact]
    public void The_top_ten_reads_ten_fields_puts_a_score_above_the_first_lower_and_stores_ten()
    {
        // Twelve scores are written, but only ten are expected back, so 50 and 40 never appear.
        File.WriteAllText(Prefs, "SGHSCR\t900 500 400 300 200 100 90 80 70 60 50 40 \n");
        // Relaunching makes the game read the prefs written above.
        Game.Launch(Prefs, 7);
        Runner<UserInterface>().highScoreSend = 600;
        Runner<SGHSC>().HSUpdate();
        Runner<SGHSC>().SaveData();
        // 600 lands above 500, the first lower score, and 60 drops off so ten remain.
        Assert.Contains("\t900 600 500 400 300 200 100 90 80 70 \n", File.ReadAllText(Prefs));
    }

    [Fact]
    public void The_speed_grows_more_up_to_1000_less_up_to_5000_and_not_beyond()
    {
        Do("key up");
        var speed = Runner<ScoreAndSpeed>();
        float Boost(float number)
        {
            speed.number = number;
            float before = speed.increaseFactor;
            // One frame shows the growth for the given number.
            Engine.Frame();
            return speed.increaseFactor - before;
        }
        Assert.Equal(0.00256f, Boost(1000), 5);
        Assert.Equal(0.0016f, Boost(4900), 5);
        // At 5000 a frame adds nothing.
        Assert.Equal(0f, Boost(5000), 5);
        Assert.Equal(0f, Boost(950), 5);
        speed.Restart();
        Assert.Equal(0.16f, speed.increaseFactor);
    }

    [Fact]
    public void Taps_sideways_and_frozen_swipes_do_nothing_and_a_swipe_down_in_the_air_drops()
    {
        // The tap and the sideways swipe leave the runner at the same height and size.
        Assert.Contains("y -1.95 size 0.5x0.9", Do("key up", "wait 0.5", "tap", "swipe left", "wait 0.1"));
        Do("swipe up", "wait 0.1", "swipe down");
        Assert.Equal(-16f, Runner<Rigidbody2D>().velocity.y);
        Crash();
        var screen = Do("swipe down");
        Assert.Contains("frozen", screen);
        Assert.Contains("size 0.5x0.9", screen);
    }

    [Fact]
    public void Escape_acts_on_every_second_press_the_moveUp_key_resumes_and_a_restart_waits_a_second()
    {
        Assert.Contains("running", Do("key up", "key esc"));
        Assert.Contains("frozen", Do("key esc"));
        // The third press is not acted on, so no quit is requested.
        Do("key esc");
        Assert.False(Engine.QuitRequested);
        Assert.Contains("running", Do("key up"));

        Game.Launch(Prefs, 7);
        Do("key up");
        Crash();
        // Within a second of the crash the moveUp key is ignored; at a full second it restarts.
        Assert.Contains("frozen", Do("wait 0.9", "key up"));
        Assert.Contains("running", Do("wait 0.1", "key up"));
    }
}
