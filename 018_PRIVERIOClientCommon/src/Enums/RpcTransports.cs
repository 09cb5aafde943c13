/*
 * RPC transport choices numbered from 1, so the default zero matches no member.
 */
namespace PRIVERIO.Client.Common.Enums;
public enum RpcTransports
{
  GrpcTcp = 1,
  GrpcDomainSockets = 2
}
