/*
 * Loads the lookup lists and grids of the product master form from the database: categories,
 * templates, tax types and ledgers, units, types, sizes and notes, plus the template-driven extra
 * fields for a new or existing item. Each Init method follows the same pattern. It returns true at
 * once when its feature flag turns the field off, fills its control from a query otherwise, and on
 * any exception shows the message, logs it with the inner exception's message, and returns false.
 * The two dynamic-field methods return false when the template yields no rows and build the
 * two-column field grid otherwise.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms
{
    public partial class ProductMasterForm : FormExtended
    {
        /// <summary>
        /// Exposes the ID held in _iLastProcessedID so callers can read which product record was
        /// last saved or processed by this form.
        /// </summary>
        public long LastSavedID
        {
            get { return _iLastProcessedID; }
        }

        /// <summary>
        /// Initializes the product category of Product Category
        /// </summary>
        private bool InitProductCategory()
        {
            try
            {
                // ORDER BY 1 sorts on the first selected column, so the grid lists categories
                // alphabetically by group name. The aliased size-list and note-list columns travel
                // with each category row in the filter grid.
                string sql = "SELECT vSGroupName AS Category, iSGroupCode AS ID, vSizeList AS [Size-List], vNoteList AS [Note-List] FROM SGroup ORDER BY 1";

                DataTable dt;
                using (DBH dbh = new DBH(true))
                {
                    dt = dbh.GetInitedDataTableObject(sql, true);
                }

                // The category filter is bound as a table rather than filled with items, so every
                // selected column, including ID and the lists, becomes a grid column in select
                // order.
                DataGridView dgvx = rcmbProductCategoryFilter.DataGridsObject;
                dgvx.DataSource = dt;

                // Column index 0 is the Category name because of the select order, so it takes the
                // spare width of the dropdown grid.
                dgvx.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                return true;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
        }

        /// <summary>
        /// Initializes the product template.
        /// </summary>
        /// <returns></returns>
        private bool InitProductTemplate()
        {
            // A disabled additional-info feature counts as success, so callers chaining these Init
            // methods don't treat a hidden field as a failure.
            if (_bolProductAdditionalInfoEnabled == false)
            {
                return true;
            }

            string sql = "SELECT iTempleteID, vTempleteName FROM TempleteMap ORDER BY vTempleteName";
            try
            {
                cmbProductTemplate.Items.Clear();

                // The "None" entry with value 0 is always inserted first, so the combo has at
                // least one item even when TempleteMap is empty.
                MyItem m = new MyItem("None", 0);
                cmbProductTemplate.Items.Add(m);
                DataTable dt;
                using (DBH dbh = new DBH(true))
                {
                    dt = dbh.GetInitedDataTableObject(sql, true);
                }

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    m = new MyItem(dt.Rows[i]["vTempleteName"].ToString(), Convert.ToInt64(dt.Rows[i]["iTempleteID"]));
                    cmbProductTemplate.Items.Add(m);
                }

                // Index 0 is always the "None" entry added above, so a freshly loaded form starts
                // with no template selected.
                cmbProductTemplate.SelectedIndex = 0;
                return true;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
        }

        /// <summary>
        /// Inits the tax controls.
        /// </summary>
        /// <returns></returns>
        private bool InitTaxControls()
        {
            // Without tax fields none of the four tax combos is touched; they keep whatever items
            // they already had.
            if (_bolFieldPresentTax == false)
            {
                return true;
            }

            try
            {
                // All four combos are cleared before any query runs. If a later query throws, the
                // earlier combos stay filled and the later ones stay empty.
                cmbPTaxType.Items.Clear();
                cmbSTaxType.Items.Clear();
                cmbPTaxLedger.Items.Clear();
                cmbSTaxLedger.Items.Clear();

                // The same builder is reused for both tax-type queries and is reset by setting
                // Length to 0 between them.
                StringBuilder sb = new StringBuilder();
                
                //Purchase and StockOut
                sb.AppendLine("SELECT TT.iTaxTypeID,");
                sb.AppendLine("       TT.vTaxType");
                sb.AppendLine("FROM TaxTypes AS TT");
                sb.AppendLine("INNER JOIN ProvinceTaxType AS PTT ON TT.iTaxTypeID = PTT.iTaxTypeID");
                // bolInputOutput = 0 selects the purchase and stock-out tax types. The second
                // query uses 1 for sale and stock-in. Both are limited to taxes linked to the
                // company's province through ProvinceTaxType.
                sb.AppendLine("WHERE (TT.bolInputOutput = 0)");
                sb.AppendFormat(" AND  (PTT.iProvinceID = {0}) \r\n", CachedCompanySetting.Default.CompanyProvinceID);
                sb.AppendLine("ORDER BY TT.vTaxType");
                
                string cmd = sb.ToString();

                DataTable dt;
                using (DBH dbh = new DBH(true))
                {
                    dt = dbh.GetInitedDataTableObject(cmd, true);
                }

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Columns are read by position: [1] is the tax type name shown and [0] is the
                    // ID stored in MyItem. The select order must stay iTaxTypeID, vTaxType.
                    cmbPTaxType.Items.Add(new MyItem(dt.Rows[i][1].ToString(), Convert.ToInt64(dt.Rows[i][0])));
                }

                //Sale and StockIn
                sb.Length = 0;              
                sb.AppendLine("SELECT TT.iTaxTypeID,");
                sb.AppendLine("       TT.vTaxType");
                sb.AppendLine("FROM TaxTypes AS TT");
                sb.AppendLine("INNER JOIN ProvinceTaxType AS PTT ON TT.iTaxTypeID = PTT.iTaxTypeID");
                sb.AppendLine("WHERE (TT.bolInputOutput = 1)");
                sb.AppendFormat(" AND  (PTT.iProvinceID = {0}) \r\n", CachedCompanySetting.Default.CompanyProvinceID);
                sb.AppendLine("ORDER BY TT.vTaxType");
               
                 cmd = sb.ToString();
                using (DBH dbh = new DBH(true))
                {
                    dt = dbh.GetInitedDataTableObject(cmd, true);
                }

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    cmbSTaxType.Items.Add(new MyItem(dt.Rows[i][1].ToString(), Convert.ToInt64(dt.Rows[i][0])));
                }

                // Value 0 marks "Not Applicable" ahead of the real ledgers from
                // VW_PurchaseTaxLedger, so a product can carry no purchase tax ledger.
                cmbPTaxLedger.Items.Add(new MyItem("Not Applicable", 0));
                cmd = "SELECT iLedgerID, vLedgerName FROM VW_PurchaseTaxLedger ORDER BY vLedgerName";
                using (DBH dbh = new DBH(true))
                {
                    dt = dbh.GetInitedDataTableObject(cmd, true);
                }

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    cmbPTaxLedger.Items.Add(new MyItem(dt.Rows[i][1].ToString(), Convert.ToInt64(dt.Rows[i][0])));
                }

                // Same scheme as the purchase ledger: "Not Applicable" (0) first, then ledgers
                // from VW_SaleTaxLedger in name order.
                cmbSTaxLedger.Items.Add(new MyItem("Not Applicable", 0));
                cmd = "SELECT iLedgerID, vLedgerName FROM VW_SaleTaxLedger ORDER BY vLedgerName";
                using (DBH dbh = new DBH(true))
                {
                    dt = dbh.GetInitedDataTableObject(cmd, true);
                }

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    cmbSTaxLedger.Items.Add(new MyItem(dt.Rows[i][1].ToString(), Convert.ToInt64(dt.Rows[i][0])));
                }

                return true;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
        }

        /// <summary>
        /// Initializes the dynamic field for new.
        /// </summary>
        /// <param name="iTempleteID">The i templete ID.</param>
        /// <returns></returns>
        private bool InitDynamicFieldForNew(long iTempleteID)
        {
            // Builds the field list of a template for a product with no saved values, so each
            // field starts at its vFieldDefaultValue.
            StringBuilder sbcmd = new StringBuilder();
            sbcmd.AppendLine("SELECT tf.iFieldID, ");
            sbcmd.AppendLine("       tf.vFieldLableText, ");
            sbcmd.AppendLine("       dt.vDataTypeName, ");
            sbcmd.AppendLine("       tf.vFieldDefaultValue, ");
            sbcmd.AppendLine("       tf.iFieldDataLength, ");
            sbcmd.AppendLine("       tf.vListValues, ");
            sbcmd.AppendLine("       tf.iFieldDataDecimalPlace ");
            sbcmd.AppendLine("FROM   TempleteField AS tf INNER JOIN ");
            sbcmd.AppendLine("       TempleteDataType AS dt ON tf.iDataTypeID = dt.iDataTypeID ");
            sbcmd.AppendFormat("WHERE  (tf.iTempleteID = {0}) ", iTempleteID);

            string sql = sbcmd.ToString();
            try
            {
                DataTable dt;
                using (DBH dbh = new DBH(true))
                {
                    dt = dbh.GetInitedDataTableObject(sql);
                }

                if (dt != null && dt.Rows.Count > 0)
                {
                    // One FormFieldTemplate is built per TempleteField row, in the order the rows
                    // come back. No ORDER BY is given, so field order is whatever the server
                    // returns.
                    FormFieldTemplate[] fieldTemplates = new FormFieldTemplate[dt.Rows.Count];
                    for (int i = 0; i < fieldTemplates.Length; i++)
                    {
                        fieldTemplates[i] = new FormFieldTemplate();
                        fieldTemplates[i].FieldLabelText = dt.Rows[i]["vFieldLableText"].ToString().Trim();
                        fieldTemplates[i].FieldLabelTagObject = dt.Rows[i]["iFieldID"];
                        // The sql variable is reused here as scratch space for the data type name.
                        sql = dt.Rows[i]["vDataTypeName"].ToString().Trim();
                        // A blank data type name falls back to Text. Any other name must match a
                        // FieldDataType member exactly, or Enum.Parse throws and the catch block
                        // returns false.
                        sql = sql.Length == 0 ? FormFieldTemplate.FieldDataType.Text.ToString() : sql;
                        fieldTemplates[i].DataType = (FormFieldTemplate.FieldDataType)Enum.Parse(typeof(FormFieldTemplate.FieldDataType), sql);
                        fieldTemplates[i].FieldDataDefaultValue = dt.Rows[i]["vFieldDefaultValue"].ToString().Trim();
                        fieldTemplates[i].FieldHashSeparatedListValues = dt.Rows[i]["vListValues"].ToString().Trim();
                        // Convert.ToUInt32 throws on a DBNull or negative length or decimal place,
                        // which also ends in the catch block with no grid built.
                        fieldTemplates[i].FieldDataLength = Convert.ToUInt32(dt.Rows[i]["iFieldDataLength"]);
                        fieldTemplates[i].FieldDataDecimalPlace = Convert.ToUInt32(dt.Rows[i]["iFieldDataDecimalPlace"]);
                    }

                    // The grid is built only when at least one field exists. With no rows the
                    // method returns false and leaves dgvfiAdditionalData as it was.
                    dgvfiAdditionalData.CreateTwoColumnForm(fieldTemplates, 80, 100);
                    dt.Dispose();
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
        }

        /// <summary>
        /// Initializes the dynamic field for existing.
        /// </summary>
        /// <param name="iTemplateID">The i template ID.</param>
        /// <param name="iItemCode">The i item code.</param>
        /// <returns></returns>
        private bool InitDynamicFieldForExisting(long iTemplateID, long iItemCode)
        {
            try
            {
                // T1 holds the values saved for this item and T2 every field of the template. The
                // right outer join keeps each template field even when the item has no saved
                // value, and ISNULL then supplies the field's default. Example: a template with
                // fields A and B, where only A has a stored value, gives A's stored value and B's
                // default.
                string sql = "SELECT T2.*, ISNULL(T1.vFieldValue, T2.vFieldDefaultValue) AS vFieldValue " +
                "FROM (" +
                "   SELECT td.iFieldID, td.vFieldValue" +
                "   FROM ItemsTempleteData td WHERE td.iItemCode = @iItemCode " +
                ") T1 " +
                "RIGHT OUTER JOIN (" +
                "  SELECT tf.iFieldID, " +
                "        tf.vFieldLableText, " +
                "        dt.vDataTypeName, " +
                "        tf.iFieldDataLength, " +
                "        tf.vListValues, " +
                "        tf.iFieldDataDecimalPlace, " +
                "        tf.vFieldDefaultValue " +
                " FROM   TempleteField AS tf INNER JOIN " +
                "        TempleteDataType AS dt ON tf.iDataTypeID = dt.iDataTypeID " +
                " WHERE  tf.iTempleteID = @iTempleteID " +
                ")T2 " +
                "ON T1.iFieldID = T2.iFieldID";

                // Unlike the new-item query, this one passes the IDs as BigInt parameters on the
                // command rather than formatting them into the SQL text.
                SqlCommand cmd = new SqlCommand();

                cmd.CommandText = sql;
                cmd.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = iItemCode;
                cmd.Parameters.Add("@iTempleteID", SqlDbType.BigInt).Value = iTemplateID;

                DataTable dt;
                using (DBH dbh = new DBH(true))
                {
                    dt = dbh.GetInitedDataTableObject(cmd, true);
                }
              
                if (dt != null && dt.Rows.Count > 0)
                {
                    FormFieldTemplate[] fieldTemplates = new FormFieldTemplate[dt.Rows.Count];
                    for (int i = 0; i < fieldTemplates.Length; i++)
                    {
                        fieldTemplates[i] = new FormFieldTemplate();
                        fieldTemplates[i].FieldLabelText = dt.Rows[i]["vFieldLableText"].ToString().Trim();
                        fieldTemplates[i].FieldLabelTagObject = dt.Rows[i]["iFieldID"];
                        sql = dt.Rows[i]["vDataTypeName"].ToString().Trim();
                        sql = sql.Length == 0 ? FormFieldTemplate.FieldDataType.Text.ToString() : sql;
                        fieldTemplates[i].DataType = (FormFieldTemplate.FieldDataType)Enum.Parse(typeof(FormFieldTemplate.FieldDataType), sql);
                        // vFieldValue here is the computed column (stored value or default), and
                        // it becomes the control's initial value through FieldDataDefaultValue.
                        sql = dt.Rows[i]["vFieldValue"].ToString().Trim();
                        fieldTemplates[i].FieldDataDefaultValue = sql;
                        fieldTemplates[i].FieldHashSeparatedListValues = dt.Rows[i]["vListValues"].ToString().Trim();

                        // For list fields the saved value may no longer be among the template's
                        // options. FieldListValues is read only after FieldHashSeparatedListValues
                        // has been set above.
                        if (fieldTemplates[i].DataType == FormFieldTemplate.FieldDataType.List)
                        {
                            string[] val = fieldTemplates[i].FieldListValues;
                            int index = MyCore.GetIndexOf(sql, val);
                            if (index < 0)
                            {
                                // When the saved value isn't found (index below 0), it is put in
                                // front of the '#'-separated options so the existing value can
                                // still be shown. Example: options "S#M#L" and saved "XL" become
                                // "XL#S#M#L".
                                sql = sql + "#" + dt.Rows[i]["vListValues"].ToString().Trim();
                                fieldTemplates[i].FieldHashSeparatedListValues = sql;
                            }
                        }

                        // As in the new-item path, a DBNull or negative length or decimal place
                        // throws here and the method returns false.
                        fieldTemplates[i].FieldDataLength = Convert.ToUInt32(dt.Rows[i]["iFieldDataLength"]);
                        fieldTemplates[i].FieldDataDecimalPlace = Convert.ToUInt32(dt.Rows[i]["iFieldDataDecimalPlace"]);
                    }

                    // The widths 80 and 100 are passed the same way as in InitDynamicFieldForNew,
                    // so both paths produce the same grid layout.
                    dgvfiAdditionalData.CreateTwoColumnForm(fieldTemplates, 80, 100);

                    
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
        }

        /// <summary>
        /// Initializes the unit list.
        /// </summary>
        /// <returns></returns>
        private bool InitUnitList()
        {
            string sql = null;
            SqlDataReader dr = null;
            // The wait cursor is set before the query and restored in the finally block, so it
            // resets on success, failure and early return alike.
            Cursor.Current = Cursors.WaitCursor;
            
            sql = @"SELECT u.vUnitName, u.iUnitCode FROM Units u ORDER BY u.vUnitName ASC;";

            try
            {
                using (DBH dbh = new DBH(true))
                {
                    // Here a data reader on the DBH connection is used instead of
                    // GetInitedDataTableObject. The reader must be consumed and closed while the
                    // DBH is still inside its using block.
                    SqlCommand cmd = new SqlCommand(sql, dbh.GetConnection());

                    dr = cmd.ExecuteReader();

                    // Both unit combos are always cleared, even when the secondary unit field is
                    // off, so the secondary combo stays empty in that case.
                    cmbPrimaryUnit.Items.Clear();
                    cmbSecondaryUnit.Items.Clear();

                    while (dr.Read())
                    {
                        // dr.GetString(0) and dr.GetInt64(1) require vUnitName to be a non-null
                        // string and iUnitCode a bigint. A NULL name or a different column type
                        // throws and returns false.
                        MyItem m = new MyItem(dr.GetString(0), dr.GetInt64(1));
                        cmbPrimaryUnit.Items.Add(m);
                        if (_bolFieldPresentSecondUnit)
                        {
                            // The same MyItem instance is added to both combos, so they share item
                            // objects.
                            cmbSecondaryUnit.Items.Add(m);
                        }
                    }

                    // The reader is closed before the using block disposes the DBH.
                    dr.Close();

                    return true;
                }
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Initializes the type list.
        /// </summary>
        /// <returns></returns>
        private bool InitTypeList()
        {
            // Types are not kept in their own table. The combo is filled from values already typed
            // into existing products.
            if (this._bolFieldPresentProductType == false)
            {
                return true;
            }

            try
            {
                cmbProductType.Items.Clear();

                StringBuilder sb = new StringBuilder();
                // DISTINCT with TOP 100 caps the suggestions at the first 100 distinct non-empty
                // tags in alphabetical order. Tags beyond that are not offered.
                sb.AppendLine("SELECT DISTINCT TOP 100 vTag");
                sb.AppendLine("FROM Items");
                sb.AppendLine("WHERE vTag IS NOT NULL");
                sb.AppendLine("  AND LEN(vTag) > 0");
                sb.AppendLine("ORDER BY vTag");

                string sql = sb.ToString();

                DataTable dt;
                using (DBH dbh = new DBH(true))
                {
                    dt = dbh.GetInitedDataTableObject(sql, true);
                }

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // The raw cell values are added as items, not MyItem wrappers, so the combo
                    // items carry no ID, only the text.
                    cmbProductType.Items.Add(dt.Rows[i][0]);
                }

                return true;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
        }

        /// <summary>
        /// Initializes the size list.
        /// </summary>
        /// <returns></returns>
        private bool InitSizeList()
        {
            // The list is skipped when product size is bound to the category. In that case this
            // method leaves cmbProductSize untouched.
            if (_bolFieldPresentProductSize == false || _bolBoundRelationProductSizeWithCategory == true)
            {
                return true;
            }

            try
            {
                cmbProductSize.Items.Clear();

                StringBuilder sb = new StringBuilder();
                sb.AppendLine("SELECT TOP 100");
                sb.AppendLine(" vItemSize");
                sb.AppendLine("FROM ");
                sb.AppendLine("(");
                sb.AppendLine("  SELECT DISTINCT vItemSize");
                // LEN(vItemSize) > 0 also drops NULL sizes, because LEN of NULL is NULL and the
                // comparison is not true.
                sb.AppendLine("  FROM Items WHERE LEN(vItemSize)> 0 ");
                sb.AppendLine(") T");
                sb.AppendLine("ORDER BY ");
                // Numeric sizes are left-padded with zeros to 20 characters so that string order
                // matches numeric order. Example: "5" becomes 19 zeros plus "5" and "12" becomes
                // 18 zeros plus "12", so 5 sorts before 12 instead of after it. Non-numeric sizes
                // sort by their plain text.
                sb.AppendLine("CASE ISNUMERIC(vItemSize)");
                sb.AppendLine("WHEN 1");
                // For a numeric size longer than 20 characters REPLICATE gets a negative count and
                // yields NULL, so its sort key is NULL and it sorts first.
                sb.AppendLine(" THEN REPLICATE('0', 20 - LEN(vItemSize)) + vItemSize");
                sb.AppendLine("ELSE vItemSize");
                sb.AppendLine("END");

                // TOP 100 applies after this ordering, so the combo gets the first 100 sizes in
                // padded numeric-then-text order.
                string sql = sb.ToString();

                DataTable dt;
                using (DBH dbh = new DBH(true))
                {
                    dt = dbh.GetInitedDataTableObject(sql, true);
                }

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // As with types, sizes are added as plain values with no ID attached.
                    cmbProductSize.Items.Add(dt.Rows[i][0]);
                }

                return true;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
        }

        /// <summary>
        /// Initializes the note list.
        /// </summary>
        /// <returns></returns>
        private bool InitNoteList()
        {
            // Notes follow the same rule as sizes: skipped when the note field is off or notes are
            // bound to the category.
            if (this._bolFieldPresentProductNote == false || _bolBoundRelationProductNoteWithCategory == true)
            {
                return true;
            }

            try
            {
                cmbProductNote.Items.Clear();

                StringBuilder sb = new StringBuilder();
                // Only the first 100 distinct non-empty notes in alphabetical order are offered.
                // The IS NOT NULL and LEN tests remove NULLs and blank entries.
                sb.AppendLine("SELECT DISTINCT TOP 100 vNote");
                sb.AppendLine("FROM Items");
                sb.AppendLine("WHERE vNote IS NOT NULL");
                sb.AppendLine("  AND LEN(vNote) > 0");
                sb.AppendLine("ORDER BY vNote");

                string sql = sb.ToString();

                DataTable dt;
                using (DBH dbh = new DBH(true))
                {
                    dt = dbh.GetInitedDataTableObject(sql, true);
                }

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Notes are added as plain cell values, so the combo's items are the note text
                    // itself.
                    cmbProductNote.Items.Add(dt.Rows[i][0]);
                }

                return true;
            }
            catch (Exception ex)
            {
                Msg.ShowError(ex.Message);
                StringBuilder sb = new StringBuilder(ex.Message);
                if (ex.InnerException != null)
                {
                    sb.AppendLine();
                    sb.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
        }
    }
}
