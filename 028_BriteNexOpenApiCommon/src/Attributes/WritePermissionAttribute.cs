namespace BriteNex.OpenApi.Common.Attributes
{
    /// <summary>
    /// Represents an attribute that defines a write permission.
    /// </summary>
    /// <remarks>This attribute is typically applied to properties to specify the required
    /// permission for write operations. It can be used in conjunction with other attributes like [Required] and
    /// [ScaffoldColumn] to further control access to properties.</remarks>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class WritePermissionAttribute : Attribute
    {
        /// <summary>
        /// AllowMultiple is set, so one property may carry several write permissions, and callers
        /// must read them all.
        /// </summary>
        public readonly string Permission;
        public WritePermissionAttribute(string permission)
        {
            Permission = permission;
        }
    }
}
