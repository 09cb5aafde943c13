using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using WELTERIA.PRIVERIO.RegistryHelper;
using WELTERIA.PRIVERIO.Logger;
using Microsoft.Win32;
using PRIVERIO.Client.Common.Interfaces;
using PRIVERIO.Client.WPF.Services.Interfaces;

namespace PRIVERIO.Client.WPF.Services
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "UnusedType.Global")]
    public sealed class DumpFileScannerService : IDumpFileScannerService
    {
        private readonly IRegistryKeyHelper _registryKeyHelper;
        private readonly ILog _log;

        public DumpFileScannerService(ILog log, IRegistryKeyHelper registryKeyHelper)
        {
            _log = new LogWithContext(log, new LogContext { Category = "Utils" });
            _registryKeyHelper = registryKeyHelper;
        }

        /// <summary>
        /// Scans common dump locations for PRIVERIO dump files.
        /// </summary>
        /// <returns>A read-only list of PRIVERIO dump files found on the system.</returns>
        public IReadOnlyList<FileInfo> ScanPriverioDumpFiles() => Scan(true);

        /// <summary>
        /// Scans common dump locations for third-party dump files.
        /// </summary>
        /// <returns>A read-only list of third-party dump files found on the system.</returns>
        public IReadOnlyList<FileInfo> ScanThirdPartyDumpFiles() => Scan(false);

        /// <summary>
        /// Scans common dump locations for dump files.
        /// </summary>
        /// <returns>A read-only list of dump files found on the system.</returns>
        public IReadOnlyList<FileInfo> Scan(bool returnPriverioDumpFiles = true)
        {
            var dumpFolders = GetDumpFolders();

            var found = new List<FileInfo>();

            foreach (var folder in dumpFolders)
            {
                if (!Directory.Exists(folder))
                    continue;

                // Only top-level *.dmp files are read. Grouping by app name does not change which
                // files are returned; it only orders them by group.
                var files = Directory.GetFiles(folder, "*.dmp", SearchOption.TopDirectoryOnly)
                    .Select(f => new
                    {
                        FilePath = f,
                        AppName = ExtractAppNameFromDump(f)
                    })
                    .GroupBy(x => x.AppName)
                    .ToList();

                
                foreach (var grp in files)
                {
                    foreach (var file in grp)
                    {
                        var info = new FileInfo(file.FilePath);
                        // Any app name containing "priverio" in any case counts as a PRIVERIO dump, for
                        // example "MyPriverioHelper.exe.123.dmp".
                        var isPriverioDump = grp.Key.Contains("priverio", StringComparison.OrdinalIgnoreCase);
                        
                        // Filter based on return type
                        if ((returnPriverioDumpFiles && isPriverioDump) || (!returnPriverioDumpFiles && !isPriverioDump))
                        {
                            found.Add(info);
                        }
                    }
                }
            }

            return found;
        }

        /// <summary>
        /// Checks if the Windows Error Reporting service is enabled.
        /// WER must be enabled for local dump collection to function.
        /// </summary>
        /// <returns>True if WER is enabled, false otherwise.</returns>
        public bool CheckSystemErrorServiceState()
        {
            // A missing value reads as null and counts as enabled. Only a non-zero integer counts
            // as disabled, and a value of another type also casts to null.
            var disabled = _registryKeyHelper.SystemRegistry.RetrieveRegValue(RegistryHive.LocalMachine,
                @"SOFTWARE\Microsoft\Windows\Windows Error Reporting",
                "Disabled") as int?;

            if (disabled != null && disabled != 0)
            {
                _log.WriteWarning("Windows Error Reporting service is disabled. Please enable it to allow dump file collection. Disabled={0}",null, "CheckSystemErrorServiceState", disabled);
                return false;
            }

            _log.WriteDebug("Windows Error Reporting service is enabled. Disabled={0}", null, "CheckSystemErrorServiceState", disabled ?? 0);
            return true;
        }

        /// <summary>
        /// Gets the dump folders from the registry.
        /// </summary>
        /// <returns>A collection of dump folder paths.</returns>
        private HashSet<string> GetDumpFolders()
        {
            // Case-insensitive set, so keys pointing to the same folder in different casing are
            // scanned once.
            var dumpFolders = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            var localDumpsKeyName = _registryKeyHelper.SystemRegistry.GetSubKeyNames(RegistryHive.LocalMachine,
                @"SOFTWARE\Microsoft\Windows\Windows Error Reporting\LocalDumps");

            foreach (var keyName in localDumpsKeyName)
            {
                var subKeyPath = $@"SOFTWARE\Microsoft\Windows\Windows Error Reporting\LocalDumps\{keyName}";
                // Entries under LocalDumps without a DumpFolder value are skipped, so the default
                // dump location is never scanned.
                var dumpFolder = _registryKeyHelper.SystemRegistry.RetrieveRegValue(RegistryHive.LocalMachine,
                    subKeyPath, "DumpFolder") as string;

                if (!string.IsNullOrEmpty(dumpFolder))
                {
                    dumpFolders.Add(dumpFolder);
                }
            }

            return dumpFolders;
        }

        /// <summary>
        /// Extracts the application name from a dump file path.
        /// </summary>
        /// <param name="filePath">The path to the dump file.</param>
        /// <returns>The extracted application name.</returns>
        static string ExtractAppNameFromDump(string filePath)
        {
            var fileName = Path.GetFileName(filePath);
            // Takes the text before the first dot, for example "app.exe.4321.dmp" gives "app". A
            // name starting with a dot is returned whole.
            int firstDot = fileName.IndexOf('.');
            if (firstDot > 0)
                return fileName.Substring(0, firstDot);
            return fileName;
        }
       
    }
}
