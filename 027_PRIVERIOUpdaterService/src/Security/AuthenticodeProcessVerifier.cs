using System.Diagnostics;
using PRIVERIO.Updater.Service.Contracts;
using WELTERIA.PRIVERIO.Logger;

namespace PRIVERIO.Updater.Service.Security;

/// <summary>
/// Lets a process issue commands only when its executable carries a valid Authenticode signature
/// from a trusted publisher. Any failure to read the process or its image refuses the caller.
/// </summary>
[System.Runtime.Versioning.SupportedOSPlatform("windows")]
public sealed class AuthenticodeProcessVerifier : IProcessVerifier
{
    private readonly IAuthenticodeSignatureVerifier _signatureVerifier;
    private readonly ILog _log;

    public AuthenticodeProcessVerifier(IAuthenticodeSignatureVerifier signatureVerifier, ILog log)
    {
        _signatureVerifier = signatureVerifier;
        _log = log;
    }

    public bool IsAllowed(int processId)
    {
        string? imagePath;
        try
        {
            using var process = Process.GetProcessById(processId);
            imagePath = process.MainModule?.FileName;
        }
        catch (Exception ex) when (ex is ArgumentException or InvalidOperationException or System.ComponentModel.Win32Exception)
        {
            _log.WriteWarning($"Command caller {processId} refused: process image unreadable ({ex.Message}).");
            return false;
        }

        if (string.IsNullOrWhiteSpace(imagePath))
        {
            _log.WriteWarning($"Command caller {processId} refused: no process image path.");
            return false;
        }

        var signature = _signatureVerifier.Verify(imagePath);
        if (!signature.Success)
        {
            _log.WriteWarning($"Command caller {processId} ({imagePath}) refused: {signature.Code}: {signature.Reason}");
            return false;
        }

        if (!TrustedPublisherPolicy.IsTrustedSubject(signature.PublisherSubject ?? string.Empty))
        {
            _log.WriteWarning($"Command caller {processId} ({imagePath}) refused: publisher '{signature.PublisherSubject}' is not trusted.");
            return false;
        }

        return true;
    }
}
