/*
 * Declares the read of the machine license key as a result.
 */
using PRIVERIO.Updater.Service.Models;

namespace PRIVERIO.Updater.Service.Contracts;

public interface ILicenseKeyProvider
{
    LicenseKeyResult GetMachineLicenseKey();
}
