// Plain stand-in for the Excel automation interop Microsoft.Office.Interop.Excel (Excel is a host
// program that cannot be had here): only the members that DishPage.DtToExcel uses. The workbook keeps
// its cells in memory and SaveAs writes them as tab-separated text.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlSaveAsAccessMode
    {
        xlNoChange = 1,
        xlShared = 2,
        xlExclusive = 3
    }

    public class Application
    {
        public Application()
        {
            Workbooks = new Workbooks();
        }

        public Workbooks Workbooks { get; private set; }
        public bool Visible { get; set; }

        public void Quit() { }
    }

    public class ApplicationClass : Application { }

    public class Workbooks
    {
        /// <summary>
        /// Ignores the template argument, which in Excel sets what the new workbook is based on.
        /// </summary>
        public Workbook Add(object template)
        {
            return new Workbook();
        }
    }

    public class Workbook
    {
        public Workbook()
        {
            Sheets = new Sheets();
        }

        public Sheets Sheets { get; private set; }
        public bool Saved { get; set; }

        /// <summary>
        /// Ignores the format and option arguments and writes UTF-8 tab-separated text, unlike
        /// Excel, which saves in the given format.
        /// </summary>
        public void SaveAs(object filename, object fileFormat, object password, object writeResPassword,
            object readOnlyRecommended, object createBackup, XlSaveAsAccessMode accessMode, object conflictResolution,
            object addToMru, object textCodepage, object textVisualLayout, object local)
        {
            var text = new StringBuilder();
            foreach (Worksheet sheet in Sheets.Items)
                text.Append(sheet.ToText());
            File.WriteAllText(filename.ToString(), text.ToString(), Encoding.UTF8);
            Saved = true;
        }
    }

    public class Sheets
    {
        internal readonly List<Worksheet> Items = new List<Worksheet>();

        /// <summary>
        /// Ignores every argument and inserts one sheet first; in Excel, before, after and count
        /// set where new sheets go and how many are added.
        /// </summary>
        public object Add(object before, object after, object count, object type)
        {
            var sheet = new Worksheet();
            Items.Insert(0, sheet);
            return sheet;
        }
    }

    public interface _Worksheet
    {
        Range Cells { get; }
    }

    public class Worksheet : _Worksheet
    {
        public Worksheet()
        {
            Cells = new Range();
        }

        public Range Cells { get; private set; }

        internal string ToText()
        {
            var text = new StringBuilder();
            if (Cells.Values.Count == 0)
                return "";
            int rows = Cells.Values.Keys.Max(k => k.Key), columns = Cells.Values.Keys.Max(k => k.Value);
            for (int r = 1; r <= rows; r++)
            {
                for (int c = 1; c <= columns; c++)
                {
                    object v;
                    text.Append(c > 1 ? "\t" : "").Append(Cells.Values.TryGetValue(new KeyValuePair<int, int>(r, c), out v) ? v : "");
                }
                text.Append("\r\n");
            }
            return text.ToString();
        }
    }

    public class Range
    {
        internal readonly Dictionary<KeyValuePair<int, int>, object> Values = new Dictionary<KeyValuePair<int, int>, object>();

        /// <summary>
        /// Excel's Cells[row, column] gives a Range; this stub gives the stored value itself.
        /// </summary>
        public object this[object rowIndex, object columnIndex]
        {
            get
            {
                object v;
                Values.TryGetValue(new KeyValuePair<int, int>(System.Convert.ToInt32(rowIndex), System.Convert.ToInt32(columnIndex)), out v);
                return v;
            }
            set { Values[new KeyValuePair<int, int>(System.Convert.ToInt32(rowIndex), System.Convert.ToInt32(columnIndex))] = value; }
        }
    }
}
