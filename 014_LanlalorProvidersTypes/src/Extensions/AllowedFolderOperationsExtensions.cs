using Lanlalor.Providers.Types.Enums;

namespace Lanlalor.Providers.Types.Extensions
{
    public static class AllowedFolderOperationsExtensions
    {
        /// <summary>
        /// Sets the operation's flag on target when add is true; otherwise target is left as it is.
        /// </summary>
        public static void ShouldAdd(ref this AllowedFolderOperations target, AllowedFolderOperations operation, bool add)
        {
            if (add)
            {
                target |= operation;
            }
        }
    }
}
