namespace Priverio.Common.Config.Enums;

/// <summary>
/// Transport to the core; numbered as the client's twin (PRIVERIO.Client.Common.Enums.RpcTransports),
/// since a registry override may give the number.
/// </summary>
public enum RpcTransports
{
    GrpcTcp = 1,
    GrpcDomainSockets = 2
}
