/*
 * Loads a saved sale document into read mode, writes grid edits back into the product grids, keeps
 * the document totals in step, and prints, previews or emails the bill. Loading builds a
 * row-numbered query, passes it through GetDocNevigationDataSQL, and hands the result to
 * SetReadModeData. Batch updates and row deletions change the product or exchange grid and then
 * recompute the total labels. UpdateTermTotalWithNetTotal reads those labels and _dGridTermTotal,
 * so both must be current before it runs. Printing uses either a Crystal template or a draft bill
 * file, depending on company settings, and non-preview printing and emailing run on new threads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Data;
using System.Reflection;
using System.Text;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.Util.Forms;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Controls.Extended;
using WELMERIO.Core.SettingProvider;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.PrintSupport;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.DocTran;
using WELMERIO.Shared.Assets;
using WELMERIO.JsEvaluator;
using WELMERIO.Core.License;
using WELMERIO.Controls.Custom;
using System.IO;
using System.Threading;

namespace WELMERIO.Forms.Transaction
{
    public partial class SaleDoc : FormExtended
    {
        /// <summary>
        /// Shows the document whose iDocNo equals iActualDocID; with bolSetNavigationLocation true
        /// it also puts its position into lblNavigation. Any exception is shown, then logged
        /// together with the inner exception's message, and the finally block always restores the
        /// default cursor.
        /// </summary>
        private void LoadDocumentByDocumentID(long iActualDocID, bool bolSetNavigationLocation)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                StringBuilder sb = new StringBuilder();
                // The inner query numbers every DOC_DATA row as SL by iShowID before the outer
                // WHERE filters, so SL keeps the document's place among all rows; TOTAL counts all
                // rows. For example, the third row by iShowID out of 40 gives "3 of 40".
                sb.AppendLine("SELECT *, (SELECT COUNT(*) FROM DOC_DATA) AS TOTAL " + " " +
                              "FROM ( ");
                sb.AppendLine("SELECT *, ROW_NUMBER() OVER (ORDER BY iShowID) AS SL FROM DOC_DATA) TT ");
                sb.AppendFormat("WHERE iDocNo = {0}", iActualDocID);

                string sSQL = sb.ToString();

                // The SQL that actually runs is whatever GetDocNevigationDataSQL returns for the
                // assembled text.
                sSQL = GetDocNevigationDataSQL(sSQL);

                DataTable dt;
                using (DBH dbh = new DBH(true))
                {
                    dt = dbh.GetInitedDataTableObject(sSQL, true);
                }

                // When nothing matches, a warning is shown and tlpTopButtons is disabled, but the
                // form's current contents are left as they are.
                if (dt == null || dt.Rows.Count == 0)
                {
                    Msg.ShowWarning("The requested document could not be found");
                    tlpTopButtons.Enabled = false;
                }
                else
                {
                    SetReadModeData(dt);
                    if (bolSetNavigationLocation)
                    {
                        // Only the first returned row is read for SL and TOTAL.
                        lblNavigation.Text = dt.Rows[0]["SL"].ToString() + " of " + dt.Rows[0]["TOTAL"].ToString();
                    }
                }
            }
            catch (Exception exp)
            {
                Msg.ShowError(exp.Message);
                StringBuilder sbException = new StringBuilder(exp.Message);
                if (exp.InnerException != null)
                {
                    sbException.AppendLine();
                    sbException.AppendLine(exp.InnerException.Message);
                }
                Program.LogEvent(sbException.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
                
        /// <summary>
        /// Writes a batch transaction's totals back to the row and quantity column it was opened
        /// from (CellRowIndex, CellColIndex). MRP, quantity and adjustment are always written. With
        /// _bolBatchLevelRate the average rate and product value total are stored directly;
        /// otherwise the matching grid's end-edit handler is called for the Rate cell, so the row
        /// is recalculated as if the user had edited the rate.
        /// </summary>
        private void UpdateDocFromBatchTransaction(ProductBatchTransaction prodBatchTran, RDataGridView dgvProductsOrExchange)
        {
            int colMainQty = prodBatchTran.CellColIndex;
            int docRowIndex = prodBatchTran.CellRowIndex;
            dgvProductsOrExchange[PDC.MRP, docRowIndex].Value = prodBatchTran.AverageMRP;
            dgvProductsOrExchange[colMainQty, docRowIndex].Value = prodBatchTran.QuantityTotal;
            dgvProductsOrExchange[PDC.AdjustmentValue, docRowIndex].Value = prodBatchTran.AdjQuantityTotal;
            if (_bolBatchLevelRate)
            {
                // The flag stays true only while the rate is written; the product value written
                // next falls outside it.
                _bolDisableRefreshDGVProduct = true;
                dgvProductsOrExchange[PDC.Rate, docRowIndex].Value = prodBatchTran.AverageRate;
                _bolDisableRefreshDGVProduct = false;
                dgvProductsOrExchange[PDC.ProductValue, docRowIndex].Value = prodBatchTran.ProductValueTotal;
            }
            else
            {
                // Chooses the handler by reference: dgvProducts uses dgvProducts_CellEndEdit, and
                // any other grid uses dgvProductsEx_CellEndEdit.
                if (dgvProductsOrExchange == dgvProducts)
                {
                    dgvProducts_CellEndEdit(dgvProductsOrExchange, new DataGridViewCellEventArgs(PDC.Rate, docRowIndex));
                }
                else
                {
                    dgvProductsEx_CellEndEdit(dgvProductsOrExchange, new DataGridViewCellEventArgs(PDC.Rate, docRowIndex));
                }
            }
        }


        /// <summary>
        /// Deletes the current row of the given grid. When chkConfirmation is checked, any answer
        /// other than Yes, including Cancel or closing the box, leaves the grid untouched.
        /// </summary>
        private void DeleteCurrentProductOrExchangeRow(RDataGridView dgvProductGridSrc)
        {
            if ( chkConfirmation.Checked && ( Msg.AskQuestion("Are you sure to delete the selected entry?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) != DialogResult.Yes ))
            { return; }
            // The new-row placeholder cannot be removed, so it is blanked instead: the product is
            // cleared, MRP is set to "0.00", and both unit combo lists are emptied, all with
            // _bolDisableRefreshDGVProduct raised.
            if ( dgvProductGridSrc.CurrentRow.IsNewRow)
            {
                _bolDisableRefreshDGVProduct = true;
                dgvProductGridSrc.CurrentRow.Cells[PDC.Product].Value = null;
                dgvProductGridSrc.CurrentRow.Cells[PDC.MRP].Value = "0.00";
                ((DataGridViewComboBoxCell)dgvProductGridSrc.CurrentRow.Cells[PDC.MainUnit]).Items.Clear();
                ((DataGridViewComboBoxCell)dgvProductGridSrc.CurrentRow.Cells[PDC.AdjustmentUnit]).Items.Clear();
                _bolDisableRefreshDGVProduct = false;
            }
            else
            {
                dgvProductGridSrc.Rows.Remove(dgvProductGridSrc.CurrentRow);
                // Renumbers the SL column after removal so the serial numbers stay contiguous.
                DGVUtil.ResetSLNoColumeValue(dgvProductGridSrc, PDC.SL);
                // The quantity total is refreshed only for the main product grid, rounded to 3
                // decimals.
                if (_bolShowQtyTotal && dgvProductGridSrc == dgvProducts)
                {
                    lblQtyTotal.Text = Math.Round ( DGVUtil.GetDGVColumnSum(dgvProducts, PDC.QuantityValue), 3).ToString();
                }
                // The net product, discount and tax labels are recomputed from both grids,
                // whichever one lost the row.
                DocumentMethods.SetNetProductValueTotal(dgvProducts, dgvProductsEx, lblProdValueTotal, PDC);
                DocumentMethods.SetNetDiscountTotal(dgvProducts, dgvProductsEx, lblDiscountTotalAmount, PDC);
                DocumentMethods.SetNetTaxTotal(dgvProducts, dgvProductsEx, lblTaxTotalAmount, PDC);
             }
        }
        /// <summary>
        /// Deletes the current term row after the same optional confirmation; on the new-row
        /// placeholder only the ledger cell is cleared.
        /// </summary>
        private void DeleteSelectedTermDetailsEntry()
        {
            if (chkConfirmation.Checked && ( Msg.AskQuestion("Are you sure to delete the selected entry?", MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2) != DialogResult.Yes ))
            { return; }
            if (dgvTermDetails.CurrentRow.IsNewRow)
            {
                dgvTermDetails.CurrentRow.Cells[TDC.Ledger].Value = null;
            }
            else
            {
                dgvTermDetails.Rows.Remove(dgvTermDetails.CurrentRow);
                DGVUtil.ResetSLNoColumeValue(dgvTermDetails, TDC.SL);
                // _dGridTermTotal has to be recomputed before UpdateTermTotalWithNetTotal, which
                // reads it.
                _dGridTermTotal = DocumentMethods.GetGridTermTotal(dgvTermDetails, TDC);
                UpdateTermTotalWithNetTotal();
            }
        }
        
        /// <summary>
        /// Computes the term total and net balance from the text of the product value, discount and
        /// tax labels plus _dGridTermTotal; a label that does not parse counts as 0.
        /// </summary>
        private void UpdateTermTotalWithNetTotal()
        {
            double dGridTermTotal = _dGridTermTotal;
            double dProductValueTotal = 0, dDiscountTotal = 0, dTaxTotal = 0, dNetTotalAmount = 0;
            double.TryParse(lblProdValueTotal.Text, out dProductValueTotal);
            double.TryParse(lblDiscountTotalAmount.Text, out dDiscountTotal);
            double.TryParse(lblTaxTotalAmount.Text, out dTaxTotal);
            // In a tax-inclusive document the tax is taken to be inside the product value, so it
            // is not added again.
            if (_bolInclusiveTaxDocument)
            {
                dNetTotalAmount = (dProductValueTotal - dDiscountTotal) + dGridTermTotal;
            }
            else
            {
                dNetTotalAmount = (dProductValueTotal - dDiscountTotal) + dTaxTotal + dGridTermTotal;
            }
            // With a round-off ledger, the net amount is rounded to a whole number and the
            // difference goes into the term total and numRoundOffAmount. For example, 1234.56
            // becomes 1235 with a round-off of 0.44, and 1234.40 becomes 1234 with -0.40; a
            // midpoint such as 1234.50 rounds away from zero to 1235.
            if ( _iRoundOffLedgerID > 0)
            {
                double roundOffStatic = Math.Round(dNetTotalAmount, 0, MidpointRounding.AwayFromZero);
                double altAmt = Math.Round(roundOffStatic - dNetTotalAmount, 2, MidpointRounding.AwayFromZero);
                dGridTermTotal += altAmt;
                numRoundOffAmount.Text = string.Format("{0:0.00}", altAmt).ToString();
                lblTermTotalAmount.Text = string.Format("{0:0.00}", dGridTermTotal).ToString();
                lblNetBalanceAmount.Text = string.Format("{0:0.00}", roundOffStatic).ToString();
            }
            else
            {
                lblTermTotalAmount.Text = string.Format("{0:0.00}", dGridTermTotal).ToString();
                lblNetBalanceAmount.Text = string.Format("{0:0.00}", dNetTotalAmount).ToString();
            }
        }

        /// <summary>
        /// Preview is chosen only when the modifier keys are exactly Shift+Control; the comparison
        /// is equality, so Shift+Control+Alt prints instead. The local named bolPreview holds a key
        /// mask, not a bool.
        /// </summary>
        private void PrintOrDisplayBill(long iActualDoc, int iNoOfCopy)
        {
            try
            {
                Keys keys = ModifierKeys;
                Keys bolPreview = Keys.Shift | Keys.Control;
                PrintOrPreviewBill(iActualDoc, iNoOfCopy, (keys == bolPreview));
            }
            catch(Exception exp)
            {
                StringBuilder sbException = new StringBuilder(exp.Message);
                if ( exp.InnerException != null )
                {
                    sbException.AppendLine();
                    sbException.AppendLine(exp.InnerException.Message);
                }
                Program.LogEvent(sbException.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
                Msg.ShowError(exp.Message);
            }
        }
        /// <summary>
        /// Uses the Crystal template path when draft-mode printing is off and UseTemplateInSaleBill
        /// is on; otherwise it uses the draft bill file under Program.Path\DraftBillFormat.
        /// </summary>
        private void PrintOrPreviewBill(long iActualDoc, int iNoOfCopy, bool bolPreview)
        {
            try
            {
                if (!CachedCompanySetting.Default.DraftModeBillPrint  && CachedCompanySetting.Default.UseTemplateInSaleBill)
                {
                    // Sets the process-wide current directory so that a relative template path
                    // from the settings resolves against Program.Path when the FileInfo is built.
                    Directory.SetCurrentDirectory(Program.Path);
                    FileInfo fi = null;
                    if (CachedCompanySetting.Default.PromptTemplateSelection)
                    {
                        // A remembered template is reused without showing the selection dialog.
                        if (_bolRememberBillFormatSelection && _fiBillFormatFile != null)
                        {
                            fi = _fiBillFormatFile;
                        }
                        else
                        {
                            // The selector dialog is built once and kept in _frmBillFmtSelctor for
                            // later prints; the DBH is used only while it is constructed.
                            if (_frmBillFmtSelctor == null)
                            {
                                using (DBH dbhLocal = new DBH(true))
                                { 
                                    _frmBillFmtSelctor = new SelectBillFormatDialog(_theme, dbhLocal);
                                    _frmBillFmtSelctor.RememberStatus = _bolRememberBillFormatSelection;
                                }
                            }
                            if (DialogResult.OK == _frmBillFmtSelctor.ShowDialog(this))
                            {
                                string sFilePath = _frmBillFmtSelctor.GetSelectedBillFormatPath();
                                // An empty path or a dialog not closed with OK leaves fi null, so
                                // the method returns below without printing.
                                if (sFilePath.Length > 0)
                                {
                                    fi = new FileInfo(sFilePath);
                                    _bolRememberBillFormatSelection = _frmBillFmtSelctor.RememberStatus;
                                    if (_bolRememberBillFormatSelection)
                                    {
                                        _fiBillFormatFile = fi;
                                        // The tooltip shows the remembered template's name, passed
                                        // through DBH.GetUserFriendlyDBColName.
                                        tooltipForm.SetToolTip(cmdChangeBillTemplate, "Change Bill Template [" + DBH.GetUserFriendlyDBColName(Path.GetFileNameWithoutExtension(_fiBillFormatFile.Name)) + "]");
                                    }
                                    else
                                    {
                                        tooltipForm.SetToolTip(cmdChangeBillTemplate, "Change Bill Template");
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        fi = new FileInfo(CachedCompanySetting.Default.SaleBillTempleFile);
                    }
                    if (fi == null) { return; }
                    if (!fi.Exists)
                    {
                        Program.LogEvent("Template file, " + fi.FullName + " does not exist", REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
                        Msg.ShowError("Template file does not exist" + Environment.NewLine + Environment.NewLine + "You may need to change the default sale bill template file" + Environment.NewLine + "in the application setting or change the template in this document");
                        return;
                    }
                    // Preview runs on the UI thread. Printing starts a named new thread and
                    // returns at once, so an exception inside that thread is not caught by this
                    // method's catch.
                    if (bolPreview)
                    {
                        DataPrinting.PrintDisplayCrystalVoucher(iActualDoc, fi.FullName, true, iNoOfCopy, PrinterSetting.HKCU.VoucherPrinterName, Program.AppShortName + " v" + Program.Version.ToString());
                    }
                    else
                    {
                        Thread threadPrint = new Thread(() => { DataPrinting.PrintDisplayCrystalVoucher(iActualDoc, fi.FullName, false, iNoOfCopy, PrinterSetting.HKCU.VoucherPrinterName, Program.AppShortName + " v" + Program.Version.ToString()); });
                        threadPrint.Name = "Print Crystal Sale Bill ID = " + iActualDoc.ToString();
                        threadPrint.Start();
                    }
                    
                }
                else
                {
                    // On the draft path, preview calls ExecuteBillFile and print calls PrintBill,
                    // both synchronously, with the file named by DraftBillTemplateFileName.
                    if (bolPreview)
                    {
                        DataPrinting.ExecuteBillFile(iActualDoc, new DBH(true), iNoOfCopy, string.Format("{0}\\DraftBillFormat\\{1}", Program.Path, CachedCompanySetting.Default.DraftBillTemplateFileName));
                    }
                    else
                    {
                        DataPrinting.PrintBill(iActualDoc, new DBH(true), iNoOfCopy, string.Format("{0}\\DraftBillFormat\\{1}", Program.Path, CachedCompanySetting.Default.DraftBillTemplateFileName));
                    }
                }
            }
            catch (Exception exp)
            {
              StringBuilder sbException = new StringBuilder(exp.Message);
              if ( exp.InnerException != null )
              {
                sbException.AppendLine();
                sbException.AppendLine(exp.InnerException.Message);
              }
              Program.LogEvent(sbException.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
              Msg.ShowError(exp.Message);
            }
        }

        /// <summary>
        /// Emails a PDF of the bill to sRecipient using the default sale bill template only, with
        /// no template prompt. An empty template setting or a missing file stops with an error
        /// before any thread starts.
        /// </summary>
        private void EmailPDFSaleBill(long iDocID, string sRecipient)
        {
            if (CachedCompanySetting.Default.SaleBillTempleFile.Length == 0)
            {
                Msg.ShowError("Template file is undefined, email sending aborted");
                return;
            }
            Directory.SetCurrentDirectory(Program.Path);
            

            FileInfo file = new FileInfo(CachedCompanySetting.Default.SaleBillTempleFile);
            if (!file.Exists)
            {
                Program.LogEvent("Template file, " + file.FullName + " does not exist", REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
                Msg.ShowError("Template file does not exist" + Environment.NewLine + Environment.NewLine + "You may need to change the default sale bill template file");
                return;
            }

            // The path and program identity are computed before the thread starts, so the lambda
            // captures plain strings.
            string sCrystalTemplatePath = file.FullName;
            string sProgramIdentity = Program.AppShortName + " v" + Program.Version.ToString();
            Thread threadEmail = new Thread(() => { EmailHelper.SendEmailSaleDocumentVoucher(Program.Logger, iDocID, sCrystalTemplatePath, sProgramIdentity, sRecipient); });
            threadEmail.Name = "Email PDF Sale Bill ID = " + iDocID.ToString();
            threadEmail.Start();
            
        }
    }

}
