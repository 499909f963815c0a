// The host that Unity would be: it builds the scenes as the editor would have set them up, loads
// scene 0, then reads commands from standard input, one a line, and runs the game's frames on the
// stand-in engine of stubs/. `dotnet run --project example` starts the main build, `-- live` the live
// build; README.md lists the commands.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        if (args.Length > 0 && args[0] == "live")
        {
            Engine.scenes.Add(("LiveMenu", () => { Add<LiveMenu>("LiveMenu"); Add<spinner>("Spinner"); }));
            Engine.scenes.Add(("level_selection", () => { Add<level_selection>("LevelSelection").gameObject.AddComponent<AudioSource>(); Add<spinner>("Spinner"); }));
            Engine.scenes.Add(("level 2", Level<Clearpoint>));
            Engine.scenes.Add(("level 3", Level<Clearpoint1>));
            Engine.scenes.Add(("level 4", Level<Clearpoint2>));
            Engine.scenes.Add(("level 5", Level<Clearpoint3>));
        }
        else
        {
            Engine.scenes.Add(("main menu", MainMenu));
            Engine.scenes.Add(("gameplay", Gameplay));
        }
        Engine.Load(0);
        for (string line; !Engine.quit && (line = Console.ReadLine()) != null; )
        {
            try
            {
                Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.GetBaseException().Message);
            }
        }
    }

    // Runs one command in the next frame (after the Start calls, before Update), then at least that frame.
    static void Run(string[] words)
    {
        int frames = 1;
        Action act = null;
        switch (words.FirstOrDefault())
        {
            case "tap": Engine.tap = new Vector3(float.Parse(words[1]), float.Parse(words[2]), 0); break;
            case "press": act = () => Press(words[1]); break;
            case "key": Engine.key = words[1]; break;
            case "wait": frames = Math.Max(1, (int)Math.Round(float.Parse(words[1]) / Engine.frame)); break;
            case "enter": act = () => Engine.Enter(Named(words[1]), Named(words[2])); break;
            case "move": act = () => Named(words[1]).transform.position = new Vector3(float.Parse(words[2]), float.Parse(words[3]), float.Parse(words[4])); break;
            case "look": Look(); break;
            default: Console.WriteLine("commands: tap X Y, press NAME, key NAME, wait S, enter A B, move NAME X Y Z, look"); return;
        }
        for (int i = 0; i < frames && !Engine.quit; i++)
            Engine.Frame(i == 0 ? act : null);
    }

    static GameObject Named(string name)
    {
        return Engine.objects.Find(o => o.name == name) ?? throw new ArgumentException("no object " + name);
    }

    // A tap on a UI button: only while its panel is shown and the button is interactable.
    static void Press(string name)
    {
        Button button = GameObject.Find(name)?.GetComponent<Button>();
        if (button == null)
            Console.WriteLine(name + " is not shown");
        else if (!button.interactable)
            Console.WriteLine(name + " is not interactable");
        else
            button.onClick();
    }

    // The state as the last frame left it, the textures that it drew among it.
    static void Look()
    {
        Console.WriteLine("scene " + Application.loadedLevel + " (" + Engine.scenes[Application.loadedLevel].name + "), timeScale " + Time.timeScale);
        foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
        {
            Text text = o.GetComponent<Text>();
            Button button = o.GetComponent<Button>();
            Console.WriteLine("  " + o.name + (text != null ? " \"" + text.text + "\"" : "")
                + (button == null ? "" : button.interactable ? " (interactable)" : " (not interactable)"));
        }
        Console.WriteLine("drawn: " + string.Join(", ", Engine.drawn));
    }

    // Scene 0 of the main build. menues[2] holds the soundon button over soundoff, and is shown
    // while the music plays, as it does from the start.
    static void MainMenu()
    {
        mainmenu menu = Add<mainmenu>("MainMenu");
        menu.gameObject.AddComponent<AudioSource>();
        menu.clip = new[] { new AudioClip { name = "clip" } };
        menu.background = new GameObject("Music").AddComponent<AudioSource>();
        menu.background.Play();
        // No script reads menues[0] or menues[3]: the first is the main panel, the other is left empty.
        menu.menues = new[] { Child("MainPanel", null, true), Child("LevelPanel", null, false), null, null, Child("LoadingPanel", null, false) };
        menu.menues[2] = Child("SoundPanel", menu.menues[0], true);
        Buttons(menu.menues[0], menu.button, "Play", "More", "Rate", "soundoff");
        Buttons(menu.menues[2], menu.button, "soundon");
        Buttons(menu.menues[1], menu.button, "back");
        menu.btns = Enumerable.Range(1, 6).Select(stage => Buttons(menu.menues[1], name => menu.level(stage), "Stage" + stage)[0]).ToArray();
    }

    // Scene 1 of the main build, every stage alike.
    static void Gameplay()
    {
        levelmanager manager = Add<levelmanager>("LevelManager");
        manager.levels = Enumerable.Range(0, 7).Select(i => Child("Level" + i, null, false)).ToArray();
        manager.PFC = new[] { Child("PausePanel", null, false), Child("FailPanel", null, false), Child("CompletePanel", null, false) };
        manager.timer = Child("Timer", null, true).AddComponent<Text>();
        Buttons(null, manager.clickbtn, "pause");
        Buttons(manager.PFC[0], manager.clickbtn, "resume", "restart", "main");
        Buttons(manager.PFC[1], manager.clickbtn, "restart", "main");
        Buttons(manager.PFC[2], manager.clickbtn, "next", "main");
        GameObject tractor = Add<TrafficSystemVehiclePlayer>("Tractor").gameObject;
        tractor.tag = "tractor";
        Add<parkingcoll>("Parking");
        distanceMatch2 match = Add<distanceMatch2>("DistanceCheck");
        match.enemy = new GameObject("Enemy");
        match.player = tractor;
        match.enemy.transform.position = new Vector3(0, 0, 50);
        Add<stage>("STAG1").objects = new[] { Child("STAG1Traffic", null, false) };
    }

    // Scenes 2 to 5 of the live build: the player with its level's script, the goal and the water.
    static void Level<T>() where T : MonoBehaviour, new()
    {
        Add<T>("Player");
        new GameObject("Clearpoint");
        new GameObject("Water_Collider");
    }

    static GameObject Child(string name, GameObject parent, bool active)
    {
        GameObject o = new GameObject(name);
        o.transform.parent = parent?.transform;
        o.SetActive(active);
        return o;
    }

    // UI buttons in a panel, each wired to click(its name).
    static Button[] Buttons(GameObject panel, Action<string> click, params string[] names)
    {
        return names.Select(name =>
        {
            Button button = Child(name, panel, true).AddComponent<Button>();
            button.onClick = () => click(name);
            return button;
        }).ToArray();
    }

    // A new object with the script; each Texture, AudioClip and GUISkin field gets a blank
    // placeholder named after it, a skin with enough custom styles for every script.
    static T Add<T>(string name) where T : Component, new()
    {
        T script = new GameObject(name).AddComponent<T>();
        foreach (FieldInfo field in typeof(T).GetFields())
        {
            if (field.FieldType == typeof(Texture))
                field.SetValue(script, new Texture { name = field.Name });
            else if (field.FieldType == typeof(AudioClip))
                field.SetValue(script, new AudioClip { name = field.Name });
            else if (field.FieldType == typeof(GUISkin))
                field.SetValue(script, new GUISkin { customStyles = Enumerable.Range(0, 11).Select(i => new GUIStyle()).ToArray() });
        }
        return script;
    }
}
