/*
 * Three update channels; Stable is declared first, so it is zero and the enum's default value.
 */
namespace PRIVERIO.Updater.Service.Models;

public enum UpdateChannel
{
    Stable,
    Beta,
    Internal
}
