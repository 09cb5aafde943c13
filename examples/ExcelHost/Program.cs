// Plays Excel for the add-in: starts PRIVERIO.ExcelAddIn.ThisAddIn on a stand-in Excel application,
// opens a workbook whose hyperlinks are the command-line arguments and prints them before and after.
// The core is played by the CoAuthLink stand-in of stubs/ (coauth_link.proto) on a Unix socket: paths
// under \\priverio\ are the product's and stand for the same path under P:\.
//   dotnet run --project examples/ExcelHost -- "\\priverio\Finance\Budget.xlsx" https://example.com/
using CoAuthLinkStandIn;
using Microsoft.Office.Interop.Excel;
using PRIVERIO.ExcelAddIn;
using Priverio.PlugIn.Helper;
using Priverio.PlugIn.Helper.Factory;
using RegistryStandIn;

if (args.Length == 0)
{
    Console.Error.WriteLine("usage: ExcelHost <hyperlink address>...");
    return 2;
}

// The core: serves CoAuthLink on a socket and announces it in <pid>.grpc in the session's gRPC folder.
var core = new CoAuthLinkServer();
await core.InitializeAsync();
string dir = core.GrpcDirectory;
try
{
    Console.WriteLine($"core stand-in: CoAuthLink at {core.Address}, {CoAuthLinkServer.UncRoot} -> {CoAuthLinkServer.LocalRoot}");

    // 009's Connection, its registry helper over the session's values the core writes (held in memory).
    ConnectionFactory._instance = new Connection(MemoryRegistry.ForSession(grpcDirectory: dir, logDirectory: dir));

    var links = args.Select(a => new Hyperlink(a)).ToArray();
    var workbook = new Workbook(Path.Combine(dir, "Links.xlsx"), new Worksheet("Sheet1", links));
    var excel = new Application();
    var addIn = new ThisAddIn(excel);
    addIn.Startup();

    Print("before", links);
    excel.OpenWorkbook(workbook);
    Print("after", links);

    addIn.Shutdown();
    ConnectionFactory.GetInstance().GetLogger()?.Flush();
    return 0;
}
finally
{
    await core.DisposeAsync();
}

static void Print(string title, Hyperlink[] links)
{
    Console.WriteLine(title + " workbook-open:");
    foreach (var link in links)
    {
        Console.WriteLine($"  {link.Address}  (screen tip: \"{link.ScreenTip}\")");
    }
}
