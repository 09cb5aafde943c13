using Microsoft.Office.Interop.Word;

namespace Priverio.PlugIn.Helper.Interfaces
{
  /// <summary>
  /// Contract to update UNC paths in Word documents
  /// </summary>
  public interface IWordUncPathConverter
  {
    /// <summary>
    /// Does nothing when given null or when the service is unavailable.
    /// </summary>
    void UpdatePaths(Document doc);
  }
}
