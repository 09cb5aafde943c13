/*
 * Rewrites PRIVERIO UNC paths in a Word document's hyperlinks and LINK fields so they use the
 * system path the helper returns. UpdatePaths returns early for a null document or when the helper
 * has no client. It then makes two passes, one over hyperlinks and one over fields, and each pass
 * counts its own successful changes for the trace log. A field is rewritten by text replacement in
 * its field code, and the result is checked before it is written back.
 */
using Microsoft.Office.Interop.Word;

namespace Priverio.PlugIn.Helper.Implementation
{
  using Priverio.Common.Logging.Interfaces;
  using Priverio.PlugIn.Helper.Interfaces;
  using System;

  public class WordUncPathConverter : IWordUncPathConverter
  {
    private readonly ILog _log;
    private readonly IUncPathConverterHelper _helper;

    public WordUncPathConverter(IUncPathConverterHelper helper, ILog log)
    {
      _helper = helper;
      _log = log;
    }

    public void UpdatePaths(Document doc)
    {
      if (doc == null)
      {
        _log.WriteError("No document specified");
        return;
      }

      // Without a client, the helper's path checks cannot be called, so the document is left
      // unchanged.
      if (!_helper.ShouldAdjustPaths())
      {
        return;
      }

      // Hyperlinks are processed before fields, and each pass counts its updates on its own.
      UpdateHyperlinks(doc);
      UpdateFields(doc);
    }

    private void UpdateHyperlinks(Document doc)
    {
      _log.WriteTrace($"Checking {doc.Hyperlinks.Count} hyperlinks in {doc.FullName} for UNC PRIVERIO paths");
      int numHyperlinksUpdated = 0;
      foreach (Hyperlink link in doc.Hyperlinks)
      {
        if (UpdateHyperlink(link))
        {
          numHyperlinksUpdated++;
        }
      }

      _log.WriteTrace($"{numHyperlinksUpdated} hyperlinks in {doc.FullName} updated successfully");
    }

    private void UpdateFields(Document doc)
    {
      _log.WriteTrace($"Checking {doc.Fields.Count} fields in {doc.FullName} for UNC PRIVERIO paths");
      int numFieldsUpdated = 0;
      foreach (Field field in doc.Fields)
      {
        if (UpdateField(field))
        {
          numFieldsUpdated++;
        }
      }

      _log.WriteTrace($"{numFieldsUpdated} fields in {doc.FullName} updated successfully");
    }

    private bool UpdateHyperlink(Hyperlink link)
    {
      _log.WriteTrace("Hyperlink Address: " + link.Address);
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

    private bool UpdateField(Field field)
    {
      // Only LINK fields that have a LinkFormat are examined; every other field returns false.
      if (field.Type == WdFieldType.wdFieldLink && field.LinkFormat != null)
      {
        string oldPath = field.LinkFormat.SourceFullName;

        _log.WriteTrace("Checking wdFieldLink field. LinkFormat.SourceFullName= " + oldPath + " ");

        if (_helper.IsPriverioPath(oldPath))
        {
          string newPath = _helper.GetSystemPathFromUncPath(oldPath);

          if (newPath != oldPath)
          {
            _log.WriteDebug("Correcting UNC PRIVERIO path " + oldPath + " in wdFieldLink field to " + newPath);

            string oldLinkText = field.Code.Text;
            // The field code is searched for the path with doubled backslashes, so both paths are
            // escaped first; for example, \\srv\a.docx becomes \\\\srv\\a.docx.
            string escapedOldPath = _helper.EscapeBackslashes(oldPath);
            string escapedNewPath = _helper.EscapeBackslashes(newPath);

            string newLinkText = oldLinkText.Replace(escapedOldPath, escapedNewPath);

            // The code is written back only if the escaped new path appears at an index above 0.
            // If the replace found nothing, IndexOf returns -1; a match at index 0 is also
            // rejected. In both cases a warning is logged and false is returned.
            if (newLinkText.IndexOf(escapedNewPath) > 0)
            {
              field.Code.Text = newLinkText;
              _log.WriteTrace("wdFieldLink updated from " + oldLinkText + " to " + newLinkText);
              return true;
            }
            else
            {
              _log.WriteWarning("Unable to update UNC PRIVERIO path " + oldPath + " in wdFieldLink " + oldLinkText + " to " + newPath);
            }
          }
        }
      }

      return false;
    }
  }
}
