// The start: registers the game's scenes, loads the first one and runs one command a line
// from standard input, doing the engine's part (see README.md).
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Reads one command a line until standard input ends, when ReadLine returns null; only then
    /// does the engine quit, so a piped script runs in full first.
    /// </summary>
    public static void Main(string[] args)
    {
        // Register keeps a flag, so a second call adds no scene twice.
        Scenes.Register();
        // With no argument the game starts at "Intro"; a first argument such as "Main" starts at
        // that scene instead.
        Engine.Start(args.Length > 0 ? args[0] : "Intro");
        string line;
        while ((line = Console.ReadLine()) != null)
            Run(line);
        Engine.Quit();
    }

    /// <summary>Runs one command; what it changes, the engine prints.</summary>
    public static void Run(string line)
    {
        // At most three words are kept, so the third holds the rest of the line with its spaces:
        // "type BoardInput what we are" gives "type", "BoardInput" and "what we are".
        string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        // A blank line yields no words, so command is "" and the switch reports an unknown
        // command.
        string command = words.Length > 0 ? words[0] : "";
        string name = words.Length > 1 ? words[1] : null;
        // A bare "click" passes null to Engine.Click; "click X" goes through the name lookup
        // below.
        if (command == "click" && name == null)
        {
            Engine.Click(null);
            return;
        }
        // "wait" with no number or an unreadable one, such as "wait 0,5", falls through to the
        // unknown-command error.
        if (command == "wait" && Number(name, out float seconds))
        {
            Engine.Wait(seconds);
            return;
        }
        // Both coordinates must parse: "move 3 4" walks the player to (3, 4, 0), while "move 3" or
        // "move 3 4 5" is reported as unknown, since the third word "4 5" does not parse.
        if (command == "move" && words.Length == 3 && Number(name, out float x) && Number(words[2], out float y))
        {
            Walk(new Vector3(x, y, 0));
            return;
        }
        // Checked before the scene lookup, since the name refers to an item in the bag, not to an
        // object of the scene.
        if (command == "use" && name != null)
        {
            Use(name);
            return;
        }
        GameObject target = name == null ? null : Engine.Find(name);
        // Only these four commands need an object; any other command with a name, such as "jump
        // X", reaches the default error instead.
        if (name != null && target == null && (command == "click" || command == "type" || command == "touch" || command == "leave"))
        {
            Console.WriteLine("Error: nothing named " + name + " is here");
            return;
        }
        switch (command)
        {
            case "click":
                Engine.Click(target);
                break;
            case "type":
                Type(target, words.Length == 3 ? words[2] : "");
                break;
            case "touch":
            case "leave":
                // The object named "Player" collides with the target; touch passes true and leave
                // passes false.
                if (Engine.Find("Player") == null)
                    Console.WriteLine("Error: no player here");
                else
                    Engine.Collide(Engine.Find("Player"), target, command == "touch");
                break;
            default:
                Console.WriteLine("Error: unknown command '" + line.Trim() + "' (click, use, type, touch, leave, move, wait)");
                break;
        }
    }

    /// <summary>
    /// The invariant culture keeps '.' as the decimal mark whatever the machine's locale.
    /// </summary>
    static bool Number(string word, out float value) => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

    static void Use(string item)
    {
        Player player = UnityEngine.Object.FindObjectOfType<Player>();
        CloseupInventory inventory = UnityEngine.Object.FindObjectOfType<CloseupInventory>();
        // The slot index is the item's place in the bag, matched by its objectName text or by its
        // GameObject name; it is -1 when there is no player or no match.
        int slot = player == null ? -1 : player.bag.Belongings.FindIndex(i => i.objectName.ToString() == item || i.name == item);
        // A bag can outgrow the slots: with the eight slots Scenes builds, a ninth item at index 8
        // is reported as not in a slot.
        if (slot < 0 || inventory == null || slot >= inventory.slots.Length)
            Console.WriteLine("Error: " + item + " is not in a close-up inventory slot");
        else
            Engine.Click(inventory.slots[slot].gameObject);
    }

    static void Type(GameObject target, string text)
    {
        UnityEngine.UI.InputField field = target.GetComponent<UnityEngine.UI.InputField>();
        if (field == null || !field.interactable)
        {
            Console.WriteLine("Error: " + target.name + " takes no typing now");
            return;
        }
        field.text = text;
        // The end-edit listeners get the text directly, as if the user had finished typing, and
        // one frame then lets their effects run.
        field.onEndEdit.Invoke(text);
        Engine.Frame();
    }

    /// <summary>The player walks there at five units a second, then stands for a frame.</summary>
    static void Walk(Vector3 to)
    {
        GameObject player = Engine.Find("Player");
        if (player == null)
        {
            Console.WriteLine("Error: no player here");
            return;
        }
        // At a FrameTime of 0.02 seconds the player moves 5 × 0.02 = 0.1 units a frame.
        float step = 5f * Engine.FrameTime;
        while (player.transform.position != to)
        {
            Vector3 way = to - player.transform.position;
            // Longer moves are cut to step length, and the last one covers only what remains: from
            // x 0 to 0.25 the player stands at 0.1, then 0.2, then exactly 0.25, after three
            // frames.
            if (way.magnitude > step)
            {
                way.Normalize();
                way = way * step;
            }
            Engine.Place(player.transform, player.transform.position + way);
            Engine.Frame();
        }
        Engine.Frame();
        Engine.Frame();
        Console.WriteLine("Player: at " + to);
    }
}
