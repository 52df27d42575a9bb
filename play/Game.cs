/*
 * Drives the game from text commands. Start resets EngineHost and Kit, registers the scenes and
 * opens Splash, and Do then takes one command line at a time. Command splits the line into words
 * and dispatches on the first one. Input commands find an active scene object by name and act on
 * it through EngineHost.Interact or EngineHost.Tap, each followed by one EngineHost.Step; other
 * commands change settings such as language, screen size, ABManager switches, ads or the random
 * seed. A null result means there is nothing to report, and any text is a refusal or, for show, a
 * dump of the scene, whose target numbering and screen coordinates match what throw and tap take.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Assets.ZplayMediationSDK.Scripts;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Play
{
    /// <summary>The host: registers the scenes, opens Splash and turns commands into input.</summary>
    public static class Game
    {
        /// <summary>
        /// The resets come first, and Scenes.Register runs before the first EngineHost.OpenScene
        /// call, which asks for a scene by name.
        /// </summary>
        public static void Start()
        {
            EngineHost.Reset();
            Kit.Reset();
            Scenes.Register();
            EngineHost.OpenScene("Splash");
        }

        /// <summary>Runs one command; a malformed or missing argument is answered with one line.</summary>
        public static string Do(string line)
        {
            // Only parsing and argument errors become a reply, and the filter lets every other
            // exception reach the caller. For example, "tap 10" throws IndexOutOfRangeException on
            // words[2] and returns "bad arguments: tap 10".
            try
            {
                return Command(line);
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException || e is OverflowException)
            {
                return "bad arguments: " + line.Trim();
            }
        }

        static string Command(string line)
        {
            // Splitting on spaces with empty entries removed means repeated spaces never yield
            // empty words; a blank or whitespace-only line returns null and does nothing.
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return null;
            }
            // rest keeps everything after the command word with its inner spacing. For "type  Name
            // hello world" the words are type, Name, hello and world, rest is "Name  hello world",
            // and the type case cuts that again into Name and "hello world".
            string rest = words.Length > 1 ? line.Trim().Substring(words[0].Length).Trim() : string.Empty;
            switch (words[0])
            {
                case "wait":
                    // Invariant culture makes "0.5" parse the same under every system locale.
                    EngineHost.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                    return null;
                case "press":
                    return Press(rest);
                case "tap":
                    // tap takes raw screen coordinates, the same form that show prints through
                    // Point.
                    EngineHost.Tap(new Vector2(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture)));
                    EngineHost.Step();
                    return null;
                case "throw":
                    // Targets are numbered from 1 in LiveTargets order.
                    return Throw(int.Parse(words[1]));
                case "type":
                    return Type(words[1], rest.Substring(words[1].Length).Trim());
                case "toggle":
                    Toggle toggle = Active<Toggle>(rest);
                    if (toggle == null)
                    {
                        return "no toggle " + rest;
                    }
                    // The flip runs inside EngineHost.Interact like the other inputs, and a
                    // missing toggle is reported instead of thrown.
                    EngineHost.Interact(() => toggle.isOn = !toggle.isOn);
                    EngineHost.Step();
                    return null;
                case "scene":
                    EngineHost.OpenScene(rest);
                    return null;
                case "lang":
                    // The parse ignores case, so "lang french" selects SystemLanguage.French; an
                    // unknown name throws ArgumentException and is answered as bad arguments.
                    Application.systemLanguage = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), rest, true);
                    return null;
                case "screen":
                    (Screen.width, Screen.height) = (int.Parse(words[1]), int.Parse(words[2]));
                    return null;
                case "device":
                    SystemInfo.deviceModel = rest;
                    return null;
                case "ab":
                    // The switch is found by its exact field name through reflection on ABManager,
                    // and only a bool field is accepted; SetValue with a null target sets it as a
                    // static. Any word other than "on" sets it false, so "ab SkinsMode yes" turns
                    // the switch off.
                    FieldInfo field = typeof(ABManager).GetField(words[1]);
                    if (field == null || field.FieldType != typeof(bool))
                    {
                        return "no switch " + words[1];
                    }
                    field.SetValue(null, words[2] == "on");
                    return null;
                case "ads":
                    // "off" disables ads, "skip" keeps them on and sets CloseNextEarly, and any
                    // other word turns ads on without early closing.
                    ZplayMediationAdManager.AdsOn = words[1] != "off";
                    ZplayMediationAdManager.CloseNextEarly = words[1] == "skip";
                    return null;
                case "debug":
                    SettingManager.MediationManagerSetting.GetDebugMode = words[1] == "on";
                    return null;
                case "seed":
                    // Seeding UnityEngine.Random makes later random results repeat for the same
                    // seed.
                    UnityEngine.Random.InitState(int.Parse(words[1]));
                    return null;
                case "show":
                    return Show();
                default:
                    return "unknown command " + words[0];
            }
        }

        static T Active<T>(string name) where T : Component
        {
            // Objects are checked in EngineHost.SceneObjects order, and inactive ones or ones
            // without a T are skipped. A hidden object sharing a name with a visible one therefore
            // does not shadow it.
            return EngineHost.SceneObjects.Where(o => o.name == name && o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
        }

        static string Press(string name)
        {
            Button button = Active<Button>(name);
            if (button == null)
            {
                return "no active button " + name;
            }
            // A button that is present but not interactable is reported, and its listeners are not
            // invoked.
            if (!button.interactable)
            {
                return name + " is not interactable";
            }
            // onClick.Invoke runs every listener on the button, inside EngineHost.Interact.
            EngineHost.Interact(button.onClick.Invoke);
            EngineHost.Step();
            return null;
        }

        static string Type(string name, string text)
        {
            // The object must be active and carry an InputField or a Text.
            GameObject go = EngineHost.SceneObjects.FirstOrDefault(o => o.name == name && o.activeInHierarchy && (o.GetComponent<InputField>() != null || o.GetComponent<Text>() != null));
            if (go == null)
            {
                return "no field " + name;
            }
            EngineHost.Interact(() =>
            {
                // When an object has both components, the InputField gets the text and the Text is
                // left unchanged.
                if (go.GetComponent<InputField>() != null)
                {
                    go.GetComponent<InputField>().text = text;
                }
                else
                {
                    go.GetComponent<Text>().text = text;
                }
                // A handler registered for this object in Kit.TypeHandlers runs after the text is
                // set, within the same Interact call.
                if (Kit.TypeHandlers.TryGetValue(go, out Action handler))
                {
                    handler();
                }
            });
            EngineHost.Step();
            return null;
        }

        /// <summary>Live targets in a fixed order: left to right, then top to bottom.</summary>
        public static GameObject[] LiveTargets()
        {
            // x is rounded to two decimals, so targets in one column at x 1.499 and 1.501 both
            // sort under 1.5 and are then ordered top first by y. The tag is the one Scenes.Target
            // puts on each target's image.
            return GameObject.FindGameObjectsWithTag("LiveTargets").OrderBy(t => Math.Round(t.transform.position.x, 2)).ThenByDescending(t => t.transform.position.y).ToArray();
        }

        public static Vector3 ScreenPoint(Vector3 world)
        {
            // Camera.main is the camera tagged MainCamera, which Scenes.TheGame sets on its
            // camera.
            return Camera.main.WorldToScreenPoint(world);
        }

        static string Throw(int n)
        {
            GameObject[] targets = LiveTargets();
            // n is 1-based: "throw 1" taps the leftmost target, and 0 or a number above the count
            // is reported.
            if (n < 1 || n > targets.Length)
            {
                return "no live target " + n;
            }
            EngineHost.Tap(ScreenPoint(targets[n - 1].transform.position));
            EngineHost.Step();
            return null;
        }

        static string Show()
        {
            StringBuilder s = new StringBuilder();
            s.AppendLine("scene: " + SceneManager.GetActiveScene().name);
            s.AppendLine("prefs: " + string.Join(", ", PlayerPrefs.All.Select(p => p.Key + "=" + p.Value)));
            // Round state and positions are listed only in TheGame, while the buttons and texts
            // below are listed in any scene.
            if (SceneManager.GetActiveScene().name == "TheGame")
            {
                s.AppendLine(string.Format("round: score {0}, axes left {1}, targets left {2}, round {3}, passed {4}, failed {5}, boss {6}, frenzy {7}",
                    GameManager.Score, AxeManager.AxesThisRound, GameManager.TargetsThisLevel, GameManager.RoundCounter,
                    GameManager.LevelPassed, GameManager.LevelFailed, GameManager.BossGenerated, GameManager.FrenzyMode));
                GameObject[] targets = LiveTargets();
                for (int i = 0; i < targets.Length; i++)
                {
                    s.AppendLine("target " + (i + 1) + ": " + Point(targets[i].transform.position));
                }
                // Skulls are numbered left to right by x alone, and they are found by their
                // CheckForBadAxe component, not by a tag.
                GameObject[] skulls = EngineHost.SceneObjects.Where(o => o.GetComponent<CheckForBadAxe>() != null).OrderBy(o => o.transform.position.x).ToArray();
                for (int i = 0; i < skulls.Length; i++)
                {
                    s.AppendLine("skull " + (i + 1) + ": " + Point(skulls[i].transform.position));
                }
                GameObject board = GameObject.FindGameObjectWithTag("TargetParent");
                // The boss centre is printed only while GameManager.BossGenerated is set and an
                // object tagged TargetParent exists.
                if (GameManager.BossGenerated && board != null)
                {
                    s.AppendLine("boss centre: " + Point(board.transform.position));
                }
            }
            foreach (GameObject go in EngineHost.SceneObjects.Where(o => o.activeInHierarchy))
            {
                // The Button check comes first, so an object with both components appears once, as
                // a button; non-interactable buttons are marked (off).
                if (go.GetComponent<Button>() != null)
                {
                    s.AppendLine("button " + go.name + (go.GetComponent<Button>().interactable ? string.Empty : " (off)"));
                }
                else if (go.GetComponent<Text>() != null)
                {
                    // Newlines are escaped so that each text stays on one output line.
                    s.AppendLine("text " + go.name + " (size " + go.GetComponent<Text>().fontSize + "): " + go.GetComponent<Text>().text.Replace("\n", "\\n"));
                }
            }
            // TrimEnd drops the final line break left by AppendLine.
            return s.ToString().TrimEnd();
        }

        static string Point(Vector3 world)
        {
            Vector3 p = ScreenPoint(world);
            // Coordinates are rounded to whole pixels, the form that "tap x y" takes.
            return Math.Round(p.x) + " " + Math.Round(p.y);
        }
    }
}
