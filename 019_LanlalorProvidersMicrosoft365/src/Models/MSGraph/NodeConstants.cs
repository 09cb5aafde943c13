/*
 * Holds the property key string under which a node's version id is stored.
 */
namespace Lanlalor.Providers.Microsoft365.Models.MSGraph;

public static class NodeConstants
{
  public const string VersionIdPropertyKey = "VersionId";
}
