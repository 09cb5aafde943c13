#pragma warning disable CS1591

namespace BriteNex.Client.Tenancies;

using BriteNex.Client.Models;
using global::System.CodeDom.Compiler;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class TenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdNode : RequestNode, ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdNode
{
    private readonly InternalBifrostClient _internalClient;
    public TenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdNode(RequestNode? parent, Guid authProfileId, InternalBifrostClient internalClient) : base(parent, "auth-profile-id", authProfileId)
    {
        _internalClient = internalClient;
    }
    
    public ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesNode AuthenticationChallenges => new TenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdAuthenticationChallengesNode(this, _internalClient);
    
    public ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdNodeRequestBinder Request()
    {
        return new TenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdNodeRequestBinder(_internalClient, GetPath());
    }
}
