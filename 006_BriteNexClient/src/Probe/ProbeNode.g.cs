using System.CodeDom.Compiler;

namespace BriteNex.Client.Probe;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class ProbeNode : global::BriteNex.Client.Models.RequestNode, IProbeNode
{
    private InternalBifrostClient _internalClient;

    public IProbeNodeRequestBinder Request()
    {
        return new ProbeNodeRequestBinder(_internalClient, GetPath());
    }
}
