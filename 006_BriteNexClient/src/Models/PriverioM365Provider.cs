using System;
using System.CodeDom.Compiler;
using BriteNex.Client.Enums;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models
{
    /// <summary>
    /// The Microsoft 365 provider.
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class PriverioM365Provider : PriverioDynamicProvider, IContract
    {
        private string _adAttribute = string.Empty;
        private string _applicationTypeName;
        private AssignmentStatus? _assignmentStatus;
        private string _domainOverride = string.Empty;
        private Guid _applicationId;
        private Guid _applicationTypeId;
        private PriverioM365ProviderSettings _providerSettings = new PriverioM365ProviderSettings();

        /// <summary>
        /// Gets or sets the AD attribute.
        /// </summary>
        public string AdAttribute
        {
            get => _adAttribute;

            set
            {
                _adAttribute = value;
                ChangedProperties.Add("AdAttribute");
            }
        }

        /// <summary>
        /// Gets or sets the application type name.
        /// </summary>
        [Nullable]
        public string ApplicationTypeName
        {
            get => _applicationTypeName;

            set
            {
                _applicationTypeName = value;
                ChangedProperties.Add("ApplicationTypeName");
            }
        }

        /// <summary>
        /// Gets or sets the assignment status.
        /// </summary>
        [Nullable]
        public AssignmentStatus? AssignmentStatus
        {
            get => _assignmentStatus;

            set
            {
                _assignmentStatus = value;
                ChangedProperties.Add("AssignmentStatus");
            }
        }

        /// <summary>
        /// Gets or sets the domain override.
        /// </summary>
        public string DomainOverride
        {
            get => _domainOverride;

            set
            {
                _domainOverride = value;
                ChangedProperties.Add("DomainOverride");
            }
        }

        /// <summary>
        /// Gets or sets the application id.
        /// </summary>
        public Guid ApplicationId
        {
            get => _applicationId;

            set
            {
                _applicationId = value;
                ChangedProperties.Add("ApplicationId");
            }
        }

        /// <summary>
        /// Gets or sets the application type id.
        /// </summary>
        public Guid ApplicationTypeId
        {
            get => _applicationTypeId;

            set
            {
                _applicationTypeId = value;
                ChangedProperties.Add("ApplicationTypeId");
            }
        }

        /// <summary>
        /// Gets or sets the provider settings.
        /// </summary>
        [IncludeInResponse]
        public PriverioM365ProviderSettings ProviderSettings
        {
            get => _providerSettings;

            set
            {
                _providerSettings = value;
                ChangedProperties.Add("ProviderSettings");
            }
        }

        public PriverioM365Provider()
        {
        }
    }
}
