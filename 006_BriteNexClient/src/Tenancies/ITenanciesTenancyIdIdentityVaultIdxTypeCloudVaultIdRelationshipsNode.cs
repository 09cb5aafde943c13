using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace BriteNex.Client.Tenancies;

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdRelationshipsNode
{
    ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdRelationshipsNodeRequestBinder Request();
}

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdRelationshipsNodeRequestBinder
{
    ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdRelationshipsNodeRequestBinder Attribute(string attribute);

    ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdRelationshipsNodeRequestBinder Select(string select);

    ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdRelationshipsNodeRequestBinder Expand(string expand);

    ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdRelationshipsNodeRequestBinder Filter(string filter);

    ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdRelationshipsNodeRequestBinder OrderBy(string orderBy);

    ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdRelationshipsNodeRequestBinder Top(int top);

    ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdRelationshipsNodeRequestBinder Skip(int skip);

    ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdRelationshipsNodeRequestBinder Count(bool count);

    ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdRelationshipsNodeGetRequestSender Get();
}
