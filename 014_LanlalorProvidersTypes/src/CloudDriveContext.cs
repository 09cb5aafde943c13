/*
 * Identifies a cloud drive by application ID and root URL, comparing by value so equal contexts
 * match as dictionary or cache keys.
 */
using System;

namespace Lanlalor.Providers.Types
{
    public class CloudDriveContext
    {
        public string ApplicationId { get; set; } // AAD App ID
        public string RootUrl { get; set; } // Service endpoint

        /// <summary>
        /// Another CloudDriveContext is equal when both strings match; for null or any other type,
        /// object equality gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is CloudDriveContext))
            {
                return base.Equals(obj);
            }
            return (ApplicationId == (obj as CloudDriveContext).ApplicationId) 
                && (RootUrl == (obj as CloudDriveContext).RootUrl);
        }

        /// <summary>
        /// XOR of both string hashes, consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return ApplicationId.GetHashCode() ^ RootUrl.GetHashCode();
        }
    }
}
