using System.IO;
using System.Linq;
using System.Xml;

namespace WELMERIO.Report.ReportCtrls
{
    /// <summary>
    /// The XML definitions of the report screens, by name: the selection screen of each report
    /// (its controls and rules, read by SelectionHoster) and the report buttons of each report
    /// window (read by MenuXMLParser). They ship in GuiDefinations.xml as
    /// &lt;GuiDefinations&gt;&lt;Gui Name=".."&gt;definition&lt;/Gui&gt;...&lt;/GuiDefinations&gt;.
    /// </summary>
    public class GuiDefinations
    {
        private static GuiDefinations _default;
        private readonly XmlDocument _xDoc = new XmlDocument { XmlResolver = null };

        private GuiDefinations()
        {
            using (Stream stream = typeof(GuiDefinations).Assembly.GetManifestResourceStream("GuiDefinations.xml"))
            {
                _xDoc.Load(stream);
            }
        }

        public static GuiDefinations Default
        {
            get { return _default ?? (_default = new GuiDefinations()); }
        }

        /// <summary>
        /// The definition named, or an empty string when there is none.
        /// </summary>
        public string XmlGuiString(string name)
        {
            XmlElement gui = _xDoc.DocumentElement.ChildNodes.OfType<XmlElement>()
                .FirstOrDefault(e => e.GetAttribute("Name") == name);
            XmlElement definition = gui == null ? null : gui.ChildNodes.OfType<XmlElement>().FirstOrDefault();
            return definition == null ? string.Empty : definition.OuterXml;
        }
    }
}
