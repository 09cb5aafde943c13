using System.Net.Sockets;

namespace Welteria.ProxyDiscovery
{
	/*
	 * Retry Strategy:
	 * HttpClientHandler does have a built-in retry mechanism, but it is limited to ReadOnly requests i.e. GET, HEAD.
	 * Other requests do not retry even if should.
	 * HttpClientHandler never retries the proxy tunnel request (exception.HttpRequestError == HttpRequestError.ProxyTunnelError).
	 * https://github.com/dotnet/runtime/blob/3066a437c3d3e13781f87b624ac954f16a5c3dbf/src/libraries/System.Net.Http/src/System/Net/Http/HttpClientHandler.Unix.cs#L678
	 * Now the reason this is important is because one of the primary reasons webproxies fail is because
	 * of invalid cached credentials or changed network settings. When this fails the proxy does not respond
	 * at all which results a ProxyTunnelError.
	 */
	/// <summary>
	/// Handle system proxy changes during runtime.
	/// </summary>
	/// <remarks>
	/// Initializes new instance.
	/// </remarks>
	/// <param name="proxyWrapper">Proxy wrapper.</param>
	public class ProxyHandler(IProxyWrapper proxyWrapper) : DelegatingHandler
	{
		private IProxyWrapper _proxyWrapper = proxyWrapper;

		/// <summary>
		/// Handle proxy tunnel errors by refreshing the proxy.
		/// </summary>
		/// <param name="request">Request.</param>
		/// <param name="cancellationToken">Cancellation token.</param>
		/// <returns>Awaitable task.</returns>
		protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
		{
			Task<HttpResponseMessage> requestTask = base.SendAsync(request, cancellationToken);
			// Racing the request against an infinite delay lets cancellation end the wait without
			// waiting on the request task itself; the delay task only finishes when the token is
			// cancelled.
			Task? completedTask = await Task.WhenAny(requestTask, Task.Delay(Timeout.Infinite, cancellationToken));

			// Only a faulted request task leads to a retry; a faulted or cancelled delay never
			// reaches this branch.
			if (completedTask?.IsFaulted == true && !completedTask.IsCanceled)
			{
				// Task.Exception is an AggregateException, so the first inner exception is the one
				// that gets filtered and rethrown.
				Exception? exception = completedTask.Exception?.InnerException ?? completedTask.Exception;
				// Anything other than a proxy tunnel error, a raw SocketException, or an
				// HttpRequestException wrapping a SocketException is rethrown unchanged.
				if (exception is not null
					&& exception is not ((HttpRequestException { HttpRequestError: HttpRequestError.ProxyTunnelError }) or SocketException)
					&& (exception is not HttpRequestException || exception.InnerException is not SocketException))
				{
					throw exception;
				}

				// When the refresh reports no change, the original failure is rethrown instead of
				// repeating a request that would fail the same way.
				if (!this._proxyWrapper.TryRefreshProxy(request.RequestUri) && exception is not null)
				{
					throw exception;
				}

				// The request is retried exactly once; a second failure propagates to the caller.
				return await base.SendAsync(request, cancellationToken);
			}

			// Reached when the delay task won, which only happens through the cancellation token.
			if (completedTask.IsCanceled)
			{
				throw new TaskCanceledException();
			}

			return await requestTask;
		}
	}
}
