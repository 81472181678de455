// Stand-in for the Unity engine's frame loop: the host builds a scene, sets the input and runs frames.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Real seconds a frame lasts; game time runs Time.timeScale times as fast.</summary>
        public const float FrameTime = 0.02f;
        public static readonly Vector3 AtRest = new Vector3(0, 0, -1);

        /// <summary>Where the mouse pointer is (null: off the screen), and whether it clicks this frame.</summary>
        public static Vector3? Pointer;
        public static bool Click;

        internal static readonly List<GameObject> scene = new List<GameObject>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly HashSet<GameObject> hovered = new HashSet<GameObject>();
        internal static readonly List<(MonoBehaviour behaviour, IEnumerator routine, float due)> waiting = new();
        static float time;

        /// <summary>Empties the scene and sets time and input back to their start.</summary>
        public static void Reset()
        {
            scene.Clear();
            started.Clear();
            hovered.Clear();
            waiting.Clear();
            time = 0;
            Time.timeScale = 1;
            Input.touches = new Touch[0];
            Input.acceleration = AtRest;
            Pointer = null;
            Click = false;
            Application.hasQuit = false;
        }

        /// <summary>
        /// One frame: Start for behaviours new to the scene, then the mouse messages, then Update,
        /// then the coroutines whose wait has passed in game time.
        /// </summary>
        public static void Frame()
        {
            Time.deltaTime = FrameTime * Time.timeScale;
            time += Time.deltaTime;
            foreach (MonoBehaviour behaviour in Behaviours())
                if (started.Add(behaviour) && behaviour.Call("Start", null) is IEnumerator routine)
                    Resume(behaviour, routine);
            foreach (GameObject gameObject in scene.ToArray())
            {
                GUIElement element = gameObject.GetComponent<GUIElement>();
                if (element == null)
                    continue;
                bool hit = Pointer.HasValue && element.HitTest(Pointer.Value);
                if (hit ? hovered.Add(gameObject) : hovered.Remove(gameObject))
                    gameObject.Call(hit ? "OnMouseEnter" : "OnMouseExit");
                if (hit && Click)
                    gameObject.Call("OnMouseDown");
            }
            foreach (MonoBehaviour behaviour in Behaviours())
                behaviour.Call("Update", null);
            foreach (var wait in waiting.ToArray())
                if (wait.due <= time && waiting.Remove(wait))
                    Resume(wait.behaviour, wait.routine);
        }

        /// <summary>Runs a coroutine to its next WaitForSeconds, which it then waits out.</summary>
        internal static void Resume(MonoBehaviour behaviour, IEnumerator routine)
        {
            if (routine.MoveNext())
                waiting.Add((behaviour, routine, time + ((WaitForSeconds) routine.Current).seconds));
        }

        static MonoBehaviour[] Behaviours() => scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
    }
}
