using Microsoft.Office.Interop.Excel;

namespace Priverio.PlugIn.Helper.Interfaces
{
  /// <summary>
  /// Contract to update UNC paths in Excel workbooks
  /// </summary>
  public interface IExcelUncPathConverter
  {
    /// <summary>
    /// Does nothing when given null or when the service is unavailable.
    /// </summary>
    void UpdatePaths(Workbook workbook);
  }
}
