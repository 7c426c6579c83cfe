/*
 * Turns a named menu definition into a two-level list of MenuObj entries. GetMenuButtons fetches
 * the XML text through GuiDefinations and returns null when it is empty; otherwise
 * GetLeftSideButtons walks root, group, entry and sub-entry elements, skipping comments. Group
 * Width and Height attributes set the button size of the entries that follow, while each entry's
 * Name and Text become its ID and label. Elements nested below the sub-entry level are not read.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using WELMERIO.Report.ReportingBase.Classes;

namespace WELMERIO.Report.ReportCtrls.ExCtrls.Classes
{
    class MenuXMLParser
    {
        #region Constructer
        public MenuXMLParser() { }
        #endregion

        //Public
        public List<MenuObj> GetMenuButtons(string aMenuDefination)
        {
            string sMenuXml = GuiDefinations.Default.XmlGuiString(aMenuDefination);
            if (String.IsNullOrEmpty(sMenuXml))
                return null;
            return GetLeftSideButtons(sMenuXml);
        }

        //Private
        private List<MenuObj> GetLeftSideButtons(string xmlFile)
        {
            List<MenuObj> lstMnus = new List<MenuObj>();
            //load content in xml document
            XmlDocument xDoc = new XmlDocument();
            // No resolver is set, so no external resources are fetched while the text is parsed.
            xDoc.XmlResolver = null;
            xDoc.LoadXml(xmlFile); //filename

            //get rootnode //Menu
            XmlNode xnod = xDoc.FirstChild; //rootnode
            // These are not reset for each group, so a group without Width or Height keeps the
            // size read from an earlier group; a value of zero leaves the MenuObj defaults. A
            // non-numeric value makes Convert.ToInt32 throw.
            int nMenuWidth = 0; int nMenuHeight = 0;
            //Get First Level Menus
            foreach (XmlNode xnd in xnod.ChildNodes)
            {
                // Each non-comment child of the root is a group whose children become top-level
                // entries, so a root with two groups gives one flat list of their entries.
                if (xnd.NodeType == XmlNodeType.Comment) continue;

                foreach (XmlAttribute attr in xnd.Attributes)
                {
                    if (attr.Name == "Width")
                    {
                        nMenuWidth = Convert.ToInt32(attr.Value);
                    }
                    else if (attr.Name == "Height")
                    {
                        nMenuHeight = Convert.ToInt32(attr.Value);
                    }
                }
                
                //for each menu send back to List
                foreach (XmlNode xnd1 in xnd.ChildNodes)
                {
                    if (xnd1.NodeType == XmlNodeType.Comment) continue;
                    // For example, an entry Name="X" Text="Sales" in a group with Width="150"
                    // yields a MenuObj with ID "X", text "Sales", width 150 and the default height
                    // 20.
                    MenuObj mObj = new MenuObj();
                    if (nMenuWidth != 0) mObj.Width = nMenuWidth;
                    if (nMenuHeight != 0) mObj.Height = nMenuHeight;

                    foreach (XmlAttribute attr in xnd1.Attributes)
                    {
                        if (attr.Name == "Name")
                        {
                            mObj.LabelNameID = attr.Value;
                        }
                        else if (attr.Name == "Text")
                        {
                            mObj.LabelText = attr.Value;
                        }
                    }

                    //For Second Level Menus
                    foreach (XmlNode xnd2 in xnd1.ChildNodes)
                    {
                        if (xnd2.NodeType == XmlNodeType.Comment) continue;
                        MenuObj mObj2 = new MenuObj();
                        // Like first-level entries, zero means not set, so the MenuObj defaults stay.
                        if (nMenuWidth != 0) mObj2.Width = nMenuWidth;
                        if (nMenuHeight != 0) mObj2.Height = nMenuHeight;

                        foreach (XmlAttribute attr in xnd2.Attributes)
                        {
                            if (attr.Name == "Name")
                            {
                                mObj2.LabelNameID = attr.Value;
                            }
                            else if (attr.Name == "Text")
                            {
                                mObj2.LabelText = attr.Value;
                            }
                        }

                        mObj.SubLabels.Add(mObj2);
                    }

                    lstMnus.Add(mObj);
                }
            }
            
            //return that list with lables
            return lstMnus;
        }
    }
}
