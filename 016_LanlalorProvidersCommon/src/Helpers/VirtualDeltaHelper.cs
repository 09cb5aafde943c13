/*
 * Works on DeltaResponse objects: Deduplicate rewrites node paths in place using one PathGenerator
 * per call, and DiffDetected compares two deltas field by field. The naming flag given to the
 * constructor only affects the PathGenerator.
 */
using Lanlalor.Providers.Types;

namespace Lanlalor.Providers.Common.Helpers
{
    public class VirtualDeltaHelper
    {
        private readonly ILogger _logger;
        private readonly CloudDriveContext _cloudDriveContext;
        private readonly bool _v2NamingConvention;

        public VirtualDeltaHelper(ILogger logger, CloudDriveContext cloudDriveContext, bool enableV2Compatibility=false)
        {
            _logger = logger;
            _cloudDriveContext = cloudDriveContext;
            _v2NamingConvention = enableV2Compatibility;
        }

        public void Deduplicate(DeltaResponse delta)
        {
            // A new generator per call means paths from earlier deltas do not influence this one;
            // within the delta, nodes are fed to it in list order.
            var pathGenerator = new PathGenerator(_v2NamingConvention);
            foreach (var node in delta.DeltaNodes)
            {
                var path = pathGenerator.GetUniquePath(node.Path);
                if (path != node.Path)
                {
                    _logger.Trace(_cloudDriveContext, "Adjusting the path of node {0} to {1} as the original path ({2}) clashes with that of another node in the delta", nameof(Deduplicate), node.Id, path, node.Path);
                    // Only changed paths are written and logged; a node whose path comes back
                    // unchanged is left untouched.
                    node.Path = path;
                }
            }
        }

        /// <summary>
        /// Evaluates the 2 deltas to see if a difference is detected. If so return true. Used for testing.
        /// </summary>
        public bool DiffDetected(DeltaResponse delta1, DeltaResponse delta2)
        {
            if (delta1.DeltaType != delta2.DeltaType ||
                delta1.DeltaSyncRootId != delta2.DeltaSyncRootId ||
                delta1.DeltaToken != delta2.DeltaToken)
            {
                return true;
            }

            if (delta1.DeltaNodes.Count != delta2.DeltaNodes.Count)
            {
                return true;
            }

            // compare nodes
            var delta2Lookup = delta2.DeltaNodes.ToDictionary(n => n.Id);

            foreach (var n1 in delta1.DeltaNodes)
            {
                // With the counts already equal, finding every delta1 Id in delta2 with matching
                // fields is what leads to a false result.
                if (!delta2Lookup.TryGetValue(n1.Id, out var n2))
                {
                    return true;
                }

                if (n1.NodeType != n2.NodeType ||
                    n1.ParentId != n2.ParentId ||
                    n1.Path != n2.Path ||
                    n1.Size != n2.Size ||
                    n1.ContentTag != n2.ContentTag ||
                    n1.ModifiedTime != n2.ModifiedTime ||
                    n1.Deleted != n2.Deleted)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
