// The start: plays the Unity player's part (boots ServerClass, loads the scenes, runs the frames, reads console commands).
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using UnityEngine;

static class Program
{
    /// <summary>
    /// Filled by the reader thread and emptied by the main loop, at most one line per frame;
    /// BlockingCollection lets both threads use it without a lock.
    /// </summary>
    static readonly BlockingCollection<string> commands = new BlockingCollection<string>();

    static int Main(string[] args)
    {
        // These are the only accepted option names, with their defaults; any other name is
        // rejected below, and --version stays an empty string unless given.
        var options = new Dictionary<string, string>
        {
            ["server"] = "127.0.0.1", ["web"] = "127.0.0.1:8089", ["data"] = ".",
            ["platform"] = "Default", ["pay"] = "Pay_Alipay", ["game"] = "Game_BSFB",
            ["speed"] = "Normal", ["servername"] = "BSFB_189", ["version"] = "",
        };
        // Arguments come in pairs, so "--speed Fast --data out" sets two keys and i moves on by 2
        // each time.
        for (int i = 0; i < args.Length; i += 2)
        {
            string key = args[i].TrimStart('-');
            // A name without two leading dashes, an unknown name, or a name in last place with no
            // value ends the program with exit code 2 before anything is booted.
            if (!args[i].StartsWith("--") || !options.ContainsKey(key) || i + 1 == args.Length)
            {
                Console.Error.WriteLine("bad option " + args[i]);
                return 2;
            }
            options[key] = args[i + 1];
        }

        // Creates the data folder if needed (CreateDirectory does nothing when it already exists)
        // and keeps the saved preferences as PlayerPrefs.json inside it.
        Engine.PlayerPrefsPath = Path.Combine(Directory.CreateDirectory(options["data"]).FullName, "PlayerPrefs.json");
        // The engine calls back here to fill each loaded scene and to decide which scripts a
        // Resources.Load placeholder carries.
        Engine.SceneBuilder = BuildScene;
        Engine.PrefabScripts = PrefabScripts;

        // Boot once: ServerClass with its inspector fields (set before Awake, so the object starts inactive).
        GameObject boot = new GameObject("ServerClass");
        boot.SetActive(false);
        ServerClass server = boot.AddComponent<ServerClass>();
        // Enum.Parse matches names exactly and throws on an unknown one, so a bad --platform,
        // --pay, --game, --speed or --servername stops the program with an exception rather than
        // exit code 2.
        server.platformLoginID = Enum.Parse<ServerClass.PlatformLoginID>(options["platform"]);
        server.payTypeID = Enum.Parse<ServerClass.PayTypeID>(options["pay"]);
        server.gameType = Enum.Parse<ServerClass.GameType>(options["game"]);
        server.gameSpeed = Enum.Parse<ServerClass.GameSpeed>(options["speed"]);
        server.servername = Enum.Parse<ServerClass.ServerName>(options["servername"]);
        server.str_versionNo = options["version"];
        boot.SetActive(true);
        // The --server address is written both to ServerClass and to GlobalClass.ServerInfo, so
        // both hold the same string.
        ServerClass.str_ServerName = options["server"];
        GlobalClass.ServerInfo.str_serverName = options["server"];
        ServerClass.str_WebName = options["web"];
        new GameObject("UmengManager").AddComponent<UmengManager>();
        // The props panel is a Resources.Load placeholder that gets the PropsPanel script from
        // PrefabScripts; its four toggles form group 3, with none switched on.
        Group(3, false, (GameObject)Resources.Load("GlobalPanelPrefabs/PropsPanel"), "Toggle_GameScore", "Toggle_GameVIP", "Toggle_GameProps", "Toggle_MyProps");
        Application.LoadLevel("Login_Phone");

        // Reads stdin on its own thread because ReadLine blocks; when input ends it queues "quit",
        // so closing stdin ends the run.
        var reader = new Thread(() =>
        {
            string line;
            while ((line = Console.In.ReadLine()) != null) commands.Add(line);
            commands.Add("quit");
        });
        // A background thread does not keep the process alive on its own.
        reader.IsBackground = true;
        reader.Start();

        var clock = Stopwatch.StartNew();
        // waitUntil is the clock time before which no command is taken; a "wait" command pushes it
        // forward.
        double last = 0, waitUntil = 0;
        int frames = 0;
        while (!Engine.HasQuit)
        {
            double now = clock.Elapsed.TotalSeconds;
            // The frame's delta is capped at 0.333 s, so after a long stall the game advances by
            // at most a third of a second.
            Engine.Frame((float)Math.Min(now - last, 0.333));
            // Physics runs after the frame and reads the delta that frame used.
            Physics.Step(Time.deltaTime);
            last = now;
            // Stops here so that no further command runs once a quit has taken effect.
            if (Engine.HasQuit) break;
            // Commands start once the first scene has had its first frame (its scripts' Start).
            if (Application.loadedLevelName.Length > 0) frames++;
            // frames > 1 means the current scene has had at least one frame; at most one command
            // is taken per frame, and none while a wait is pending.
            if (frames > 1 && now >= waitUntil && commands.TryTake(out string command))
                waitUntil = now + Run(command.Trim());
            // Aims at roughly 20 ms per loop: a frame that took 5 ms sleeps 15 ms, and one that
            // took over 20 ms does not sleep.
            Thread.Sleep(Math.Max(0, 20 - (int)((clock.Elapsed.TotalSeconds - now) * 1000)));
        }
        Console.Out.Flush();
        // Environment.Exit ends the process at once, so the return below is not reached.
        Environment.Exit(0);
        return 0;
    }

    // Runs one console command; returns the seconds to wait before the next one.
    static double Run(string command)
    {
        Console.Error.WriteLine("> " + command);
        // Splits into at most two parts, so the rest keeps its inner spaces: "click UI
        // Root/Button" gives "click" and "UI Root/Button".
        string[] parts = command.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        // A blank line does nothing and adds no wait.
        if (parts.Length == 0) return 0;
        string rest = parts.Length > 1 ? parts[1] : "";
        switch (parts[0])
        {
            case "click":
                GameObject target = Engine.FindPath(rest);
                if (target == null) Console.Error.WriteLine("no object " + rest);
                else if (!Engine.Click(target)) Console.Error.WriteLine("click ignored: " + rest);
                break;
            case "type":
                // The path ends at the first space after which an object exists (paths may hold spaces: "UI Root").
                UIInput input = null;
                // Tries each space as the end of the path, left to right, and stops at the first
                // path that names an object with a UIInput; with "UI Root/Name my text" the split
                // after "UI" finds nothing, and the split after "UI Root/Name" sets the value "my
                // text".
                for (int at = rest.IndexOf(' '); at >= 0 && input == null; at = rest.IndexOf(' ', at + 1))
                {
                    GameObject field = Engine.FindPath(rest.Substring(0, at));
                    input = field == null ? null : Engine.Existing<UIInput>(field);
                    if (input != null) input.value = rest.Substring(at + 1);
                }
                if (input == null) Console.Error.WriteLine("no input in: " + rest);
                break;
            case "key":
                // Enum.TryParse takes a KeyCode name and also accepts a plain number.
                if (Enum.TryParse(rest, out KeyCode key)) Engine.Press(key);
                else Console.Error.WriteLine("unknown key " + rest);
                break;
            case "wait":
                // The invariant culture makes "0.5" parse the same on every locale; an unparsable
                // value logs and returns 0, so nothing waits.
                if (double.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds)) return seconds;
                Console.Error.WriteLine("bad wait " + rest);
                break;
            case "show":
                Show(rest);
                break;
            case "quit":
                // The main loop stops once Engine.HasQuit is true.
                Engine.Quit();
                break;
            default:
                Console.Error.WriteLine("unknown command " + parts[0]);
                break;
        }
        return 0;
    }

    /// <summary>
    /// Writes one block to stdout between a "scene" line and an "end" line, so a reader of the
    /// output knows where each dump stops.
    /// </summary>
    static void Show(string path)
    {
        var sb = new StringBuilder();
        sb.Append("scene ").Append(Application.loadedLevelName).Append('\n');
        if (path.Length > 0)
        {
            GameObject go = Engine.FindPath(path);
            // With a path, only that object's subtree is printed, under the path without outer
            // slashes; an unknown path prints just the scene and end lines.
            if (go != null) Show(go, path.Trim('/'), sb);
        }
        else
        {
            var roots = new List<GameObject>(Engine.Roots());
            // Without a path, every root object is printed, with repeated root names told apart by
            // Indexed.
            for (int i = 0; i < roots.Count; i++) Show(roots[i], Indexed(roots, i), sb);
        }
        sb.Append("end\n");
        Console.Out.Write(sb.ToString());
        Console.Out.Flush();
    }

    static void Show(GameObject go, string path, StringBuilder sb)
    {
        // An inactive object is skipped together with its whole subtree.
        if (!go.activeInHierarchy) return;
        sb.Append(path);
        UILabel label = Engine.Existing<UILabel>(go);
        if (label != null) sb.Append(" label=").Append(Quote(label.text));
        UIInput input = Engine.Existing<UIInput>(go);
        if (input != null) sb.Append(" input=").Append(Quote(input.value));
        UIToggle toggle = Engine.Existing<UIToggle>(go);
        // The bool is written as True or False.
        if (toggle != null) sb.Append(" toggle=").Append(toggle.value);
        UISprite sprite = Engine.Existing<UISprite>(go);
        if (sprite != null) sb.Append(" sprite=").Append(Quote(sprite.spriteName));
        UIButton button = Engine.Existing<UIButton>(go);
        // Only disabled buttons get a mark; enabled ones add nothing.
        if (button != null && !button.isEnabled) sb.Append(" disabled");
        sb.Append('\n');
        var children = new List<GameObject>();
        // The children are copied into a list first so that Indexed can count same-named siblings
        // before each one.
        foreach (Transform child in go.transform) children.Add(child.gameObject);
        for (int i = 0; i < children.Count; i++) Show(children[i], path + "/" + Indexed(children, i), sb);
    }

    // An object's name in a path: the second and later of one name under one parent get "[N]" (counted from 1).
    static string Indexed(List<GameObject> siblings, int i)
    {
        // For siblings named A, B, A, the third gets "A[2]" and the first stays "A".
        int n = 1;
        for (int j = 0; j < i; j++)
            if (siblings[j].name == siblings[i].name) n++;
        return n == 1 ? siblings[i].name : siblings[i].name + "[" + n + "]";
    }

    static string Quote(string s)
    {
        // Backslashes are escaped first; doing them later would double the backslashes that the
        // quote and newline replacements add. For example, a"b becomes "a\"b".
        return "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n").Replace("\r", "\\r") + "\"";
    }

    // Scene table: the scripts each scene holds (BindingPanel is the binding panel's own object, which the hall hides and shows).
    static void BuildScene(string level)
    {
        // Every level, known or not, gets a "UI Root" object; the controller scripts below are
        // added to it.
        GameObject root = new GameObject("UI Root");
        switch (level)
        {
            case "Login_Phone":
                root.AddComponent<loginPanelController_Phone>();
                break;
            case "Hall_Phone":
                // The toggle groups are set up before the controller is added to the root.
                new GameObject("BindingPanel").AddComponent<BindingPanel>();
                Group(1, false, GameObject.Find("VIPPanel"), "Btn_VIPWeek", "Btn_VIPMonth", "Btn_VIPQuarter", "Btn_VIPYear");
                Group(2, true, GameObject.Find("VIPPanel"), "Toggle_VIPInfo", "Toggle_VIPPrivilege");
                root.AddComponent<HallPanelController_Phone>();
                break;
            case "Game_Phone":
                new GameObject("BindingPanel").AddComponent<BindingPanel>();
                GameObject.Find("HelpPanel/Label_Pages").AddComponent<UILabel>().text = "5";   // the help's page count, a scene value
                Group(4, false, GameObject.Find("RanklistPanel"), "Toggle_Ranklist0", "Toggle_Ranklist1", "Toggle_Ranklist2", "Toggle_Ranklist3");
                Group(5, false, GameObject.Find("RanklistPanel"), "Toggle_AwardFixed", "Toggle_JackPot");
                Group(6, false, GameObject.Find("GamePanel/Btn_SuperBet"), "Toggle_Count0", "Toggle_Count1", "Toggle_Count2", "Toggle_Count3");
                Group(7, false, GameObject.Find("HelpPanel"), "Toogle_Introduce", "Toggle_Explain");
                Group(8, false, GameObject.Find("VedioPanel"), "Tg_PublicVedio", "Tg_MyVedio");
                root.AddComponent<GamePanelController_Phone>();
                root.AddComponent<VedioPanel>();
                break;
            case "Five_Phone":
                // Here firstOn is true, so Toggle_Count0 starts switched on.
                Group(9, true, GameObject.Find("FivePanel/Go_CountToggle"), "Toggle_Count0", "Toggle_Count1", "Toggle_Count2");
                Group(10, true, GameObject.Find("RanklingPanel/Toggle23"), "Toggle_Ranklist0", "Toggle_Ranklist1", "Toggle_Ranklist2");
                root.AddComponent<FivePanelController_Phone>().PockerAnim = new AnimationClip();   // the inspector's clip: a blank placeholder
                break;
            case "Search_Phone":
                // It is named "fireball", the name that Physics.Step looks up in this scene.
                new GameObject("fireball").AddComponent<fireball>();   // the dragon ball, with its script
                root.AddComponent<SearchPanelController_Phone>();
                break;
            case "Stone_Phone":
                root.AddComponent<StoneController_Phone>();
                break;
            default:
                // An unknown level still gets its empty UI Root.
                Console.Error.WriteLine("no scene " + level);
                break;
        }
    }

    // Toggles that the scene groups as one choice (NGUI's group number), the first of them on where firstOn.
    static void Group(int group, bool firstOn, GameObject parent, params string[] names)
    {
        for (int i = 0; i < names.Length; i++)
        {
            // transform.Find returns null for a missing child, so a name that is not under parent
            // throws a NullReferenceException here.
            UIToggle toggle = parent.transform.Find(names[i]).gameObject.AddComponent<UIToggle>();
            toggle.group = group;
            // Only the first toggle can start on; for example, Group(2, true, ...) turns
            // Toggle_VIPInfo on and Toggle_VIPPrivilege off.
            toggle.value = firstOn && i == 0;
        }
    }

    // Prefab table: the scripts a Resources.Load placeholder carries.
    static Type[] PrefabScripts(string path)
    {
        switch (path)
        {
            case "GlobalPanelPrefabs/GlobalPanel": return new[] { typeof(GlobalPanel) };
            case "GlobalPanelPrefabs/PropsPanel": return new[] { typeof(PropsPanel) };
            case "GlobalPanelPrefabs/PayPanel": return new[] { typeof(PayPanel) };
            case "GlobalPanelPrefabs/PayChoicePanel": return new[] { typeof(PayChoicePanel) };
            case "GlobalPanelPrefabs/QuitPanel": return new[] { typeof(QuitPanel) };
            case "GlobalPanelPrefabs/AnonymousPanel": return new[] { typeof(AnonymousPanel) };
            case "GlobalPanelPrefabs/BuyTipsPanel": return new[] { typeof(BuyTipsPanel) };
            case "WebPrefabs360/WebAddictionBy360": return new[] { typeof(WebAddiction) };
        }
        // Any path under JewelPrefabs/ gets the Piece script; a path in neither list gets null.
        return path.StartsWith("JewelPrefabs/") ? new[] { typeof(Piece) } : null;
    }
}
