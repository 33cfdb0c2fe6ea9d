// Stand-in for the game's Sandbox.MySandboxGame: the game loop, here only its queue of work for the next frame.
using System;
using System.Collections.Generic;

namespace Sandbox
{
    public class MySandboxGame
    {
        private readonly Queue<Action> _queued = new Queue<Action>();

        public static MySandboxGame Static { get; } = new MySandboxGame();

        /// <summary>Runs the action on the next frame.</summary>
        public void Invoke(Action action, string invokerName)
        {
            _queued.Enqueue(action);
        }

        /// <summary>
        /// For the host, once per frame: runs what was queued before this call. Work queued while
        /// it runs waits for the next frame.
        /// </summary>
        public void ProcessInvokeQueue()
        {
            int n = _queued.Count;
            for (int i = 0; i < n; i++)
            {
                _queued.Dequeue()();
            }
        }

        internal void Reset()
        {
            _queued.Clear();
        }
    }
}
