using System.Runtime.CompilerServices;

// The following attribute is required because Castle's proxy generater creates an internal dynamic assembly wrapping our interfaces
// which needs to be visible for brining the providers online
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("DynamicProxyGenAssembly2")]
namespace Lanlalor.Providers.Types
{
    /// <summary>
    /// The caller parameter is filled by the compiler. Positional format args must be passed as
    /// named args: so they do not bind to caller.
    /// </summary>
    public interface ILogger
    {
        void Trace(CloudDriveContext cloudDriveContext, string text, [CallerMemberName] string caller = null, params object[] args);
        void Debug(CloudDriveContext cloudDriveContext, string text, [CallerMemberName] string caller = null, params object[] args);
        void Info(CloudDriveContext cloudDriveContext, string text, [CallerMemberName] string caller = null, params object[] args);
        void Warning(CloudDriveContext cloudDriveContext, string text, [CallerMemberName] string caller = null, params object[] args);
        void Error(CloudDriveContext cloudDriveContext, string text, [CallerMemberName] string caller = null, params object[] args);
        bool IsHttpTraceAllowed();
        void HttpTrace(string requestId, string eventBody);
    }
}
