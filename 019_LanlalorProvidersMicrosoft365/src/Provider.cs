/*
 * Runs a cloud-drive provider that keeps one endpoint per mapped drive root and forwards each file
 * operation to the endpoint matching the caller's application id and root URL. Initialize must run
 * first, since it creates the sign-in and online state machines that every guard and event handler
 * reads; StartSession then picks the service base URL and authenticates, and MapCloudDrive adds
 * endpoints. Most file operations first pass guard methods that throw ProviderException when
 * signed out, on a foreign application id, during endpoint shutdown, offline or unauthenticated.
 * State changes are pushed to the endpoints and reported through OnStatusChange, while a canary
 * tracker probes the endpoints until connectivity returns. File check-out and check-in are
 * coordinated with the check-out manager through direct calls and its callbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Lanlalor.Providers.Common.Interfaces;
using Lanlalor.Providers.Common.Results;
using Lanlalor.Providers.Types;
using Lanlalor.Providers.Types.Attributes;
using Lanlalor.Providers.Types.Enums;
using Lanlalor.Providers.Types.Events;
using Lanlalor.Providers.Types.Exceptions;
using Lanlalor.Providers.Types.Extensions;
using Lanlalor.Providers.Types.Models;
using Lanlalor.Providers.Types.States;
using Lanlalor.Providers.Types.Streams;

namespace Lanlalor.Providers.Microsoft365
{
   /// <summary>
   /// The endpoint list is guarded by _providerLock; the state machines, context and canary tracker
   /// are rebuilt on each Initialize call.
   /// </summary>
   [ProviderType("AAB2C252-2582-4933-A46B-4D0EC7B5B819")]
   [HttpClientRequired]
   public class Provider : IProvider
   {
      /// <summary>
      /// Switches for check-out around operations. A file is checked out after Create and before
      /// Truncate, Upload and CommitUpload, but not before Move or Delete. Each switch applies only
      /// when the check-out manager expects check-outs for the drive.
      /// </summary>
      private static readonly bool _createPostCheckoutEnabled = true;
      private static readonly bool _movePreCheckoutEnabled = false;
      private static readonly bool _deletePreCheckoutEnabled = false;
      private static readonly bool _updatePreCheckoutEnabled = true;

      private readonly IProviderFactory _providerFactory;
      private readonly ICheckOutManager _checkOutManager;
      private readonly IConfigProvider _configProvider;
      /// <summary>
      /// Holds at most one endpoint per root URL. It is read and changed only under _providerLock,
      /// and it is cleared on Initialize and on EndSession.
      /// </summary>
      private readonly List<IEndpoint> _endpoints;
      private readonly ILogger _log;

      /// <summary>
      /// Pause between canary probe rounds in WaitProviderOnline; the constructor sets it to two
      /// minutes.
      /// </summary>
      public TimeSpan CanaryRetry { get; set; }

      public string ApplicationId { get; private set; }
      public string BaseUrl { get; private set; }

      /// <summary>
      /// Holds only the application id and serves as the log context for provider-wide messages.
      /// </summary>
      public CloudDriveContext ProviderContext { get; private set; }
      public event EventHandler<ProviderStatusEventArgs> OnStatusChange;
      public event EventHandler<ProviderProgressEventArgs> OnProviderProgress;

      public ReportErrorDelegate ReportErrorDelegate { get; set; }
      public ReportErrorResolvedDelegate ReportErrorResolvedDelegate { get; set; }
      public CanUploadCommitDelegate CanUploadCommitDelegate { get; set; }
      public ReadFileDelegate ReadLocalFileDelegate { get; set; }

      private ProviderPolicy _policy;
      /// <summary>
      /// Credentials from the last successful Authenticate. They are handed to each endpoint
      /// created in MapCloudDrive and pushed to all listed endpoints on re-authentication. The
      /// value is null before Authenticate and after Initialize or EndSession.
      /// </summary>
      private ProviderAuthState _authState;

      /// <summary>
      /// Holds the SignIn and Online state machines. It is null until Initialize, so every guard
      /// and handler needs Initialize to have run.
      /// </summary>
      private ProviderState _state;
      /// <summary>
      /// Runs WaitProviderOnline while Online is in Canary; a successful finish moves Online back
      /// to Online.
      /// </summary>
      private TrackerForCondition _canaryTracker;

      private readonly object _providerLock = new object();
      /// <summary>
      /// Created per StartSession and passed to each endpoint made in MapCloudDrive.
      /// </summary>
      private StreamBandwidthLimiter _uploadBandwidthLimiter;
      private StreamBandwidthLimiter _downloadBandwidthLimiter;

      public static string Name() => "Microsoft365";

      public Provider(IProviderFactory providerFactory, ICheckOutManager checkOutManager,
         ILogger logger, IConfigProvider configProvider)
      {
         _providerFactory = providerFactory;
         _checkOutManager = checkOutManager;
         _log = logger;
         _endpoints = new List<IEndpoint>();
         CanaryRetry = TimeSpan.FromMinutes(2);
         _configProvider = configProvider;
      }

      /// <summary>
      /// Resets the provider for one application id. It clears credentials and endpoints under the
      /// lock, then builds a fresh context, state machines and canary tracker and wires their
      /// handlers.
      /// </summary>
      public void Initialize(string applicationId)
      {
         lock (_providerLock)
         {
            ApplicationId = applicationId;
            _authState = null;
            _endpoints.Clear();
         }
         ProviderContext = new CloudDriveContext { ApplicationId = ApplicationId };
         _state = new ProviderState();
         _state.SignIn.OnStateChanged += Event_SignInStateChanged;
         _state.Online.OnStateChanged += Event_OnlineStateChanged;

         // Lets the check-out manager ask for a file's remote check-out status and request a
         // check-in; see the two CheckOutManager_ handlers at the end.
         _checkOutManager.OnCheckRemoteCheckOutStatus += CheckOutManager_OnCheckRemoteCheckOutStatus;
         _checkOutManager.OnCheckInFile += CheckOutManager_OnCheckInFile;

         _canaryTracker = new TrackerForCondition();
         _canaryTracker.OnFinished += Event_CanaryFinished;
      }

      public void DisableUploads()
      {
         lock (_providerLock)
         {
            _endpoints.ForEach(x => x.DisableUploads());
         }
      }

      public void EnableUploads()
      {
         lock (_providerLock)
         {
            _endpoints.ForEach(x => x.EnableUploads());
         }
      }

      public void BeginShutdown(CloudDriveContext cloudDriveContext)
      {
         // GetEndPoint throws WrongApplicationId when no endpoint matches the context.
         GetEndPoint(cloudDriveContext).BeginShutdown();
      }

      /// <summary>
      /// Returns default(CancellationToken), which is never cancelled, when no endpoint matches.
      /// ThrowIfShutdownRequested therefore passes for unknown contexts, and the later GetEndPoint
      /// call reports them instead.
      /// </summary>
      public CancellationToken GetShutdownCancellationToken(CloudDriveContext cloudDriveContext)
      {
         lock (_providerLock)
         {
            // SingleOrDefault throws if two endpoints match; MapCloudDrive avoids this by never
            // adding a second endpoint for a root URL already listed.
            var endpoint = _endpoints.SingleOrDefault(x =>
               x.CloudDriveContext.ApplicationId == cloudDriveContext.ApplicationId
               && x.CloudDriveContext.RootUrl == cloudDriveContext.RootUrl);

            return endpoint == null ? default : endpoint.GetShutdownCancellationToken();
         }
      }


      /// <summary>
      /// Always returns Success. An authentication failure is only logged; Authenticate has already
      /// moved SignIn to SignInUnauthenticated, so later operations throw AuthenticationNeeded.
      /// </summary>
      public async Task<ProviderResult<ProviderError>> StartSession(ProviderPolicy policy)
      {
         _policy = policy;

         // Policy speeds are given in kilobytes per second and multiplied by 1000, so 512 becomes
         // 512000.
         _uploadBandwidthLimiter = new StreamBandwidthLimiter(
            policy.BandwidthPolicy.MaximumUploadSpeedKilobytesPerSecond * 1000);
         _downloadBandwidthLimiter = new StreamBandwidthLimiter(
            policy.BandwidthPolicy.MaximumDownloadSpeedKilobytesPerSecond * 1000);

         // Only the first StartSession after sign-out sets the base URL and the collaboration
         // policy. A repeated call skips this block and re-authenticates only while SignIn is
         // still SignInStarted.
         if(_state.SignIn.State == SignInState.SignOut)
         {
            _log.Debug(ProviderContext, "Start session '{0}' for user: {1}",
               nameof(StartSession), policy.ApplicationTypeName, policy.Authentication?.Username);

            // Without a custom URL, the Graph host is chosen from the Azure environment. A custom
            // URL gets a trailing slash, so "host/api" becomes "host/api/", while one already
            // ending in '/' is kept as is.
            BaseUrl = string.IsNullOrEmpty(policy.ProviderSettings.CustomProviderUrl)
               ? GetGraphUrl(policy.ProviderSettings.AzureEnvironment)
               : policy.ProviderSettings.CustomProviderUrl.EndsWith('/') ?
                  policy.ProviderSettings.CustomProviderUrl: policy.ProviderSettings.CustomProviderUrl + '/';

            // Must happen before any drive is mapped, because the CoAuth checks read this policy.
            _checkOutManager.SetDriveCollaborationPolicy(policy.DriveCollaborationPolicy);

            _state.SignIn.TransitionTo(SignInState.SignInStarted);
         }

         try
         {
            if (_state.SignIn.State == SignInState.SignInStarted)
               await Authenticate(policy.Authentication);
         }
         catch (Exception e)
         {
            _log.Debug(ProviderContext, "Failure in authenticate during session start, error: {0}",
               nameof(StartSession), e.Message);
         }

         return new ProviderResult<ProviderError>(ProviderError.Success);
      }

      /// <summary>
      /// Moving to SignOut makes the SignIn handler disable downloads on the listed endpoints.
      /// Credentials, endpoints and the collaboration policy are then dropped under the lock.
      /// </summary>
      public async Task<ProviderResult<ProviderError>> EndSession()
      {
         _state.SignIn.TransitionTo(SignInState.SignOut);
         lock (_providerLock)
         {
            _authState = null;
            _endpoints.Clear();
            _checkOutManager.SetDriveCollaborationPolicy(null);
         }

         return new ProviderResult<ProviderError>(ProviderError.Success);
      }

      /// <summary>
      /// Replaces the shared auth state and pushes it to every current endpoint inside the lock.
      /// Any exception, including the AuthenticationNeeded thrown for null data, moves SignIn to
      /// SignInUnauthenticated, which reports the error, and is then rethrown.
      /// </summary>
      public async Task<ProviderResult<ProviderError>> Authenticate(AuthenticationData authentication)
      {
         ThrowIfSignOut();

         _log.Debug(ProviderContext, "Authenticate user: {0}", nameof(Authenticate), authentication?.Username);

         try
         {
            lock (_providerLock)
            {
               if (authentication == null)
                  throw new ProviderException(ProviderError.AuthenticationNeeded);

               _authState = new ProviderAuthState(authentication);
               foreach (var endpoint in _endpoints)
               {
                  endpoint.SetAuthenticationState(_authState);
               }
            }

            // Coming from SignInUnauthenticated, this transition makes the SignIn handler resolve
            // the earlier authentication error.
            _state.SignIn.TransitionTo(SignInState.SignInAuthenticated);
            return new ProviderResult<ProviderError>(ProviderError.Success);
         }
         catch (Exception)
         {
            _state.SignIn.TransitionTo(SignInState.SignInUnauthenticated);
            throw;
         }
      }

      /// <summary>
      /// Builds a new endpoint and asks it to map the drive. The endpoint is kept only if no listed
      /// endpoint has the same root URL; otherwise the existing endpoint's context is returned. A
      /// failed mapping, or one with an empty root URL, throws the mapping result's exception.
      /// </summary>
      public async Task<ProviderResult<MapCloudDriveResponse>> MapCloudDrive(CloudDriveMapping mapping)
      {
         ThrowIfSignOut();

         IEndpoint endpoint;
         lock (_providerLock)
         {
            if (ApplicationId != mapping.ApplicationId)
                throw new ProviderException(ProviderError.WrongApplicationId);

            // Created under the lock so it receives the auth state current at this moment; the
            // mapping call below runs outside the lock.
            endpoint = _providerFactory.CreateEndpoint(mapping.ApplicationId, mapping.DriveTypeData.Type,
               _uploadBandwidthLimiter, _downloadBandwidthLimiter);

            endpoint.SetPrimaryClientBaseUrl(BaseUrl);
            endpoint.SetAuthenticationState(_authState);
            endpoint.SetMappingId(mapping.DriveId);
         }

         // Awaited outside the lock, since C# does not allow await inside a lock block.
         var mappingResult = await endpoint.MapCloudDrive(mapping.DriveTypeData.Properties);

         if (!mappingResult.IsSuccess || string.IsNullOrEmpty(mappingResult.Data.CloudDriveContext.RootUrl))
            throw mappingResult.Exception;

         var rootId = mappingResult.Data.SyncRootId;
         var deepLinkId = mappingResult.Data.DeepLinkId;
         var driveResourceId = mappingResult.Data.DriveResourceId;
         var driveConfig = mappingResult.Data.DriveConfig;

         // The session policy overrides the polling period and bandwidth policy that the drive
         // reported.
         if (driveConfig != null)
         {
            driveConfig.PollingDeltaPeriodSeconds = _policy.ProviderSettings.PollingDeltaPeriodSeconds;
            driveConfig.BandwidthPolicy = _policy.BandwidthPolicy;
         }

         lock (_providerLock)
         {
            // Matched by root URL alone; the application id was already checked above.
            var endpointForMappingExists = _endpoints.Find(x =>
               x.CloudDriveContext.RootUrl == mappingResult.Data.CloudDriveContext.RootUrl);

            if (endpointForMappingExists != null)
            {
               _log.Debug(endpointForMappingExists.CloudDriveContext,
                  "Using existing endpoint: type={0}, features={1}, caseHandling={2}, allowedOperations=[{3}], uploadExclusions={4}, rootId={5}, deepLinkId={6}",
                  nameof(MapCloudDrive), mapping.DriveTypeData.Type, driveConfig?.DriveFeatures, driveConfig?.FileSystemCaseHandling,
                  driveConfig?.AllowedOperations, driveConfig?.UploadExclusions?.Count, rootId, deepLinkId);

               // Early return: the endpoint already listed keeps its wiring, and the drive is not
               // added to the check-out manager again.
               endpoint.SetMappingId(mapping.DriveId);
               return new ProviderResult<MapCloudDriveResponse>(new MapCloudDriveResponse
               {
                  CloudDriveContext = endpointForMappingExists.CloudDriveContext, MappingProperties = mapping.DriveTypeData.Properties,
                  DriveType = mapping.DriveTypeData.Type, DriveConfig = driveConfig, DriveResourceId = driveResourceId,
                  SyncRootId = rootId, DeepLinkId = deepLinkId
               });
            }
            else
            {
               _log.Debug(endpoint.CloudDriveContext, "New endpoint will be added to provider list", nameof(MapCloudDrive));
               _endpoints.Add(endpoint);
            }

            // Only a newly added endpoint reaches this point. It receives the upload delegates,
            // and its progress and unauthorized events are routed through this provider.
            endpoint.SetMappingAsFinished();

            endpoint.CanUploadCommitDelegate = CanUploadCommitDelegate;
            endpoint.ReadLocalFileDelegate = ReadLocalFileDelegate;
            // Adding the provider's own event copies its current subscriber list into the
            // endpoint's event, so handlers that subscribe to the provider later are not included.
            endpoint.OnProviderProgress += OnProviderProgress;
            // An unauthorized response from any endpoint moves SignIn to SignInUnauthenticated
            // through IndicateAuthenticationFailure.
            endpoint.OnUnauthorized += Event_OnUnauthorized;
         }

         // Registers the drive and its capabilities with the check-out manager, which the
         // check-out and CoAuth decisions consult.
         _checkOutManager.AddDrive(mappingResult.Data.CloudDriveContext, mappingResult.Data.Capabilities);

         var context = endpoint.CloudDriveContext;
         _log.Debug(context, "Added endpoint: type={0}, features={1}, caseHandling={2}, allowedOperations=[{3}], uploadExclusions={4}, rootId={5}, deepLinkId={6}",
            nameof(MapCloudDrive), mapping.DriveTypeData.Type, driveConfig?.DriveFeatures, driveConfig?.FileSystemCaseHandling, driveConfig?.AllowedOperations,
            driveConfig?.UploadExclusions?.Count, rootId, deepLinkId);
         return new ProviderResult<MapCloudDriveResponse>(new MapCloudDriveResponse
         {
            CloudDriveContext = context, MappingProperties = mapping.DriveTypeData.Properties, DriveType = mapping.DriveTypeData.Type, DriveConfig = driveConfig,
            DriveResourceId = driveResourceId, SyncRootId = rootId, DeepLinkId = deepLinkId
         });

      }

      /// <summary>
      /// Allowed while signed out. The endpoint's delegates and events are unhooked before it
      /// leaves the list, and then the drive is dropped from the check-out manager. If no endpoint
      /// matches, CloudDriveContextNotFound is thrown.
      /// </summary>
      public Task<ProviderResult<ProviderError>> ReleaseCloudDriveContext(CloudDriveContext cloudDriveContext)
      {
         ThrowIfWrongContext(cloudDriveContext);

         lock (_providerLock)
         {
            var selectedEndpoint = _endpoints.SingleOrDefault(x =>
               x.CloudDriveContext.RootUrl == cloudDriveContext.RootUrl); // AppId already validated in ThrowIfWrongContext

            if (selectedEndpoint == null)
               throw new ProviderException(ProviderError.CloudDriveContextNotFound);

            _log.Debug(selectedEndpoint.CloudDriveContext, "Endpoint will be deleted from provider list", nameof(ReleaseCloudDriveContext));
            
            selectedEndpoint.CanUploadCommitDelegate = null;
            selectedEndpoint.ReadLocalFileDelegate = null;
            selectedEndpoint.OnProviderProgress -= OnProviderProgress;
            selectedEndpoint.OnUnauthorized -= Event_OnUnauthorized;
            
            _endpoints.Remove(selectedEndpoint);
         }
         _checkOutManager.RemoveDrive(cloudDriveContext);

        return Task.FromResult(new ProviderResult<ProviderError>(ProviderError.Success));
      }

      /// <summary>
      /// Unlike the data calls below, it skips the offline and unauthenticated guards.
      /// </summary>
      public async Task<ProviderResult<RemoteLinkMapping>> RemoteLinkToMapping(
         CloudDriveContext cloudDriveContext, string remoteLink)
      {
         ThrowIfSignOut();
         ThrowIfWrongContext(cloudDriveContext);
         ThrowIfShutdownRequested(cloudDriveContext);
         return await GetEndPoint(cloudDriveContext).RemoteLinkToMapping(remoteLink);
      }

      /// <summary>
      /// Guards run in a fixed order: signed out, wrong application, shutting down, offline,
      /// unauthenticated. The first failing guard decides the error thrown.
      /// </summary>
      public async Task<ProviderResult<DeltaResponse>> RequestDelta(CloudDriveContext cloudDriveContext,
         string syncRootId, string deltaToken)
      {
         ThrowIfSignOut();
         ThrowIfWrongContext(cloudDriveContext);
         ThrowIfShutdownRequested(cloudDriveContext);
         ThrowIfOffline();
         ThrowIfUnauthenticated();

         return await GetEndPoint(cloudDriveContext).RequestDelta(syncRootId, deltaToken);
      }

      public async Task<ProviderResult<DeltaResponse>> RequestSmartInitDelta(CloudDriveContext cloudDriveContext, string syncRootId)
      {
         ThrowIfSignOut();
         ThrowIfWrongContext(cloudDriveContext);
         ThrowIfShutdownRequested(cloudDriveContext);
         ThrowIfOffline();
         ThrowIfUnauthenticated();

         return await GetEndPoint(cloudDriveContext).RequestSmartInitDelta(syncRootId);
      }

      public async Task<ProviderResult<RemoteReadResponse>> RemoteRead(
         CloudDriveContext cloudDriveContext, ProviderProperties properties, string id,
         string expectedContentTag, long expectedSize, string filePath)
      {

         // A zero-byte file needs no transfer, so Success is returned before any guard runs, even
         // when signed out or offline.
         if (expectedSize == 0)
         {
            _log.Debug(cloudDriveContext, "Expected content size is 0 so returning without checks for file {0}", 
                           nameof(RemoteRead), id);
            return new ProviderResult<RemoteReadResponse>(new RemoteReadResponse
            {
               Error = new ErrorResponse
               {
                  Error = ProviderError.Success,
                  RetryIntervalSecs = 0
               }
            });
         }

         ThrowIfSignOut();
         ThrowIfWrongContext(cloudDriveContext);
         ThrowIfShutdownRequested(cloudDriveContext);
         ThrowIfOffline();
         ThrowIfUnauthenticated();

         return await GetEndPoint(cloudDriveContext).RemoteRead(
                           properties, id, expectedContentTag, filePath, expectedSize);
      }

      public async Task<ProviderResult<ProviderError>> Download(CloudDriveContext cloudDriveContext, string id, string filePath)
      {
         ThrowIfSignOut();
         ThrowIfWrongContext(cloudDriveContext);
         ThrowIfShutdownRequested(cloudDriveContext);
         ThrowIfOffline();
         ThrowIfUnauthenticated();

         return await GetEndPoint(cloudDriveContext).Download(id, filePath);
      }

      public async Task<ProviderResult<NodeUpdate>> Create(CloudDriveContext cloudDriveContext,
         NodeType nodeType, string parentRemoteId, string path, string createdTime)
      {
         ThrowIfSignOut();
         ThrowIfWrongContext(cloudDriveContext);
         ThrowIfShutdownRequested(cloudDriveContext);
         ThrowIfOffline();
         ThrowIfUnauthenticated();

         // The endpoint call comes first; a check-out is attempted only after a successful
         // creation.
         var result = await GetEndPoint(cloudDriveContext).Create(nodeType, parentRemoteId, path, createdTime);

         // Applies only to files on drives that expect check-out.
         if (result.IsSuccess && 
             _checkOutManager.IsCheckOutExpected(cloudDriveContext) && 
             nodeType == NodeType.File &&
             _createPostCheckoutEnabled)
         {
            // The empty continuation completes whether or not CheckOut fails, so a failed
            // check-out does not change the Create result.
            await CheckOut(cloudDriveContext, result.Data.Id).ContinueWith(t =>
            {
            });
         }

         return result;
      }

      public async Task<ProviderResult<NodeUpdate>> Move(CloudDriveContext cloudDriveContext, NodeType nodeType,
         string remoteId, string targetParentRemoteId, string targetPath,
         string originParentRemoteId, string originPath, string modifiedTime, bool overwrite)
      {
         ThrowIfSignOut();
         ThrowIfWrongContext(cloudDriveContext);
         ThrowIfShutdownRequested(cloudDriveContext);
         ThrowIfOffline();
         ThrowIfUnauthenticated();

         var endpoint = GetEndPoint(cloudDriveContext);
         // Wrapped in a delegate so the call can run directly or, with pre-checkout, up to twice
         // through CreateEndpointTaskWithPreCheckout.
         Func<IEndpoint, Task<ProviderResult<NodeUpdate>>> action = async (x) =>
            await endpoint.Move(remoteId, targetParentRemoteId, targetPath,
               originParentRemoteId, originPath, modifiedTime, overwrite);

         // _movePreCheckoutEnabled is false, so Move always takes the direct path below.
         if (_checkOutManager.IsCheckOutExpected(cloudDriveContext) && 
             nodeType == NodeType.File &&
             _movePreCheckoutEnabled)
         {
            return await CreateEndpointTaskWithPreCheckout(action, endpoint, cloudDriveContext, remoteId);
         }

         return await action(endpoint);
      }

      public async Task<ProviderResult<NodeUpdate>> Delete(CloudDriveContext cloudDriveContext, 
         NodeType nodeType, string remoteId, string expectedContentTag)
      {
         ThrowIfSignOut();
         ThrowIfWrongContext(cloudDriveContext);
         ThrowIfShutdownRequested(cloudDriveContext);
         ThrowIfOffline();
         ThrowIfUnauthenticated();

         var endpoint = GetEndPoint(cloudDriveContext);
         Func<IEndpoint, Task<ProviderResult<NodeUpdate>>> action = async (x) =>
            await endpoint.Delete(remoteId, expectedContentTag);

         // _deletePreCheckoutEnabled is false, so Delete always runs directly.
         if (_checkOutManager.IsCheckOutExpected(cloudDriveContext) && 
             nodeType == NodeType.File && 
             _deletePreCheckoutEnabled)
         {
            return await CreateEndpointTaskWithPreCheckout(action, endpoint, cloudDriveContext, remoteId);
         }

         return await action(endpoint);
      }

      public async Task<ProviderResult<NodeUpdate>> Truncate(CloudDriveContext cloudDriveContext, 
         string remoteId, string expectedContentTag, string modifiedTime)
      {
         ThrowIfSignOut();
         ThrowIfWrongContext(cloudDriveContext);
         ThrowIfShutdownRequested(cloudDriveContext);
         ThrowIfOffline();
         ThrowIfUnauthenticated();

         var endpoint = GetEndPoint(cloudDriveContext);
         Func<IEndpoint, Task<ProviderResult<NodeUpdate>>> action = async (x) =>
            await endpoint.Truncate(remoteId, expectedContentTag, modifiedTime);

         // Unlike Move and Delete, no node-type test applies here; any item on a check-out drive
         // is checked out first.
         if (_checkOutManager.IsCheckOutExpected(cloudDriveContext) && _updatePreCheckoutEnabled)
         {
            return await CreateEndpointTaskWithPreCheckout(action, endpoint, cloudDriveContext, remoteId);
         }

         return await action(endpoint);
      }

      public async Task<ProviderResult<NodeUpdate>> Upload(CloudDriveContext cloudDriveContext, string remoteId,
         string localId, long size, string expectedContentTag, string modifiedTime)
      {
         ThrowIfSignOut();
         ThrowIfWrongContext(cloudDriveContext);
         ThrowIfShutdownRequested(cloudDriveContext);
         ThrowIfOffline();
         ThrowIfUnauthenticated();

         var endpoint = GetEndPoint(cloudDriveContext);
         Func<IEndpoint, Task<ProviderResult<NodeUpdate>>> action = async (x) =>
            await endpoint.Upload(remoteId, localId, size, expectedContentTag, modifiedTime);

         // An upload on a check-out drive first secures the check-out, retrying once if the local
         // record turns out stale.
         if (_checkOutManager.IsCheckOutExpected(cloudDriveContext) && _updatePreCheckoutEnabled)
         {
            return await CreateEndpointTaskWithPreCheckout(action, endpoint, cloudDriveContext, remoteId);
         }

         return await action(endpoint);
      }

      public async Task<ProviderResult<NodeUpdate>> CommitUpload(CloudDriveContext cloudDriveContext, 
         string remoteId, long size, string modifiedTime)
      {
         ThrowIfSignOut();
         ThrowIfWrongContext(cloudDriveContext);
         ThrowIfShutdownRequested(cloudDriveContext);
         ThrowIfOffline();
         ThrowIfUnauthenticated();

         var endpoint = GetEndPoint(cloudDriveContext);
         Func<IEndpoint, Task<ProviderResult<NodeUpdate>>> action = async (x) =>
            await endpoint.CommitUpload(remoteId, size, modifiedTime);

         // Same pre-checkout rule as Upload, so committing also runs under a check-out.
         if (_checkOutManager.IsCheckOutExpected(cloudDriveContext) && _updatePreCheckoutEnabled)
         {
            return await CreateEndpointTaskWithPreCheckout(action, endpoint, cloudDriveContext, remoteId);
         }

         return await action(endpoint);
      }

      /// <summary>
      /// Runs no offline or unauthenticated guard of its own, although CheckOut applies both.
      /// </summary>
      public async Task<ProviderResult<ProviderError>> FileOpenedForWrite(CloudDriveContext cloudDriveContext,
         string remoteId, string localPath)
      {
         ThrowIfSignOut();
         ThrowIfWrongContext(cloudDriveContext);
         ThrowIfShutdownRequested(cloudDriveContext);

         // On check-out drives, opening a file for write checks it out, or only prolongs an
         // existing local check-out.
         if(_checkOutManager.IsCheckOutExpected(cloudDriveContext))
            return await CheckOut(cloudDriveContext, remoteId);

         // Otherwise it asks the remote whether the file is held, and throws FileCheckoutRequired
         // if so; any other status counts as writable.
         var remoteCheckedOutStatus = await GetEndPoint(cloudDriveContext).CheckOutCanary(remoteId);
         if(remoteCheckedOutStatus == CheckedOutResponse.CheckedOut)
            throw new ProviderException(ProviderError.FileCheckoutRequired);

         return new ProviderResult<ProviderError>(ProviderError.Success);
      }

      public async Task<ProviderResult<List<Node>>> FindFiles(
         CloudDriveContext cloudDriveContext, string parentId, string fileName)
      {
         ThrowIfSignOut();
         ThrowIfWrongContext(cloudDriveContext);
         ThrowIfShutdownRequested(cloudDriveContext);
         ThrowIfOffline();
         ThrowIfUnauthenticated();

         return await GetEndPoint(cloudDriveContext).FindFiles(parentId, fileName);
      }

      public async Task<ProviderResult<Node>> FindNodeItem(
         CloudDriveContext cloudDriveContext, string remoteId)
      {
         ThrowIfSignOut();
         ThrowIfWrongContext(cloudDriveContext);
         ThrowIfShutdownRequested(cloudDriveContext);
         ThrowIfOffline();
         ThrowIfUnauthenticated();

         return await GetEndPoint(cloudDriveContext).FindNodeItem(remoteId);
      }

      public async Task<ProviderResult<CoAuthNodeInfoResponse>> GetCoAuthNodeInfo(
         CloudDriveContext cloudDriveContext, string remoteId, string childItemName = "")
      {
         ThrowIfSignOut();
         ThrowIfWrongContext(cloudDriveContext);
         ThrowIfShutdownRequested(cloudDriveContext);
         ThrowIfOffline();
         ThrowIfUnauthenticated();

         var endpoint = GetEndPoint(cloudDriveContext);
         // Drive-level policy is checked before any remote call. Forbidden cases return an error
         // response rather than throwing.
         var coAuthAllowed = _checkOutManager.IsCoAuthAllowedForCloudDrive(cloudDriveContext);
         if (coAuthAllowed == ICheckOutManager.CoAuthAllowedResponse.ForbiddenByDriveCapability)
         {
            _log.Debug(cloudDriveContext, "File {0} is not eligible for CoAuth because the drive capability does not allow it.",
               nameof(GetCoAuthNodeInfo), remoteId);
            return new ProviderResult<CoAuthNodeInfoResponse>(new CoAuthNodeInfoResponse
            {
               Error = new ErrorResponse
               {
                  Error = ProviderError.CoAuthForbiddenByDrive,
                  ErrorContext = $"The drive capability does not allow CoAuth of this file"
               }
            });
         }
         else if (coAuthAllowed == ICheckOutManager.CoAuthAllowedResponse.ForbiddenByDriveCollaborationPolicy)
         {
            _log.Debug(cloudDriveContext, "File {0} is not eligible for CoAuth because the drive collaboration policy does not allow it.",
               nameof(GetCoAuthNodeInfo), remoteId);
            return new ProviderResult<CoAuthNodeInfoResponse>(new CoAuthNodeInfoResponse
            {
               Error = new ErrorResponse
               {
                  Error = ProviderError.CoAuthForbiddenByPolicy,
                  ErrorContext = $"The drive collaboration policy does not allow CoAuth of this file"
               }
            });
         }

         ProviderResult<CoAuthNodeInfoResponse> result = await endpoint.GetCoAuthNodeInfo(remoteId, childItemName);
         CoAuthNodeInfoResponse data = result.Data;

         // Path policy and check-out ownership are applied only when the endpoint returned both a
         // URL and a path.
         if (!string.IsNullOrEmpty(data.Url) && !string.IsNullOrEmpty(data.Path))
         {
            if (!_checkOutManager.IsCoAuthAllowedForPath(cloudDriveContext, data.Path))
            {
               _log.Debug(cloudDriveContext, "File {0} [{1}] is not eligible for CoAuth because the drive collaboration policy does not allow it",
                  nameof(GetCoAuthNodeInfo), remoteId, result.Data.Path);
               return new ProviderResult<CoAuthNodeInfoResponse>(new CoAuthNodeInfoResponse
               {
                  Error = new ErrorResponse
                  {
                     Error = ProviderError.CoAuthForbiddenByPolicy,
                     ErrorContext = $"The drive collaboration policy does not allow coauthoring of this file"
                  }
               });
            }
            // A zero CheckoutUserId is treated as not checked out. If another user holds the file
            // (for example checkout 7 and current 3), the URL, content tag and checksum are
            // blanked so co-authoring cannot start. If the current user holds it (7 and 7), a
            // check-in is tried instead.
            if (data.CheckoutUserId != 0 && data.CheckoutUserId != data.CurrentUserId)
            {
               _log?.Debug(cloudDriveContext, "CoAuth cannot be honoured for {0} [{1}] as it is checked out by another user ({2})). Our user is {3})",
                  nameof(GetCoAuthNodeInfo), data.Path, remoteId, data.CheckoutUserId, data.CurrentUserId);
               data.ContentTag = string.Empty;
               data.Url = string.Empty;
               data.CheckSum = string.Empty;
            }
            else if (data.CheckoutUserId != 0)
            {
               _log.Debug(cloudDriveContext, "Attempting to check in coauthorable file {0} [{1}]", nameof(GetCoAuthNodeInfo),
                  data.Path, remoteId);

               // On success the response shows the file as not checked out; on failure the same
               // fields are blanked as for another user's check-out.
               if (_checkOutManager.TryCheckInItem(cloudDriveContext, remoteId))
               {
                  _log.Debug(cloudDriveContext, "Coauthorable file {0} [{1}] checked in", nameof(GetCoAuthNodeInfo), data.Path, remoteId);
                  data.CheckoutUserId = 0;
               }
               else
               {
                  _log?.Debug(cloudDriveContext, "CoAuth cannot be honoured for {0} [{1}] checkin did not succeed",
                     nameof(GetCoAuthNodeInfo), data.Path, remoteId, data.CheckoutUserId, data.CurrentUserId);
                  data.ContentTag = string.Empty;
                  data.Url = string.Empty;
                  data.CheckSum = string.Empty;
               }
            }
         }
         return new ProviderResult<CoAuthNodeInfoResponse>(data);
      }

      public async Task<ProviderResult<SubscribeResponse>> SubscribeResource(
         CloudDriveContext cloudDriveContext, string webHookUrl, int durationSeconds, string clientData)
      {
         ThrowIfSignOut();
         ThrowIfWrongContext(cloudDriveContext);
         ThrowIfShutdownRequested(cloudDriveContext);
         ThrowIfOffline();
         ThrowIfUnauthenticated();

         return await GetEndPoint(cloudDriveContext).SubscribeResource(webHookUrl, durationSeconds, clientData);
      }

      public async Task<ProviderResult<UnsubscribeResponse>> UnsubscribeResource(
         CloudDriveContext cloudDriveContext, string subscriptionId)
      {
         ThrowIfSignOut();
         ThrowIfWrongContext(cloudDriveContext);
         ThrowIfShutdownRequested(cloudDriveContext);
         ThrowIfOffline();
         ThrowIfUnauthenticated();

         return await GetEndPoint(cloudDriveContext).UnsubscribeResource(subscriptionId);
      }

      public async Task<ProviderResult<FolderPermissionsResponse>> GetFolderPermissions(CloudDriveContext cloudDriveContext,
         string remoteId)
      {
         ThrowIfSignOut();
         ThrowIfWrongContext(cloudDriveContext);
         ThrowIfShutdownRequested(cloudDriveContext);
         ThrowIfOffline();
         ThrowIfUnauthenticated();

         return await GetEndPoint(cloudDriveContext).GetFolderPermissions(remoteId);
      }

      /// <summary>
      /// Throws InternalErrorInvalidOperation on drives that don't expect check-out. A failed
      /// endpoint result is returned, not thrown.
      /// </summary>
      private async Task<ProviderResult<ProviderError>> CheckOut(CloudDriveContext cloudDriveContext, string remoteId)
      {
         ThrowIfSignOut();
         ThrowIfWrongContext(cloudDriveContext);
         ThrowIfShutdownRequested(cloudDriveContext);
         ThrowIfOffline();
         ThrowIfUnauthenticated();

         if (!_checkOutManager.IsCheckOutExpected(cloudDriveContext))
            throw new ProviderException(ProviderError.InternalErrorInvalidOperation);

         // A file already recorded as checked out is only prolonged in the manager, with no remote
         // call.
         if (_checkOutManager.IsItemCheckedOut(cloudDriveContext, remoteId))
         {
            _log.Debug(cloudDriveContext, "File {0} has been checked out already.",
               nameof(CheckOut), remoteId);
            _checkOutManager.ProlongCheckout(cloudDriveContext, remoteId);
            return new ProviderResult<ProviderError>(ProviderError.Success);
         }

         _log.Debug(cloudDriveContext, "File {0} will be requested to check out.",
            nameof(CheckOut), remoteId);

         var result = await GetEndPoint(cloudDriveContext).CheckOut(remoteId);
         if (result.IsSuccess)
         {
            _log.Debug(cloudDriveContext, "File {0} has been checked out.", 
               nameof(CheckOut), remoteId);
            // Recorded only after a remote success, so a failed attempt leaves no local record.
            _checkOutManager.TryAddItem(cloudDriveContext, remoteId);
         }

         return result;
      }

      /// <summary>
      /// Used by CheckOutManager_OnCheckInFile. On success the manager's record for the file is
      /// reset; a failed result is returned and the record is left as it was.
      /// </summary>
      private async Task<ProviderResult<ProviderError>> CheckIn(CloudDriveContext cloudDriveContext, string remoteId)
      {
         ThrowIfSignOut();
         ThrowIfWrongContext(cloudDriveContext);
         ThrowIfShutdownRequested(cloudDriveContext);
         ThrowIfOffline();
         ThrowIfUnauthenticated();

         if (!_checkOutManager.IsCheckOutExpected(cloudDriveContext))
            throw new ProviderException(ProviderError.InternalErrorInvalidOperation);

         _log.Debug(cloudDriveContext, "File {0} will be requested to check in.",
            nameof(CheckIn), remoteId);

         var result = await GetEndPoint(cloudDriveContext).CheckIn(remoteId);
         if (result.IsSuccess)
         {
            _log.Debug(cloudDriveContext, "File {0} has been checked in.", 
               nameof(CheckIn), remoteId);
            _checkOutManager.ResetCheckout(cloudDriveContext, remoteId);
         }

         return result;
      }

      public void IndicateGlobalOnline(bool online)
      {
         _log.Debug(ProviderContext, "IndicateGlobalOnline for {0}: {1}", 
               nameof(IndicateGlobalOnline), ApplicationId, online);
         // Going offline enters Canary, not a separate offline state; the Online handler then
         // starts probing.
         _state.Online.TransitionTo(online ? OnlineState.Online : OnlineState.Canary);
      }

      public void IndicateAuthenticationFailure()
      {
         _log.Debug(ProviderContext, "IndicateAuthenticationFailure for {0}", 
               nameof(IndicateAuthenticationFailure), ApplicationId);
         _state.SignIn.TransitionTo(SignInState.SignInUnauthenticated);
      }

      public void IndicateNetworkError()
      {
         _log.Debug(ProviderContext, "IndicateNetworkError for {0}", 
               nameof(IndicateNetworkError), ApplicationId);
         // A network error only starts canary probing; the endpoints stay listed and keep their
         // state.
         _state.Online.TransitionTo(OnlineState.Canary);
      }

      /// <summary>
      /// Copies the list under the lock and then awaits each endpoint outside it, one at a time.
      /// </summary>
      public async Task ClearCache()
      {
         _log.Debug(ProviderContext, "ClearCache for {0}", 
               nameof(ClearCache), ApplicationId);
         List<IEndpoint> endpoints;
         lock (_providerLock)
         {
            endpoints = new List<IEndpoint>(_endpoints);
         }

         foreach (var endpoint in endpoints)
         {
            await endpoint.ClearCache();
         }
      }

      private void Event_CanaryFinished(object obj, bool success)
      {
         _log.Debug(ProviderContext, "Wait for canary is finished with result {0}", 
               nameof(Event_CanaryFinished), success);
         // A failed or cancelled canary leaves Online unchanged.
         if (success)
            _state.Online.TransitionTo(OnlineState.Online);
      }

      /// <summary>
      /// Online enables downloads and stops the canary. Canary disables downloads and starts
      /// WaitProviderOnline in the tracker. Both cases, and any other state, report the status.
      /// </summary>
      private void Event_OnlineStateChanged(object obj, StateChangedEventArgs<OnlineState> update)
      {
         _log.Debug(ProviderContext, "Provider changed state from {0} to {1}",
               nameof(Event_OnlineStateChanged), update.StateBefore, update.State);

         if (update.State == OnlineState.Online)
         {
            lock (_providerLock)
            {
               _endpoints.ForEach(x => x.EnableDownloads());
            }

            _log.Debug(ProviderContext, "Stop canary requests", nameof(Event_OnlineStateChanged));
            _canaryTracker.Stop();
         }
         else if (update.State == OnlineState.Canary)
         {
            lock (_providerLock)
            {
               _endpoints.ForEach(x => x.DisableDownloads());
            }

            _log.Debug(ProviderContext, "Start canary requests", nameof(Event_OnlineStateChanged));
            _canaryTracker.Start(WaitProviderOnline);
         }

         UpdateStatusForCore();
      }

      private void Event_SignInStateChanged(object obj, StateChangedEventArgs<SignInState> update)
      {
         _log.Debug(ProviderContext, "Provider changed state from {0} to {1}",
               nameof(Event_SignInStateChanged), update.StateBefore, update.State);

         // Reporting and resolving use the same error id, so for application "A" both use
         // "A_AuthenticationNeeded" and pair up. The error is resolved only on a direct move from
         // SignInUnauthenticated to SignInAuthenticated.
         if (update.State == SignInState.SignInAuthenticated
             && update.StateBefore == SignInState.SignInUnauthenticated)
         {
            var context = new CloudDriveContext { ApplicationId = ApplicationId };
            string errorId = $"{ApplicationId}_{ProviderError.AuthenticationNeeded}";
            ReportErrorResolvedDelegate?.Invoke(context, errorId);
         }
         else if (update.State == SignInState.SignInUnauthenticated)
         {
            var context = new CloudDriveContext { ApplicationId = ApplicationId };
            string errorId = $"{ApplicationId}_{ProviderError.AuthenticationNeeded}";
            ReportErrorDelegate?.Invoke(context, ProviderError.AuthenticationNeeded, errorId, "");
         }
         else if (update.State == SignInState.SignOut)
         {
            lock (_providerLock)
            {
               // After sign-out the endpoints may remain listed until cleared, so downloads are
               // stopped at once.
               _endpoints.ForEach(x => x.DisableDownloads());
            }
         }

         UpdateStatusForCore();
      }

      private void Event_OnUnauthorized(object sender, EventArgs e)
      {
         IndicateAuthenticationFailure();
      }

      /// <summary>
      /// Probes until one full round succeeds or cancellation is seen at the loop check. Task.Delay
      /// throws TaskCanceledException if cancellation happens during the wait.
      /// </summary>
      private async Task<bool> WaitProviderOnline(CancellationToken cancellationToken)
      {
         var index = 0;
         while (!cancellationToken.IsCancellationRequested)
         {
            index++;
            _log.Debug(ProviderContext, "Test connection probe #{0} for '{1}'", 
               nameof(WaitProviderOnline), index, ApplicationId);

            if (await TestProviderConnection())
               return true;

            await Task.Delay(CanaryRetry, cancellationToken);
         }
         return false;
      }

      /// <summary>
      /// Every endpoint must pass, and the first failure ends the round. With no endpoints the
      /// round passes at once.
      /// </summary>
      private async Task<bool> TestProviderConnection()
      {
         List<IEndpoint> endpoints;
         lock (_providerLock)
         {
            endpoints = new List<IEndpoint>(_endpoints);
         }

         foreach (var endpoint in endpoints)
         {
            if (!await TestEndPointConnection(endpoint))
               return false;
         }
         return true;
      }

      /// <summary>
      /// Only a ConnectionFailed error counts as offline. Success or any other error, such as
      /// NotFound, means the service answered.
      /// </summary>
      private async Task<bool> TestEndPointConnection(IEndpoint endpoint)
      {
         ProviderException exception = null;

         try
         {
            await endpoint.RunCanary();
         }
         catch (ProviderException e)
         {
            exception = e;
         }
         catch (Exception e)
         {
            // A non-provider exception is wrapped using its inner exception when present, then
            // tested the same way.
            exception = new ProviderException(e.InnerException ?? e);
         }

         if (exception is { Error.Error: ProviderError.ConnectionFailed })
         {
            _log?.Debug(ProviderContext, "Test connection probe caught exception '{0}': {1}",
               nameof(TestEndPointConnection), (exception.InnerException ?? exception).GetType().Name, exception.Error.Error);
            return false;
         }

         return true;
      }

      /// <summary>
      /// SignedIn is true in every state except SignOut. Connected needs both SignInAuthenticated
      /// and Online, so an authenticated provider in Canary reports SignedIn true and Connected
      /// false.
      /// </summary>
      private void UpdateStatusForCore()
      {
         var status = new ProviderStatus
         {
            SignedIn = _state.SignIn != SignInState.SignOut,
            Connected = _state.SignIn == SignInState.SignInAuthenticated
                        && _state.Online == OnlineState.Online,
         };

         _log.Debug(ProviderContext, "Provider status reported to Core {0}",
               nameof(UpdateStatusForCore), status);

         var context = new CloudDriveContext { ApplicationId = ApplicationId };
         OnStatusChange?.Invoke(this, new ProviderStatusEventArgs(context, status));
      }

      private void ThrowIfWrongContext(CloudDriveContext cloudDriveContext)
      {
         if (cloudDriveContext.ApplicationId != ApplicationId)
         {
            _log.Error(ProviderContext, "Unexpected context with ApplicationId {0} for provider {1}.", 
               nameof(ThrowIfWrongContext), cloudDriveContext.ApplicationId, ApplicationId);
            throw new ProviderException(ProviderError.WrongApplicationId);
         }

      }

      /// <summary>
      /// Relies on GetShutdownCancellationToken returning an uncancelled token for unknown
      /// contexts.
      /// </summary>
      private void ThrowIfShutdownRequested(CloudDriveContext cloudDriveContext)
      {
         if(GetShutdownCancellationToken(cloudDriveContext).IsCancellationRequested)
            throw new ProviderException(ProviderError.CloudDriveContextAboutToBeRemoved);
      }

      private void ThrowIfSignOut()
      {
         if (_state.SignIn == SignInState.SignOut)
            throw new ProviderException(ProviderError.AuthenticationNotStarted);
      }

      private void ThrowIfUnauthenticated()
      {
         if (_state.SignIn == SignInState.SignInUnauthenticated)
            throw new ProviderException(ProviderError.AuthenticationNeeded);
      }

      /// <summary>
      /// Canary counts as offline, so data calls fail with ConnectionFailed until a probe round
      /// succeeds or online is indicated.
      /// </summary>
      private void ThrowIfOffline()
      {
         if (_state.Online != OnlineState.Online)
            throw new ProviderException(ProviderError.ConnectionFailed);
      }

      /// <summary>
      /// Matches on both application id and root URL. A miss logs the known endpoints and throws
      /// WrongApplicationId, even when the application id is right but the root is unknown.
      /// </summary>
      private IEndpoint GetEndPoint(CloudDriveContext driveContext)
      {
         lock (_providerLock)
         {
            IEndpoint endpoint = _endpoints.SingleOrDefault(x =>
               x.CloudDriveContext.ApplicationId == driveContext.ApplicationId
               && x.CloudDriveContext.RootUrl == driveContext.RootUrl);

            if (endpoint == null)
            {
               var endpointsStr = string.Join(",", _endpoints);

               _log.Warning(ProviderContext, "Could not find endpoint {0} {1}",
                  nameof(GetEndPoint), driveContext.ApplicationId, driveContext.RootUrl);
               _log.Warning(ProviderContext, "Valid endpoints are {0}", 
                  nameof(GetEndPoint), endpointsStr);

               throw new ProviderException(ProviderError.WrongApplicationId);
            }
            return endpoint;
         }
      }
      
      /// <summary>
      /// A failed first check-out throws its exception. If the action then throws
      /// FileCheckoutRequired, the local record is taken as stale: it is reset so the next CheckOut
      /// makes a real remote call, and the action is retried once. Errors from the retry, and any
      /// other first-attempt error, propagate unchanged.
      /// </summary>
      private async Task<T> CreateEndpointTaskWithPreCheckout<T>(Func<IEndpoint, Task<T>> action, 
         IEndpoint endpoint, CloudDriveContext cloudDriveContext, string remoteId)
           where T : ProviderResult<NodeUpdate>, new()
      {
         var cachedCheckout = await CheckOut(cloudDriveContext, remoteId);
         if (!cachedCheckout.IsSuccess)
         {
            throw cachedCheckout.Exception;
         }

         T endpointResult = null;
         try
         {
            endpointResult = await action(endpoint);
         }
         catch(Exception e) when ((e is ProviderException ex && ex.Error.Error == ProviderError.FileCheckoutRequired))
         {
            _log.Debug(cloudDriveContext, "File {0} is wrongly marked as checked out. Reset state.",
               nameof(CreateEndpointTaskWithPreCheckout), remoteId);
            _checkOutManager.ResetCheckout(cloudDriveContext, remoteId);
            var checkOutResult = await CheckOut(cloudDriveContext, remoteId);
            if (!checkOutResult.IsSuccess)
            {
               throw checkOutResult.Exception;
            }
            else
            {
               endpointResult = await action(endpoint);
            }
         }

         return endpointResult;
      }

      /// <summary>
      /// Answers only when the new check-in/check-out flow is enabled in config. CheckedOut and
      /// Available both confirm the event. RemoteCallFailed, any other status and any other error
      /// leave it unconfirmed.
      /// </summary>
      private void CheckOutManager_OnCheckRemoteCheckOutStatus(object _, CheckedOutFileEventArgs args)
      {
         if (_configProvider.GetConfig().FeatureCheckInCheckOutNewFlow)
         {
            CheckedOutResponse remoteCheckedOutStatus = CheckedOutResponse.RemoteCallFailed;
            try
            {
               // Blocks this callback until the remote status arrives; a missing endpoint throws
               // here and is handled below.
               remoteCheckedOutStatus = GetEndPoint(args.CloudDriveContext).CheckOutCanary(args.RemoteId).WaitForCompletion();
            }
            catch (Exception e)
            {
               _log.Warning(args.CloudDriveContext, "Provider couldn't check remote checkout status of file {0}: {1}",
                  nameof(CheckOutManager_OnCheckRemoteCheckOutStatus), args.RemoteId, e.ToString());
               var approvedErrorCodes = new List<ProviderError>
            {
               ProviderError.NotFound,
               ProviderError.NotAvailable
            };
               // NotFound and NotAvailable confirm at once.
               if (e is ProviderException ex && approvedErrorCodes.Contains(ex.Error.Error))
               {
                  // Expected errors. Of file not there on remote, then it can't be checked out.
                  args.Confirm();
                  return;
               }
            }

            if (remoteCheckedOutStatus == CheckedOutResponse.CheckedOut)
            {
               _log.Debug(args.CloudDriveContext, "Remote indicates file {0} is checked out to a different user",
                  nameof(CheckOutManager_OnCheckRemoteCheckOutStatus), args.RemoteId);
               args.Confirm();
               return;
            }
            else if (remoteCheckedOutStatus == CheckedOutResponse.Available)
            {
               _log.Debug(args.CloudDriveContext, "Remote indicates file {0} is no longer checked out",
                  nameof(CheckOutManager_OnCheckRemoteCheckOutStatus), args.RemoteId);
               args.Confirm();
               return;
            }
         }
      }

      /// <summary>
      /// Blocks until the check-in finishes and confirms when it throws no exception. NotFound and
      /// NotAvailable reset the local record and confirm; other errors only log and leave the event
      /// unconfirmed.
      /// </summary>
      private void CheckOutManager_OnCheckInFile(object _, CheckedOutFileEventArgs args)
      {
         try
         {
            CheckIn(args.CloudDriveContext, args.RemoteId).WaitForCompletion();
            args.Confirm();
         }
         catch (Exception e)
         {
            _log.Warning(args.CloudDriveContext, "Provider couldn't check in file {0}: {1}",
               nameof(CheckOutManager_OnCheckInFile), args.RemoteId, e.ToString());
            var approvedErrorCodes = new List<ProviderError>
            {
               ProviderError.NotFound,
               ProviderError.NotAvailable
            };
            if (e is ProviderException ex && approvedErrorCodes.Contains(ex.Error.Error))
            {
               // It can happen if deletion event came before open file call. We can simply ignore it.
               _checkOutManager.ResetCheckout(args.CloudDriveContext, args.RemoteId);
               args.Confirm();
            }
         }
      }

      /// <summary>
      /// Maps an Azure environment name to its Graph host. Any other value, including null, falls
      /// to the global host.
      /// </summary>
      private static string GetGraphUrl(string azureEnvironment)
      {
         return azureEnvironment switch
         {
            "Germany" => "https://graph.microsoft.de",
            "China" => "https://microsoftgraph.chinacloudapi.cn",
            "USGov" => "https://graph.microsoft.us",
            _ => "https://graph.microsoft.com",
         };
      }
   }
}
