/*
 * Declares the activity check over running processes; the rules argument is optional and defaults
 * to null.
 */
using System.Collections.Generic;
using PRIVERIO.Updater.Service.Models;

namespace PRIVERIO.Updater.Service.Contracts;

public interface IPriverioActivitySafetyGate
{
    PriverioActivityCheckResult CheckActivity(IReadOnlyList<PriverioProcessRule> rules = null);
}
