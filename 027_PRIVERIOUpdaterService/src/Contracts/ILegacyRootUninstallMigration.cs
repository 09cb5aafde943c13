/*
 * Declares a one-shot migration that reads and updates UpdaterState given the installed versions
 * list.
 */
using System;
using System.Collections.Generic;
using PRIVERIO.Updater.Service.Models;

namespace PRIVERIO.Updater.Service.Contracts;

public interface ILegacyRootUninstallMigration
{
    LegacyRootUninstallMigrationResult Execute(UpdaterState state, IReadOnlyList<System.Version> installedVersions);
}
