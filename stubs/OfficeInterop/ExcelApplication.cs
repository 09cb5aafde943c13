// Stand-in for Excel's Application object (Microsoft.Office.Interop.Excel.Application with its
// AppEvents_Event source interface: the running Excel that starts the add-in). Only the workbook
// events 001's add-in class subscribes to, and the two places Excel raises them (a workbook opened,
// a workbook created). The events take 001's AppEvents_* delegates, as the add-in's embedded interop
// types do, so this file is compiled into 001_Microsoft (see its .csproj), not into this project.
namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public event AppEvents_WorkbookOpenEventHandler WorkbookOpen;

        public event AppEvents_NewWorkbookEventHandler NewWorkbook;

        /// <summary>As Workbooks.Open: the workbook is loaded, then WorkbookOpen fires.</summary>
        public Workbook OpenWorkbook(Workbook workbook)
        {
            WorkbookOpen?.Invoke(workbook);
            return workbook;
        }

        /// <summary>As Workbooks.Add: the new workbook is made, then NewWorkbook fires.</summary>
        public Workbook AddWorkbook(Workbook workbook)
        {
            NewWorkbook?.Invoke(workbook);
            return workbook;
        }
    }
}
