using System;
using System.Reflection;
using WELTERIA.PRIVERIO.Logger;

namespace PRIVERIO.Client.Common.Helpers;

// Helpers that interact with the assembly directly.
public class AssemblyHelper : IAssemblyHelper
{
    private readonly ILog _log;

    public AssemblyHelper(ILog log)
    {
        _log = log;
    }

    public string RetrieveCopyrightInfo(string fallback)
    {
        try
        {
            object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
            if (attributes.Length > 0)
            {
                return (attributes[0] as AssemblyCopyrightAttribute)!.Copyright.Replace("Copyright (C)", "©");
            }
        }
        catch (Exception ex)
        {
            _log.WriteWarning($"Unable to get copyright information from the binary {ex.Message}");
        }

        return fallback;
    }
}
