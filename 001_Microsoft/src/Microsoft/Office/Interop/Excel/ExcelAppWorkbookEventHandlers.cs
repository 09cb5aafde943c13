/*
 * Declares the COM event delegate types for Excel application-level events, so add-in code can
 * attach handlers for new, opened, closing and saving workbooks, changed cells and followed
 * hyperlinks. Each delegate carries a TypeIdentifier attribute, which makes it type-equivalent at
 * run time to the delegate of the same name in the interop assembly, and marshalling attributes
 * that set how each argument crosses the COM boundary.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;

namespace Microsoft.Office.Interop.Excel
{
    [System.Runtime.InteropServices.TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.AppEvents_NewWorkbookEventHandler")]
    public delegate void AppEvents_NewWorkbookEventHandler([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Workbook Wb);
    /// <summary>
    /// Sh arrives as a late-bound IDispatch object rather than a typed sheet, so a handler has to
    /// cast it before using sheet members; Target is the range that changed.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.AppEvents_SheetChangeEventHandler")]
    public delegate void AppEvents_SheetChangeEventHandler([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object Sh, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Excel.Range Target);
    [System.Runtime.InteropServices.TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.AppEvents_SheetFollowHyperlinkEventHandler")]
    public delegate void AppEvents_SheetFollowHyperlinkEventHandler([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)] object Sh, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Excel.Hyperlink Target);
    /// <summary>
    /// Cancel is an in/out ref argument: the handler sees the incoming value, and whatever it
    /// assigns is marshalled back to Excel, which is how a handler can call off the close.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.AppEvents_WorkbookBeforeCloseEventHandler")]
    public delegate void AppEvents_WorkbookBeforeCloseEventHandler([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Workbook Wb, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] ref bool Cancel);
    /// <summary>
    /// SaveAsUI is marked In only, so it is read-only input to the handler; Cancel works as in the
    /// before-close delegate, with the handler's assignment flowing back to Excel.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.AppEvents_WorkbookBeforeSaveEventHandler")]
    public delegate void AppEvents_WorkbookBeforeSaveEventHandler([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Workbook Wb, [System.Runtime.InteropServices.In] bool SaveAsUI, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.Out] ref bool Cancel);
    [System.Runtime.InteropServices.TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.AppEvents_WorkbookOpenEventHandler")]
    public delegate void AppEvents_WorkbookOpenEventHandler([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Workbook Wb);
}
