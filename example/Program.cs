// The start: plays the engine's and the touch controls' part. It builds the car as its prefab
// would, sends it the engine's messages and reads one command a line from standard input.
using System;
using System.Globalization;
using System.IO;
using BRIDAVEX;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Run(Console.In);
    }

    // The brake light's child path, then the vehicle, its touch input and its sounds, in the
    // order a frame runs them, so the input reaches the vehicle before the sound reads it.
    public static GameObject BuildCar()
    {
        // Each new child is parented to the one before, giving the chain
        // car/Cardisplay/car_out/backlights that a FindChild path with those names follows step by
        // step.
        GameObject car = new GameObject("car");
        Transform parent = car.transform;
        foreach (string step in new[] { "Cardisplay", "car_out", "backlights" })
        {
            GameObject child = new GameObject(step);
            child.transform.parent = parent;
            parent = child.transform;
        }
        car.AddComponent<VehicleController>();
        car.AddComponent<VehicleAudio>();
        car.AddComponent<VehicleMobileInput>();
        CarSoundController sound = car.AddComponent<CarSoundController>();
        // The clip names appear in each line the stub audio source prints, as in "audio gear once
        // volume 0.5".
        sound.gearChange = new AudioClip { name = "gear" };
        sound.brakeAudio = new AudioClip { name = "brake" };
        sound.goldNoise = new AudioClip { name = "gold" };
        sound.crashAudio = new AudioClip { name = "crash" };
        return car;
    }

    public static void Run(TextReader input)
    {
        GameObject car = BuildCar();
        VehicleController vehicle = car.GetComponent<VehicleController>();
        VehicleMobileInput mobileInput = car.GetComponent<VehicleMobileInput>();
        CarSoundController sound = car.GetComponent<CarSoundController>();
        // OnEnable and then Start reach each MonoBehaviour once, before any command is read, as
        // the engine would before the first frame.
        car.SendMessage("OnEnable");
        car.SendMessage("Start");
        string line;
        while ((line = input.ReadLine()) != null)
        {
            // Dropping empty entries lets repeated spaces pass; a blank line gives no words, so
            // the switch sees an empty string and falls to the default.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                switch (words.Length > 0 ? words[0] : "")
                {
                    // The on-screen controls set their positions once; the input keeps them from frame to frame.
                    case "steer": mobileInput.steerInput = Number(words[1]); break;
                    case "throttle": mobileInput.throlleInput = Number(words[1]); break;
                    case "brake": mobileInput.brakeInput = Number(words[1]); break;
                    // Enum.Parse is case-sensitive here, so "gear reverse" throws
                    // ArgumentException and is reported as unknown.
                    case "gear": mobileInput.GearState = Enum.Parse<GEARSTATE>(words[1]); break;
                    case "wheels":
                        // All four wheels get the same speed along z; for example, "wheels 5"
                        // gives each (0, 0, 5).
                        foreach (WheelData wheel in vehicle.wheelData)
                            wheel.velocity = new Vector3(0, 0, Number(words[1]));
                        break;
                    case "frame":
                        // The count defaults to 1; a count of 0 or less runs no Update but still
                        // prints the state line.
                        for (int i = words.Length > 1 ? int.Parse(words[1]) : 1; i > 0; i--)
                            car.SendMessage("Update");
                        // Invariant formatting with at most two decimals prints 0.25 as "0.25" and
                        // 1.0 as "1" on any locale, which the tests match.
                        Console.WriteLine(FormattableString.Invariant(
                            $"steer={vehicle.steerInput:0.##} throttle={vehicle.throttleInput:0.##} brake={vehicle.brakeInput:0.##} maxForward={vehicle.maxSpeedForward:0.##} maxReverse={vehicle.maxSpeedReverse:0.##} light={OnOff(mobileInput.brakeLight.gameObject.activeSelf)} brakeVolume={sound.brakeVolume:0.##} vehicleAudio={OnOff(car.GetComponent<VehicleAudio>().soundOpen)}"));
                        break;
                    case "coin": sound.PlayGoldVoice(); break;
                    case "mute": mobileInput.OnCloseSound(); break;
                    case "unmute": mobileInput.OnOpenSound(); break;
                    case "sound": GameSound.nSound = Switch(words[1]); break;
                    case "carsound": GameSound.nSoundCar = Switch(words[1]); break;
                    case "hit":
                        // The contact's collider is put on the CarWheel layer, looked up in the
                        // project's tag settings, only when the sixth word is "wheel"; otherwise
                        // it stays on layer 0.
                        GameObject part = new GameObject("collider") { layer = words.Length > 5 && words[5] == "wheel" ? LayerMask.NameToLayer("CarWheel") : 0 };
                        // Words one to three give the relative velocity and the fifth gives the
                        // other object's tag, defaulting to Untagged; fewer than four words throw
                        // IndexOutOfRangeException.
                        car.SendMessage("OnCollisionEnter", new Collision
                        {
                            contacts = new[] { new ContactPoint { thisCollider = part.AddComponent<Collider>(), normal = new Vector3(0, 0, 1) } },
                            gameObject = new GameObject("other") { tag = words.Length > 4 ? words[4] : "Untagged" },
                            relativeVelocity = new Vector3(Number(words[1]), Number(words[2]), Number(words[3]))
                        });
                        break;
                    // Throwing FormatException sends unknown verbs through the same catch and
                    // message as bad arguments.
                    default: throw new FormatException();
                }
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
            {
                Console.WriteLine("unknown command: " + line);
            }
        }
    }

    private static float Number(string word)
    {
        // Invariant culture makes "0.5" parse the same way whatever the machine's locale.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    private static bool Switch(string word)
    {
        // Only the exact words "on" and "off" pass; anything else, such as "On", is reported as an
        // unknown command.
        if (word != "on" && word != "off")
            throw new FormatException();
        return word == "on";
    }

    private static string OnOff(bool on)
    {
        return on ? "on" : "off";
    }
}
