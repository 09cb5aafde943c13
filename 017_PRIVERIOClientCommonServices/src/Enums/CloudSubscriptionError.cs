namespace PRIVERIO.Client.CommonServices.Enums
{
    /// <summary>
    /// Undefined is 0, so an unset error reads as Undefined.
    /// </summary>
    public enum CloudSubscriptionError
    {
        Undefined,
        // 403 Forbidden response
        Forbidden,
        // 429 or 503 Too Many Requests / Service Unavailable
        Temporary,
        // The rest of the response error codes
        Persistent,
    }
}
