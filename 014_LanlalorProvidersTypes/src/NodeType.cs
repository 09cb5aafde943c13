/*
 * Kinds of tree node; Unknown is the zero default value.
 */
namespace Lanlalor.Providers.Types
{
    public enum NodeType
    {
        Unknown = 0,
        File = 1,
        Directory = 2,
        VirtualDirectory = 3,
        RemoteLink = 4
    }
}
