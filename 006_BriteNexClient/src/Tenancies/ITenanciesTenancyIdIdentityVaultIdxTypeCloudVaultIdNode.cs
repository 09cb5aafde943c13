using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace BriteNex.Client.Tenancies;

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdNode
{
    ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdAssociationsNode Associations { get; }

    ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdRelationshipsNode Relationships { get; }

    ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdSynchronizeNode Synchronize { get; }
}
