/*
 * Builds a gRPC channel from an address string and picks the transport by its prefix. An address
 * that starts with "unix:" gets a SocketsHttpHandler whose connect callback opens a Unix domain
 * socket at the path left after removing "unix:". Any other address is reached over plain http,
 * with no TLS. Both branches turn proxy use off. The Start methods of PriverioLinkGrpc and
 * UiHostLinkGrpc use it to build their clients.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading.Tasks;
using Grpc.Core;
using Grpc.Net.Client;

namespace PRIVERIO.Link
{
    public class GrpcChanneHelper
    {
        public static ChannelBase CreateChannelFromAddress(string address)
        {
            ChannelBase channel;

            if (address.StartsWith("unix:"))
            {
                // For Unix domain sockets, remove the "unix:" prefix and create a socket connection
                var domainSocket = address.Replace("unix:", "");
                var socketsHttpHandler = new SocketsHttpHandler
                {
                    ConnectCallback = async (_, cancellationToken) =>
                    {
                        // Create and connect to the Unix domain socket
                        var endpoint = new UnixDomainSocketEndPoint(domainSocket);
                        var socket = new Socket(AddressFamily.Unix, SocketType.Stream, ProtocolType.IP);

                        try
                        {
                            await socket.ConnectAsync(endpoint, cancellationToken).ConfigureAwait(false);
                            // With ownsSocket set to true, disposing the stream also closes the
                            // socket, so the handler's connection cleanup releases it.
                            return new NetworkStream(socket, ownsSocket: true);
                        }
                        catch
                        {
                            // Disposing before rethrowing keeps a failed connect from leaking the
                            // socket, and the handler still sees the original error.
                            socket.Dispose();
                            throw;
                        }
                    },
                    UseProxy = false
                };

                channel = GrpcChannel.ForAddress("http://unix.domain.sockets/" + address, new GrpcChannelOptions
                {
                    HttpHandler = socketsHttpHandler
                });
            }
            else
            {
                // Default TCP connection handling
                var handler = new HttpClientHandler
                {
                    UseProxy = false
                };

                channel = GrpcChannel.ForAddress("http://" + address, new GrpcChannelOptions
                {
                    HttpHandler = handler
                });
            }

            return channel;
        }
    }
}
