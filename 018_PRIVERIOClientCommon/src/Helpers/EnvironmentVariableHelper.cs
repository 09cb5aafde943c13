/*
 * Thin wrapper over Environment.GetEnvironmentVariable for a chosen scope, so callers can
 * substitute the lookup through the interface.
 */
using System;
using PRIVERIO.Client.Common.Interfaces;

namespace PRIVERIO.Client.Common.Helpers;

public class EnvironmentVariableHelper : IEnvironmentVariableHelper
{
    public string? GetEnvironmentVariable(string variable, EnvironmentVariableTarget target)
    {
        return Environment.GetEnvironmentVariable(variable, target);
    }
}
