/*
 * Exposes the user name, signed-out state and first provider taken from the application, and
 * either reloads the user or makes a provider reauthenticate.
 */
using PRIVERIO.Client.Common.Enums;
using PRIVERIO.Client.DomainModel.Interfaces;
using PRIVERIO.Generated.Config;

namespace PRIVERIO.Client.WPF.Services;

public class SignInService
{
    private readonly IApplication _application;
    private string? _userName;

    public string? UserName => _userName;

    public bool IsSignedOut => _application.UserSignedInTracker.State == UserSignedInState.SignedOut;

    public IProvider? Provider => _application?.User?.Providers?.FirstOrDefault();

    public SignInService(IConfig config, IApplication application)
    {
        _application = application;
        _userName = config.DefaultEmail;
    }

    /// <summary>
    /// Because this is async void, callers cannot await it, and exceptions are not returned to
    /// them. When signed in and the provider is null, nothing happens.
    /// </summary>
    public async void SignInOrReauthenticate(bool isSignedOut, IProvider? provider)
    {
        // Sign in the user, if not done previously
        if (isSignedOut)
        {
            await _application.ReloadUser();
            return;
        }

        // User is already signed in, reauthenticate the user
        if (provider == null)
        {
            return;
        }

        // The state is set to Authenticating before the reset, so observers see the change before
        // the awaited call finishes.
        provider.AuthenticationStateTracker.State = AuthenticationState.Authenticating;
        await provider.ResetAuthenticationAndReauthenticate();
    }
}
