// Stand-in for Microsoft.Office.Interop.Word (the Word primary interop assembly, COM objects of a
// running Word): a document in memory with its hyperlinks and fields, holding only the members
// 009_PriverioPlugInHelper (WordUncPathConverter) uses.
using System.Collections;

namespace Microsoft.Office.Interop.Word
{
    public class Document
    {
        public Document(string fullName, IEnumerable<Hyperlink> hyperlinks, IEnumerable<Field> fields)
        {
            FullName = fullName;
            Hyperlinks = new Hyperlinks(hyperlinks);
            Fields = new Fields(fields);
        }

        public string FullName { get; }

        public Hyperlinks Hyperlinks { get; }

        public Fields Fields { get; }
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
        public Hyperlink(string address, string screenTip = "")
        {
            Address = address;
            ScreenTip = screenTip;
        }

        public string Address { get; set; }

        public string ScreenTip { get; set; }
    }

    public class Fields : IEnumerable
    {
        private readonly List<Field> _fields;

        internal Fields(IEnumerable<Field> fields)
        {
            _fields = fields.ToList();
        }

        public int Count => _fields.Count;

        public IEnumerator GetEnumerator() => _fields.GetEnumerator();
    }

    public class Field
    {
        /// <summary>
        /// code is the field code text as Word holds it (paths with doubled backslashes);
        /// sourceFullName is the linked file of a linked field, and without it the field has no
        /// LinkFormat (null), as in Word.
        /// </summary>
        public Field(WdFieldType type, string code, string sourceFullName = null)
        {
            Type = type;
            Code = new Range { Text = code };
            LinkFormat = sourceFullName == null ? null : new LinkFormat { SourceFullName = sourceFullName };
        }

        public WdFieldType Type { get; }

        public Range Code { get; }

        public LinkFormat LinkFormat { get; }
    }

    public class LinkFormat
    {
        public string SourceFullName { get; set; }
    }

    public class Range
    {
        public string Text { get; set; }
    }

    /// <summary>Field types, with Word's own numbers.</summary>
    public enum WdFieldType
    {
        wdFieldLink = 56
    }
}
