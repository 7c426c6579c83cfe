using System.Windows.Forms;
using System.Xml;

namespace WELMERIO.Report.ReportCtrls
{
    /// <summary>
    /// Reads the XML definition of a selection control (one element of a selection screen in
    /// GuiDefinations): Name, Text (the caption), InfoText, Tag, Value and the control's own
    /// attributes.
    /// </summary>
    internal static class ExCtrlXml
    {
        public static XmlElement Load(string xmlDefination)
        {
            var xDoc = new XmlDocument { XmlResolver = null };
            xDoc.LoadXml(xmlDefination);
            return xDoc.DocumentElement;
        }

        public static string Attr(XmlElement node, string name, string defaultValue)
        {
            XmlAttribute attr = node.Attributes[name];
            return attr == null ? defaultValue : attr.Value;
        }

        /// <summary>
        /// Sets the name and tag every control takes from its definition.
        /// </summary>
        public static void ApplyCommon(Control ctrl, XmlElement node)
        {
            ctrl.Name = Attr(node, "Name", ctrl.Name);
            string tag = Attr(node, "Tag", null);
            if (tag != null)
            {
                ctrl.Tag = tag;
            }
        }
    }
}
