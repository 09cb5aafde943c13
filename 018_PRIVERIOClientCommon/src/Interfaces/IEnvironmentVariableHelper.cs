/*
 * Declares reading a named environment variable from a given EnvironmentVariableTarget scope.
 */
using System;

namespace PRIVERIO.Client.Common.Interfaces
{
    public interface IEnvironmentVariableHelper
    {
        string GetEnvironmentVariable(string variable, EnvironmentVariableTarget target);
    }
}
