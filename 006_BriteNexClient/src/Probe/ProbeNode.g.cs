using System.CodeDom.Compiler;

namespace BriteNex.Client.Probe;

[GeneratedCode("bifrost-generator", "1.0.0")]
public class ProbeNode : global::BriteNex.Client.Models.RequestNode, IProbeNode
{
    private InternalBifrostClient _internalClient;
    public ProbeNode(global::BriteNex.Client.Models.RequestNode? parent, InternalBifrostClient internalClient) : base(parent, "probe")
    {
        _internalClient = internalClient;
    }

    public IProbeNodeRequestBinder Request()
    {
        return new ProbeNodeRequestBinder(_internalClient, GetPath());
    }
}
