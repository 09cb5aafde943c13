namespace Priverio.Common.Config.Enums;

/// <summary>
/// Sign-in flows switched off by configuration; values combine as flags, as in the client's
/// WELTERIA.PRIVERIO.Authentication.Enums.DisabledAuthFlows.
/// </summary>
[Flags]
public enum DisabledAuthFlows
{
    /// <summary>Do not sign in through the Windows account broker (WAM)</summary>
    DisableWAM = 1
}
