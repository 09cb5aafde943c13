/*
 * Exception that declares no members of its own and carries no custom message.
 */
namespace PRIVERIO.Client.CommonServices.Exceptions
{
    public class NotifyRegisterAppForPushNotificationsException : Exception { }
}
