/*
 * Backs an About screen that shows version strings and lets the user view and save a licence key.
 * The constructor reads the version values once from local-machine registry entries and builds the
 * display texts, so they do not change while the view model lives. The licence key starts empty
 * and is read from and written back to the shared application object: LoadLicenceKey copies it in,
 * and the save command writes the current text out.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Win32;
using PRIVERIO.Client.DomainModel.Interfaces;
using WELTERIA.PRIVERIO.RegistryHelper;

namespace PRIVERIO.Client.ViewModel
{
    public partial class AboutViewModel : ObservableObject
    {
        private IApplication _application;
        /// <summary>
        /// Backing field for LicenceKeyText; stays empty until LoadLicenceKey is called.
        /// </summary>
        private string _licenceKey;

        public string LicenceKeyText 
        {
            get
            {
                return _licenceKey;
            }
            set
            {
                // SetProperty raises PropertyChanged only when the new value differs from the
                // stored one.
                SetProperty(ref _licenceKey, value);
            }
        }
        
        /// <summary>
        /// The toolkit source generator turns this field into a notifying IsLicenseKeySaveEnabled
        /// property.
        /// </summary>
        [ObservableProperty]
        private bool isLicenseKeySaveEnabled;
                
        public RelayCommand SaveLicenseKeyCommand { get; }

        public AboutViewModel(IApplication application, IRegistryKeyHelper registryKeyHelper, string resourceVersion)
        {
            _application = application;
            _licenceKey = "";

            // Bind the save click
            SaveLicenseKeyCommand = new(() => { SaveLicenceKey(); });

            // Joins the passed resource version and the registry "Version" value with one space;
            // for example "App" and "3.1" give "App 3.1".
            PriverioVersion = resourceVersion + " " + registryKeyHelper.GetStringValue("Version", KeyLevel.LocalMachine, RegistryHive.LocalMachine);
            CoreVersion = registryKeyHelper.GetStringValue("NativeClientVersion", KeyLevel.LocalMachine, RegistryHive.LocalMachine);
            DriverVersion = registryKeyHelper.GetStringValue("DriverVersion", KeyLevel.LocalMachine, RegistryHive.LocalMachine);
            InstallerVersion = registryKeyHelper.GetStringValue("InstallerVersion", KeyLevel.LocalMachine, RegistryHive.LocalMachine);
            // Produces three lines, for example "Core: 1.0", "Driver: 2.0" and "Installer: 3.0",
            // separated by newline characters.
            VersionsText = $"Core: {CoreVersion}\nDriver: {DriverVersion}\nInstaller: {InstallerVersion}";
        }

        public void LoadLicenceKey()
        {
            // Writes the field directly, so no PropertyChanged is raised for LicenceKeyText; a
            // bound view only sees the new value if it reads the property again.
            _licenceKey = _application.LicenceText;
        }        

        private void SaveLicenceKey()
        {
            // save the last copy
            _application.LicenceText = LicenceKeyText;
        }
                
        public string PriverioVersion { get; init; }        
        public string CoreVersion { get; init; }        
        public string DriverVersion { get; init; }        
        public string InstallerVersion { get; init; }        
        public string VersionsText { get; init; }
    }
}
