using PRIVERIO.Updater.Service.Models;

namespace PRIVERIO.Updater.Service.Contracts;

/// <summary>
/// Abstraction over persistent updater state.
/// </summary>
public interface IStateStore
{
    /// <summary>
    /// Returns the persisted updater state that scheduling and overwatch decisions read.
    /// </summary>
    UpdaterState Read();

    void Write(UpdaterState state);
}
