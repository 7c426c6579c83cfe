/*
 * Saves the user's edits to the product selected in the grid, and returns true only after
 * everything is committed. It first runs ValidateFormInput and CheckUnitChangePass, then reads the
 * form controls into column values. On one connection and one transaction, it updates the Items
 * row and clears whichever kind of stock record does not match the batch setting. It can also
 * rewrite opening stock per location, maintain the default purchase and sale cash-discount rows,
 * call UpdateProductBalances and rewrite the template field data. UpdateProductImage runs just
 * before the commit. SQL errors are rolled back, translated by DBH.GetDBLibSQLException and shown
 * by type; any other exception is rolled back, shown and logged.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.License;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Report;
using WELMERIO.Shared.SQLClient;


namespace WELMERIO.Forms
{
	public partial class ProductMasterForm : FormExtended
	{
		#region Methods
		private bool UpdateExistingProduct()
		{
			// Declared outside the try so both catch blocks can roll back a transaction that was
			// started; it stays null until BeginTransaction, so failures before that point skip
			// the rollback.
			SqlTransaction sTran = null;
			try {
				DataGridView dgvProducts = this.sgvProducts.DataGridViewControl;
				// Validation and the unit-change check both run before any database work; either
				// one failing returns false with nothing written.
				if(ValidateFormInput() == false) {
					return false;
				}
				// Column 5 of the selected grid row holds the product code that the UPDATE targets
				// by iItemCode. If no row is selected, SelectedRows[0] throws and the outer catch
				// reports the error.
				long lngProductCode = Convert.ToInt32(dgvProducts.SelectedRows[0].Cells[5].Value);
				if(CheckUnitChangePass(lngProductCode) == false) {
					return false;
				}
				object objProductTemplateCode, objProductType, objHSNCode;
				string strProductFullName = txtProduct.Text;
				string strBarcode;
				// An empty barcode box falls back to the text kept in its Tag, so clearing the box
				// does not write an empty barcode.
				if(this.txtBarcode.Text.Length > 0) {
					strBarcode = this.txtBarcode.Text;
				} else {
					strBarcode = this.txtBarcode.Tag.ToString();
				}
				string strProductShortName;
				if(this.txtAlias.Text.Length > 0) {
					strProductShortName = this.txtAlias.Text.Trim();
				} else {
					string strAppend = lngProductCode.ToString();
					strProductShortName = MyCore.SubString(strProductFullName, 30 - strAppend.Length - 1) + " " + strAppend;
					strProductShortName = strProductShortName.ToUpper();
				}
				string strProductDescription, strProductSize, strProductNote;
				double dblMaxQty, dblReorderQty, dblMinQty, dblUnitConversionFactor;
				long lngUserGivenCode;
				// An empty user code defaults to the product code, and that value is also written
				// back into the box so the form shows what was saved.
				if(this.numCode.Text.Trim().Length == 0) {
					this.numCode.Text = lngProductCode.ToString();
					lngUserGivenCode = lngProductCode;
				} else {
					lngUserGivenCode = Convert.ToInt64(this.numCode.Text.Trim());
				}
				strProductDescription = this.txtDescription.Text;
				strProductSize = this.cmbProductSize.Text;
				strProductNote = this.cmbProductNote.Text;
				long lngUnitCode, lngSecondaryUnitCode;
				// Group and category codes come from Text2 of the two filter combos and must parse
				// as integers, or the outer catch handles the failure.
				long lngProductGroup = Convert.ToInt64(this.rcmbProductGroupFilter.Text2);
				long lngProductCategory = Convert.ToInt64(this.rcmbProductCategoryFilter.Text2);
				// An empty HSN box is stored as NULL rather than as an empty string.
				objHSNCode = MyCore.GetObjectIf(this.vcmbHSNCode.Text.Length == 0, DBNull.Value, this.vcmbHSNCode.Text);
				lngUnitCode = ((MyItem)(this.cmbPrimaryUnit.SelectedItem)).MyLong;
				// When the form has no secondary-unit field, the secondary unit is set equal to
				// the primary with factor 1, so unit conversions in other code become identities.
				if(this._bolFieldPresentSecondUnit == true) {
					lngSecondaryUnitCode = ((MyItem)(this.cmbSecondaryUnit.SelectedItem)).MyLong;
					dblUnitConversionFactor = Convert.ToDouble(this.numUnitConvFactor.Text);
				} else {
					lngSecondaryUnitCode = lngUnitCode;
					dblUnitConversionFactor = 1;
				}
				// A template counts as chosen only when additional info is enabled and the index
				// is above 0. Otherwise the code is DBNull, and that also skips the template-data
				// inserts further down.
				if((this._bolProductAdditionalInfoEnabled == false) || (this.cmbProductTemplate.SelectedIndex <= 0)) {
					objProductTemplateCode = DBNull.Value;
				} else {
					objProductTemplateCode = ((MyItem)(this.cmbProductTemplate.SelectedItem)).MyLong;
				}
				string strProductType = this.cmbProductType.Text.Trim();
				// The product type goes to vTag only when its field is present and non-blank;
				// otherwise NULL.
				if((this._bolFieldPresentProductType == true) && (strProductType.Length > 0)) {
					objProductType = strProductType;
				} else {
					objProductType = DBNull.Value;
				}
				// Non-stockable products get 0 for the max, reorder and min levels, whatever the
				// boxes contain.
				if(this.chkStockable.Checked == true) {
					dblMaxQty = Convert.ToDouble(this.numMaxQty.Text);
					dblReorderQty = Convert.ToDouble(this.numReorderQty.Text);
					dblMinQty = Convert.ToDouble(this.numMinQty.Text);
				} else {
					dblMaxQty = 0;
					dblReorderQty = 0;
					dblMinQty = 0;
				}
				// Opening rate and quantities are touched only with the edit-opening privilege, on
				// a stockable product, and without batches. Batch products keep their stock in
				// batch records instead.
				var bolUpdateOpening = (this._bolEditOpeningPrivilegeAvailabe == true) && (chkStockable.Checked == true) && (chkBatchEnabled.Checked == false);
				// The opening grid may be in the secondary unit. When its unit label differs from
				// the primary unit, the factor converts it: with factor 12, a rate of 120 is
				// stored as 120 / 12 = 10.00, and a quantity of 5 as 5 * 12 = 60.
				double dblConversionFactorForOpening = ((this.lblOpeningUnitName.Text == cmbPrimaryUnit.Text) ? 1 : Convert.ToDouble(numUnitConvFactor.Text));
				using(DBH sqler = new DBH(true)) {
					// Checked before the transaction starts. If batches were enabled when loaded
					// (Tag true) and are now unchecked, the save is refused while ItemsBatch rows
					// exist, and focus moves to the checkbox on the optional tab.
					if((this.chkBatchEnabled.Checked == false) && (Convert.ToBoolean(this.chkBatchEnabled.Tag) == true) && sqler.IsTupleExist("SELECT * FROM ItemsBatch WHERE iItemCode = " + lngProductCode)) {
						Msg.ShowWarning("The Product has batch record\r\nIts batchability cannot be unchecked");
						this.tabControl.SelectedTab = this.tbpOptional;
						this.chkBatchEnabled.Select();
						return false;
					}
					// Every later statement reuses this one command, so all of them run inside the
					// same transaction and commit or roll back together.
					SqlConnection sCon = sqler.GetConnection();
					sTran = sCon.BeginTransaction();
					SqlCommand sCmd = new SqlCommand();
					sCmd.Transaction = sTran;
					sCmd.Connection = sCon;
					StringBuilder sbrSQL = new StringBuilder();
					sbrSQL.AppendLine("UPDATE Items");
					sbrSQL.AppendLine("SET iItemUserGivenCode = @iItemUserGivenCode,");
					sbrSQL.AppendLine("   vItemShortName = @vItemShortName,");
					sbrSQL.AppendLine("   vItemFullName = @vItemFullName,");
					sbrSQL.AppendLine("   vItemDescription = @vItemDescription,");
					sbrSQL.AppendLine("   iPUnitCode = @iPUnitCode,");
					sbrSQL.AppendLine("   dItemRate = @dItemRate,");
					sbrSQL.AppendLine("   iPGroupCode = @iPGroupCode,");
					sbrSQL.AppendLine("   iSGroupCode = @iSGroupCode,");
					sbrSQL.AppendLine("   vHSNCode = @vHSNCode,");
					sbrSQL.AppendLine("   iSUnitCode = @iSUnitCode,");
					sbrSQL.AppendLine("   dUnitConvFactor = @dUnitConvFactor,");
					sbrSQL.AppendLine("   bolStockable = @bolStockable,");
					sbrSQL.AppendLine("   dMaxQty = @dMaxQty,");
					sbrSQL.AppendLine("   dReorderLevel = @dReorderLevel,");
					sbrSQL.AppendLine("   dMinQty = @dMinQty,");
					sbrSQL.AppendLine("   vItemSize = @vItemSize,");
					sbrSQL.AppendLine("   vFBDType = @vFBDType,");
					sbrSQL.AppendLine("   dItemMRP = @dItemMRP,");
					sbrSQL.AppendLine("   iTempleteID = @iTempleteID,");
					sbrSQL.AppendLine("   bolFormulaEnabled = @bolFormulaEnabled,");
					// The opening-rate assignment is spliced into the SET list only when allowed.
					// Because vTag is last and has no trailing comma, the statement stays valid
					// with or without it.
					if(bolUpdateOpening == true) {
						sbrSQL.AppendLine("   dOpeningRate = @dOpeningRate,");
						// The rate is converted to the primary unit and rounded to 2 decimals, as
						// in the worked example above.
						sCmd.Parameters.Add("@dOpeningRate", SqlDbType.Float).Value = Math.Round(Convert.ToDouble(this.numOpeningCostRate.Text) / dblConversionFactorForOpening, 2);
					}
					sbrSQL.AppendLine("   vBarcode = @vBarcode,");
					sbrSQL.AppendLine("   vNote = @vNote,");
					sbrSQL.AppendLine("   bolBatchEnabled = @bolBatchEnabled,");
					sbrSQL.AppendLine("   dDefaultSaleTranQty = @dDefaultSaleTranQty,");
					sbrSQL.AppendLine("   bolPurDefaultUnitPrimary = @bolPurDefaultUnitPrimary,");
					sbrSQL.AppendLine("   bolSaleDefaultUnitPrimary = @bolSaleDefaultUnitPrimary,");
					sbrSQL.AppendLine("   dPurchaseRate = @dPurchaseRate, ");
					sbrSQL.AppendLine("   dDefaultPurchaseTranQty = @dDefaultPurchaseTranQty, ");
					sbrSQL.AppendLine("   vTag = @vTag ");
					sbrSQL.AppendLine("WHERE iItemCode = @iItemCode");
					string strSQL = sbrSQL.ToString();
					sCmd.CommandText = strSQL;
					sCmd.Parameters.Add("@iItemUserGivenCode", SqlDbType.BigInt).Value = lngUserGivenCode;
					sCmd.Parameters.Add("@vItemShortName", SqlDbType.NVarChar, 30).Value = strProductShortName;
					sCmd.Parameters.Add("@vItemFullName", SqlDbType.NVarChar, 50).Value = strProductFullName;
					sCmd.Parameters.Add("@vItemDescription", SqlDbType.NVarChar, 255).Value = strProductDescription;
					sCmd.Parameters.Add("@vItemSize", SqlDbType.NVarChar, 20).Value = strProductSize;
					// FBD type is saved only while its combo is visible; otherwise the column is
					// set to NULL.
					sCmd.Parameters.Add("@vFBDType", SqlDbType.NVarChar, 20).Value = MyCore.GetObjectIf(this.cmbFBDType.Visible, cmbFBDType.Text, DBNull.Value);
					sCmd.Parameters.Add("@iPUnitCode", SqlDbType.BigInt).Value = lngUnitCode;
					sCmd.Parameters.Add("@dItemRate", SqlDbType.Float).Value = Convert.ToDouble(this.numSaleDefaultRate.Text);
					sCmd.Parameters.Add("@dItemMRP", SqlDbType.Float).Value = Convert.ToDouble(this.numMRP.Text);
					sCmd.Parameters.Add("@iPGroupCode", SqlDbType.BigInt).Value = lngProductGroup;
					sCmd.Parameters.Add("@iSGroupCode", SqlDbType.BigInt).Value = lngProductCategory;
					sCmd.Parameters.Add("@vHSNCode", SqlDbType.NVarChar, 15).Value = objHSNCode;
					sCmd.Parameters.Add("@iSUnitCode", SqlDbType.BigInt).Value = lngSecondaryUnitCode;
					sCmd.Parameters.Add("@dUnitConvFactor", SqlDbType.Float).Value = dblUnitConversionFactor;
					sCmd.Parameters.Add("@bolStockable", SqlDbType.Bit).Value = this.chkStockable.Checked;
					sCmd.Parameters.Add("@dMaxQty", SqlDbType.Float).Value = dblMaxQty;
					sCmd.Parameters.Add("@dReorderLevel", SqlDbType.Float).Value = dblReorderQty;
					sCmd.Parameters.Add("@dMinQty", SqlDbType.Float).Value = dblMinQty;
					sCmd.Parameters.Add("@iTempleteID", SqlDbType.BigInt).Value = objProductTemplateCode;
					sCmd.Parameters.Add("@bolFormulaEnabled", SqlDbType.Bit).Value = this.chkFormulaEnabled.Checked;
					sCmd.Parameters.Add("@vBarcode", SqlDbType.NVarChar, 30).Value = strBarcode;
					sCmd.Parameters.Add("@vNote", SqlDbType.NVarChar, 30).Value = strProductNote;
					sCmd.Parameters.Add("@bolBatchEnabled", SqlDbType.Bit).Value = this.chkBatchEnabled.Checked;
					sCmd.Parameters.Add("@dDefaultSaleTranQty", SqlDbType.Float).Value = Convert.ToDouble(this.numDefaultSaleQty.Text);
					// Index 0 of each default-unit combo means the primary unit, so the bit is
					// true only for that entry.
					sCmd.Parameters.Add("@bolPurDefaultUnitPrimary", SqlDbType.Bit).Value = (this.cmbDefaultPurchaseUnit.SelectedIndex == 0);
					sCmd.Parameters.Add("@bolSaleDefaultUnitPrimary", SqlDbType.Bit).Value = (this.cmbDefaultSaleUnit.SelectedIndex == 0);
					sCmd.Parameters.Add("@dPurchaseRate", SqlDbType.Float).Value = Convert.ToDouble(this.numPurchaseDefaultRate.Text);
					sCmd.Parameters.Add("@dDefaultPurchaseTranQty", SqlDbType.Float).Value = Convert.ToDouble(this.numDefaultPurchaseQty.Text);
					sCmd.Parameters.Add("@vTag", SqlDbType.NVarChar, 255).Value = objProductType;
					sCmd.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = lngProductCode;
					sCmd.ExecuteNonQuery();
					// Batch-enabled products have their plain opening rows removed. Otherwise the
					// stored procedure clears the product's batch records. CommandType is set back
					// to Text afterwards because the following statements are plain SQL.
					if(this.chkBatchEnabled.Checked == true) {
						sCmd.Parameters.Clear();
						sCmd.CommandText = "DELETE FROM ItemOpening WHERE iItemCode = @iItemCode";
						sCmd.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = lngProductCode;
						sCmd.ExecuteNonQuery();
					} else {
						sCmd.Parameters.Clear();
						sCmd.CommandType = CommandType.StoredProcedure;
						sCmd.CommandText = "DeleteAllBatchForProduct";
						sCmd.Parameters.Add("@i_iProductID", SqlDbType.BigInt).Value = lngProductCode;
						sCmd.ExecuteNonQuery();
						sCmd.CommandType = CommandType.Text;
					}
					// Opening stock is replaced wholesale only when it was edited: delete every
					// row for the product, then insert one row per grid row.
					if(bolUpdateOpening == true && this._bolOpeningBalanceChanged == true) {
						sCmd.Parameters.Clear();
						sCmd.CommandText = "DELETE FROM ItemOpening WHERE iItemCode = @iItemCode";
						sCmd.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = lngProductCode;
						sCmd.ExecuteNonQuery();
						sbrSQL.Length = 0;
						sbrSQL.AppendLine("INSERT INTO ItemOpening (");
						sbrSQL.AppendLine("   iItemCode,");
						sbrSQL.AppendLine("   iLocationID,");
						sbrSQL.AppendLine("   dQtyPU");
						sbrSQL.AppendLine("   )");
						sbrSQL.AppendLine("VALUES (");
						sbrSQL.AppendLine("   @iItemCode,");
						sbrSQL.AppendLine("   @iLocationID,");
						sbrSQL.AppendLine("   @dQtyPU");
						sbrSQL.AppendLine("   )");
						sCmd.Parameters.Clear();
						sCmd.CommandText = sbrSQL.ToString();
						sCmd.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = lngProductCode;
						// The location and quantity parameters are created once here and get new
						// values on each pass of the loop.
						sCmd.Parameters.Add("@iLocationID", SqlDbType.BigInt);
						sCmd.Parameters.Add("@dQtyPU", SqlDbType.Float);
						MyItem myLocation;
						double dblOpeningQty;
						for(int i = 0; i < this.dgvProductOpening.RowCount; i++) {
							myLocation = (MyItem)(this.dgvProductOpening[this.colLocation.Index, i].Value);
							// A location whose key is 0 or less is stored as NULL.
							sCmd.Parameters["@iLocationID"].Value = MyCore.GetObjectIf(myLocation.MyLong > 0, myLocation.MyLong, DBNull.Value);
							// The grid's formatted quantity is multiplied into the primary unit,
							// so dQtyPU always holds primary-unit quantities.
							dblOpeningQty = Convert.ToDouble(this.dgvProductOpening[this.colQty.Index, i].FormattedValue) * dblConversionFactorForOpening;
							sCmd.Parameters["@dQtyPU"].Value = dblOpeningQty;
							sCmd.ExecuteNonQuery();
						}
					}
					// Maintains the product-wide default purchase discount, meaning the row with
					// the item set and the party, party group and group all NULL. Only the row
					// with the latest start date is touched; earlier-dated rows stay as they are.
					if(this._bolFieldPresentDefaultPurchaseCashDiscPercent == true) {
						sCmd.Parameters.Clear();
						sCmd.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = lngProductCode;
						double dblValue = this.numDefaultPurchaseCashDiscPercent.Value;
						// A percent of 0 removes that latest row rather than storing a zero
						// discount.
						if(dblValue == 0) {
							sbrSQL.Length = 0;
							sbrSQL.AppendLine("DELETE");
							sbrSQL.AppendLine("FROM PurchaseDiscountMaster");
							sbrSQL.AppendLine("WHERE iPartyLedgerID IS NULL");
							sbrSQL.AppendLine("   AND iItemCode = @iItemCode");
							sbrSQL.AppendLine("   AND iPartySGroupID IS NULL");
							sbrSQL.AppendLine("   AND iSGroupCode IS NULL");
							sbrSQL.AppendLine("   AND dteStartDate = (");
							sbrSQL.AppendLine("      SELECT MAX(dteStartDate)");
							sbrSQL.AppendLine("      FROM PurchaseDiscountMaster");
							sbrSQL.AppendLine("      WHERE iPartyLedgerID IS NULL");
							sbrSQL.AppendLine("         AND iItemCode = @iItemCode");
							sbrSQL.AppendLine("         AND iPartySGroupID IS NULL");
							sbrSQL.AppendLine("         AND iSGroupCode IS NULL");
							sbrSQL.AppendLine("      )");
							sCmd.CommandText = sbrSQL.ToString();
							sCmd.ExecuteNonQuery();
						} else {
							// Nonzero percent: insert a new row when none exists yet, otherwise
							// overwrite the latest one. For example, if rows dated in January and
							// March exist, only the March row gets the new percent and the picked
							// start date.
							sbrSQL.Length = 0;
							sbrSQL.AppendLine("DECLARE @dteLastDate SMALLDATETIME;");
							sbrSQL.AppendLine("SET @dteLastDate = (");
							sbrSQL.AppendLine("      SELECT MAX(dteStartDate)");
							sbrSQL.AppendLine("      FROM PurchaseDiscountMaster");
							sbrSQL.AppendLine("      WHERE iPartyLedgerID IS NULL");
							sbrSQL.AppendLine("         AND iItemCode = @iItemCode");
							sbrSQL.AppendLine("         AND iPartySGroupID IS NULL");
							sbrSQL.AppendLine("         AND iSGroupCode IS NULL");
							sbrSQL.AppendLine("      );");
							sbrSQL.AppendLine("");
							sbrSQL.AppendLine("IF @dteLastDate IS NULL");
							sbrSQL.AppendLine("BEGIN");
							sbrSQL.AppendLine("   INSERT INTO PurchaseDiscountMaster (");
							sbrSQL.AppendLine("      iPartyLedgerID,");
							sbrSQL.AppendLine("      iItemCode,");
							sbrSQL.AppendLine("      iPartySGroupID,");
							sbrSQL.AppendLine("      iSGroupCode,");
							sbrSQL.AppendLine("      dteStartDate,");
							sbrSQL.AppendLine("      dPercent,");
							sbrSQL.AppendLine("      dAmount,");
							sbrSQL.AppendLine("      iDiscountLedgerID,");
							sbrSQL.AppendLine("      vBasedOn");
							sbrSQL.AppendLine("      )");
							sbrSQL.AppendLine("   VALUES (");
							sbrSQL.AppendLine("      NULL,");
							sbrSQL.AppendLine("      @iItemCode,");
							sbrSQL.AppendLine("      NULL,");
							sbrSQL.AppendLine("      NULL,");
							sbrSQL.AppendLine("      @dteStartDate,");
							sbrSQL.AppendLine("      @dPercent,");
							sbrSQL.AppendLine("      0,");
							sbrSQL.AppendLine("      NULL,");
							sbrSQL.AppendLine("      N'Product Value'");
							sbrSQL.AppendLine("      )");
							sbrSQL.AppendLine("END");
							sbrSQL.AppendLine("ELSE");
							sbrSQL.AppendLine("BEGIN");
							sbrSQL.AppendLine("   UPDATE PurchaseDiscountMaster");
							sbrSQL.AppendLine("   SET dPercent = @dPercent,");
							sbrSQL.AppendLine("      dteStartDate = @dteStartDate");
							sbrSQL.AppendLine("   WHERE iPartyLedgerID IS NULL");
							sbrSQL.AppendLine("      AND iItemCode = @iItemCode");
							sbrSQL.AppendLine("      AND iPartySGroupID IS NULL");
							sbrSQL.AppendLine("      AND iSGroupCode IS NULL");
							sbrSQL.AppendLine("      AND dteStartDate = @dteLastDate");
							sbrSQL.AppendLine("END");
							sCmd.CommandText = sbrSQL.ToString();
							sCmd.Parameters.Add("@dPercent", SqlDbType.Float).Value = dblValue;
							sCmd.Parameters.Add("@dteStartDate", SqlDbType.SmallDateTime).Value = this.dtpPurcCashDiscStartDate.Value;
							sCmd.ExecuteNonQuery();
						}
					}
					// Same rules as the purchase discount above, applied to SaleDiscountMaster
					// with the sale percent and start date.
					if(this._bolFieldPresentDefaultSaleCashDiscPercent == true) {
						sCmd.Parameters.Clear();
						sCmd.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = lngProductCode;
						double dblValue = this.numDefaultSaleCashDiscPercent.Value;
						if(dblValue == 0) {
							sbrSQL.Length = 0;
							sbrSQL.AppendLine("DELETE");
							sbrSQL.AppendLine("FROM SaleDiscountMaster");
							sbrSQL.AppendLine("WHERE iPartyLedgerID IS NULL");
							sbrSQL.AppendLine("   AND iItemCode = @iItemCode");
							sbrSQL.AppendLine("   AND iPartySGroupID IS NULL");
							sbrSQL.AppendLine("   AND iSGroupCode IS NULL");
							sbrSQL.AppendLine("   AND dteStartDate = (");
							sbrSQL.AppendLine("      SELECT MAX(dteStartDate)");
							sbrSQL.AppendLine("      FROM SaleDiscountMaster");
							sbrSQL.AppendLine("      WHERE iPartyLedgerID IS NULL");
							sbrSQL.AppendLine("         AND iItemCode = @iItemCode");
							sbrSQL.AppendLine("         AND iPartySGroupID IS NULL");
							sbrSQL.AppendLine("         AND iSGroupCode IS NULL");
							sbrSQL.AppendLine("      )");
							sCmd.CommandText = sbrSQL.ToString();
							sCmd.ExecuteNonQuery();
						} else {
							sbrSQL.Length = 0;
							sbrSQL.AppendLine("DECLARE @dteLastDate SMALLDATETIME;");
							sbrSQL.AppendLine("SET @dteLastDate = (");
							sbrSQL.AppendLine("      SELECT MAX(dteStartDate)");
							sbrSQL.AppendLine("      FROM SaleDiscountMaster");
							sbrSQL.AppendLine("      WHERE iPartyLedgerID IS NULL");
							sbrSQL.AppendLine("         AND iItemCode = @iItemCode");
							sbrSQL.AppendLine("         AND iPartySGroupID IS NULL");
							sbrSQL.AppendLine("         AND iSGroupCode IS NULL");
							sbrSQL.AppendLine("      );");
							sbrSQL.AppendLine("");
							sbrSQL.AppendLine("IF @dteLastDate IS NULL");
							sbrSQL.AppendLine("BEGIN");
							sbrSQL.AppendLine("   INSERT INTO SaleDiscountMaster (");
							sbrSQL.AppendLine("      iPartyLedgerID,");
							sbrSQL.AppendLine("      iItemCode,");
							sbrSQL.AppendLine("      iPartySGroupID,");
							sbrSQL.AppendLine("      iSGroupCode,");
							sbrSQL.AppendLine("      dteStartDate,");
							sbrSQL.AppendLine("      dPercent,");
							sbrSQL.AppendLine("      dAmount,");
							sbrSQL.AppendLine("      iDiscountLedgerID,");
							sbrSQL.AppendLine("      vBasedOn");
							sbrSQL.AppendLine("      )");
							sbrSQL.AppendLine("   VALUES (");
							sbrSQL.AppendLine("      NULL,");
							sbrSQL.AppendLine("      @iItemCode,");
							sbrSQL.AppendLine("      NULL,");
							sbrSQL.AppendLine("      NULL,");
							sbrSQL.AppendLine("      @dteStartDate,");
							sbrSQL.AppendLine("      @dPercent,");
							sbrSQL.AppendLine("      0,");
							sbrSQL.AppendLine("      NULL,");
							sbrSQL.AppendLine("      N'Product Value'");
							sbrSQL.AppendLine("      )");
							sbrSQL.AppendLine("END");
							sbrSQL.AppendLine("ELSE");
							sbrSQL.AppendLine("BEGIN");
							sbrSQL.AppendLine("   UPDATE SaleDiscountMaster");
							sbrSQL.AppendLine("   SET dPercent = @dPercent,");
							sbrSQL.AppendLine("      dteStartDate = @dteStartDate");
							sbrSQL.AppendLine("   WHERE iPartyLedgerID IS NULL");
							sbrSQL.AppendLine("      AND iItemCode = @iItemCode");
							sbrSQL.AppendLine("      AND iPartySGroupID IS NULL");
							sbrSQL.AppendLine("      AND iSGroupCode IS NULL");
							sbrSQL.AppendLine("      AND dteStartDate = @dteLastDate");
							sbrSQL.AppendLine("END");
							sCmd.CommandText = sbrSQL.ToString();
							sCmd.Parameters.Add("@dPercent", SqlDbType.Float).Value = dblValue;
							sCmd.Parameters.Add("@dteStartDate", SqlDbType.SmallDateTime).Value = this.dtpSaleCashDiscStartDate.Value;
							sCmd.ExecuteNonQuery();
						}
					}
					// Runs after the opening and batch changes above, so UpdateProductBalances
					// works from the rewritten stock data.
					sCmd.Parameters.Clear();
					sCmd.CommandText = "UpdateProductBalances";
					sCmd.CommandType = CommandType.StoredProcedure;
					sCmd.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = lngProductCode;
					sCmd.ExecuteNonQuery();
					sCmd.Parameters.Clear();
					sCmd.CommandType = CommandType.Text;
					#region Save additional form input information
					// Template data is always deleted first. Clearing the template therefore
					// removes any stored field values, and rows are re-inserted only when a
					// template is set.
					sCmd.CommandText = "DELETE FROM ItemsTempleteData WHERE iItemCode = @iItemCode;";
					sCmd.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = lngProductCode;
					sCmd.ExecuteNonQuery();
					if(objProductTemplateCode != DBNull.Value) {
						sCmd.Parameters.Clear();
						sCmd.CommandText = "INSERT INTO ItemsTempleteData (iItemCode, iFieldID, vFieldValue) VALUES (@iItemCode, @iFieldID, @vFieldValue);";
						// The parameters are declared with NULL placeholders; each row then sets
						// its own values before executing.
						sCmd.Parameters.Add("@iItemCode", SqlDbType.BigInt).Value = DBNull.Value;
						sCmd.Parameters.Add("@iFieldID", SqlDbType.BigInt).Value = DBNull.Value;
						sCmd.Parameters.Add("@vFieldValue", SqlDbType.NVarChar, 255).Value = DBNull.Value;
						for(int i = 0; i < this.dgvfiAdditionalData.RowCount; i++) {
							sCmd.Parameters["@iItemCode"].Value = lngProductCode;
							sCmd.Parameters["@iFieldID"].Value = this.dgvfiAdditionalData[0, i].Tag;
							sCmd.Parameters["@vFieldValue"].Value = this.dgvfiAdditionalData[1, i].Value;
							sCmd.ExecuteNonQuery();
						}
						// In four-column mode, columns 2 and 3 hold a second set of field ID and
						// value pairs, which are saved the same way.
						if(this.dgvfiAdditionalData.CurrentFormInputMode == DataGridViewFormInput.FormInputMode.FourColumn) {
							// The second column pair holds the fields left over after the first
							// pair fills RowCount rows. With 7 fields in 4 rows, rows 0 to 2 of
							// columns 2 and 3 are saved.
							for(int i = 0; i < (this.dgvfiAdditionalData.DataFieldCount - this.dgvfiAdditionalData.RowCount); i++) {
								sCmd.Parameters["@iItemCode"].Value = lngProductCode;
								sCmd.Parameters["@iFieldID"].Value = this.dgvfiAdditionalData[2, i].Tag;
								sCmd.Parameters["@vFieldValue"].Value = this.dgvfiAdditionalData[3, i].Value;
								sCmd.ExecuteNonQuery();
							}
						}
					}
					#endregion
					// Called before the commit, so a failure here also rolls back the product
					// update.
					UpdateProductImage(lngProductCode);
					sTran.Commit();
					// Clearing the reference keeps the catch blocks from attempting a rollback
					// after a successful commit.
					sTran = null;
					// Records the saved product and its batch setting for other code in the form
					// to read after a successful save.
					this._iLastProcessedID = lngProductCode;
					this._bolLastProcessBatchable = this.chkBatchEnabled.Checked;
					return true;
				}
			}
			catch(SqlException ex) {
				// The rollback is wrapped in its own try so that a rollback failure does not hide
				// the original error.
				try {
					if(sTran != null) {
						sTran.Rollback();
					}
				} catch { }
				sTran = null;
				try {
					// The SQL error is translated into a library exception and rethrown here so
					// the catch clauses below can handle it by type.
					throw DBH.GetDBLibSQLException(ex);
				}
				catch(DBLibWarning ex2) {
					Msg.ShowError(ex2.Message);
					return false;
				}
				catch(DBLibPrimaryIndexUniqueIndexViolation) {
					// Unique-index violations are shown as a duplicate product name, alias, code
					// or barcode message.
					Msg.ShowError("Duplicate value exists in product name, alias, code or barcode field");
					return false;
				}
				catch(DBLibForeignKeyViolation ex4) {
					Msg.ShowError("Reference violation error occurred while saving the product.\r\nPlease reopen the form and try again");
					// Logs the inner exception's message together with this method's name and its
					// declaring type.
					Program.LogEvent(ex4.InnerException.Message, REventType.iTError, System.Reflection.MethodInfo.GetCurrentMethod().Name, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name);
					return false;
				}
				catch(DBLibSqlException ex5) {
					Msg.ShowError(ex5.Message);
					Program.LogEvent(ex5.InnerException.Message, REventType.iTError, System.Reflection.MethodInfo.GetCurrentMethod().Name, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name);
					return false;
				}
				catch(Exception ex3) {
					Msg.ShowError(ex3.Message);
					StringBuilder sbrMessage = new StringBuilder(ex3.Message);
					if(ex3.InnerException != null) {
						sbrMessage.AppendLine();
						sbrMessage.AppendLine(ex3.InnerException.Message);
					}
					Program.LogEvent(sbrMessage.ToString(), REventType.iTError, System.Reflection.MethodInfo.GetCurrentMethod().Name, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name);
					return false;
				}
			}
			catch(Exception ex) {
				try {
					if(sTran != null) {
						sTran.Rollback();
					}
				} catch { }
				sTran = null;
				Msg.ShowError(ex.Message);
				StringBuilder strMessage = new StringBuilder(ex.Message);
				if(ex.InnerException != null) {
					strMessage.AppendLine();
					strMessage.AppendLine(ex.InnerException.Message);
				}
				Program.LogEvent(strMessage.ToString(), REventType.iTError, System.Reflection.MethodInfo.GetCurrentMethod().Name, System.Reflection.MethodInfo.GetCurrentMethod().DeclaringType.Name);
				return false;
			}
			finally {
				// Runs on every exit path, including the early returns, so the cursor is always
				// reset.
				Cursor.Current = Cursors.Default;
			}
		}
		#endregion
	}
}
