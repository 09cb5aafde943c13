using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;

namespace BriteNex.Client.Tenancies;

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdAssociationsNode
{
    ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdAssociationsNodeRequestBinder Request();
}

[GeneratedCode("bifrost-generator", "1.0.0")]
public interface ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdAssociationsNodeRequestBinder
{
    ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdAssociationsNodeRequestBinder Attribute(string attribute);

    ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdAssociationsNodeRequestBinder Select(string select);

    ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdAssociationsNodeRequestBinder Expand(string expand);

    ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdAssociationsNodeRequestBinder Filter(string filter);

    ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdAssociationsNodeRequestBinder OrderBy(string orderBy);

    ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdAssociationsNodeRequestBinder Top(int top);

    ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdAssociationsNodeRequestBinder Skip(int skip);

    ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdAssociationsNodeRequestBinder Count(bool count);

    ITenanciesTenancyIdIdentityVaultIdxTypeCloudVaultIdAssociationsNodeGetRequestSender Get();
}
