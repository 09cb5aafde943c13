using System.CodeDom.Compiler;
using Renrolor.Huginn.Client;
using Renrolor.Huginn.Client.Models;
using Renrolor.Huginn.Client.Tenancies;

namespace Renrolor.Huginn.Client.Tenancies;



/// <summary>
/// Defines methods for tenancies at a tenancy level.
/// </summary>
[GeneratedCode("bifrost-generator", "1.0.0")]
public partial class TenanciesTenancyIdNode : RequestNode, ITenanciesTenancyIdNode
{
    private InternalHuginnClient internalClient;

    public ITenanciesTenancyIdPriverioNode Priverio => new TenanciesTenancyIdPriverioNode(this, internalClient);
}
