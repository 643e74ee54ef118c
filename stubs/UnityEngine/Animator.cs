// Stand-in for Unity's engine API (Animator, AnimatorStateInfo). Not Unity: there is no animation graph; the animator
// remembers the state last played. Stand-in additions for the host: AddBehaviour and SetStateLength.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        readonly string state;
        internal AnimatorStateInfo(string state) { this.state = state; }
        public bool IsName(string name) => state != null && (name == state || name == "Base Layer." + state);
    }

    public class Animator : Behaviour
    {
        string state;
        float stateTime;
        readonly Dictionary<string, float> lengths = new Dictionary<string, float>();
        readonly List<(string state, StateMachineBehaviour behaviour)> behaviours = new List<(string, StateMachineBehaviour)>();

        public void Play(string stateName) => Play(stateName, 0);
        public void Play(string stateName, int layer)
        {
            Leave();
            state = stateName;
            stateTime = 0;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo(state);

        /// <summary>Stand-in: the behaviour's OnStateExit is called when the animator leaves that state.</summary>
        public void AddBehaviour(string stateName, StateMachineBehaviour behaviour) => behaviours.Add((stateName, behaviour));

        /// <summary>Stand-in: the state is left after this many seconds of play.</summary>
        public void SetStateLength(string stateName, float seconds) => lengths[stateName] = seconds;

        internal void Tick()
        {
            if (state == null) return;
            stateTime += Time.deltaTime;
            if (lengths.TryGetValue(state, out var len) && stateTime >= len) Leave();
        }

        void Leave()
        {
            if (state == null) return;
            var old = state;
            state = null;
            foreach (var (s, b) in behaviours.ToArray())
                if (s == old)
                    try { b.OnStateExit(this, new AnimatorStateInfo(old), 0); } catch (Exception e) { Debug.LogException(e); }
        }
    }
}
