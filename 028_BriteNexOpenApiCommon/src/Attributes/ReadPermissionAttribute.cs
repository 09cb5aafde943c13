namespace BriteNex.OpenApi.Common.Attributes
{
    /// <summary>
    /// Specifies that a property requires a read permission for access.
    /// </summary>
    /// <remarks>Apply this attribute to properties that should be restricted based on read
    /// permissions. This attribute can be used in conjunction with other attributes such as [Required] and
    /// [ScaffoldColumn] to further control access to properties.</remarks>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class ReadPermissionAttribute : Attribute
    {
        /// <summary>
        /// AllowMultiple is set, so one property may carry several read permissions, and callers
        /// must read them all.
        /// </summary>
        public readonly string Permission;
        public ReadPermissionAttribute(string permission)
        {
            Permission = permission;
        }
    }
}
