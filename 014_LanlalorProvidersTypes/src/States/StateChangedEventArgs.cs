using System;

namespace Lanlalor.Providers.Types.States
{
    /// <summary>
    /// The state a machine left and the state it entered.
    /// </summary>
    public class StateChangedEventArgs<T> : EventArgs
    {
        public T StateBefore { get; }
        public T State { get; }

        public StateChangedEventArgs(T stateBefore, T state)
        {
            StateBefore = stateBefore;
            State = state;
        }
    }
}
