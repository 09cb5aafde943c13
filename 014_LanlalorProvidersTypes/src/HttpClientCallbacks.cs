/*
 * Optional callback run when a request receives an unauthorized response.
 */
using System;

namespace Lanlalor.Providers.Types
{
    public class HttpClientCallbacks
    {
        public Action OnUnauthorized { get; set; }
    }
}
