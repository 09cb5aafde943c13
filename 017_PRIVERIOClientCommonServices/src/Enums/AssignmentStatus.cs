/*
 * Assignment state; Undefined is -1, so the default value zero matches no member.
 */
namespace PRIVERIO.Client.CommonServices.Enums
{
    public enum AssignmentStatus
    {
        Undefined = -1,
        Waiting = 1,
        Assigned = 2,
    }
}
