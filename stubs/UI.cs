// Stand-in for the engine's UI, the UI-extension scroll snap and scene management (see README.md).
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            readonly List<Action> listeners = new List<Action>();
            public void AddListener(Action call) { listeners.Add(call); }
            public void Invoke() { foreach (var call in listeners.ToArray()) call(); }
        }
    }
}

namespace UnityEngine.UI.Extensions
{
    /// <summary>Stand-in for the UI-extension scroll snap: the page that the player swiped to.</summary>
    public class HorizontalScrollSnap : MonoBehaviour
    {
        public int _currentPage;
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public string name;
    }

    public class AsyncOperation
    {
        internal string scene;
        bool allow = true;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        public bool allowSceneActivation
        {
            get { return allow; }
            set
            {
                allow = value;
                if (!isDone) Engine.pendingScene = value ? scene : null;
            }
        }
    }

    /// <summary>Scenes are registered by name by the host, as the build settings list them.</summary>
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<AsyncOperation> loading = new List<AsyncOperation>();
        static string active;

        public static void Register(string name, Action build) { scenes[name] = build; }

        internal static void Reset() { loading.Clear(); active = null; }

        public static Scene GetActiveScene() { return new Scene { name = active }; }

        public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            var operation = new AsyncOperation { scene = sceneName, progress = 0.9f };
            loading.Add(operation);
            Engine.pendingScene = sceneName;
            return operation;
        }

        /// <summary>Builds the scene once the engine has destroyed what DontDestroyOnLoad did not keep.</summary>
        internal static void Build(string name)
        {
            foreach (var operation in loading.FindAll(o => o.scene == name && o.allowSceneActivation))
            {
                operation.progress = 1f;
                operation.isDone = true;
                loading.Remove(operation);
            }
            active = name;
            loading.Clear();
            Engine.BuildScene(scenes[name]);
        }

        /// <summary>The host's first load, before any frame runs.</summary>
        public static void Open(string name)
        {
            Engine.pendingScene = name;
            Engine.EndOfFrame();
        }
    }
}
