using BriteNex.Client.Models;
using BriteNex.Client.Models.Requests;
using BriteNex.Client.Models.Responses;
using BriteNex.Client.Options;
using System.CodeDom.Compiler;
using System.Net.Http;

namespace BriteNex.Client.Tenancies;

/// <summary>The tenanciesTenancyIdAuthentication node in the bifrost API.</summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdAuthenticationNode : RequestNode, ITenanciesTenancyIdAuthenticationNode
{
    private readonly InternalBifrostClient _client;
    public TenanciesTenancyIdAuthenticationNode(RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "authentication")
    {
        _client = internalClient;
    }

    /// <summary>Gets the tenanciesTenancyIdAuthenticationApplications node.</summary>
    public ITenanciesTenancyIdAuthenticationApplicationsNode Applications
    {
        get
        {
            return new TenanciesTenancyIdAuthenticationApplicationsNode(this, _client);
        }
    }
    /// <summary>Gets the tenanciesTenancyIdAuthenticationPolicies node.</summary>
    public ITenanciesTenancyIdAuthenticationPoliciesNode Policies
    {
        get
        {
            return new TenanciesTenancyIdAuthenticationPoliciesNode(this, _client);
        }
    }
    /// <summary>Gets the tenanciesTenancyIdAuthenticationStyle node.</summary>
    public ITenanciesTenancyIdAuthenticationStyleNode Style
    {
        get
        {
            return new TenanciesTenancyIdAuthenticationStyleNode(this, _client);
        }
    }
    /// <summary>Gets the tenanciesTenancyIdAuthenticationVault node.</summary>
    public ITenanciesTenancyIdAuthenticationVaultNode Vault
    {
        get
        {
            return new TenanciesTenancyIdAuthenticationVaultNode(this, _client);
        }
    }
}
