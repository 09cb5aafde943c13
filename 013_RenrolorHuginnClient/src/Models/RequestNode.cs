/*
 * Builds URL paths from a chain of parent-linked nodes, each adding either its camel-cased name
 * or, when it has route parameters, those parameters instead.
 */
using Renrolor.Huginn.Client.Extensions;

namespace Renrolor.Huginn.Client.Models;

public abstract class RequestNode
{
    protected RequestNode(RequestNode? parent, string nodeName, params object[] nodeRouteParams)
    {
        this.Parent = parent;
        this.NodeName = nodeName;
        this.NodeRouteParams = nodeRouteParams;
    }

    private RequestNode? Parent { get; }
    private string NodeName { get; }
    private object[] NodeRouteParams { get; }

    protected string GetPath()
    {
        var parentPath = this.Parent?.GetPath();
        var currentPath = this.NodeName.ToCamelCase();

        // A node with no parent path yields only "/name", and any route parameters it has are
        // ignored.
        if (string.IsNullOrEmpty(parentPath))
        {
            return $"/{currentPath}";
        }

        // Parameters replace this node's name: under parent path "/tenancies", params [id] give
        // "/tenancies/{id}", and two params are joined with a slash.
        var routeParams = this.NodeRouteParams.Length > 0
            ? string.Join("/", this.NodeRouteParams)
            : string.Empty;

        if (!string.IsNullOrEmpty(routeParams))
        {
            return $"{parentPath}/{routeParams}";
        }

        return $"{parentPath}/{currentPath}";
    }
}
