/*
 * Kind or outcome of a database migration; the zero default is None.
 */
namespace PRIVERIO.Client.Common.Enums
{
  public enum DatabaseMigrationType
  {
    None,
    Soft, 
    Hard,
    Failed
  }
}
