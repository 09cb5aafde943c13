/*
 * Holds two two-state machines for the provider manager, pause and online, both built over the
 * same _stateLock object, and each allows transitions in both directions. Pause starts Unpaused
 * and Online starts Offline.
 */
using Lanlalor.Providers.Types.Enums;
using Lanlalor.Providers.Types.States;


namespace Lanlalor.Priverio.Providers
{
    public class ProviderManagerState
    {
        public StateMachine<PauseState> Pause { get; private set; }
        public StateMachine<OnlineState> Online { get; private set; }

        private object _stateLock = new object();


        public ProviderManagerState()
        {
            Pause = new StateMachine<PauseState>(_stateLock, PauseState.Unpaused)
                .AddTransition(PauseState.Unpaused, PauseState.Paused)
                .AddTransition(PauseState.Paused, PauseState.Unpaused);

            Online = new StateMachine<OnlineState>(_stateLock, OnlineState.Offline)
                .AddTransition(OnlineState.Offline, OnlineState.Online)
                .AddTransition(OnlineState.Online, OnlineState.Offline);
        }
    }
}
