using System.CodeDom.Compiler;
using BriteNex.Client.Enums;
using BriteNex.OpenApi.Common.Attributes;
using BriteNex.OpenApi.Common.Interfaces;

namespace BriteNex.Client.Models
{
    /// <summary>
    /// Drive collaboration policy data.
    /// </summary>
    [GeneratedCode("bifrost-generator", "1.0.0")]
    public class PriverioDriveCollaborationPolicy : PriverioDynamicPolicyData, IContract
    {
        private CoAuthStatus _coAuthStatus;
        private CoAuthAppType? _coAuthSupportedAppTypes;
        private CheckoutType _checkoutType;

        /// <summary>
        /// Gets or sets the co-authoring status.
        /// </summary>
        public CoAuthStatus CoAuthStatus
        {
            get => _coAuthStatus;

            set
            {
                _coAuthStatus = value;
                ChangedProperties.Add("CoAuthStatus");
            }
        }

        /// <summary>
        /// Gets or sets the app types supported for co-authoring.
        /// </summary>
        [Nullable]
        public CoAuthAppType? CoAuthSupportedAppTypes
        {
            get => _coAuthSupportedAppTypes;

            set
            {
                _coAuthSupportedAppTypes = value;
                ChangedProperties.Add("CoAuthSupportedAppTypes");
            }
        }

        /// <summary>
        /// Gets or sets the checkout type.
        /// </summary>
        public CheckoutType CheckoutType
        {
            get => _checkoutType;

            set
            {
                _checkoutType = value;
                ChangedProperties.Add("CheckoutType");
            }
        }

        public PriverioDriveCollaborationPolicy()
        {
        }
    }
}
