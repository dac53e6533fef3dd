// A plain stand-in for the Unity engine, which no registry serves: only the members that the game's scripts
// and its host (example/) call, doing the engine's part in a console program. It is not the engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        public bool activeSelf { get; private set; } = true;
        public GameObject gameObject => this;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }
    }

    public class Component
    {
        public GameObject gameObject { get; } = new GameObject();
    }

    public class MonoBehaviour : Component
    {
        static float clock;
        static readonly List<(float due, MonoBehaviour target, string methodName)> calls = new List<(float, MonoBehaviour, string)>();

        public void Invoke(string methodName, float time)
        {
            calls.Add((clock + time, this, methodName));
        }

        // The host's clock: moves it on by the seconds given and runs, in order, the Invoke calls that fall due.
        public static void AdvanceClock(float seconds)
        {
            float end = clock + seconds;
            while (calls.Count > 0)
            {
                var call = calls.OrderBy(c => c.due).First();
                if (call.due > end) break;
                calls.Remove(call);
                clock = call.due;
                call.target.GetType().GetMethod(call.methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(call.target, null);
            }
            clock = end;
        }
    }

    public class Sprite
    {
        public string name;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Application
    {
        // Set by Quit; the host's loop ends the program when it is, as Unity does after the frame.
        public static bool quitRequested;

        public static void Quit()
        {
            quitRequested = true;
        }
    }
}

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public bool interactable = true;
    }

    public class Slider : Component
    {
        float current;
        public bool interactable = true;
        // Called with the new value whenever it changes, as Unity's OnValueChanged.
        public Action<float> onValueChanged;

        public float value
        {
            get { return current; }
            set
            {
                // Unity's Slider clamps the value to minValue and maxValue and rounds it when
                // wholeNumbers is set; this one keeps any value given.
                if (value == current) return;
                current = value;
                onValueChanged?.Invoke(value);
            }
        }
    }

    public class Text : Component
    {
        public string text;
    }
}
