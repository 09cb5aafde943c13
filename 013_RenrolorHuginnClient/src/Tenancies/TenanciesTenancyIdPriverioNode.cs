using System.CodeDom.Compiler;
using Renrolor.Huginn.Client;
using Renrolor.Huginn.Client.Models;
using Renrolor.Huginn.Client.Tenancies;

namespace Renrolor.Huginn.Client.Tenancies;



/// <summary>
/// Request operations for priverio.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public partial class TenanciesTenancyIdPriverioNode : RequestNode, ITenanciesTenancyIdPriverioNode
{
    private InternalHuginnClient internalClient;

    public ITenanciesTenancyIdPriverioProviderNode Provider => new TenanciesTenancyIdPriverioProviderNode(this, internalClient);
}
