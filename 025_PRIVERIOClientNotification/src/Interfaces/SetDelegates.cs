/*
 * Async callback signatures: one takes a TimeSpan to set the override, the other clears it with no
 * arguments.
 */
using System.Threading.Tasks;

namespace PRIVERIO.Client.Notification.Interfaces
{
    public delegate Task SetDeltaPeriodOverrideDelegate(System.TimeSpan value);
    public delegate Task UnsetDeltaPeriodOverrideDelegate();
}
