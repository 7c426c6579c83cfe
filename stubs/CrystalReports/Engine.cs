// Stand-in for CrystalDecisions.CrystalReports.Engine (Crystal Reports runtime, not to be had): only the members the parts call.
// There is no layout renderer: a report holds the tables handed to SetDataSource, its parameter values and the texts set on
// its objects; the viewer shows the tables in a grid and ExportToDisk/PrintToPrinter write them out as plain text.
// Sections, report objects and parameters that a report reads by index or name are made when first asked for
// (an object named txt*/Text* or *Label* is a TextObject, any other a FieldObject), since no .rpt layout declares them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : Component
    {
        private readonly List<DataTable> _tables = new List<DataTable>();

        public ReportDocument()
        {
            ReportDefinition = new ReportDefinition();
            DataDefinition = new DataDefinition(ParameterFields);
        }

        public ReportDefinition ReportDefinition { get; private set; }
        public DataDefinition DataDefinition { get; private set; }
        public ParameterFields ParameterFields { get; } = new ParameterFields();
        public PrintOptions PrintOptions { get; } = new PrintOptions();
        public Subreports Subreports { get; } = new Subreports();
        public string FileName { get; private set; }
        public virtual bool IsLoaded { get; private set; }

        /// <summary>Raised once a report has been loaded.</summary>
        public event EventHandler InitReport;

        /// <summary>The tables handed to SetDataSource, as the report shows them.</summary>
        public Database Database { get { return new Database(_tables); } }

        /// <summary>
        /// Only checks that the file exists, so any existing file counts as loaded; Crystal Reports
        /// reads the .rpt layout and throws LoadSaveReportException when it cannot.
        /// </summary>
        public virtual void Load(string filename)
        {
            if (!File.Exists(filename)) throw new LoadSaveReportException("Load report failed: " + filename);
            FileName = filename;
            IsLoaded = true;
            InitReport?.Invoke(this, EventArgs.Empty);
        }

        public void SetDataSource(DataTable dataTable)
        {
            _tables.Clear();
            _tables.Add(dataTable);
        }

        public void SetDataSource(DataSet dataSet)
        {
            _tables.Clear();
            _tables.AddRange(dataSet.Tables.Cast<DataTable>());
        }

        /// <summary>A list of objects becomes one table with a column for each public property.</summary>
        public void SetDataSource(IEnumerable enumerable)
        {
            var table = new DataTable("Table");
            var items = enumerable.Cast<object>().ToList();
            Type itemType = enumerable.GetType().GetInterfaces().Concat(new[] { enumerable.GetType() })
                .Where(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IEnumerable<>))
                .Select(t => t.GetGenericArguments()[0]).FirstOrDefault() ?? items.Select(i => i.GetType()).FirstOrDefault();
            if (itemType != null)
            {
                table.TableName = itemType.Name;
                var props = itemType.GetProperties().Where(p => p.GetIndexParameters().Length == 0).ToArray();
                foreach (var p in props)
                {
                    Type t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                    table.Columns.Add(p.Name, t.IsPrimitive || t == typeof(decimal) || t == typeof(string) || t == typeof(DateTime) ? t : typeof(object));
                }
                foreach (var item in items)
                    table.Rows.Add(props.Select(p => p.GetValue(item, null) ?? DBNull.Value).ToArray());
            }
            SetDataSource(table);
        }

        public void SetParameterValue(string name, object val)
        {
            ParameterFields[name].Value = val;
        }

        /// <summary>
        /// formatType is ignored: every export is the plain text from ToText, whereas Crystal
        /// Reports writes the format asked for, such as PDF or Excel.
        /// </summary>
        public void ExportToDisk(ExportFormatType formatType, string fileName)
        {
            File.WriteAllText(fileName, ToText());
        }

        /// <summary>
        /// Prints the text from ToText in an 8-point monospace font with no report layout, and
        /// ignores reformatReportPageSettings and layoutSettings, which Crystal Reports uses to lay
        /// out the printed pages.
        /// </summary>
        public void PrintToPrinter(PrinterSettings printerSettings, PageSettings pageSettings, bool reformatReportPageSettings, PrintLayoutSettings layoutSettings)
        {
            string[] lines = ToText().Split('\n');
            int next = 0;
            using (var doc = new PrintDocument { PrinterSettings = printerSettings, DefaultPageSettings = pageSettings })
            using (var font = new Font(FontFamily.GenericMonospace, 8f))
            {
                doc.PrintPage += (s, e) =>
                {
                    float y = e.MarginBounds.Top;
                    while (next < lines.Length && y + font.Height <= e.MarginBounds.Bottom)
                    {
                        e.Graphics.DrawString(lines[next++].TrimEnd('\r'), font, Brushes.Black, e.MarginBounds.Left, y);
                        y += font.Height;
                    }
                    e.HasMorePages = next < lines.Length;
                };
                doc.Print();
            }
        }

        /// <summary>
        /// Empty body: Crystal Reports fetches the report's data again here, while this stub keeps
        /// the tables last handed to SetDataSource.
        /// </summary>
        public virtual void Refresh() { }

        public virtual void Close()
        {
            _tables.Clear();
            IsLoaded = false;
        }

        /// <summary>The header lines a report shows above its data: the texts set on its objects and its parameter values.</summary>
        internal IEnumerable<string> HeaderLines()
        {
            foreach (TextObject text in ReportDefinition.AllObjects().OfType<TextObject>())
                if (!string.IsNullOrEmpty(text.Text)) yield return text.Text;
            foreach (ParameterField field in ParameterFields)
                if (field.Value != null) yield return field.Name + ": " + field.Value;
        }

        internal IList<DataTable> Tables { get { return _tables; } }

        /// <summary>The report as text: header lines, then each table as tab-separated rows under its column names.</summary>
        internal string ToText()
        {
            var sb = new StringBuilder();
            foreach (string line in HeaderLines()) sb.AppendLine(line);
            foreach (DataTable table in _tables)
            {
                sb.AppendLine();
                sb.AppendLine(string.Join("\t", table.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
                foreach (DataRow row in table.Rows)
                    sb.AppendLine(string.Join("\t", row.ItemArray.Select(v => Convert.ToString(v))));
            }
            return sb.ToString();
        }
    }

    /// <summary>A report class compiled with the program; its layout comes with it, so it is loaded from the start.</summary>
    public class ReportClass : ReportDocument
    {
        public virtual string ResourceName { get; set; }
        public virtual bool NewGenerator { get; set; }
        public virtual string FullResourceName { get; set; }
        public override bool IsLoaded { get { return true; } }
    }

    public class LoadSaveReportException : Exception
    {
        public LoadSaveReportException(string message) : base(message) { }
    }

    public class ReportDefinition
    {
        public Sections Sections { get; } = new Sections();
        public ReportObjects ReportObjects { get; } = new ReportObjects();

        internal IEnumerable<ReportObject> AllObjects()
        {
            return ReportObjects.Concat(Sections.SelectMany(s => s.ReportObjects));
        }
    }

    public class Sections : IEnumerable<Section>
    {
        private readonly List<Section> _items = new List<Section>();

        public int Count { get { return _items.Count; } }

        public Section this[int index]
        {
            get
            {
                while (_items.Count <= index) _items.Add(new Section("Section" + (_items.Count + 1)));
                return _items[index];
            }
        }

        public Section this[string name]
        {
            get
            {
                Section section = _items.Find(s => s.Name == name);
                if (section == null) { section = new Section(name); _items.Add(section); }
                return section;
            }
        }

        public IEnumerator<Section> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class Section
    {
        public Section(string name) { Name = name; }
        public string Name { get; private set; }
        public ReportObjects ReportObjects { get; } = new ReportObjects();
    }

    public class ReportObjects : IEnumerable<ReportObject>
    {
        private readonly List<ReportObject> _items = new List<ReportObject>();

        public int Count { get { return _items.Count; } }

        public ReportObject this[string name]
        {
            get
            {
                ReportObject obj = _items.Find(o => o.Name == name);
                if (obj == null)
                {
                    obj = name.StartsWith("txt", StringComparison.OrdinalIgnoreCase) || name.StartsWith("Text", StringComparison.OrdinalIgnoreCase)
                        || name.Contains("Label") ? (ReportObject)new TextObject() : new FieldObject();
                    obj.Name = name;
                    _items.Add(obj);
                }
                return obj;
            }
        }

        public IEnumerator<ReportObject> GetEnumerator() { return _items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public abstract class ReportObject
    {
        public string Name { get; internal set; }
        public int Left { get; set; }
        public int Top { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }

    public class TextObject : ReportObject
    {
        public string Text { get; set; }
    }

    public class FieldObject : ReportObject
    {
    }

    public class DataDefinition
    {
        internal DataDefinition(ParameterFields fields) { ParameterFields = new ParameterFieldDefinitions(fields); }
        public ParameterFieldDefinitions ParameterFields { get; private set; }
    }

    /// <summary>The report's parameters by position or name; one list with the document's ParameterFields.</summary>
    public class ParameterFieldDefinitions : IEnumerable<IParameterField>
    {
        private readonly ParameterFields _fields;

        internal ParameterFieldDefinitions(ParameterFields fields) { _fields = fields; }

        public int Count { get { return _fields.Count; } }

        public IParameterField this[int index]
        {
            get
            {
                while (_fields.Count <= index) _fields.Add(new ParameterField("Parameter" + (_fields.Count + 1)));
                return _fields[index];
            }
        }

        public IParameterField this[string name] { get { return _fields[name]; } }

        public IEnumerator<IParameterField> GetEnumerator() { return _fields.Cast<IParameterField>().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class PrintOptions
    {
        public string PrinterName { get; set; } = string.Empty;
        public PrinterDuplex PrinterDuplex { get; set; }
        public bool DissociatePageSizeAndPrinterPaperSize { get; set; }
        public int PageContentWidth { get; set; }
    }

    public class Subreports : List<ReportDocument> { }

    public class Database
    {
        internal Database(IEnumerable<DataTable> tables) { Tables = new Tables(tables.Select(t => new Table(t.TableName))); }
        public Tables Tables { get; private set; }
    }

    public class Tables : List<Table>
    {
        internal Tables(IEnumerable<Table> tables) : base(tables) { }
    }

    public class Table
    {
        internal Table(string name) { Name = name; }
        public string Name { get; private set; }
        public TableLogOnInfo LogOnInfo { get; private set; } = new TableLogOnInfo();
        /// <summary>
        /// Only stores the logon info on this object, and no connection is made. Database builds
        /// new Table objects on every read, so the value set here is not kept. Crystal Reports
        /// applies it to the report's database connection.
        /// </summary>
        public void ApplyLogOnInfo(TableLogOnInfo logonInfo) { LogOnInfo = logonInfo; }
    }
}
