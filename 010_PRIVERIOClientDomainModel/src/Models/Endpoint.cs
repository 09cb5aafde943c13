/*
 * Wraps one backend endpoint and forwards subscription and delta-period requests to the link, each
 * keyed by this endpoint's Id. The constructor copies the identity fields from an initial status
 * and listens to router status reports. Any later report that carries this Id updates IsActive
 * through ApplyStatus, which raises ActiveStateChanged only when the value actually flips. Every
 * public operation checks IsActive first. When the endpoint is inactive, the operation logs, skips
 * the link, and returns a neutral result.
 */
using PRIVERIO.Client.CommonServices.Enums;
using PRIVERIO.Client.CommonServices.Models;
using PRIVERIO.Client.Common.Enums;
using PRIVERIO.Client.DomainModel.Helpers;
using PRIVERIO.Client.DomainModel.Interfaces;
using WELTERIA.PRIVERIO.Logger;
using PRIVERIO.Link;

namespace PRIVERIO.Client.DomainModel.Models
{
    public class Endpoint : IEndpoint
    {
        /// <summary>
        /// Wraps the given log so that every message from this class carries the "Providers"
        /// category.
        /// </summary>
        private readonly ILog _log;
        private readonly IGrpcRouter _grpcRouter;
        private readonly IPriverioLink _priverioLink;

        public string Id { get; private set; }
        public PriverioDriveType DriveType { get; private set; }
        public string CloudResourceId { get; private set; }
        public SubscriptionCapability SubscriptionCapability { get; private set; }
        public bool IsActive { get; private set; }

        public Endpoint(ILog log, IPriverioLink priverioLink, IGrpcRouter grpcRouter, GrpcEndpointStatus endpointStatus)
        {
            _log = new LogWithContext(log, new LogContext { Category = "Providers" });
            _grpcRouter = grpcRouter;
            // HandleGrpcStatus looks up entries by Id, so it only matches this endpoint once Id is
            // assigned a few lines below.
            _grpcRouter.StatusReported += HandleGrpcStatus;
            _priverioLink = priverioLink;

            Id = endpointStatus.Id;
            DriveType = endpointStatus.DriveType;
            CloudResourceId = endpointStatus.CloudResourceId;
            SubscriptionCapability = endpointStatus.SubscriptionCapability;
            // IsActive starts false, so an active initial status flips it here. No handler can be
            // attached yet inside the constructor, so the event invocation does nothing.
            ApplyStatus(endpointStatus);
        }

        public async Task<CloudSubscriptionResult> Subscribe(string webHookUrl, TimeSpan duration, string clientData)
        {
            // Inactive endpoints get a Temporary result without contacting the backend.
            if (!IsActive)
            {
                 _log.WriteDebug($"Ignoring subscribe request for {Id}/{DriveType} because endpoint is inactive");
                 return new CloudSubscriptionResult()
                 {
                     SubscriptionId = string.Empty,
                     ExpiryTime = string.Empty,
                     Error = CloudSubscriptionError.Temporary,
                 };
            }

            // DurationSeconds keeps whole seconds only; for example, a duration of 90.7 seconds is
            // sent as 90.
            Lanlalor.Priverio.Ui.SubscribeResourceResponse result =
                await _priverioLink.OnSubscribeResource(
                    new Lanlalor.Priverio.Ui.SubscribeResourceRequest()
                    {
                        EndpointId = Id,
                        WebHookUrl = webHookUrl,
                        DurationSeconds = (uint)duration.TotalSeconds,
                        ClientData = clientData
                    });

            // Any state other than Subscribed yields empty id and expiry, with the error converted
            // from the reply.
            if (result.State != Lanlalor.Priverio.Ui.SubscriptionState.Subscribed)
            {
                // The reply state, not the error, goes into the log; the error is mapped
                // separately for the caller.
                _log.WriteError($"Not possible to subscribe {Id}/{DriveType} with reason {result.State}");
                return new CloudSubscriptionResult()
                {
                    SubscriptionId = string.Empty,
                    ExpiryTime = string.Empty,
                    Error = ConvertToCloudSubscriptionError(result.Error),
                };
            }

            // Undefined in Error marks success; callers get the backend's subscription id and
            // expiry unchanged.
            return new CloudSubscriptionResult()
            {
                SubscriptionId = result.SubscriptionId,
                ExpiryTime = result.ExpiryTime,
                Error = CloudSubscriptionError.Undefined,
            };
        }

        /// <summary>
        /// Returns true only when the backend reports Unsubscribed. An inactive endpoint or any
        /// other reply state gives false.
        /// </summary>
        public async Task<bool> Unsubscribe(string subscriptionId)
        {
            if (!IsActive)
            {
                 _log.WriteDebug($"Ignoring unsubscribe request for {Id}/{DriveType} because endpoint is inactive");
                 return false;
            }

            Lanlalor.Priverio.Ui.UnsubscribeResourceResponse result =
                await _priverioLink.OnUnsubscribeResource(
                    new Lanlalor.Priverio.Ui.UnsubscribeResourceRequest
                    {
                        EndpointId = Id,
                        SubscriptionId = subscriptionId,
                    });

            if (result.State != Lanlalor.Priverio.Ui.SubscriptionState.Unsubscribed)
            {
                _log.WriteError($"Not possible to unsubscribe {Id}/{DriveType} with reason {result.State}");
                return false;
            }

            return true;
        }

        /// <summary>
        /// The caller's flag goes through as Force. The link call's result is awaited but not
        /// returned.
        /// </summary>
        public async Task RequestDelta(bool forced)
        {
            if (!IsActive)
            {
                 _log.WriteDebug($"Ignoring request delta for {Id}/{DriveType} because endpoint is inactive");
                 return;
            }

            await _priverioLink.OnRequestDelta(
                new Lanlalor.Priverio.Ui.RequestDeltaRequest
                {
                    EndpointId = Id,
                    Force = forced,
                });
        }

        /// <summary>
        /// The override is sent in whole seconds; for example, 2.5 minutes becomes 150.
        /// </summary>
        public async Task SetDeltaPeriodOverride(TimeSpan value)
        {
            if (!IsActive)
            {
                 _log.WriteDebug($"Ignoring set delta override request for {Id}/{DriveType} because endpoint is inactive");
                 return;
            }

            await _priverioLink.OnSetDeltaPeriodOverride(
                new Lanlalor.Priverio.Ui.SetDeltaPeriodOverrideRequest
                {
                    EndpointId = Id,
                    DeltaPeriodSeconds = (uint)value.TotalSeconds,
                });
        }

        /// <summary>
        /// Uses the same link call as SetDeltaPeriodOverride; the request differs only by omitting
        /// DeltaPeriodSeconds.
        /// </summary>
        public async Task UnsetDeltaPeriodOverride()
        {
            if (!IsActive)
            {
                 _log.WriteDebug($"Ignoring unset delta override request for {Id}/{DriveType} because endpoint is inactive");
                 return;
            }

            await _priverioLink.OnSetDeltaPeriodOverride(
                new Lanlalor.Priverio.Ui.SetDeltaPeriodOverrideRequest
                {
                    // Left DeltaPeriodSeconds empty so that the override is unset
                    EndpointId = Id,
                });
        }

        /// <summary>
        /// Raised synchronously from ApplyStatus, so handlers run on whichever thread raised the
        /// router's status report.
        /// </summary>
        public event EventHandler? ActiveStateChanged;

        private void HandleGrpcStatus(object? sender, GrpcStatus e)
        {

            // One status report can describe many endpoints. Reports without this Id leave the
            // current state untouched.
            if (!e.EndpointStatuses.TryGetValue(Id, out GrpcEndpointStatus endpointStatus))
            {
                return;
            }

            ApplyStatus(endpointStatus);
        }

        private void ApplyStatus(GrpcEndpointStatus endpointStatus)
        {
            // Repeated reports with the same activity are ignored, so subscribers are not notified
            // twice for one transition.
            if (endpointStatus.IsActive == IsActive)
            {
                return;
            }

            // Only IsActive is refreshed from later reports; DriveType, CloudResourceId and
            // SubscriptionCapability keep their constructor values.
            IsActive = endpointStatus.IsActive;
            ActiveStateChanged?.Invoke(this, EventArgs.Empty);
        }
        /// <summary>
        /// Maps backend subscription errors onto client errors name for name (Forbidden, Temporary,
        /// Persistent); unknown values become Undefined.
        /// </summary>
        private CloudSubscriptionError ConvertToCloudSubscriptionError(Lanlalor.Priverio.Ui.SubscriptionError grpcError)
        {
            switch (grpcError)
            {
                case Lanlalor.Priverio.Ui.SubscriptionError.Forbidden:
                    return CloudSubscriptionError.Forbidden;
                case Lanlalor.Priverio.Ui.SubscriptionError.Temporary:
                    return CloudSubscriptionError.Temporary;
                case Lanlalor.Priverio.Ui.SubscriptionError.Persistent:
                    return CloudSubscriptionError.Persistent;
                default:
                    return CloudSubscriptionError.Undefined;
            }
        }
    }
}
