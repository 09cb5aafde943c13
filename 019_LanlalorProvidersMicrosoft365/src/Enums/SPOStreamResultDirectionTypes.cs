/*
 * Ascending or descending order of results; ASC is zero, so it is the default.
 */
namespace Lanlalor.Providers.Microsoft365.Enums;

public enum SPOStreamResultDirectionTypes
{
  ASC = 0,
  DESC = 1
}
