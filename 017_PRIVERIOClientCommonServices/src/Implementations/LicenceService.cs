/*
 * Keeps the licence key in the registry and in a cached LicenceKey, and checks it against the
 * Bifrost API. ValidateLicence sends whichever key GetLicenceKey or StoreLicenceKey last put in
 * the cache. StoreLicenceKey clears the validity flag so that a new key is checked again.
 */
using System;
using System.Threading.Tasks;
using PRIVERIO.Client.CommonServices.Enums;
using PRIVERIO.Client.CommonServices.Interfaces;
using PRIVERIO.Client.CommonServices.Models;
using WELTERIA.PRIVERIO.RegistryHelper;

namespace PRIVERIO.Client.CommonServices.Implementations;

public class LicenceService : ILicenceService
{
    private readonly IBifrostApiService _bifrostApiService;

    private readonly IRegistryKeyHelper _registryHelper; 
    private LicenceKey _licenceKey = new LicenceKey();

    private const string LicenceKeyRegistryKey = "LicenseKey";

    public LicenceService(IBifrostApiService bifrostApiService, IRegistryKeyHelper registryHelper)
    {
        _bifrostApiService = bifrostApiService;
        _registryHelper = registryHelper;
    }

    public string GetLicenceKey()
    {
        // Reads the registry on every call and replaces the cached value without touching IsValid.
        _licenceKey.Value = _registryHelper.GetStringValue(LicenceKeyRegistryKey);
        return _licenceKey.Value;
    }

    public void StoreLicenceKey(string licenceKey)
    {
        _licenceKey.Value = licenceKey;
        _licenceKey.IsValid = null; // Reset IsValid of existing key.
        _registryHelper.SetStringValue(LicenceKeyRegistryKey, _licenceKey.Value);
    }

    public async Task<BifrostStatus> ValidateLicence(Func<string> getToken, Func<Task<bool>> resetAuth, string osPlatform, string osVersion, string priverioVersion, Guid tenancyId)
    {
        // A key already marked valid skips both the token check and the network call.
        if(_licenceKey.IsValid == true)
        {
            return BifrostStatus.Success;
        }

        // getToken is called again for each InitClient, so each request uses the token current at
        // that moment.
        if(string.IsNullOrEmpty(getToken()))
        {
            return BifrostStatus.UnAuthenticated;
        }

        _bifrostApiService.InitClient(_licenceKey?.Value ?? "", priverioVersion, getToken());
        var bifrostStatus = await _bifrostApiService.ValidateLicence(osPlatform, osVersion, priverioVersion, tenancyId);
        if (bifrostStatus == BifrostStatus.InternalServerError )
        {
            return BifrostStatus.UnknownError;
        }

        // A token failure triggers one auth reset and one retry. The retry result is returned as
        // is, so a second InternalServerError is not mapped to UnknownError.
        if (bifrostStatus == BifrostStatus.TokenIssue)
        {
            var res = await resetAuth();
            if (!res)
            {
                return BifrostStatus.TokenIssue;
            }
            _bifrostApiService.InitClient(_licenceKey?.Value ?? "", priverioVersion, getToken());
            bifrostStatus = await _bifrostApiService.ValidateLicence(osPlatform, osVersion, priverioVersion, tenancyId);
        }

        return bifrostStatus;
    }
}
