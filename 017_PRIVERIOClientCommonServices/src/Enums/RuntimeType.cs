/*
 * Runtime kinds to install; WindowsAppRuntime is the only member and has value 0.
 */
namespace PRIVERIO.Client.CommonServices.Enums
{
    public enum RuntimeType
    {
        WindowsAppRuntime
    }
}
