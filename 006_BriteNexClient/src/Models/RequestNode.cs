using BriteNex.Client.Extensions;

namespace BriteNex.Client.Models
{
    /// <summary>
    /// Base class for request nodes in the Bifrost client. Represents a node in the request hierarchy
    /// with optional route parameters for URL construction.
    /// </summary>
    public abstract class RequestNode
    {
        /// <summary>
        /// Initialises a new instance of <see cref="RequestNode"/>.
        /// </summary>
        /// <param name="parent">Parent node in the hierarchy, or null if this is a root node.</param>
        /// <param name="nodeName">Name of this node.</param>
        /// <param name="nodeRouteParams">Optional parameters appended directly to the route path for URL construction.</param>
        protected RequestNode(RequestNode? parent, string nodeName, params object[] nodeRouteParams)
        {
            Parent = parent;
            NodeName = nodeName;
            NodeRouteParams = nodeRouteParams;
        }

        /// <summary>
        /// Gets the parent node in the hierarchy, or null if this is a root node.
        /// </summary>
        private RequestNode? Parent { get; }

        /// <summary>
        /// Gets the name of this node.
        /// </summary>
        private string NodeName { get; }

        /// <summary>
        /// Gets the route parameters used to construct the HTTP request URL.
        /// </summary>
        private object[] NodeRouteParams { get; }

        /// <summary>
        /// Gets the full HTTP request path by combining parent paths and route parameters.
        /// </summary>
        /// <returns>The complete path for this request node.</returns>
        protected string GetPath()
        {
            // Each call walks up to the root and rebuilds the whole path.
            var parentPath = Parent?.GetPath();
            var currentPath = NodeName.ToCamelCase();

            // A node with no parent gives "/" plus its camel-cased name, and its route parameters
            // are never used. Every deeper path starts from that segment.
            if (string.IsNullOrEmpty(parentPath))
            {
                return $"/{currentPath}";
            }

            // Route parameters take the place of this node's own name rather than following it.
            // With parent path "/shops" and parameters 42 and "images", the path is
            // "/shops/42/images".
            var nodeRouteParams = NodeRouteParams.Length > 0
                ? string.Join("/", NodeRouteParams)
                : string.Empty;

            if (!string.IsNullOrEmpty(nodeRouteParams))
            {
                return $"{parentPath}/{nodeRouteParams}";
            }

            return $"{parentPath}/{currentPath}";
        }
    }
}
