// The host's part: builds the one scene in code, plays it frame by frame with the player's
// typing, and prints the screen. Each line of standard input is one go of the player.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class MissileBase
{
    // The eight home-row keys, in the order that StartCode's branches check them.
    static readonly string[] keyNames = { "A", "S", "D", "F", "J", "K", "L", ";" };

    // The animator floats that the scripts drive.
    static readonly string[] floats = { "Blend", "travel", "Open", "Launch" };

    /// <summary>
    /// Prints the first screen, then for each input line plays one go and prints again; the loop
    /// ends when ReadLine gives null at the end of input.
    /// </summary>
    public static void Main()
    {
        Start();
        Console.WriteLine(Screen());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Go(line);
            Console.WriteLine(Screen());
        }
    }

    public static void Start()
    {
        // Loading the scene clears every object and pending Invoke before Build runs, so each call
        // starts a fresh game.
        Host.Play("MissileBase", Build);
    }

    // The scene: every object, its components and the Inspector's values.
    public static void Build()
    {
        // Find matches by name and returns the first hit, so each object here gets its own name;
        // the second argument of Make is the tag.
        TitleControl title = Make("Title", "LastProgrammerTitle").AddComponent<TitleControl>();
        title.time = 3f;
        title.name2 = "LastProgrammerTitle";

        ScrollingText scrolling = Make("ScrollingText", "ScrollingText").AddComponent<ScrollingText>();
        scrolling.time2 = 8f;
        scrolling.name3 = "ScrollingText";

        GameObject skipButton = Make("Skip", "Skip");
        skipButton.AddComponent<Button>();
        Skip skip = skipButton.AddComponent<Skip>();
        scrolling.skipping = skip;

        skip.scoreUI = Make("Score");
        skip.scoreUI.SetActive(false);
        // The clock and the Text it writes to sit on one object, so Describe prints the count next
        // to Score.
        skip.scoreUI.AddComponent<TimeScore>().scoreText = skip.scoreUI.AddComponent<Text>();

        skip.hands = Make("Hands");
        skip.hands.SetActive(false);
        skip.hands.AddComponent<HandsOn>();
        // Each key button is an object of its own, named after its key; Screen leaves these
        // objects out and shows them on the Hands line in this array's order.
        Button[] keys = new Button[keyNames.Length];
        for (int i = 0; i < keys.Length; i++)
        {
            keys[i] = Make(keyNames[i]).AddComponent<Button>();
        }
        // ButtonKeys and StartCode are handed the same array instance, so both see the same
        // buttons.
        skip.hands.AddComponent<ButtonKeys>().kkeys = keys;
        StartCode startCode = skip.hands.AddComponent<StartCode>();
        Set(startCode, "keys", keys);
        startCode.skippingagain = skip;

        GameObject code = Make("Code");
        Text codeText = code.AddComponent<Text>();
        // This Text holds the shown code: CodeDecoder gets it here and CodeDecoder2 gets it as
        // source below, and the tests read it as the answer to type.
        Set(code.AddComponent<CodeDecoder>(), "code", codeText);

        Animator danger = Make("Danger").AddComponent<Animator>();
        GameObject blast = Make("Explosion");
        blast.SetActive(false);

        startCode.inputfieldss = Make("InputField");
        startCode.inputfieldss.SetActive(false);
        InputField field = startCode.inputfieldss.AddComponent<InputField>();
        CodeDecoder2 decoder = startCode.inputfieldss.AddComponent<CodeDecoder2>();

        GameObject ufo = Make("UFO", " Name of Target Here ", new Vector3(5f, 3f, 7f));
        ufo.AddComponent<Animator>();
        ufo.AddComponent<LineRenderer>();
        ufo.AddComponent<Collider>().radius = 2f;
        ufoAttack attack = ufo.AddComponent<ufoAttack>();

        Set(decoder, "source", codeText);
        Set(decoder, "input", field);
        Set(decoder, "danger", danger);
        Set(decoder, "ufo", ufo.transform);
        Set(decoder, "explosion", blast);

        GameObject turret = Make("Turret", "Untagged", new Vector3(15f, 0f, 5f));
        TurrentControl turretControl = turret.AddComponent<TurrentControl>();
        turretControl.lazer = turret.AddComponent<LineRenderer>();
        turretControl.restTarget = Make("TurretRest", "Untagged", new Vector3(15f, 0f, 15f)).transform;
        Set(turretControl, "gun", Make("Gun", "Untagged", new Vector3(15f, 1f, 5f)).transform);
        Set(turretControl, "startPoint", Make("Muzzle", "Untagged", new Vector3(15f, 1f, 6f)).transform);

        Set(attack, "doomsdayClockTimer", decoder);
        // The prefab is kept out of the running scene; its copies are named with "(Clone)" added,
        // which Describe shows with their position.
        Set(attack, "explosion", Host.Prefab("UfoExplosion"));
        Set(attack, "controllingTurrent", turretControl);

        // The silo stands where the UFO's beam hits; its missile waits inside, facing the UFO.
        Vector3 silo = new Vector3(25f, 3f, 27f);
        GameObject launcher = Make("Silo", "Player", silo);
        launcher.AddComponent<Animator>();
        launcher.AddComponent<Collider>().radius = 2f;
        LauchMissle launch = launcher.AddComponent<LauchMissle>();

        GameObject missile = Make("Missile", "Untagged", silo);
        missile.SetActive(false);
        // From the silo at (25, 3, 27) to the UFO at (5, 3, 7) is (-20, 0, -20), which is level,
        // so the missile starts with no tilt, turned -135 degrees about y.
        missile.transform.rotation = Quaternion.LookRotation(ufo.transform.position - silo);
        missile.AddComponent<Rigidbody>();
        missile.AddComponent<Collider>();
        missile.AddComponent<Force>().thrust = 10f;
        missile.AddComponent<LookTowards>().degreesPerSeconds = 180f;
        missile.AddComponent<DestroyByContact>();

        GameObject smoke = Make("Smoke", "Untagged", silo);
        smoke.SetActive(false);
        Set(launch, "doomsDayClockTimer", decoder);
        Set(launch, "thruster", missile);
        Set(launch, "smoke", smoke);

        GameObject restart = Make("Restart");
        restart.AddComponent<Button>();
        restart.AddComponent<RestartScene>();
    }

    // One go of the player: click a button, or press each key of the line and end the edit.
    public static void Go(string line)
    {
        // Only these two exact strings count as clicks; any other line, "Skip" without brackets
        // included, is typed.
        if (line == "[Skip]" || line == "[Restart]")
        {
            GameObject button = Find(line.Trim('[', ']'));
            // A hidden button takes no click, so a [Skip] after the intro has ended does nothing.
            if (button.activeSelf)
            {
                button.GetComponent<Skip>()?.SkipOut();
                button.GetComponent<RestartScene>()?.restartgame();
            }
        }
        else
        {
            Type(line);
        }
        // After every go, clicked or typed, one second of play follows, which is 50 frames of 0.02
        // s.
        Run(1f);
    }

    // Presses each character's key, one frame each, typing it into the field while that takes
    // input; Enter then ends the edit there, as the field's On End Edit would.
    public static void Type(string line)
    {
        foreach (char c in line)
        {
            // A character goes into the field only if the field took input before that character's
            // frame, so the key whose frame brings the field up is not typed into it.
            if (Typing())
            {
                Find("InputField").GetComponent<InputField>().text += c;
            }
            Host.Frame(Keys(c));
        }
        // An empty line submits nothing, and the check runs only if the field still takes input
        // after the last key.
        if (line.Length > 0 && Typing())
        {
            GameObject field = Find("InputField");
            field.GetComponent<InputField>().DeactivateInputField();
            field.GetComponent<CodeDecoder2>().CheckDecoder();
        }
    }

    // The field takes typing while it is shown, enabled and focused.
    static bool Typing()
    {
        InputField field = Find("InputField").GetComponent<InputField>();
        return field.gameObject.activeSelf && field.enabled && field.isFocused;
    }

    static KeyCode[] Keys(char c)
    {
        if (c == ';')
        {
            return new[] { KeyCode.Semicolon };
        }
        // char.IsLetter keeps digits out, since Enum.TryParse would turn "1" into the member with
        // value 1; a letter with no member, such as 'x', gives no key.
        return char.IsLetter(c) && Enum.TryParse(char.ToUpperInvariant(c).ToString(), out KeyCode key) ? new[] { key } : new KeyCode[0];
    }

    public static void Run(float seconds)
    {
        // Frames are rounded rather than truncated, so a float quotient just below a whole number
        // still counts that frame; 1 s gives 50 frames and 1.5 s gives 75.
        for (int i = 0; i < Math.Round(seconds / Time.deltaTime); i++)
        {
            Host.Frame();
        }
    }

    public static GameObject Find(string name)
    {
        // Inactive objects are found too; destroyed ones have left Host.Objects, so a destroyed or
        // unknown name gives null.
        foreach (GameObject obj in Host.Objects)
        {
            if (obj.name == name)
            {
                return obj;
            }
        }
        return null;
    }

    // Every active object with what shows of it. The key buttons show on the hands, a greyed
    // one as _.
    public static string Screen()
    {
        List<string> lines = new List<string>();
        // Needs Hands with its ButtonKeys in the scene, as Build makes it; the key objects are
        // then left out of the list.
        Button[] keys = Find("Hands").GetComponent<ButtonKeys>().kkeys;
        foreach (GameObject obj in Host.Objects)
        {
            if (obj.activeSelf && Array.FindIndex(keys, key => key.gameObject == obj) < 0)
            {
                lines.Add(Describe(obj));
            }
        }
        return string.Join(Environment.NewLine, lines) + Environment.NewLine;
    }

    static string Describe(GameObject obj)
    {
        // Buttons show in brackets, the same form that Go takes as a click, such as [Skip].
        string shown = obj.GetComponent<Button>() ? "[" + obj.name + "]" : obj.name;
        Text text = obj.GetComponent<Text>();
        InputField field = obj.GetComponent<InputField>();
        Animator animator = obj.GetComponent<Animator>();
        if (text)
        {
            shown += " \"" + text.text + "\"";
        }
        if (field)
        {
            // A disabled field shows as locked, for example "InputField [] locked".
            shown += " [" + field.text + "]" + (field.enabled ? "" : " locked");
        }
        if (obj.GetComponent<ButtonKeys>())
        {
            foreach (Button key in obj.GetComponent<ButtonKeys>().kkeys)
            {
                // Keys still pressable show their name and the rest show _, so with only ';' left
                // the line reads "Hands _ _ _ _ _ _ _ ;".
                shown += " " + (key.interactable ? key.gameObject.name : "_");
            }
        }
        foreach (string name in floats)
        {
            if (animator && animator.GetFloat(name) != 0f)
            {
                shown += " " + name + " " + animator.GetFloat(name).ToString("F2");
            }
        }
        if (obj.GetComponent<ufoAttack>() && ufoAttack.ufoIsAttacking)
        {
            shown += " attacking";
        }
        if (obj.GetComponent<LauchMissle>() && LauchMissle.Launch)
        {
            shown += " launching";
        }
        LineRenderer line = obj.GetComponent<LineRenderer>();
        // A renderer with both ends at one point shows no beam even when it is enabled.
        if (line && line.enabled && !line.GetPosition(0).Equals(line.GetPosition(1)))
        {
            shown += " beam " + line.GetPosition(0) + " to " + line.GetPosition(1);
        }
        if (obj.GetComponent<TurrentControl>())
        {
            shown += " faces " + obj.transform.forward;
        }
        if (obj.GetComponent<Rigidbody>() || obj.name.EndsWith("(Clone)"))
        {
            shown += " at " + obj.transform.position;
        }
        return shown;
    }

    static GameObject Make(string name, string tag = "Untagged", Vector3 position = default)
    {
        GameObject obj = new GameObject(name);
        obj.tag = tag;
        obj.transform.position = position;
        return obj;
    }

    // Sets a serialized field, as the Inspector does.
    static void Set(Component script, string field, object value)
    {
        // GetField with these flags finds only non-public instance fields; a public field or a
        // wrong name gives null, and calling SetValue on that throws.
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
    }
}
