namespace BriteNex.OpenApi.Common.Attributes
{
    /// <summary>
    /// Identifies the property that should be used as the default order property in a collection served by contracts.
    /// </summary>
    /// <remarks>Apply this attribute to a property on a collection class to specify which property should
    /// be used to sort items when returning collection contracts. This affects the order in which collection elements
    /// are returned, reducing the need for developers to fetch and sort data manually. If applied to multiple
    /// properties, only the first occurrence may be honored.</remarks>
    [AttributeUsage(AttributeTargets.Property)]
    public class DefaultOrderPropertyAttribute : Attribute
    {
        /// <summary>
        /// A plain marker: its presence alone names the default ordering property, and it takes no
        /// settings.
        /// </summary>
        public DefaultOrderPropertyAttribute() { }
    }
}
