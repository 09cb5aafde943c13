/*
 * Describes one mapped drive: its mapping, mount state tracker, error map and conflict and
 * activity feeds, with settable flags for initialisation and event subscription. Error resolution
 * is a void call, while an error move is awaited and returns an ErrorCode.
 */
using PRIVERIO.Client.CommonServices.Models;
using PRIVERIO.Client.Common.Enums;
using PRIVERIO.Client.DomainModel.Helpers;
using static Lanlalor.Priverio.Ui.FileSystemReply.Types;
using System.Threading.Tasks;

namespace PRIVERIO.Client.DomainModel.Interfaces
{
    public interface IDrive
    {
        bool IsInitialised { get; set; }
        bool AreEventsSubscribed { get; set; }

        IErrorMap ErrorMap { get; }
        IConflictFeed ConflictFeed { get; }
        IActivityFeed ActivityFeed { get; }
        Drive Mapping { get; }
        LegacyStateTracker<MountState> MountStateTracker { get; }
        void RequestErrorResolution(string id);
        Task<ErrorCode> RequestErrorMove(string id, string filePath);


        bool PathMatchesDriveLetter(string systemPath);
        bool IsOrphanDrive { get; }

    }
}
