/*
 * Contract for admitting provider operations: a caller awaits WaitSlotForTask to get a slot, runs
 * its work, then hands that same slot to FinishTask.
 */
using Lanlalor.Providers.Common.Interfaces;
using Lanlalor.Providers.Types;
using Lanlalor.Providers.Types.Models;

namespace Lanlalor.Priverio.Providers
{
    public interface IProviderManagerScheduler
    {
        Task<ProviderManagerTaskSlot> WaitSlotForTask(IProvider provider, CloudDriveContext cloudDriveContext, ProviderOperationContext operationContext);
        void FinishTask(ProviderManagerTaskSlot taskSlot);
    }
}
