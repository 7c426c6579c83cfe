/*
 * Saves a new product from the form's controls as one SQL Server transaction. SaveNewProduct
 * validates, reads the controls into locals, opens a connection through DBH and inserts the Items
 * row, with SCOPE_IDENTITY returning its new key. That key then feeds the optional template-field
 * rows, the purchase and sale cash-discount rows, the opening-stock rows, the tax rows written by
 * SaveTaxMasterData and the image update. One SqlCommand bound to the transaction is reused for
 * each statement, with its text and parameters reset in between. An exception after the
 * transaction starts rolls the set back and is reported through Msg.ShowError; success commits and
 * records the new key in _iLastProcessedID.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.Util;
using WELMERIO.Core.RUtil;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.SettingProvider;
using System.Data.SqlClient;
using WELMERIO.Controls.Extended;
using WELMERIO.Shared.Encryption;
using WELMERIO.Core.DocTran;
using WELMERIO.Controls.Custom;

namespace WELMERIO.Forms
{
    public partial class ProductMasterForm : FormExtended
    {
        /// <summary>
        /// Marked DebuggerNonUserCode, so a debugger with Just My Code enabled steps over this
        /// method instead of breaking in it. Returns true only after the commit; a failed
        /// validation and every handled failure return false.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        private bool SaveNewProduct()
        {
            // One command is created here and reused for every statement in the save. Each later
            // step replaces CommandText and clears or resets Parameters before executing, so a
            // step that skipped Parameters.Clear would send the previous step's parameters along
            // with its own.
            SqlCommand cmd = new SqlCommand();
            // Declared outside the try so the catch blocks can reach it. It stays null until the
            // transaction begins and is set back to null after commit or rollback, which is how
            // the handlers tell whether a rollback is due.
            SqlTransaction sqlTran = null;
            StringBuilder sbCommandText;
            // These holders may carry DBNull.Value instead of a value, so the database receives
            // NULL for an empty or unused field.
            object objTag, objTemplateID, objHSNCode;
            string strCode;
            string strProduct, strAlias, strNumCode, strBarcode, strProductSize, strProductNote;
            double dblMaxQty, dblReorderQty, dblMinQty, dblUnitConversionFactor;
            long lngProductGroupID, lngProductCategoryID, lngUnitID, lngSecondUnitID, lngUserCode;
            // Sent as the Bit parameter @bolStockable: 1 when the stockable box is checked, 0
            // otherwise.
            byte stockable;

            // The outer try covers validation, input reading and the whole database save. Its
            // finally resets the cursor to the default on every exit path, including the early
            // false return after validation.
            try
            {
                //Validation
                if (ValidateFormInput() == false)
                {
                    // Nothing has been opened yet, so returning here needs no rollback.
                    return false;
                }

                sbCommandText = new StringBuilder();

                //Get user input for duplicate check
                strProduct = this.txtProduct.Text;
                // The Text2 of each filter combo is parsed as the group or category key. A value
                // Convert.ToInt64 cannot parse throws before any database work and ends in the
                // general catch, with no transaction to roll back.
                lngProductGroupID = System.Convert.ToInt64(this.rcmbProductGroupFilter.Text2);
                lngProductCategoryID = System.Convert.ToInt64(this.rcmbProductCategoryFilter.Text2);
                // An empty HSN box is stored as NULL rather than as an empty string.
                objHSNCode = MyCore.GetObjectIf(vcmbHSNCode.Text.Length == 0, DBNull.Value, vcmbHSNCode.Text);
                lngUnitID = ((MyItem)this.cmbPrimaryUnit.SelectedItem).MyLong;
                // When the form has no second-unit field, the secondary unit mirrors the primary
                // unit with factor 1, so a conversion between the two leaves quantities unchanged.
                if (_bolFieldPresentSecondUnit == true)
                {
                    lngSecondUnitID = ((MyItem)this.cmbSecondaryUnit.SelectedItem).MyLong;
                    dblUnitConversionFactor = System.Convert.ToDouble(this.numUnitConvFactor.Text);
                }
                else
                {
                    lngSecondUnitID = lngUnitID;
                    dblUnitConversionFactor = 1;
                }

                //Get form input into local variables for performance
                if (this.chkStockable.Checked == true)
                {
                    // Stock limits are read only for stockable products; for other products the
                    // boxes are ignored and zeros are stored.
                    stockable = 1;
                    dblMaxQty = System.Convert.ToDouble(this.numMaxQty.Text);
                    dblReorderQty = System.Convert.ToDouble(this.numReorderQty.Text);
                    dblMinQty = System.Convert.ToDouble(this.numMinQty.Text);
                }
                else
                {
                    stockable = 0;
                    dblMaxQty = 0;
                    dblReorderQty = 0;
                    dblMinQty = 0;
                }

                // Index 0 of the template combo counts as no template, so only a later entry gives
                // a template key. Otherwise DBNull.Value is used, which also skips the
                // additional-data rows further down.
                if (_bolProductAdditionalInfoEnabled == true && this.cmbProductTemplate.SelectedIndex > 0)
                {
                    objTemplateID = ((MyItem)this.cmbProductTemplate.SelectedItem).MyLong;
                }
                else
                {
                    objTemplateID = DBNull.Value;
                }

                // strCode is a scratch variable reused in turn for several unrelated texts. Here
                // it holds the trimmed product type, which becomes vTag only when that field
                // exists and is non-empty.
                strCode = this.cmbProductType.Text.Trim();
                if (_bolFieldPresentProductType == true && strCode.Length > 0)
                {
                    objTag = strCode;
                }
                else
                {
                    objTag = DBNull.Value;
                }

                // The helper is disposed at the end of the using block on every path, including
                // the return after commit and any exception thrown inside it.
                DBH dbHelper = new DBH(true);
                using (dbHelper)
                {
                    SqlConnection sqlCnn = dbHelper.GetConnection();
                    // Every statement sent through cmd from here to the commit runs in this
                    // transaction, so the product and its dependent rows are saved together or not
                    // at all.
                    sqlTran = sqlCnn.BeginTransaction();

                    cmd.Transaction = sqlTran;
                    cmd.Connection = sqlCnn;

                    //Get default product code
                    cmd.CommandText = "SELECT dbo.getNextAutoItemUserGivenCode()";
                    // The next automatic code is fetched inside the transaction even when the user
                    // typed a code, because it also seeds the default alias and the default
                    // barcode below.
                    lngUserCode = System.Convert.ToInt64(cmd.ExecuteScalar());

                    //set default value for code
                    strCode = this.numCode.Text.Trim();
                    // The typed code is used only when the code field is present and not blank;
                    // otherwise the automatic code is used.
                    if (strCode.Length == 0 || _bolFieldPresentnumCode == false)
                    {
                        strNumCode = lngUserCode.ToString();
                    }
                    else
                    {
                        strNumCode = strCode;
                    }
                    //set default value for alias
                    if (_bolFieldPresentAlias == false || this.txtAlias.Text.Length == 0)
                    {
                        strCode = lngUserCode.ToString();
                        // The alias is the product name cut by MyCore.SubString to 30 minus the
                        // code length minus one for the space, then a space and the code, all
                        // uppercased. Example: code 1234 has 4 characters, so the name is cut to
                        // 30 - 4 - 1 = 25, and a 25-character prefix gives 25 + 1 + 4 = 30
                        // characters, the size of @vItemShortName.
                        strAlias = MyCore.SubString(strProduct, 30 - strCode.Length - 1) + " " + strCode;
                        strAlias = strAlias.ToUpper();
                    }
                    else
                    {
                        strAlias = this.txtAlias.Text.Trim();
                    }

                    //set default value for barcode
                    strCode = this.txtBarcode.Text.Trim();
                    if (_bolFieldPresentBarcode == false || strCode.Length == 0)
                    {
                        // With no usable typed barcode, DocTranUtil.GetRandomBarcode builds one
                        // from the company's minimum barcode length and barcode pattern type
                        // settings plus the automatic code.
                        strBarcode = DocTranUtil.GetRandomBarcode(CachedCompanySetting.Default.MinimumBarcodeLength, CachedCompanySetting.Default.BarcodePatternType, lngUserCode);
                    }
                    else
                    {
                        strBarcode = strCode;
                    }

                    //check product size field
                    if (_bolFieldPresentProductSize == true)
                    {
                        strProductSize = this.cmbProductSize.Text;
                    }
                    else
                    {
                        // An absent size field stores the text "0", while an absent note field
                        // below stores an empty string; neither becomes NULL.
                        strProductSize = "0";
                    }

                    //check product note field
                    if (_bolFieldPresentProductNote == true)
                    {
                        strProductNote = this.cmbProductNote.Text;
                    }
                    else
                    {
                        strProductNote = "";
                    }

                    // Setting Length to 0 empties the builder so the same instance can hold each
                    // SQL text in turn.
                    sbCommandText.Length = 0;
                    sbCommandText.AppendLine("INSERT INTO Items (");
                    sbCommandText.AppendLine(" iItemUserGivenCode,");
                    sbCommandText.AppendLine(" vItemShortName,");
                    sbCommandText.AppendLine(" vItemFullName,");
                    sbCommandText.AppendLine(" vItemDescription,");
                    sbCommandText.AppendLine(" vItemSize,");
                    sbCommandText.AppendLine(" vFBDType,");
                    sbCommandText.AppendLine(" iPUnitCode,");
                    sbCommandText.AppendLine(" dItemRate,");
                    sbCommandText.AppendLine(" dItemMRP,");
                    sbCommandText.AppendLine(" iPGroupCode,");
                    sbCommandText.AppendLine(" iSGroupCode,");
                    sbCommandText.AppendLine(" vHSNCode,");
                    sbCommandText.AppendLine(" iSUnitCode,");
                    sbCommandText.AppendLine(" dUnitConvFactor,");
                    sbCommandText.AppendLine(" bolStockable,");
                    sbCommandText.AppendLine(" dMaxQty,");
                    sbCommandText.AppendLine(" dReorderLevel,");
                    sbCommandText.AppendLine(" dMinQty,");
                    sbCommandText.AppendLine(" dOpeningQty,");
                    sbCommandText.AppendLine(" dBalanceQty,");
                    sbCommandText.AppendLine(" dOpeningRate,");
                    sbCommandText.AppendLine(" iTempleteID,");
                    sbCommandText.AppendLine(" bolFormulaEnabled,");
                    sbCommandText.AppendLine(" dFormulaQty,");
                    sbCommandText.AppendLine(" vBarcode,");
                    sbCommandText.AppendLine(" vNote,");
                    sbCommandText.AppendLine(" bolBatchEnabled,");
                    sbCommandText.AppendLine(" dDefaultSaleTranQty,");
                    sbCommandText.AppendLine(" bolPurDefaultUnitPrimary,");
                    sbCommandText.AppendLine(" bolSaleDefaultUnitPrimary,");
                    sbCommandText.AppendLine(" dPurchaseRate,");
                    sbCommandText.AppendLine(" dDefaultPurchaseTranQty,");
                    sbCommandText.AppendLine(" vTag");
                    sbCommandText.AppendLine(" )");
                    sbCommandText.AppendLine("VALUES (");
                    sbCommandText.AppendLine(" @iItemUserGivenCode,");
                    sbCommandText.AppendLine(" @vItemShortName,");
                    sbCommandText.AppendLine(" @vItemFullName,");
                    sbCommandText.AppendLine(" @vItemDescription,");
                    sbCommandText.AppendLine(" @vItemSize,");
                    sbCommandText.AppendLine(" @vFBDType,");
                    sbCommandText.AppendLine(" @iPUnitCode,");
                    sbCommandText.AppendLine(" @dItemRate,");
                    sbCommandText.AppendLine(" @dItemMRP,");
                    sbCommandText.AppendLine(" @iPGroupCode,");
                    sbCommandText.AppendLine(" @iSGroupCode,");
                    sbCommandText.AppendLine(" @vHSNCode,");
                    sbCommandText.AppendLine(" @iSUnitCode,");
                    sbCommandText.AppendLine(" @dUnitConvFactor,");
                    sbCommandText.AppendLine(" @bolStockable,");
                    sbCommandText.AppendLine(" @dMaxQty,");
                    sbCommandText.AppendLine(" @dReorderLevel,");
                    sbCommandText.AppendLine(" @dMinQty,");
                    sbCommandText.AppendLine(" @dOpeningQty,");
                    sbCommandText.AppendLine(" @dBalanceQty,");
                    sbCommandText.AppendLine(" @dOpeningRate,");
                    sbCommandText.AppendLine(" @iTempleteID,");
                    sbCommandText.AppendLine(" @bolFormulaEnabled,");
                    sbCommandText.AppendLine(" @dFormulaQty,");
                    sbCommandText.AppendLine(" @vBarcode,");
                    sbCommandText.AppendLine(" @vNote,");
                    sbCommandText.AppendLine(" @bolBatchEnabled,");
                    sbCommandText.AppendLine(" @dDefaultSaleTranQty,");
                    sbCommandText.AppendLine(" @bolPurDefaultUnitPrimary,");
                    sbCommandText.AppendLine(" @bolSaleDefaultUnitPrimary,");
                    sbCommandText.AppendLine(" @dPurchaseRate,");
                    sbCommandText.AppendLine(" @dDefaultPurchaseTranQty,");
                    sbCommandText.AppendLine(" @vTag");
                    // SCOPE_IDENTITY in the same batch returns the identity value generated by
                    // this INSERT in the current scope. ExecuteScalar therefore yields the new
                    // product's key, converted to Int64 as iLastProcessedID.
                    sbCommandText.AppendLine(" );SELECT SCOPE_IDENTITY()");

                    cmd.CommandText = sbCommandText.ToString();
                    cmd.Parameters.Add("@iItemUserGivenCode", SqlDbType.BigInt).Value = System.Convert.ToDouble(strNumCode);
                    // The NVarChar sizes set the parameter lengths: 30 for alias, barcode and
                    // note, 50 for the full name, and 255 for the description and the tag.
                    cmd.Parameters.Add("@vItemShortName", SqlDbType.NVarChar, 30).Value = strAlias;
                    cmd.Parameters.Add("@vItemFullName", SqlDbType.NVarChar, 50).Value = strProduct;
                    cmd.Parameters.Add("@vItemDescription", SqlDbType.NVarChar, 255).Value = this.txtDescription.Text;
                    cmd.Parameters.Add("@vItemSize", SqlDbType.NVarChar, 20).Value = strProductSize;
                    // vFBDType gets the combo text only while that combo is visible; otherwise it
                    // gets NULL.
                    cmd.Parameters.Add("@vFBDType", SqlDbType.NVarChar, 20).Value = MyCore.GetObjectIf(this.cmbFBDType.Visible, this.cmbFBDType.Text, DBNull.Value);
                    cmd.Parameters.Add("@iPUnitCode", SqlDbType.BigInt).Value = lngUnitID;
                    cmd.Parameters.Add("@dItemRate", SqlDbType.Float).Value = System.Convert.ToDouble(this.numSaleDefaultRate.Text);
                    cmd.Parameters.Add("@dItemMRP", SqlDbType.Float).Value = System.Convert.ToDouble(this.numMRP.Text);
                    cmd.Parameters.Add("@iPGroupCode", SqlDbType.BigInt).Value = lngProductGroupID;
                    cmd.Parameters.Add("@iSGroupCode", SqlDbType.BigInt).Value = lngProductCategoryID;
                    cmd.Parameters.Add("@vHSNCode", SqlDbType.NVarChar, 15).Value = objHSNCode;
                    cmd.Parameters.Add("@iSUnitCode", SqlDbType.BigInt).Value = lngSecondUnitID;
                    cmd.Parameters.Add("@dUnitConvFactor", SqlDbType.Float).Value = dblUnitConversionFactor;
                    // The byte 1 or 0 here and the CheckBox booleans below are all accepted as
                    // values for Bit parameters.
                    cmd.Parameters.Add("@bolStockable", SqlDbType.Bit).Value = stockable;
                    cmd.Parameters.Add("@dMaxQty", SqlDbType.Float).Value = dblMaxQty;
                    cmd.Parameters.Add("@dReorderLevel", SqlDbType.Float).Value = dblReorderQty;
                    cmd.Parameters.Add("@dMinQty", SqlDbType.Float).Value = dblMinQty;
                    //Default Opening and Balance Value
                    double dOpeningQty = 0;
                    // Opening quantity, balance and opening rate start at zero. The opening block
                    // further down overwrites them with an UPDATE when the user entered opening
                    // data.
                    double dBalanceQty = 0;
                    double dOpeningRate = 0;
                    cmd.Parameters.Add("@dOpeningQty", SqlDbType.Float).Value = dOpeningQty;
                    cmd.Parameters.Add("@dBalanceQty", SqlDbType.Float).Value = dBalanceQty;
                    cmd.Parameters.Add("@dOpeningRate", SqlDbType.Float).Value = dOpeningRate;
                    // Either the boxed template key or DBNull.Value, as chosen before the
                    // connection was opened.
                    cmd.Parameters.Add("@iTempleteID", SqlDbType.BigInt).Value = objTemplateID;
                    // The formula and batch flags come straight from their checkboxes. After the
                    // commit the batch flag is also recorded in _bolLastProcessBatchable, and
                    // below it decides whether opening rows are written.
                    cmd.Parameters.Add("@bolFormulaEnabled", SqlDbType.Bit).Value = this.chkFormulaEnabled.Checked;
                    // The formula quantity always starts at 0, whatever the formula checkbox says.
                    cmd.Parameters.Add("@dFormulaQty", SqlDbType.Float).Value = 0;
                    cmd.Parameters.Add("@vBarcode", SqlDbType.NVarChar, 30).Value = strBarcode;
                    cmd.Parameters.Add("@vNote", SqlDbType.NVarChar, 30).Value = strProductNote;
                    cmd.Parameters.Add("@bolBatchEnabled", SqlDbType.Bit).Value = this.chkBatchEnabled.Checked;
                    cmd.Parameters.Add("@dDefaultSaleTranQty", SqlDbType.Float).Value = System.Convert.ToDouble(this.numDefaultSaleQty.Text);
                    // Index 0 of each default-unit combo stands for the primary unit, so each Bit
                    // is true exactly when the first entry is selected.
                    cmd.Parameters.Add("@bolPurDefaultUnitPrimary", SqlDbType.Bit).Value = (this.cmbDefaultPurchaseUnit.SelectedIndex == 0);
                    cmd.Parameters.Add("@bolSaleDefaultUnitPrimary", SqlDbType.Bit).Value = (this.cmbDefaultSaleUnit.SelectedIndex == 0);
                    cmd.Parameters.Add("@dPurchaseRate", SqlDbType.Float).Value = Convert.ToDouble(this.numPurchaseDefaultRate.Text);
                    cmd.Parameters.Add("@dDefaultPurchaseTranQty", SqlDbType.Float).Value = Convert.ToDouble(this.numDefaultPurchaseQty.Text);
                    // The tag is the product type text or NULL, as decided before the connection
                    // was opened.
                    cmd.Parameters.Add("@vTag", SqlDbType.NVarChar, 255).Value = objTag;

                    //get last process iItemCode
                    Int64 iLastProcessedID = Convert.ToInt64(cmd.ExecuteScalar());

                    //Save Additional Data
                    if (objTemplateID != DBNull.Value)
                    {
                        // The earlier comparison is a reference check against the DBNull.Value
                        // singleton, which works because objTemplateID holds either that object or
                        // a boxed key. The three parameters are created once with NULL and
                        // overwritten for each row, so the same INSERT text is reused.
                        cmd.Parameters.Clear();
                        cmd.CommandText = "INSERT INTO ItemsTempleteData (iItemCode, iFieldID, vFieldValue) VALUES (@iItemCode, @iFieldID, @vFieldValue);";
                        cmd.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = DBNull.Value;
                        cmd.Parameters.Add("@iFieldID", SqlDbType.BigInt).Value = DBNull.Value;
                        cmd.Parameters.Add("@vFieldValue", SqlDbType.NVarChar, 255).Value = DBNull.Value;

                        //Save user entered data
                        for (int iRowIndex = 0; iRowIndex < this.dgvfiAdditionalData.RowCount; iRowIndex++)
                        {
                            // In the two-column layout, column 0 carries the field ID in its Tag
                            // and column 1 carries the value, with one template field per row.
                            cmd.Parameters["@iItemCode"].Value = iLastProcessedID;
                            cmd.Parameters["@iFieldID"].Value = this.dgvfiAdditionalData[0, iRowIndex].Tag;
                            cmd.Parameters["@vFieldValue"].Value = this.dgvfiAdditionalData[1, iRowIndex].Value;

                            cmd.ExecuteNonQuery();
                        }

                        //Save Unentered data
                        if (this.dgvfiAdditionalData.CurrentFormInputMode == DataGridViewFormInput.FormInputMode.FourColumn)
                        {
                            // In four-column mode, columns 2 and 3 hold a second field per row,
                            // read from the top rows. The number of such fields is DataFieldCount
                            // minus RowCount. Example: 7 fields shown in 4 rows leaves 3 fields,
                            // read from columns 2 and 3 of rows 0 to 2.
                            for (int iRowIndex = 0; iRowIndex < this.dgvfiAdditionalData.DataFieldCount - this.dgvfiAdditionalData.RowCount; iRowIndex++)
                            {
                                cmd.Parameters["@iItemCode"].Value = iLastProcessedID;
                                cmd.Parameters["@iFieldID"].Value = this.dgvfiAdditionalData[2, iRowIndex].Tag;
                                cmd.Parameters["@vFieldValue"].Value = this.dgvfiAdditionalData[3, iRowIndex].Value;

                                cmd.ExecuteNonQuery();
                            }
                        }
                    }

                    //Save Purchase Cash Discount Data
                    if (_bolFieldPresentDefaultPurchaseCashDiscPercent == true)
                    {
                        // The percent box is parsed only when the field is present; an absent
                        // field writes no purchase discount.
                        double dCashDiscPercent = System.Convert.ToDouble(this.numDefaultPurchaseCashDiscPercent.Text);
                        // A zero percent writes no row. The row sets only the product's own
                        // discount: party, party group, group and discount ledger are NULL, the
                        // amount is 0 and the basis is fixed to 'Product Value'.
                        if (dCashDiscPercent != 0)
                        {
                            sbCommandText.Length = 0;
                            sbCommandText.AppendLine("INSERT INTO PurchaseDiscountMaster (");
                            sbCommandText.AppendLine(" iPartyLedgerID,");
                            sbCommandText.AppendLine(" iItemCode,");
                            sbCommandText.AppendLine(" iPartySGroupID,");
                            sbCommandText.AppendLine(" iSGroupCode,");
                            sbCommandText.AppendLine(" dteStartDate,");
                            sbCommandText.AppendLine(" dPercent,");
                            sbCommandText.AppendLine(" dAmount,");
                            sbCommandText.AppendLine(" iDiscountLedgerID,");
                            sbCommandText.AppendLine(" vBasedOn");
                            sbCommandText.AppendLine(" )");
                            sbCommandText.AppendLine("VALUES (");
                            sbCommandText.AppendLine(" NULL,");
                            sbCommandText.AppendLine(" @iItemCode,");
                            sbCommandText.AppendLine(" NULL,");
                            sbCommandText.AppendLine(" NULL,");
                            sbCommandText.AppendLine(" @dteStartDate,");
                            sbCommandText.AppendLine(" @dPercent,");
                            sbCommandText.AppendLine(" 0,");
                            sbCommandText.AppendLine(" NULL,");
                            sbCommandText.AppendLine(" N'Product Value'");
                            sbCommandText.AppendLine(" )");

                            cmd.Parameters.Clear();
                            cmd.CommandText = sbCommandText.ToString();
                            cmd.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = iLastProcessedID;
                            // SmallDateTime keeps only minutes, so SQL Server rounds any seconds
                            // in the picker value.
                            cmd.Parameters.Add("@dteStartDate", SqlDbType.SmallDateTime).Value = this.dtpPurcCashDiscStartDate.Value;
                            cmd.Parameters.Add("@dPercent", SqlDbType.Float).Value = dCashDiscPercent;
                            cmd.ExecuteNonQuery();
                        }
                    }

                    //Save Sale Cash DIscount Data
                    if (_bolFieldPresentDefaultSaleCashDiscPercent == true)
                    {
                        double dCashDiscPercent = System.Convert.ToDouble(this.numDefaultSaleCashDiscPercent.Text);
                        if (dCashDiscPercent != 0)
                        {
                            // This row has the same shape as the purchase discount but goes to
                            // SaleDiscountMaster, with the sale percent and the sale start date.
                            sbCommandText.Length = 0;
                            sbCommandText.AppendLine("INSERT INTO SaleDiscountMaster (");
                            sbCommandText.AppendLine(" iPartyLedgerID,");
                            sbCommandText.AppendLine(" iItemCode,");
                            sbCommandText.AppendLine(" iPartySGroupID,");
                            sbCommandText.AppendLine(" iSGroupCode,");
                            sbCommandText.AppendLine(" dteStartDate,");
                            sbCommandText.AppendLine(" dPercent,");
                            sbCommandText.AppendLine(" dAmount,");
                            sbCommandText.AppendLine(" iDiscountLedgerID,");
                            sbCommandText.AppendLine(" vBasedOn");
                            sbCommandText.AppendLine(" )");
                            sbCommandText.AppendLine("VALUES (");
                            sbCommandText.AppendLine(" NULL,");
                            sbCommandText.AppendLine(" @iItemCode,");
                            sbCommandText.AppendLine(" NULL,");
                            sbCommandText.AppendLine(" NULL,");
                            sbCommandText.AppendLine(" @dteStartDate,");
                            sbCommandText.AppendLine(" @dPercent,");
                            sbCommandText.AppendLine(" 0,");
                            sbCommandText.AppendLine(" NULL,");
                            sbCommandText.AppendLine(" N'Product Value'");
                            sbCommandText.AppendLine(" )");

                            cmd.Parameters.Clear();
                            cmd.CommandText = sbCommandText.ToString();
                            cmd.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = iLastProcessedID;
                            cmd.Parameters.Add("@dteStartDate", SqlDbType.SmallDateTime).Value = this.dtpSaleCashDiscStartDate.Value;
                            cmd.Parameters.Add("@dPercent", SqlDbType.Float).Value = dCashDiscPercent;
                            cmd.ExecuteNonQuery();
                        }
                    }

                    //Save Opening Quantity / Rate For Non batch product whose privilege available 
                    if (_bolEditOpeningPrivilegeAvailabe == true && this.chkStockable.Checked == true && this.chkBatchEnabled.Checked == false)
                    {
                        // Opening data is written only for stockable, non-batch products, only
                        // when the user has the opening privilege, and only when either the
                        // opening quantities or the rate changed. Batch-enabled products get no
                        // opening rows here.
                        if (_bolOpeningRateChanged == true || _bolOpeningBalanceChanged == true)
                        {
                            strCode = this.lblOpeningUnitName.Text;
                            // Quantities and rate are entered in the unit named by the opening
                            // label. If that unit is the primary unit the factor is 1; otherwise
                            // the unit conversion box supplies it, so quantities are scaled into
                            // primary units.
                            double dUnitConvFactor = (strCode == this.cmbPrimaryUnit.Text) ? 1 : System.Convert.ToDouble(this.numUnitConvFactor.Text);
                            double dTotalDefaultOpenQty = 0;

                            // The rate is saved with the balance in this block, or on its own in
                            // the else branch when only the rate changed.
                            if (_bolOpeningBalanceChanged == true)
                            {
                                sbCommandText.Length = 0;
                                sbCommandText.AppendLine("INSERT INTO ItemOpening (");
                                sbCommandText.AppendLine("   iItemCode,");
                                sbCommandText.AppendLine("   iLocationID,");
                                sbCommandText.AppendLine("   dQtyPU");
                                sbCommandText.AppendLine("   )");
                                sbCommandText.AppendLine("VALUES (");
                                sbCommandText.AppendLine("   @iItemCode,");
                                sbCommandText.AppendLine("   @iLocationID,");
                                sbCommandText.AppendLine("   @dQtyPU");
                                sbCommandText.AppendLine("   )");

                                cmd.Parameters.Clear();
                                cmd.CommandText = sbCommandText.ToString();
                                cmd.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = iLastProcessedID;
                                // The location and quantity parameters are added without values
                                // and set for each grid row.
                                cmd.Parameters.Add("@iLocationID", SqlDbType.BigInt);
                                cmd.Parameters.Add("@dQtyPU", SqlDbType.Float);

                                double dRQty;
                                for (int iRowIndex = 0; iRowIndex < this.dgvProductOpening.RowCount; iRowIndex++)
                                {
                                    // The location cell's Value is cast to MyItem, so a cell
                                    // holding anything else throws and the save rolls back.
                                    MyItem myLocation = (MyItem)this.dgvProductOpening[this.colLocation.Index, iRowIndex].Value;

                                    // A location whose MyLong is zero or less is stored as NULL.
                                    cmd.Parameters["@iLocationID"].Value = MyCore.GetObjectIf((myLocation.MyLong > 0), myLocation.MyLong, DBNull.Value);

                                    // Each row's displayed quantity is scaled to primary units
                                    // before saving and added to the running total. Example: with
                                    // factor 12, a row quantity of 5 stores 60 in dQtyPU and adds
                                    // 60 to the total.
                                    dRQty = System.Convert.ToDouble(this.dgvProductOpening[this.colQty.Index, iRowIndex].FormattedValue) * dUnitConvFactor;
                                    cmd.Parameters["@dQtyPU"].Value = dRQty;
                                    dTotalDefaultOpenQty += dRQty;

                                    cmd.ExecuteNonQuery();
                                }


                                sbCommandText.Length = 0;
                                sbCommandText.AppendLine("UPDATE Items");
                                sbCommandText.AppendLine("SET dOpeningQty = @dOpeningQty,");
                                // The balance receives the same summed total as the opening
                                // quantity.
                                sbCommandText.AppendLine("   dBalanceQty = @dOpeningQty,");
                                sbCommandText.AppendLine("   dOpeningRate = @dOpeningRate");
                                sbCommandText.AppendLine("WHERE iItemCode = @iItemCode");

                                cmd.Parameters.Clear();
                                cmd.CommandText = sbCommandText.ToString();
                                cmd.Parameters.Add("@dOpeningQty", SqlDbType.Float).Value = dTotalDefaultOpenQty;
                                // The opening rate is entered per opening unit and is divided by
                                // the factor to give a primary-unit rate, then rounded to 2 places
                                // with Math.Round's default round-half-to-even rule. Example: 120
                                // per unit with factor 12 gives 10.00.
                                double dRRate = Math.Round(System.Convert.ToDouble(this.numOpeningCostRate.Text) / dUnitConvFactor, 2);
                                cmd.Parameters.Add("@dOpeningRate", SqlDbType.Float).Value = dRRate;
                                cmd.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = iLastProcessedID;
                                cmd.ExecuteNonQuery();
                            }
                            else
                            {
                                // Only the rate changed, so no ItemOpening rows are written, and
                                // the opening and balance quantities keep the zeros from the
                                // insert.
                                cmd.Parameters.Clear();
                                cmd.CommandText = "UPDATE Items SET dOpeningRate = @dOpeningRate WHERE iItemCode = @iItemCode";
                                cmd.Parameters.Add("@dOpeningRate", SqlDbType.Float).Value = Math.Round(System.Convert.ToDouble(this.numOpeningCostRate.Text) / dUnitConvFactor, 2);
                                cmd.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = iLastProcessedID;
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }

                    //Save Tax Master Data
                    if (_bolFieldPresentTax == true)
                    {
                        // Passing the transaction-bound command keeps the tax rows in the same
                        // transaction as the product.
                        this.SaveTaxMasterData(iLastProcessedID, cmd);
                    }

                    //Save Image
                    UpdateProductImage(iLastProcessedID);

                    // UpdateProductImage runs just before this point with the new key; if it
                    // throws, the catch blocks roll back everything written so far. Nulling
                    // sqlTran after Commit tells the handlers there is nothing left to roll back.
                    sqlTran.Commit();
                    sqlTran = null;

                    // These fields change only after a successful commit, so a failed save leaves
                    // their previous values in place.
                    _iLastProcessedID = iLastProcessedID;
                    _bolLastProcessBatchable = chkBatchEnabled.Checked;

                    return true;
                }
            }
            catch (SqlException sqlExp)
            {
                // Rollback errors are swallowed so that the original SQL error is still reported,
                // and sqlTran is cleared either way.
                try
                {
                    if (sqlTran != null)
                        sqlTran.Rollback();
                }
                catch
                {
                }
                finally
                {
                    sqlTran = null;
                }

                try
                {
                    // DBH.GetDBLibSQLException converts the SqlException, and the result is thrown
                    // inside this try so the catches below can sort it by type. The first matching
                    // catch wins, so a more specific type must stay above any type it derives
                    // from.
                    throw DBH.GetDBLibSQLException(sqlExp);
                }
                catch (DBLibWarning dbWarningExp)
                {
                    Msg.ShowError(dbWarningExp.Message);
                    return false;
                }
                catch (DBLibPrimaryIndexUniqueIndexViolation)
                {
                    //Get Warning Type
                    string strWarningText = sqlExp.Message;
                    // The constraint name in the server message decides which field to name and
                    // focus. Example: a message containing UK_Items_ShortName names the alias
                    // label and selects txtAlias. A message matching none of the four checks
                    // leaves the text empty, and the warning then lists the name, alias, code and
                    // barcode together.
                    if (strWarningText.Contains("UK_Items_FullName") == true)
                    {
                        strWarningText = CachedCompanySetting.Default.ProductNameLabel;
                        this.txtProduct.Select();
                    }
                    else if (strWarningText.Contains("UK_Items_ShortName") == true)
                    {
                        strWarningText = CachedCompanySetting.Default.ProductAliasLabel;
                        this.txtAlias.Select();
                    }
                    else if (strWarningText.Contains("UK_Items_UserGrivenCode") == true)
                    {
                        strWarningText = CachedCompanySetting.Default.ProductCodeLabel;
                        this.numCode.Select();
                    }
                    else if (strWarningText.Contains("UK_Barcode") == true)
                    {
                        strWarningText = "Barcode";
                        this.txtBarcode.Select();
                    }
                    else
                    {
                        strWarningText = "";
                    }

                    //Generate Warning Text
                    StringBuilder strbldUniqueMe = new StringBuilder("Your current product data causing duplicate in existing products\r\n\r\nYou should check ");
                    if (strWarningText.Length > 0)
                    {
                        strbldUniqueMe.Append(strWarningText);
                    }
                    else
                    {
                        strbldUniqueMe.AppendFormat("{0}, {1}, {2} and Barcode", CachedCompanySetting.Default.ProductNameLabel, CachedCompanySetting.Default.ProductAliasLabel, CachedCompanySetting.Default.ProductCodeLabel);
                    }

                    //Show Warning Message
                    Msg.ShowError(strbldUniqueMe.ToString());
                    return false;
                }
                catch (DBLibForeignKeyViolation dbRefExp)
                {
                    // A foreign-key failure shows a fixed message. The inner exception's message
                    // is logged under the method and class names obtained by reflection.
                    Msg.ShowError("Reference violation error occurred while saving the product.\r\nPlease reopen the form and try again");
                    Program.LogEvent(dbRefExp.InnerException.Message, REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                    return false;
                }
                catch (DBLibSqlException sqlDblibExp)
                {
                    Msg.ShowError(sqlDblibExp.Message);
                    Program.LogEvent(sqlDblibExp.InnerException.Message, REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                    return false;
                }
                catch (Exception sqlExpp)
                {
                    // Any other converted exception shows its message and logs it, with the inner
                    // message on a second line when there is one.
                    Msg.ShowError(sqlExpp.Message);
                    StringBuilder exLogMsg = new StringBuilder(sqlExpp.Message);
                    if (sqlExpp.InnerException != null)
                    {
                        exLogMsg.AppendLine();
                        exLogMsg.AppendLine(sqlExpp.InnerException.Message);
                    }

                    Program.LogEvent(exLogMsg.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                    return false;
                }
            }
            catch (Exception exp)
            {
                try
                {
                    if (sqlTran != null)
                        sqlTran.Rollback();
                }
                catch
                {
                }
                finally
                {
                    sqlTran = null;
                }

                //Show Error Message
                Msg.ShowError(exp.Message);

                //Log Error Message 
                StringBuilder exLogMsg = new StringBuilder(exp.Message);
                if (exp.InnerException != null)
                {
                    exLogMsg.AppendLine();
                    exLogMsg.AppendLine(exp.InnerException.Message);
                }
                // The log entry holds the message and, when present, the inner exception's message
                // on the next line.
                Program.LogEvent(exLogMsg.ToString(), REventType.iTError, System.Reflection.MethodBase.GetCurrentMethod().Name, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name);
                return false;
            }
            finally
            {
                //Reset cursor to default
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Writes the purchase and sale tax rows for the new item through the caller's command, so
        /// they share its connection and transaction. Returns at once when both tax boxes are
        /// empty; otherwise each non-empty box writes one row.
        /// </summary>
        private void SaveTaxMasterData(Int64 iItemID, SqlCommand sqlTranEnabledCmd)
        {
            if (this.numPTax.Text.Length == 0 && this.numSTax.Text.Length == 0)
                return;

            // The parameters are rebuilt once for both inserts: the item key stays fixed, while
            // the percent, tax type and tax ledger are filled before each ExecuteNonQuery.
            sqlTranEnabledCmd.Parameters.Clear();
            sqlTranEnabledCmd.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = iItemID;
            sqlTranEnabledCmd.Parameters.Add("@dPercent", SqlDbType.Float);
            sqlTranEnabledCmd.Parameters.Add("@iTaxTypeID", SqlDbType.BigInt);
            sqlTranEnabledCmd.Parameters.Add("@iTaxLedgerID", SqlDbType.BigInt);

            StringBuilder sbCommandText = new StringBuilder();

            //Save Purchase Tax
            if (this.numPTax.Text.Length > 0)
            {
                // Party, party group and group are NULL, and vBasedOn is fixed to 'Taxable Value'.
                // The percent comes from numPTax.Value, while the box's Text only decides whether
                // the row is written.
                sbCommandText.Length = 0;
                sbCommandText.AppendLine("INSERT INTO PurchaseTaxMaster ");
                sbCommandText.AppendLine("(   ");
                sbCommandText.AppendLine("   iPartyLedgerID, ");
                sbCommandText.AppendLine("   iItemCode, ");
                sbCommandText.AppendLine("   iPartySGroupID, ");
                sbCommandText.AppendLine("   iSGroupCode, ");
                sbCommandText.AppendLine("   dPercent, ");
                sbCommandText.AppendLine("   iTaxTypeID, ");
                sbCommandText.AppendLine("   iTaxLedgerID, ");
                sbCommandText.AppendLine("   vBasedOn ");
                sbCommandText.AppendLine(")    ");
                sbCommandText.AppendLine("VALUES ");
                sbCommandText.AppendLine("(   ");
                sbCommandText.AppendLine("   NULL, ");
                sbCommandText.AppendLine("   @iItemCode, ");
                sbCommandText.AppendLine("   NULL, ");
                sbCommandText.AppendLine("   NULL, ");
                sbCommandText.AppendLine("   @dPercent, ");
                sbCommandText.AppendLine("   @iTaxTypeID, ");
                sbCommandText.AppendLine("   @iTaxLedgerID, ");
                sbCommandText.AppendLine("   N'Taxable Value'");
                sbCommandText.AppendLine(")");

                string strCommandText = sbCommandText.ToString();
                sqlTranEnabledCmd.CommandText = strCommandText;

                sqlTranEnabledCmd.Parameters["@dPercent"].Value = this.numPTax.Value;
                sqlTranEnabledCmd.Parameters["@iTaxTypeID"].Value = ((MyItem)this.cmbPTaxType.SelectedItem).MyLong;
                sqlTranEnabledCmd.Parameters["@iTaxLedgerID"].Value = ((MyItem)this.cmbPTaxLedger.SelectedItem).MyLong;

                sqlTranEnabledCmd.ExecuteNonQuery();
            }

            //Save Sale Tax
            if (this.numSTax.Text.Length > 0)
            {
                // Same shape as the purchase tax row, written to SaleTaxMaster from the sale tax
                // box and combos. The CommandText is replaced while the parameter objects are
                // reused.
                sbCommandText.Length = 0;
                sbCommandText.AppendLine("INSERT INTO SaleTaxMaster ");
                sbCommandText.AppendLine("(   ");
                sbCommandText.AppendLine("   iPartyLedgerID, ");
                sbCommandText.AppendLine("   iItemCode, ");
                sbCommandText.AppendLine("   iPartySGroupID, ");
                sbCommandText.AppendLine("   iSGroupCode, ");
                sbCommandText.AppendLine("   dPercent, ");
                sbCommandText.AppendLine("   iTaxTypeID, ");
                sbCommandText.AppendLine("   iTaxLedgerID, ");
                sbCommandText.AppendLine("   vBasedOn ");
                sbCommandText.AppendLine(")    ");
                sbCommandText.AppendLine("VALUES ");
                sbCommandText.AppendLine("(   ");
                sbCommandText.AppendLine("   NULL, ");
                sbCommandText.AppendLine("   @iItemCode, ");
                sbCommandText.AppendLine("   NULL, ");
                sbCommandText.AppendLine("   NULL, ");
                sbCommandText.AppendLine("   @dPercent, ");
                sbCommandText.AppendLine("   @iTaxTypeID, ");
                sbCommandText.AppendLine("   @iTaxLedgerID, ");
                sbCommandText.AppendLine("   N'Taxable Value'");
                sbCommandText.AppendLine(")");

                string strCommandText = sbCommandText.ToString();
                sqlTranEnabledCmd.CommandText = strCommandText;

                // The sale percent comes from numSTax.Value, and the tax type and ledger keys come
                // from the MyLong of the selected MyItem entries in the sale combos.
                sqlTranEnabledCmd.Parameters["@dPercent"].Value = this.numSTax.Value;
                sqlTranEnabledCmd.Parameters["@iTaxTypeID"].Value = ((MyItem)this.cmbSTaxType.SelectedItem).MyLong;
                sqlTranEnabledCmd.Parameters["@iTaxLedgerID"].Value = ((MyItem)this.cmbSTaxLedger.SelectedItem).MyLong;

                sqlTranEnabledCmd.ExecuteNonQuery();
            }
        }
    }
}
