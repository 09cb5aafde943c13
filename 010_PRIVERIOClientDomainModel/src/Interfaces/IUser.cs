/*
 * Represents a user and the providers created for them from a user name, with ClearProviders as
 * the counterpart to CreateProviders. Its calls cover Bifrost authentication, licence validation
 * against a given service and version, and preparing, starting and ending user sessions. Events
 * mark session preparation, session start and added endpoints.
 */
using PRIVERIO.Client.CommonServices.Interfaces;
using PRIVERIO.Client.CommonServices.Enums;
using System.Collections.Generic;
using System.Threading.Tasks;
using PRIVERIO.Client.DomainModel.CustomEventArgs;
using System;

namespace PRIVERIO.Client.DomainModel.Interfaces
{
    public interface IUser
    {
        string UserExternalId { get; }
        IReadOnlyList<IProvider> Providers { get; }

        IErrorMap ErrorMap { get; }


        event EventHandler OnSessionPrepared;
        event EventHandler<UserSessionStartedEventArgs> OnSessionStarted;
        event EventHandler<EndpointAddedEventArgs> EndpointAdded;
        
        Task PrepareUserSession();
        Task StartUserSession();
        Task EndUserSessions();

        void CreateProviders(string userName);
        Task<bool> AuthenticateBifrostAsync();
        Task<BifrostStatus> ValidateLicenseAsync(ILicenceService licenceService, string priverioVersion);
        void ClearProviders();
    }
}
