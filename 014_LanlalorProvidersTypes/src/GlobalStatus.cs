/*
 * Online and paused flags, printed as "Online=True, Paused=False" for logging.
 */
namespace Lanlalor.Providers.Types
{
    public class GlobalStatus
    {
        public bool Online { get; set; }
        public bool Paused { get; set; }

        public override string ToString()
        {
            return $"Online={Online}, Paused={Paused}";
        }
    }
}
