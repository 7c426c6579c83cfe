/*
 * Fills the configuration dialog's combo boxes from the database and moves values between its
 * controls and the company settings. Two loaders read UTF-16 text blobs from BigSettings into form
 * fields, and one writer saves the order terms text back through the SaveBigSetting procedure in
 * the same encoding. Paired helpers map enum values to and from FieldAlise combo items by
 * comparing the enum name with FieldValue. Each Init method clears its combos before refilling
 * them. Some catch errors, show and log them and return false, while others let exceptions reach
 * the caller.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using static WELMERIO.Core.Util.StructUtil;
using WELMERIO.Data.Structure;

namespace WELMERIO.Forms
{
    public partial class ConfigurationDialog : FormExtended
    {
        #region private void UpdateProductFieldSkip()
        /// <summary>
        /// Copies the check state of each product field out of the FieldData kept in the link's Tag
        /// into CachedCompanySetting.Default. The Tag must be set by the field selection step
        /// before this runs.
        /// </summary>
        private void UpdateProductFieldSkip()
        {
            // get the tag
            FieldSelectionDialog.FieldData dataSelection = lnkSetSkipInputField.Tag as FieldSelectionDialog.FieldData;
            // The "as" cast yields null both when no Tag is set and when it holds another type, so
            // in either case every setting keeps its previous value.
            if (dataSelection == null)
            {
                return;
            }

            // update
            CachedCompanySetting.Default.ProductSkipNameField = dataSelection.GetCheck1ValueByID(ProductSkipFieldIndexProvider.ProductSkipNameField);
            // Each setting is looked up by its ProductSkipFieldIndexProvider ID, so a new skip
            // field needs both an ID there and a matching assignment here.
            CachedCompanySetting.Default.ProductSkipAliasField = dataSelection.GetCheck1ValueByID(ProductSkipFieldIndexProvider.ProductSkipAliasField);
            CachedCompanySetting.Default.ProductSkipCodeField = dataSelection.GetCheck1ValueByID(ProductSkipFieldIndexProvider.ProductSkipCodeField);
            CachedCompanySetting.Default.ProductSkipGroupField = dataSelection.GetCheck1ValueByID(ProductSkipFieldIndexProvider.ProductSkipGroupField);
            CachedCompanySetting.Default.ProductSkipCategoryField = dataSelection.GetCheck1ValueByID(ProductSkipFieldIndexProvider.ProductSkipCategoryField);
            CachedCompanySetting.Default.ProductSkipTypeField = dataSelection.GetCheck1ValueByID(ProductSkipFieldIndexProvider.ProductSkipTypeField);
            CachedCompanySetting.Default.ProductSkipUnit1Field = dataSelection.GetCheck1ValueByID(ProductSkipFieldIndexProvider.ProductSkipUnit1Field);
            CachedCompanySetting.Default.ProductSkipUnit2Field = dataSelection.GetCheck1ValueByID(ProductSkipFieldIndexProvider.ProductSkipUnit2Field);
            CachedCompanySetting.Default.ProductSkipSizeField = dataSelection.GetCheck1ValueByID(ProductSkipFieldIndexProvider.ProductSkipSizeField);
            CachedCompanySetting.Default.ProductSkipBarcodeField = dataSelection.GetCheck1ValueByID(ProductSkipFieldIndexProvider.ProductSkipBarcodeField);
            CachedCompanySetting.Default.ProductSkipNoteField = dataSelection.GetCheck1ValueByID(ProductSkipFieldIndexProvider.ProductSkipNoteField);
            CachedCompanySetting.Default.ProductSkipPurcRateField = dataSelection.GetCheck1ValueByID(ProductSkipFieldIndexProvider.ProductSkipPurcRateField);
            CachedCompanySetting.Default.ProductSkipPurcUnitField = dataSelection.GetCheck1ValueByID(ProductSkipFieldIndexProvider.ProductSkipPurcUnitField);
            CachedCompanySetting.Default.ProductSkipPurcQtyField = dataSelection.GetCheck1ValueByID(ProductSkipFieldIndexProvider.ProductSkipPurcQtyField);
            CachedCompanySetting.Default.ProductSkipPurcCashDiscField = dataSelection.GetCheck1ValueByID(ProductSkipFieldIndexProvider.ProductSkipPurcCashDiscField);
            CachedCompanySetting.Default.ProductSkipSaleRateField = dataSelection.GetCheck1ValueByID(ProductSkipFieldIndexProvider.ProductSkipSaleRateField);
            CachedCompanySetting.Default.ProductSkipMRPField = dataSelection.GetCheck1ValueByID(ProductSkipFieldIndexProvider.ProductSkipMRPField);
            CachedCompanySetting.Default.ProductSkipSaleUnitField = dataSelection.GetCheck1ValueByID(ProductSkipFieldIndexProvider.ProductSkipSaleUnitField);
            CachedCompanySetting.Default.ProductSkipSaleQtyField = dataSelection.GetCheck1ValueByID(ProductSkipFieldIndexProvider.ProductSkipSaleQtyField);
            CachedCompanySetting.Default.ProductSkipSaleCashDiscField = dataSelection.GetCheck1ValueByID(ProductSkipFieldIndexProvider.ProductSkipSaleCashDiscField);
        }
        #endregion

        #region private void LoadSelectedTemplateList()
        /// <summary>
        /// Loads the stored sale template list text into _sBillTemplateParagraphs from the
        /// SALE_CRYSTAL_TEMPLATE_LIST row of BigSettings.
        /// </summary>
        private void LoadSelectedTemplateList()
        {
            try
            {
                SqlCommand cmd = new SqlCommand("SELECT vbValue FROM BigSettings WHERE vKey = N'SALE_CRYSTAL_TEMPLATE_LIST'", _dbh.GetConnection());
                // ExecuteScalar returns the first column of the first row, or null when no row has
                // this key.
                object data = cmd.ExecuteScalar();
                // The field is reset only after the query succeeds, so a failed query keeps the
                // old text, while a missing row leaves an empty string.
                _sBillTemplateParagraphs = "";
                if (data != null)
                {
                    byte[] value = (byte[])data;
                    // Decoded as UTF-16 little-endian, which must match the encoding used when the
                    // blob was written, as UpdateOrderTermCondition does for its own key.
                    _sBillTemplateParagraphs = System.Text.Encoding.Unicode.GetString(value);
                }
            }
            catch (Exception ex)
            {
                // The dialog shows only the outer message because it is displayed before the inner
                // exception's message is appended. The log gets both.
                System.Text.StringBuilder strError = new System.Text.StringBuilder(ex.Message);
                Msg.ShowError(strError.ToString());
                if (ex.InnerException != null)
                {
                    strError.AppendLine();
                    strError.AppendLine(ex.InnerException.Message);
                }
                // The current method and class names are read through reflection so the log entry
                // names where the failure happened.
                Program.LogEvent(strError.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        #endregion

        #region private void LoadAddOnReportList()
        /// <summary>
        /// Same pattern as LoadSelectedTemplateList, but reads the ADDON_REPORT_LIST blob into
        /// _sAddOnReportParagraphs.
        /// </summary>
        private void LoadAddOnReportList()
        {
            try
            {
                SqlCommand cmd = new SqlCommand("SELECT vbValue FROM BigSettings WHERE vKey = N'ADDON_REPORT_LIST'", _dbh.GetConnection());
                object data = cmd.ExecuteScalar();
                // Reset after a successful query, so a missing row gives empty text and a failed
                // query keeps the old value.
                _sAddOnReportParagraphs = "";
                if (data != null)
                {
                    byte[] value = (byte[])data;
                    _sAddOnReportParagraphs = System.Text.Encoding.Unicode.GetString(value);
                }
            }
            catch (Exception ex)
            {
                // Only ex.Message reaches the user. The inner message is added afterwards for the
                // log only.
                System.Text.StringBuilder strError = new System.Text.StringBuilder(ex.Message);
                Msg.ShowError(strError.ToString());
                if (ex.InnerException != null)
                {
                    strError.AppendLine();
                    strError.AppendLine(ex.InnerException.Message);
                }
                Program.LogEvent(strError.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
            }
        }
        #endregion

        #region private void UpdateOrderTermCondition()
        /// <summary>
        /// Saves _sOrderTermCondition under the ORDER_TERMS_CONDITIONS key through the
        /// SaveBigSetting stored procedure. It has no try/catch, so connection or procedure errors
        /// propagate to the caller.
        /// </summary>
        private void UpdateOrderTermCondition()
        {
            SqlCommand cmd = new SqlCommand("SaveBigSetting", _dbh.GetConnection());
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.Parameters.Add("@i_vSettingKey", System.Data.SqlDbType.NVarChar, 255).Value = "ORDER_TERMS_CONDITIONS";
            cmd.Parameters.Add("@i_vDescription", System.Data.SqlDbType.NVarChar, 255).Value = "Order Terms & Conditions";

            // Encoded as UTF-16, the same encoding the loaders decode with. Encoding.GetBytes
            // throws on a null string, so _sOrderTermCondition must be set before this runs.
            byte[] value = System.Text.Encoding.Unicode.GetBytes(_sOrderTermCondition);
            // AddWithValue infers VarBinary from the byte array, with its size taken from the
            // array length.
            cmd.Parameters.AddWithValue("@i_vbSettingValue", value);

            cmd.ExecuteNonQuery();
        }
        #endregion

        #region Helper

        #region private void SelectLedgerDisplayMode(ComboBox cmbDocLedgerBalance, LedgerBalanceDisplayMode ledgerBalanceDisplayMode)
        /// <summary>
        /// Selects the item whose FieldValue equals the enum's name, for example Display matching
        /// an item with FieldValue "Display", and stops at the first match. Every item must be a
        /// FieldAlise or the cast throws.
        /// </summary>
        private void SelectLedgerDisplayMode(ComboBox cmbDocLedgerBalance, LedgerBalanceDisplayMode ledgerBalanceDisplayMode)
        {
            for (int i = 0; i < cmbDocLedgerBalance.Items.Count; i++)
            {
                FieldAlise alias = (FieldAlise)cmbDocLedgerBalance.Items[i];
                if (alias.FieldValue == ledgerBalanceDisplayMode.ToString())
                {
                    cmbDocLedgerBalance.SelectedIndex = i;
                    return;
                }
            }
            // With no match it falls back to the first item, which requires the combo to hold at
            // least one item, otherwise setting index 0 throws.
            cmbDocLedgerBalance.SelectedIndex = 0;
        }
        #endregion

        #region private LedgerBalanceDisplayMode GetSelectedLedgerDisplayMode(ComboBox cmbDocLedgerBalance)
        /// <summary>
        /// Reverse of SelectLedgerDisplayMode: turns the selected item's FieldValue back into the
        /// enum.
        /// </summary>
        private LedgerBalanceDisplayMode GetSelectedLedgerDisplayMode(ComboBox cmbDocLedgerBalance)
        {
            if (cmbDocLedgerBalance.SelectedIndex < 0)
            {
                // With no selection it returns Display rather than parsing.
                return LedgerBalanceDisplayMode.Display;
            }
            FieldAlise alias = (FieldAlise)cmbDocLedgerBalance.SelectedItem;
            // Enum.Parse is case-sensitive here, so FieldValue must spell an enum member exactly
            // (or be a numeric string), otherwise it throws ArgumentException.
            LedgerBalanceDisplayMode selectedDisplayMode = (LedgerBalanceDisplayMode)Enum.Parse(typeof(LedgerBalanceDisplayMode), alias.FieldValue);
            return selectedDisplayMode;
        }
        #endregion

        #region private void SelectDocumentType(ComboBox cmbDocDestination, DocumentType documentType)
        /// <summary>
        /// Same lookup as SelectLedgerDisplayMode, for DocumentType: the first item whose
        /// FieldValue equals the enum name is selected, else index 0.
        /// </summary>
        private void SelectDocumentType(ComboBox cmbDocDestination, DocumentType documentType)
        {
            for (int i = 0; i < cmbDocDestination.Items.Count; i++)
            {
                FieldAlise alias = (FieldAlise)cmbDocDestination.Items[i];
                if (alias.FieldValue == documentType.ToString())
                {
                    cmbDocDestination.SelectedIndex = i;
                    return;
                }
            }
            cmbDocDestination.SelectedIndex = 0;
        }
        #endregion

        #region private DocumentType GetSelectedDocumentType(ComboBox cmbDocSource)
        /// <summary>
        /// Unlike the ledger version, there is no check for an empty selection, so callers must
        /// ensure an item is selected before calling.
        /// </summary>
        private DocumentType GetSelectedDocumentType(ComboBox cmbDocSource)
        {
            FieldAlise alias = (FieldAlise)cmbDocSource.SelectedItem;
            // FieldValue must be a DocumentType member name or Enum.Parse throws.
            DocumentType selectedDocType = (DocumentType)Enum.Parse(typeof(DocumentType), alias.FieldValue);
            return selectedDocType;
        }
        #endregion

        #region private bool InitCountryList()
        /// <summary>
        /// Refills cmbCountry with one MyItem per Country row, with name as text and ID as value,
        /// sorted by name. Returns false after reporting any error.
        /// </summary>
        private bool InitCountryList()
        {
            string sSQL = null;
            SqlDataReader dr = null;

            sSQL = "SELECT vCountryName, iCountryID FROM Country ORDER BY vCountryName;";
            try
            {
                // Cleared before the query, so a failure leaves the list empty or only partly
                // filled.
                cmbCountry.Items.Clear();
                SqlCommand cmd = new SqlCommand(sSQL, _dbh.GetConnection());
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // GetInt64 requires iCountryID to be a bigint column, otherwise it throws
                    // InvalidCastException, which lands in the catch below.
                    MyItem item = new MyItem(dr.GetString(0), dr.GetInt64(1));
                    cmbCountry.Items.Add(item);
                }
                dr.Close();
                return true;
            }
            catch (Exception e)
            {
                // Shows the outer message, then builds the log text with the inner message
                // appended when there is one.
                Msg.ShowError(e.Message); System.Text.StringBuilder strError = new System.Text.StringBuilder(e.Message);
                if (e.InnerException != null)
                {
                    strError.AppendLine();
                    strError.AppendLine(e.InnerException.Message);
                }
                Program.LogEvent(strError.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
        }
        #endregion

        #region private bool InitStateList()
        /// <summary>
        /// Refills cmbProvince. It has no try/catch, so it either returns true or throws to the
        /// caller.
        /// </summary>
        private bool InitStateList()
        {
            cmbProvince.Items.Clear();
            // The fixed first entry has ID 0, so index 0 stands for no province.
            MyItem Item = new MyItem("Not Applicable", 0);
            cmbProvince.Items.Add(Item);

            string sSQL = "SELECT iProvinceID, vProvinceName, vGovtID FROM Province ORDER BY vProvinceName";
            System.Data.DataTable dt = _dbh.GetInitedDataTableObject(sSQL, true);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Columns are read by position, so the order must match the SELECT list: 0 is the
                // ID, 1 is the name, 2 is the government ID.
                Item = new MyItem(dt.Rows[i][1].ToString(), Convert.ToInt64(dt.Rows[i][0]));
                // The government ID is kept in the item's dictionary under "GovtID" as the raw
                // cell value, which may be DBNull.
                Item.SetDictionaryValue("GovtID", dt.Rows[i][2]);
                cmbProvince.Items.Add(Item);
            }
            dt.Dispose();
            return true;
        }
        #endregion

        #region private bool InitProductBarCodeParam()
        /// <summary>
        /// init data field source mapping
        /// </summary>
        /// <returns></returns>
        private bool InitProductBarCodeParam()
        {
            // clear the field
            cmbDataField1.Items.Clear();
            // All six barcode data field combos are emptied so that repeated calls do not
            // duplicate entries.
            cmbDataField2.Items.Clear();
            cmbDataField3.Items.Clear();
            cmbDataField4.Items.Clear();
            cmbDataField5.Items.Clear();
            cmbDataField6.Items.Clear();

            // Ten fixed choices come first. Index 0 has an empty FieldValue meaning "Not in Use",
            // and the others are @-prefixed placeholders for company details.
            FieldAlise[] baseFiledArray = new FieldAlise[10];
            baseFiledArray[0] = new FieldAlise("", "Not in Use");
            baseFiledArray[1] = new FieldAlise("@COMPANY_NAME", "@Company Name");
            baseFiledArray[2] = new FieldAlise("@ADDRESS_LINE_1", "@Address Line 1");
            baseFiledArray[3] = new FieldAlise("@ADDRESS_LINE_2", "@Address Line 2");
            baseFiledArray[4] = new FieldAlise("@CURRENT_FINANCIAL_YEAR", "@Financial Year");
            baseFiledArray[5] = new FieldAlise("@PHONE_NO", "@Phone No");
            baseFiledArray[6] = new FieldAlise("@FAX_NO", "@FAX No");
            baseFiledArray[7] = new FieldAlise("@EMAIL", "@Email");
            baseFiledArray[8] = new FieldAlise("@WEB_SITE", "@Web Site");
            baseFiledArray[9] = new FieldAlise("@VAT_NO", "@VAT Number");

            // The same FieldAlise instances are added to all six combos, so every combo lists the
            // same items in the same order.
            for (int i = 0; i < baseFiledArray.Length; i++)
            {
                cmbDataField1.Items.Add(baseFiledArray[i]);
                cmbDataField2.Items.Add(baseFiledArray[i]);
                cmbDataField3.Items.Add(baseFiledArray[i]);
                cmbDataField4.Items.Add(baseFiledArray[i]);
                cmbDataField5.Items.Add(baseFiledArray[i]);
                cmbDataField6.Items.Add(baseFiledArray[i]);
            }

            // TOP (0) returns no rows, only the schema, which gives every Items column plus the
            // joined unit and group name columns.
            string sSQL = "SELECT TOP (0) Items.*, Units.vUnitName, PGroup.vPGroupName, SGroup.vSGroupName FROM Items INNER JOIN Units ON Items.iPUnitCode = Units.iUnitCode LEFT OUTER JOIN SGroup ON Items.iSGroupCode = SGroup.iSGroupCode LEFT OUTER JOIN PGroup ON Items.iPGroupCode = PGroup.iPGroupCode";
            System.Data.DataTable dt = _dbh.GetInitedDataTableObject(sSQL, true);
            foreach (System.Data.DataColumn column in dt.Columns)
            {
                // sSQL is reused here to hold the display name derived from the column caption.
                sSQL = WELMERIO.Shared.SQLClient.DBH.GetUserFriendlyDBColName(column.Caption);
                // The raw column name is stored as FieldValue and the friendly name as the visible
                // text.
                FieldAlise fieldAlise = new FieldAlise(column.Caption, sSQL);
                cmbDataField1.Items.Add(fieldAlise);
                cmbDataField2.Items.Add(fieldAlise);
                cmbDataField3.Items.Add(fieldAlise);
                cmbDataField4.Items.Add(fieldAlise);
                cmbDataField5.Items.Add(fieldAlise);
                cmbDataField6.Items.Add(fieldAlise);
            }
            // Always returns true. Errors from the schema query propagate to the caller.
            return true;
        }
        #endregion

        #region private bool InitDocumentTemplateList()
        /// <summary>
        /// Gives all six purchase and sale template combos the same list, with "None" (ID 0) first,
        /// and selects it in each.
        /// </summary>
        private bool InitDocumentTemplateList()
        {
            string sSQL = "SELECT iTempleteID, vTempleteName FROM TempleteMap ORDER BY vTempleteName";
            try
            {
                cmbPurchaseTemplate.Items.Clear();
                cmbPurchaseOrderTemplate.Items.Clear();
                cmbPurchaseReturnTemplate.Items.Clear();
                cmbSaleTemplate.Items.Clear();
                cmbSaleOrderTemplate.Items.Clear();
                cmbSaleReturnTemplate.Items.Clear();
                // A single "None" item is shared across all six combos, as is each template item
                // added below.
                MyItem item = new MyItem("None", 0);
                cmbPurchaseTemplate.Items.Add(item);
                cmbPurchaseOrderTemplate.Items.Add(item);
                cmbPurchaseReturnTemplate.Items.Add(item);
                cmbSaleTemplate.Items.Add(item);
                cmbSaleOrderTemplate.Items.Add(item);
                cmbSaleReturnTemplate.Items.Add(item);

                System.Data.DataTable dt = _dbh.GetInitedDataTableObject(sSQL, true);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // Columns are read by name, so this works regardless of their order in the
                    // SELECT.
                    item = new MyItem(dt.Rows[i]["vTempleteName"].ToString(), Convert.ToInt64(dt.Rows[i]["iTempleteID"]));
                    cmbPurchaseTemplate.Items.Add(item);
                    cmbPurchaseOrderTemplate.Items.Add(item);
                    cmbPurchaseReturnTemplate.Items.Add(item);
                    cmbSaleTemplate.Items.Add(item);
                    cmbSaleOrderTemplate.Items.Add(item);
                    cmbSaleReturnTemplate.Items.Add(item);
                }
                // Index 0 is always the "None" entry, so each combo starts with no template
                // chosen. Callers can change the selection after this returns.
                cmbPurchaseTemplate.SelectedIndex = 0;
                cmbPurchaseOrderTemplate.SelectedIndex = 0;
                cmbPurchaseReturnTemplate.SelectedIndex = 0;
                cmbSaleTemplate.SelectedIndex = 0;
                cmbSaleOrderTemplate.SelectedIndex = 0;
                cmbSaleReturnTemplate.SelectedIndex = 0;
                return true;
            }
            catch (Exception e)
            {
                // Reports only the outer message to the user, then logs it with any inner message
                // and returns false.
                Msg.ShowError(e.Message); 
                System.Text.StringBuilder strError = new System.Text.StringBuilder(e.Message);
                if (e.InnerException != null)
                {
                    strError.AppendLine();
                    strError.AppendLine(e.InnerException.Message);
                }
                Program.LogEvent(strError.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
        }
        #endregion

        #region private void InitSetDefaultLedgersFromDB()
        /// <summary>
        /// Shows the names of the default purchase, sale and round-off ledgers in their controls,
        /// using the IDs held in CachedCompanySetting.Default.
        /// </summary>
        private void InitSetDefaultLedgersFromDB()
        {
            // if there is no ledger id worth loading
            if (CachedCompanySetting.Default.DefaultPurchaseLedgerID < 1
                && CachedCompanySetting.Default.DefaultSaleLedgerID < 1 &&
                CachedCompanySetting.Default.RoundOffLedgerID < 1)
            {
                // Skips the query only when all three IDs are below 1. If any one is valid, all
                // three are placed in the IN list.
                return;
            }

            // common query to load the ledger name
            System.Text.StringBuilder sbSql = new System.Text.StringBuilder();
            sbSql.AppendLine("SELECT vLedgerName, iLedgerID");
            sbSql.AppendLine("FROM GLedger");
            sbSql.AppendLine("WHERE iLedgerID IN ");
            // The IDs are written into the SQL as numbers. For example, purchase 5, sale 0 and
            // round-off 12 give IN (5, 0, 12).
            sbSql.AppendFormat("({0},  \r\n", CachedCompanySetting.Default.DefaultPurchaseLedgerID);
            sbSql.AppendFormat(" {0},  \r\n", CachedCompanySetting.Default.DefaultSaleLedgerID);
            sbSql.AppendFormat(" {0} \r\n", CachedCompanySetting.Default.RoundOffLedgerID);
            sbSql.AppendLine(");");
            string sSQL = sbSql.ToString();

            // load it
            System.Data.DataTable dt = _dbh.GetInitedDataTableObject(sSQL, true);

            // set the purchase ledger
            System.Data.DataRow[] rows = dt.Select("iLedgerID = " + CachedCompanySetting.Default.DefaultPurchaseLedgerID);
            // DataTable.Select filters the loaded rows in memory. When no ledger matches, such as
            // an ID of 0 with no row, the control is left unchanged.
            if (rows.Length > 0)
            {
                // The control's Text shows the ledger name, and LabelText keeps its ID as a
                // string.
                vcmbDefaultPurcLedger.Text = rows[0]["vLedgerName"].ToString();
                vcmbDefaultPurcLedger.LabelText = rows[0]["iLedgerID"].ToString();
            }

            // Same lookup for the default sale ledger, reusing the rows variable.
            rows = dt.Select("iLedgerID = " + CachedCompanySetting.Default.DefaultSaleLedgerID);
            if (rows.Length > 0)
            {
                vcmbDefaultSaleLedger.Text = rows[0]["vLedgerName"].ToString();
                vcmbDefaultSaleLedger.LabelText = rows[0]["iLedgerID"].ToString();
            }

            // Same lookup for the round-off ledger.
            rows = dt.Select("iLedgerID = " + CachedCompanySetting.Default.RoundOffLedgerID);
            if (rows.Length > 0)
            {
                vcmbRoundOffLedger.Text = rows[0]["vLedgerName"].ToString();
                vcmbRoundOffLedger.LabelText = rows[0]["iLedgerID"].ToString();
            }
        }
        #endregion

        #endregion
    }
}
