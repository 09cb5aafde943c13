/*
 * Reads license validation results and maps resource types to BriteNex client types. Both error
 * checks return true only for an invalid result whose Errors hold a given error code. The
 * grace-period check only compares the expiry timestamp with the local clock, and the converter
 * maps three resource types one to one.
 */
namespace PRIVERIO.Client.CommonServices.Helpers;

using PRIVERIO.Client.CommonServices.Enums;
using BriteNex.Client.Enums;
using BriteNex.Client.Models;

public static class BifrostApiServiceFunctions
{
    public static bool GetIsValidationResultUserCountExceeded(LicenseValidationResult? licenseValidationResult)
    {
        // A null result fails both tests and returns false, as does any result marked valid,
        // whatever its Errors hold.
        if (licenseValidationResult?.IsValid == true || licenseValidationResult?.Errors == null)
        {
            return false;
        }

        return licenseValidationResult.Errors.Any(error => error.ErrorCode == 12002);
    }
    
    public static bool GetIsValidationResultLicenceExpired(LicenseValidationResult? licenseValidationResult)
    {
        if (licenseValidationResult?.IsValid == true || licenseValidationResult?.Errors == null)
        {
            return false;
        }

        return licenseValidationResult.Errors.Any(error => error.ErrorCode == 12001);
    }
    
    public static bool GetIsValidButInGracePeriod(LicenseValidationResult? licenseValidationResult)
    {
        if (licenseValidationResult?.ExpiryTS == null)
            return false;
        
        DateTime currentDateTime = DateTime.Now;

        if (licenseValidationResult.ExpiryTS is null)
            return false;

        // IsValid is not consulted: a result whose ExpiryTS is one hour before DateTime.Now
        // returns true, and a future or missing ExpiryTS returns false.
        return currentDateTime > licenseValidationResult.ExpiryTS;
    }
    
    /// <summary>
    /// Converts a CloudResourceType to a BriteNex.Client.Enums.PriverioResourceType.
    /// </summary>
    /// <param name="cloudResourceType">The CloudResourceType to convert.</param>
    /// <returns>The corresponding BriteNex.Client.Enums.PriverioResourceType, or null if no mapping exists.</returns>
    public static PriverioResourceType? ConvertToBifrostResourceType(CloudResourceType cloudResourceType)
    {
        // Any other CloudResourceType value yields null rather than throwing.
        return cloudResourceType switch
        {
            CloudResourceType.MSGraphDriveItem => PriverioResourceType.MSGraphDriveItem,
            CloudResourceType.MSGraphTeamsTeam => PriverioResourceType.MSGraphTeamsTeam,
            CloudResourceType.MSGraphTeamsChannel => PriverioResourceType.MSGraphTeamsChannel,
            _ => null
        };
    }
}
