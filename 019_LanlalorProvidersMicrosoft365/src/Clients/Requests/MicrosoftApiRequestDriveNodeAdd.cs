using Lanlalor.Providers.Types;

namespace Lanlalor.Providers.Microsoft365.Clients.Requests;

public class MicrosoftApiRequestDriveNodeAdd : MicrosoftApiRequestDriveData
{
  /// <summary>
  /// Whether a file or a folder is created.
  /// </summary>
  public required NodeType NodeType { get; init; }

  /// <summary>
  /// Node id of parent or 'root'.
  /// </summary>
  public required string ParentId { get; init; }

  public required string Name { get; init; }
}
