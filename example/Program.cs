// Host: does the engine's part. It builds the game's one scene in code and runs its frames from
// keys read on standard input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Game sets these each time it runs, so after Engine.Load rebuilds the scene they point at the
    /// new objects; Press, Main and the tests all read the scene through them.
    /// </summary>
    public static GameObject title, restart, win, hideDog, dog, bunny, player, game, background;

    // The builder of the scene "Game".
    public static void Game()
    {
        title = new GameObject("title");
        // Engine.Live leaves inactive objects out, so these two get no Start or Update calls and
        // Count ignores them until something activates them.
        restart = new GameObject("restart") { activeSelf = false };
        win = new GameObject("win") { activeSelf = false };
        hideDog = new GameObject("hideDog");
        dog = new GameObject("dog");
        // No field keeps this object, so only its tag finds it, as Count("END") does.
        new GameObject("END");
        // The box is 1 wide and 40 tall, so the player's 1 by 1 box at x 60 overlaps it for any y
        // between -20.5 and 20.5.
        bunny = Thing("bunny", 60f, 0f, 40f);
        player = Thing("Player", 0f, 0f);
        player.AddComponent<Rigidbody2D>();
        // Panels takes only a NewGame, so this script and the one on the game object get the same
        // four panel objects.
        PlayerScript playerScript = Panels(player.AddComponent<PlayerScript>());
        playerScript.playerSpeed = 5f;
        playerScript.directionX = 2f;
        playerScript.dog = dog;
        player.AddComponent<ScoreCounter>().coinText = new Text();
        game = new GameObject("Untagged");
        Panels(game.AddComponent<NewGame>());
        background = new GameObject("Untagged");
        LoopingBg loopingBg = background.AddComponent<LoopingBg>();
        loopingBg.bgSpeed = 0.1f;
        loopingBg.bgRender = background.AddComponent<Renderer>();
        new GameObject("Untagged").AddComponent<Quit>();
        // The wall and the spawners keep pace with the player; the wall catches what it misses.
        Moving(Thing("wall", 0f, 0f, 40f), -6f);
        CoinSpawn coinSpawn = Moving(new GameObject("Untagged"), 12f).AddComponent<CoinSpawn>();
        // As a prefab the coin stays out of Engine.objects, and only copies made by Instantiate
        // join the scene.
        coinSpawn.coin = Thing("coin", 0f, 0f, 1f, true);
        coinSpawn.coin.AddComponent<Coin>();
        coinSpawn.minY = -2f;
        coinSpawn.maxY = 2f;
        coinSpawn.spawnRate = 1f;
        BonusSpawn bonusSpawn = Moving(new GameObject("Untagged"), 15f).AddComponent<BonusSpawn>();
        bonusSpawn.bonus = Thing("bonus", 0f, 0f, 1f, true);
        bonusSpawn.bonus.AddComponent<bonusDestroy>();
        bonusSpawn.bonusSpawnRate = 4f;
        Thing("bag", 6f, 2f).AddComponent<bag>();
        Thing("Obstacle", 20f, 0f).AddComponent<Obstacle>();
        Thing("Obstacle", 30f, 0f).AddComponent<Obstacle>();
    }

    /// <summary>
    /// All four panel objects must exist before this runs, which is why Game builds them first.
    /// </summary>
    static T Panels<T>(T newGame) where T : NewGame
    {
        newGame.newGame = restart;
        newGame.firstGame = title;
        newGame.winGame = win;
        newGame.hideDog = hideDog;
        return newGame;
    }

    /// <summary>
    /// The tag also serves as the object's name, and the box is always 1 wide.
    /// </summary>
    static GameObject Thing(string tag, float x, float y, float height = 1f, bool prefab = false)
    {
        GameObject thing = new GameObject(tag, prefab);
        thing.transform.position = new Vector3(x, y);
        thing.AddComponent<Collider2D>().size = new Vector2(1f, height);
        return thing;
    }

    static GameObject Moving(GameObject thing, float x)
    {
        thing.transform.position = new Vector3(x, 0f);
        // This throws NullReferenceException if the player has no PlayerScript, since GetComponent
        // then gives null.
        thing.AddComponent<Rigidbody2D>().velocity = new Vector2(player.GetComponent<PlayerScript>().directionX, 0f);
        return thing;
    }

    public static void Main()
    {
        // Registering the builder lets Engine.Load, and any later load of "Game", rebuild the
        // scene through Game.
        Engine.scenes["Game"] = Game;
        Engine.Load("Game");
        string line;
        // The loop stops at the end of input or once Application.Quit has run.
        while (!Application.quitting && (line = Console.ReadLine()) != null)
        {
            Press(line);
            Vector3 p = player.transform.position;
            Console.WriteLine($"time {Time.time:0.00} player ({p.x:0.00}, {p.y:0.00}) speed {player.GetComponent<PlayerScript>().playerSpeed}"
                + $" score {player.GetComponent<ScoreCounter>().coinText.text} active:{Names(title, restart, win, hideDog, dog, bunny)}"
                + $" coins {Count("coin")} bonuses {Count("bonus")} obstacles {Count("Obstacle")} bg {background.GetComponent<Renderer>().material.mainTextureOffset.x:0.00}");
        }
    }

    // Keys (w up, s down, p Play, r Restart, q Escape), then how many frames to hold them (1).
    public static void Press(string line)
    {
        // Letters and digits are read apart: "w 20" holds w for 20 frames, "1 5" runs 15 frames,
        // and a line with no digits, even an empty one, runs 1.
        string keys = string.Concat(line.Where(char.IsLetter));
        int frames = int.TryParse(string.Concat(line.Where(char.IsDigit)), out int n) ? n : 1;
        // If a line has both w and s, w wins.
        Input.vertical = keys.Contains('w') ? 1f : keys.Contains('s') ? -1f : 0f;
        // Engine.Frame clears escape after the first frame, so q counts as one press however many
        // frames follow.
        Input.escape = keys.Contains('q');
        // A click reaches a button only while its panel is active.
        if (keys.Contains('p') && title.activeSelf)
        {
            // SendMessage first runs Start on any behaviour that has not started yet.
            game.SendMessage("FirstPlay");
            player.SendMessage("FirstPlay");
        }
        if (keys.Contains('r') && restart.activeSelf)
            game.SendMessage("RestartGame");
        // A count of 0 only applies the keys and runs no frame.
        for (int i = 0; i < frames && !Application.quitting; i++)
            Engine.Frame();
    }

    /// <summary>
    /// Each active object adds a space and its tag; right after Game this gives " title hideDog dog
    /// bunny".
    /// </summary>
    static string Names(params GameObject[] objects) => string.Concat(objects.Where(o => o.activeSelf).Select(o => " " + o.tag));

    /// <summary>
    /// Prefabs and inactive objects are not counted.
    /// </summary>
    public static int Count(string tag) => Engine.Live().Count(o => o.tag == tag);
}
