/*
 * Stores and reads a licence key and validates a licence to a BifrostStatus. Token retrieval and
 * an asynchronous auth reset are passed in as delegates.
 */
using System;
using System.Threading.Tasks;
using PRIVERIO.Client.CommonServices.Enums;

namespace PRIVERIO.Client.CommonServices.Interfaces
{
    public interface ILicenceService
    {
        public string GetLicenceKey();


        public void StoreLicenceKey(string licenceKey);

        public Task<BifrostStatus> ValidateLicence(Func<string> getToken, Func<Task<bool>> resetAuth,
            string osPlatform, string osVersion, string version, Guid tenancyId);
    }
}
