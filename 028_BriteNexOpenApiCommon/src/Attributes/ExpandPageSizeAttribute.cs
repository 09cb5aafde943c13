namespace BriteNex.OpenApi.Common.Attributes
{
    /// <summary>
    /// Defines the page size to use when the property is expanded.
    /// </summary>
    /// <param name="pageSize">The number of records returned for the expanded value.</param>
    [AttributeUsage(AttributeTargets.Property)]
    public class ExpandPageSizeAttribute : Attribute
    {
        /// <summary>
        /// The page size is stored as given; nothing here rejects zero or negative values.
        /// </summary>
        public ExpandPageSizeAttribute(int pageSize)
        {
            PageSize = pageSize;
        }

        public int PageSize { get; }
    }
}
