// Stand-in for Unity's engine API (Animator, AnimatorStateInfo). Not Unity: there is no animation graph; the animator
// remembers the state last played. Stand-in additions for the host: AddBehaviour and SetStateLength.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        readonly string state;
        public AnimatorStateInfo(string state, float time, float length) { this.state = state; this.length = length; normalizedTime = length > 0 ? time / length : 0; }
        public float normalizedTime { get; }
        public float length { get; }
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
            Notify(stateName, (b, info) => b.OnStateEnter(this, info, 0));
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => Info;
        AnimatorStateInfo Info => new AnimatorStateInfo(state, stateTime, state != null && lengths.TryGetValue(state, out var l) ? l : 0);

        /// <summary>Stand-in: the behaviour is told when the animator enters and leaves that state.</summary>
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
            var info = Info;
            state = null;
            Notify(old, (b, _) => b.OnStateExit(this, info, 0));
        }

        void Notify(string stateName, Action<StateMachineBehaviour, AnimatorStateInfo> call)
        {
            var info = Info;
            foreach (var (s, b) in behaviours.ToArray())
                if (s == stateName)
                    try { call(b, info); } catch (Exception e) { Debug.LogException(e); }
        }
    }
}
