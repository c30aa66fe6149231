// One test a job of the game, each through the host's scene as dotnet run loads it.
using UnityEngine;
using Xunit;
using static Program;

public class GameTests
{
    /// <summary>
    /// This throws NullReferenceException when no active object has the tag, because the lookup
    /// then gives null.
    /// </summary>
    static Vector3 Position(string tag) => GameObject.FindGameObjectWithTag(tag).transform.position;

    // Loads the scene afresh and, unless told not to, clicks Play.
    static void Load(string keys = "p")
    {
        Engine.scenes["Game"] = Game;
        Engine.Load("Game");
        // This clears the flag that EscapeQuits leaves set, since otherwise Press would run no
        // frames; Time.time is never reset, so tests read it first and compare against that.
        Application.quitting = false;
        Press(keys);
    }

    [Fact]
    public void TitleStaysFrozenUntilPlay()
    {
        float time = Time.time;
        // The line has no p, so the title stays up through 20 frames of holding up.
        Load("w 20");
        Assert.Equal(time, Time.time);
        Assert.Equal(0f, Position("Player").x);
        Press("p 10");
        Assert.False(title.activeSelf);
        // Ten frames of 0.02 s each add 0.2 s.
        Assert.Equal(time + 0.2f, Time.time, 3);
    }

    [Fact]
    public void UpAndDownMoveThePlayerWhileItRunsForward()
    {
        Load();
        Press("w 10");
        Vector2 velocity = player.GetComponent<Rigidbody2D>().velocity;
        Assert.Equal(2f, velocity.x);
        Assert.Equal(5f / System.MathF.Sqrt(5f), velocity.y, 3);
        Assert.True(Position("Player").y > 0f);
        Press("s 30");
        Assert.True(Position("Player").y < 0f);
        // One frame from Load, then 10 and 30 more, make 41 frames of 0.02 s at an x velocity of
        // 2, which gives 1.64.
        Assert.Equal(1.64f, Position("Player").x, 3);
    }

    [Fact]
    public void SpawnersPutACopyAheadEachRate()
    {
        Load();
        // The spawner starts at 12 and moves 2 × 0.02 in the first frame.
        Assert.Equal(12.04f, Position("coin").x, 3);
        Assert.InRange(Position("coin").y, -2f, 2f);
        Assert.Equal(1, Count("bonus"));
        // The 41 frames so far reach 0.82 s, short of the one-second rate; 15 more reach 1.12 s.
        Press("40");
        Assert.Equal(1, Count("coin"));
        Press("15");
        Assert.Equal(2, Count("coin"));
        Assert.Equal(1, Count("bonus"));
    }

    [Fact]
    public void CoinAddsTwoBagAHundredAndBonusOneToSpeed()
    {
        Load();
        foreach (string tag in new[] { "coin", "bag", "bonus" })
        {
            // Placing the player on the item and running one frame starts the overlap that
            // triggers the pickup.
            player.transform.position = Position(tag);
            Press("");
            Assert.Equal(0, Count(tag));
        }
        // The name of the test gives 2 from the coin and 100 from the bag, plus 1 from the bonus
        // on a speed of 5.
        Assert.Equal(102, player.GetComponent<ScoreCounter>().coinCount);
        Assert.Equal("$102", player.GetComponent<ScoreCounter>().coinText.text);
        Assert.Equal(6f, player.GetComponent<PlayerScript>().playerSpeed);
    }

    [Fact]
    public void WallRemovesWhatThePlayerMisses()
    {
        Load();
        foreach (string tag in new[] { "coin", "bonus", "Obstacle" })
        {
            int count = Count(tag);
            GameObject.FindGameObjectWithTag("wall").transform.position = Position(tag);
            Press("");
            Assert.Equal(count - 1, Count(tag));
        }
        Assert.False(restart.activeSelf);
    }

    [Fact]
    public void ObstacleHitShowsRestartAndRestartGivesAFreshTitle()
    {
        // Play and Restart do nothing while their panels are hidden.
        Load();
        // Play was already clicked, so p finds the title hidden and r finds the restart panel
        // hidden, and both are ignored.
        Press("p r");
        player.transform.position = new Vector3(30f, 0f);
        Press("");
        // The player lands on the second obstacle at 30, while the lookup finds the first, which
        // is still at 20.
        Assert.Equal(20f, Position("Obstacle").x);
        Assert.Equal(0, Count("END"));
        Assert.True(restart.activeSelf);
        Assert.False(hideDog.activeSelf);
        Press("r");
        float time = Time.time;
        Press("10");
        // After Restart the fields hold the rebuilt scene, and ten frames on its title must leave
        // the clock where it was.
        Assert.Equal(time, Time.time);
        Assert.True(title.activeSelf && hideDog.activeSelf && !restart.activeSelf);
        Assert.Equal("$0", player.GetComponent<ScoreCounter>().coinText.text);
    }

    [Fact]
    public void ReachingTheBunnyWins()
    {
        Load();
        player.transform.position = new Vector3(60f, 0f);
        Press("");
        Assert.True(win.activeSelf);
        // The bunny's 40-tall box at x 60 overlaps the player placed at (60, 0).
        Assert.False(bunny.activeSelf || dog.activeSelf);
    }

    [Fact]
    public void BackgroundScrollsOnlyWhilePlaying()
    {
        // These ten frames run without Play.
        Load("10");
        Assert.Equal(0f, background.GetComponent<Renderer>().material.mainTextureOffset.x);
        Press("p 50");
        Assert.Equal(0.1f, background.GetComponent<Renderer>().material.mainTextureOffset.x, 3);
    }

    [Fact]
    public void EscapeQuits()
    {
        Load();
        Press("q");
        // The next test's Load clears this flag again.
        Assert.True(Application.quitting);
    }
}
