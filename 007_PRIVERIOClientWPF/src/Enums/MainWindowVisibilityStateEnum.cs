/*
 * Two named states, NormalHidden and ShutdownVisible, with implicit values zero and one.
 */
namespace PRIVERIO.Client.WPF.Enums;

internal enum MainWindowVisibilityStateEnum
{
    NormalHidden,
    ShutdownVisible
}
