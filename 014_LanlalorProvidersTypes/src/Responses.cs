using Lanlalor.Providers.Types.Enums;

namespace Lanlalor.Providers.Types
{
    /// <summary>
    /// Error result for a provider call; RetryIntervalSecs is the wait before retrying and is 0
    /// when no value was given.
    /// </summary>
    public class ErrorResponse
    {
        public ProviderError Error { get; set; }
        public int RetryIntervalSecs { get; set; }

        /// <summary>
        /// Context accompanying the error response. We currently use this to pass cTag for a cTag mismatch (get details from <see cref="ProviderException"/>).
        /// </summary>
        public string ErrorContext { get; set; }
    }

    /// <summary>
    /// Generic response for <see cref="RemoteRead"/>
    /// </summary>
    public class RemoteReadResponse
    {
        /// <summary>
        /// Null Error means no error object was returned for the read.
        /// </summary>
        public ErrorResponse Error { get; set; }
        public string CTag { get; set; }
        public long Size { get; set; }
        public string ModifiedTime { get; set; }
        public ProviderProperties ProviderProperties { get; set; }
    }

    /// <summary>
    /// Generic response for <see cref="LocalRead"/>
    /// </summary>
    public class LocalReadResponse
    {
        public LocalReadError Error { get; set; }
        public byte[] Data { get; set; }
    }

    /// <summary>
    /// Generic response for <see cref="RemoteUpload"/>
    /// </summary>
    public class RemoteUploadResponse
    {
        public string CTag { get; set; }
        public long Size { get; set; }
        public string ModifiedTime { get; set; }
        /// <summary>
        /// A provider may want to store its own properties alongside the item in local CloudStore
        /// </summary>
        public ProviderProperties ProviderProperties { get; set; }
    }

    /// <summary>
    /// Response to CoAuthNodeInfo
    /// </summary>
    public struct CoAuthNodeInfoResponse
    {
        /// <summary>
        /// Being a struct, a default instance has null strings, zero user ids and a null Error.
        /// </summary>
        public string Path { get; set; }
        public string Url { get; set; }
        public string ContentTag { get; set; }
        public string CheckSum { get; set; }
        public int CheckoutUserId { get; set; }
        public int CurrentUserId { get; set; }
        public ErrorResponse Error { get; set; }
    }

    /// <summary>
    /// Response to FolderPermissions
    /// </summary>
    public struct FolderPermissionsResponse
    {
        public AllowedFolderOperations Permissions { get; set; }
        public ErrorResponse Error { get; set; }
    }

    /// <summary>
    /// Expiry is kept as the raw string from the service, not parsed.
    /// </summary>
    public struct SubscribeResponse
    {
        public SubscriptionState State { get; set; }
        public string ResourceId { get; set; }
        public string SubscriptionId { get; set; }
        public string ExpiryTime { get; set; }
        public string RawResponse { get; set; }
        public SubscriptionError Error { get; set; }
    }

    public struct UnsubscribeResponse
    {
        public SubscriptionState State { get; set; }
        public string ResourceId { get; set; }
        public string SubscriptionId { get; set; }
        public SubscriptionError Error { get; set; }
    }
}
