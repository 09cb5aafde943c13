/*
 * Reads certificate thumbprints: a string-keyed map for the main certificates, and one binary's
 * thumbprint by its file path.
 */
using System.Collections.Generic;

namespace PRIVERIO.Client.WPF.Verification.Interfaces;

public interface IAssemblyService
{
    Dictionary<string, string> GetMainCertificatesThumbprints();
    string GetBinaryCertificateThumbprint(string path);
}
