/*
 * Defines the data for one activity on a node, including its file path and byte progress, and an
 * interface for sources that raise it through ActivityRaised.
 */
using PRIVERIO.Client.Common.Enums;

namespace PRIVERIO.Client.DomainModel.Interfaces
{
    public struct ActivityData
    {
        public ActivityType Activity;
        public ActivityState State;
        public string NodeId;
        public string FilePath;
        public long BytesTotal;
        public long BytesTransferred;
    }

    public interface IActivityFeed
    {
        event EventHandler<ActivityData>? ActivityRaised;
    }
}
