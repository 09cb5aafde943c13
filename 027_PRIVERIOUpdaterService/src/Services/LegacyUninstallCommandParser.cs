/*
 * Turns a registry uninstall string into a LegacyUninstallCommand. Environment variables are
 * expanded, the text is split by CommandLineToArgvW, and the first token becomes the executable.
 * For msiexec, the argument list is rewritten in place so that it uninstalls (/x), runs without UI
 * (/qn) and suppresses a reboot (/norestart), unless equivalent switches are already present. The
 * remaining tokens are re-quoted and joined into one argument string. Every failure returns false
 * with a code and reason, which LegacyRootUninstallMigration passes through unchanged.
 */
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using PRIVERIO.Updater.Service.Models;

namespace PRIVERIO.Updater.Service.Services;

/// <summary>
/// Parses a legacy registry <c>UninstallString</c> into a launchable command, normalizing MSI
/// uninstall switches so the bootstrapper always performs a silent, no-restart removal.
/// </summary>
[SupportedOSPlatform("windows")]
internal static class LegacyUninstallCommandParser
{
    public static bool TryParse(
        string uninstallString,
        out LegacyUninstallCommand? command,
        out string code,
        out string reason)
    {
        command = null;

        if (string.IsNullOrWhiteSpace(uninstallString))
        {
            code = "legacy-root-uninstall-command-empty";
            reason = "UninstallString is empty.";
            return false;
        }

        // Checked again after expansion and trimming, because the expanded text can be blank even
        // when the stored value is not.
        string expanded = Environment.ExpandEnvironmentVariables(uninstallString).Trim();
        if (expanded.Length == 0)
        {
            code = "legacy-root-uninstall-command-empty";
            reason = "UninstallString is empty after environment expansion.";
            return false;
        }

        // The helper fills reason on failure; only the code is set here.
        if (!TrySplitWindowsCommandLine(expanded, out IReadOnlyList<string> parsedArguments, out reason))
        {
            code = "legacy-root-uninstall-command-parse-failed";
            return false;
        }

        if (parsedArguments.Count == 0 || string.IsNullOrWhiteSpace(parsedArguments[0]))
        {
            code = "legacy-root-uninstall-command-missing-executable";
            reason = "UninstallString does not contain an executable path.";
            return false;
        }

        string executable = parsedArguments[0].Trim();
        // Blank tokens, such as those produced by an empty "" pair, are dropped before
        // normalisation and joining.
        List<string> arguments = parsedArguments.Skip(1).Where(a => !string.IsNullOrWhiteSpace(a)).ToList();

        // Matching is by file name only, so a full path such as C:\Windows\System32\msiexec.exe is
        // recognised, in any casing.
        bool isMsiExec = IsMsiExecutable(executable);
        if (isMsiExec)
        {
            NormalizeMsiArguments(arguments);
            if (arguments.Count == 0)
            {
                code = "legacy-root-uninstall-command-missing-arguments";
                reason = "MsiExec uninstall command did not contain product arguments.";
                return false;
            }

            // Any directory in the original executable path is discarded; only the bare name is
            // kept for msiexec.
            executable = "msiexec.exe";
        }

        code = "ok";
        reason = "OK";
        command = new LegacyUninstallCommand(executable, JoinArguments(arguments), isMsiExec);
        return true;
    }

    private static bool TrySplitWindowsCommandLine(
        string commandLine,
        out IReadOnlyList<string> arguments,
        out string reason)
    {
        // CommandLineToArgvW returns one LocalAlloc block holding an array of string pointers,
        // with the element count in the out parameter.
        IntPtr argv = NativeMethods.CommandLineToArgvW(commandLine, out int count);
        if (argv == IntPtr.Zero)
        {
            int error = Marshal.GetLastWin32Error();
            arguments = [];
            reason = $"CommandLineToArgvW failed with Win32 error {error}.";
            return false;
        }

        try
        {
            string[] values = new string[count];
            for (int i = 0; i < count; i++)
            {
                // Element i sits at offset i × pointer size. PtrToStringUni copies each string
                // into managed memory before the block is freed.
                IntPtr argPtr = Marshal.ReadIntPtr(argv, i * IntPtr.Size);
                values[i] = Marshal.PtrToStringUni(argPtr) ?? string.Empty;
            }

            arguments = values;
            reason = "OK";
            return true;
        }
        finally
        {
            // Freed in finally so the native block is released even if copying throws; the return
            // value of LocalFree is ignored.
            _ = NativeMethods.LocalFree(argv);
        }
    }

    private static bool IsMsiExecutable(string executable)
    {
        string normalized = Path.GetFileName(executable.Trim());
        return string.Equals(normalized, "msiexec", StringComparison.OrdinalIgnoreCase)
               || string.Equals(normalized, "msiexec.exe", StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// The uninstall switch may be inserted at the front, while the quiet and restart switches are
    /// appended. For example, "/I{P}" becomes "/x{P} /qn /norestart", and "{P}" alone becomes "/x
    /// {P} /qn /norestart".
    /// </summary>
    private static void NormalizeMsiArguments(List<string> arguments)
    {
        EnsureUninstallSwitch(arguments);
        EnsureQuietMode(arguments);
        EnsureNoRestart(arguments);
    }

    private static void EnsureUninstallSwitch(List<string> arguments)
    {
        // Any token beginning with /x or -x counts, including a combined form like /x{P}, and the
        // list is then left untouched.
        if (arguments.Any(a => a.StartsWith("/x", StringComparison.OrdinalIgnoreCase) ||
                               a.StartsWith("-x", StringComparison.OrdinalIgnoreCase)))
        {
            return;
        }

        // Only the first install switch found is converted. Both the separate form (/i followed by
        // a product token) and the joined form (/i{P}) keep their text after the switch.
        for (int i = 0; i < arguments.Count; i++)
        {
            string value = arguments[i];
            if (value.Equals("/i", StringComparison.OrdinalIgnoreCase))
            {
                arguments[i] = "/x";
                return;
            }

            if (value.Equals("-i", StringComparison.OrdinalIgnoreCase))
            {
                arguments[i] = "-x";
                return;
            }

            if (value.StartsWith("/i", StringComparison.OrdinalIgnoreCase))
            {
                arguments[i] = "/x" + value[2..];
                return;
            }

            if (value.StartsWith("-i", StringComparison.OrdinalIgnoreCase))
            {
                arguments[i] = "-x" + value[2..];
                return;
            }
        }

        arguments.Insert(0, "/x");
    }

    private static void EnsureQuietMode(List<string> arguments)
    {
        // An existing UI choice is respected, so a command already set to /passive or /qb is not
        // forced to /qn.
        if (arguments.Any(IsQuietSwitch))
        {
            return;
        }

        arguments.Add("/qn");
    }

    private static bool IsQuietSwitch(string value)
    {
        if (string.IsNullOrWhiteSpace(value))
        {
            return false;
        }

        string normalized = value.Trim();
        if (normalized.Equals("/quiet", StringComparison.OrdinalIgnoreCase)
            || normalized.Equals("-quiet", StringComparison.OrdinalIgnoreCase)
            || normalized.Equals("/passive", StringComparison.OrdinalIgnoreCase)
            || normalized.Equals("-passive", StringComparison.OrdinalIgnoreCase))
        {
            return true;
        }

        // Any /q- or -q-prefixed token counts, such as /qn, /qb or /qr. The explicit list is still
        // needed for /passive, which has no q prefix.
        return normalized.StartsWith("/q", StringComparison.OrdinalIgnoreCase)
               || normalized.StartsWith("-q", StringComparison.OrdinalIgnoreCase);
    }

    private static void EnsureNoRestart(List<string> arguments)
    {
        // Any explicit restart choice is kept, including forcing or prompting a restart;
        // /norestart is added only when none is present.
        if (arguments.Any(a => a.Equals("/norestart", StringComparison.OrdinalIgnoreCase) ||
                               a.Equals("-norestart", StringComparison.OrdinalIgnoreCase) ||
                               a.Equals("/forcerestart", StringComparison.OrdinalIgnoreCase) ||
                               a.Equals("-forcerestart", StringComparison.OrdinalIgnoreCase) ||
                               a.Equals("/promptrestart", StringComparison.OrdinalIgnoreCase) ||
                               a.Equals("-promptrestart", StringComparison.OrdinalIgnoreCase)))
        {
            return;
        }

        arguments.Add("/norestart");
    }

    private static string JoinArguments(IReadOnlyList<string> arguments)
    {
        if (arguments.Count == 0)
        {
            return string.Empty;
        }

        return string.Join(" ", arguments.Select(QuoteArgument));
    }

    private static string QuoteArgument(string argument)
    {
        if (argument.Length == 0)
        {
            return "\"\"";
        }

        bool requiresQuotes = argument.Any(c => char.IsWhiteSpace(c) || c == '"');
        if (!requiresQuotes)
        {
            return argument;
        }

        string escaped = argument.Replace("\\", "\\\\").Replace("\"", "\\\"");
        return $"\"{escaped}\"";
    }

    /// <summary>
    /// SetLastError = true on these imports is what lets Marshal.GetLastWin32Error report the
    /// failure code when CommandLineToArgvW returns null.
    /// </summary>
    private static class NativeMethods
    {
        [DllImport("shell32.dll", SetLastError = true)]
        public static extern IntPtr CommandLineToArgvW(
            [MarshalAs(UnmanagedType.LPWStr)] string lpCmdLine,
            out int pNumArgs);

        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern IntPtr LocalFree(IntPtr hMem);
    }
}
