/*
 * Declares the registry contracts. IRegistryKey wraps one open key and is disposable, so keys
 * returned by OpenSubKey or CreateSubKey should be disposed by the caller. IRegistryHelper works
 * on key paths for checking, reading, writing, creating, listing and deleting keys and values.
 */
using Microsoft.Win32;
using System;

namespace CustomActions.Helpers;

public interface IRegistryKey : IDisposable
{
    object GetValue(string name);
    void SetValue(string name, object value, RegistryValueKind valueKind);
    /// <summary>
    /// The nullable return type allows null when the subkey cannot be opened.
    /// </summary>
    IRegistryKey? OpenSubKey(string name, bool writable);
    void DeleteSubKeyTree(string name);
}

public interface IRegistryHelper
{
    bool KeyExists(string keyPath);
    string GetValue(string keyPath, string valueName);
    void SetValue(string keyPath, string valueName, object value, RegistryValueKind valueKind);
    void CreateKey(string keyPath);
    IRegistryKey OpenSubKey(string keyPath, bool writable);
    IRegistryKey CreateSubKey(string keyPath);
    void DeleteSubKeyTree(string keyPath);
    string[] GetSubKeyNames(string keyPath);
    bool DeleteRegistryKey(string keyPath);
    object? GetRegistryValue(string keyPath, string valueName);
    string[]? GetValueNames(string keyPath);
    void DeleteRegistryValue(string keyPath, string valueName);
}
