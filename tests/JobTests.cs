/*
 * Plays the game through the host as a user would, one input line at a time, and checks the screen
 * line, the player's rigidbody and GlobalControl's stored times after each step. Every test begins
 * with StartGame, which loads scene 0 over whatever the previous test left behind, because engine
 * objects, game time and scene state all live in static fields. PlayLevels and WaitFor are built
 * on Host.Play and Host.Hold, so each frame they run goes through Engine.RunFrame in the game's
 * own order.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// One test a job of ../shared/JOBS.md, played on the start's scenes. The engine's state is static,
/// as in one run of the game, so the tests of this one class run one at a time.
/// </summary>
public class JobTests
{
    /// <summary>
    /// The only rigidbody a level builds is the player's, so the first one found on an active
    /// object is the player; the Win scene has none, and this is then null.
    /// </summary>
    static Rigidbody Player
    {
        get { return Object.FindObjectOfType<Rigidbody>(); }
    }

    static string CameraPosition()
    {
        return Object.FindObjectOfType<CameraFollowPlayer>().transform.position.ToString();
    }

    // Begin as the game does: scene 0 loads, and the Restart button's flag clears the level counters
    static void StartGame()
    {
        // Set back because QuitEndsTheGame leaves it false, and Hold runs no frames while it is
        // false.
        Application.isPlaying = true;
        // Loading scene 0 destroys every object not marked to be kept across loads, so only kept
        // objects carry over from an earlier test.
        Host.Start();
        GlobalControl.instance.restart = true;
    }

    // Finish that many levels, steering left past the centre obstacle and each level a frame slower
    static void PlayLevels(int count)
    {
        for (int level = 0; level < count; level++)
        {
            Host.Play("a 5");
            // Waiting level + 1 frames with no key makes each level's time differ from the last by
            // one more frame of 0.02 s.
            Host.Play($"- {level + 1}");
            // 200 frames of w are expected to carry the player through the end trigger at z = 60,
            // which shows the panel holding the Next button.
            Host.Play("w 200");
            Host.Play("next");
        }
    }

    // Run frames with no key held until the condition holds, a hundred at most
    static void WaitFor(Func<bool> condition)
    {
        // 100 frames are 2 seconds of game time; the assertion after the loop fails the test if
        // the condition never held in that span.
        for (int frame = 0; frame < 100 && !condition(); frame++)
        {
            Host.Hold("-", 1);
        }
        Assert.True(condition());
    }

    [Fact]
    public void StartLoadsLevel01AndKeepsOneGlobalControl()
    {
        StartGame();
        GlobalControl kept = GlobalControl.instance;
        Assert.Equal("Level01", SceneManager.GetActiveScene().name);
        Assert.Equal(4, kept.levelsString.Length);
        Assert.Equal(4, kept.levelsDouble.Length);

        // Kept through every level; after a restart Level01's new copy destroys itself
        PlayLevels(4);
        Assert.Same(kept, Object.FindObjectOfType<GlobalControl>());
        // Copied, so the check after the restart compares against the values from before it.
        string[] times = (string[])kept.levelsString.Clone();
        Host.Play("restart");
        Assert.Same(kept, Assert.Single(Object.FindObjectsOfType<GlobalControl>()));
        Assert.Equal(times, kept.levelsString);
    }

    [Fact]
    public void KeysMoveThePlayerUpright()
    {
        StartGame();
        Host.Play("q 20");
        Assert.Equal("(0.0, 1.0, 0.0)", Player.position.ToString());
        // Tilted by 5 on x and turned by 30 on y; the check after wd expects the y turn cleared
        // and the x tilt kept.
        Player.transform.rotation = Quaternion.Euler(new Vector3(5, 30, 0));
        Host.Play("wd 10");
        Assert.True(Player.velocity.z > 0 && Player.velocity.x > 0);
        Assert.Equal(new Vector3(5, 0, 0).ToString(), Player.transform.rotation.eulerAngles.ToString());
        Host.Play("sa 30");
        Assert.True(Player.velocity.z < 0 && Player.velocity.x < 0);
    }

    [Fact]
    public void TimerRunsFromFirstKeyUntilTheLevelEnds()
    {
        StartGame();
        Text timerText = Object.FindObjectOfType<Timer>().timerText;
        Host.Play("- 20");
        Assert.Equal("00:00:00", timerText.text);
        Host.Play("w 11");
        Assert.InRange(int.Parse(timerText.text.Replace(":", "")), 18, 20);
        // 3000 frames at 0.02 s are 60 seconds of game time, so the minutes field is expected to
        // read 01 and the seconds 00.
        Host.Play("- 3000");
        Assert.StartsWith("01:00:", timerText.text);

        // Stopped on completing Level01, then on crashing in Level02
        Host.Play("w 200");
        string completed = timerText.text;
        Host.Play("w 20");
        Assert.Equal(completed, timerText.text);
        Host.Play("next");
        // Next built Level02 with a new Timer and text, so the reference is fetched again.
        timerText = Object.FindObjectOfType<Timer>().timerText;
        // Driving straight along x = 0 meets Level02's obstacle at z = 30.
        Host.Play("w 110");
        string failed = timerText.text;
        Host.Play("- 20");
        Assert.Equal(failed, timerText.text);
    }

    [Fact]
    public void CrashStopsThePlayerAndReloadsAfterTheDelay()
    {
        StartGame();
        PlayLevels(1);
        Host.Play("w 110");
        Assert.False(Object.FindObjectOfType<PlayerMovement>().enabled);
        Assert.EndsWith("| Level failed", Host.Play("d 40"));
        Assert.Equal(0, Player.velocity.x);
        Assert.EndsWith("| Level failed", Host.Play("- 40"));
        // The 2-second restart delay is 100 frames, and the 80 before this are not enough; the
        // reload puts the player at (0, 1, 0) and the camera at that plus the offset (0, 2, -5).
        Assert.Equal("Level02 | player (0.0, 1.0, 0.0) | camera (0.0, 3.0, -5.0) | 00:00:00", Host.Play("- 20"));
    }

    [Fact]
    public void FallingOffFailsTheLevel()
    {
        StartGame();
        Assert.EndsWith("| Level failed", Host.Play("d 40"));
        // The track spans x from -8 to 8, so 40 frames of d carry the player past its right edge.
        Assert.True(Player.position.x >= 8);
        // 100 frames cover the 2-second restart delay, after which the reloaded level has the
        // player back on x = 0.
        Host.Play("- 100");
        Assert.Equal(0, Player.position.x);
    }

    [Fact]
    public void FinishShowsAndStoresTheLevelTime()
    {
        StartGame();
        Timer timer = Object.FindObjectOfType<Timer>();
        string screen = Host.Play("w 200");
        Assert.EndsWith($"| Level 1 | Time: {timer.timerText.text}", screen);
        Assert.Equal(timer.timerText.text, GlobalControl.instance.levelsString[0]);
        Assert.Equal(timer.LevelCompleteTimeDouble(), GlobalControl.instance.levelsDouble[0]);

        // Entering it again, or falling off after it, changes nothing
        Assert.EndsWith($"| Level 1 | Time: {timer.timerText.text}", Host.Play("s 150"));
        Assert.DoesNotContain("failed", Host.Play("d 40"));

        // After a fall the end completes nothing
        Host.Play("next");
        Host.Play("d 40");
        // Placed on the end trigger after the fall, to show that reaching the end no longer
        // completes a failed level.
        Player.position = new Vector3(0, 1, 60);
        Assert.EndsWith("| Level failed", Host.Play("- 1"));
        Assert.False(Object.FindObjectOfType<GameManager>().levelComplete);
    }

    [Fact]
    public void NextLoadsTheNextLevelThenTheWinScreen()
    {
        StartGame();
        // The Next button sits under the inactive level-complete panel, and FindObjectsOfType
        // skips inactive objects, so no button is found.
        Assert.Equal("next is not there", Host.Play("next"));
        PlayLevels(1);
        // Build index 1 is Level02 in the order Scenes registers the scenes.
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        PlayLevels(3);
        Assert.Equal("Win", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void WinScreenShowsEachLevelTimeAndTheTotal()
    {
        StartGame();
        Host.Play("a 1");
        // A long wait after the first key press pushes Level01's time past a minute.
        Host.Play("- 3000");
        PlayLevels(4);
        string[] times = GlobalControl.instance.levelsString;
        int total = 0;
        foreach (string time in times)
        {
            // Each time's digits are read as one integer, so 01:00:22 becomes 10022; the sum is
            // formatted back into pairs in the assertion.
            total += int.Parse(time.Replace(":", ""));
        }
        Assert.Equal($"Win | Level 1: {times[0]} | Level 2: {times[1]} | Level 3: {times[2]} | Level 4: {times[3]} | Total: {total:00:00:00}", Host.Screen());
    }

    [Fact]
    public void RestartCountsFromLevel1Again()
    {
        StartGame();
        PlayLevels(4);
        Host.Play("restart");
        Assert.Equal("Level01", SceneManager.GetActiveScene().name);
        Assert.Contains("| Level 1 |", Host.Play("w 200"));
        Assert.Equal(Object.FindObjectOfType<Timer>().timerText.text, GlobalControl.instance.levelsString[0]);
    }

    [Fact]
    public void QuitEndsTheGame()
    {
        StartGame();
        PlayLevels(4);
        Host.Play("quit");
        Assert.False(Application.isPlaying);
    }

    [Fact]
    public void CameraFollowsBehindOrInThePlayer()
    {
        StartGame();
        Host.Play("w 15");
        Assert.Equal((Player.position + new Vector3(0, 2, -5)).ToString(), CameraPosition());
        PlayLevels(3);
        // Three more levels lead to Level04, whose camera is first person and sits at the player's
        // position.
        Host.Play("wd 15");
        Assert.Equal(Player.position.ToString(), CameraPosition());
    }

    [Fact]
    public void MovingObstacleGoesUpAndDownAndBlocksOnlyWhenDown()
    {
        StartGame();
        Transform obstacle = Object.FindObjectOfType<MovingObject>().transform;
        WaitFor(() => obstacle.position.y >= 3);
        WaitFor(() => obstacle.position.y < 1);
        WaitFor(() => obstacle.position.y >= 3);

        // Beneath it while it is up, then caught as it comes down
        Player.position = new Vector3(-4, 1, 30);
        Assert.DoesNotContain("Level failed", Host.Play("- 3"));
        Assert.EndsWith("| Level failed", Host.Play("- 40"));
    }
}
