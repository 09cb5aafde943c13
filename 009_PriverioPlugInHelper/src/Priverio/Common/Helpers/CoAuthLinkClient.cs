namespace Priverio.Common.Helpers
{
  using Grpc.Core;
  using Grpc.Net.Client;
  using Priverio.Common.GrpcClients;
  using Priverio.Common.GrpcClients.Interfaces;
  using Priverio.Common.Logging.Interfaces;
  using System;
  using System.Net.Http;
  using System.Net.Sockets;

  /// <summary>
  /// Client of the core's CoAuthLink service (coauth_link.proto beside this file). Start takes the
  /// address from the core's .grpc file: "unix:&lt;socket path&gt;" for a Unix domain socket, else
  /// host:port over plain HTTP/2. A failed call is logged and answered as "not a product path", so
  /// the document's paths stay as they are.
  /// </summary>
  public class CoAuthLinkClient : ICoAuthLinkClient
  {
    private readonly ILog _log;
    private CoAuthLink.CoAuthLinkClient _client;

    public CoAuthLinkClient(ILog log)
    {
      _log = log;
    }

    public void Start(string address)
    {
      _log.WriteDebug($"Connecting to CoAuthLink at {address}");
      _client = new CoAuthLink.CoAuthLinkClient(CreateChannel(address));
    }

    public bool IsPriverioUncPath(string path)
    {
      try
      {
        return _client.IsPriverioUncPath(new UncPathRequest { Path = path ?? string.Empty }).IsPriverioPath;
      }
      catch (RpcException ex)
      {
        _log.WriteError($"CoAuthLink IsPriverioUncPath failed for {path}: {ex.Status}");
        return false;
      }
    }

    public string GetSystemPathFromPriverioUncPath(string path)
    {
      try
      {
        return _client.GetSystemPathFromPriverioUncPath(new UncPathRequest { Path = path ?? string.Empty }).SystemPath;
      }
      catch (RpcException ex)
      {
        _log.WriteError($"CoAuthLink GetSystemPathFromPriverioUncPath failed for {path}: {ex.Status}");
        return path;
      }
    }

    private static GrpcChannel CreateChannel(string address)
    {
      if (address.StartsWith("unix:"))
      {
        var socketPath = address.Substring("unix:".Length);
        // HTTP needs a host name, so a placeholder is given and the connection is the socket.
        var handler = new SocketsHttpHandler
        {
          ConnectCallback = async (_, cancellationToken) =>
          {
            var socket = new Socket(AddressFamily.Unix, SocketType.Stream, ProtocolType.Unspecified);
            try
            {
              await socket.ConnectAsync(new UnixDomainSocketEndPoint(socketPath), cancellationToken).ConfigureAwait(false);
              return new NetworkStream(socket, ownsSocket: true);
            }
            catch
            {
              socket.Dispose();
              throw;
            }
          },
          UseProxy = false
        };
        return GrpcChannel.ForAddress("http://localhost", new GrpcChannelOptions { HttpHandler = handler });
      }

      return GrpcChannel.ForAddress("http://" + address, new GrpcChannelOptions { HttpHandler = new SocketsHttpHandler { UseProxy = false } });
    }
  }
}
