using Lanlalor.Providers.Types.Enums;

namespace Lanlalor.Providers.Types.States
{
    /// <summary>
    /// Sign-in and connectivity state of one provider; both machines share one lock.
    /// A provider starts signed out of any session and online.
    /// </summary>
    public class ProviderState
    {
        private readonly object _stateLock = new object();

        public StateMachine<SignInState> SignIn { get; private set; }
        public StateMachine<OnlineState> Online { get; private set; }

        public ProviderState()
        {
            // A session start begins sign-in, which ends authenticated or not; the two outcomes
            // can follow each other, and ending the session is allowed from every state.
            SignIn = new StateMachine<SignInState>(_stateLock, SignInState.SignOut)
                .AddTransition(SignInState.SignOut, SignInState.SignInStarted)
                .AddTransition(SignInState.SignInStarted, SignInState.SignInAuthenticated)
                .AddTransition(SignInState.SignInStarted, SignInState.SignInUnauthenticated)
                .AddTransition(SignInState.SignInAuthenticated, SignInState.SignInUnauthenticated)
                .AddTransition(SignInState.SignInUnauthenticated, SignInState.SignInAuthenticated)
                .AddTransition(SignInState.SignInStarted, SignInState.SignOut)
                .AddTransition(SignInState.SignInAuthenticated, SignInState.SignOut)
                .AddTransition(SignInState.SignInUnauthenticated, SignInState.SignOut);

            // Going offline starts canary probing; a successful probe brings it back online.
            Online = new StateMachine<OnlineState>(_stateLock, OnlineState.Online)
                .AddTransition(OnlineState.Online, OnlineState.Canary)
                .AddTransition(OnlineState.Canary, OnlineState.Online);
        }
    }
}
