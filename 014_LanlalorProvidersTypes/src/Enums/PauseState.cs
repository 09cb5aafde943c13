/*
 * Pause states; Paused is zero, so an unset value means paused.
 */
namespace Lanlalor.Providers.Types.Enums
{
    public enum PauseState
    {
        Paused,
        Unpaused
    }
}
