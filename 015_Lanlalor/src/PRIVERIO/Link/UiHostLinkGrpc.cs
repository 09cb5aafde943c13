/*
 * Implements IUiHostLink over gRPC. Start drops any earlier client, builds a channel and sends a
 * connect request with this process's id and type. On success it marks the link connected, tells
 * the listener and starts ListenToEvents without awaiting it. Show events from that stream invoke
 * the handler given to SetOnShow. OnTrayChange forwards requests only while connected and ignores
 * failures.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Grpc.Core;
using Lanlalor.Priverio.Rpc.UiHost;

namespace PRIVERIO.Link
{
    public class UiHostLinkGrpc : IUiHostLink
    {
        /// <summary>
        /// Holds the unawaited event-stream tasks. Stop clears the list without awaiting them.
        /// </summary>
        private readonly List<Task> _eventStreamTasks = [];
        private UiHostGrpcService.UiHostGrpcServiceClient? _grpcClient = null;
        private CancellationTokenSource? _tokenSource;
        private Action? _onShow;
        private readonly IUiHostLinkListener _listener;
        /// <summary>
        /// Gates OnTrayChange and makes sure Disconnected is raised at most once per connection.
        /// </summary>
        private bool _isConnected = false;

        public UiHostLinkGrpc(IUiHostLinkListener listener)
        {
            _listener = listener ?? throw new ArgumentNullException(nameof(listener));
        }

        public void SetCallbacks(UiHostLinkActions actions)
        {
            _listener.SetCallbacks(actions);
        }

        public async Task Start(string address)
        {
            // This synchronous Stop clears the previous client, so an event stream started for it
            // later sees a different client and stays silent.
            Stop();
            var channel = GrpcChanneHelper.CreateChannelFromAddress(address);
            _grpcClient = new UiHostGrpcService.UiHostGrpcServiceClient(channel);
            _tokenSource = new CancellationTokenSource();

            _listener.Start();

            try
            {
                var connectResponse = await _grpcClient.ConnectAsync(new ConnectRequest
                {
                    ProcessId = Process.GetCurrentProcess().Id,
                    ProcessType = ProcessType.Wpf
                });
                // A reply with IsConnected false counts as a failure: the catch below raises
                // Disconnected and rethrows to the caller.
                if (!connectResponse.IsConnected)
                {
                    throw new InvalidOperationException("Could not connect to UI host");
                }

                _isConnected = true;
                _listener.Connected();

                // The event listener runs unawaited; it reports its own end as a disconnect.
                _eventStreamTasks.Add(ListenToEvents());
            }
            catch (Exception)
            {
                _listener.Disconnected();
                throw;
            }
        }

        public void SetOnShow(Action onShow)
        {
            _onShow = onShow;
        }

        /// <summary>
        /// Does nothing when not connected and swallows RPC errors, so a tray update never fails
        /// its caller.
        /// </summary>
        public async Task OnTrayChange(ChangeTrayIconRequest request)
        {
            if (!_isConnected)
            {
                return;
            }
            try
            {
                await _grpcClient!.ChangeTrayIconAsync(request);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns early if Start never ran. It clears state without awaiting the event tasks.
        /// </summary>
        private void Stop()
        {
            if (_grpcClient == null)
            {
                return;
            }

            _listener.Stop();

            _tokenSource?.Cancel();
            _tokenSource = null;
            _grpcClient = null;

            _isConnected = false;
            _eventStreamTasks.Clear();
        }

        private async Task ListenToEvents()
        {
            // Keeps the client this stream belongs to, so the end-of-stream check can tell whether
            // a later Start replaced it.
            var grpcClient = _grpcClient;
            try
            {
                var eventStreamResponseAsyncEnumerable = _grpcClient?.EventStream(new EventStreamRequest()).ResponseStream.ReadAllAsync();
                if (eventStreamResponseAsyncEnumerable is null)
                {
                    throw new Exception("Could not connect to EventStream");
                }

                await foreach (var eventStreamResponse in eventStreamResponseAsyncEnumerable)
                {
                    if (eventStreamResponse.ShowEvent != null)
                    {
                        // A show event that arrives before SetOnShow is called is ignored.
                        _onShow?.Invoke();
                    }
                }
            }
            catch (Exception)
            {
            }

            // The stream ended, by an error or by the host closing it; a stream left over from an
            // earlier Start leaves the current link alone.
            if (_isConnected && _grpcClient == grpcClient)
            {
                _isConnected = false;
                _listener.Disconnected();
            }
        }
    }
}
