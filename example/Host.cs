/*
 * Drives the game from standard input. Main registers the scene builders, loads the Loading scene,
 * runs one frame, then hands each line to Run until input ends or quit is typed, and finally calls
 * Quit. Run reads a command word and its arguments and passes them to a helper. The helpers call
 * script methods by reflection, move lists or sliders, or deliver contacts, and after acting they
 * advance frames through SceneManager.RunFrame. The show and prefs commands only print state.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Starts the game as Unity would, then plays what a player, the touch screen and physics deliver,
/// one typed command a line.
/// </summary>
public static class Host
{
    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene("Loading");
        SceneManager.RunFrame();
        string line;
        // Reading stops at end of input or when Run returns false for quit; either way Quit runs
        // next.
        while ((line = Console.ReadLine()) != null && Run(line))
        {
        }
        Quit();
    }

    /// <summary>Carries out one command; false once the player quits.</summary>
    public static bool Run(string line)
    {
        // Runs of spaces collapse, so "click  Car0  Play" gives three words; a blank line gives
        // none and is skipped.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return true;
        }
        try
        {
            switch (words[0])
            {
                case "wait":
                    // Counts 0.02 seconds a frame and rounds, so wait 1.5 runs 75 frames; a zero
                    // or negative time runs none.
                    for (int frames = (int)Math.Round(float.Parse(words[1]) / 0.02f); frames > 0; frames--)
                    {
                        SceneManager.RunFrame();
                    }
                    break;
                case "click":
                    Click(Find(words[1]), words[2], words.Skip(3).ToArray());
                    break;
                case "touch":
                    // Takes start x and y, then end x and y. The swipe takes three frames: Began
                    // at the start, then Moved and Ended at the end, each with a zero for the
                    // argument that wheel fills.
                    float[] at = words.Skip(1).Select(float.Parse).ToArray();
                    SceneManager.RunFrame(0f, new Touch { phase = TouchPhase.Began, position = new Vector2(at[0], at[1]) });
                    SceneManager.RunFrame(0f, new Touch { phase = TouchPhase.Moved, position = new Vector2(at[2], at[3]) });
                    SceneManager.RunFrame(0f, new Touch { phase = TouchPhase.Ended, position = new Vector2(at[2], at[3]) });
                    break;
                case "wheel":
                    SceneManager.RunFrame(float.Parse(words[1]));
                    break;
                case "drag":
                    Drag(Find(words[1]), Mathf.Clamp(float.Parse(words[2]), 0f, 1f));
                    break;
                case "hit":
                case "enter":
                case "stay":
                case "exit":
                    Contact(words[0], Find(words[1]), Find(words[2]));
                    break;
                case "show" when words.Length > 1:
                    // Unlike Find, Argument also finds inactive objects, so show with a name works
                    // on hidden panels.
                    ShowObject(Argument(typeof(GameObject), words[1]) as GameObject);
                    break;
                case "show":
                    Show();
                    break;
                case "prefs":
                    Prefs();
                    break;
                case "quit":
                    return false;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }
        catch (Exception e)
        {
            // A failure ends only this command. A missing object prints its plain message;
            // anything else prints its type name first, such as IndexOutOfRangeException for too
            // few words or FormatException for a bad number. The session then goes on.
            Console.WriteLine(e is MissingObject ? e.Message : e.GetType().Name + ": " + e.Message);
        }
        return true;
    }

    /// <summary>
    /// Marks expected lookup failures, so Run prints just their message.
    /// </summary>
    sealed class MissingObject : Exception
    {
        public MissingObject(string message) : base(message) { }
    }

    /// <summary>
    /// GameObject.Find sees only active objects, so an inactive one fails here just as an unknown
    /// name does.
    /// </summary>
    static GameObject Find(string name) => GameObject.Find(name) ?? throw new MissingObject("no active object named " + name);

    /// <summary>A button's On Click, an event trigger or a joystick binding: the method on the object's script that has it.</summary>
    static void Click(GameObject target, string methodName, string[] args)
    {
        // Keeps the loaded components that sit on the target, and the first of them with a match
        // handles the click.
        foreach (Component component in Object.FindObjectsOfType<Component>().Where(c => c.gameObject == target))
        {
            // Matches on the name and on the count of parameters other than PointerEventData,
            // which the command never supplies. For example, "click Shop Buy 3" fits Buy(int) or
            // Buy(PointerEventData, int), but not Buy().
            MethodInfo method = component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Count(p => p.ParameterType != typeof(PointerEventData)) == args.Length);
            if (method != null)
            {
                int next = 0;
                // Each pointer parameter gets a fresh PointerEventData, and each other parameter
                // takes the next word in order, converted by Argument. The return value is
                // dropped.
                method.Invoke(component, method.GetParameters().Select(p => Argument(p.ParameterType, p.ParameterType == typeof(PointerEventData) ? null : args[next++])).ToArray());
                SceneManager.RunFrame();
                return;
            }
        }
        // Nothing is invoked and no frame runs.
        Console.WriteLine(target.name + " has no " + methodName + " for " + args.Length + " argument(s)");
    }

    static object Argument(Type type, string word)
    {
        if (type == typeof(PointerEventData))
        {
            return new PointerEventData();
        }
        if (type == typeof(GameObject))
        {
            // Searches all loaded objects, inactive ones included, and takes the first one with
            // that name.
            return Resources.FindObjectsOfTypeAll<GameObject>().FirstOrDefault(o => o.name == word) ?? throw new MissingObject("no object named " + word);
        }
        // Uses the invariant culture, so "0.5" reads as a float and "true" as a bool whatever the
        // locale.
        return type == typeof(string) ? word : Convert.ChangeType(word, type, CultureInfo.InvariantCulture);
    }

    /// <summary>A finger moves a list or a slider over five frames, then it rests for one.</summary>
    static void Drag(GameObject target, float position)
    {
        // The list is used when an object has both a list and a slider.
        ScrollRect scroll = target.GetComponent<ScrollRect>();
        Slider slider = target.GetComponent<Slider>();
        if (scroll == null && slider == null)
        {
            Console.WriteLine(target.name + " is no scroll list or slider");
            return;
        }
        // The start is normalized to 0..1; a slider from 0 to 10 that is at 4 starts at 0.4.
        float from = scroll != null ? scroll.horizontalNormalizedPosition : (slider.value - slider.minValue) / (slider.maxValue - slider.minValue);
        for (int step = 1; step <= 5; step++)
        {
            // Each step covers a fifth of the way, and the fifth step lands exactly on the target.
            // From 0.2 to 0.7 this gives 0.3, 0.4, 0.5, 0.6, then 0.7.
            float at = step == 5 ? position : from + (position - from) * step / 5f;
            if (scroll != null)
            {
                scroll.horizontalNormalizedPosition = at;
            }
            else
            {
                // Maps back to the slider's own range: 0.7 on a 0..10 slider sets 7.
                slider.value = slider.minValue + at * (slider.maxValue - slider.minValue);
            }
            SceneManager.RunFrame();
        }
        SceneManager.RunFrame();
    }

    /// <summary>A physics contact, to the scripts of both objects; none while a collider is off or missing.</summary>
    static void Contact(string kind, GameObject a, GameObject b)
    {
        Collider colliderA = a.GetComponent<Collider>(), colliderB = b.GetComponent<Collider>();
        // GetComponent gives the first collider on each object. When nothing is sent, a frame
        // still runs below.
        if (colliderA == null || colliderB == null || !colliderA.enabled || !colliderB.enabled)
        {
            Console.WriteLine("no contact: a collider of " + a.name + " or " + b.name + " is off or missing");
        }
        else if (kind == "hit")
        {
            // SendMessage reaches every script on the object, and each side gets a Collision
            // naming the other.
            a.SendMessage("OnCollisionEnter", new Collision(b));
            b.SendMessage("OnCollisionEnter", new Collision(a));
        }
        else
        {
            // enter, stay and exit become OnTriggerEnter, OnTriggerStay and OnTriggerExit, each
            // passed the other object's collider.
            string message = "OnTrigger" + char.ToUpper(kind[0]) + kind.Substring(1);
            a.SendMessage(message, colliderB);
            b.SendMessage(message, colliderA);
        }
        SceneManager.RunFrame();
    }

    static void Show()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name + ", time scale " + Time.timeScale);
        // Lists only active objects that show text, a slider, an image or a button.
        foreach (GameObject shown in Object.FindObjectsOfType<GameObject>())
        {
            string text = shown.GetComponent<Text>()?.text ?? shown.GetComponent<TextMeshProUGUI>()?.text;
            Slider slider = shown.GetComponent<Slider>();
            string parts = (text != null ? " \"" + text + "\"" : "")
                + (slider != null ? " slider " + slider.value + "/" + slider.maxValue : "")
                + (shown.GetComponent<Image>() != null ? " image" : "")
                + (shown.GetComponent<Button>() != null ? " button" : "");
            if (parts.Length > 0)
            {
                Console.WriteLine("  " + shown.name + parts);
            }
        }
    }

    /// <summary>One object, inactive ones included, as a player would see and hear it.</summary>
    static void ShowObject(GameObject shown)
    {
        Console.WriteLine(shown.name + (shown.activeInHierarchy ? " active at " : " inactive at ") + shown.transform.position);
        // Includes the components of inactive objects; Transform is left out because the line
        // above already prints the position.
        foreach (Component component in Resources.FindObjectsOfTypeAll<Component>().Where(c => c.gameObject == shown && !(c is Transform)))
        {
            // Collider has its own enabled flag but is not a Behaviour, so it needs its own check.
            string parts = (component is Behaviour { enabled: false } || component is Collider { enabled: false } ? " off" : "")
                + (component is AudioSource sound ? (sound.isPlaying ? " playing" : " stopped") + ", volume " + sound.volume : "")
                + (component is Light light ? " intensity " + light.intensity : "")
                + (component is TrailRenderer { material: not null } trail ? " material " + trail.material.name : "")
                + (component is Image { sprite: not null } image ? " sprite " + image.sprite.name : "");
            Console.WriteLine("  " + component.GetType().Name + parts);
        }
    }

    static void Prefs()
    {
        string[] keys = { "Coins", "LevelNumber", "CarID", "CarHide", "Vip", "AdsUnlock", "FirstTymPlay", "BuyVipDate", "BuyVipMonth", "SubsDate", "SubsMonth" };
        // Prints the named keys, then Car0 to Car31; PlayerPrefs.GetInt gives 0 for any key never
        // set.
        Console.WriteLine(string.Join(" ", keys.Concat(Enumerable.Range(0, 32).Select(i => "Car" + i)).Select(k => k + "=" + PlayerPrefs.GetInt(k))));
    }

    public static void Quit()
    {
        // Only active objects get the message.
        foreach (GameObject running in Object.FindObjectsOfType<GameObject>())
        {
            running.SendMessage("OnApplicationQuit");
        }
    }
}
