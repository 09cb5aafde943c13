/*
 * Implements IPriverioLink over a gRPC client. Start first stops any earlier link, then builds a
 * channel, starts the listener and launches GetReports without awaiting it. That loop holds a
 * server-streaming Reports call open and hands each message's fields to the listener. It
 * reconnects after a short delay until the shared token is cancelled or ten attempts in a row end
 * without a message. Stop cancels the token, waits for the loop and clears the client, whose null
 * state the request methods check. Most async requests report exceptions to the listener's
 * OnRpcError and return a default instead of throwing.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Lanlalor.Priverio.Ui;

namespace PRIVERIO.Link
{
    public class PriverioLinkGrpc : IPriverioLink
    {
        /// <summary>
        /// Holds the last level read from or sent to the server. It is returned when no client
        /// exists and goes back to Undefined on reset.
        /// </summary>
        private LogLevel _logLevel = LogLevel.Undefined;
        /// <summary>
        /// Null means stopped: IsStopped, Stop and several request methods rely on this.
        /// </summary>
        private InterfaceLink.InterfaceLinkClient _grpcClient = null;
        private CancellationTokenSource _tokenSource;
        private Task _reportsTask;
        private IPriverioLinkListener _listener;

        /// <summary>
        /// Becomes true at the first message after a Start, so Connected is raised once per
        /// GetReports run. Reconnects later in the same run don't raise it again.
        /// </summary>
        private bool _isStreaming = false;
        /// <summary>
        /// Counts Reports calls since the last received message. Each message resets it to zero.
        /// </summary>
        private int _attemptsSinceLastConnection = 0;
        /// <summary>
        /// Lets only the first stream failure after a received message, or after start, reach
        /// OnRpcError. Later failures stay silent until a message arrives again.
        /// </summary>
        private bool _isStreamingErrorAllowed = true;

        /// <summary>
        /// With the constants below, attempt one starts at once and attempts two through ten each
        /// wait 500 ms. That is 9 × 500 = 4500 ms of delay, plus call time, before the loop gives
        /// up.
        /// </summary>
        private const int _maxAttemptsSinceLastConnection = 10;
        private const int _reconnectTimerMs = 500;

        public PriverioLinkGrpc(IPriverioLinkListener listener)
        {
            _listener = listener ?? throw new ArgumentNullException(nameof(listener));
        }

        public void SetCallbacks(PriverioLinkActions actions)
        {
            _listener.SetCallbacks(actions);
        }

        /// <summary>
        /// Awaiting Stop first lets the previous reports loop finish before its client and token
        /// source are replaced. The new loop is not awaited, so Start returns once it reaches its
        /// first await.
        /// </summary>
        public async Task Start(string address)
        {
            await Stop();
            var channel = GrpcChanneHelper.CreateChannelFromAddress(address);
            _grpcClient = new InterfaceLink.InterfaceLinkClient(channel);
            _tokenSource = new CancellationTokenSource();

            _listener.Start();
            _reportsTask = GetReports();
        }

        /// <summary>
        /// Returns at once if never started. The listener is stopped before cancelling, then the
        /// loop is awaited. Cancellation during the reconnect delay ends the loop with an
        /// exception, which the empty catch absorbs.
        /// </summary>
        public async Task Stop()
        {
            if (_grpcClient == null)
            {
                return;
            }
            _listener.Stop();
            _tokenSource.Cancel();
            try
            {
                await _reportsTask;
            }
            catch (Exception)
            {
            }
            // The fields are cleared only after the loop has ended, because the loop reads
            // _tokenSource and _grpcClient on every attempt.
            _tokenSource = null;
            _reportsTask = null;
            _grpcClient = null;
        }

        public bool IsStopped()
        {
            return _grpcClient == null;
        }

        /// <summary>
        /// This is a blocking unary call, and exceptions propagate to the caller. Without a client
        /// it returns the cached level and makes no call.
        /// </summary>
        public LogLevel OnGetLogLevel()
        {
            if (_grpcClient != null)
            {
                var reply = _grpcClient.OnGetLogLevel(new GetLogLevelRequest());
                _logLevel = reply.Level;
            }

            return _logLevel;
        }

        public void OnSetLogLevel(LogLevel level, DateTime expiryTime)
        {
            // The cache is set before the client check, so a level chosen while stopped is still
            // returned by OnGetLogLevel.
            _logLevel = level;

            if (_grpcClient != null)
            {
                // This gives four-digit year, month and day, a literal T, then 24-hour hours,
                // minutes and seconds, with no separators. The invariant culture keeps the digits
                // and calendar fixed.
                var formattedTime = expiryTime.ToUniversalTime().ToString("yyyyMMddTHHmmss", System.Globalization.CultureInfo.InvariantCulture);
                var request = new SetLogLevelRequest { Level = level, ExpiryTime = formattedTime };
                _grpcClient.OnSetLogLevel(request);
            }
        }

        public void OnResetLogLevel()
        {
            _logLevel = LogLevel.Undefined;
            _grpcClient?.OnResetLogLevel(new ResetLogLevelRequest());
        }

        /// <summary>
        /// The client is dereferenced without a check, so this requires a started link, and RPC
        /// failures propagate to the caller.
        /// </summary>
        public void OnLog(LogLevel level, string text)
        {
            _grpcClient.OnLog(new LogRequest() { Level = level, Text = text });
        }

        public void OnDeleteLogFiles()
        {
            _grpcClient.OnDeleteLogFiles(new DeleteLogFilesRequest());
        }
        /// <summary>
        /// The failure is reported to the listener and not rethrown. When stopped, the
        /// null-conditional yields null and awaiting it throws, so that case also ends in
        /// OnRpcError.
        /// </summary>
        public async Task OnStoreData(DataStore store, string name, string value)
        {
            try
            {
                var request = new StoreDataRequest { Store = store, Name = name, Value = value };
                await _grpcClient?.OnStoreDataAsync(request);
            }
            catch (Exception e)
            {
                _listener.OnRpcError(e);
            }
        }

        /// <summary>
        /// Returns null after any failure, once it has been reported to OnRpcError.
        /// </summary>
        public async Task<string> OnRetrieveData(DataStore store, string name)
        {
            try
            {
                var request = new RetrieveDataRequest { Store = store, Name = name };
                var reply = await _grpcClient?.OnRetrieveDataAsync(request);
                return reply.Value;
            }
            catch (Exception e)
            {
                _listener.OnRpcError(e);
                return null;
            }
        }
        /// <summary>
        /// Like the other session, authentication and drive calls, it reports failures to the
        /// listener and completes normally, so callers never see the exception.
        /// </summary>
        public async Task OnStartProviderSession(StartProviderSessionRequest request)
        {
            try
            {
                await _grpcClient.OnStartProviderSessionAsync(request);
            }
            catch (Exception e)
            {
                _listener.OnRpcError(e);
            }
        }
        public async Task OnEndProviderSession(EndProviderSessionRequest request)
        {
            try
            {
                await _grpcClient.OnEndProviderSessionAsync(request);
            }
            catch (Exception e)
            {
                _listener.OnRpcError(e);
            }
        }

        public async Task OnAuthenticate(AuthenticateRequest request)
        {
            try
            {
                await _grpcClient.OnAuthenticateAsync(request);
            }
            catch (Exception e)
            {
                _listener.OnRpcError(e);
            }
        }

        public async Task OnMapDrives(MapDrivesRequest request)
        {
            try
            {
                await _grpcClient.OnMapDrivesAsync(request);
            }
            catch (Exception e)
            {
                _listener.OnRpcError(e);
            }
        }

        public async Task OnUnmapDrives(UnmapDrivesRequest request)
        {
            try
            {
                await _grpcClient.OnUnmapDrivesAsync(request);
            }
            catch (Exception e)
            {
                _listener.OnRpcError(e);
            }
        }

        /// <summary>
        /// Pause, resume and quit share the null-conditional pattern of OnStoreData.
        /// </summary>
        public async Task OnPause(PauseRequest request)
        {
            try
            {
                await _grpcClient?.OnPauseAsync(request);
            }
            catch (Exception e)
            {
                _listener.OnRpcError(e);
            }
        }

        public async Task OnResume()
        {
            try
            {
                await _grpcClient?.OnResumeAsync(new ResumeRequest());
            }
            catch (Exception e)
            {
                _listener.OnRpcError(e);
            }
        }

        public async Task OnUserQuit()
        {
            try
            {
                await _grpcClient?.OnUserQuitAsync(new UserQuitRequest());
            }
            catch (Exception e)
            {
                _listener.OnRpcError(e);
            }
        }

        /// <summary>
        /// The explicit null check returns quietly when stopped, without reaching OnRpcError.
        /// </summary>
        public async Task OnSystemState(SystemState systemState)
        {
            try
            {
                if (_grpcClient == null)
                {
                    return;
                }
                await _grpcClient?.OnSystemStateAsync(systemState);
            }
            catch (Exception e)
            {
                _listener.OnRpcError(e);
            }
        }

        /// <summary>
        /// Callers test State for SubscriptionState.Error instead of catching exceptions.
        /// </summary>
        public async Task<SubscribeResourceResponse> OnSubscribeResource(SubscribeResourceRequest request)
        {
            try
            {
                return await _grpcClient?.OnSubscribeResourceAsync(request);
            }
            catch (Exception e)
            {
                _listener.OnRpcError(e);
                return new SubscribeResourceResponse()
                {
                    State = SubscriptionState.Error
                };
            }
        }

        public async Task<UnsubscribeResourceResponse> OnUnsubscribeResource(UnsubscribeResourceRequest request)
        {
            try
            {
                return await _grpcClient?.OnUnsubscribeResourceAsync(request);
            }
            catch (Exception e)
            {
                _listener.OnRpcError(e);
                return new UnsubscribeResourceResponse()
                {
                    State = SubscriptionState.Error
                };
            }
        }

        /// <summary>
        /// When stopped, this returns quietly, the same way OnSystemState does.
        /// </summary>
        public async Task OnRequestDelta(RequestDeltaRequest request)
        {
            try
            {
                if (_grpcClient == null)
                {
                    return;
                }
                await _grpcClient.OnRequestDeltaAsync(request);
            }
            catch (Exception e)
            {
                _listener.OnRpcError(e);
            }
        }

        public async Task OnSetDeltaPeriodOverride(SetDeltaPeriodOverrideRequest request)
        {
            try
            {
                if (_grpcClient == null)
                {
                    return;
                }
                await _grpcClient.OnSetDeltaPeriodOverrideAsync(request);
            }
            catch (Exception e)
            {
                _listener.OnRpcError(e);
            }
        }

        /// <summary>
        /// Resets the counters for each Start, then keeps opening Reports calls. The first attempt
        /// has no delay. The loop ends when cancellation is seen or ten consecutive attempts
        /// produce no message. Disconnected is raised only when the while condition ends the loop
        /// normally.
        /// </summary>
        private async Task GetReports()
        {
            _attemptsSinceLastConnection = 0;
            _isStreaming = false;
            _isStreamingErrorAllowed = true;

            while (!_tokenSource.Token.IsCancellationRequested && _attemptsSinceLastConnection < _maxAttemptsSinceLastConnection)
            {
                if (_attemptsSinceLastConnection > 0)
                {
                    // Reconnect delay
                    await System.Threading.Tasks.Task.Delay(_reconnectTimerMs, _tokenSource.Token);
                }
                // Listen the reports
                await WaitReports(_tokenSource.Token);
            }

            _listener.Disconnected();
        }

        /// <summary>
        /// Makes one Reports attempt and counts it before calling, so a call that fails or
        /// completes empty still uses up one of the ten attempts.
        /// </summary>
        private async System.Threading.Tasks.Task WaitReports(CancellationToken token)
        {
            _attemptsSinceLastConnection++;

            Grpc.Core.AsyncServerStreamingCall<ReportsResponse> reports = null;

            try
            {
                reports = _grpcClient.Reports(new ReportsRequest(), null, null, token);
                // MoveNext returns false when the server completes the stream. The method then
                // returns and the outer loop opens a new call. ConfigureAwait(false) runs listener
                // calls off any captured context.
                while (await reports.ResponseStream.MoveNext(token).ConfigureAwait(false))
                {
                    if (!_isStreaming)
                    {
                        _isStreaming = true;
                        _listener.Connected();
                    }

                    // Any received message proves the link works, so the retry budget and the
                    // error reporting are renewed.
                    _attemptsSinceLastConnection = 0;
                    _isStreamingErrorAllowed = true;

                    // One message may carry several fields. Each non-null field is dispatched in
                    // this fixed order. Status and Error handlers are awaited, so the next message
                    // is not read until they finish.
                    if (reports.ResponseStream.Current.Status != null)
                    {
                        await _listener.ReportStatus(reports.ResponseStream.Current.Status);
                    }
                    if (reports.ResponseStream.Current.SyncError != null)
                    {
                        _listener.ReportSyncError(reports.ResponseStream.Current.SyncError);
                    }
                    if (reports.ResponseStream.Current.SyncErrorResolved != null)
                    {
                        _listener.ReportSyncErrorResolved(reports.ResponseStream.Current.SyncErrorResolved);
                    }
                    if (reports.ResponseStream.Current.SyncConflict != null)
                    {
                        _listener.ReportSyncConflict(reports.ResponseStream.Current.SyncConflict);
                    }
                    if (reports.ResponseStream.Current.Error != null)
                    {
                        await _listener.ReportError(reports.ResponseStream.Current.Error);
                    }
                    if (reports.ResponseStream.Current.ErrorResolved != null)
                    {
                        _listener.ReportErrorResolved(reports.ResponseStream.Current.ErrorResolved);
                    }
                    if (reports.ResponseStream.Current.Activity != null)
                    {
                        _listener.ReportActivity(reports.ResponseStream.Current.Activity);
                    }
                    if (reports.ResponseStream.Current.UploadSession != null)
                    {
                        _listener.ReportUploadSession(reports.ResponseStream.Current.UploadSession);
                    }
                    if (reports.ResponseStream.Current.HttpTelemetryEvent != null)
                    {
                        _listener.ReportHttpTelemetryEvent(reports.ResponseStream.Current.HttpTelemetryEvent);
                    }
                }
            }
            catch (Exception e)
            {
                // Errors caused by cancellation are never reported. Otherwise only the first
                // failure since the last message is reported.
                if (_isStreamingErrorAllowed && !token.IsCancellationRequested)
                {
                    _isStreamingErrorAllowed = false;
                    _listener.OnRpcError(e);
                }
            }

            // This is reached on the failure path too, because the catch absorbs the exception, so
            // each attempt's call is disposed.
            reports?.Dispose();
        }


        /// <summary>
        /// Uses the same null-conditional and error-reporting pattern as OnStoreData.
        /// </summary>
        public async Task OnRetryFileUpload(RetryUploadRequest request)
        {
            try
            {
                await _grpcClient?.OnRetryFileUploadAsync(request);
            }
            catch (Exception e)
            {
                _listener.OnRpcError(e);
            }
        }

        /// <summary>
        /// Returns the server's error code, or CriticalError after any reported failure.
        /// </summary>
        public async Task<FileSystemReply.Types.ErrorCode> OnMoveItem(MoveItemRequest request)
        {
            try
            {
                var reply = await _grpcClient?.OnMoveItemAsync(request);
                return reply.ErrorCode;
            }
            catch (Exception e)
            {
                _listener.OnRpcError(e);
            }
            return FileSystemReply.Types.ErrorCode.CriticalError;
        }

        public async Task<FileSystemReply.Types.ErrorCode> OnDeleteItem(DeleteItemRequest request)
        {
            try
            {
                var reply = await _grpcClient?.OnDeleteItemAsync(request);
                return reply.ErrorCode;
            }
            catch (Exception e)
            {
                _listener.OnRpcError(e);
            }
            return FileSystemReply.Types.ErrorCode.CriticalError;
        }

        /// <summary>
        /// This overload for remote items calls OnDeleteRemoteItemAsync and has the same
        /// CriticalError fallback.
        /// </summary>
        public async Task<FileSystemReply.Types.ErrorCode> OnDeleteItem(DeleteRemoteItemRequest request)
        {
            try
            {
                var reply = await _grpcClient?.OnDeleteRemoteItemAsync(request);
                return reply.ErrorCode;
            }
            catch (Exception e)
            {
                _listener.OnRpcError(e);
            }
            return FileSystemReply.Types.ErrorCode.CriticalError;
        }
    }
}
