/*
 * Sets a consumer signature on a request sender inside a call chain and returns the same instance,
 * still typed as T.
 */
namespace BriteNex.Client.Extensions
{
    public static class ConsumerSignatureExtensions
    {
        public static T WithConsumerSignature<T>(this T requestSender, string consumerSignature) where T : IRequestSender
        {
            requestSender.SetConsumerSignature(consumerSignature);
            return requestSender;
        }
    }
}
