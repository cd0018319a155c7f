// The example host: does Unity's part for the game. It builds the scenes (Scenes.cs), then reads
// one command a line from standard input, turns it into button calls, keys, clicks and frames, and
// prints what the screen shows after each command, until the input ends or the game quits.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Builds the scenes and prints the opening screen before reading any command, so the output
    /// starts with the state left after the first scene's first frame.
    /// </summary>
    public static void Main()
    {
        Scenes.Start();
        Console.WriteLine(Screen());
        string line;
        // The loop ends when a script has called Application.Quit, which sets Engine.Quitting, or
        // when ReadLine returns null at the end of input.
        while (!Engine.Quitting && (line = Console.ReadLine()) != null)
        {
            // Blank lines are skipped entirely: they are not echoed and no screen is printed for
            // them.
            if (line.Trim() == "")
                continue;
            // The command is echoed with "> " so that each printed screen follows the command that
            // produced it.
            Console.WriteLine("> " + line);
            // Only ArgumentException is caught. Do and its helpers use it for bad commands, so a
            // bad command is reported with "? " and the current screen is still printed.
            try
            {
                Do(line);
            }
            catch (ArgumentException e)
            {
                Console.WriteLine("? " + e.Message);
            }
            Console.WriteLine(Screen());
        }
    }

    /// <summary>Carries out one command: button METHOD [ARG], hover [NAME], click NAME,
    /// key KEY [SECONDS] or wait SECONDS.</summary>
    public static void Do(string line)
    {
        // The line is split into at most three parts, so the last part keeps its spaces. For
        // example, "button Say hello there" gives ["button", "Say", "hello there"].
        string[] words = line.Trim().Split(new[] { ' ' }, 3);
        string arg = words.Length > 1 ? words[1] : null;
        string rest = words.Length > 2 ? words[2] : null;
        // The scene name is remembered so that a scene load during the command can be detected.
        string scene = Application.loadedLevelName;
        switch (words[0])
        {
            case "button":
                Button(arg, rest);
                // One frame is run after the call, so Update and any due timers react to it before
                // the screen is printed.
                Engine.Step();
                break;
            case "hover":
                // A bare "hover" moves the pointer off every object. Otherwise Substring(6) takes
                // everything after "hover ", so names with spaces, such as "Main Camera", still
                // work.
                Input.PointAt(arg == null ? null : Find(line.Trim().Substring(6)));
                Engine.Step();
                break;
            case "click":
                // The button is down for exactly one Step. During that frame Engine.MouseMessages
                // sees GetMouseButtonDown and sends OnMouseDown to the pointed object. The release
                // afterwards means the next frame sees no held button.
                Input.PointAt(Find(line.Trim().Substring(6)));
                Input.SetMouseButton(0, true);
                Engine.Step();
                Input.SetMouseButton(0, false);
                break;
            case "key":
                KeyCode key;
                // The key name is matched case-insensitively, so "key space" works.
                if (!Enum.TryParse(arg, true, out key))
                    throw new ArgumentException("no key " + arg);
                Input.SetKey(key, true);
                // Without a duration the key is held for one frame. With one, Engine.Run steps
                // round(seconds / 0.025) frames; for example, "key W 1" holds W for 40 frames.
                // GetKeyDown is true only in the first of those frames.
                if (rest == null)
                    Engine.Step();
                else
                    Engine.Run(Seconds(rest));
                Input.SetKey(key, false);
                break;
            case "wait":
                // For example, "wait 0.5" runs 20 frames.
                Engine.Run(Seconds(arg));
                break;
            default:
                throw new ArgumentException("unknown command " + words[0]);
        }
        // Engine.Step loads a requested scene only at its end, after Awake but before any Start.
        // The extra frame runs Start for the new scene's scripts before the screen is printed.
        if (Application.loadedLevelName != scene)
            Engine.Step();
    }

    static float Seconds(string text)
    {
        float seconds;
        // The invariant culture makes "0.5" parse the same in every locale. A failure becomes an
        // ArgumentException, which Main prints with "? ".
        if (!float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
            throw new ArgumentException("not a number of seconds: " + text);
        return seconds;
    }

    static GameObject Find(string name)
    {
        // A missing object becomes an ArgumentException, so Main reports it instead of passing
        // null on to PointAt or to a method.
        GameObject go = GameObject.Find(name);
        if (go == null)
            throw new ArgumentException("nothing named " + name + " is shown");
        return go;
    }

    /// <summary>What a UI button does: calls the public method on the first active script that has it.</summary>
    static void Button(string method, string arg)
    {
        // Every MonoBehaviour is searched in the order FindObjectsOfType returns them, and only
        // the first script with a matching method is called.
        foreach (MonoBehaviour script in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
        {
            // A method matches by name and by parameter count: none when the command has no
            // argument, exactly one when it does. GetMethods returns public methods only,
            // inherited ones included.
            var target = script.GetType().GetMethods().FirstOrDefault(m => m.Name == method && m.GetParameters().Length == (arg == null ? 0 : 1));
            if (target == null)
                continue;
            object[] args = null;
            if (arg != null)
            {
                Type type = target.GetParameters()[0].ParameterType;
                // A GameObject parameter is resolved by object name through Find. Any other type
                // is converted from text with the invariant culture; for example, "button
                // SetVolume 0.5" passes 0.5f to a float parameter.
                args = new[] { type == typeof(GameObject) ? Find(arg) : Convert.ChangeType(arg, type, CultureInfo.InvariantCulture) };
            }
            try
            {
                // An exception thrown inside the called method is written to standard error, as
                // Engine.Call does, and the command still counts as done.
                target.Invoke(script, args);
            }
            catch (System.Reflection.TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
            return;
        }
        throw new ArgumentException("no script shown has " + method);
    }

    /// <summary>What the screen shows, a line a thing.</summary>
    public static string Screen()
    {
        var s = new StringBuilder();
        // Engine.Active yields parents before children and skips inactive objects together with
        // their subtrees, so everything below is limited to what is active.
        var shown = Engine.Active().ToList();
        var parts = shown.SelectMany(go => go.GetComponents<Component>()).ToList();
        // The panels line lists visible objects whose name contains "Panel", plus
        // HareketBilgileri.
        s.AppendLine("scene " + Application.loadedLevelName + "; panels: " + string.Join(", ", shown.Where(go => (go.name.Contains("Panel") || go.name == "HareketBilgileri") && Visible(go.transform)).Select(go => go.name)));
        foreach (Text text in parts.OfType<Text>().Where(Visible))
            s.AppendLine(string.Format("text {0}: \"{1}\" colour {2}", text.gameObject.name, text.text, text.color));
        foreach (Image image in parts.OfType<Image>().Where(Visible))
            s.AppendLine(string.Format("image {0}: {1} colour {2}", image.gameObject.name, Name(image.overrideSprite ?? image.sprite), image.color));
        GameObject popup = GameObject.Find("MessagePanel");
        if (popup != null)
            s.AppendLine(string.Format("popup: \"{0}\" on {1}", popup.transform.GetChild(0).GetComponent<Text>().text, popup.GetComponent<Image>().color));
        // Quest lines are printed only while the quest's Canvas is enabled.
        foreach (CanvasController quest in parts.OfType<CanvasController>().Where(q => q.GetComponent<Canvas>().enabled))
            s.AppendLine(string.Format("quest: {0} | {1} | timer {2}", quest.Title, quest.Text, quest.time));
        foreach (TableBar bar in parts.OfType<TableBar>())
            s.AppendLine(string.Format("{0}: {1:0.0} points, bar {2:0.0000}", bar.Table.name, bar.Table.GetComponent<Table>().Point, bar.transform.GetChild(0).localScale.x));
        foreach (Renderer renderer in parts.OfType<Renderer>())
            s.AppendLine(string.Format("{0}: colour {1}", Path(renderer.transform), renderer.material.color));
        foreach (Player player in parts.OfType<Player>())
        {
            Animator animator = player.GetComponent<Animator>();
            s.AppendLine(string.Format("player at {0} heading {1:0} Run {2} Busy {3} IdleAnimTime {4:0.00} speed {5}", player.transform.position,
                player.transform.eulerAngles.y, animator.GetBool("Run"), animator.GetBool("Busy"), animator.GetFloat("IdleAnimTime"), animator.speed));
        }
        foreach (AIAnimator character in parts.OfType<AIAnimator>())
            s.AppendLine(string.Format("{0}: AnimNum {1} speed {2}", character.gameObject.name, character.GetComponent<Animator>().GetFloat("AnimNum"), character.GetComponent<Animator>().speed));
        foreach (YolBulucu walker in parts.OfType<YolBulucu>())
            s.AppendLine(string.Format("{0} at {1} waypoint {2}", walker.gameObject.name, walker.transform.position, walker.currentPathIndex));
        // Engine.Instantiate appends "(Clone)" to copies, so this lists instantiated objects.
        foreach (GameObject copy in shown.Where(go => go.name.EndsWith("(Clone)")))
            s.AppendLine(string.Format("{0} at {1} scale {2}", copy.name, copy.transform.position, copy.transform.localScale.x));
        if (Camera.main != null)
            s.AppendLine("camera at " + Camera.main.transform.position + " angles " + Camera.main.transform.eulerAngles);
        s.AppendLine("cursor " + Name(Cursor.current));
        foreach (AudioSource sound in parts.OfType<AudioSource>().Where(a => a.isPlaying))
            s.AppendLine(string.Format("sound {0} at volume {1}", sound.clip.name, sound.volume));
        return s.ToString();
    }

    /// <summary>Enabled, and on no canvas that is turned off.</summary>
    static bool Visible(Component ui)
    {
        // The walk goes from the component up to the root, and any disabled Canvas on the way
        // hides it.
        for (Transform t = ui.transform; t != null; t = t.parent)
            if (t.GetComponent<Canvas>() != null && !t.GetComponent<Canvas>().enabled)
                return false;
        // Components that are not Behaviours, such as Transform, have no enabled flag and count as
        // enabled.
        return !(ui is Behaviour) || ((Behaviour)ui).enabled;
    }

    static string Name(UnityEngine.Object asset) { return asset == null ? "none" : asset.name; }

    /// <summary>
    /// Builds the path recursively. For example, BarFill under Bar1 under HUD gives
    /// "HUD/Bar1/BarFill".
    /// </summary>
    static string Path(Transform t) { return t.parent == null ? t.gameObject.name : Path(t.parent) + "/" + t.gameObject.name; }
}
