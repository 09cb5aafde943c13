/*
 * Declares the runner that executes one legacy uninstall command.
 */
using PRIVERIO.Updater.Service.Models;

namespace PRIVERIO.Updater.Service.Contracts;

public interface ILegacyUninstallCommandRunner
{
    LegacyUninstallExecutionResult Run(LegacyUninstallCommand command);
}
