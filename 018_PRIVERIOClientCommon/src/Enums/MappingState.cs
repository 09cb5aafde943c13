/*
 * Whether a mapping exists; the zero default is Mapped.
 */
namespace PRIVERIO.Client.Common.Enums
{
  public enum MappingState
  {
    Mapped,
    NotFound
  }
}
