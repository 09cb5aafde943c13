using Microsoft.Office.Interop.Excel;
using PRIVERIO.ExcelAddIn;
using PRIVERIO.Generated.Config;
using Priverio.Common.GrpcClients.Interfaces;
using Priverio.Common.Helpers;
using Priverio.Common.Logging;
using Priverio.Common.Logging.Enums;
using Priverio.Common.Logging.Interfaces;
using Priverio.PlugIn.Helper.Factory;
using Priverio.PlugIn.Helper.Interfaces;

namespace PriverioPlugInHelper.Tests;

public sealed class ExcelAddInTests(CoAuthLinkServer server) : IClassFixture<CoAuthLinkServer>, IDisposable
{
    public void Dispose() => ConnectionFactory._instance = null;

    [Theory]
    [InlineData(true, false, @"P:\Finance\Budget.xlsx")]
    [InlineData(false, false, @"\\priverio\Finance\Budget.xlsx")]
    [InlineData(true, true, @"\\priverio\Finance\Budget.xlsx")]
    public void OpenedWorkbookIsConvertedOnlyWhenFeatureOnAndAddInsNotDisabled(bool feature, bool disabled, string expected)
    {
        var config = new Config { FeatureExcelAddInUncPathConversion = feature, DevelopmentDisableOfficeAddIns = disabled };
        ConnectionFactory._instance = new StartedConnection(config, server.GrpcDirectory);
        var excel = new Application();
        var addIn = new ThisAddIn(excel);
        var link = new Hyperlink(@"\\priverio\Finance\Budget.xlsx");
        var afterShutdown = new Hyperlink(@"\\priverio\HR\Staff.docx");

        addIn.Startup();
        excel.OpenWorkbook(new Workbook(@"C:\Books\Summary.xlsx", new Worksheet("Sheet1", link)));
        addIn.Shutdown();
        excel.OpenWorkbook(new Workbook(@"C:\Books\Staff.xlsx", new Worksheet("Sheet1", afterShutdown)));

        Assert.Equal(expected, link.Address);
        Assert.Equal(@"\\priverio\HR\Staff.docx", afterShutdown.Address);
    }

    /// <summary>A connection as Connection.Startup leaves it, without the Windows registry.</summary>
    private sealed class StartedConnection(IConfig config, string grpcDirectory) : IConnection
    {
        private readonly ILog _log = new Log();

        public void Startup(ToolContext toolContext) { }
        public void Shutdown() => _log.Dispose();
        public IConfig GetConfig() => config;
        public ILog GetLogger() => _log;

        public ICoAuthLinkClient GetGrpcClient()
        {
            var client = new CoAuthLinkClient(_log);
            client.Start(GrpcFileHelper.ReadHostAddressFromFile(GrpcFileHelper.GetGrpcFilePath(grpcDirectory)));
            return client;
        }
    }
}
