/*
 * Declares the read of a machine policy override as a result.
 */
using PRIVERIO.Updater.Service.Models;

namespace PRIVERIO.Updater.Service.Contracts;

public interface IMachinePolicyOverrideProvider
{
    PolicyReadResult GetPolicyOverride();
}
