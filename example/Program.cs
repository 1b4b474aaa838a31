// The start: the host's part for the game's scripts. It builds each scene in code, with blank placeholder
// textures, clips and styles named after the fields they fill, runs the frame loop of the Unity stand-in
// (stubs/UnityEngine) and takes input and physics events as typed commands, one a line.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        Register();
        // With no argument the program loads level 2, which Register maps to LevelOne. Register
        // has to run first, since LoadLevel leaves the scene empty for an index with no builder.
        Application.LoadLevel(args.Length > 0 ? int.Parse(args[0]) : 2);
        for (string line; (line = Console.ReadLine()) != null;)
        {
            // Most commands answer with an empty string; run and unknown commands answer with
            // newline-ended text. A missing word, a number that will not parse or a name that
            // finds no object throws, and the message is printed as one error line before the next
            // line is read.
            try { Console.Write(Command(line)); }
            catch (Exception e) { Console.WriteLine("error: " + e.Message); }
        }
    }

    /// <summary>Level 0, the main menu, is not in this project: loading it leaves an empty scene.</summary>
    public static void Register()
    {
        Host.levels[1] = Garage;
        Host.levels[2] = LevelOne;
        Host.levels[4] = LevelTwo;
    }

    public static void Garage()
    {
        // Three cars, all at the origin, each turned by its own rotateCar; GarageGUI gets their
        // transforms in the order car 1, car 2, car 3.
        var cars = new[] { "car 1", "car 2", "car 3" }.Select(name => Make(name)).ToArray();
        foreach (var car in cars)
            Add<rotateCar>(car);
        Add<GarageGUI>(Make("garage")).Cars = cars.Select(car => car.transform).ToArray();
    }

    public static void LevelOne()
    {
        var car = Body();
        Add<AudioSource>(car);
        var drive = Add<Car>(car);
        Add<crashSound>(car);
        var hud = Make("HUD");
        drive.uiSpeed = Add<GUIText>(Make("speed", 0, hud));
        drive.uiMotorRpm = Add<GUIText>(Make("rpm", 0, hud));
        Add<Fuel>(hud);
        Add<JsTimer>(hud);
        Add<GUItest>(hud);
        Add<PauseMenu>(hud);
        foreach (var number in new[] { 1, 2 })
        {
            var checkpoint = Trigger("checkpoint" + number, 100 * number);
            Add<checkpoints>(checkpoint);
            Add<OnTrigger>(checkpoint);
        }
        var bottle = Trigger("bottle", 150);
        Add<AudioSource>(bottle);
        Add<fuelBottles>(bottle);
        Add<finalCheckpoint>(Trigger("finish", 300));
        var explosion = Make("explosion");
        // Inactive, so the explosion is not live: it gets no messages, GameObject.Find skips it
        // and Run does not list it. Collision holds it in its explosion field.
        explosion.active = false;
        Add<collision>(Trigger("rock", 120)).explosion = explosion;
        Trigger("ground", 0);
    }

    public static void LevelTwo()
    {
        Add<objectMove>(Body());
        var hud = Make("HUD");
        foreach (var name in new[] { "gas", "Brake", "left", "right", "reverse", "pause" })
            Add<GUITexture>(Make(name, 0, hud));
        Add<Fuel>(hud);
        Add<JsTimer>(hud);
        Add<GUIJs>(hud);
        Add<lvl2OntriggerGUI>(hud);
        var countdown = Make("countdown");
        Add<Text>(Make("countdown text", 0, countdown));
        Add<CountDownTimer>(countdown);
        foreach (var number in new[] { 1, 2 })
            Add<lvl2Ontrigger>(Trigger("checkpoint" + number, 100 * number));
        Add<lvl2finalpoint>(Trigger("finish", 300));
    }

    /// <summary>"car": a body with four child wheels; the front ones steer, the rear ones take the handbrake.</summary>
    static GameObject Body()
    {
        var car = Make("car");
        Add<Rigidbody>(car);
        Add<Collider>(car);
        foreach (var name in new[] { "front left", "front right", "rear left", "rear right" })
        {
            var wheel = Make(name, 0, car);
            Add<WheelCollider>(wheel);
            var rolling = Add<Wheel>(wheel);
            rolling.steerable = name.StartsWith("front");
            rolling.affectedByHandbrake = !rolling.steerable;
        }
        return car;
    }

    /// <summary>
    /// Only z is set. A child keeps the position given here and does not move with its parent in
    /// this engine, so every HUD child stays at the origin.
    /// </summary>
    static GameObject Make(string name, float z = 0, GameObject parent = null)
    {
        var made = new GameObject(name);
        made.transform.position = new Vector3(0, 0, z);
        if (parent != null)
            made.transform.parent = parent.transform;
        return made;
    }

    static GameObject Trigger(string name, float z)
    {
        var made = Make(name, z);
        Add<Collider>(made);
        return made;
    }

    /// <summary>Adds the component, with a blank placeholder named after each texture, clip, style and skin field.</summary>
    static T Add<T>(GameObject to) where T : Component, new()
    {
        // AddComponent has already sent Awake by the time this returns, before the loop below
        // fills the placeholders, so an Awake that reads a texture or clip sees null; Start, sent
        // on the first frame, sees the blanks.
        var component = to.AddComponent<T>();
        // GetFields lists public fields only, and Contains matches the exact field type, so a
        // field of any other type is left as it is. Each blank is named after its field: a public
        // AudioClip field called fuelSound gets a clip named fuelSound, which Run reports as
        // "sounds fuelSound" when it plays.
        foreach (var field in typeof(T).GetFields())
            if (new[] { typeof(Texture), typeof(Texture2D), typeof(AudioClip), typeof(GUIStyle), typeof(GUISkin) }.Contains(field.FieldType))
            {
                var blank = Activator.CreateInstance(field.FieldType);
                field.FieldType.GetField("name").SetValue(blank, field.Name);
                field.SetValue(component, blank);
            }
        return component;
    }

    /// <summary>Answers one command; see the README for the list.</summary>
    public static string Command(string line)
    {
        // Words are split on single spaces with empty ones dropped, so a blank or all-space line
        // has no first word, hits case null and answers nothing.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Looked up anew for every command. In a scene with no live object named car, such as the
        // garage, it is null and the commands that use it throw.
        var car = GameObject.Find("car");
        switch (words.FirstOrDefault())
        {
            case null: break;
            case "level": Application.LoadLevel(int.Parse(words[1])); break;
            // The held set is replaced, not added to: "key up left" holds exactly those two, and a
            // bare "key" releases everything.
            case "key": Input.keys.Clear(); Input.keys.UnionWith(words.Skip(1)); break;
            case "axis": Input.axes[words[1]] = Number(words[2]); break;
            case "tilt": Input.acceleration = new Vector3(Number(words[1]), 0, 0); break;
            case "touch":
                // Typed in GUI coordinates (origin top-left) and flipped to the device's
                // bottom-left origin: on the 480-pixel screen "touch 700 400" stores (700, 80).
                // With fewer than two numbers the touch list is emptied.
                Input.touches = words.Length < 3 ? new Touch[0] : new[] { new Touch
                    { position = new Vector2(Number(words[1]), Screen.height - Number(words[2])), phase = TouchPhase.Stationary } };
                break;
            // The click waits only until the end of the next frame, which clears it whether or not
            // a Button took it.
            case "click": GUI.click = new Vector2(Number(words[1]), Number(words[2])); break;
            case "wheels":
                foreach (WheelCollider wheel in car.transform.GetComponentsInChildren(typeof(WheelCollider)))
                {
                    wheel.rpm = Number(words[1]);
                    wheel.isGrounded = bool.Parse(words[2]);
                }
                break;
            case "speed": car.transform.rigidbody.velocity = new Vector3(0, 0, Number(words[1])); break;
            case "enter": Contact("OnTriggerEnter", car, GameObject.Find(words[1]), other => other.transform.collider); break;
            case "exit": Contact("OnTriggerExit", car, GameObject.Find(words[1]), other => other.transform.collider); break;
            case "hit": Contact("OnCollisionEnter", GameObject.Find(words[1]), GameObject.Find(words[2]), other => new Collision { gameObject = other }); break;
            case "run": return Run(Number(words[1]));
            default: return "unknown command: " + line + "\n";
        }
        return "";
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>Each side hears of the other, while its own collider is enabled.</summary>
    static void Contact(string message, GameObject one, GameObject other, Func<GameObject, object> about)
    {
        // The first-named object is messaged first. A side whose collider is disabled is skipped
        // while the other side still hears: once OnTrigger disables a checkpoint's collider on
        // exit, a later enter still reaches the car but not the checkpoint. An object without a
        // Collider, or a name that finds nothing, throws here.
        foreach (var (to, from) in new[] { (one, other), (other, one) })
            if (to.transform.collider.enabled)
                to.SendMessage(message, about(from));
    }

    /// <summary>Runs frames of 0.02 s, then tells what the last one drew and where things are.</summary>
    static string Run(float seconds)
    {
        // The count comes from the unscaled step, so frames keep running while timeScale is 0. For
        // example, run 6.1 gives 305 frames of 0.02 s, and run 0.005 rounds to none.
        for (var frame = 0; frame < Math.Round(seconds / Time.unscaledDeltaTime); frame++)
            Host.Frame();
        var text = new StringBuilder($"level {Application.loadedLevel}, timeScale {Time.timeScale}\n");
        foreach (var drawn in Host.drawn)
            text.AppendLine("drew " + drawn);
        foreach (var printed in Host.log)
            text.AppendLine("log " + printed);
        // Only live top-level objects get a position line. The heading is the angle of the forward
        // vector in the x-z plane, in degrees from +z toward +x: a turn of 10 degrees about y
        // reads heading 10, and a turn toward -x reads negative.
        foreach (var o in Host.objects.Where(o => o.Live && o.transform.parent == null))
        {
            var ahead = o.transform.rotation * Vector3.forward;
            text.AppendLine($"{o.name} at {o.transform.position} heading {Math.Atan2(ahead.x, ahead.z) * 180 / Math.PI:0.#}");
        }
        foreach (var component in Host.components.Where(component => component.gameObject.Live))
        {
            var said = component switch
            {
                WheelCollider wheel => $"motor {wheel.motorTorque:0.#}, brake {wheel.brakeTorque:0.#}, steer {wheel.steerAngle:0.#}",
                Rigidbody body => $"velocity {body.velocity}, force {body.force}",
                AudioSource source => $"pitch {source.pitch:0.##}",
                GUIText shown => "text " + shown.text,
                Text shown => "text " + shown.text,
                _ => null
            };
            if (said != null)
                text.AppendLine(component.gameObject.name + " " + said);
        }
        // Unlike drawn and log, sounds gather over every frame of the run and over earlier
        // commands too, such as a clip played from a trigger message. They are cleared only after
        // this report.
        if (Host.sounds.Count > 0)
            text.AppendLine("sounds " + string.Join(", ", Host.sounds));
        Host.sounds.Clear();
        return text.ToString();
    }
}
