using System;
using System.Collections.Generic;

namespace Lanlalor.Providers.Types.States
{
    /// <summary>
    /// A state value that only moves along the transitions added to it. Machines built with the same
    /// lock object change state one at a time. The machine converts to its current state, so it can
    /// be compared with a state value directly.
    /// </summary>
    public class StateMachine<T> where T : struct, Enum
    {
        private readonly object _lock;
        private readonly HashSet<(T From, T To)> _transitions = new HashSet<(T From, T To)>();

        public T State { get; private set; }

        public event EventHandler<StateChangedEventArgs<T>> OnStateChanged;

        public StateMachine(object stateLock, T initialState)
        {
            _lock = stateLock ?? new object();
            State = initialState;
        }

        public StateMachine<T> AddTransition(T from, T to)
        {
            lock (_lock)
            {
                _transitions.Add((from, to));
            }
            return this;
        }

        /// <summary>
        /// Moves to the state when a transition from the current one exists and raises
        /// OnStateChanged after the lock is left. Returns false, and raises nothing, otherwise,
        /// including when the machine is already in that state.
        /// </summary>
        public bool TransitionTo(T state)
        {
            T before;
            lock (_lock)
            {
                if (!_transitions.Contains((State, state)))
                {
                    return false;
                }
                before = State;
                State = state;
            }

            OnStateChanged?.Invoke(this, new StateChangedEventArgs<T>(before, state));
            return true;
        }

        public static implicit operator T(StateMachine<T> stateMachine) => stateMachine.State;
    }
}
