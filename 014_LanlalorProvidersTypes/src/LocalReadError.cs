/*
 * Outcomes of a local read; Success is zero, CriticalError one, the rest numbered from 100.
 */
namespace Lanlalor.Providers.Types
{
    public enum LocalReadError
    {
        Success = 0,

        CriticalError = 1,

        EndOfFile = 100,

        Conflict = 101,

        Abort = 102,

        NotReady = 103,
    }
}
