// The start: does the host's part that a Unity scene would. It builds the game's scene in code, with
// placeholder sizes in place of art, feeds typed commands to it as the player's input and prints
// what the screen shows.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
    const float RoadWidth = 18f;
    const string Commands =
        "commands: wait S | key up|esc | swipe up|down|left | tap | hold | click score|close|restart|reset|yes|no | background | foreground";

    static GameObject runner;
    static UserInterface ui;
    static SGHSC board;
    static ScoreAndSpeed score;

    public static void Main()
    {
        Launch("PlayerPrefs.txt", Environment.TickCount);
        Console.WriteLine(Screen());
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) Console.WriteLine(Run(line));
        if (Engine.QuitRequested) Console.WriteLine("the game quit");
    }

    // Builds the scene and runs its first frame, in which every script starts.
    public static void Launch(string prefsPath, int seed)
    {
        Engine.NewScene(prefsPath, seed);

        runner = Box("Runner", "Player", -6f, -1.95f, 0.5f, 0.9f, false);
        runner.AddComponent<Rigidbody2D>().gravityScale = 5f;
        runner.AddComponent<Animator>();
        runner.AddComponent<PlayerController>();
        score = runner.AddComponent<ScoreAndSpeed>();
        board = runner.AddComponent<SGHSC>();
        runner.AddComponent<AdHandler>();
        ui = runner.AddComponent<UserInterface>();
        runner.AddComponent<MoveStart>();

        Box("Ground", "Untagged", 0f, -2.9f, 40f, 1f, false);
        Box("Step", "Step", -5f, -2.2f, 6f, 0.6f, true);
        Box("Stop", "stop", -3.7f, 0f, 0.1f, 10f, true);
        new GameObject("Idle") { tag = "Idle" };
        new GameObject("Startup").AddComponent<DestroStartup>();

        score.scoreText = Label("Score", "00000");
        board.printedScores = Label("InsideScores", "");
        board.score = ui;
        ui.moveUp = KeyCode.UpArrow;
        ui.player = runner;
        ui.HighScore = Label("HI", "HI 00000");
        ui.startText = Label("StartText", "Swipe to play");
        ui.gameOverText = Label("GameOver", "GAME OVER").gameObject;
        ui.scoreButton = new GameObject("ScoreButton");
        ui.restartButton = new GameObject("RestartButton");
        ui.exitButton = new GameObject("X").AddComponent<Button>();
        ui.Panel = new GameObject("Panel");
        ui.Panel.AddComponent<Animator>();
        ui.InsideScores = board.printedScores.gameObject.AddComponent<Canvas>();
        ui.scoreResetConfirmPanel = new GameObject("ResetConfirm");

        new GameObject("Obstacles").AddComponent<ObstacleGen>();
        var bird = Box("Obstacle0", "Bird", 0f, 0f, 0.6f, 0.5f, true);
        bird.AddComponent<BirdMove>();
        Engine.Prefab(bird, "Obstacle");
        float[] widths = { 0.3f, 0.5f, 0.8f, 0.4f, 1f, 0.6f }, heights = { 0.4f, 0.6f, 0.5f, 0.8f, 0.4f, 0.7f };
        for (int i = 0; i < widths.Length; i++)
        {
            var obstacle = Box("Obstacle" + (i + 1), "Object", 0f, 0f, widths[i], heights[i], true);
            obstacle.AddComponent<MoveObstacle>();
            Engine.Prefab(obstacle, "Obstacle");
        }

        var cloud = new GameObject("Cloud") { tag = "Cloud" };
        cloud.AddComponent<moveBackground>();
        Engine.Prefab(cloud);
        new GameObject("Background").AddComponent<Backgroundgen>().cloudprefab = cloud;

        var road = Box("Road", "Road", 0f, 0f, RoadWidth, 0.1f, true);
        road.AddComponent<SpriteRenderer>().size = new Vector2(RoadWidth, 1f);
        road.AddComponent<MoveObstacle>();
        Engine.Prefab(road);
        UnityEngine.Object.Instantiate(road, new Vector2(0f, -2.47f), Quaternion.identity);
        // The wall meets each road's left edge as it reaches the screen's left side.
        Box("Wall", "Untagged", 0.1f - RoadWidth / 2, -2.47f, 0.1f, 1f, true).AddComponent<RoadGen>().roadPrefab = road;
        Box("ScreenExit", "Untagged", -10.5f, -2.47f, 0.1f, 1f, true).AddComponent<DestroScreenExit>();

        Engine.Frame();
    }

    static GameObject Box(string name, string tag, float x, float y, float width, float height, bool trigger)
    {
        var go = new GameObject(name) { tag = tag };
        go.transform.position = new Vector2(x, y);
        var box = go.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return go;
    }

    static Text Label(string name, string text)
    {
        var label = new GameObject(name).AddComponent<Text>();
        label.text = text;
        return label;
    }

    // A button's handler, and whether the button shows so that a click reaches it.
    static (bool shows, Action click) Button(string name) => name switch
    {
        "score" => (ui.scoreButton.activeSelf, ui.ScoreButton_Click),
        "restart" => (ui.restartButton.activeSelf, ui.RestartButton_Click),
        "close" => (ui.exitButton.enabled, ui.CloseScores_Click),
        "reset" => (ui.Panel.activeSelf, ui.ResetConfirmWindowOpen_click),
        "yes" => (ui.scoreResetConfirmPanel.activeSelf, ui.ResetScores_Click),
        "no" => (ui.scoreResetConfirmPanel.activeSelf, ui.ConfirmWindowReject_click),
        _ => (false, null),
    };

    // Runs one typed command and returns the screen after it, or the list of commands.
    public static string Run(string command)
    {
        var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string verb = words.FirstOrDefault() ?? "", arg = words.Length == 2 ? words[1] : "";
        switch (words.Length <= 2 ? verb : "")
        {
            case "wait" when float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds):
                Engine.Run(seconds);
                break;
            case "key" when arg == "up" || arg == "esc":
                Engine.SetInput(new Touch[0], arg == "up" ? KeyCode.UpArrow : KeyCode.Escape);
                Engine.Frame();
                break;
            case "swipe" when arg == "up" || arg == "down" || arg == "left":
                Finger(arg == "left" ? -200 : 0, arg == "up" ? 200 : arg == "down" ? -200 : 0,
                    TouchPhase.Began, TouchPhase.Moved, TouchPhase.Ended);
                break;
            case "tap" when arg == "":
                Finger(0, 0, TouchPhase.Began, TouchPhase.Ended);
                break;
            case "hold" when arg == "":
                Finger(0, 0, TouchPhase.Began, TouchPhase.Stationary, TouchPhase.Ended);
                break;
            case "click" when Button(arg).click != null:
                var button = Button(arg);
                if (button.shows) button.click();
                Engine.Frame();
                break;
            case "background" when arg == "":
                Engine.SendApplicationPause(true);
                break;
            case "foreground" when arg == "":
                Engine.SendApplicationPause(false);
                break;
            default:
                return Commands;
        }
        return Screen();
    }

    // One finger, a phase a frame, moving evenly by (dx, dy) pixels from the first frame to the last.
    static void Finger(float dx, float dy, params TouchPhase[] phases)
    {
        for (int i = 0; i < phases.Length; i++)
        {
            float along = (float)i / (phases.Length - 1);
            Engine.SetInput(new[] { new Touch(phases[i], new Vector2(500 + dx * along, 800 + dy * along)) });
            Engine.Frame();
        }
    }

    public static string Screen()
    {
        var screen = new StringBuilder();
        screen.AppendLine(score.scoreText.text + "  " + ui.HighScore.text + "  " + (Time.timeScale == 0 ? "frozen" : "running"));
        if (ui.startText.enabled) screen.AppendLine(ui.startText.text);
        if (ui.gameOverText.activeSelf) screen.AppendLine("GAME OVER");
        screen.AppendLine("buttons:" + string.Concat(new[] { "score", "restart", "close", "reset" }.Where(b => Button(b).shows).Select(b => " " + b)));
        var at = runner.transform.position;
        var size = runner.GetComponent<BoxCollider2D>().size;
        screen.AppendLine(string.Format(CultureInfo.InvariantCulture, "runner x {0:0.00} y {1:0.00} size {2}x{3}", at.x, at.y, size.x, size.y));
        screen.AppendLine(string.Join("  ", new[] { ("obstacles", "Object"), ("birds", "Bird"), ("clouds", "Cloud"), ("roads", "Road"), ("idle", "Idle") }
            .Select(t => t.Item1 + " " + GameObject.FindGameObjectsWithTag(t.Item2).Length)));
        if (ui.Panel.activeSelf)
        {
            screen.AppendLine("scoreboard");
            if (ui.InsideScores.enabled)
                foreach (var line in board.printedScores.text.Split('\n', StringSplitOptions.RemoveEmptyEntries)) screen.AppendLine(line);
        }
        if (ui.scoreResetConfirmPanel.activeSelf) screen.AppendLine("reset all scores? yes / no");
        return screen.ToString();
    }
}
