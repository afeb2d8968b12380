/*
 * Runs the player for tests. The constructor clears each static m_Instance found on base classes,
 * so singletons start empty as in a new process. It then builds a Host around a captured output
 * writer, seeds PlayerPrefs and opens the scene. Do, Started and Until advance the run, the static
 * helpers read live objects through Engine, and Dispose quits the host and fails the test on any
 * logged error. Tests run one at a time because that state is static.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using BELLERIA;
using Player;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>One run of the player, as a fresh process would start it, driven by its commands.</summary>
    public sealed class Play : IDisposable
    {
        public readonly StringWriter Output = new StringWriter();
        readonly Host host;

        public Play(string scene = "Battle", string language = "English", int width = 1920, string prefs = null, params string[] savedPrefs)
        {
            // Walks each type's base chain because m_Instance is declared on base classes; types
            // without the field are skipped by ?.
            foreach (var type in typeof(DataManager).Assembly.GetTypes())
                for (var t = type.BaseType; t != null; t = t.BaseType)
                    t.GetField("m_Instance", BindingFlags.Static | BindingFlags.NonPublic)?.SetValue(null, null);
            InGameInfo.isPlayStartUI = true;
            host = new Host(Output, prefs, language, width, 1080, 1);
            // Reads key and value pairs: a value that parses as an int is stored as an int, any
            // other as a string, and an odd last key is ignored. They are written after the host
            // exists and before the scene opens, so the scene's startup reads them.
            for (int i = 0; i + 1 < savedPrefs.Length; i += 2)
                if (int.TryParse(savedPrefs[i + 1], out var n)) PlayerPrefs.SetInt(savedPrefs[i], n);
                else PlayerPrefs.SetString(savedPrefs[i], savedPrefs[i + 1]);
            host.Open(scene);
        }

        public Play Do(params string[] commands)
        {
            foreach (var command in commands) host.Run(command);
            return this;
        }

        public static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }
        public static GameObject Obj(string name) { return Engine.Objects.First(o => o.name == name); }
        public static bool Shown(string name) { return Engine.Objects.Any(o => o.name == name && o.activeInHierarchy); }
        public static string Text(string name) { return Obj(name).GetComponent<Text>().text; }
        public static Vector3 Ball { get { return Find<CharacterAI>().transform.position; } }
        public static Vector3 Velocity { get { return Find<CharacterAI>().GetComponent<Rigidbody>().velocity; } }
        public string Log { get { return Output.ToString(); } }

        /// <summary>Starts play from the start screen and waits out its two seconds.</summary>
        public Play Started(params string[] before)
        {
            // 101 frames is 2.02 s, just past the start screen's two-second wait.
            return Do(before).Do("click StartGame", "frames 101");
        }

        /// <summary>Runs frames until the condition holds; fails after the limit.</summary>
        public Play Until(Func<bool> condition, int limit = 3000)
        {
            // The condition is checked before each frame, so a condition that already holds runs
            // no frame, and at most limit frames run before the assert fails.
            for (int i = 0; !condition(); i++)
            {
                Assert.True(i < limit, "condition not reached in " + limit + " frames");
                Engine.Frame();
            }
            return this;
        }

        public void Dispose()
        {
            // Quit runs first so that errors logged during shutdown also count.
            host.Quit();
            Assert.Empty(Engine.errors);
        }
    }
}
