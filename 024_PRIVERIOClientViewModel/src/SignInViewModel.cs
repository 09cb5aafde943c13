/*
 * Backs a sign-in view. It holds an editable user name seeded from the configured default email,
 * passes a validated email to the application, and either reloads the user when signed out or
 * resets and reauthenticates a given provider.
 */
using PRIVERIO.Client.DomainModel.Interfaces;
using PRIVERIO.Client.Common.Enums;
using CommunityToolkit.Mvvm.ComponentModel;

namespace PRIVERIO.Client.ViewModel
{
    public class SignInViewModel : ObservableObject
    {
        private readonly IApplication _application;
        private string _userName;

        public string UserName
        {
            get => _userName;
            set => SetProperty(ref _userName, value);
        }

        public bool IsSignedOut => _application.UserSignedInTracker.State == UserSignedInState.SignedOut;
        /// <summary>
        /// Null when the application, its user or the provider collection is null; otherwise the
        /// first provider, read again on each access.
        /// </summary>
        public IProvider Provider => _application?.User?.Providers is { } providers ? System.Linq.Enumerable.First(providers) : null;

        public SignInViewModel(PRIVERIO.Generated.Config.IConfig config, IApplication application)
        {
            _application = application;
            _userName = config.DefaultEmail;
        }

        /// <summary>
        /// Only an address the email validator accepts reaches the application; the bound UserName
        /// property is not changed here.
        /// </summary>
        public bool SetEmailIfValid(string username)
        {
            if (Lanlalor.Strings.Email.Validator.IsValid(username))
            {
                _application.SetUsername(username);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Declared async void, so callers cannot await it or observe when it finishes.
        /// </summary>
        public async void SignInOrReauthenticate(bool isSignedOut, IProvider provider)
        {
            if (isSignedOut)
            {
                await _application.ReloadUser();
            }
            else
            {
                if (provider is null)
                    return;

                // The tracker is set to Unauthenticated before the reset is awaited, so it reports
                // that state while reauthentication runs.
                provider.AuthenticationStateTracker.State = Common.Enums.AuthenticationState.Unauthenticated;

                await provider.ResetAuthenticationAndReauthenticate();
            }
        }
    }
}
