namespace Priverio.Common.Config.Enums;

/// <summary>
/// VDI or Terminal Services mode. Auto is 0 and the default; VDIHelper enables VDI for it only on
/// Windows Server, and always for Forced.
/// </summary>
public enum VDIMode
{
    Auto,
    Forced
}
