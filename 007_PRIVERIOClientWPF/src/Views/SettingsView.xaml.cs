using PRIVERIO.Client.CommonServices.Interfaces;
using PRIVERIO.Client.Common.Enums;
using PRIVERIO.Client.Common.Helpers;
using PRIVERIO.Client.ViewModel;
using PRIVERIO.Client.ViewModel.Languages;
using PRIVERIO.Client.WPF.Services;
using PRIVERIO.Generated.Config;
using WELTERIA.PRIVERIO.Logger;

using System;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Navigation;

namespace PRIVERIO.Client.WPF.Views
{
    /// <summary>
    /// Interaction logic for SettingsView.xaml
    /// </summary>
    public partial class SettingsView : Window
    {
        private IPolicyService _policyService;
        private readonly IConfig _config;
        private readonly ILog _log;
        private SettingsViewModel _vm;
        /// <summary>
        /// Used only by the copy handler, so clipboard writes run one at a time.
        /// </summary>
        private readonly object _copyLock = new object();
        private SignInService _signInService;

        public SettingsView(ILog log, SettingsViewModel vm, IPolicyService policyService, IConfig config, ApplicationStateViewModel stateVm, SignInService signInService)
        {
            InitializeComponent();
            _policyService = policyService;
            _config = config;
            // Every entry from this window is tagged with the "UI" category.
            _log = new LogWithContext(log, new LogContext { Category = "UI" });
            _vm = vm;

            _signInService = signInService;

            var assembly = new AssemblyHelper(log);

            CopyrightLabel.Text = assembly.RetrieveCopyrightInfo(string.Format(Resource.Form_About_Copyright, DateTime.Now.Year));
            vm.LoadLicenceKey();
            DataContext = vm;

            // A policy failure is only logged, so the window still opens, though the tenancy id
            // text may stay unset.
            try
            {
                if (_policyService.LicenceKeyUpdateDisabled)
                {
                    BttnSave.Visibility = Visibility.Collapsed;
                    LicenceKeyTextBox.IsEnabled = false;
                }
                TenancyIdText.Text = _policyService.GetTenancyId().ToString();
            }
            catch(Exception ex)
            {
                _log.WriteError(ex.Message, null, ".ctor");
            }

            // Disabling happens here without a matching re-enable.
            if (stateVm.NetworkConnectionStatus == ConnectionState.Disconnected)
            {
                BttnSave.IsEnabled = false;
            }
        }

        private void exitButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Border_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButton.Left)
                this.DragMove();
        }

        private void signInButton_Click(object sender, RoutedEventArgs e)
        {
            // If the main window is not a MainView, this is null and the legacy sign-in call is
            // skipped without any error.
            var mainView = Application.Current.MainWindow as MainView; 

            // The config flag picks the path: when it is off, the main view shows its own sign-in
            // screen; when it is on, the sign-in service is called with its current signed-out
            // state and provider.
            if (!_config.FeatureAuthFlowImplementations)
            {
                mainView?.ShowSignInView();
            }
            else {
                _signInService.SignInOrReauthenticate(_signInService.IsSignedOut, _signInService.Provider);
            }
            
            // The settings window closes on both paths.
            this.Close();
        }

        private void LicenceKeyTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            _vm.CheckLicenseSaveEnabled(LicenceKeyTextBox.Text);
        }

        private void Tab_MouseDown(object sender, MouseButtonEventArgs e)
        {            
            // The tab is chosen by the sender's element name, so renaming the XAML element breaks
            // this. Any other name leaves both visibilities unchanged.
            var selectedTab = ((FrameworkElement)sender).Name;
            if (selectedTab == "AccountTabItem")
            {
                _vm.AccountTabVisibility = System.Windows.Visibility.Visible;
                _vm.AboutTabVisibility = System.Windows.Visibility.Hidden;
            }
            else if (selectedTab == "AboutTabItem")
            {
                _vm.AccountTabVisibility = System.Windows.Visibility.Hidden;
                _vm.AboutTabVisibility = System.Windows.Visibility.Visible;
            }
        }

        private void copyTenancyButton_Click(object sender, RoutedEventArgs e)
        {
            Monitor.Enter(_copyLock);
            try
            {
                // Clipboard.SetText can throw when another process holds the clipboard. This is
                // caught and logged only at debug level.
                Clipboard.SetText(TenancyIdText.Text);
            }
            catch (Exception ex)
            {
                _log.WriteDebug(ex.Message ?? "", null, nameof(copyTenancyButton_Click));               
                _log.WriteDebug(ex.StackTrace ?? "", null, nameof(copyTenancyButton_Click));
            }
            finally
            {
                Monitor.Exit(_copyLock);
            }
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Only absolute http or https URIs are started. Anything else is logged and marked
            // handled, so nothing opens.
            if (!Uri.TryCreate(e.Uri.AbsoluteUri, UriKind.Absolute, out var validUri) ||
               (validUri.Scheme != Uri.UriSchemeHttp && validUri.Scheme != Uri.UriSchemeHttps))
            {
                _log.WriteError("Invalid or unsupported URL scheme: " + e.Uri.AbsoluteUri, null, nameof(Hyperlink_RequestNavigate));
                e.Handled = true;
                return;
            }

            // UseShellExecute is needed so the shell opens the URL in the default browser rather
            // than trying to run it as a file.
            Process.Start(new ProcessStartInfo(validUri.AbsoluteUri)
            {
                UseShellExecute = true
            });
            e.Handled = true;
        }
    }
}
