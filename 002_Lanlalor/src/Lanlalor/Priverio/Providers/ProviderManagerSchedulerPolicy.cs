/*
 * Settings for ProviderManagerScheduler: PriorityOrder ranks operation types, lower values first,
 * and may be null, and the four maxima cap the active tasks in total, for deltas, for uploads, and
 * for downloads together with co-auth checks.
 */
using Lanlalor.Providers.Types;


namespace Lanlalor.Priverio.Providers
{
    public class ProviderManagerSchedulerPolicy
    {
        public Dictionary<ProviderOperationType, int> PriorityOrder { get; set; }
        public int MaxCountTotalTasks                               { get; set; }
        public int MaxCountDeltaTasks                               { get; set; }
        public int MaxCountUploadTasks                              { get; set; }
        public int MaxCountDownloadTasks                            { get; set; }
    }
}
