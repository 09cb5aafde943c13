namespace PriverioPlugInHelper.Tests;

/// <summary>
/// The core's CoAuthLink stand-in from stubs/, started and stopped by xunit around a test class.
/// </summary>
public sealed class CoAuthLinkServer : CoAuthLinkStandIn.CoAuthLinkServer, IAsyncLifetime
{
}
