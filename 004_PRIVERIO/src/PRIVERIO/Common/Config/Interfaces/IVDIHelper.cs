namespace Priverio.Common.Config.Interfaces;

public interface IVDIHelper
{
    /// <summary>
    /// Whether per-session (VDI) data folders are used; fixed when the helper is created.
    /// </summary>
    bool IsVDIEnabled { get; }
}
