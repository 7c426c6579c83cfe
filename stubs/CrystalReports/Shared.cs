// Stand-in for CrystalDecisions.Shared (Crystal Reports runtime, not to be had): only the members the parts call.
using System;
using System.Collections.Generic;

namespace CrystalDecisions.Shared
{
    public enum ExportFormatType { NoFormat, CrystalReport, RichText, WordForWindows, Excel, PortableDocFormat, HTML32, HTML40, ExcelRecord, Text, CharacterSeparatedValues, TabSeperatedText }

    public enum PrinterDuplex { Default, Simplex, Horizontal, Vertical }

    /// <summary>A report parameter: its name and the value last set on it.</summary>
    public interface IParameterField
    {
        string Name { get; }
        string ParameterFieldName { get; }
        object Value { get; set; }
    }

    public class ParameterField : IParameterField
    {
        public ParameterField(string name) { Name = name; }
        public string Name { get; set; }
        public string ParameterFieldName { get { return Name; } }
        public object Value { get; set; }
    }

    /// <summary>The parameters of a report, in the order they were declared or first set.</summary>
    public class ParameterFields : List<ParameterField>
    {
        public ParameterField this[string name]
        {
            get
            {
                ParameterField field = Find(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
                if (field == null) { field = new ParameterField(name); Add(field); }
                return field;
            }
        }
    }

    public class ExportOptions { }

    public class PrintLayoutSettings { }

    public class RequestContext { }

    public class ConnectionInfo
    {
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        public string UserID { get; set; }
        public string Password { get; set; }
        public bool IntegratedSecurity { get; set; }
    }

    public class TableLogOnInfo
    {
        public ConnectionInfo ConnectionInfo { get; set; } = new ConnectionInfo();
    }
}
