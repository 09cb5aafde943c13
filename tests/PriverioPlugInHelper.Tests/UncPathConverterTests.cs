/*
 * Runs the Excel and Word UNC path converters against the class fixture's CoAuthLink server, using
 * workbooks and documents built in memory. The constructor finds the server address in the core's
 * .grpc file in the fixture's folder and starts a CoAuthLinkClient on it. UncPathConverterHelper
 * then uses that client together with a default generated Config. The tests expect links under
 * \\priverio\ to become P:\ paths, with the screen tip set to the new path. Web links and links to
 * other shares must stay unchanged.
 */
using Microsoft.Office.Interop.Word;
using Priverio.Common.Helpers;
using Priverio.Common.Logging;
using Priverio.PlugIn.Helper.Implementation;
using Excel = Microsoft.Office.Interop.Excel;
using Word = Microsoft.Office.Interop.Word;

namespace PriverioPlugInHelper.Tests;

public sealed class UncPathConverterTests : IClassFixture<CoAuthLinkServer>, IDisposable
{
    /// <summary>
    /// One log is shared by the client and the converters and is disposed after each test.
    /// </summary>
    private readonly Log _log = new();
    private readonly UncPathConverterHelper _helper;

    public UncPathConverterTests(CoAuthLinkServer server)
    {
        // As Connection.GetGrpcClient joins them: the core's .grpc file in the session's gRPC
        // folder, the address in it, a CoAuthLinkClient started on that address.
        string address = GrpcFileHelper.ReadHostAddressFromFile(GrpcFileHelper.GetGrpcFilePath(server.GrpcDirectory));
        var client = new CoAuthLinkClient(_log);
        client.Start(address);
        _helper = new UncPathConverterHelper(new PRIVERIO.Generated.Config.Config(), client);
    }

    public void Dispose() => _log.Dispose();

    [Fact]
    public void ExcelRewritesProductUncHyperlinksOnEverySheetAndLeavesOthers()
    {
        var budget = new Excel.Hyperlink(@"\\priverio\Finance\Budget.xlsx");
        var staff = new Excel.Hyperlink(@"\\priverio\HR\Staff.docx");
        var web = new Excel.Hyperlink("https://example.com/report");
        // This link is on another share and has its own screen tip, so the test checks that both
        // the address and the tip are kept.
        var otherShare = new Excel.Hyperlink(@"\\fileserver\share\Plan.xlsx", "Plan");
        // The product links sit on two sheets, so the conversion must reach every sheet and not
        // just the first.
        var workbook = new Excel.Workbook(@"C:\Books\Summary.xlsx",
            new Excel.Worksheet("Sheet1", budget, web, otherShare),
            new Excel.Worksheet("Sheet2", staff));

        new ExcelUncPathConverter(_helper, _log).UpdatePaths(workbook);

        // The tuple checks the address and the tip together. The tip becomes the new address.
        Assert.Equal((@"P:\Finance\Budget.xlsx", @"P:\Finance\Budget.xlsx"), (budget.Address, budget.ScreenTip));
        Assert.Equal(@"P:\HR\Staff.docx", staff.Address);
        Assert.Equal("https://example.com/report", web.Address);
        Assert.Equal((@"\\fileserver\share\Plan.xlsx", "Plan"), (otherShare.Address, otherShare.ScreenTip));
    }

    [Fact]
    public void ExcelRewritesTheSheetsAfterAChartSheet()
    {
        var staff = new Excel.Hyperlink(@"\\priverio\HR\Staff.docx");
        // A chart sheet sits between the two worksheets, and the converter must still reach Sheet2
        // after it.
        var workbook = new Excel.Workbook(@"C:\Books\Summary.xlsx",
            new Excel.Worksheet("Sheet1"), new Excel.Chart("Chart1"), new Excel.Worksheet("Sheet2", staff));

        new ExcelUncPathConverter(_helper, _log).UpdatePaths(workbook);

        Assert.Equal(@"P:\HR\Staff.docx", staff.Address);
    }

    [Fact]
    public void WordRewritesProductHyperlinkAndLinkFieldAndLeavesOthers()
    {
        var budget = new Word.Hyperlink(@"\\priverio\Finance\Budget.xlsx");
        var web = new Word.Hyperlink("https://example.com/");
        // Field codes hold paths with doubled backslashes.
        var budgetLink = new Field(WdFieldType.wdFieldLink,
            @" LINK Excel.Sheet.12 ""\\\\priverio\\Finance\\Budget.xlsx"" ""Sheet1!R1C1:R4C3"" \a \p ",
            @"\\priverio\Finance\Budget.xlsx");
        // This field has an empty second quoted argument and points to a non-product share, so its
        // code must come back character for character.
        const string planCode = @" LINK Excel.Sheet.12 ""\\\\fileserver\\share\\Plan.xlsx"" """" \a \p ";
        var planLink = new Field(WdFieldType.wdFieldLink, planCode, @"\\fileserver\share\Plan.xlsx");
        var doc = new Document(@"C:\Docs\Report.docx", [budget, web], [budgetLink, planLink]);

        new WordUncPathConverter(_helper, _log).UpdatePaths(doc);

        Assert.Equal((@"P:\Finance\Budget.xlsx", @"P:\Finance\Budget.xlsx"), (budget.Address, budget.ScreenTip));
        Assert.Equal("https://example.com/", web.Address);
        // "\\\\priverio\\Finance\\Budget.xlsx" must become "P:\\Finance\\Budget.xlsx". The
        // backslashes stay doubled after the prefix changes, and the range and the \a \p switches
        // are untouched.
        Assert.Equal(@" LINK Excel.Sheet.12 ""P:\\Finance\\Budget.xlsx"" ""Sheet1!R1C1:R4C3"" \a \p ", budgetLink.Code.Text);
        Assert.Equal(planCode, planLink.Code.Text);
    }
}
