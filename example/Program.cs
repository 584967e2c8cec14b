/*
 * Starts at the main menu, then runs each non-blank line of standard input as one command made of
 * one or more engine frames through Host, and prints what those frames wrote to the console. Run
 * wraps every step, the first load included, so output is captured and collapsed and a failing
 * command is reported while the loop goes on. Commands that name objects go through Host.Find, and
 * all timing comes from Host.step.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the engine's part: loads the main menu, then runs frames for the commands typed on
/// standard input, one a line, and prints what the frames logged. "android" runs it as the
/// Android player.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // The match is on a whole argument, so "--android" does not switch the platform.
        if (args.Contains("android"))
            Application.platform = RuntimePlatform.Android;
        Scenes.Register();
        // Host.Load builds the menu at once, then one frame runs its Awake, Start and Update
        // calls.
        Run(() => { Host.Load(1); Host.Frame(Host.step); });
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length > 0)
                Run(() => Command(words));
        }
    }

    static void Command(string[] words)
    {
        // A missing word or unparsable number throws here, and Run catches it and prints "bad
        // command"; invariant culture means "0.5", not "0,5".
        Func<int, float> number = i => float.Parse(words[i], CultureInfo.InvariantCulture);
        KeyCode key;
        // This lookup runs for every command, even those that take numbers; Host.Find prefers an
        // active object of that name and falls back to an inactive one.
        var target = Host.Find(string.Join(" ", words.Skip(1)));
        switch (words[0])
        {
            case "load":
                // The cast truncates, so "load 3.9" loads level 3; the load itself is carried out
                // at the end of the frame run next.
                Application.LoadLevel((int)number(1));
                Host.Frame(Host.step);
                break;
            case "click":
                // An inactive object found by the fallback is refused, since the click ray skips
                // inactive objects.
                if (target && target.activeInHierarchy)
                    Host.Click(target);
                else
                    Console.WriteLine("no active object named " + string.Join(" ", words.Skip(1)));
                break;
            case "key":
                // Enum.TryParse is case-sensitive and also accepts a number; the callback runs
                // after the frame with the key down and before the release frame, so it sees the
                // key held.
                if (Enum.TryParse(words[1], out key))
                    Host.Press(key, () => Console.WriteLine("Utils.isBackKeyPressed: " + new Utils().isBackKeyPressed()));
                else
                    Console.WriteLine("no key named " + words[1]);
                break;
            case "axis":
                // The value stays set for every later frame until another axis command changes it.
                Host.axes[words[1]] = number(2);
                break;
            case "wait":
                // Host.Wait rounds seconds/step to whole frames: with step 0.02, "wait 1" runs 50
                // frames, while "wait 0.01" rounds 0.5 to none.
                Host.Wait(number(1));
                break;
            case "brake":
                // Only the level scenes put a VehicleController on the main camera.
                Camera.main.GetComponent<VehicleController>().ApplyBreaks(true);
                break;
            case "screen":
                Screen.width = (int)number(1);
                Screen.height = (int)number(2);
                break;
            case "layout":
                Console.WriteLine("getX " + Utils.getX(number(1)) + ", percX " + Utils.percX(number(1)) +
                    ", getY " + Utils.getY(number(2)) + ", percY " + Utils.percY(number(2)));
                break;
            case "show":
                if (target)
                    Show(target);
                else
                    Console.WriteLine("no object named " + string.Join(" ", words.Skip(1)));
                break;
            default:
                Console.WriteLine("unknown command " + words[0]);
                break;
        }
    }

    static void Show(GameObject o)
    {
        var line = o.name + (o.activeInHierarchy ? " active" : " inactive") + " at " + o.transform.position + " turned " + o.transform.rotation;
        var text = o.GetComponent<TextMesh>();
        var look = o.GetComponent<Renderer>();
        if (text)
            line += " text \"" + text.text + "\"";
        // Tested before the plain Renderer case because SpriteRenderer derives from Renderer.
        if (look is SpriteRenderer)
            line += " sprite " + ((SpriteRenderer)look).sprite.name;
        else if (look)
            line += " material " + look.materials[0].color;
        // A level's dumper, for example, lists CarController and Rotation here until they are
        // enabled.
        var disabled = o.GetComponents<Behaviour>().Where(b => !b.enabled).Select(b => b.GetType().Name).ToArray();
        if (disabled.Length > 0)
            line += " disabled: " + string.Join(", ", disabled);
        Console.WriteLine(line);
    }

    /// <summary>Prints what the action logged, identical lines once with their count, as the
    /// engine's console collapses them.</summary>
    static void Run(Action action)
    {
        var log = new StringWriter();
        // Kept so the finally can restore it even when the action throws.
        var output = Console.Out;
        Console.SetOut(log);
        try
        {
            action();
        }
        catch (Exception e)
        {
            // This still runs inside the redirect, so the message joins the captured lines.
            Console.WriteLine("bad command: " + e.Message);
        }
        finally
        {
            Console.SetOut(output);
        }
        // GroupBy merges equal lines even when they are not adjacent, and keeps first-appearance
        // order: "a", "b", "a" prints "a  (x2)" then "b". Trimming '\r' lets CRLF and LF output
        // group together.
        foreach (var lines in log.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).GroupBy(l => l.TrimEnd('\r')))
            Console.WriteLine(lines.Count() > 1 ? lines.Key + "  (x" + lines.Count() + ")" : lines.Key);
    }
}
