using System;

namespace Lanlalor.Providers.Types.Extensions
{
    /// <summary>
    /// RemoteUpdateType and ProviderOperationType share the member names of the remote updates, so
    /// each converts to the other by name.
    /// </summary>
    public static class OperationTypeExtensions
    {
        public static ProviderOperationType ToOperationType(this RemoteUpdateType updateType)
        {
            return Enum.Parse<ProviderOperationType>(updateType.ToString());
        }

        /// <summary>
        /// Throws ArgumentException for an operation that is not a remote update.
        /// </summary>
        public static RemoteUpdateType ToRemoteUpdateType(this ProviderOperationType operationType)
        {
            if (!Enum.TryParse<RemoteUpdateType>(operationType.ToString(), out var updateType))
            {
                throw new ArgumentException($"{operationType} is not a remote update operation", nameof(operationType));
            }

            return updateType;
        }
    }
}
