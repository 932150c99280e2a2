// The host's part that Unity plays on a phone: the platform, the ad service's settings, the frame
// loop at 60 frames a second of game time, and the typed commands that stand for taps and touches.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Set true by Start and cleared by Stop or by the quit command; Run returns it, so the reading
    /// loop in Main ends once it is false.
    /// </summary>
    static bool running;

    public static void Start()
    {
        // Threads that have set no culture of their own read and print numbers with a dot, so
        // "tilt 0.5" and the figures that Describe prints do not depend on the machine.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        Application.platform = RuntimePlatform.Android;
        ConsoliAds.Instance.supportEmail = "support@example.com";
        ConsoliAds.Instance.moreFunPage = "https://example.com/more-games";
        ConsoliAds.Instance.rateUsPage = "https://example.com/store";
        running = true;
        // Removing before adding leaves Stop subscribed only once, even if Start runs more than
        // once.
        Application.quitting -= Stop;
        Application.quitting += Stop;
        // Scenes must be registered before the load, because Engine builds a scene from the action
        // registered under its index.
        Scenes.Register();
        UnityEngine.SceneManagement.SceneManager.LoadScene(0);
        Step();
    }

    static void Stop()
    {
        running = false;
    }

    /// <summary>Runs one command; false once the game has quit.</summary>
    public static bool Run(string line)
    {
        // Runs of spaces give no empty words, so "tap  RaceBtn" works and a blank line gives an
        // empty array.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            // An empty array maps to the empty case, which does nothing but report whether the
            // game still runs.
            switch (w.Length == 0 ? "" : w[0])
            {
                case "": break;
                // A missing word throws IndexOutOfRangeException; the catch below prints it and
                // the next command still runs.
                case "tap": Tap(w[1]); break;
                case "touch": Touch(w[1], w[2]); break;
                case "key":
                    // The word must match a KeyCode member exactly, as in "key Escape"; Step
                    // clears the key after this one frame.
                    Input.keys.Add(Enum.Parse<KeyCode>(w[1]));
                    Step();
                    break;
                // No frame runs here: the tilt holds until the next tilt command, and scripts
                // first see it in the next frame that another command runs.
                case "tilt": Input.acceleration = new Vector3(float.Parse(w[1]), 0, 0); break;
                case "enter": Enter(w[1], w[2], w.Length > 3 ? int.Parse(w[3]) : 1); break;
                case "leave": Leave(w[1], w[2]); break;
                case "wait":
                    // Seconds become frames at 60 a second, rounded: "wait 0.5" runs 30 Steps,
                    // "wait 2" runs 120, and anything under about 0.0084 runs none.
                    for (int i = (int)Math.Round(float.Parse(w[1]) * 60); i > 0; i--)
                    {
                        Step();
                    }
                    break;
                case "background":
                    // The scripts of each active object get OnApplicationPause(true) at once, with
                    // no frame after it and no matching false.
                    foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>())
                    {
                        go.SendMessage("OnApplicationPause", true);
                    }
                    break;
                case "show":
                    // Describe searches inactive objects too, so a hidden screen can still be
                    // shown.
                    foreach (string name in w.Skip(1))
                    {
                        Console.WriteLine(Describe(name));
                    }
                    break;
                case "prefs":
                    // With a name and a number, the int is stored first and then every preference
                    // is listed; with fewer words the command only lists them.
                    if (w.Length > 2)
                    {
                        PlayerPrefs.SetInt(w[1], int.Parse(w[2]));
                    }
                    foreach (var pref in PlayerPrefs.values)
                    {
                        Console.WriteLine(pref.Key + "=" + pref.Value);
                    }
                    break;
                case "quit": running = false; break;
                default:
                    Console.WriteLine("usage: tap NAME | touch NAME began|ended | key Escape | tilt X | enter A B [N] | leave A B | wait SECONDS | background | show NAME... | prefs [NAME NUMBER] | quit");
                    break;
            }
        }
        catch (Exception e)
        {
            // A script's exception is logged and the game goes on, as in Unity's console.
            Console.WriteLine(e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
        }
        return running;
    }

    /// <summary>One frame; a key is held and a touch begins or ends for that frame only.</summary>
    public static void Step()
    {
        // Scripts see this frame's keys and touches first; they are cleared or moved on only
        // afterwards.
        Engine.Frame();
        Input.keys.Clear();
        // An ended touch is seen in exactly one frame and then dropped.
        Input.touches.RemoveAll(t => t.phase == TouchPhase.Ended);
        // Touches still held become Stationary, so a Began phase also lasts a single frame.
        Input.touches = Input.touches.Select(t => new Touch { position = t.position, phase = TouchPhase.Stationary }).ToList();
    }

    /// <summary>Runs the button's handlers only while its Button is enabled and its object active.</summary>
    static void Tap(string name)
    {
        // Find returns only active objects, so a tap on a hidden or missing object, or on one
        // without a Button, does nothing.
        Button button = GameObject.Find(name)?.GetComponent<Button>();
        if (button != null && button.enabled)
        {
            // No frame runs here; Update first sees what the handlers changed in the next command
            // that steps.
            button.onClick.Invoke();
        }
    }

    /// <summary>A finger on or off the 3D object, at the screen point over it.</summary>
    static void Touch(string name, string phase)
    {
        // The finger lands at the object's world x and y, and z is dropped; if the object is
        // inactive or missing, Find gives null and Run prints the NullReferenceException.
        Vector2 at = GameObject.Find(name).transform.position;
        // A second touch at the same point replaces the first, so "touch Gas began" followed by
        // "touch Gas ended" leaves a single ended finger.
        Input.touches.RemoveAll(t => t.position == at);
        Input.touches.Add(new Touch { position = at, phase = phase == "began" ? TouchPhase.Began : TouchPhase.Ended });
        Step();
    }

    /// <summary>A runs into up to count active objects named or tagged other, one a frame, and stays inside.</summary>
    static void Enter(string name, string other, int count)
    {
        GameObject a = GameObject.Find(name);
        // Only enabled colliders on active objects count, and never A itself; Distinct keeps an
        // object with two colliders from being entered twice, and Take keeps the first count in
        // scene order.
        var targets = UnityEngine.Object.FindObjectsOfType<Collider>()
            .Where(c => c.enabled && c.gameObject != a && (c.name == other || c.gameObject.CompareTag(other)))
            .Select(c => c.gameObject).Distinct().Take(count).ToList();
        foreach (GameObject b in targets)
        {
            // Both sides get the message, each with the other's first Collider.
            a.SendMessage("OnTriggerEnter", b.GetComponent<Collider>());
            b.SendMessage("OnTriggerEnter", a.GetComponent<Collider>());
            // One Step runs per target, so "enter Player cornfield 3" takes three frames and the
            // scripts run between entries.
            Step();
        }
    }

    /// <summary>A leaves the active objects named or tagged other.</summary>
    static void Leave(string name, string other)
    {
        GameObject a = GameObject.Find(name);
        // Unlike Enter, this takes every active object with the name or tag, with or without an
        // enabled collider, and runs a single Step after all of them.
        foreach (GameObject b in UnityEngine.Object.FindObjectsOfType<GameObject>().Where(go => go != a && (go.name == other || go.CompareTag(other))))
        {
            a.SendMessage("OnTriggerExit", b.GetComponent<Collider>());
            b.SendMessage("OnTriggerExit", a.GetComponent<Collider>());
        }
        Step();
    }

    static string Describe(string name)
    {
        // Inactive objects count too; when two objects share a name, the one made first wins.
        GameObject go = UnityEngine.Object.FindObjectsOfType<GameObject>(true).FirstOrDefault(o => o.name == name);
        if (go == null)
        {
            return name + " not found";
        }
        string text = name + " active=" + go.activeInHierarchy + " pos=" + go.transform.localPosition + " scale=" + go.transform.localScale;
        // Angles are added only when they are not zero.
        if (go.transform.localEulerAngles != Vector3.zero)
        {
            text += " angles=" + go.transform.localEulerAngles;
        }
        if (go.GetComponent<Renderer>() is Renderer renderer)
        {
            // The texture name is added only when the material has one.
            text += " renderer=" + renderer.enabled + (renderer.material.mainTexture is Texture texture ? " texture=" + texture.name : "");
        }
        if (go.GetComponent<WheelCollider>() is WheelCollider wheel)
        {
            text += " motor=" + wheel.motorTorque + " brake=" + wheel.brakeTorque + " steer=" + wheel.steerAngle;
        }
        if (go.GetComponent<Image>()?.sprite is Sprite sprite)
        {
            text += " sprite=" + sprite.name;
        }
        if (go.GetComponent<Slider>() is Slider slider)
        {
            // The 0.## format prints 0.5 as "0.5" and 1 as "1", while the pitch always keeps two
            // decimals, as "1.00".
            text += " value=" + slider.value.ToString("0.##");
        }
        if (go.GetComponent<AudioSource>() is AudioSource audio)
        {
            text += " playing=" + audio.isPlaying + " pitch=" + audio.pitch.ToString("0.00");
        }
        return text;
    }
}
