using System.Collections.Generic;

namespace WELMERIO.Report.ReportCtrls
{
    /// <summary>
    /// The XML definitions of the report screens by name: each report part registers its
    /// selection screens (controls and rules, read by SelectionHoster) and its report button
    /// menus (read by MenuXMLParser) from its GuiXml resources.
    /// </summary>
    public class GuiDefinations
    {
        private static readonly GuiDefinations _default = new GuiDefinations();
        private readonly Dictionary<string, string> _definitions = new Dictionary<string, string>();

        public static GuiDefinations Default
        {
            get { return _default; }
        }

        /// <summary>
        /// Registers a definition; registering a name again replaces it.
        /// </summary>
        public void AddXMLString(string name, string xml)
        {
            _definitions[name] = xml;
        }

        /// <summary>
        /// The definition registered under the name, or an empty string.
        /// </summary>
        public string XmlGuiString(string name)
        {
            string xml;
            return _definitions.TryGetValue(name, out xml) ? xml : string.Empty;
        }
    }
}
