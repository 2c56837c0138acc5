// The host's part, as the engine would do it: makes the scene the game's scripts expect, runs Start on
// the first frame and Update every frame, and turns typed commands into touches, trigger contacts and
// button clicks. After each command it prints one line of what a player would see.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Game
{
    /// <summary>
    /// Each Step moves Time.time on by this many seconds, so "frame 29" advances the clock by about
    /// 2.9 seconds.
    /// </summary>
    const float FrameTime = 0.1f;
    /// <summary>
    /// Objects that have already had Start; HashSet.Add returns true only the first time, which is
    /// how Frame picks out the new ones, and Build clears it so a rebuilt scene starts again.
    /// </summary>
    static readonly HashSet<GameObject> started = new HashSet<GameObject>();
    /// <summary>
    /// Set by Build; Run and Status read it, so Build must come before either.
    /// </summary>
    public static ControlCanvasValues canvas;

    public static void Main()
    {
        Application.quitting += () => Environment.Exit(0);
        Build();
        // The first frame runs before the first status line, so every script's Start has run
        // before anything is shown.
        Frame();
        Console.WriteLine(Status());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // SendMessage calls scripts through reflection, which wraps their exceptions, so the
            // inner one carries the script's own message; a bad command, such as one naming a
            // destroyed object, prints it and the loop goes on.
            try { Console.WriteLine(Run(line)); }
            catch (Exception e) { Console.WriteLine("cannot do that: " + (e.InnerException ?? e).Message); }
        }
    }

    static GameObject Make(string name, string tag = "Untagged")
    {
        var made = new GameObject(name) { tag = tag };
        // Every object gets a Collider, so "enter" and "exit" can pass any named object as the
        // other party of a contact.
        made.AddComponent<Collider>();
        return made;
    }

    static GameObject Ball()
    {
        var ball = Make("ball", "ball");
        // The ball stays kinematic until thrown, and its start position (0, 1, -5) is where the
        // tests expect a reset ball.
        ball.AddComponent<Rigidbody>().isKinematic = true;
        ball.AddComponent<MoveBall>();
        ball.transform.position = new Vector3(0, 1, -5);
        return ball;
    }

    /// <summary>Makes a new scene; its first frame has not run yet.</summary>
    public static void Build()
    {
        // Clearing the scene list drops every object of an earlier build, so Build can be called
        // again for a fresh game.
        GameObject.sceneObjects.Clear();
        started.Clear();
        Time.time = 0;
        foreach (var name in new[] { "ballsleft", "level" }) Make(name).AddComponent<Text>();
        foreach (var name in new[] { "youWinPanel", "fullversion", "download", "Panel", "fieldOfViewCamer" }) Make(name);
        foreach (var name in new[] { "menuPubup", "lossAudio" }) Make(name).AddComponent<AudioSource>();
        Make("Scrollbar").AddComponent<Scrollbar>().value = 0.6f;
        Make("LevelManagerObject").AddComponent<LevelsManager>();
        Make("admobIntAdsobject").AddComponent<AdmobIntAds>();
        Make("AdmobVideoAds").AddComponent<AdmobVideoAds>();
        canvas = Make("Canvas").AddComponent<ControlCanvasValues>();
        Make("levelNumber").AddComponent<InputField>();
        Make("Main Camera", "MainCamera").AddComponent<Camera>();
        var prefab = Ball();
        // Taken out of the scene list, the second ball is never found, framed or shown, and is
        // reached only through ballb.
        GameObject.sceneObjects.Remove(prefab);
        var reset = Make("resetBall").AddComponent<ResetBallScript>();
        reset.ball = Ball();
        reset.ballb = prefab;
        Make("ground", "ground");
        for (int i = 1; i <= 14; i++) Make("wall" + i).AddComponent<DestroyedWalls>();
        Make("leftWall", "wall");
        Make("rightWall", "wall");
        Make("movingWall").AddComponent<MovingWall>();
        Make("movingWallUpAndDown").AddComponent<MovingWallUpAndDown>();
    }

    /// <summary>One frame: Start for scripts that have not started, then Update for all.</summary>
    public static void Frame()
    {
        var live = Object.FindObjectsOfType<GameObject>();
        // The object list is taken before Start runs, so objects made during this frame get Start
        // on the next one; all Start calls come before any Update.
        foreach (var o in live.Where(started.Add)) o.SendMessage("Start");
        foreach (var o in live) o.SendMessage("Update");
    }

    static void Step(float seconds, params Touch[] touches)
    {
        // The clock moves before the frame, so delays set with Destroy count from here; touches
        // last for this one frame only.
        Time.time += seconds;
        Input.touches = touches;
        Frame();
        Input.touches = new Touch[0];
    }

    static Touch Finger(TouchPhase phase, string x, string y) =>
        new Touch { phase = phase, position = new Vector2(Number(x), Number(y)) };

    /// <summary>
    /// Invariant culture makes "0.2" parse the same on any machine locale.
    /// </summary>
    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>Runs one typed command and returns what a player would see after it.</summary>
    public static string Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Empty lines and unknown commands match no case and only return the status.
        switch (words.FirstOrDefault())
        {
            // "swipe x1 y1 x2 y2 s": a touch begins at (x1, y1) one frame later, then ends at (x2,
            // y2) s seconds after that.
            case "swipe":
                Step(FrameTime, Finger(TouchPhase.Began, words[1], words[2]));
                Step(Number(words[5]), Finger(TouchPhase.Ended, words[3], words[4]));
                break;
            case "frame":
                for (int i = words.Length > 1 ? int.Parse(words[1]) : 1; i > 0; i--) Step(FrameTime);
                break;
            case "enter":
            case "exit":
                var method = words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit";
                // "enter A B" tells A that it touched B's collider; a name that is gone makes Find
                // return null and the call throws.
                GameObject.Find(words[1]).SendMessage(method, GameObject.Find(words[2]).GetComponent<Collider>());
                break;
            case "click":
                // Finds the first script with a public method of that name, then sends the message
                // to that script's whole object, with the third word, or null, as the argument.
                Object.FindObjectsOfType<MonoBehaviour>().First(s => s.GetType().GetMethod(words[1]) != null)
                    .gameObject.SendMessage(words[1], words.ElementAtOrDefault(2));
                break;
            case "type":
                // Substring(4) drops the word "type", so a bare "type" leaves an empty field.
                Object.FindObjectOfType<InputField>().text = line.Trim().Substring(4).Trim();
                break;
            case "slide":
                Object.FindObjectOfType<Scrollbar>().value = Number(words[1]);
                // No UI event fires here, so the canvas is told directly to apply the new
                // scrollbar value.
                canvas.changeCameraView();
                break;
        }
        return Status();
    }

    static string Status()
    {
        // Null-conditional access keeps the status printable while no ball is in the scene.
        var ball = GameObject.FindGameObjectsWithTag("ball").FirstOrDefault();
        var open = new[] { "Panel", "youWinPanel", "fieldOfViewCamer" }.Where(n => GameObject.Find(n) != null);
        return $"{canvas.ballsLefttext.text} | walls left {canvas.wallsBegan} | level {canvas.levelint}"
            + $" | open: {string.Join(" ", open)} | field of view {Camera.main.fieldOfView}"
            + $" | ball {ball?.transform.position} force {ball?.GetComponent<Rigidbody>().force}"
            + $" | moving walls {Object.FindObjectOfType<MovingWall>().transform.position}"
            + $" {Object.FindObjectOfType<MovingWallUpAndDown>().transform.position}";
    }
}
