/*
 * A task cancellation that carries a ProviderError; ProviderException passes that error through
 * unchanged instead of mapping it.
 */
using Lanlalor.Providers.Types.Events;
using System.Threading.Tasks;

namespace Lanlalor.Providers.Types.Exceptions
{
    public class DownloadCancelledException:TaskCanceledException
    {
        public ProviderError Error { get; set; }

        public DownloadCancelledException(string message, ProviderError error):base(message)
        {
            Error = error;
        }
    }
}
