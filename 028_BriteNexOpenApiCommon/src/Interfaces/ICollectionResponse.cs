namespace BriteNex.OpenApi.Common.Interfaces
{
    /// <summary>
    /// Defines a collection response with metadata like pagination and some typed results.
    /// </summary>
    public interface ICollectionResponse
    {
        /// <summary>
        /// Gets or sets the next link for a paginated response, where there are more records to be found.
        /// </summary>
        public string NextLink { get; set; }

        /// <summary>
        /// Gets or sets the total number of records, if available, even if paginated.
        /// </summary>
        public int? TotalCount { get; set; }
    }

    /// <summary>
    /// Value holds the current page, and NextLink is set when more records remain.
    /// </summary>
    public interface ICollectionResponse<T> : ICollectionResponse
    {
        public T[] Value { get; set; }
    }
}
