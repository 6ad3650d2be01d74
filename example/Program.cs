// Does Unity's part for a player: loads scene 0, then reads one command a line from standard input
// and runs one frame after each, printing what the game prints, its errors and its sounds.
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

Player.Play();
Player.Frame();
string line;
while (!Player.quit && (line = Console.ReadLine()) != null)
{
    // Runs of spaces collapse, so a blank line leaves words empty, takes the null case below and
    // still advances one frame.
    string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // Everything after the command word, rejoined with single spaces, so names that hold spaces
    // work: "click  Buy   Cars" gives "Buy Cars".
    string rest = string.Join(" ", words.Skip(1));
    int frames = 1;
    switch (words.FirstOrDefault())
    {
        case "click":
            Use(rest, Player.Click);
            break;
        case "press":
        case "release":
            Use(rest, go => Player.Point(go, words[0] == "press"));
            break;
        case "key":
            // Held is cleared once this command's frames have run, so the key counts as held only
            // during them.
            Input.down.Add(rest);
            Input.held.Add(rest);
            break;
        case "velocity":
            // Acts on the first active object named Car, for example "velocity 5 0".
            Use("Car", go => go.GetComponent<Rigidbody2D>().velocity = new Vector2(Number(words[1]), Number(words[2])));
            break;
        case "touch":
        case "leave":
            // Both names are single words here, and nothing happens unless both objects are found.
            Use(words[1], a => Use(words[2], b => Player.Contact(a, b, words[0] == "touch")));
            break;
        case "wait":
            // Seconds to fixed steps: with fixedDeltaTime 0.02, "wait 1" gives 50 frames, and
            // "wait 0.001" rounds to 0 and is raised to 1.
            frames = Math.Max(1, (int)Math.Round(Number(words[1]) / Time.fixedDeltaTime));
            break;
        case "show":
            // Lists objects in creation order. Text wins over toggle and toggle over button, and
            // other objects print nothing.
            foreach (GameObject go in Player.objects.Where(o => o.activeInHierarchy))
            {
                TextMeshProUGUI text = go.GetComponent<TextMeshProUGUI>();
                Toggle toggle = go.GetComponent<Toggle>();
                if (text != null)
                {
                    Console.WriteLine("  " + go.name + ": " + text.text);
                }
                else if (toggle != null)
                {
                    Console.WriteLine("  [" + (toggle.isOn ? "x" : " ") + "] " + go.name);
                }
                else if (go.GetComponent<Button>() != null)
                {
                    Console.WriteLine("  [" + go.name + "]");
                }
            }
            break;
        case "inspect":
            Use(rest, go =>
            {
                foreach (Component component in go.GetComponents<Component>())
                {
                    Console.WriteLine("  " + component.GetType().Name);
                    // Public fields only, leaving out those declared on Component and Object, such
                    // as gameObject and name.
                    foreach (var field in component.GetType().GetFields().Where(f => f.DeclaringType != typeof(Component) && f.DeclaringType != typeof(UnityEngine.Object)))
                    {
                        object value = field.GetValue(component);
                        // A component prints its object's name and another engine object its own
                        // name. Anything else prints its value, and null prints nothing after the
                        // equals sign.
                        Console.WriteLine("    " + field.Name + " = " + (((value as Component)?.gameObject ?? value as UnityEngine.Object)?.name ?? value));
                    }
                }
            });
            break;
        case null:
            break;
        default:
            Console.WriteLine("unknown command: " + line);
            break;
    }
    for (int i = 0; i < frames && !Player.quit; i++)
    {
        // A frame that returns true is followed at once by one more, within the same count.
        if (Player.Frame())
        {
            Player.Frame();
        }
    }
    Input.held.Clear();
}

// Prints a note instead of acting when no active object has the name.
static void Use(string name, Action<GameObject> action)
{
    GameObject go = GameObject.Find(name);
    if (go == null)
    {
        Console.WriteLine("no active object named " + name);
        return;
    }
    action(go);
}

static float Number(string text)
{
    // Invariant culture, so "0.5" reads the same in any locale.
    return float.Parse(text, CultureInfo.InvariantCulture);
}
