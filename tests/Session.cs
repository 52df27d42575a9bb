/*
 * Gives each test a fresh game run. Static fields of the game assembly and the ad-mediation
 * assembly are put back to the values recorded the first time they were read. Language, screen and
 * device are then set to fixed values, and the game starts. Do, Logged and Find drive the running
 * game and read back what EngineHost recorded. Because those statics are shared across the
 * process, the assembly attribute runs the tests one at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Reflection;
using Assets.ZplayMediationSDK.Scripts;
using Play;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>A fresh run of the start for each test: statics back to their first values.</summary>
    static class Session
    {
        public static void Start(SystemLanguage language = SystemLanguage.English)
        {
            // The reset comes before Game.Start, so the start always sees first values rather than
            // what an earlier test left.
            Reset(typeof(GameManager).Assembly);
            Reset(typeof(ZplayMediationAdManager).Assembly);
            Application.systemLanguage = language;
            Screen.width = 1080;
            // This default 1080 × 1920 screen holds until a test sends its own "screen" command.
            Screen.height = 1920;
            SystemInfo.deviceModel = "Console";
            Game.Start();
        }

        /// <summary>
        /// Keyed by field, this holds the value seen on the first reset in the process. A stored
        /// reference type restores the same object, so changes made inside that object stay.
        /// </summary>
        static readonly Dictionary<FieldInfo, object> firstValues = new Dictionary<FieldInfo, object>();

        /// <summary>Puts every static of the game and the services back to its first value.</summary>
        static void Reset(Assembly assembly)
        {
            // Open generic definitions are skipped. So are UnityEngine types, except the
            // UnityEngine.Purchasing namespace. Types with no namespace are kept.
            foreach (Type type in assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition && (t.Namespace == null || !t.Namespace.StartsWith("UnityEngine") || t.Namespace == "UnityEngine.Purchasing")))
            {
                // Running the class constructor first means the snapshot holds the initialized
                // static values rather than defaults.
                RuntimeHelpers.RunClassConstructor(type.TypeHandle);
                foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Constants and readonly statics are left as they are.
                    if (field.IsLiteral || field.IsInitOnly)
                    {
                        continue;
                    }
                    if (!firstValues.ContainsKey(field))
                    {
                        firstValues[field] = field.GetValue(null);
                    }
                    field.SetValue(null, firstValues[field]);
                }
            }
        }

        public static string Do(params string[] lines)
        {
            string last = null;
            foreach (string line in lines)
            {
                // Lines run in order, and only the last line's output is returned, or null when no
                // lines are given.
                last = Game.Do(line);
            }
            return last;
        }

        public static bool Logged(string text)
        {
            // Matches any recorded log line that contains the text anywhere.
            return EngineHost.Log.Any(l => l.Contains(text));
        }

        public static GameObject Find(string name)
        {
            // Returns the first recorded scene object with exactly this name, or null if there is
            // none.
            return EngineHost.SceneObjects.FirstOrDefault(o => o.name == name);
        }
    }
}
