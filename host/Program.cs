// The start: does the engine's part (loads the scene, runs frames) and plays typed commands from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using SVGImporter;

/// <summary>
/// Each command is run by Command, and a Snapshot of the described screen is taken before and after
/// it. PrintChanges compares the two, so every command reports only what it changed on the screen.
/// </summary>
public static class Program
{
    /// <summary>
    /// Caps the "+" and "~" lines PrintChanges prints for one command. The rest are summed into a
    /// single "... and N more" line, and "-" lines are never capped.
    /// </summary>
    const int MaxLines = 12;
    /// <summary>
    /// The last screen point given to press or drag. Drag starts its path here, so a press followed
    /// by drags traces one continuous gesture. It starts at (0, 0).
    /// </summary>
    static Vector2 pointer;

    /// <summary>
    /// The arguments are the prefs file, then optionally WIDTH HEIGHT DPI. With one to three
    /// arguments only the prefs file is used. WIDTH and HEIGHT go through int.Parse and throw on
    /// bad text, while DPI falls back to 1 through Number.
    /// </summary>
    public static void Main(string[] args)
    {
        // optional screen after the prefs file: WIDTH HEIGHT DPI
        if (args.Length > 3) EngineDriver.Reset(args[0], int.Parse(args[1]), int.Parse(args[2]), Number(args[3]));
        else EngineDriver.Reset(args.Length > 0 ? args[0] : "player.prefs");
        EngineDriver.LoadScene(GameScene.Build);
        // One second of frames runs before the first prompt, so whatever the scene does in its
        // first frames has happened before any command is read.
        EngineDriver.Run(1f);
        Console.WriteLine("ready: show | click NAME | type NAME TEXT | press NAME | press X Y | drag NAME [S] | drag X Y [S] | release | key KEY... | hold [KEY...] | wait S | quit");
        string line;
        // The loop stops when the game asks to quit, when standard input ends, or when Command
        // returns false for quit.
        while (!EngineDriver.QuitRequested && (line = Console.ReadLine()) != null) {
            line = line.Trim();
            // Blank lines and lines starting with # are skipped without an echo, so a command
            // script can hold remarks.
            if (line.Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            // Both snapshots are taken around the whole command, its quarter second of frames
            // included, so the diff shows what the command caused.
            var before = Snapshot();
            // On quit the loop ends before any diff is printed.
            if (!Command(line)) break;
            PrintChanges(before, Snapshot());
        }
        // Printed only when the game itself asked to quit, not after a quit command or the end of
        // input.
        if (EngineDriver.QuitRequested) Console.WriteLine("the game quit");
    }

    // Runs one command and a quarter second of frames after it; false for quit.
    static bool Command(string line)
    {
        // The line was trimmed and is not empty, so words[0] always exists.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Everything after the command word, with its inner spaces kept. click uses it whole as
        // the name, so an object or button label with spaces can be clicked, and type cuts its
        // text out of it.
        var rest = line.Substring(words[0].Length).Trim();
        switch (words[0]) {
            case "quit":
                return false;
            case "show":
                Show();
                return true;
            case "wait":
                // wait runs its frames and returns at once, without the extra quarter second
                // below. A bad or missing S means one second.
                EngineDriver.Run(words.Length > 1 ? Number(words[1]) : 1);
                return true;
            case "click": {
                var go = Named(rest);
                // Named and Covered print their own reason. Returning here skips the frames, so
                // nothing moves on.
                if (go == null || Covered(go)) return true;
                if (!EngineDriver.Click(go)) { Console.WriteLine(rest + " cannot be clicked now"); return true; }
                break;
            }
            case "type": {
                var name = words.Length > 1 ? words[1] : "";
                var go = Named(name);
                if (go == null || Covered(go)) return true;
                var field = go.GetComponent<InputField>();
                if (field == null) { Console.WriteLine(name + " is not an input field"); return true; }
                // The click goes first so the field is the one selected. The text is then set
                // directly rather than typed key by key, and the click's result is not checked.
                EngineDriver.Click(go);
                // The text is what follows the name in rest: for "type EmailField a b", rest is
                // "EmailField a b" and the field gets "a b".
                field.text = rest.Substring(name.Length).Trim();
                break;
            }
            case "press": {
                // Point writes straight into pointer, so the next drag starts from this press.
                if (!Point(words, out pointer, out _, out var named)) return true;
                // Covered only prints a warning here. The press still goes to the point, reaching
                // whatever is on top there.
                if (named != null) Covered(named); // told, but pressed as a player would: on what is on top
                EngineDriver.PointerDown(pointer);
                break;
            }
            case "drag": {
                if (!Point(words, out var target, out var seconds, out _)) return true;
                var from = pointer;
                // The step count is seconds over the engine's frame time, at least one. With a
                // frame time of 0.02 s, "drag 300 200 0.5" moves in 25 steps, each one
                // twenty-fifth of the way and each followed by one frame, and the last lands
                // exactly on the target.
                int frames = Math.Max(1, (int)Math.Round(seconds / EngineDriver.FrameTime));
                for (int i = 1; i <= frames; i++) {
                    EngineDriver.PointerMove(from + (target - from) * ((float)i / frames));
                    EngineDriver.Frame();
                }
                // Saved so a later drag goes on from here.
                pointer = target;
                break;
            }
            case "release":
                EngineDriver.PointerUp();
                break;
            case "key":
            case "hold": {
                var keys = new List<KeyCode>();
                for (int i = 1; i < words.Length; i++) {
                    // Key names are matched to KeyCode ignoring case. One unknown name cancels the
                    // whole command before any key is sent.
                    if (Enum.TryParse(words[i], true, out KeyCode key)) keys.Add(key);
                    else { Console.WriteLine("unknown key: " + words[i]); return true; }
                }
                // key hands the keys to PressKeys, hold to HoldKeys. Both then get the quarter
                // second of frames below.
                if (words[0] == "key") EngineDriver.PressKeys(keys.ToArray());
                else EngineDriver.HoldKeys(keys.ToArray());
                break;
            }
            default:
                Console.WriteLine("unknown command: " + words[0]);
                // An unknown command runs no frames.
                return true;
        }
        // A quarter second of frames after each acting command lets the game answer before the
        // after-snapshot is taken.
        EngineDriver.Run(0.25f);
        return true;
    }

    // "X Y [S]" as a screen point, or "NAME [S]" as that object's screen centre; S is seconds (default 1).
    static bool Point(string[] words, out Vector2 point, out float seconds, out GameObject go)
    {
        // Two numbers after the command win: "press 100 200 0.5" is a point held for 0.5 seconds,
        // while "drag Slider 2" is the object Slider with 2 seconds. A single number, as in "press
        // 100", is looked up as a name. A failed lookup returns false with point at (0, 0).
        point = Vector2.zero;
        seconds = 1;
        go = null;
        if (words.Length > 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var x)
            && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out var y)) {
            point = new Vector2(x, y);
            if (words.Length > 3) seconds = Number(words[3]);
            return true;
        }
        go = Named(words.Length > 1 ? words[1] : "");
        if (go == null) return false;
        // The object's centre in screen pixels. Its seconds, if any, sit one word earlier than in
        // the X Y form.
        point = EngineDriver.ScreenPointOf(go);
        if (words.Length > 2) seconds = Number(words[2]);
        return true;
    }

    static float Number(string s)
    {
        // The invariant culture makes "0.5" parse alike on every machine locale. Unparseable text
        // gives 1, so "wait x" waits one second while "wait 0" waits none.
        return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : 1;
    }

    // The active object with that name, else the active button labelled so (level list entries).
    static GameObject Named(string name)
    {
        // An exact name from EngineDriver.Find wins. Otherwise the first active object with a
        // Button whose label equals the whole name, compared case-sensitively, is taken. With no
        // match it prints a line and returns null, and each caller then ends the command.
        var go = EngineDriver.Find(name);
        if (go != null) return go;
        foreach (var o in EngineDriver.SceneObjects()) {
            if (o.activeInHierarchy && o.GetComponent<Button>() != null && Label(o) == name) return o;
        }
        Console.WriteLine("no active object named " + name);
        return null;
    }

    // A button's or toggle's label: its first child Text.
    static Text LabelText(GameObject go)
    {
        // Inactive children are searched too, but only direct children count.
        // GetComponentsInChildren also returns a Text on the object itself or on grandchildren,
        // and those fail the parent test. The first match in the returned order wins.
        foreach (var t in go.GetComponentsInChildren<Text>(true)) {
            if (t.transform.parent == go.transform) return t;
        }
        return null;
    }

    // True (and says so) when a player's click at the object's centre would miss it: off the screen or under something else.
    static bool Covered(GameObject go)
    {
        // The screen test includes the edges. RaycastAll sorts its hits top-most first, so hits[0]
        // is what a click there would reach. The object still counts as reachable when nothing is
        // hit, or when the hit is the object itself or something under it, such as its own label.
        var point = EngineDriver.ScreenPointOf(go);
        if (point.x < 0 || point.y < 0 || point.x > Screen.width || point.y > Screen.height) {
            Console.WriteLine(go.name + " is off the screen");
            return true;
        }
        var hits = new List<RaycastResult>();
        EventSystem.current.RaycastAll(new PointerEventData(EventSystem.current) { position = point }, hits);
        var top = hits.Count > 0 ? hits[0].gameObject : null;
        if (top == null || top == go || IsParentOf(go.transform, top.transform)) return false;
        Console.WriteLine(go.name + " is covered by " + top.name);
        return true;
    }

    /// <summary>
    /// Null when there is no direct child Text, which Describe uses to leave the label out.
    /// </summary>
    static string Label(GameObject go)
    {
        var label = LabelText(go);
        return label == null ? null : label.text;
    }

    // ----- what the screen shows -----

    static void Show()
    {
        // Prints every described object on the screen, indented two spaces per hierarchy level,
        // then one footer line. The set holds transforms already printed, so a shared parent is
        // printed once however many children follow it.
        var printed = new HashSet<Transform>();
        foreach (var go in OnScreen()) {
            var line = Describe(go);
            if (line == null) continue;
            // the parents not printed yet, as plain names, so each line sits under its parents
            var parents = new List<Transform>();
            // Walks up until a printed ancestor or the root, inserting at the front so the parents
            // come out top-down.
            for (var p = go.transform.parent; p != null && !printed.Contains(p); p = p.parent) parents.Insert(0, p);
            foreach (var p in parents) {
                // A parent line has just its name and pose, since the parent may have nothing to
                // describe itself.
                Console.WriteLine(new string(' ', 2 * Depth(p)) + p.gameObject.name + Posed(p.gameObject));
                printed.Add(p);
            }
            Console.WriteLine(new string(' ', 2 * Depth(go.transform)) + line);
            printed.Add(go.transform);
        }
        // The footer reads the game's frame: an empty level string prints "none", and fidelity is
        // shown to four places.
        var frame = QuantumMoves.Frame.qFrame;
        Console.WriteLine("level: " + (string.IsNullOrEmpty(frame.levelString) ? "none" : frame.levelString)
            + "  fidelity: " + frame.fidelity().ToString("0.0000", CultureInfo.InvariantCulture) + "  timer: " + QuantumMoves.InGameGUI.timerText.text);
    }

    // The objects on the screen, in hierarchy order: visible and not behind a later opaque full-screen image.
    static List<GameObject> OnScreen()
    {
        // Walks the scene objects from the last back to the first, inserting at the front so the
        // result keeps the original order. The first covering image met from the end becomes
        // cover. Every object before it is then kept only if it is an ancestor of that image, so
        // the image's parents still print.
        var all = EngineDriver.SceneObjects();
        var shown = new List<GameObject>();
        Transform cover = null;
        for (int i = all.Count - 1; i >= 0; i--) {
            var go = all[i];
            if (!Visible(go) || (cover != null && !IsParentOf(go.transform, cover))) continue;
            shown.Insert(0, go);
            if (cover == null && Covers(go)) cover = go.transform;
        }
        return shown;
    }

    /// <summary>
    /// True when parent is any ancestor of t, not only its direct parent. False when both are the
    /// same transform.
    /// </summary>
    static bool IsParentOf(Transform parent, Transform t)
    {
        for (var p = t.parent; p != null; p = p.parent) {
            if (p == parent) return true;
        }
        return false;
    }

    // An opaque image over the whole screen.
    static bool Covers(GameObject go)
    {
        // Only an enabled Image with alpha of at least 0.99 can cover, and only if no CanvasGroup
        // on it or above it fades it below that. Its pixel size is sizeDelta times lossyScale
        // times pixels per world unit, which is Screen.height over twice the camera's orthographic
        // size. Example: a 1280 by 720 canvas scaled by 10/720 under a camera of size 5 on a 720
        // pixel high screen gives 72 pixels per unit. That is 1280 × 10/720 × 72 = 1280 pixels
        // wide, reaching both edges within the half-pixel allowance.
        var image = go.GetComponent<Image>();
        if (image == null || !image.enabled || image.color.a < 0.99f) return false;
        for (var t = go.transform; t != null; t = t.parent) {
            var group = t.GetComponent<CanvasGroup>();
            if (group != null && group.alpha < 0.99f) return false;
        }
        var rect = (RectTransform)go.transform;
        var camera = Camera.main;
        float pixels = Screen.height / (2 * camera.orthographicSize);
        Vector2 centre = EngineDriver.ScreenPointOf(go);
        float halfWidth = rect.sizeDelta.x * Math.Abs(rect.lossyScale.x) * pixels / 2, halfHeight = rect.sizeDelta.y * Math.Abs(rect.lossyScale.y) * pixels / 2;
        return centre.x - halfWidth <= 0.5f && centre.x + halfWidth >= Screen.width - 0.5f
            && centre.y - halfHeight <= 0.5f && centre.y + halfHeight >= Screen.height - 0.5f;
    }

    /// <summary>
    /// The count of ancestors, 0 for a root. Show indents by twice this.
    /// </summary>
    static int Depth(Transform t)
    {
        int depth = 0;
        for (var p = t.parent; p != null; p = p.parent) depth++;
        return depth;
    }

    // One line for an object on the screen holding a text, button, input field, toggle or coloured image; else null.
    static string Describe(GameObject go)
    {
        // A button's or toggle's own label Text gives null, because its text appears on the
        // button's line. An object with a text, field, button, toggle or selection returns its
        // name, those parts and its pose, without a position. Otherwise a visible Image or
        // SVGImage adds its colour and " at X,Y", and a bare object is described only when it has
        // a pose.
        var text = go.GetComponent<Text>();
        var parent = go.transform.parent;
        if (text != null && parent != null && (parent.GetComponent<Button>() != null || parent.GetComponent<Toggle>() != null)
            && LabelText(parent.gameObject) == text) return null; // told on the button's line
        var field = go.GetComponent<InputField>();
        var button = go.GetComponent<Button>();
        var toggle = go.GetComponent<Toggle>();
        // A missing label adds nothing at all rather than empty quotes.
        var label = Label(go) != null ? " " + Quote(Label(go)) : "";
        var line = go.name;
        if (text != null) line += " " + Quote(text.text);
        if (field != null) line += " field " + Quote(field.text);
        if (button != null) line += label + (button.interactable ? " [button]" : " [button, not interactable]");
        if (toggle != null) line += label + (toggle.isOn ? " [on]" : " [off]");
        if (EventSystem.current.currentSelectedGameObject == go) line += " [selected]";
        var posed = Posed(go);
        // Any part added after the name means the object is described without a position.
        if (line != go.name) return line + posed;
        // an image tells where it is on the screen, for press and drag X Y
        var point = EngineDriver.ScreenPointOf(go);
        // Whole-pixel coordinates. Unplaced strips exactly this suffix, so a moved image is not
        // reported as changed.
        var at = string.Format(CultureInfo.InvariantCulture, " at {0:0},{1:0}", point.x, point.y);
        var image = go.GetComponent<Image>();
        var svg = go.GetComponent<SVGImage>();
        // An Image must be enabled and not fully transparent. An SVGImage is judged by its alpha
        // alone.
        if (image != null && image.enabled && image.color.a > 0) return line + " image " + ColorName(image.color) + posed + at;
        if (svg != null && svg.color.a > 0) return line + " image " + ColorName(svg.color) + posed + at;
        return posed == "" ? null : line + posed;
    }

    // The object's scale when not 1, its rotation when not zero, and the values and triggers set on its Animator.
    static string Posed(GameObject go)
    {
        // Only the x of localScale is checked, printed to two places. The rotation is the world
        // rotation as euler angles, each from 0 up to 360, in whole degrees. Animator values
        // follow in the order ints, then floats to two places, then triggers by name.
        var c = CultureInfo.InvariantCulture;
        var s = "";
        var scale = go.transform.localScale.x;
        if (scale != 1) s += " scale " + scale.ToString("0.00", c);
        var euler = go.transform.rotation.eulerAngles;
        if (euler.x != 0 || euler.y != 0 || euler.z != 0) s += string.Format(c, " rotation {0:0},{1:0},{2:0}", euler.x, euler.y, euler.z);
        var animator = go.GetComponent<Animator>();
        if (animator == null) return s;
        var set = new List<string>();
        foreach (var pair in animator.ints) set.Add(pair.Key + "=" + pair.Value);
        foreach (var pair in animator.floats) set.Add(pair.Key + "=" + pair.Value.ToString("0.00", c));
        set.AddRange(animator.triggers);
        return set.Count == 0 ? s : s + " animator " + string.Join(" ", set);
    }

    // Active, not scaled to nothing, not faded out, and its centre on the screen.
    static bool Visible(GameObject go)
    {
        // A zero x or y scale on the object or any ancestor hides it, as does a CanvasGroup alpha
        // of 0 or less there. Only the centre point is tested against the screen, edges included,
        // so an object half off the screen still counts.
        if (!go.activeInHierarchy) return false;
        for (var t = go.transform; t != null; t = t.parent) {
            if (t.localScale.x == 0 || t.localScale.y == 0) return false;
            var group = t.GetComponent<CanvasGroup>();
            if (group != null && group.alpha <= 0) return false;
        }
        var p = EngineDriver.ScreenPointOf(go);
        return p.x >= 0 && p.y >= 0 && p.x <= Screen.width && p.y <= Screen.height;
    }

    static string Quote(string s)
    {
        // Null prints as empty quotes and newlines as \n, keeping each description on one line.
        // Text over 90 characters keeps 87 plus "...", so a 100-character text becomes 90
        // characters inside the quotes.
        s = (s ?? "").Replace("\n", "\\n");
        return "\"" + (s.Length > 90 ? s.Substring(0, 87) + "..." : s) + "\"";
    }

    static string ColorName(Color c)
    {
        // The comparisons are exact: only pure opaque white and black get names. Everything else
        // prints as rgba with up to two decimals.
        if (c.r == 1 && c.g == 1 && c.b == 1 && c.a == 1) return "white";
        if (c.r == 0 && c.g == 0 && c.b == 0 && c.a == 1) return "black";
        return string.Format(CultureInfo.InvariantCulture, "rgba({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", c.r, c.g, c.b, c.a);
    }

    // ----- what a command changed -----

    static string Unplaced(string line)
    {
        // Removes a trailing " at X,Y" with integer coordinates, the form Describe writes for
        // images, so PrintChanges ignores moves.
        return Regex.Replace(line, @" at -?\d+,-?\d+$", "");
    }

    /// <summary>
    /// Maps each object OnScreen returns to its Describe line. Objects with nothing to describe are
    /// left out, so they never show as added or gone.
    /// </summary>
    static Dictionary<GameObject, string> Snapshot()
    {
        var seen = new Dictionary<GameObject, string>();
        foreach (var go in OnScreen()) {
            var line = Describe(go);
            if (line != null) seen[go] = line;
        }
        return seen;
    }

    static void PrintChanges(Dictionary<GameObject, string> before, Dictionary<GameObject, string> after)
    {
        var lines = new List<string>();
        foreach (var pair in after) {
            // A new key prints "+". A key whose description changed in more than its position
            // prints "~".
            if (!before.TryGetValue(pair.Key, out var old)) lines.Add("+ " + pair.Value);
            else if (Unplaced(old) != Unplaced(pair.Value)) lines.Add("~ " + pair.Value); // a move alone is not told
        }
        // With 15 such lines, the first 12 print, followed by "... and 3 more".
        if (lines.Count > MaxLines) {
            int more = lines.Count - MaxLines;
            lines.RemoveRange(MaxLines, more);
            lines.Add("  ... and " + more + " more (show lists the screen)");
        }
        // what went away is told by its highest parent left with nothing on the screen
        var kept = new HashSet<Transform>();
        foreach (var go in after.Keys) {
            // Every object still described, plus all its ancestors.
            for (var t = go.transform; t != null; t = t.parent) kept.Add(t);
        }
        var gone = new List<Transform>();
        foreach (var go in before.Keys) {
            if (after.ContainsKey(go)) continue;
            var top = go.transform;
            while (!(top.parent is null) && !kept.Contains(top.parent)) top = top.parent;
            // Several vanished objects under one top give a single line.
            if (!gone.Contains(top)) gone.Add(top);
        }
        foreach (var line in lines) Console.WriteLine(line);
        // Gone lines print after the others and are not capped by MaxLines.
        foreach (var t in gone) Console.WriteLine("- " + t.gameObject.name);
    }
}
