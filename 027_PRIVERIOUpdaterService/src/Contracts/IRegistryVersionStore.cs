/*
 * Declares reads of the active version and product code, the installed versions, and each
 * version's WPF path and product code.
 */
using System;
using System.Collections.Generic;

namespace PRIVERIO.Updater.Service.Contracts;

public interface IRegistryVersionStore
{
    string GetActiveVersion();

    string GetActiveProductCode();

    IReadOnlyList<System.Version> GetInstalledVersions();

    string GetVersionWpfPath(System.Version version);

    string GetVersionProductCode(System.Version version);
}
