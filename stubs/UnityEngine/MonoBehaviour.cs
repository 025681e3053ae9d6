// Part of the Unity engine stand-in: Behaviour, MonoBehaviour, coroutines (Coroutine, WaitForSeconds) and the [RPC] attribute.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Behaviour : Component
    {
        internal bool enabled_ = true;
        public bool enabled { get => enabled_; set => enabled_ = value; }
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started;

        /// <summary>Runs the routine now up to its first yield; the engine resumes it each frame (see Engine.Step).</summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { owner = this };
            if (routine == null) { co.done = true; return co; }
            co.stack.Push(routine);
            Engine.coroutines.Add(co);
            Engine.Resume(co);
            return co;
        }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waitFor;      // null, WaitForSeconds, WWW, Coroutine or anything else (= next frame)
        internal double waitUntil;    // for WaitForSeconds: scaled Time.time to reach
        internal int waitFrame;       // never resumed in the frame it yielded
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Marks a method the network layer (uLink stand-in) may call by name.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class RPC : Attribute { }
}
