namespace BriteNex.OpenApi.Common.Attributes
{
    /// <summary>
    /// Defines an attribute indicating whether a value can be expanded in the default view. This attribute results in INCLUDED $expand for the specified
    /// value. This is not used if value is already explicitly included in the select statement.
    /// </summary>
    /// <remarks>This attribute is typically applied to properties in collection classes to control
    /// whether they can be expanded in the default view within a user interface. It is useful for scenarios where
    /// certain values should be hidden or made accessible based on application settings or user permissions.</remarks>
    [AttributeUsage(AttributeTargets.Property)]
    public class AllowExpandAttribute : Attribute
    {
        /// <summary>
        /// The marker has no required arguments; only FromSingleOnly changes its behaviour.
        /// </summary>
        public AllowExpandAttribute() { }

        /// <summary>
        /// Gets or sets a value indicating whether the current value can only be expanded when the request includes a
        /// single top level object.
        /// </summary>
        public bool FromSingleOnly { get; set; } = false;
    }
}
