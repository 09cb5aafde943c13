/*
 * Describes a legacy uninstall process to run: executable name, argument string and whether it is
 * an MSI command.
 */
namespace PRIVERIO.Updater.Service.Models;

public sealed record LegacyUninstallCommand(
    string FileName,
    string Arguments,
    bool IsMsiCommand);
