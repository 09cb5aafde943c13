/*
 * Finds the client policy files in the OneDriveBusinessSettings directory and links one of them to
 * a site. GetClientPolicyFiles lists the ClientPolicy_*.ini files and returns an empty array if
 * the directory is missing or listing fails. AttachPolicyFile decodes each candidate with
 * IniTextDecoder. It then records the first file whose text PolicyFileMatcher matches against the
 * site's UrlNamespace, along with the matched DavUrlNamespace.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ODSyncRemover.Helpers;
using ODSyncRemover.Interfaces;
using ODSyncRemover.Models;

namespace ODSyncRemover.Services;

internal sealed class PolicyFileService : IPolicyFileService
{
    private readonly IFileSystem _fileSystem;
    private readonly AppPaths _paths;
    private readonly WELTERIA.PRIVERIO.Logger.ILog _log;

    public PolicyFileService(IFileSystem fileSystem, AppPaths paths, WELTERIA.PRIVERIO.Logger.ILog log)
    {
        _fileSystem = fileSystem;
        _paths = paths;
        _log = log;
    }

    public string[] GetClientPolicyFiles()
    {
        try
        {
            return _fileSystem.DirectoryExists(_paths.OneDriveBusinessSettings)
                ? _fileSystem.GetFiles(_paths.OneDriveBusinessSettings, "ClientPolicy_*.ini")
                : Array.Empty<string>();
        }
        catch (Exception ex)
        {
            _log.WriteWarning("Error reading client policy files from {0}: {1}", null, "GetClientPolicyFiles", _paths.OneDriveBusinessSettings, ex.Message);
            return Array.Empty<string>();
        }
    }

    /// <summary>
    /// Both fields are cleared first, so a site with no match ends with nulls and never keeps an
    /// earlier match. The first match wins, in the order policyFiles enumerates. IO and access
    /// failures skip only that file; other exception types propagate.
    /// </summary>
    public void AttachPolicyFile(ExcludedSiteInfo site, IEnumerable<string> policyFiles)
    {
        site.PolicyFilePath = null;
        site.DavUrlNamespace = null;

        foreach (string policyFile in policyFiles)
        {
            try
            {
                // Skips files that vanished after listing. The FileNotFoundException catch below
                // covers a file vanishing between this check and the read.
                if (!_fileSystem.FileExists(policyFile))
                {
                    continue;
                }

                var bytes = _fileSystem.ReadAllBytes(policyFile);
                // The second element of the decoder's tuple is discarded.
                var (policyText, _) = IniTextDecoder.DecodeIniBytes(bytes);
                var davUrlNamespace = PolicyFileMatcher.MatchDavUrlNamespace(policyText, site.UrlNamespace);
                if (davUrlNamespace != null)
                {
                    site.PolicyFilePath = policyFile;
                    site.DavUrlNamespace = davUrlNamespace;
                    break;
                }
            }
            catch (FileNotFoundException)
            {
                // Concurrent OneDrive activity; ignore.
            }
            catch (IOException ex)
            {
                _log.WriteDebug("Skipping policy file due to IO issue {0}: {1}", null, "AttachPolicyFile", policyFile, ex.Message);
            }
            catch (UnauthorizedAccessException ex)
            {
                _log.WriteDebug("Skipping policy file due to access issue {0}: {1}", null, "AttachPolicyFile", policyFile, ex.Message);
            }
        }
    }
}
