/*
 * Builds scene content in code the way an editor would by hand: plain and interface objects, wired
 * buttons, fields and toggles, placeholder art and prefabs. Every interface helper goes through
 * Ui, which puts a RectTransform first and then calls Obj. Art and prefabs share one cache keyed
 * by kind and name, so a repeated name returns the same instance, and Mat changes that shared
 * instance. Input fields put their handler in TypeHandlers, keyed by their object, and Reset
 * empties both the cache and the handlers.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Play
{
    /// <summary>What the editor would do by hand: objects, interface parts and blank art.</summary>
    public static class Kit
    {
        /// <summary>Handlers for the `type` command, by the field's object.</summary>
        public static readonly Dictionary<GameObject, Action> TypeHandlers = new Dictionary<GameObject, Action>();

        /// <summary>
        /// Cache for Blank and Prefab, keyed "Type:name" or "Prefab:name";
        /// Blank&lt;Sprite&gt;("Play") is stored under Sprite:Play, apart from
        /// Blank&lt;Material&gt;("Play").
        /// </summary>
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static void Reset()
        {
            // Once both are cleared, the next Blank or Prefab call makes a fresh instance, and
            // fields created earlier lose their type handlers.
            TypeHandlers.Clear();
            assets.Clear();
        }

        public static GameObject Obj(string name, Transform parent = null, bool active = true, params Type[] components)
        {
            GameObject go = new GameObject(name, components);
            if (parent != null)
            {
                go.transform.SetParent(parent, false);
            }
            if (!active)
            {
                go.SetActive(false);
            }
            return go;
        }

        public static GameObject Obj(string name, Transform parent, Vector3 localPosition, params Type[] components)
        {
            GameObject go = Obj(name, parent, true, components);
            go.transform.localPosition = localPosition;
            return go;
        }

        public static GameObject Ui(string name, Transform parent, bool active = true, params Type[] components)
        {
            List<Type> all = new List<Type>(components);
            // RectTransform goes ahead of any UI components passed in, so the object's transform
            // is a RectTransform before they are added.
            all.Insert(0, typeof(RectTransform));
            return Obj(name, parent, active, all.ToArray());
        }

        public static Text Label(string name, Transform parent, bool active = true, string text = "")
        {
            Text label = Ui(name, parent, active, typeof(Text)).GetComponent<Text>();
            label.text = text;
            return label;
        }

        public static Image Picture(string name, Transform parent, bool active = true)
        {
            Image image = Ui(name, parent, active, typeof(Image)).GetComponent<Image>();
            // The sprite is keyed by the object's name, so every picture with the same name shares
            // one sprite.
            image.sprite = Blank<Sprite>(name);
            return image;
        }

        public static Button Press(string name, Transform parent, UnityAction onClick, bool active = true)
        {
            GameObject go = Ui(name, parent, active, typeof(Image), typeof(Button));
            go.GetComponent<Image>().sprite = Blank<Sprite>(name);
            Button button = go.GetComponent<Button>();
            if (onClick != null)
            {
                button.onClick.AddListener(onClick);
            }
            return button;
        }

        public static InputField Field(string name, Transform parent, Action onEnd, bool active = true)
        {
            InputField field = Ui(name, parent, active, typeof(Image), typeof(InputField)).GetComponent<InputField>();
            if (onEnd != null)
            {
                // Stored by the field's object, replacing any handler already stored for it; with
                // a null handler nothing is stored and the field has no type handler.
                TypeHandlers[field.gameObject] = onEnd;
            }
            return field;
        }

        public static Toggle Switch(string name, Transform parent, UnityAction<bool> onChanged)
        {
            Toggle toggle = Ui(name, parent, true, typeof(Image), typeof(Toggle)).GetComponent<Toggle>();
            toggle.onValueChanged.AddListener(onChanged);
            return toggle;
        }

        /// <summary>A blank placeholder for art: a sprite, texture or material of that name.</summary>
        public static T Blank<T>(string name) where T : Object
        {
            string key = typeof(T).Name + ":" + name;
            if (!assets.TryGetValue(key, out Object found))
            {
                // Needs a public constructor of T taking one string; it runs only on the first
                // request for a key.
                found = (Object)Activator.CreateInstance(typeof(T), name);
                assets[key] = found;
            }
            return (T)found;
        }

        public static Material Mat(string name, Color color)
        {
            Material material = Blank<Material>(name);
            // The color is set on the cached instance, so everything holding a material of this
            // name sees the new color.
            material.color = color;
            return material;
        }

        public static Material[] Mats(string name, int count)
        {
            Material[] list = new Material[count];
            for (int i = 0; i < count; i++)
            {
                // Names are name plus index: Mats("TargetLook", 8) gives TargetLook0 to
                // TargetLook7, each cached like any Blank.
                list[i] = Blank<Material>(name + i);
            }
            return list;
        }

        /// <summary>A prefab: built once, outside the scene, kept across scene loads.</summary>
        public static GameObject Prefab(string name, Action<GameObject> fill)
        {
            string key = "Prefab:" + name;
            // fill runs only on the first call for a name; later calls return the cached object
            // and ignore their fill.
            if (!assets.TryGetValue(key, out Object found))
            {
                GameObject go = null;
                EngineHost.Build(() =>
                {
                    go = new GameObject(name);
                    fill(go);
                    EngineHost.MakePrefab(go);
                });
                found = go;
                assets[key] = found;
            }
            return (GameObject)found;
        }

        /// <summary>A plain effect prefab with a look.</summary>
        public static GameObject Effect(string name)
        {
            return Prefab(name, go => go.AddComponent<MeshRenderer>().material = Blank<Material>(name));
        }

        /// <summary>Sets a serialized field by name, as the editor does (private [SerializeField] ones too).</summary>
        public static void Set(object target, string field, object value)
        {
            // The field must exist on the target's runtime type; NonPublic reaches private fields
            // declared on that type, but not private ones of its base classes.
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
        }

        public static Color[] Colors(int count)
        {
            Color[] list = new Color[count];
            for (int i = 0; i < count; i++)
            {
                // Even steps from blue to orange: with count 20 the fraction is i/19, so index 0
                // is the start color and index 19 the end. A count of 1 divides by 1 and gives the
                // start color alone.
                list[i] = Color.Lerp(new Color(0.2f, 0.3f, 0.8f), new Color(0.9f, 0.4f, 0.1f), i / (float)Math.Max(count - 1, 1));
            }
            return list;
        }

        public static T[] Many<T>(int count, Func<int, T> make)
        {
            T[] list = new T[count];
            for (int i = 0; i < count; i++)
            {
                list[i] = make(i);
            }
            return list;
        }
    }
}
