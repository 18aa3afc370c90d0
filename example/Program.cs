// The host program: it plays the Unity engine's part for one level and no more. It builds the
// level's scene as the scene file would, then reads commands from standard input, one a line:
// the touchscreen, a click, what physics reports, and frames of the engine's loop.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Plays the engine for one level: it holds the scene's key components and the fingers that are
/// down, turns each text command into engine state or a direct script call, and steps the loop by
/// hand.
/// </summary>
public class Level
{
    public PlayerCar_Script car;
    public tuchsteering steering;
    public drumcollision1 drum;
    Transform cameraView;
    /// <summary>
    /// Fingers now on the screen; each frame copies them into Input.touches, so a touch lasts until
    /// a lift.
    /// </summary>
    List<Touch> touches = new List<Touch>();

    public Level(int width, int height)
    {
        Screen.width = width;
        Screen.height = height;
        Application.loadedLevelName = "Level1";
        Application.loadedLevel = 1;
        Time.time = 0;
        Time.timeSinceLevelLoad = 0;
        GameObject truck = new GameObject("sattelzugmaschine_02");
        truck.AddComponent<Rigidbody>();
        truck.AddComponent<AudioSource>();
        truck.AddComponent<ConfigurableJoint>();
        car = truck.AddComponent<PlayerCar_Script>();
        car.FrontLeftWheel = truck.AddComponent<WheelCollider>();
        car.FrontRightWheel = truck.AddComponent<WheelCollider>();
        car.BackLeftWheel = truck.AddComponent<WheelCollider>();
        car.BackRightWheel = truck.AddComponent<WheelCollider>();
        car.GearRatio = new float[] { 4, 2, 1 };
        car.horn = new AudioClip { name = "horn" };
        steering = truck.AddComponent<tuchsteering>();
        GameObject camera = new GameObject("Camera");
        // Parenting the camera under the truck lets truck.transform.FindChild("Camera") return it.
        camera.transform.parent = truck.transform;
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        cameraView = camera.transform;
        new GameObject("sattelzugauflieger_tieflader").AddComponent<trialerscript>();
        drum = new GameObject("drum").AddComponent<drumcollision1>();
        // Awake and Start run only after every object exists, so a GameObject.Find by name inside
        // them sees the whole scene.
        car.Awake();
        car.Start();
        drum.Start();
    }

    public void Run(string line)
    {
        // A command missing an argument throws from the index or the parse; Main never passes a
        // blank line.
        string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (word[0])
        {
            case "touch":
                // Dropping the finger first makes a repeated touch with the same id move that
                // finger rather than add a second one.
                Lift(int.Parse(word[1]));
                touches.Add(new Touch { fingerId = int.Parse(word[1]), position = new Vector2(Number(word[2]), Number(word[3])) });
                break;
            case "lift":
                Lift(int.Parse(word[1]));
                break;
            case "click":
                // Frame clears this after OnGUI, so a click acts on one frame only; of two clicks
                // before a frame, the last wins.
                GUI.click = new Vector2(Number(word[1]), Number(word[2]));
                break;
            case "rpm":
                car.FrontLeftWheel.rpm = Number(word[1]);
                car.FrontRightWheel.rpm = Number(word[2]);
                break;
            case "speed":
                // At the starting identity rotation forward is (0, 0, 1), so "speed 50" gives a
                // velocity of (0, 0, 50).
                car.rigidbody.velocity = car.transform.forward * Number(word[1]);
                break;
            case "hit":
                // The count defaults to 1; "hit Aicar 2" gives a collision with two contacts, both
                // tagged Aicar.
                car.OnCollisionEnter(Hit(word[1], word.Length > 2 ? int.Parse(word[2]) : 1));
                break;
            case "drum":
                drum.OnCollisionEnter(Hit(word[1], 1));
                break;
            case "trigger":
                car.OnTriggerEnter(new Collider());
                break;
            case "complete":
                car.levelCompleted = true;
                break;
            case "timeover":
                car.timeOver = true;
                break;
            case "frame":
                // "frame 3" runs three frames, then prints the state once; "frame 0" only prints.
                for (int i = word.Length > 1 ? int.Parse(word[1]) : 1; i > 0; i--)
                    Frame();
                Console.WriteLine(State());
                break;
            default:
                Console.WriteLine("unknown command: " + word[0]);
                break;
        }
    }

    void Lift(int fingerId)
    {
        touches.RemoveAll(each => each.fingerId == fingerId);
    }

    /// <summary>
    /// Invariant culture, so "0.5" parses the same whatever the machine's locale.
    /// </summary>
    static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    static Collision Hit(string tag, int contacts)
    {
        // ContactPoint is a struct, so points[i].otherCollider writes into the array element
        // itself.
        ContactPoint[] points = new ContactPoint[contacts];
        for (int i = 0; i < contacts; i++)
            points[i].otherCollider = new Collider { tag = tag };
        return new Collision { contacts = points };
    }

    // One frame of 0.1 s of game time: Update on every enabled behaviour, then OnGUI.
    void Frame()
    {
        // Scaled by timeScale: at 0 both clocks stand still while frames, and so Update and OnGUI,
        // keep running.
        Time.time += 0.1f * Time.timeScale;
        Time.timeSinceLevelLoad += 0.1f * Time.timeScale;
        // Copied once a frame, so touches and lifts given between frames count from the next one.
        Input.touches = touches.ToArray();
        if (car.enabled)
            car.Update();
        if (steering.enabled)
            steering.Update();
        if (drum.enabled)
            drum.Update();
        // Called even when the car is disabled.
        car.OnGUI();
        GUI.click = null;
    }

    string State()
    {
        Vector3 view = cameraView.position;
        return FormattableString.Invariant($"t={Time.time} throttle={PlayerCar_Script.throttleValue} brake={PlayerCar_Script.brakeValue} gear={(PlayerCar_Script.isParkingGear ? "parking" : "reverse")} xAxis={PlayerCar_Script.xAxis} motor={car.FrontLeftWheel.motorTorque} steer={car.FrontLeftWheel.steerAngle} brakeTorque={car.FrontLeftWheel.brakeTorque} currentGear={car.CurrentGear} pitch={car.audio.pitch} drag={car.rigidbody.drag} speed={GameConstants.PlayerCarSpeed} crashed={PlayerCar_Script.isCrashed} paused={PlayerCar_Script.isPaused} timeScale={Time.timeScale} score={car.score} camera={view.x},{view.y},{view.z}");
    }

    public static void Main(string[] args)
    {
        Level level = args.Length == 2 ? new Level(int.Parse(args[0]), int.Parse(args[1])) : new Level(800, 480);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim().Length > 0)
                level.Run(line);
        }
    }
}
