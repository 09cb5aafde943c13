/*
 * Represents one identity configuration by id, with two child nodes and a Request method for calls
 * on the configuration itself. Content leads to a GET that returns IdentityConfigurationContent.
 * Publish leads to a POST without a body whose sender returns IdentityConfiguration. Request opens
 * a binder that allows Select before a GET returning IdentityConfiguration.
 */
using BriteNex.Client.Models.Requests;
namespace BriteNex.Client.Tenancies
{
    [global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
    public interface ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdNode
    {
        /// <summary>
        /// Gets the <c>content</c> navigation node.
        /// Direct path: /tenancies/{tenancy-id}/identity-applications/{identity-application-id}/configurations/{identity-configuration-id}/content
        /// </summary>
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdContentNode Content { get; }

        /// <summary>
        /// Gets the <c>publish</c> navigation node.
        /// Direct path: /tenancies/{tenancy-id}/identity-applications/{identity-application-id}/configurations/{identity-configuration-id}/publish
        /// </summary>
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdPublishNode Publish { get; }
        /// <summary>
        /// Request here reaches only GET; publishing goes through the Publish node instead.
        /// </summary>
        global::BriteNex.Client.Tenancies.ITenanciesTenancyIdIdentityApplicationsIdentityApplicationIdConfigurationsIdentityConfigurationIdNodeRequestBinder Request();
    }
}
