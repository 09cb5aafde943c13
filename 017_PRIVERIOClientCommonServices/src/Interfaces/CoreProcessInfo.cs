/*
 * Holds a gRPC host string and a process id as one settable pair.
 */
namespace PRIVERIO.Client.CommonServices.Interfaces
{
    public class CoreProcessInfo
    {
        public string GrpcHost { get; set; }
        public int Pid { get; set; }
    }
}
