/*
 * Drive kinds with lower-case member names, so ToString returns those exact words.
 */
namespace Lanlalor.Providers.Microsoft365.Enums;

public enum MSDriveType
{
  personal,
  business,
  documentLibrary
}
