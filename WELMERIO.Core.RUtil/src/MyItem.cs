/*
 * A display item that pairs a text with a long id and a string-keyed bag of extra values. ToString
 * returns the text, so list controls show it, and the grid fix-up matches on it. The static
 * helpers find an item by id in a ComboBox and repair a DataGridView combo cell whose edited text
 * is not one of its items. The typed getters all read through GetDicObjectValue, so a missing key
 * reaches Convert as null and gives 0, false or "".
 */
using System; 
using System.Diagnostics; 
using System.Windows.Forms; 
using System.Collections.Generic; 

namespace WELMERIO.Core.RUtil 
{  
    public class MyItem  
    {         
        private	    string _sMyString;
        private	    long _iMyLong;
        private     Dictionary<string, object> _dicObjects;

        public MyItem()
        {
		    _sMyString = "";
		    // -1 is the id given when none is supplied, so searching for -1 matches such items.
		    _iMyLong = -1;
            _dicObjects = new Dictionary<string, object>();
    	}

        public MyItem(string sMyString)
        {
		    _sMyString = sMyString;
		    _iMyLong = -1;
            _dicObjects = new Dictionary<string, object>();
	    }

        public MyItem(string sMyString, long iMyLong)
        {
		    _sMyString = sMyString;
		    _iMyLong = iMyLong;
            _dicObjects = new Dictionary<string, object>();
    	}

        #region String Property 

        [DebuggerNonUserCode]
        public override string ToString()
        {
            return _sMyString;
        }
        #endregion

        #region Static Functions 

        /// <summary>
        /// Scans in order and returns at the first item whose MyLong matches. A null entry ends the
        /// search with -1, even if a later entry would match. A non-MyItem entry throws an invalid
        /// cast, which is caught and returns -1.
        /// </summary>
        public static int GetIndexOf(ComboBox combo, long myIntToSearch)
        {
            try
            {
                int iMax = combo.Items.Count;
                MyItem itm;
                for (int i = 0; i < iMax; i++)
                {
                    itm = (MyItem)combo.Items[i];
                    if (itm == null)
                        return -1;
                    if (itm.MyLong == myIntToSearch)
                        return i;
                }
                return -1;
            }
            catch { return -1; }
        }

        /// <summary>
        /// Meant as a CellValidating handler, and sender must be the DataGridView. The cell's items
        /// are MyItem objects while FormattedValue is text, so Contains fails for typed text. The
        /// loop then looks up the item whose ToString equals that text and stores the item itself
        /// as the cell value, stopping at the first match.
        /// </summary>
        public static void ResolveDGVMyItemComboIssue(Object sender, DataGridViewCellValidatingEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;
            DataGridViewComboBoxCell c = dgv.CurrentCell as DataGridViewComboBoxCell;
            if (c != null)
            {
                if (!c.Items.Contains(e.FormattedValue))
                {
                    if (dgv.IsCurrentCellDirty)
                    {
                        dgv.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    }
                    for (int i = 0; i < c.Items.Count; i++)
                    {
                        if (((MyItem)c.Items[i]).ToString().Equals(e.FormattedValue))
                        {
                            c.Value = c.Items[i];
                            // Mono's grid stores the parsed text over the item once this event is
                            // done, so the item is set again after that.
                            MyItem itm = (MyItem)c.Items[i];
                            dgv.BeginInvoke((MethodInvoker)delegate
                            {
                                // Runs after the event has finished. It replaces the value only if
                                // it is still plain text equal to the item's text, so a value the
                                // user has changed since, or one already holding a MyItem, is left
                                // alone.
                                if (c.Value != null && !(c.Value is MyItem) && c.Value.ToString() == itm.ToString()) c.Value = itm;
                            });
                            break;
                        }
                    }
                }
            }
        }

        #endregion

        #region Data Extraction 

        /// <summary>
        /// A null key throws inside the try and yields null.
        /// </summary>
        public object GetDicObjectValue(string sKey)
        {
            object o = null;
            try
            {
                if (_dicObjects.ContainsKey(sKey) == true)
                { o = _dicObjects[sKey]; }
            }
            catch { }

            return o;
        }

        /// <summary>
        /// A missing or null key throws and is swallowed. A key stored with a null value also
        /// returns oDefault, so oDefault covers both cases.
        /// </summary>
        public object GetDicObjectValue(string sKey, object oDefault)
        {
            object o = null;
            try
            {
                o = _dicObjects[sKey];
            }
            catch
            { }
            if (o == null)
                return oDefault;

            return o;
        }

        /// <summary>
        /// A stored value that Convert cannot handle, such as "abc" for a long, throws here,
        /// because these getters have no catch.
        /// </summary>
        public bool GetDicBoolValue(string sKey)
        { return Convert.ToBoolean(GetDicObjectValue(sKey)); }

        public long GetDicLongValue(string sKey)
        { return Convert.ToInt64(GetDicObjectValue(sKey)); }

        public double GetDicDoubleValue(string sKey)
        { return Convert.ToDouble(GetDicObjectValue(sKey)); }

        public decimal GetDicDecimalValue(string sKey)
        { return Convert.ToDecimal(GetDicObjectValue(sKey)); }

        public string GetDicStringValue(string sKey)
        { return Convert.ToString(GetDicObjectValue(sKey)); }

        /// <summary>
        /// Adds or overwrites the entry. A null key is dropped without notice.
        /// </summary>
        public void SetDictionaryValue(string sKey, object oValue)
        {
            try
            {
                if (_dicObjects.ContainsKey(sKey) == true) _dicObjects[sKey] = oValue;
                else _dicObjects.Add(sKey, oValue);
            }
            catch { }
        }

        #endregion Data Extraction 

        #region Public Properties 

        public string MyString
        {
            get { return _sMyString; }
            set { _sMyString = value; }
        }

        public long MyLong
        {
            get { return _iMyLong ;}
            set { _iMyLong = value; }
        }

        public MyItem This
        {
            // Exposes the instance itself through a property, for code that asks for a member by
            // property name.
            get { return this; }
        }
        #endregion Public Properties 
    } 
} 
