/*
 * Checks that ThisAddIn converts the hyperlinks of a workbook Excel opens only when the UNC
 * conversion feature is on and Office add-ins are not disabled. A workbook opened after Shutdown
 * must keep its links. The connection uses the fixture server's gRPC folder through an in-memory
 * registry. It is placed in ConnectionFactory._instance and cleared in Dispose, so the next test
 * does not inherit it.
 */
using Microsoft.Office.Interop.Excel;
using PRIVERIO.ExcelAddIn;
using Priverio.PlugIn.Helper;
using Priverio.PlugIn.Helper.Factory;
using RegistryStandIn;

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
        ConnectionFactory._instance = new Connection(MemoryRegistry.ForSession(server.GrpcDirectory, server.GrpcDirectory));
        var excel = new Application();
        var addIn = new ThisAddIn(excel);
        var link = new Hyperlink(@"\\priverio\Finance\Budget.xlsx");
        var afterShutdown = new Hyperlink(@"\\priverio\HR\Staff.docx");

        addIn.Startup();
        // Neither setting has a registry override, so they are set on the config Startup loaded.
        var config = ConnectionFactory.GetInstance().GetConfig();
        // Both flags are set on the live config before the first workbook opens, so each row's
        // pair applies to that open.
        config.FeatureExcelAddInUncPathConversion = feature;
        config.DevelopmentDisableOfficeAddIns = disabled;
        excel.OpenWorkbook(new Workbook(@"C:\Books\Summary.xlsx", new Worksheet("Sheet1", link)));
        addIn.Shutdown();
        // This workbook opens after Shutdown, and its product UNC link must stay as it is.
        excel.OpenWorkbook(new Workbook(@"C:\Books\Staff.xlsx", new Worksheet("Sheet1", afterShutdown)));

        Assert.Equal(expected, link.Address);
        Assert.Equal(@"\\priverio\HR\Staff.docx", afterShutdown.Address);
    }
}
