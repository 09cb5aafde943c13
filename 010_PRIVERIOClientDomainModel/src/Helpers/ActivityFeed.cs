/*
 * Turns each GrpcActivity into an ActivityData and raises ActivityRaised with it, mapping LocalId
 * to NodeId and SystemPath to FilePath; with no subscribers nothing happens.
 */
using PRIVERIO.Client.DomainModel.Interfaces;

namespace PRIVERIO.Client.DomainModel.Helpers
{
    public class ActivityFeed : IActivityFeed
    {
        public event EventHandler<ActivityData>? ActivityRaised;
        public void RaiseActivity(GrpcActivity activity)
        {
            ActivityRaised?.Invoke(this, new ActivityData { Activity = activity.Activity, State = activity.State, NodeId = activity.LocalId, FilePath = activity.SystemPath, BytesTotal = activity.BytesTotal, BytesTransferred = activity.BytesTransferred });
        }
    }
}
