// Stand-in for the Unity engine, written from its callers in src/ and example/: rendering, effects, animation
// and UI components as plain state that the host shows, and scenes by build index.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object { }

    public class Renderer : Component
    {
        public Material material;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Animator : Component
    {
        public float speed = 1;
        Dictionary<string, bool> parameters;
        public void SetBool(string name, bool value) => (parameters ??= new Dictionary<string, bool>())[name] = value;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Button : Component
    {
        public Events.UnityAction onClick;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        /// <summary>The scenes by build index: each builds its objects when loaded (the host makes them).</summary>
        public static readonly List<Action> scenes = new List<Action>();
        static int active = -1;
        static int? requested;

        /// <summary>Replaces every object with the scene's at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => requested = sceneBuildIndex;

        public static Scene GetActiveScene() => new Scene { buildIndex = active };

        internal static int? TakeRequest()
        {
            var scene = requested;
            requested = null;
            return scene;
        }

        internal static void Build(int index)
        {
            active = index;
            scenes[index]();
        }

        internal static void Reset()
        {
            scenes.Clear();
            active = -1;
            requested = null;
        }
    }
}
