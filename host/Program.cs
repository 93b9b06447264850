// The host example: plays the engine's part for the game's scripts. It names the data folder,
// builds the scenes (Scenes.cs), runs the frames and takes a user's typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.StandIn;

namespace LiHHost
{
    /// <summary>
    /// Drives the game's scripts from a console: Start points Player at the data folder, sets a
    /// 1280x720 screen and loads the menu scene, then Main reads typed lines and hands each to
    /// Execute. Execute splits a line into words, feeds input through Player (keys, mouse, wheel)
    /// and advances frames with Player.Frame or Player.Run, so a command's effect shows only after
    /// the frames it runs. Typed screen points and GUI rects count from the top left and are
    /// flipped against Screen.height before they reach Player. Lookups by name or #tag go through
    /// Find, whose ArgumentException, like any other failure, Main prints as an error before
    /// prompting again.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// The X Y points named here count pixels from the top left; Aim and ClickGui convert them
        /// to the bottom-left points Player takes.
        /// </summary>
        const string Help =
@"commands:
  frames N                      advance N frames (60 a second)
  key NAME press|hold|release   a key (KeyCode name: Escape, Alpha1, W, ...); press lasts one frame
  mouse X Y | mouse over NAME   move the mouse to a screen point (pixels from the top left, as
                                'gui' shows them) or over an object
  click [left|right] [X Y | over NAME] [press|hold|release]   a mouse button there; press (the
                                default) is a click, hold keeps it down until release
  scroll AMOUNT                 turn the mouse wheel (positive zooms in) for one frame
  gui                           show what the last frame's GUI drew
  gui click LABEL [N]           click the Nth control drawn with that text, texture or skin name
  place SCRIPT TAG X Y [FIELD=VALUE ...]   place an object carrying the script, with that tag, at
                                a world point, its prefab holding those values (name=... names it;
                                an object field takes a scene object's name, e.g. bereg=bereg)
  show [NAME]                   show an object's components and fields (NAME or #tag); no
                                NAME lists the scene's objects
  quit                          quit the game (Application.Quit) and end";

        public static int Main(string[] args)
        {
            // Exit code 2 marks a missing data folder; a finished session returns 0.
            if (args.Length < 1) { Console.WriteLine("usage: LiHHost.exe <data folder> [--demo] [--seed N]"); return 2; }
            Start(args);
            Player.OnSound = (source, clip) => Console.WriteLine("[sound] " + (clip == null ? "(none)" : clip.name) + " on '" + source.name + "'");
            Console.WriteLine("Scene " + Player.SceneIndex + " loaded. Type 'help' for the commands.");
            string line;
            // The loop ends once Player.HasQuit is true or input ends, when ReadLine gives null; a
            // failing command only prints its message.
            while (!Player.HasQuit && (line = Prompt()) != null)
            {
                try { Execute(line, Console.Out); }
                catch (Exception e) { Console.WriteLine("error: " + e.Message); }
            }
            return 0;
        }

        static string Prompt() { Console.Write("> "); return Console.ReadLine(); }

        // The engine's start: the data folder, the screen, the PlayerPrefs file and scene 0.
        public static void Start(string[] args)
        {
            var data = Path.GetFullPath(args[0]);
            // CreateDirectory does nothing for an existing folder, so a new path still gets a
            // place for the prefs file.
            Directory.CreateDirectory(data);
            Player.DataPath = data;
            Player.PrefsFile = Path.Combine(data, "PlayerPrefs.txt");
            Player.SetScreen(1280, 720, Res(1280, 720), Res(1600, 900), Res(1920, 1080));
            Scenes.Demo = args.Contains("--demo");
            int seed = Array.IndexOf(args, "--seed");
            // The word after "--seed" is the seed, so "data --seed 7" calls SetSeed(7).
            if (seed >= 0) Player.SetSeed(int.Parse(args[seed + 1]));
            // Scenes are registered before Player.Start loads the menu scene.
            Scenes.Register();
            Player.Start(Scenes.Menu);
        }

        static Resolution Res(int w, int h) { return new Resolution { width = w, height = h }; }

        public static void Execute(string line, TextWriter o)
        {
            var a = Split(line);
            if (a.Count == 0) return;
            switch (a[0])
            {
                case "help": o.WriteLine(Help); break;
                case "frames": Player.Run(int.Parse(a[1])); o.WriteLine("frame " + Player.FrameCount + ", scene " + Player.SceneIndex); break;
                case "key":
                    // The name is parsed ignoring case, so "escape" works; an unknown name throws
                    // and Main prints the error.
                    var k = (KeyCode)Enum.Parse(typeof(KeyCode), a[1], true);
                    // Traced: press runs KeyDown, Frame, KeyUp, Frame, so the key is down for one
                    // frame; hold runs KeyDown and one Frame; release runs KeyUp and one Frame.
                    string how = a.Count > 2 ? a[2] : "press";
                    if (how != "release") Player.KeyDown(k);
                    if (how != "hold") { if (how == "press") Player.Frame(); Player.KeyUp(k); }
                    Player.Frame();
                    break;
                case "mouse": Aim(a, 1); Player.Frame(); break;
                case "click":
                    // Only the word "right" right after "click" picks button 1; otherwise button 0
                    // is used.
                    int button = a.Count > 1 && a[1] == "right" ? 1 : 0;
                    string act = "press";
                    // The trailing action word is removed so Aim does not read it as a coordinate
                    // or a name.
                    if (new[] { "press", "hold", "release" }.Contains(a[a.Count - 1])) { act = a[a.Count - 1]; a.RemoveAt(a.Count - 1); }
                    // Example: "click right 100 200 hold" leaves click, right, 100, 200, so Aim
                    // starts at index 2, then button 1 goes down for one frame and stays down.
                    Aim(a, a.Count > 1 && (a[1] == "right" || a[1] == "left") ? 2 : 1);
                    if (act == "press") Click(button);
                    else { Player.MouseButton(button, act == "hold"); Player.Frame(); }
                    break;
                case "scroll": Player.Scroll(F(a[1])); Player.Frame(); break;
                case "gui":
                    // N is 1-based and defaults to 1, the first matching control.
                    if (a.Count > 1 && a[1] == "click") ClickGui(a[2], a.Count > 3 ? int.Parse(a[3]) : 1, o);
                    else for (int i = 0; i < Player.Drawn.Count; i++) o.WriteLine("[{0}] {1}", i, Player.Drawn[i]);
                    break;
                case "place": o.WriteLine("placed " + Place(a[1], a[2], F(a[3]), F(a[4]), a.Skip(5).ToArray()).name); break;
                case "show":
                    if (a.Count > 1) Show(a[1], o);
                    else foreach (var g in Player.AllObjects()) o.WriteLine("{0} tag={1} at {2}", g.name, g.tag, g.transform.position);
                    break;
                case "quit":
                    Application.Quit();
                    Player.Frame();
                    // The engine ends once the world's save that quitting started (SaveEntropy's
                    // worker) is written.
                    foreach (var g in Player.AllObjects())
                        foreach (var s in g.GetComponents(typeof(SaveEntropy)))
                            while (((SaveEntropy)s).isSaving()) System.Threading.Thread.Sleep(10);
                    break;
                default: o.WriteLine("unknown command; type 'help'"); break;
            }
        }

        static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

        static List<string> Split(string line)
        {
            var parts = new List<string>();
            // Splitting on quotes puts quoted text at odd indexes, kept whole so labels with
            // spaces survive: gui click "New game" 2 gives gui, click, New game, 2.
            var quoted = line.Split('"');
            for (int i = 0; i < quoted.Length; i++)
                if (i % 2 == 1) parts.Add(quoted[i]);
                else parts.AddRange(quoted[i].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
            return parts;
        }

        // Moves the mouse to "X Y" or "over NAME" from argument i on; nothing given leaves it.
        static void Aim(List<string> a, int i)
        {
            // With no words after index i the mouse stays where it is.
            if (a.Count <= i) return;
            if (a[i] == "over")
            {
                var go = Find(a[i + 1]);
                // WorldToScreenPoint already gives bottom-left screen coordinates, so unlike typed
                // points this one is not flipped.
                var p = Camera.main.WorldToScreenPoint(go.transform.position);
                Player.MoveMouse(p.x, p.y);
            }
            else Player.MoveMouse(F(a[i]), Screen.height - F(a[i + 1]));
        }

        static void Click(int button)
        {
            // The button is down for one frame and up in the next, so scripts see a press followed
            // by a release.
            Player.MouseButton(button, true);
            Player.Frame();
            Player.MouseButton(button, false);
            Player.Frame();
        }

        static void ClickGui(string label, int nth, TextWriter o)
        {
            // Only Buttons, Toggles and Sliders count, and the label may match their text, texture
            // or skin name.
            var hits = Player.Drawn.Where(c => (c.Kind == "Button" || c.Kind == "Toggle" || c.Kind == "Slider")
                && (c.Text == label || c.Texture == label || c.Skin == label)).ToList();
            if (hits.Count < nth) { o.WriteLine("no control drawn with '" + label + "'"); return; }
            var r = hits[nth - 1].Rect;
            // Aims at the rect's centre, flipping GUI's top-down y: a rect at y 100 with height 40
            // on a 720-high screen gives 720 - 120 = 600.
            Player.MoveMouse(r.x + r.width / 2, Screen.height - (r.y + r.height / 2));
            Click(0);
            o.WriteLine("clicked " + hits[nth - 1]);
        }

        static GameObject Find(string name)
        {
            var all = Player.AllObjects();
            // Only the first match in AllObjects' order is returned.
            var go = name.StartsWith("#") ? all.FirstOrDefault(g => g.tag == name.Substring(1)) : all.FirstOrDefault(g => g.name == name);
            if (go == null) throw new ArgumentException("no object '" + name + "'");
            return go;
        }

        // As a scene or a prefab holds it: the script with the engine components units carry, its
        // Inspector values filled, made at the point by Instantiate.
        public static GameObject Place(string script, string tag, float x, float y, params string[] values)
        {
            // The script type is looked up in the assembly holding MenuScript; GetType with true
            // throws if there is no such type.
            var prefab = Scenes.Prefab(script, tag, typeof(MenuScript).Assembly.GetType(script, true), values);
            return UnityEngine.Object.Instantiate(prefab, new Vector3(x, y, 0), Quaternion.Euler(0, 0, 0));
        }

        static void Show(string name, TextWriter o)
        {
            // When several objects carry the tag they are listed instead of showing only Find's
            // first match.
            if (name.StartsWith("#") && Player.AllObjects().Count(g => g.tag == name.Substring(1)) > 1)
            {
                foreach (var g in Player.AllObjects().Where(g => g.tag == name.Substring(1))) o.WriteLine("{0} at {1}", g.name, g.transform.position);
                return;
            }
            var go = Find(name);
            o.WriteLine("{0} tag={1} active={2} position={3}", go.name, go.tag, go.activeSelf, go.transform.position);
            foreach (var c in go.GetComponents(typeof(Component)))
            {
                o.WriteLine("  " + c.GetType().Name);
                var fields = c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public);
                // Properties are listed only for engine components, minus those declared on
                // Component and Object, so script components show their public fields alone.
                var props = c.GetType().Assembly == typeof(Component).Assembly
                    ? c.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public)
                        .Where(p => p.DeclaringType != typeof(Component) && p.DeclaringType != typeof(UnityEngine.Object)).ToArray() : new PropertyInfo[0];
                foreach (var f in fields) o.WriteLine("    {0} = {1}", f.Name, Text(f.GetValue(c)));
                // Indexed properties are skipped because GetValue with no index arguments cannot
                // read them.
                foreach (var p in props) if (p.GetIndexParameters().Length == 0) o.WriteLine("    {0} = {1}", p.Name, Text(p.GetValue(c, null)));
            }
        }

        static string Text(object v)
        {
            if (v == null) return "null";
            // Strings are checked before IEnumerable, since a string is enumerable and would
            // otherwise print as its characters.
            if (v is string) return "\"" + v + "\"";
            var e = v as System.Collections.IEnumerable;
            // Items are formatted recursively; at most 12 are shown, followed by "…" when there
            // are more.
            if (e != null) { var items = e.Cast<object>().Select(Text).ToList(); return "[" + string.Join(", ", items.Take(12)) + (items.Count > 12 ? ", …" : "") + "]"; }
            return v.ToString();
        }
    }
}
