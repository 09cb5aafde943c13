using System;

namespace WELTERIA.PRIVERIO.Authentication.Models
{
    public class AuthPolicySettings
    {
        /// <summary>
        /// Whether to try Automatic Azure AD token acquisition
        /// </summary>
        public bool DisableAutoAzureAD { get; set; }
        /// <summary>
        /// An optional AD attribute to use for the Azure username
        /// </summary>
        public string? ADAttribute { get; set; }
        /// <summary>
        /// Whether to try IWA authentication before falling back to interactive sign in
        /// </summary>
        public bool DisableIWA { get; set; }
        /// <summary>
        /// An optional domain to search for users in
        /// </summary>
        public string? DomainOverride { get; set; }
        /// <summary>
        /// An optional specific application ID to use for Azure HAADToken requests
        /// </summary>
        public Guid? AzureApplicationId { get; set; }

        /// <summary>
        /// Strings default to empty, not null, and AzureApplicationId stays null.
        /// </summary>
        public AuthPolicySettings()
        {
            DisableAutoAzureAD = false;
            ADAttribute = string.Empty;
            DisableIWA = false;
            DomainOverride = string.Empty;
        }
        /// <summary>
        /// A null flag becomes false, while null strings pass through unchanged, unlike the
        /// parameterless constructor.
        /// </summary>
        public AuthPolicySettings(bool? disableAutoAzureAD,string? aDAttribute,bool? disableIWA,string? domainOverride, Guid? azureApplicationId )
        {
            DisableAutoAzureAD = disableAutoAzureAD.HasValue && disableAutoAzureAD.Value;
            ADAttribute = aDAttribute;
            DisableIWA = disableIWA.HasValue && disableIWA.Value;
            DomainOverride = domainOverride;
            AzureApplicationId = azureApplicationId;
        }
    }
}
