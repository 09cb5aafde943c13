/*
 * Exposes the core's state tracker, migration kind, development flag, links, gRPC router and host
 * name. It also starts or stops the core, and starts UI-host gRPC on a given host.
 */
using PRIVERIO.Link;
using PRIVERIO.Client.Common.Enums;
using PRIVERIO.Client.DomainModel.Helpers;
using System.Threading.Tasks;

namespace PRIVERIO.Client.DomainModel.Interfaces
{
    public interface ICore
    {
        LegacyStateTracker<CoreState> CoreStateTracker { get; }
        DatabaseMigrationType DatabaseMigration { get; }

        bool DevelopmentMode { get; }
        
        IPriverioLink PriverioLink { get; }
        IUiHostLink UiHostLink { get; }
        
        IGrpcRouter GrpcRouter { get; }
        string HostName { get; }
     
        Task StartCore();
        Task StopCore();

        Task StartUiHostGrpc(string host);
    }
}
