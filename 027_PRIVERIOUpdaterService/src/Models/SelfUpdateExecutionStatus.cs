/*
 * Three self-update execution outcomes: HandoffStarted, Skipped or Failed.
 */
namespace PRIVERIO.Updater.Service.Models;

public enum SelfUpdateExecutionStatus
{
    HandoffStarted,
    Skipped,
    Failed
}
