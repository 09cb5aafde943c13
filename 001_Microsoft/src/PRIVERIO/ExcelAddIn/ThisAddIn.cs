using Microsoft.Office.Interop.Excel;
using Priverio.Common.Logging.Enums;
using Priverio.PlugIn.Helper.Factory;
using Priverio.PlugIn.Helper.Interfaces;

namespace PRIVERIO.ExcelAddIn
{
    /// <summary>
    /// The add-in Excel starts: it starts the plug-in connection and, for each workbook Excel opens
    /// or creates, rewrites the workbook's product UNC hyperlinks to local paths.
    /// </summary>
    public class ThisAddIn
    {
        private readonly Application _application;

        private IConnection _connection;

        public ThisAddIn(Application application)
        {
            _application = application;
        }

        public void Startup()
        {
            _connection = ConnectionFactory.GetInstance();
            _connection.Startup(ToolContext.ExcelAddIn);

            _application.WorkbookOpen += new AppEvents_WorkbookOpenEventHandler(Application_WorkbookOpen);
            _application.NewWorkbook += new AppEvents_NewWorkbookEventHandler(Application_WorkbookOpen);
        }

        public void Shutdown()
        {
            _application.WorkbookOpen -= new AppEvents_WorkbookOpenEventHandler(Application_WorkbookOpen);
            _application.NewWorkbook -= new AppEvents_NewWorkbookEventHandler(Application_WorkbookOpen);

            _connection.Shutdown();
            _connection = null;
        }

        /// <summary>
        /// The converter is made for each workbook, so a core started after Excel is still found.
        /// </summary>
        private void Application_WorkbookOpen(Workbook Wb)
        {
            var config = _connection.GetConfig();
            if (config.FeatureExcelAddInUncPathConversion && !config.DevelopmentDisableOfficeAddIns)
            {
                ExcelUncPathConverterFactory.GetInstance().UpdatePaths(Wb);
            }
        }
    }
}
