// Stand-in for Microsoft.Office.Interop.Excel (the Excel primary interop assembly, COM objects of a
// running Excel): a workbook in memory with its worksheets and their hyperlinks, holding only the
// members 001_Microsoft (event delegate parameter types) and 009_PriverioPlugInHelper
// (ExcelUncPathConverter) use. The AppEvents_* event delegates are not here: 001 declares them.
using System.Collections;

namespace Microsoft.Office.Interop.Excel
{
    public class Workbook
    {
        public Workbook(string fullName, params object[] sheets)
        {
            FullName = fullName;
            Sheets = new Sheets(sheets);
            Worksheets = new Sheets(sheets.OfType<Worksheet>());
        }

        public string FullName { get; }

        /// <summary>The workbook's sheets, enumerated as objects as COM does.</summary>
        public Sheets Sheets { get; }

        /// <summary>The workbook's worksheets alone, without chart sheets.</summary>
        public Sheets Worksheets { get; }
    }

    public class Sheets : IEnumerable
    {
        private readonly List<object> _sheets;

        internal Sheets(IEnumerable<object> sheets)
        {
            _sheets = sheets.ToList();
        }

        public IEnumerator GetEnumerator() => _sheets.GetEnumerator();
    }

    public class Worksheet
    {
        public Worksheet(string name, params Hyperlink[] hyperlinks)
        {
            Name = name;
            Hyperlinks = new Hyperlinks(hyperlinks);
        }

        public string Name { get; set; }

        public Hyperlinks Hyperlinks { get; }
    }

    /// <summary>A chart sheet: a sheet of the workbook with no cells and no hyperlinks.</summary>
    public class Chart
    {
        public Chart(string name) => Name = name;

        public string Name { get; set; }
    }

    public class Hyperlinks : IEnumerable
    {
        private readonly List<Hyperlink> _hyperlinks;

        internal Hyperlinks(IEnumerable<Hyperlink> hyperlinks)
        {
            _hyperlinks = hyperlinks.ToList();
        }

        public int Count => _hyperlinks.Count;

        public IEnumerator GetEnumerator() => _hyperlinks.GetEnumerator();
    }

    public class Hyperlink
    {
        /// <summary>Excel gives an empty address (not null) for a link inside the workbook.</summary>
        public Hyperlink(string address, string screenTip = "")
        {
            Address = address ?? string.Empty;
            ScreenTip = screenTip;
        }

        public string Address { get; set; }

        public string ScreenTip { get; set; }
    }

    /// <summary>A cell range; only named as an event parameter type.</summary>
    public class Range
    {
    }
}
