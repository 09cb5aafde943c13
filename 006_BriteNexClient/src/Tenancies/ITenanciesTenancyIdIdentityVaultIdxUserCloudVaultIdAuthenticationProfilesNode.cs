using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace BriteNex.Client.Tenancies;

using System;

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesNode
{
    ITenanciesTenancyIdIdentityVaultIdxUserCloudVaultIdAuthenticationProfilesAuthProfileIdNode this[Guid AuthProfileId] { get; }
}
