/*
 * Validates the configuration dialog's inputs and saves its product batch settings. ValidateForm
 * checks the controls in a fixed order and stops at the first failure: it switches to the tab
 * concerned, shows a warning and usually focuses the control. SaveBatchSetting copies the batch
 * controls into CachedCompanySetting.Default. Labels for the additional batch fields are kept as
 * FormFieldTemplate lists in the Tag of each count NumericUpDown.
 * ShowBatchAdditionalLabelSettingDialog builds or resizes those lists and marks link-label Tags
 * true. SaveBatchSetting and the Update methods read those Tags and lists and write the results to
 * BatchRawSetting.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Collections.Generic;
using ClosedXML.Excel;

using WELMERIO.Data.Structure;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util;
using WELMERIO.Core.DocTran;
using WELMERIO.Windows.Native;
using WELMERIO.Core.License;
using WELMERIO.Core.SettingProvider;
using WELMERIO.SQL.Script;
using WELMERIO.Report.SalePurchaseRegisters;
using WELMERIO.Report.CaskBankRegisters;
using WELMERIO.Report.MiscellaneousRegisters;
using WELMERIO.Report.TaxRegister;
using WELMERIO.Report.TaxReports;
using WELMERIO.Report.LedgerReports;
using WELMERIO.Report.StockReports;
using WELMERIO.Report.MasterReports;
using WELMERIO.Report.Reconciliation;


namespace WELMERIO.Forms
{
	public partial class ConfigurationDialog : WELMERIO.Core.Util.Forms.FormExtended
	{
		#region Validate Form Input

		/// <summary>
		/// Configuration dialog inputs are validated here
		/// </summary>
		private bool ValidateForm()
		{
			#region General Tab

			// Each check returns false as soon as it fails, so the checks after it do not run on
			// that call and only one warning appears at a time.
			if (txtCompanyName.Text.Length==0)
			{
				tabCtrl.SelectedTab = this.tpGeneral;
				Msg.ShowWarning("Company name cannot be empty");
				txtCompanyName.Select();
				return false;
			}

			if(txtCompanyAlias.Text.Length==0)
			{
				tabCtrl.SelectedTab = this.tpGeneral;
				Msg.ShowWarning("Company alias cannot be empty");
				txtCompanyAlias.Select();
				return false;
			}

			// The "as" cast gives null both when nothing is selected and when the selected item is
			// not a MyItem, and both cases are reported as no selection.
			MyItem cSelCountry = cmbCountry.SelectedItem as MyItem;
			if (cSelCountry==null)
			{
				tabCtrl.SelectedTab = this.tpGeneral;
				Msg.ShowWarning("Country name must be selected");
				cmbCountry.Select();
				return false;
			}

			MyItem cSelProvince = cmbProvince.SelectedItem as MyItem;
			if (cSelProvince==null)
			{
				tabCtrl.SelectedTab = this.tpGeneral;
				Msg.ShowWarning("State / Province name must be selected");
				cmbProvince.Select();
				return false;
			}

			// A country item whose MyLong is 1 also needs a province item whose MyLong is at least
			// 1, so a placeholder province with MyLong 0 or below is refused here.
			if (cSelCountry.MyLong==1L && cSelProvince.MyLong<1L)
			{
				tabCtrl.SelectedTab = this.tpGeneral;
				Msg.ShowWarning("Province name must be selected for India");
				cmbProvince.Select();
				return false;
			}

			// An empty GSTIN is accepted. The format check and the province match run only when
			// some text has been entered.
			if (txtGSTNo.Text.Length>0)
			{
				string strError;

				if (!GenUtil.ValidateGSTIN(txtGSTNo.Text, out strError))
				{
					tabCtrl.SelectedTab = this.tpGeneral;
					Msg.ShowWarning("The GSTIN for the company is invalid" + Environment.NewLine + Environment.NewLine + strError);
					txtGSTNo.Select();
					return false;
				}

				// This runs only after ValidateGSTIN accepted the text. It compares the first two
				// characters, read as an int, with the province's "GovtID" entry. For example, a
				// GSTIN starting "27" passes only when the selected province has a GovtID of 27.
				if (MyCore.GetInt(cSelProvince.GetDicStringValue("GovtID"))!=MyCore.GetInt(txtGSTNo.Text.Substring(0, 2)))
				{
					tabCtrl.SelectedTab = this.tpGeneral;
					Msg.ShowWarning("The province is invalid as per the GSTIN of the company");
					cmbProvince.Select();
					return false;
				}
			}

			// Index 0 of cmbTaxType is the choice this check refuses for that country. A financial
			// year starting on 1 April 2016 is earlier than 1 April 2017 and fails; one starting
			// on 1 April 2017 passes.
			if (cmbTaxType.SelectedIndex==0 && cSelCountry.MyLong==1L && CachedCompanySetting.Default.GetFirstDateOfFinancialYear() < new DateTime(2017, 4, 1))
			{
				tabCtrl.SelectedTab = this.tpGeneral;
				Msg.ShowWarning("GST cannot be enabled for India before financial year 2017-2018");
				cmbTaxType.Select();
				return false;
			}

			#endregion

			#region Modules Tab

			// A FrontDesk database name is required only while the FrontDesk module box is
			// checked.
			if (chkModuleEnableFrontDesk.Checked && vcmbFrontDeskDB.Text.Length==0)
			{
				tabCtrl.SelectedTab = this.tpModules;
				Msg.ShowWarning("FrontDesk database must be selected when the module is enabled");
				chkModuleEnableFrontDesk.Select();
				return false;
			}

			#endregion

			// The current directory is set first so that a relative product image path below
			// resolves against Program.Path. The change applies to the whole process and stays
			// after this method returns.
			Directory.SetCurrentDirectory(Program.Path);

			#region Product Tab

			// When product images are enabled, the path must be non-empty, must exist, and must
			// let a file be created and written there. The checks run in that order.
			if (chkEnableProductImage.Checked)
			{
				string strPath = txtProductImagePath.Text;

				if (strPath.Length>0)
				{
					DirectoryInfo dirInfo = new DirectoryInfo(strPath);

					if (!dirInfo.Exists)
					{
						tabCtrl.SelectedTab = this.tpProduct;
						Msg.ShowWarning("Product image path does not exist");
						return false;
					}

					if (!FileCreateDeleteTest(dirInfo))
					{
						tabCtrl.SelectedTab = this.tpProduct;
						Msg.ShowWarning("File manupulation test failed in the image path specified" + Environment.NewLine + Environment.NewLine + "You may need to set proper security for the path specifed or" + Environment.NewLine + "choose a different path where product image can be saved");
						return false;
					}
				}
				else
				{
					tabCtrl.SelectedTab = this.tpProduct;
					Msg.ShowWarning("Product image path cannot be empty when product image is enabled");
					return false;
				}
			}

			// Checking that an item is selected comes first because unboxing a null SelectedItem
			// to BarcodePrinterMode in the casts below would throw.
			if (cmbBarcodePrinterMode.SelectedIndex < 0)
			{
				tabCtrl.SelectedTab = this.tpBarcode;
				cmbBarcodePrinterMode.Select();
				Msg.ShowWarning("Barcode print mode must have an item selected");
				return false;
			}

			// The template extension is compared without regard to case. Crystal template mode
			// needs a ".rpt" file and custom assembly mode needs a ".gba" file.
			if ((BarcodePrinterMode)cmbBarcodePrinterMode.SelectedItem==BarcodePrinterMode.CRYSTAL_TEMPLATE_WINDOW_MODE)
			{
				if (!txtProdBarcodeTemplete.Text.EndsWith(".rpt", StringComparison.InvariantCultureIgnoreCase))
				{
					tabCtrl.SelectedTab = this.tpBarcode;
					txtProdBarcodeTemplete.Select();
					Msg.ShowWarning("Your Barcode print mode requires a Crystal Report Barcode template file");
					return false;
				}
			}
			else if ((BarcodePrinterMode)cmbBarcodePrinterMode.SelectedItem==BarcodePrinterMode.CUSTOM_ASSEMBLY_MODE)
			{
				if (!txtProdBarcodeTemplete.Text.EndsWith(".gba", StringComparison.InvariantCultureIgnoreCase))
				{
					tabCtrl.SelectedTab = this.tpBarcode;
					txtProdBarcodeTemplete.Select();
					Msg.ShowWarning("Your Barcode print mode requires a WELMERIO Barcode Assembly (gba) file");
					return false;
				}
			}
			else
			{
				// Any other print mode refuses a ".rpt" template and needs all six barcode
				// data-field combos to have a selection.
				if (txtProdBarcodeTemplete.Text.EndsWith(".rpt", StringComparison.InvariantCultureIgnoreCase))
				{
					tabCtrl.SelectedTab = this.tpBarcode;
					cmbBarcodePrinterMode.Select();
					Msg.ShowWarning("Print mode is not valid for the selected template file");
					return false;
				}

				if (cmbDataField1.SelectedIndex < 0)
				{
					tabCtrl.SelectedTab = this.tpProduct;
					cmbDataField1.Select();
					Msg.ShowWarning("Data Field 1 in Product Barcode setting parameter must have an item selected");
					return false;
				}

				if (cmbDataField2.SelectedIndex < 0)
				{
					tabCtrl.SelectedTab = this.tpProduct;
					cmbDataField2.Select();
					Msg.ShowWarning("Data Field 2 in Product Barcode setting parameter must have an item selected");
					return false;
				}

				if (cmbDataField3.SelectedIndex < 0)
				{
					tabCtrl.SelectedTab = this.tpProduct;
					cmbDataField3.Select();
					Msg.ShowWarning("Data Field 3 in Product Barcode setting parameter must have an item selected");
					return false;
				}

				if (cmbDataField4.SelectedIndex < 0)
				{
					tabCtrl.SelectedTab = this.tpProduct;
					cmbDataField4.Select();
					Msg.ShowWarning("Data Field 4 in Product Barcode setting parameter must have an item selected");
					return false;
				}

				if (cmbDataField5.SelectedIndex < 0)
				{
					tabCtrl.SelectedTab = this.tpProduct;
					cmbDataField5.Select();
					Msg.ShowWarning("Data Field 5 in Product Barcode setting parameter must have an item selected");
					return false;
				}

				if (cmbDataField6.SelectedIndex < 0)
				{
					tabCtrl.SelectedTab = this.tpProduct;
					cmbDataField6.Select();
					Msg.ShowWarning("Data Field 6 in Product Barcode setting parameter must have an item selected");
					return false;
				}
			}

			// The three batch labels are checked with DBOperation.IsSQLAliasNameInvalid only while
			// product batches are enabled. When batches are disabled, any text is accepted.
			if (chkEnableProductBatch.Checked)
			{
				if (DBOperation.IsSQLAliasNameInvalid(txtBatchNameLabel.Text))
				{
					tabCtrl.SelectedTab = this.tpProductBatch;
					txtBatchNameLabel.Select();
					Msg.ShowWarning("Product batch name label is invalid");
					return false;
				}

				if (DBOperation.IsSQLAliasNameInvalid(txtBatchDateFieldLabel.Text))
				{
					tabCtrl.SelectedTab = this.tpProductBatch;
					txtBatchDateFieldLabel.Select();
					Msg.ShowWarning("Product batch date field label is invalid");
					return false;
				}

				if (DBOperation.IsSQLAliasNameInvalid(txtBatchThirdQtyLabel.Text))
				{
					tabCtrl.SelectedTab = this.tpProductBatch;
					txtBatchThirdQtyLabel.Select();
					Msg.ShowWarning("Product batch third quantity label is invalid");
					return false;
				}
			}

			#endregion

			// Reached only when every check above has passed.
			return true;
		}

		#endregion

		#region Sub routine for saving batch setting

		/// <summary>
		/// Writes the current batch control values into CachedCompanySetting.Default without any
		/// checks of its own; the label checks are in ValidateForm. The additional-field counts,
		/// labels and quantity formulas are written only when their link-label Tags were set to
		/// true by the label dialogs.
		/// </summary>
		private void SaveBatchSetting()
		{
			CachedCompanySetting.Default.BatchNameColumnLabel = txtBatchNameLabel.Text;
			CachedCompanySetting.Default.BatchInputDate = chkBatchIncludeDateField.Checked;
			CachedCompanySetting.Default.BatchDateFormatMMYY = chkBatchDateFormatMMYY.Checked;
			CachedCompanySetting.Default.BatchDateColumnLabel = txtBatchDateFieldLabel.Text;

			CachedCompanySetting.Default.BatchInputDoubleQuantity = chkBatchIncludeDoubleQty.Checked;
			CachedCompanySetting.Default.BatchInputThirdQuantity = chkBatchIncludeThirdQty.Checked;
			CachedCompanySetting.Default.BatchThirdQtyColumnLabel = txtBatchThirdQtyLabel.Text;

			CachedCompanySetting.Default.BatchLevelRate = chkBatchLevelRate.Checked;
			CachedCompanySetting.Default.BatchLevelMRP = chkBatchLevelMRP.Checked;

			// Stores the combo's SelectedIndex, which is -1 when no item is selected.
			CachedCompanySetting.Default.ProductBatchInputDialogID = cmbBatchInputDialog.SelectedIndex;

			// The same four flags (show TID, show ID, show barcode, single mode) are stored for
			// each document kind in turn: purchase, purchase return, sale, sale return, stock
			// adjustment and stock transfer.
			CachedCompanySetting.Default.PurchaseBatchShowTID = chkPurchaseBatchShowTID.Checked;
			CachedCompanySetting.Default.PurchaseBatchShowBID = chkPurchaseBatchShowID.Checked;
			CachedCompanySetting.Default.PurchaseBatchShowBarcode = chkPurchaseBatchShowBarcode.Checked;
			CachedCompanySetting.Default.PurchaseBatchModeSingle = chkPurchaseBatchModeSingle.Checked;

			CachedCompanySetting.Default.PurchaseReturnBatchShowTID = chkPurchaseReturnBatchShowTID.Checked;
			CachedCompanySetting.Default.PurchaseReturnBatchShowID = chkPurchaseReturnBatchShowID.Checked;
			CachedCompanySetting.Default.PurchaseReturnBatchShowBarcode = chkPurchaseReturnBatchShowBarcode.Checked;
			CachedCompanySetting.Default.PurchaseReturnBatchModeSingle = chkPurchaseReturnBatchModeSingle.Checked;

			CachedCompanySetting.Default.SaleBatchShowTID = chkSaleBatchShowTID.Checked;
			CachedCompanySetting.Default.SaleBatchShowID = chkSaleBatchShowID.Checked;
			CachedCompanySetting.Default.SaleBatchShowBarcode = chkSaleBatchShowBarcode.Checked;
			CachedCompanySetting.Default.SaleBatchModeSingle = chkSaleBatchModeSingle.Checked;

			CachedCompanySetting.Default.SaleReturnBatchShowTID = chkSaleReturnBatchShowTID.Checked;
			CachedCompanySetting.Default.SaleReturnBatchShowID = chkSaleReturnBatchShowID.Checked;
			CachedCompanySetting.Default.SaleReturnBatchShowBarcode = chkSaleReturnBatchShowBarcode.Checked;
			CachedCompanySetting.Default.SaleReturnBatchModeSingle = chkSaleReturnBatchModeSingle.Checked;

			CachedCompanySetting.Default.StockAdjustmentBatchShowTID = chkStockAdjBatchShowTID.Checked;
			CachedCompanySetting.Default.StockAdjustmentBatchShowID = chkStockAdjBatchShowID.Checked;
			CachedCompanySetting.Default.StockAdjustmentBatchShowBarcode = chkStockAdjBatchShowBarcode.Checked;
			CachedCompanySetting.Default.StockAdjustmentBatchModeSingle = chkStockAdjBatchModeSingle.Checked;

			CachedCompanySetting.Default.StockTransferBatchShowTID = chkStockTransferBatchShowTID.Checked;
			CachedCompanySetting.Default.StockTransferBatchShowID = chkStockTransferBatchShowID.Checked;
			CachedCompanySetting.Default.StockTransferBatchShowBarcode = chkStockTransferBatchShowBarcode.Checked;
			CachedCompanySetting.Default.StockTransferBatchModeSingle = chkStockTransferBatchModeSingle.Checked;

			// The Tag is null until a label dialog is confirmed, and Convert.ToBoolean(null)
			// returns false, so an untouched dialog leaves the additional-field settings as they
			// were.
			if (Convert.ToBoolean(lnkBatchShowAdditionalSetting.Tag))
			{
				// Each count is stored before its labels are written. The Update method then
				// writes at most the smaller of that count and the number of edited entries.
				int iRequestedFieldCount = Convert.ToInt32(numudAdditionalBatchMasterTextFieldCount.Value);
				CachedCompanySetting.Default.AdditionalBatchMasterTextFieldCount = iRequestedFieldCount;
				this.UpdateAdditionalBatchMasterTextFieldLabel(iRequestedFieldCount);

				iRequestedFieldCount = Convert.ToInt32(numudAdditionalBatchMasterNumberFieldCount.Value);
				CachedCompanySetting.Default.AdditionalBatchMasterNumberFieldCount = iRequestedFieldCount;
				this.UpdateAdditionalBatchMasterNumberFieldLabel(iRequestedFieldCount);

				iRequestedFieldCount = Convert.ToInt32(numudAdditionalBatchTranTextFieldCount.Value);
				CachedCompanySetting.Default.AdditionalBatchTranTextFieldCount = iRequestedFieldCount;
				this.UpdateAdditionalBatchTranTextFieldLabel(iRequestedFieldCount);

				iRequestedFieldCount = Convert.ToInt32(numudAdditionalBatchTranNumberFieldCount.Value);
				CachedCompanySetting.Default.AdditionalBatchTranNumberFieldCount = iRequestedFieldCount;
				this.UpdateAdditionalBatchTranNumberFieldLabel(iRequestedFieldCount);
			}

			// UpdateBatchQtyTranNumberFieldFormula checks this same Tag again, so calling it
			// directly without this guard has the same effect.
			if (Convert.ToBoolean(lnkSetQtyFieldsFormula.Tag))
			{
				this.UpdateBatchQtyTranNumberFieldFormula(); 
			}
		}

		#endregion

		#region Sub routine for file creation delete test

		/// <summary>
		/// Returns true when a file can be created in the directory and a byte written to it, and
		/// false after logging the error. The file is opened with DeleteOnClose, so closing it in
		/// the finally block removes it.
		/// </summary>
		private bool FileCreateDeleteTest(DirectoryInfo di)
		{
			FileStream fs=null;

			try
			{
				// The file name is joined to the directory with a backslash, which gives a
				// Windows-style path.
				fs = File.Create(di.FullName + @"\WELMERIO_ACCESS_TEST.txt", 1, FileOptions.DeleteOnClose);
				fs.WriteByte(1);
				return true;
			}
			catch(Exception ex)
			{
				// The inner exception's message is added on its own line, when there is one, so
				// the logged text shows both causes.
				StringBuilder sb = new StringBuilder(ex.Message);

				if (ex.InnerException!=null)
				{
					sb.AppendLine();
					sb.AppendLine(ex.InnerException.Message);
				}

				Program.LogEvent(sb.ToString(), REventType.iTError, MethodBase.GetCurrentMethod().Name, MethodBase.GetCurrentMethod().DeclaringType.Name);

				return false;
			}
			finally
			{
				// The close is wrapped in its own try with an empty catch, so an error while
				// closing cannot escape the method and the true or false already decided is kept.
				try
				{
					if (fs!=null)
						fs.Close();
				}
				catch
				{}
			}
		}

		#endregion

		#region Show Batch Additional Label Setting Dialog

		/// <summary>
		/// Resizes the template list kept in the count control's Tag to the requested count and
		/// opens the label editor on it. It returns true only when the editor closes with OK. A
		/// count of 0 returns false before the list is touched. The link label passed in chooses
		/// which BatchRawSetting getter supplies the default labels, and any other link label
		/// throws ArgumentException.
		/// </summary>
		private bool ShowBatchAdditionalLabelSettingDialog(NumericUpDown numudAdditionalBatchFieldCount, LinkLabel lnkAdditionalBatchFieldConfig)
		{
			int iRequestedFieldCount = Convert.ToInt32(numudAdditionalBatchFieldCount.Value);

			if (iRequestedFieldCount==0)
				return false;

			// Keeping the list in the Tag lets edits survive between openings. Entries that
			// already exist keep their edited values, and only the difference is added or removed.
			List<WELMERIO.Controls.Extended.FormFieldTemplate> lFormFieldTemplate = numudAdditionalBatchFieldCount.Tag as List<WELMERIO.Controls.Extended.FormFieldTemplate>;

			if (lFormFieldTemplate!=null)
			{
				int iExistingCount = lFormFieldTemplate.Count;

				if (iExistingCount < iRequestedFieldCount)
				{
					// New entries are numbered on from the existing count. For example, 2 existing
					// entries and a request for 5 adds "Field 3" to "Field 5", each filled with
					// the stored label for that 1-based position.
					for (int sl=iExistingCount+1; sl<=iRequestedFieldCount; sl++)
					{
						WELMERIO.Controls.Extended.FormFieldTemplate temp = new WELMERIO.Controls.Extended.FormFieldTemplate();
						temp.FieldLabelText = "Field " + sl.ToString();
						temp.DataType = WELMERIO.Controls.Extended.FormFieldTemplate.FieldDataType.Text;
						if (lnkAdditionalBatchFieldConfig==this.lnkAdditionalBatchMasterTextFieldConfig)
							temp.FieldDataDefaultValue = BatchRawSetting.GetAdditionalBatchMasterTextFieldLabel(sl);
						else if (lnkAdditionalBatchFieldConfig==this.lnkAdditionalBatchMasterNumberFieldConfig)
							temp.FieldDataDefaultValue = BatchRawSetting.GetAdditionalBatchMasterNumberFieldLabel(sl);
						else if (lnkAdditionalBatchFieldConfig==this.lnkAdditionalBatchTranTextFieldConfig)
							temp.FieldDataDefaultValue = BatchRawSetting.GetAdditionalBatchTranTextFieldLabel(sl);
						else if (lnkAdditionalBatchFieldConfig==this.lnkAdditionalBatchTranNumberFieldConfig)
							temp.FieldDataDefaultValue = BatchRawSetting.GetAdditionalBatchTranNumberFieldLabel(sl);
						else
							throw new ArgumentException("Invalid Link Label supplied");
						// Each label entry is a text field limited to 60.
						temp.FieldDataLength = 60;

						lFormFieldTemplate.Add(temp);
					}
				}
				else if (iExistingCount > iRequestedFieldCount)
				{
					// Extra entries are removed from the end. For example, 5 existing entries and
					// a request for 3 gives RemoveRange(3, 2), which drops the fourth and fifth
					// entries.
					lFormFieldTemplate.RemoveRange(iRequestedFieldCount, (iExistingCount-iRequestedFieldCount));
				}
			}
			else
			{
				// On the first call the new list is put in the Tag before it is filled, so later
				// calls find it and take the resize branch above.
				lFormFieldTemplate = new List<WELMERIO.Controls.Extended.FormFieldTemplate>(iRequestedFieldCount);
				numudAdditionalBatchFieldCount.Tag = lFormFieldTemplate;

				for (int sl=1; sl<=iRequestedFieldCount; sl++)
				{
					WELMERIO.Controls.Extended.FormFieldTemplate temp = new WELMERIO.Controls.Extended.FormFieldTemplate();
					temp.FieldLabelText = "Field " + sl.ToString();
					temp.DataType = WELMERIO.Controls.Extended.FormFieldTemplate.FieldDataType.Text;
					if (lnkAdditionalBatchFieldConfig==this.lnkAdditionalBatchMasterTextFieldConfig)
						temp.FieldDataDefaultValue = BatchRawSetting.GetAdditionalBatchMasterTextFieldLabel(sl);
					else if (lnkAdditionalBatchFieldConfig==this.lnkAdditionalBatchMasterNumberFieldConfig)
						temp.FieldDataDefaultValue = BatchRawSetting.GetAdditionalBatchMasterNumberFieldLabel(sl);
					else if (lnkAdditionalBatchFieldConfig==this.lnkAdditionalBatchTranTextFieldConfig)
						temp.FieldDataDefaultValue = BatchRawSetting.GetAdditionalBatchTranTextFieldLabel(sl);
					else if (lnkAdditionalBatchFieldConfig==this.lnkAdditionalBatchTranNumberFieldConfig)
						temp.FieldDataDefaultValue = BatchRawSetting.GetAdditionalBatchTranNumberFieldLabel(sl);
					else
						throw new ArgumentException("Invalid Link Label supplied");
					temp.FieldDataLength = 60;

					lFormFieldTemplate.Add(temp);
				}
			}

			// The editor is given lFormFieldTemplate.ToArray(). The Update methods later read
			// FieldDataDefaultValue from the list held in the Tag.
			FieldLabelSettingDialog fLabelDialog = new FieldLabelSettingDialog(lFormFieldTemplate.ToArray());

			if (fLabelDialog.ShowDialog()==DialogResult.OK)
			{
				// Setting both the specific link's Tag and lnkBatchShowAdditionalSetting's Tag to
				// true is what lets SaveBatchSetting and the Update methods act. Red link colour
				// marks the pending change. On Cancel the flags stay as they were, but any
				// resizing of the Tag list remains.
				lnkAdditionalBatchFieldConfig.LinkColor = Color.Red;
				lnkAdditionalBatchFieldConfig.Tag = true;

				this.lnkBatchShowAdditionalSetting.LinkColor = Color.Red;
				lnkBatchShowAdditionalSetting.Tag = true;
				_bolSettingChanged = true;

				return true;
			}

			return false;
		}

		
		/// <summary>
		/// Writes edited master text labels to BatchRawSetting at 1-based positions up to the
		/// smaller of the requested count and the list size. For example, a count of 4 with 3
		/// entries writes positions 1 to 3. It does nothing when the count is below 1, the link Tag
		/// is not true, or the list is null or empty.
		/// </summary>
		private void UpdateAdditionalBatchMasterTextFieldLabel(int iRequestedFieldCount)
		{
			if (iRequestedFieldCount < 1 || !Convert.ToBoolean(this.lnkAdditionalBatchMasterTextFieldConfig.Tag))
				return;

			List<WELMERIO.Controls.Extended.FormFieldTemplate> lFormFieldTemplate = numudAdditionalBatchMasterTextFieldCount.Tag as List<WELMERIO.Controls.Extended.FormFieldTemplate>;

			if (lFormFieldTemplate==null || lFormFieldTemplate.Count==0)
				return;

			for (int sl=0, minSL=iRequestedFieldCount<lFormFieldTemplate.Count ? iRequestedFieldCount:lFormFieldTemplate.Count; sl<minSL; sl++)
			{
				BatchRawSetting.SetAdditionalBatchMasterTextFieldLabel((sl+1), lFormFieldTemplate[sl].FieldDataDefaultValue);
			}
		}

		/// <summary>
		/// Same rule as the master text labels, applied to the master number fields and their link
		/// and count controls.
		/// </summary>
		private void UpdateAdditionalBatchMasterNumberFieldLabel(int iRequestedFieldCount)
		{
			if (iRequestedFieldCount < 1 || !Convert.ToBoolean(this.lnkAdditionalBatchMasterNumberFieldConfig.Tag))
				return;

			List<WELMERIO.Controls.Extended.FormFieldTemplate> lFormFieldTemplate = numudAdditionalBatchMasterNumberFieldCount.Tag as List<WELMERIO.Controls.Extended.FormFieldTemplate>;

			if (lFormFieldTemplate==null || lFormFieldTemplate.Count==0)
				return;

			for (int sl=0, minSL=iRequestedFieldCount<lFormFieldTemplate.Count ? iRequestedFieldCount:lFormFieldTemplate.Count; sl<minSL; sl++)
			{
				BatchRawSetting.SetAdditionalBatchMasterNumberFieldLabel((sl+1), lFormFieldTemplate[sl].FieldDataDefaultValue);
			}
		}

		/// <summary>
		/// Same rule, applied to the transaction text fields.
		/// </summary>
		private void UpdateAdditionalBatchTranTextFieldLabel(int iRequestedFieldCount)
		{
			if (iRequestedFieldCount < 1 || !Convert.ToBoolean(this.lnkAdditionalBatchTranTextFieldConfig.Tag))
				return;

			List<WELMERIO.Controls.Extended.FormFieldTemplate> lFormFieldTemplate = numudAdditionalBatchTranTextFieldCount.Tag as List<WELMERIO.Controls.Extended.FormFieldTemplate>;

			if (lFormFieldTemplate==null || lFormFieldTemplate.Count==0)
				return;

			for (int sl=0, minSL=iRequestedFieldCount<lFormFieldTemplate.Count ? iRequestedFieldCount:lFormFieldTemplate.Count; sl<minSL; sl++)
			{
				BatchRawSetting.SetAdditionalBatchTranTextFieldLabel((sl+1), lFormFieldTemplate[sl].FieldDataDefaultValue);
			}
		}

		/// <summary>
		/// Same rule, applied to the transaction number fields.
		/// </summary>
		private void UpdateAdditionalBatchTranNumberFieldLabel(int iRequestedFieldCount)
		{
			if (iRequestedFieldCount < 1 || !Convert.ToBoolean(this.lnkAdditionalBatchTranNumberFieldConfig.Tag))
				return;

			List<WELMERIO.Controls.Extended.FormFieldTemplate> lFormFieldTemplate = numudAdditionalBatchTranNumberFieldCount.Tag as List<WELMERIO.Controls.Extended.FormFieldTemplate>;

			if (lFormFieldTemplate==null || lFormFieldTemplate.Count==0)
				return;

			for (int sl=0, minSL=iRequestedFieldCount<lFormFieldTemplate.Count ? iRequestedFieldCount:lFormFieldTemplate.Count; sl<minSL; sl++)
			{
				BatchRawSetting.SetAdditionalBatchTranNumberFieldLabel((sl+1), lFormFieldTemplate[sl].FieldDataDefaultValue);
			}
		}

		private void UpdateBatchQtyTranNumberFieldFormula()
		{
			if (!Convert.ToBoolean(this.lnkSetQtyFieldsFormula.Tag))
				return;

			List<WELMERIO.Controls.Extended.FormFieldTemplate> lQtyFormFieldTemplate = txtBatchThirdQtyLabel.Tag as List<WELMERIO.Controls.Extended.FormFieldTemplate>;

			if (lQtyFormFieldTemplate==null || lQtyFormFieldTemplate.Count==0 || lQtyFormFieldTemplate[0].FieldLabelTagObject.ToString()!="@QU")
				return;

			int iFieldCount = lQtyFormFieldTemplate.Count;
			BatchRawSetting.SetTranQtyFieldFormula(lQtyFormFieldTemplate[0].FieldDataDefaultValue);
			// sl is the list index where the additional field formulas start: 1 normally, or 2
			// when the third quantity entry was used.
			int sl = 1;

			if (iFieldCount >= 2 && chkBatchIncludeThirdQty.Checked && lQtyFormFieldTemplate[1].FieldLabelTagObject.ToString()=="@QT")
			{
				BatchRawSetting.SetThirdQtyFieldFormula(lQtyFormFieldTemplate[1].FieldDataDefaultValue);
				sl = 2;
			}

			int iRequestedFieldCount = Convert.ToInt32(numudAdditionalBatchTranNumberFieldCount.Value);

			// Additional fields are numbered from 1 alongside the list, and the loop stops at the
			// end of the list or at the requested count. For example, entries [@QU, @QT, a, b, c]
			// with the third quantity used and a count of 2 set T1 to a and T2 to b, and c is not
			// used.
			for (int atf=1; sl<iFieldCount && atf<=iRequestedFieldCount; atf++, sl++)
			{
				BatchRawSetting.SetAdditionalBatchTranNumberFieldFormula(atf, lQtyFormFieldTemplate[sl].FieldDataDefaultValue);
			}
		}

		private string GetAdditionalTranNumFormulaFieldLabel(int iFieldSL)
		{
			if (Convert.ToBoolean(this.lnkAdditionalBatchTranNumberFieldConfig.Tag))
			{
				List<WELMERIO.Controls.Extended.FormFieldTemplate> lFormFieldTemplate = numudAdditionalBatchTranNumberFieldCount.Tag as List<WELMERIO.Controls.Extended.FormFieldTemplate>;

				if (lFormFieldTemplate!=null && lFormFieldTemplate.Count>=iFieldSL)
					return lFormFieldTemplate[iFieldSL - 1].FieldDataDefaultValue + " @T" + iFieldSL.ToString() + " = ";
			}

			return BatchRawSetting.GetAdditionalBatchTranNumberFieldLabel(iFieldSL) + " @T" + iFieldSL.ToString() + " = ";
		}
		#endregion
	}
}
