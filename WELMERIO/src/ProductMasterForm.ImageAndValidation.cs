/*
 * Saves the product picture to a folder named by a company setting and checks the product master
 * form's fields before saving. UpdateProductImage acts only when the picture box Tag marks the
 * image as changed; it writes a JPEG named after the given item id and throws with a readable
 * message if the folder is missing or the save fails. ValidateFormInput runs its checks in a fixed
 * order and stops at the first failure, usually after showing the right tab, warning and focusing
 * the field; it returns true only when every check passes.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml.XPath;
using ClosedXML.Excel;
using WELMERIO.Controls.Custom;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.DocTran;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms {
	public partial class ProductMasterForm : FormExtended {
		/// <summary>
		/// Builds the path as folder + "\" + id + ".jpg", so id 42 gives "...\42.jpg". A null Tag
		/// converts to false, so nothing is done.
		/// </summary>
		private void UpdateProductImage(long iSavedItemID) {
			if (Convert.ToBoolean(this.picProduct.Tag)) {
				// Sets the process working directory so that a relative ProductPicturePath
				// resolves against Program.Path; this affects the whole process.
				Directory.SetCurrentDirectory(Program.Path);
				DirectoryInfo pictureDir = new DirectoryInfo(CachedCompanySetting.Default.ProductPicturePath);
				if (pictureDir.Exists) {
					string imagePath = pictureDir.FullName + "\\" + iSavedItemID.ToString() + ".jpg";
					FileInfo imageFile = new FileInfo(imagePath);
					// The old file is removed before the null check, so clearing the picture
					// deletes the stored image without writing a new one.
					if (imageFile.Exists) imageFile.Delete();
					if (this.picProduct.Image != null) {
						try {
							this.picProduct.Image.Save(imagePath, System.Drawing.Imaging.ImageFormat.Jpeg);
						} catch (Exception ex) {
							// Wraps the failure so the caller gets one message with the original
							// error text added to it.
							throw new Exception("Could not save the product image!\r\n\r\nPlease check the image saving path as specified by the setting is\r\nwritable by the application process and the source image is valid\r\n\r\nError Details: " + ex.Message);
						}
					}
				} else {
					throw new Exception("Product image saving path as specified in the setting does not exist");
				}
			}
		}
		private bool ValidateFormInput() {
			if (this.txtProduct.Text.Length == 0) {
				this.tabControl.SelectedTab = this.tbpBasic;
				Msg.ShowWarning("The " + CachedCompanySetting.Default.ProductNameLabel + " cannot be empty");
				this.txtProduct.Select();
				return false;
			}
			long selectedId;
			// Text2 holds the selected id as text; empty, non-numeric or values below 1 all count
			// as no selection.
			if (!long.TryParse(this.rcmbProductGroupFilter.Text2, out selectedId) || selectedId < 1) {
				this.tabControl.SelectedTab = this.tbpBasic;
				Msg.ShowWarning("The Group cannot be empty");
				this.rcmbProductGroupFilter.Select();
				return false;
			}
			if (!long.TryParse(this.rcmbProductCategoryFilter.Text2, out selectedId) || selectedId < 1) {
				this.tabControl.SelectedTab = this.tbpBasic;
				Msg.ShowWarning("The Category cannot be empty");
				this.rcmbProductCategoryFilter.Select();
				return false;
			}
			// A blank HSN/SAC code only warns when GST is enabled; the default button is No, and
			// anything but Yes focuses the field and fails, without switching tabs.
			if (CachedCompanySetting.Default.IsGSTEnabled && this.vcmbHSNCode.Text.Length == 0) {
				StringBuilder message = new StringBuilder();
				message.AppendLine("HSN / SAC code should not be left blank");
				message.AppendLine("");
				message.AppendLine("Are you sure to continue saving the product master without HSN / SAC code?");
				message.AppendLine("");
				message.AppendLine("Note: The product will be treated as EXEMPTED/NON-GST product when HSN / SAC code is empty");
				if (Msg.AskQuestion(message.ToString(), System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxDefaultButton.Button2) != System.Windows.Forms.DialogResult.Yes) {
					this.vcmbHSNCode.Select();
					return false;
				}
			}
			if (this.cmbPrimaryUnit.SelectedIndex < 0) {
				this.tabControl.SelectedTab = this.tbpBasic;
				Msg.ShowWarning("The Unit" + (this._bolFieldPresentSecondUnit ? "-1" : "") + " cannot be empty");
				this.cmbPrimaryUnit.Select();
				return false;
			}
			if (this._bolFieldPresentSecondUnit) {
				if (this.cmbSecondaryUnit.SelectedIndex < 0) {
					this.tabControl.SelectedTab = this.tbpBasic;
					Msg.ShowWarning("The Unit-2 cannot be empty");
					this.cmbSecondaryUnit.Select();
					return false;
				}
			}
			// Because && binds tighter than ||, the right part applies even when the second unit
			// is absent, so the factor must always be numeric and at least 1; "0.5" fails.
			if (this._bolFieldPresentSecondUnit && this.numUnitConvFactor.Text.Length == 0 || (!MyCore.IsDouble(this.numUnitConvFactor.Text) || double.Parse(this.numUnitConvFactor.Text) < 1)) {
				this.tabControl.SelectedTab = this.tbpBasic;
				Msg.ShowWarning("The Unit conversion factor must be greater than or equal to one");
				this.numUnitConvFactor.Select();
				return false;
			}
			// Reached only after the factor parsed as at least 1. The same index in both unit
			// lists means the same unit, so a factor of 2 is rejected there.
			if (this._bolFieldPresentSecondUnit && this.cmbPrimaryUnit.SelectedIndex == this.cmbSecondaryUnit.SelectedIndex && double.Parse(this.numUnitConvFactor.Text) != 1) {
				this.tabControl.SelectedTab = this.tbpBasic;
				Msg.ShowWarning("The Unit conversion factor must be 1 (one)\r\nif both Unit-1 and Unit-2 is same");
				this.numUnitConvFactor.Select();
				return false;
			}
			if (this._bolFieldPresentProductSize) {
				if (this.cmbProductSize.DropDownStyle == ComboBoxStyle.DropDownList) {
					if (this.cmbProductSize.SelectedIndex < 0) {
						this.tabControl.SelectedTab = this.tbpBasic;
						Msg.ShowWarning("The " + CachedCompanySetting.Default.ProductSizeLabel + " cannot be empty");
						this.cmbProductSize.Select();
						return false;
					}
				} else if (CachedCompanySetting.Default.IsProductSizeDataTypeNumeric) {
					if (this.cmbProductSize.Text.Length == 0) {
						this.cmbProductSize.Text = "0";
					} else if (!MyCore.IsDouble(this.cmbProductSize.Text)) {
						this.tabControl.SelectedTab = this.tbpBasic;
						Msg.ShowWarning("The " + CachedCompanySetting.Default.ProductSizeLabel + " must have a valid numeric value");
						this.cmbProductSize.Select();
						return false;
					}
				}
			}
			if (this._bolFieldPresentProductNote) {
				// The note is required only when its box is a fixed drop-down list.
				if (this.cmbProductNote.DropDownStyle == ComboBoxStyle.DropDownList && this.cmbProductNote.SelectedIndex < 0) {
					this.tabControl.SelectedTab = this.tbpBasic;
					Msg.ShowWarning("The " + CachedCompanySetting.Default.ProductNoteLabel + " cannot be empty");
					this.cmbProductNote.Select();
					return false;
				}
			}
			if (this._bolFieldPresentTax) {
				// Tax type and ledger are required only once a percent is entered; a blank percent
				// skips all three checks.
				if (this.numPTax.Text.Length > 0) {
					if (this.numPTax.Value < 0) {
						this.tabControl.SelectedTab = this.tbpBasic;
						Msg.ShowWarning("Purchase Tax % cannot be negative");
						this.numPTax.Select();
						return false;
					}
					if (this.cmbPTaxType.SelectedIndex < 0) {
						this.tabControl.SelectedTab = this.tbpBasic;
						Msg.ShowWarning("Purchase Tax Type must be specified when Tax % is not empty");
						this.cmbPTaxType.Select();
						return false;
					}
					if (this.cmbPTaxLedger.SelectedIndex < 0) {
						this.tabControl.SelectedTab = this.tbpBasic;
						Msg.ShowWarning("Purchase Tax Ledger must be specified when Tax % is not empty");
						this.cmbPTaxLedger.Select();
						return false;
					}
				}
				if (this.numSTax.Text.Length > 0) {
					if (this.numSTax.Value < 0) {
						this.tabControl.SelectedTab = this.tbpBasic;
						Msg.ShowWarning("Sale Tax % cannot be negative");
						this.numSTax.Select();
						return false;
					}
					if (this.cmbSTaxType.SelectedIndex < 0) {
						this.tabControl.SelectedTab = this.tbpBasic;
						Msg.ShowWarning("Sale Tax Type must be specified when Tax % is not empty");
						this.cmbSTaxType.Select();
						return false;
					}
					if (this.cmbSTaxLedger.SelectedIndex < 0) {
						this.tabControl.SelectedTab = this.tbpBasic;
						Msg.ShowWarning("Sale Tax Ledger must be specified when Tax % is not empty");
						this.cmbSTaxLedger.Select();
						return false;
					}
				}
			}
			// Opening rate and balance are tied to the unit shown in lblOpeningUnitName; if that
			// name matches neither current unit, saving stops on the Opening tab with no field
			// focused.
			if (this._bolOpeningRateChanged || this._bolOpeningBalanceChanged) {
				string openingUnitName = this.lblOpeningUnitName.Text;
				if (openingUnitName != this.cmbPrimaryUnit.Text && openingUnitName != this.cmbSecondaryUnit.Text) {
					this.tabControl.SelectedTab = this.tbpOpening;
					Msg.ShowWarning("Opening stock Rate and Balance has beed reset due to unit change\r\n\r\nPlease revise again before saving");
					return false;
				}
			}
			return true;
		}	
	}
}
