using System.CodeDom.Compiler;
using BriteNex.Client.Enums;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models
{
    /// <summary>
    /// User interface policy data.
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class PriverioUserInterfacePolicy : PriverioDynamicPolicyData, IContract
    {
        private string _defaultLanguage = string.Empty;
        private bool _disableUserLanguageSelection;
        private bool _disableUserExit;
        private bool _disableToastNotifications;
        private bool _disableLicenseKeyUpdate;
        private bool _disableOperationalLevelOverride;
        private UploadVisibility _uploadVisibility;
        private int _uploadVisibilityDelay;
        private UploadVisibilityWindowPosition _uploadVisibilityWindowPosition;
        private UploadEndNotificationType _uploadEndNotification;

        /// <summary>
        /// Gets or sets the default language.
        /// </summary>
        public string DefaultLanguage
        {
            get => _defaultLanguage;

            set
            {
                _defaultLanguage = value;
                ChangedProperties.Add("DefaultLanguage");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the user may not select a language.
        /// </summary>
        public bool DisableUserLanguageSelection
        {
            get => _disableUserLanguageSelection;

            set
            {
                _disableUserLanguageSelection = value;
                ChangedProperties.Add("DisableUserLanguageSelection");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the user may not exit.
        /// </summary>
        public bool DisableUserExit
        {
            get => _disableUserExit;

            set
            {
                _disableUserExit = value;
                ChangedProperties.Add("DisableUserExit");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether toast notifications are disabled.
        /// </summary>
        public bool DisableToastNotifications
        {
            get => _disableToastNotifications;

            set
            {
                _disableToastNotifications = value;
                ChangedProperties.Add("DisableToastNotifications");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether license key updates are disabled.
        /// </summary>
        public bool DisableLicenseKeyUpdate
        {
            get => _disableLicenseKeyUpdate;

            set
            {
                _disableLicenseKeyUpdate = value;
                ChangedProperties.Add("DisableLicenseKeyUpdate");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the operational level override is disabled.
        /// </summary>
        public bool DisableOperationalLevelOverride
        {
            get => _disableOperationalLevelOverride;

            set
            {
                _disableOperationalLevelOverride = value;
                ChangedProperties.Add("DisableOperationalLevelOverride");
            }
        }

        /// <summary>
        /// Gets or sets the upload visibility.
        /// </summary>
        public UploadVisibility UploadVisibility
        {
            get => _uploadVisibility;

            set
            {
                _uploadVisibility = value;
                ChangedProperties.Add("UploadVisibility");
            }
        }

        /// <summary>
        /// Gets or sets the upload visibility delay.
        /// </summary>
        public int UploadVisibilityDelay
        {
            get => _uploadVisibilityDelay;

            set
            {
                _uploadVisibilityDelay = value;
                ChangedProperties.Add("UploadVisibilityDelay");
            }
        }

        /// <summary>
        /// Gets or sets the upload visibility window position.
        /// </summary>
        public UploadVisibilityWindowPosition UploadVisibilityWindowPosition
        {
            get => _uploadVisibilityWindowPosition;

            set
            {
                _uploadVisibilityWindowPosition = value;
                ChangedProperties.Add("UploadVisibilityWindowPosition");
            }
        }

        /// <summary>
        /// Gets or sets the upload end notification.
        /// </summary>
        public UploadEndNotificationType UploadEndNotification
        {
            get => _uploadEndNotification;

            set
            {
                _uploadEndNotification = value;
                ChangedProperties.Add("UploadEndNotification");
            }
        }

        public PriverioUserInterfacePolicy()
        {
        }
    }
}
