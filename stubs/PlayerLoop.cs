// Stand-in for Unity's player loop and runtime (MonoBehaviour, coroutines, Time, SceneManager,
// Application, Debug): not Unity. PlayerLoop is the host's side: it holds the scene and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        // Runs to the first yield at once; the player loop goes on with it.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine(this, routine);
            if (c.Step()) PlayerLoop.coroutines.Add(c);
            return c;
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            StartCoroutine(Repeat(methodName, time, repeatRate));

        IEnumerator Repeat(string methodName, float time, float repeatRate)
        {
            for (double next = PlayerLoop.clock + time; ; next += repeatRate)
            {
                yield return new WaitForSeconds((float)(next - PlayerLoop.clock));
                PlayerLoop.Call(this, methodName);
            }
        }
    }

    public sealed class Coroutine
    {
        readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        double wakeAt;
        int yieldFrame;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal bool Alive => owner;

        // Runs to the next yield; false once the routine has ended.
        internal bool Step()
        {
            if (!routine.MoveNext()) return false;
            wakeAt = PlayerLoop.clock + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
            yieldFrame = PlayerLoop.frame;
            return true;
        }

        internal bool Due => yieldFrame < PlayerLoop.frame && PlayerLoop.clock >= wakeAt
            && !(routine.Current is CustomYieldInstruction y && y.keepWaiting)
            && !(routine.Current is AsyncOperation o && !o.isDone);
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    public static class PlayerLoop
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        internal static double clock;
        internal static int frame;

        // Host side: one frame of that length: Start once before the first Update, Update, then
        // the coroutines (and InvokeRepeating calls) that are due on the scene clock.
        public static void RunFrame(float deltaTime)
        {
            if (Application.quitRequested) return;
            frame++;
            clock += deltaTime;
            Time.deltaTime = deltaTime;
            foreach (var b in Behaviours())
                if (b && started.Add(b)) Call(b, "Start");
            foreach (var b in Behaviours())
                if (b) Call(b, "Update");
            foreach (var c in coroutines.ToArray())
                if (!c.Alive || c.Due && !c.Step()) coroutines.Remove(c);
        }

        // Host side: an empty scene at time 0, as at the start of a run.
        public static void Reset()
        {
            Unload();
            coroutines.Clear();
            started.Clear();
            clock = 0;
            frame = 0;
            Application.quitRequested = false;
            SceneManager.requestedScene = null;
            OVRInput.Clear();
        }

        internal static void Unload()
        {
            foreach (var g in scene.ToArray()) Object.Destroy(g);
        }

        static MonoBehaviour[] Behaviours() => Object.FindObjectsOfType<MonoBehaviour>();

        // Unity finds these methods by name, private or not.
        internal static void Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(target, args);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time => (float)PlayerLoop.clock;
    }
}

namespace UnityEngine.SceneManagement
{
    // No scene files exist: loading one empties the scene, and the host reads which was asked for.
    public static class SceneManager
    {
        public static object requestedScene { get; internal set; }

        public static void LoadScene(int sceneBuildIndex) => Load(sceneBuildIndex);
        public static void LoadScene(string sceneName) => Load(sceneName);

        static void Load(object scene)
        {
            PlayerLoop.Unload();
            requestedScene = scene;
        }
    }
}

namespace UnityEngine
{
    public static class Application
    {
        // Host side: once quit is asked, the player loop runs no more frames.
        public static bool quitRequested { get; internal set; }
        public static void Quit() => quitRequested = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
