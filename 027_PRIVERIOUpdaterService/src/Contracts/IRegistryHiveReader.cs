/*
 * Declares registry access through disposable key handles. Subkeys opened from a handle are
 * themselves handles, and each one needs its own disposal.
 */
using System;

namespace PRIVERIO.Updater.Service.Contracts;

public interface IRegistryHiveReader
{
    IRegistryKeyHandle OpenLocalMachineSubKey(string subKeyPath);

    IRegistryKeyHandle OpenCurrentUserSubKey(string subKeyPath);
}

public interface IRegistryKeyHandle : IDisposable
{
    object GetValue(string valueName);

    IRegistryKeyHandle OpenSubKey(string subKeyName);
}
