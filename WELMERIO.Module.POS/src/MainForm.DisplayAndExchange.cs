/*
 * Fills the POS main form's display areas, loads chosen lines of an earlier sale into the exchange
 * grid, opens the sale promotion and discount scheme setup forms, and totals discount and tax
 * lines. LoadProductFromExchangeSaleDoc reads a header table and a line table and hands each
 * selected line to AddProductToExchangeGridFromSaleDoc. That method stores a
 * ProductAdditionalDetails object, with the source bill attached, in the Barcode cell's Tag.
 * DisplayProductDetails later reads the same Tag to fill the product panel. GetDiscountTaxData
 * merges discount and tax lines from all grid rows, with exchange rows counted negative, into one
 * list for the discount and tax grid.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Controls;
using WELMERIO.Controls.Extended;
using WELMERIO.Core;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Data.Structure;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Module.POS
{
	internal partial class MainForm : FormExtended
	{
		#region Generated Partial and Display


		/// <summary>
		/// Sets every preview total back to zero text and clears the Tag on the net total, so no
		/// value from the previous bill stays attached to that label. It also locks the cash
		/// discount box and empties the preview grid.
		/// </summary>
		private void ClearBillPreviewDisplay()
		{
			this.lblPreviewProdVal.Text = "0.00";
			this.lblPreviewDisc.Text = "0.00";
			this.lblPreviewTax.Text = "0.00";
			this.lblPreviewTerm.Text = "0.00";
			this.lblNetTotalFigure.Text = "0.00";
			this.lblNetTotalFigure.Tag = null;
			this.numApplyCashDiscount.Text = "0.00";
			this.numApplyCashDiscount.ReadOnly = true;

			this.dgvPreview.Rows.Clear();
		}
		/// <summary>
		/// Works for both the item grid and the exchange grid, because both keep product details in
		/// the Barcode cell's Tag. It returns without changing the panel for a negative row index,
		/// which grid events report for the header, or for a row whose Tag is empty, such as a
		/// fresh blank row.
		/// </summary>
		private void DisplayProductDetails(int iRowIndex, DataGridView dgvItemOrExchange)
		{
			if (iRowIndex < 0 || dgvItemOrExchange[GridIndex.Barcode, iRowIndex].Tag == null)
			{
				return;
			}

			// The Tag must hold a ProductAdditionalDetails object, as
			// AddProductToExchangeGridFromSaleDoc sets it. Any other type throws
			// InvalidCastException here.
			ProductAdditionalDetails addlDetails = (ProductAdditionalDetails)dgvItemOrExchange[GridIndex.Barcode, iRowIndex].Tag;

			// The product name comes from FormattedValue, so the panel shows the same text as the
			// grid cell. MRP is formatted to two decimals, so 125.5 shows as "125.50".
			this.DispalyProductDetails(
				dgvItemOrExchange[GridIndex.Product, iRowIndex].FormattedValue.ToString(),
				addlDetails.Group.Str,
				addlDetails.Category.Str,
				addlDetails.MRP.ToString("0.00"),
				addlDetails.ProductID.ToString(),
				addlDetails.Agent.Str,
				addlDetails.ItemDescription
				);
		}
		/// <summary>
		/// Takes text that is already formatted and only copies it into the product labels. Number
		/// formatting is left to the caller.
		/// </summary>
		private void DispalyProductDetails(string sProduct, string sGroup, string sCategory, string sMRP, string sPID, string sAgent, string sDescription)
		{
			this.lblDispProduct.Text = sProduct;

			this.lblDispGroup.Text = sGroup;
			this.lblDispCategory.Text = sCategory;
			this.lblDispMRP.Text = sMRP;
			this.lblDispPID.Text = sPID;
			this.lblDispAgent.Text = sAgent;
			this.lblDispDescription.Text = sDescription;
		}
		/// <summary>
		/// Reads only row 0 of the party table, so the table must have at least one row. The ledger
		/// name is shown for every ledger. Contact, credit and balance details are filled only for
		/// debtor and creditor ledgers, and GST labels only when GST is enabled.
		/// </summary>
		private void DisplayPartyDetails(DataTable dtPartyLedger)
		{
			string sLedgerName =
				dtPartyLedger.Rows[0]["vLedgerName"].ToString();

			///					TRADE LEDGER OR CASH
			this.lblPartyLedgerName.Text = sLedgerName;

			///					PARTY LEDGER
			string sPartyName = "";
			string sPartyPhone = "";
			string sEmail = "";
			string sCity = "";
			string sCreditLimitDay = "";
			string sCreditLimitAmount = "";
			string strLedgerBalance = "";
			string sGSTIN = "";
			string sInvoiceType = "";
			string sInvoiceCategory = "";
			string sTaxInvoiceType = "";

			// The nature is trimmed so that padded database text still matches the two nature
			// names below.
			string sLedgerNature = dtPartyLedger.Rows[0]["vLedgerNature"].ToString().Trim();

			// Any other ledger nature, such as a cash ledger, leaves the contact, credit, balance
			// and GSTIN labels as empty strings.
			if (sLedgerNature == "Sundry Debtors" ||
				sLedgerNature == "Sundry Creditors")
			{
				// Salutation and contact name are joined with a space and then trimmed, so an
				// empty salutation gives "Name" and not " Name".
				sPartyName = (dtPartyLedger.Rows[0]["vSalutation"].ToString() + " " + dtPartyLedger.Rows[0]["vContactName"].ToString()).Trim();
				sPartyPhone = dtPartyLedger.Rows[0]["vPhone"].ToString();
				sEmail = dtPartyLedger.Rows[0]["vEmail"].ToString();
				sCity = dtPartyLedger.Rows[0]["vCity"].ToString();
				sCreditLimitDay = dtPartyLedger.Rows[0]["iCreditLimitDay"].ToString();
				sCreditLimitAmount = dtPartyLedger.Rows[0]["dCreditLimitAmount"].ToString();
				// Unlike the credit limit fields, which show their raw ToString text, the balance
				// is converted to a double so it always shows two decimals.
				strLedgerBalance = Convert.ToDouble(dtPartyLedger.Rows[0]["dBalance"]).ToString("0.00");

				if (CachedCompanySetting.Default.IsGSTEnabled)
				{
					long lPartyProvinceID = Core.RUtil.MyCore.GetLong(dtPartyLedger.Rows[0]["iProvinceID"]);
					long lPartyCountryID = Core.RUtil.MyCore.GetLong(dtPartyLedger.Rows[0]["iCountryID"]);
					sGSTIN = dtPartyLedger.Rows[0]["vGSTNo"].ToString();

					// The place of supply is chosen in this order: same province as the company
					// gives Intra-State, otherwise same country gives Inter-State, otherwise
					// Export. A party in the same country but another province, with a GSTIN, gets
					// Inter-State and B2B. Without a GSTIN it gets Inter-State and B2C.
					if (lPartyProvinceID == CachedCompanySetting.Default.CompanyProvinceID)
					{
						sTaxInvoiceType = "Intra-State";
						sInvoiceCategory = sGSTIN.Length == 0 ? "B2C" : "B2B";
					}
					else if (lPartyCountryID == CachedCompanySetting.Default.CompanyCountryID)
					{
						sTaxInvoiceType = "Inter-State";
						sInvoiceCategory = sGSTIN.Length == 0 ? "B2C" : "B2B";
					}
					else
					{
						sTaxInvoiceType = "Export";
						sInvoiceCategory = "B2C";
					}
				}
			}
			else if (CachedCompanySetting.Default.IsGSTEnabled)
			{
				// When GST is disabled, both invoice labels stay empty whatever the ledger nature.
				sTaxInvoiceType = "Intra-State";
				sInvoiceCategory = "B2C";	//	IN CASE OF OTHER LEDGER NOT DEBTOR OR CREDITOR ALWAYS INTRASTATE WITH B2C
			}

			this.lblDispPartyLedger.Text = sLedgerName;
			this.lblDispPartyName.Text = sPartyName;
			this.lblDispPartyPhone.Text = sPartyPhone;
			this.lblDispPartyEmail.Text = sEmail;
			this.lblDispPartyCity.Text = sCity;
			this.lblDispPartyLimitDay.Text = sCreditLimitDay;
			this.lblDispPartyLimitAmount.Text = sCreditLimitAmount;
			this.lblDispPartyBalance.Text = strLedgerBalance;
			this.lblDispPartyGSTIN.Text = sGSTIN;
			// The B2B or B2C category goes to the invoice type label. The Intra-State, Inter-State
			// or Export value goes to the PoS label.
			this.lblDispPartyInvoiceType.Text = sInvoiceCategory;
			this.lblDispPartyPoS.Text = sTaxInvoiceType;

			// Keeps the ledger nature and ledger ID on the label as a StringLong, so they travel
			// with the display without parsing label text.
			StringLong strLong = new StringLong(sLedgerNature, Convert.ToInt64(dtPartyLedger.Rows[0]["iLedgerID"]));
			this.lblDispPartyLedger.Tag = strLong;
		}

		/// <summary>
		/// Returns silently when either table is null or empty, or when no line has bolSelected
		/// set. Header values such as document number, party and inclusive-tax flag are read once
		/// from row 0 and shared by every added row. Errors are shown and logged but not rethrown,
		/// so rows added before a failure stay in the grid.
		/// </summary>
		private void LoadProductFromExchangeSaleDoc(DataTable dtDocLevelDT, DataTable dtRowLevelDT)
		{
			if (dtDocLevelDT == null || dtRowLevelDT == null || dtDocLevelDT.Rows.Count == 0 || dtRowLevelDT.Rows.Count == 0)
			{
				return;
			}

			DBH dbh = null;
			try
			{
				// A DataTable filter expression, so the line table needs a bolSelected column. A
				// missing column throws, and that error is caught below.
				DataRow[] selectedProductRows = dtRowLevelDT.Select("bolSelected=1");

				if (selectedProductRows.Length == 0)
				{
					return;
				}

				// The connection object is created only after at least one selected line is found,
				// so an empty selection opens nothing. It is passed to each add call and closed in
				// the finally block.
				dbh = new DBH("Load Exchange Product Details", true);

				long iDocNo = Convert.ToInt64(dtDocLevelDT.Rows[0]["iDocNo"]);

				long iShowDocNo = Convert.ToInt64(dtDocLevelDT.Rows[0]["iShowID"]);

				DateTime dteDocDate = Convert.ToDateTime(dtDocLevelDT.Rows[0]["dteDocDate"]);

				long iPartyLedgerID = Convert.ToInt64(dtDocLevelDT.Rows[0]["iDRLedgerID"]);
				string sPartyLedgerName = dtDocLevelDT.Rows[0]["vLedgerName"].ToString();
				bool bolInclusiveTax = Convert.ToBoolean(dtDocLevelDT.Rows[0]["bolInclusiveTax"]);

				int iSelectedProductRowCount = selectedProductRows.Length;


				string sBarcode;
				long lProductID;
				string sItemFullName;
				StringLong slPrimaryUnit;
				StringLong slSecondaryUnit;
				StringLong slGroup;
				StringLong slCategory;
				StringLong slAgent;
				double dMRP;
				double dConvF;
				double dQty;
				bool bolSaleUnitPrimary;
				string sUnit;
				double dItemRate;
				double dDiscount;
				double dTaxAmt;
				string sItemDescription;
				bool bolStockable;
				int iItemSL;


				for (int iRow = 0; iRow < iSelectedProductRowCount; iRow++)
				{
					sBarcode = selectedProductRows[iRow]["vBarcode"].ToString();
					lProductID = Convert.ToInt64(selectedProductRows[iRow]["iItemCode"]);
					sItemFullName = selectedProductRows[iRow]["vItemFullName"].ToString();

					slPrimaryUnit = new StringLong(selectedProductRows[iRow]["vPUnitName"].ToString(), Convert.ToInt64(selectedProductRows[iRow]["iPUnitCode"]));
					slSecondaryUnit = new StringLong(selectedProductRows[iRow]["vSUnitName"].ToString(), Convert.ToInt64(selectedProductRows[iRow]["iSUnitCode"]));

					slGroup = new StringLong(selectedProductRows[iRow]["vPGroupName"].ToString(), Convert.ToInt64(selectedProductRows[iRow]["iPGroupCode"]));
					slCategory = new StringLong(selectedProductRows[iRow]["vSGroupName"].ToString(), Convert.ToInt64(selectedProductRows[iRow]["iSGroupCode"]));
					slAgent = new StringLong(selectedProductRows[iRow]["vAgentName"].ToString(), Convert.ToInt64(selectedProductRows[iRow]["iAgentID"]));

					dMRP = Convert.ToDouble(selectedProductRows[iRow]["dMRP"]);

					dQty = Convert.ToDouble(selectedProductRows[iRow]["dMainQty"]);
					///	Always DocQty as the rows are selected product rows only

					bolSaleUnitPrimary = (selectedProductRows[iRow]["iPUnitCode"].ToString() == selectedProductRows[iRow]["iUnitCode"].ToString());
					// The sale-unit flag above compares the line's unit code with the primary unit
					// code as text. When they match, the primary unit name is shown; otherwise the
					// secondary unit name is shown.
					sUnit = (bolSaleUnitPrimary ? slPrimaryUnit.Str : slSecondaryUnit.Str);

					dConvF = Convert.ToDouble(selectedProductRows[iRow]["dUnitConvFactor"]);

					dItemRate = Convert.ToDouble(selectedProductRows[iRow]["dRate"]);
					dDiscount = Convert.ToDouble(selectedProductRows[iRow]["dDiscountTotal"]);
					dTaxAmt = Convert.ToDouble(selectedProductRows[iRow]["dTaxTotal"]);

					// With a positive show number, the description becomes a reference to the
					// source bill. Show number 42 gives "Bill No.: 00042 Dated: " plus the date as
					// dd/MM/yyyy, then a line break and the line's narration. Numbers above 99999
					// keep all their digits. Otherwise the item's own description is used.
					if (iShowDocNo > 0)
					{
						sItemDescription = "Bill No.: " + iShowDocNo.ToString("00000") + " Dated: " + dteDocDate.ToString("dd/MM/yyyy") + "\r\n" + selectedProductRows[iRow]["vNarration"].ToString();
					}
					else
					{
						sItemDescription = selectedProductRows[iRow]["vItemDescription"].ToString();
					}
					bolStockable = Convert.ToBoolean(selectedProductRows[iRow]["bolStockable"]);
					// iSL is the line's serial in the source sale document. It is stored with the
					// bill details so the exchanged row points back to that exact line.
					iItemSL = Convert.ToInt32(selectedProductRows[iRow]["iSL"]);

					/////
					/////		ADDING ITEM IN THE GRID
					/////
					this.AddProductToExchangeGridFromSaleDoc(
						dbh,
						iDocNo,
						iShowDocNo,
						iItemSL,
						dteDocDate,
						iPartyLedgerID,
						sPartyLedgerName,
						bolInclusiveTax,
						sBarcode,
						lProductID,
						sItemFullName,
						slPrimaryUnit,
						slSecondaryUnit,
						bolSaleUnitPrimary,
						sUnit,
						dConvF,
						dQty,
						dItemRate,
						dMRP,
						dDiscount,
						dTaxAmt,
						slGroup,
						slCategory,
						slAgent,
						sItemDescription,
						bolStockable
						);
				}
			}
			catch (Exception ex)
			{
				// The user sees only the message text, while the logger receives the whole
				// exception.
				Msg.ShowError(ex.Message);

				Program.Logger.LogException(ex);
			}
			finally
			{
				if (dbh != null)
				{
					dbh.CloseConnection();
				}
			}
		}
		/// <summary>
		/// Appends one row and returns its index. SL is the index plus one. Amount is quantity
		/// times rate rounded to two places, with discount and tax not applied. For example, 1.5 ×
		/// 10.25 = 15.375 is stored as 15.38.
		/// </summary>
		private int AddProductToExchangeGridFromSaleDoc(
			DBH dbh,
			long iDocNo,
			long iShowDocNo,
			int iItemSL,
			DateTime dteDocDate,
			long iPartyLedgerID,
			string sPartyLedgerName,
			bool bolInclusiveTax,
			string sBarcode,
			long lProductID,
			string sItemFullName,
			StringLong slPrimaryUnit,
			StringLong slSecondaryUnit,
			bool bolSaleUnitPrimary,
			string sUnit,
			double dConvF,
			double dQty,
			double dItemRate,
			double dMRP,
			double dDiscount,
			double dTax,
			StringLong slGroup,
			StringLong slCategory,
			StringLong slAgent,
			string sItemDescription,
			bool bolStockable
			)
		{
			int iRowIndex = this.dgvExchange.Rows.Add();

			double dActTotal = Math.Round((dQty * dItemRate), 2);
			this.dgvExchange[GridIndex.SL, iRowIndex].Value = (iRowIndex + 1);
			this.dgvExchange[GridIndex.Barcode, iRowIndex].Value = sBarcode;
			this.dgvExchange[GridIndex.Product, iRowIndex].Value = sItemFullName;
			this.dgvExchange[GridIndex.Qty, iRowIndex].Value = dQty;
			this.dgvExchange[GridIndex.Unit, iRowIndex].Value = sUnit;
			this.dgvExchange[GridIndex.Rate, iRowIndex].Value = dItemRate;
			this.dgvExchange[GridIndex.Amount, iRowIndex].Value = dActTotal;

			ProductAdditionalDetails pADetails = new ProductAdditionalDetails(
				lProductID, slPrimaryUnit, slSecondaryUnit, slGroup,
				slCategory, slAgent, dMRP, dConvF, bolSaleUnitPrimary, sItemDescription, bolStockable
				);
			// Product details go in the Barcode Tag, and the source bill details hang off them
			// through ExchangeBillDetails. From this one Tag, the row yields its document number,
			// line serial, party and inclusive-tax flag.
			this.dgvExchange[GridIndex.Barcode, iRowIndex].Tag = pADetails;
			ProductExchangeBillDetails pEBDetails = new ProductExchangeBillDetails(
				iDocNo, iShowDocNo, iItemSL, dteDocDate, iPartyLedgerID, sPartyLedgerName, bolInclusiveTax
				);
			pADetails.ExchangeBillDetails = pEBDetails;

			return iRowIndex;
		}

		/// <summary>
		/// Shows the option dialog again after each scheme form closes, so several schemes can be
		/// edited in turn. Any result other than OK ends the loop. The chosen text is matched
		/// against the list entries by exact string equality, so the dialog must return an entry
		/// unchanged.
		/// </summary>
		private void ShowSalePromotionSchemeForm()
		{
			try
			{
				List<string> lstPromotionSchemeOptions = new List<string>(10);

				lstPromotionSchemeOptions.Add("1. Product-wise");
				lstPromotionSchemeOptions.Add("2. Product Group + Category-wise");
				lstPromotionSchemeOptions.Add("3. Product Group-wise");
				lstPromotionSchemeOptions.Add("4. Product Category-wise");

				OptionSelectionDialog dlg = new OptionSelectionDialog("Please select Sale Promotion Scheme option", lstPromotionSchemeOptions);

				while (dlg.ShowDialog() == DialogResult.OK)
				{
					string sOption = dlg.RetultOption;

					Form frmPromotionScheme;
					if (sOption == lstPromotionSchemeOptions[0])
					{
						frmPromotionScheme = new SalePromotionScheme(SalePromotionScheme.Mode.Product);
					}
					else if (sOption == lstPromotionSchemeOptions[1])
					{
						frmPromotionScheme = new SalePromotionScheme(SalePromotionScheme.Mode.ProductGroupCategory);
					}
					else if (sOption == lstPromotionSchemeOptions[2])
					{
						frmPromotionScheme = new SalePromotionScheme(SalePromotionScheme.Mode.ProductGroup);
					}
					else if (sOption == lstPromotionSchemeOptions[3])
					{
						frmPromotionScheme = new SalePromotionScheme(SalePromotionScheme.Mode.ProductCategory);
					}
					else
					{
						// Text matching none of the four entries throws. The catch below logs it,
						// which also ends the loop.
						throw new Exception("Unknown Sale Promotion Scheme Type");
					}

					frmPromotionScheme.ShowDialog(this);
				}
			}
			catch (Exception ex)
			{
				// Builds the log text from the exception message, plus the inner exception's
				// message on a new line when there is one. It is logged as iTError with the method
				// and class names taken by reflection. No message box is shown.
				StringBuilder sb1 = new StringBuilder(ex.Message);
				if (ex.InnerException != null)
				{
					sb1.AppendLine();
					sb1.AppendLine(ex.InnerException.Message);
				}

				Program.Logger.LogEvent(
					sb1.ToString(),
					REventType.iTError,
					System.Reflection.MethodBase.GetCurrentMethod().Name,
					System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name
					);
			}
		}
		/// <summary>
		/// Follows the same loop and logging pattern as the promotion scheme method. The eleven
		/// entries map by position to SaleDiscountScheme modes, with the last one opening the
		/// overall setting.
		/// </summary>
		private void ShowSaleDiscountSchemeForm()
		{
			try
			{
				List<string> lstDiscountSchemeOptions = new List<string>(10);

				lstDiscountSchemeOptions.Add("1. Party-wise + Product-wise");
				lstDiscountSchemeOptions.Add("2. Party-wise");
				lstDiscountSchemeOptions.Add("3. Party Category-wise + Product-wise");
				lstDiscountSchemeOptions.Add("4. Party-wise + Product Group-wise");
				lstDiscountSchemeOptions.Add("5. Party-wise + Product Category-wise");
				lstDiscountSchemeOptions.Add("6. Party Category-wise");
				lstDiscountSchemeOptions.Add("7. Product-wise");
				lstDiscountSchemeOptions.Add("8. Product Group + Category-wise");
				lstDiscountSchemeOptions.Add("9. Product Group-wise");
				lstDiscountSchemeOptions.Add("10. Product Category-wise");
				lstDiscountSchemeOptions.Add("11. Overall Setting");

				OptionSelectionDialog dlg = new OptionSelectionDialog("Please select Sale Discount Scheme option", lstDiscountSchemeOptions);

				while (dlg.ShowDialog() == DialogResult.OK)
				{
					string sOption = dlg.RetultOption;

					Form frmDiscountScheme;
					if (sOption == lstDiscountSchemeOptions[0])
					{
						frmDiscountScheme = new SaleDiscountScheme(SaleDiscountScheme.Mode.Party_Product);
					}
					else if (sOption == lstDiscountSchemeOptions[1])
					{
						frmDiscountScheme = new SaleDiscountScheme(SaleDiscountScheme.Mode.Party);
					}
					else if (sOption == lstDiscountSchemeOptions[2])
					{
						frmDiscountScheme = new SaleDiscountScheme(SaleDiscountScheme.Mode.PartyCategory_Product);
					}
					else if (sOption == lstDiscountSchemeOptions[3])
					{
						frmDiscountScheme = new SaleDiscountScheme(SaleDiscountScheme.Mode.Party_ProductGroup);
					}
					else if (sOption == lstDiscountSchemeOptions[4])
					{
						frmDiscountScheme = new SaleDiscountScheme(SaleDiscountScheme.Mode.Party_ProductCategory);
					}
					else if (sOption == lstDiscountSchemeOptions[5])
					{
						frmDiscountScheme = new SaleDiscountScheme(SaleDiscountScheme.Mode.PartyCategory);
					}
					else if (sOption == lstDiscountSchemeOptions[6])
					{
						frmDiscountScheme = new SaleDiscountScheme(SaleDiscountScheme.Mode.Product);
					}
					else if (sOption == lstDiscountSchemeOptions[7])
					{
						frmDiscountScheme = new SaleDiscountScheme(SaleDiscountScheme.Mode.ProductGroupCategory);
					}
					else if (sOption == lstDiscountSchemeOptions[8])
					{
						frmDiscountScheme = new SaleDiscountScheme(SaleDiscountScheme.Mode.ProductGroup);
					}
					else if (sOption == lstDiscountSchemeOptions[9])
					{
						frmDiscountScheme = new SaleDiscountScheme(SaleDiscountScheme.Mode.ProductCategory);
					}
					else if (sOption == lstDiscountSchemeOptions[10])
					{
						frmDiscountScheme = new SaleDiscountScheme(SaleDiscountScheme.Mode.Overall);
					}
					else
					{
						throw new Exception("Unknown Discount Scheme Type");
					}

					frmDiscountScheme.ShowDialog(this);
				}
			}
			catch (Exception ex)
			{
				StringBuilder sb1 = new StringBuilder(ex.Message);
				if (ex.InnerException != null)
				{
					sb1.AppendLine();
					sb1.AppendLine(ex.InnerException.Message);
				}

				Program.Logger.LogEvent(
					sb1.ToString(),
					REventType.iTError,
					System.Reflection.MethodBase.GetCurrentMethod().Name,
					System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name
					);
			}
		}

		/// <summary>
		/// Merges every row's discount and tax lines by percent and ledger. Exchange rows subtract
		/// instead of add. Ledger names are looked up in a single call for all IDs. The returned
		/// list holds discounts first, marked '-', then taxes, marked '+'. With no lines at all, an
		/// empty list comes back and no lookup is made.
		/// </summary>
		private List<DiscTaxGridData> GetDiscountTaxData(DBH dbh, List<ProductGridRowData> lstProductGridData)
		{
			// The key joins percent and ledger ID with this character. Splitting on it later gives
			// back the two parts, since neither a number's text nor an ID contains it.
			const char KEY_SEPERATOR = '¶';

			int iRowCount;
			string strDiscountTaxKey;

			LIDataCollection lidcDiscountTax;
			Dictionary<string, double> dicDiscount = new Dictionary<string, double>();
			Dictionary<string, double> dicTax = new Dictionary<string, double>();
			List<long> lstLedgerID = new List<long>();

			double dProductSign;
			double dProdDiscTax;
			int iListCount;
			foreach (ProductGridRowData rowData in lstProductGridData)
			{
				// Suppose a sale row has a 5% discount of 10 on ledger 12, and an exchange row has
				// the same percent and ledger with 4. They share one key, and the stored total
				// becomes 10 − 4 = 6.
				dProductSign = rowData.bolExchangeRow ? -1 : 1; ///		HOLD THE SIGN OF ADDITION CONTRIBUTION USING THE PRODUCT SIGN

				///		DISCOUNT PREPARE
				lidcDiscountTax = rowData.lidcDicount;
				iRowCount = lidcDiscountTax.LIDataList.Count;
				for (int i = 0; i < iRowCount; i++)
				{
					// The same ledger at two different percents gives two keys and so two grid
					// lines. The same percent and ledger on several rows collapses into one line.
					strDiscountTaxKey = lidcDiscountTax.LIDataList[i].Percent + KEY_SEPERATOR.ToString() + lidcDiscountTax.LIDataList[i].LedgerID;

					dProdDiscTax = lidcDiscountTax.LIDataList[i].Amount * dProductSign;

					// A ledger ID is recorded only when a key is first seen. One ledger can still
					// be recorded more than once, through different percents or through both the
					// discount and tax maps.
					if (dicDiscount.ContainsKey(strDiscountTaxKey))
					{
						///		ADD TO EXISTING
						dicDiscount[strDiscountTaxKey] = dicDiscount[strDiscountTaxKey] + dProdDiscTax;
					}
					else
					{
						///		ADD NEW ENTRY
						dicDiscount.Add(strDiscountTaxKey, dProdDiscTax);
						///		GATHER LEDGERID TO GET LEDGERINFO LATER ON
						lstLedgerID.Add(lidcDiscountTax.LIDataList[i].LedgerID);
					}
				}

				///		TAX PREPARE
				lidcDiscountTax = rowData.lidcTax;
				iRowCount = lidcDiscountTax.LIDataList.Count;
				for (int i = 0; i < iRowCount; i++)
				{
					strDiscountTaxKey = lidcDiscountTax.LIDataList[i].Percent + KEY_SEPERATOR.ToString() + lidcDiscountTax.LIDataList[i].LedgerID;

					dProdDiscTax = lidcDiscountTax.LIDataList[i].Amount * dProductSign;

					if (dicTax.ContainsKey(strDiscountTaxKey))
					{
						///		ADD TO EXISTING
						dicTax[strDiscountTaxKey] = dicTax[strDiscountTaxKey] + dProdDiscTax;
					}
					else
					{
						///		ADD NEW ENTRY
						dicTax.Add(strDiscountTaxKey, dProdDiscTax);
						///		GATHER LEDGERID TO GET LEDGERINFO LATER ON
						lstLedgerID.Add(lidcDiscountTax.LIDataList[i].LedgerID);
					}
				}
			}

			// The combined count serves both as the empty check and as the list's starting
			// capacity.
			iListCount = dicDiscount.Count + dicTax.Count;
			if (iListCount == 0)
			{
				return new List<DiscTaxGridData>();
			}

			List<DiscTaxGridData> listDiscTaxGridData =
					new List<DiscTaxGridData>(iListCount);

			///
			///		GET LEDGERINFO AND POPULATE THE DATAGRIDVIEW
			///
			IEnumerable<long> distinctLedgerIDs = lstLedgerID.Distinct();
			// Distinct removes the repeated IDs gathered above, so each ledger is looked up once.
			Dictionary<long, string> dicLedgerIDName = this.GetLedgerIDNameCollection(distinctLedgerIDs.ToArray(), dbh);

			char[] chr = new char[] { KEY_SEPERATOR };
			string[] splitted;
			DiscTaxGridData discTaxGridData;
			iRowCount = 0;
			///
			///
			///		DISCOUNT ITEMS
			///
			foreach (string strKey in dicDiscount.Keys)
			{
				splitted = strKey.Split(chr, StringSplitOptions.RemoveEmptyEntries);
				discTaxGridData = new DiscTaxGridData();

				// The serial counter is reused and starts from zero. Taxes continue the numbering
				// after discounts: two discount lines make the first tax line number 3.
				discTaxGridData.SL = (++iRowCount);
				discTaxGridData.Percent = Convert.ToDouble(splitted[0]);
				discTaxGridData.PlusMinus = '-';
				// Rounding happens only after summing, so fractions from many rows add up first.
				// For example, 0.333 three times gives 0.999, which rounds to 1.00, where rounding
				// each part would give 0.99.
				discTaxGridData.Amount = Math.Round(dicDiscount[strKey], 2);
				discTaxGridData.LedgerID = this.GetMyItemLedgerElement(Convert.ToInt64(splitted[1]), dicLedgerIDName).MyLong;
				discTaxGridData.Description = "";

				listDiscTaxGridData.Add(discTaxGridData);
			}
			///
			///
			///		TAX ITEMS
			///
			foreach (string strKey in dicTax.Keys)
			{
				splitted = strKey.Split(chr, StringSplitOptions.RemoveEmptyEntries);
				discTaxGridData = new DiscTaxGridData();

				discTaxGridData.SL = (++iRowCount);
				discTaxGridData.Percent = Convert.ToDouble(splitted[0]);
				discTaxGridData.PlusMinus = '+';
				discTaxGridData.Amount = Math.Round(dicTax[strKey], 2);
				discTaxGridData.LedgerID = this.GetMyItemLedgerElement(Convert.ToInt64(splitted[1]), dicLedgerIDName).MyLong;
				discTaxGridData.Description = "";

				listDiscTaxGridData.Add(discTaxGridData);
			}

			return listDiscTaxGridData;
		}
		#endregion Generated Partial and Display
	}
}
