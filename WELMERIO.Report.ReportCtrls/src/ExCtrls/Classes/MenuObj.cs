/*
 * One menu entry: display text, an ID used as button name and lookup key, nested entries and a
 * button size that defaults to 110 by 20.
 */
using System.Collections.Generic;
namespace WELMERIO.Report.ReportCtrls.ExCtrls.Classes
{
    public class MenuObj
    {
        private string _smainLabel;
        private string _nameID;
        /// <summary>
        /// Created with the object and exposed only through a getter, so callers add sub-entries to
        /// this same list.
        /// </summary>
        private List<MenuObj> _lstSubLabels = new List<MenuObj>();
        private int _width = 110;
        private int _height = 20;

        public MenuObj() { }

        public string LabelText
        {
            get { return _smainLabel; }
            set { _smainLabel = value; }
        }

        public string LabelNameID
        {
            get { return _nameID; }
            set { _nameID = value; }
        }

        public List<MenuObj> SubLabels
        {
            get { return _lstSubLabels; }
        }

        public int Width
        {
            get { return _width; }
            set { _width = value; }
        }

        public int Height
        {
            get { return _height; }
            set { _height = value; }
        }
    }
}
