/*
 * Contract with two boolean signature checks: one for this code and one for tools.
 */
namespace PRIVERIO.Client.WPF.Verification.Interfaces;

public interface ISignatureVerificationService
{
    bool IsMySignatureValid();
    bool IsToolsSignatureValid();
}
