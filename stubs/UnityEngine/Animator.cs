// Stand-in for Unity's Animator: no animation is played; the parameters and triggers set are kept for inspection.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        /// <summary>The integer and float values set.</summary>
        public Dictionary<string, int> ints { get; } = new Dictionary<string, int>();
        public Dictionary<string, float> floats { get; } = new Dictionary<string, float>();

        /// <summary>The triggers set and not reset.</summary>
        public HashSet<string> triggers { get; } = new HashSet<string>();

        public void SetInteger(string name, int value) { ints[name] = value; }
        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { return floats.TryGetValue(name, out var v) ? v : 0; }
        public void SetTrigger(string name) { triggers.Add(name); }
        public void ResetTrigger(string name) { triggers.Remove(name); }
    }
}
