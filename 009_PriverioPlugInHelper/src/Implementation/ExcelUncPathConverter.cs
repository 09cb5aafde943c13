/*
 * Rewrites Excel hyperlinks that point at PRIVERIO UNC paths so they use the system path the
 * helper returns instead. UpdatePaths returns early for a null workbook or when the helper has no
 * client, and otherwise visits every worksheet, counting the links it changes for the trace log.
 */
using Microsoft.Office.Interop.Excel;

namespace Priverio.PlugIn.Helper.Implementation
{
  using Priverio.Common.Logging.Interfaces;
  using Priverio.PlugIn.Helper.Interfaces;

  public class ExcelUncPathConverter : IExcelUncPathConverter
  {
    private readonly ILog _log;
    private readonly IUncPathConverterHelper _helper;

    public ExcelUncPathConverter(IUncPathConverterHelper helper, ILog log)
    {
      _helper = helper;
      _log = log;
    }

    public void UpdatePaths(Workbook workbook)
    {
      if (workbook == null)
      {
        _log.WriteError("No workbook specified");
        return;
      }

      // Without a client, IsPriverioPath and GetSystemPathFromUncPath cannot be called, so the
      // workbook is left unchanged.
      if (!_helper.ShouldAdjustPaths())
      {
        return;
      }

      foreach (Worksheet worksheet in workbook.Worksheets)
      {
        UpdateHyperlinks(workbook, worksheet);
      }
    }

    private void UpdateHyperlinks(Workbook workbook, Worksheet worksheet)
    {
      _log.WriteTrace($"Checking {worksheet.Hyperlinks.Count} hyperlinks in sheet {worksheet.Name} of workbook {workbook.FullName} for UNC PRIVERIO paths");
      int numHyperlinksUpdated = 0;
      foreach (Hyperlink link in worksheet.Hyperlinks)
      {
        if (UpdateHyperlink(link))
        {
          numHyperlinksUpdated++;
        }
      }

      _log.WriteTrace($"{numHyperlinksUpdated} hyperlinks in sheet {worksheet.Name} of workbook {workbook.FullName} updated successfully");
    }

    private bool UpdateHyperlink(Hyperlink link)
    {
      _log.WriteTrace("Hyperlink Address: " + link.Address);
      // A link is changed and counted only when the helper recognises it and the converted path
      // differs, so a link already holding the system path returns false.
      if (_helper.IsPriverioPath(link.Address))
      {
        string newPath = _helper.GetSystemPathFromUncPath(link.Address);

        if (newPath != link.Address)
        {
          _log.WriteDebug("Correcting hyperlink UNC PRIVERIO path " + link.Address + " to " + newPath);

          link.Address = newPath;
          // It is not clear from the documentation what the significance of the ScreenTip is,
          // however changing the hyperlink address alone is not sufficient as the mouseover text
          // shows the original path in a detached PRIVERIO cloud location.
          link.ScreenTip = newPath;
          return true;
        }
      }

      return false;
    }
  }
}
