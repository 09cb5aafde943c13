/*
 * Wraps a path string, returned unchanged by ToString.
 */
namespace Lanlalor.Providers.Types;

public class PriverioPath
{
    private readonly string _path;

    public PriverioPath(string path) => _path = path;

    public override string ToString() => _path;
}
