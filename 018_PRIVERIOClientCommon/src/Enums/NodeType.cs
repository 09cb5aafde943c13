namespace PRIVERIO.Client.Common.Enums;

/// <summary>
/// Specifies whether a provider item is a file or a directory (folder).
/// </summary>
public enum NodeType
{
  /// <summary>
  /// Undefined is explicitly 0, so File is 1 and Directory is 2.
  /// </summary>
  Undefined = 0,
  File,
  Directory,
}
