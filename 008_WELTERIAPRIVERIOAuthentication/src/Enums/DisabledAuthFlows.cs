namespace WELTERIA.PRIVERIO.Authentication.Enums
{
    /// <summary>
    /// Sign-in flows switched off by configuration; values combine as flags.
    /// </summary>
    [Flags]
    public enum DisabledAuthFlows
    {
        /// <summary>Do not sign in through the Windows account broker (WAM)</summary>
        DisableWAM = 1
    }
}
