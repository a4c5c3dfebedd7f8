// The host's part, which the engine plays with a scene: builds the room, wires the scripts' fields
// and plays frames from the commands typed on standard input, one a line.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// Set only by Build. The go and show commands dereference it, so Command before Build throws.
    /// </summary>
    static Player player;

    public static void Main()
    {
        // Command needs the player and the room's objects, so the room is built before any input
        // is read.
        Build();
        // The loop ends when ReadLine returns null, at the end of input.
        for (string line = Console.ReadLine(); line != null; line = Console.ReadLine())
        {
            Command(line);
        }
    }

    public static void Command(string line)
    {
        // Runs of spaces count as one separator. A blank line gives no words, so the command is
        // the empty string and ends in the unknown-command branch.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : "";
        if (command == "go" && words.Length == 2)
        {
            // Destroyed objects are removed from Room.objects, so a name that is gone prints "no
            // object named" rather than moving the player. Hidden objects are still found.
            GameObject target = GameObject.Find(words[1]);
            if (target == null)
            {
                Console.WriteLine("no object named " + words[1]);
                return;
            }
            Vector3 at = target.transform.position;
            // Puts the player one unit toward -z from the target. For the drawer at (0, 1, 0) the
            // player goes to (0, 1, -1). On z the offset is 1, below (0.5 + 2.5) / 2 = 1.5, so the
            // player overlaps a 2.5 trigger.
            player.transform.position = new Vector3(at.x, at.y, at.z - 1);
            // A zero rotation gives a forward of (0, 0, 1), so the camera faces the target from
            // the -z side.
            player.transform.eulerAngles = new Vector3(0, 0, 0);
        }
        else if (command == "jump" && words.Length == 1)
        {
            // The press frame's Update hands a press to the next frame's physics step.
            Room.Frame("Jump");
            Room.Frame();
        }
        else if (command == "wait" && words.Length == 2 && int.TryParse(words[1], out int frames))
        {
            // A count of zero or less plays no frame. A non-number fails TryParse and falls
            // through to unknown command.
            for (int i = 0; i < frames; i++)
            {
                Room.Frame();
            }
        }
        else if (command == "show" && words.Length == 1)
        {
            // Objects print in creation order. Destroyed objects are absent, and hidden ones print
            // as "hidden".
            foreach (GameObject obj in Room.objects)
            {
                Console.WriteLine(string.Join(" ", obj.name, obj.tag, obj.activeSelf ? "active" : "hidden", obj.transform.position, obj.transform.localScale, obj.transform.eulerAngles.z.ToString("F2", System.Globalization.CultureInfo.InvariantCulture)));
            }
            Console.WriteLine($"bspoon={player.bspoon} bkey={player.bkey} num1={player.num1} num2={player.num2} num3={player.num3}");
        }
        else
        {
            Console.WriteLine("unknown command: " + line);
        }
    }

    /// <summary>
    /// Each group of objects stands 10 units along x from the next; things to take or touch are
    /// triggers large enough that a player one unit in front of them stands inside.
    /// </summary>
    public static void Build()
    {
        // Clearing the list lets tests call Build again. Objects from the earlier build stay
        // undestroyed but are out of the room, so Find, frames and colliders no longer see them.
        Room.objects.Clear();
        GameObject body = Place("player", "Untagged", 0, 1, -10, 0.5f, false);
        // Constructing a Camera makes it Camera.main, replacing any camera from an earlier build.
        body.AddComponent<Camera>();
        player = body.AddComponent<Player>();
        player.m_AudioSource = body.AddComponent<AudioSource>();
        player.m_TakeSound = Clip("TakeSound");
        player.m_MissSound = Clip("MissSound");
        player.m_EggOpen = Clip("EggOpen");
        player.m_Drawer = Clip("Drawer");
        player.m_LockOpen = Clip("LockOpen");
        player.m_CageDoor = Clip("CageDoor");
        player.m_NumDrop = Clip("NumDrop");

        Drawer drawer = Place("drawer", "Drawer", 0, 1, 0, 0.5f, false).AddComponent<Drawer>();
        Place("drawer2", "Drawer", 4, 1, 0, 2.5f, true);
        // A single hidden key object is shared by the drawer's and the player's Key fields.
        drawer.Key = player.Key = Hidden(Place("key", "key", 8, 1, 0, 2.5f, true));

        LockedDrawer lockedDrawer = Place("lockedDrawer", "Untagged", 10, 1, 0, 1, false).AddComponent<LockedDrawer>();
        lockedDrawer.m_Drawer = Clip("Drawer");
        lockedDrawer.m_Btn = Clip("Btn");
        Place("btnRed", "btnRed", 9, 2, 0, 0.2f, false);
        Place("btnGreen", "btnGreen", 10, 2, 0, 0.2f, false);
        Place("btnBlue", "btnBlue", 11, 2, 0, 0.2f, false);
        lockedDrawer.Spoon = Hidden(Place("spoon", "spoon", 14, 1, 0, 2.5f, true));

        Place("egg", "egg", 20, 1, 0, 2.5f, true);
        player.Num1 = Hidden(Place("num1", "num1", 24, 1, 0, 2.5f, true));

        Place("cage", "cage", 30, 1, 0, 2.5f, true);
        player.CageDoor = Place("cageDoor", "Untagged", 32, 1, 0, 0.5f, false);
        player.Butterfly = Place("butterfly", "Untagged", 32, 2, 0, 0.2f, false);
        // A null collider argument gives these objects no collider at all.
        player.Wings = Hidden(Place("wings", "Untagged", 34, 1, 0, 0.5f, null));
        player.numCod = Hidden(Place("numCod", "Untagged", 34, 2, 0, 0.5f, null));

        Place("face", "face", 40, 1, 0, 2.5f, true);
        player.Num2 = Hidden(Place("num2", "num2", 44, 1, 0, 2.5f, true));

        Windmil windmil = Place("windmill", "Untagged", 51, 5, 5, 1, null).AddComponent<Windmil>();
        windmil.m_Btn = Clip("Btn");
        windmil.m_Door = Clip("Door");
        // Lays the nine buttons out as a 3 by 3 pad: i % 3 picks the column and i / 3 the row. For
        // i = 7, btn8 lands at x 51, y 3.
        for (int i = 0; i < 9; i++)
        {
            Place("btn" + (i + 1), "btn" + (i + 1), 50 + i % 3, 1 + i / 3, 0, 0.2f, false);
        }
        windmil.Door = Place("door", "Untagged", 56, 1, 0, 1, null);
        windmil.wings = Place("windmillWings", "Untagged", 51, 5, 4, 1, null).transform;
        // Unlike num1 and num2, num3 is not hidden here, and it is shared by the windmill and the
        // player.
        windmil.Num3 = player.Num3 = Place("num3", "num3", 58, 1, 0, 2.5f, true);
    }

    /// <summary>
    /// A cube of the given size; collider: false for a solid one, true for a trigger, null for none.
    /// </summary>
    static GameObject Place(string name, string tag, float x, float y, float z, float size, bool? collider)
    {
        GameObject obj = new GameObject(name);
        obj.tag = tag;
        obj.transform.position = new Vector3(x, y, z);
        obj.transform.localScale = new Vector3(size, size, size);
        if (collider.HasValue)
        {
            obj.AddComponent<Collider>().isTrigger = collider.Value;
        }
        return obj;
    }

    static GameObject Hidden(GameObject obj)
    {
        // Hiding takes the object out of frames, rays and triggers until something calls
        // SetActive(true).
        obj.SetActive(false);
        return obj;
    }

    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }
}
