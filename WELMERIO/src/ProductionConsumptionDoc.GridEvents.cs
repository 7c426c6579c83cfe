/*
 * Handles cell, key and row events for two line-item grids, one for production and one for
 * consumption, on a document form. Both grids share one floating product picker, rcmbProducts,
 * which is reparented and placed over whichever Product cell is entered, with its popup rows
 * filled from _productCache. Edits to quantity, rate, amount or unit recompute the row's other
 * values and refresh the running totals labels. Tab and Enter move to the next cell or look up a
 * barcode, and Delete on the SL column removes a row. Unit edits rely on call order: CellBeginEdit
 * stores the old conversion factor in the Unit cell's Tag, and CellEndEdit reads and clears it.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Reflection;
using WELMERIO.Core.Util;
using WELMERIO.Core.Util.Forms;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.DocTran;
using WELMERIO.Data.Structure;
using WELMERIO.Forms.Transaction;
using WELMERIO.Shared.SQLClient;

namespace WELMERIO.Forms {
    public partial class ProductionConsumptionDoc : FormExtended {

        #region CONTROL EVENTS ---------------------------------------------

        /// <summary>
        /// When a cell is entered, the picker is hidden if the new column is not Product. In an
        /// editable form, entering the Product cell places the picker over it, preselects the
        /// cell's product in the popup grid and opens the popup. Entering the Quantity cell of a
        /// batch-tracked row, where the cell Tag is set, instead queues an idle-time handler.
        /// </summary>
        private void dgvProduction_CellEnter(object sender, DataGridViewCellEventArgs e) {
            try {
                int rwInx = e.RowIndex;
                int colInx = e.ColumnIndex;

                // This runs before the read-mode check, so the picker is hidden on leaving the
                // Product column even when the form is read-only.
                if (rcmbProducts.Visible && colInx != PDC.Product) {
                    rcmbProducts.SelectionFormObject.Visible = false;
                    rcmbProducts.Visible = false;
                }

                // The Focused check means a cell entered while the grid lacks focus, such as one
                // set from code, does not open the picker.
                if (this._fmCurrentFormMode == FormMode.ReadRecord || !dgvProduction.Focused)
                    return;

                DataGridViewCell currCell = dgvProduction[colInx, rwInx];
                DataGridView dgv = rcmbProducts.DataGridsObject;

                if (colInx == PDC.Product) {
                    // The picker is shared with the consumption grid. Reparenting it makes its
                    // Location relative to this grid before the position is set below.
                    if (rcmbProducts.Parent != dgvProduction) {
                        rcmbProducts.Parent = dgvProduction;
                    }
                    // With balances shown, the cache is filtered by location. If the selected
                    // location differs from the one the cache was built for, the filter is
                    // changed, the cache reloaded and the popup's virtual row count reset, so
                    // balances match the new location.
                    if (_bolShowProductBalance) {
                        MyItem itmLocation = cmbLocation.SelectedItem as MyItem;
                        if (itmLocation != null && itmLocation.MyLong != _productCache.ZeroBasedLocationID) {
                            _productCache.UpdateFilterOnLocationChange(itmLocation.MyLong);
                            _productCache.ReloadCache();
                            SetVirtualProductGridRow(_productCache.TotalRecordExists);
                        }
                    }

                    // The picker takes the row height and column width and sits at the cell's full
                    // display rectangle (cutOverflow false), so it covers the cell exactly.
                    rcmbProducts.Height = dgvProduction.CurrentRow.Height;
                    rcmbProducts.Width = dgvProduction.Columns[colInx].Width;
                    rcmbProducts.Location = dgvProduction.GetCellDisplayRectangle(colInx, rwInx, false).Location;
                    rcmbProducts.Visible = true;

                    // For an existing product, the picker shows its name and the cache row for its
                    // PID is looked up. That row is selected only if column 5 of the popup grid
                    // holds the same ID as text; in every other case the first popup row is
                    // selected.
                    MyItem itm = currCell.Value as MyItem;
                    if (itm != null) {
                        rcmbProducts.Text1 = itm.MyString;
                        int i = _productCache.GetRowSL("PID", itm.MyLong.ToString());
                        if (i >= 0) {
                            if (i < dgv.RowCount) {
                                if (dgv[5, i].Value.ToString() == itm.MyLong.ToString()) {
                                    dgv[0, i].Selected = true;
                                } else {
                                    dgv[0, 0].Selected = true;
                                }
                            } else {
                                // The cached row lies past the rows the popup grid has now. The
                                // cache is reloaded and the virtual row count reset before the row
                                // is read again.
                                _productCache.ReloadCache();
                                SetVirtualProductGridRow(_productCache.TotalRecordExists);
                                if (dgv[5, i].Value.ToString() == itm.MyLong.ToString()) {
                                    dgv[0, i].Selected = true;
                                } else {
                                    dgv[0, 0].Selected = true;
                                }
                            }
                        } else {
                            dgv[0, 0].Selected = true;
                        }
                    } else {
                        // An empty cell clears the picker text and highlights the first popup row.
                        rcmbProducts.Text1 = "";
                        dgv[0, 0].Selected = true;
                    }
                    rcmbProducts.ShowSelectionPopup();
                } else if (colInx == PDC.QuantityValue && _bolDocumentBatchEnabled && currCell.Tag != null) {
                    // Application.Idle runs the production handler once pending input has been
                    // processed. A new subscription is added on each such entry.
                    Application.Idle += new System.EventHandler(this.Application_Idle_Production);
                }
            } catch (Exception exc) {
                // Errors are not rethrown. The message, plus any inner message, is logged as an
                // error with this method's and type's names, and the user sees nothing.
                StringBuilder sbMsg = new StringBuilder(exc.Message);
                if (exc.InnerException != null) {
                    sbMsg.AppendLine();
                    sbMsg.AppendLine(exc.InnerException.Message);
                }
                Program.LogEvent(sbMsg.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Combo cells in this grid hold MyItem values. Validation is delegated to the shared
        /// MyItem helper for that case.
        /// </summary>
        private void dgvProduction_CellValidating(object sender, DataGridViewCellValidatingEventArgs e) {
            MyItem.ResolveDGVMyItemComboIssue(sender, e);
        }

        /// <summary>
        /// A click on the formula column adds the row product's formula items at the row's
        /// quantity. It does nothing in read mode, on the header row, or when the formula cell has
        /// no Tag. The Tag counts earlier successful additions for that row.
        /// </summary>
        private void dgvProduction_CellClick(object sender, DataGridViewCellEventArgs e) {
            if (_fmCurrentFormMode == FormMode.ReadRecord || e.RowIndex < 0 ||
                e.ColumnIndex != colProductionFormula.Index || dgvProduction[e.ColumnIndex, e.RowIndex].Tag == null) {
                return;
            }

            MyItem myProduct = dgvProduction.Rows[e.RowIndex].Cells[PDC.Product].Value as MyItem;
            if (myProduct == null)
                return;

            MyItem myUnit = dgvProduction.Rows[e.RowIndex].Cells[PDC.Unit].Value as MyItem;
            if (myUnit == null)
                return;

            // Quantity is read from the formatted value. A zero quantity warns the user and stops
            // before any question is asked.
            double dblQty = MyCore.GetDouble(dgvProduction.Rows[e.RowIndex].Cells[PDC.QuantityValue].FormattedValue);
            if (dblQty == 0.0) {
                Msg.ShowWarning("Please enter quantity before loading formula items");
                return;
            }

            string strProuctName = myProduct.MyString;
            long lProductID = myProduct.MyLong;
            // The Tag holds the number of times this row's formula has already been added, for
            // example 2.
            int addCount = Convert.ToInt32(dgvProduction[e.ColumnIndex, e.RowIndex].Tag);

            // A repeat addition always asks, and the count appears in the message, such as "added
            // 2 times". A first addition asks only when the confirmation checkbox is ticked.
            if (addCount > 0 && Msg.AskQuestion(
                "The items in the production formula for " + strProuctName + " has already been added " +
                addCount.ToString() + (addCount == 1 ? " time" : " times") + "\r\n\r\n" +
                "Are you sure to add it again?") != System.Windows.Forms.DialogResult.Yes) {

                return;
            } else if (addCount <= 0 && chkConfirmation.Checked &&
                Msg.AskQuestion("Are you sure to add items in the production formula for " +
                strProuctName + " to consumption list?") != System.Windows.Forms.DialogResult.Yes) {
                return;
            }

            // Quantity is scaled by the unit's ConvF factor before items are added. For example, 3
            // in a unit with ConvF 12 becomes 36; a factor of 1 leaves it unchanged.
            double dblUnitConvF = myUnit.GetDicDoubleValue("ConvF");
            if (dblUnitConvF != 1.0)
                dblQty *= dblUnitConvF;

        
            // The row's back colour goes to AddProductionFormulaItems. The count in the Tag is
            // increased only when that call returns true.
            Color clr = dgvProduction.Rows[e.RowIndex].DefaultCellStyle.BackColor;
            if (this.AddProductionFormulaItems(lProductID, dblQty, clr)) {
                addCount += 1;
                dgvProduction[e.ColumnIndex, e.RowIndex].Tag = addCount;
            }
        }

        /// <summary>
        /// Handling DataError, even with an empty body, stops the DataGridView from showing its
        /// default error dialog. Bad values are ignored without a message.
        /// </summary>
        private void dgvProduction_DataError(object sender, DataGridViewDataErrorEventArgs e) {
        }

        /// <summary>
        /// Tab and Enter are taken over for navigation and barcode lookup, and Delete on the SL
        /// column removes the current row. Nothing happens in read mode or with no current cell.
        /// </summary>
        private void dgvProduction_KeyDown(object sender, KeyEventArgs e) {
            try {
                if (_fmCurrentFormMode == FormMode.ReadRecord || dgvProduction.CurrentCell == null)
                    return;

                if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Return) {
                    // Suppressing the key stops the grid's own Tab and Enter movement, so only the
                    // moves below take place.
                    e.SuppressKeyPress = true;

                    int colInx = this.dgvProduction.CurrentCell.ColumnIndex;
                    int rowInx = this.dgvProduction.CurrentCell.RowIndex;

                    // A Tab or Enter in the barcode cell while editing looks up a product ID from
                    // the typed text instead of moving on.
                    if (colInx == PDC.BarcodeSearch &&
                        this.dgvProduction.CurrentCell.IsInEditMode) {
                        string barcode = MyCore.Trim(this.dgvProduction.CurrentCell.EditedFormattedValue);

                        long productId = WELMERIO.Forms.Transaction.DocumentMethods.GetProductIDFromBarcode(
                            this._dbh, barcode, YesNoOther.Yes, YesNoOther.Other);

                        // Setting the current cell to SL moves off the barcode cell and ends its
                        // edit before the result is acted on.
                        dgvProduction.CurrentCell = this.dgvProduction.Rows[rowInx].Cells[PDC.SL];

                        // A result of 0 moves focus to the consumption grid's new row. A negative
                        // result turns the barcode cell red and starts the reselect timer. A
                        // positive result is a product ID loaded into this row, with false marking
                        // the production grid.
                        if (productId == 0) {
                            this.dgvConsumption.Focus();
                            DocumentMethods.MoveFocusNextValidCell(this.dgvConsumption, 0, this.dgvConsumption.NewRowIndex);
                        } else if (productId < 0) {
                            this.dgvProduction[PDC.BarcodeSearch, rowInx].Style.BackColor = Color.Red;
                            this.tmrReselectProductionRowBarcode.Enabled = true;
                        } else {
                            LoadProductRowDataByWorker(productId, rowInx, PDC.Product, false);
                        }

                        return;
                    }

                    // Outside the barcode case, focus moves to the next valid cell after the
                    // current one.
                    DocumentMethods.MoveFocusNextValidCell(this.dgvProduction, colInx, rowInx);
                } else if (e.KeyCode == Keys.Delete && dgvProduction.CurrentCell.OwningColumn.Index == PDC.SL) {
                    DeleteCurrentProductionConsumptionRow(this.chkConfirmation.Checked, this.dgvProduction);
                }
            } catch (Exception exc) {
                StringBuilder sbMsg = new StringBuilder(exc.Message);
                if (exc.InnerException != null) {
                    sbMsg.AppendLine();
                    sbMsg.AppendLine(exc.InnerException.Message);
                }
                Program.LogEvent(sbMsg.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Before a unit edit, the current unit's ConvF is saved in the Unit cell's Tag.
        /// CellEndEdit compares it with the new unit's factor to rescale the rate.
        /// </summary>
        private void dgvProduction_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e) {
            if (e.ColumnIndex == PDC.Unit) {
                MyItem itmUnit = this.dgvProduction[PDC.Unit, e.RowIndex].Value as MyItem;
                if (itmUnit != null) {
                    this.dgvProduction[PDC.Unit, e.RowIndex].Tag = itmUnit.GetDicDoubleValue("ConvF");
                }
            }
        }

        /// <summary>
        /// Recalculates the row after an edit. Editing Amount sets Rate to amount divided by
        /// quantity, rounded to 2 places, or 0 if quantity is zero; for example 100 and 3 give
        /// 33.33. Editing Quantity or Rate sets Amount to quantity times rate, rounded to 2 places;
        /// for example 2.5 times 4.2 gives 10.5.
        /// </summary>
        private void dgvProduction_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
            int rwInx = e.RowIndex;
            int colInx = e.ColumnIndex;

            double dblQty = 0.0, dblRate = 0.0, dblAmount = 0.0;

            if (colInx == PDC.Amount) {
                dblQty = Convert.ToDouble(this.dgvProduction[PDC.QuantityValue, rwInx].FormattedValue);
                dblAmount = Convert.ToDouble(this.dgvProduction[colInx, rwInx].FormattedValue);
                if (dblQty != 0.0) {
                    dblRate = Math.Round(dblAmount / dblQty, 2);
                }
                this.dgvProduction[PDC.Rate, rwInx].Value = dblRate;
            } else if (colInx == PDC.QuantityValue || colInx == PDC.Rate) {
                dblRate = Convert.ToDouble(this.dgvProduction[PDC.Rate, rwInx].FormattedValue);
                dblQty = Convert.ToDouble(this.dgvProduction[PDC.QuantityValue, rwInx].FormattedValue);
                this.dgvProduction[PDC.Amount, rwInx].Value = Math.Round(dblQty * dblRate, 2);
            } else if (e.ColumnIndex == PDC.Unit) {
                // Unit edit: the rate is rescaled only between the base unit (ConvF 1) and a
                // larger one. Going from 1 to 12 turns a rate of 5 into 60, and from 12 to 1 turns
                // 60 into 5. Other changes, such as 12 to 24, or a missing old factor (read as 0),
                // leave rate and amount unchanged. The rate itself is not rounded here.
                double oldConvF = MyCore.GetDouble(this.dgvProduction[PDC.Unit, rwInx].Tag); ;
                this.dgvProduction[PDC.Unit, rwInx].Tag = null;
                MyItem itmUnit = this.dgvProduction[PDC.Unit, rwInx].Value as MyItem;
                if (oldConvF > 0.0 && itmUnit != null) {
                    double newConvF = itmUnit.GetDicDoubleValue("ConvF");
                    if (oldConvF == 1.0 && newConvF > 1.0) {
                        dblRate = Convert.ToDouble(this.dgvProduction[PDC.Rate, rwInx].Value) * newConvF;
                        this.dgvProduction[PDC.Rate, rwInx].Value = dblRate;

                        dblQty = Convert.ToDouble(this.dgvProduction[PDC.QuantityValue, rwInx].FormattedValue);
                        this.dgvProduction[PDC.Amount, rwInx].Value = Math.Round(dblQty * dblRate, 2);
                    } else if (oldConvF > 1.0 && newConvF == 1.0) {
                        dblRate = Convert.ToDouble(this.dgvProduction[PDC.Rate, rwInx].Value) / oldConvF;
                        this.dgvProduction[PDC.Rate, rwInx].Value = dblRate;

                        dblQty = Convert.ToDouble(this.dgvProduction[PDC.QuantityValue, rwInx].FormattedValue);
                        this.dgvProduction[PDC.Amount, rwInx].Value = Math.Round(dblQty * dblRate, 2);
                    }
                }
            }
        }

        /// <summary>
        /// Any quantity or amount change recomputes the whole column total. Quantity is rounded to
        /// 3 places, and amount is shown with exactly two decimals. Changes in read mode or to
        /// header cells are skipped.
        /// </summary>
        private void dgvProduction_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
            if (_fmCurrentFormMode == FormMode.ReadRecord || e.RowIndex < 0)
                return;

            if (e.ColumnIndex == PDC.QuantityValue) {
                this.lblProdNetQtyValue.Text = Math.Round(DGVUtil.GetDGVColumnSum(this.dgvProduction, PDC.QuantityValue), 3).ToString();
            } else if (e.ColumnIndex == PDC.Amount) {
                this.lblProdNetAmountValue.Text = Math.Round(DGVUtil.GetDGVColumnSum(this.dgvProduction, PDC.Amount), 2).ToString("0.00");
            }
        }

        /// <summary>
        /// Row info is shown on entering a row when the info panel is enabled and its controller's
        /// Tag is not "M".
        /// </summary>
        private void dgvProduction_RowEnter(object sender, DataGridViewCellEventArgs e) {
            if (this._bolShowInfoPanel && this.cmdInfoPanelController.Tag.ToString() != "M")
                this.DisplayInfo(e.RowIndex, this.dgvProduction);
        }

        /// <summary>
        /// New rows receive default cell values, except in read mode.
        /// </summary>
        private void dgvProduction_RowsAdded(object sender, System.Windows.Forms.DataGridViewRowsAddedEventArgs e) {
            if (this._fmCurrentFormMode == FormMode.ReadRecord)
                return;

            this.SetGridDefaultCellValue(e.RowIndex, this.dgvProduction);
        }

        /// <summary>
        /// Entering the consumption grid clears the selection on the production grid's current
        /// cell, so the two grids do not both show a highlight.
        /// </summary>
        private void dgvConsumption_Enter(object sender, System.EventArgs e) {
            if (this.dgvProduction.CurrentCell != null && this.dgvProduction.CurrentCell.Selected)
                this.dgvProduction.CurrentCell.Selected = false;
        }

        /// <summary>
        /// Works like the production grid's cell entry. Here the picker is reparented to the
        /// consumption grid, and the Quantity case queues the consumption idle handler.
        /// </summary>
        private void dgvConsumption_CellEnter(object sender, DataGridViewCellEventArgs e) {
            try {
                int rwInx = e.RowIndex;
                int colInx = e.ColumnIndex;

                if (rcmbProducts.Visible && colInx != PDC.Product) {
                    rcmbProducts.SelectionFormObject.Visible = false;
                    rcmbProducts.Visible = false;
                }

                if (this._fmCurrentFormMode == FormMode.ReadRecord || !this.dgvConsumption.Focused)
                    return;

                DataGridViewCell currCell = this.dgvConsumption[colInx, rwInx];
                DataGridView dgv = this.rcmbProducts.DataGridsObject;

                if (colInx == PDC.Product) {
                    if (this.rcmbProducts.Parent != this.dgvConsumption) {
                        this.rcmbProducts.Parent = this.dgvConsumption;
                    }
                    if (this._bolShowProductBalance) {
                        MyItem itmLocation = this.cmbLocation.SelectedItem as MyItem;
                        if (itmLocation != null && itmLocation.MyLong != this._productCache.ZeroBasedLocationID) {
                            this._productCache.UpdateFilterOnLocationChange(itmLocation.MyLong);
                            this._productCache.ReloadCache();
                            this.SetVirtualProductGridRow(this._productCache.TotalRecordExists);
                        }
                    }

                    this.rcmbProducts.Height = this.dgvConsumption.CurrentRow.Height;
                    this.rcmbProducts.Width = this.dgvConsumption.Columns[colInx].Width;
                    this.rcmbProducts.Location = this.dgvConsumption.GetCellDisplayRectangle(colInx, rwInx, false).Location;
                    this.rcmbProducts.Visible = true;

                    MyItem itm = currCell.Value as MyItem;
                    if (itm != null) {
                        this.rcmbProducts.Text1 = itm.MyString;
                        int i = this._productCache.GetRowSL("PID", itm.MyLong.ToString());
                        if (i >= 0) {
                            if (i < dgv.RowCount) {
                                if (dgv[5, i].Value.ToString() == itm.MyLong.ToString()) {
                                    dgv[0, i].Selected = true;
                                } else {
                                    dgv[0, 0].Selected = true;
                                }
                            } else {
                                this._productCache.ReloadCache();
                                this.SetVirtualProductGridRow(this._productCache.TotalRecordExists);
                                if (dgv[5, i].Value.ToString() == itm.MyLong.ToString()) {
                                    dgv[0, i].Selected = true;
                                } else {
                                    dgv[0, 0].Selected = true;
                                }
                            }
                        } else {
                            dgv[0, 0].Selected = true;
                        }
                    } else {
                        this.rcmbProducts.Text1 = "";
                        dgv[0, 0].Selected = true;
                    }
                    this.rcmbProducts.ShowSelectionPopup();
                } else if (colInx == PDC.QuantityValue && _bolDocumentBatchEnabled && currCell.Tag != null) {
                    Application.Idle += new System.EventHandler(this.Application_Idle_Consumption);
                }
            } catch (Exception exc) {
                StringBuilder sbMsg = new StringBuilder(exc.Message);
                if (exc.InnerException != null) {
                    sbMsg.AppendLine();
                    sbMsg.AppendLine(exc.InnerException.Message);
                }
                Program.LogEvent(sbMsg.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
            }
        }

        private void dgvConsumption_CellValidating(object sender, DataGridViewCellValidatingEventArgs e) {
            MyItem.ResolveDGVMyItemComboIssue(sender, e);
        }

        /// <summary>
        /// When either negative-balance check is on, starting a quantity edit resets the cell
        /// colour so that any earlier negative marking is cleared. The balance is then checked
        /// again in CellEndEdit. Unit edits store the old ConvF in the Tag, as in the production
        /// grid.
        /// </summary>
        private void dgvConsumption_CellBeginEdit(object sender, System.Windows.Forms.DataGridViewCellCancelEventArgs e) {
            if (e.ColumnIndex == PDC.QuantityValue) {
                if (!this._bolCheckRowBalanceNegative && !this._bolCheckBalanceNegativeOnSave)
                    return;

                int rwIdx = e.RowIndex;
                DGVUtil.ResetCellColor(this.dgvConsumption[PDC.QuantityValue, rwIdx]);
            } else if (e.ColumnIndex == PDC.Unit) {
                MyItem itmUnit = this.dgvConsumption[PDC.Unit, e.RowIndex].Value as MyItem;
                if (itmUnit != null) {
                    this.dgvConsumption[PDC.Unit, e.RowIndex].Tag = itmUnit.GetDicDoubleValue("ConvF");
                }
            }
        }

        /// <summary>
        /// A quantity edit first checks the row's balance and then goes through the same rate and
        /// amount recalculation as the production grid.
        /// </summary>
        private void dgvConsumption_CellEndEdit(object sender, DataGridViewCellEventArgs e) {
            int rwInx = e.RowIndex;
            int colInx = e.ColumnIndex;

            // The balance check runs before the amount recalculation for the same Quantity edit.
            if (colInx == PDC.QuantityValue) {
                this.CheckRowBalanceNegative(rwInx);
            }

            double dblQty = 0.0, dblRate = 0.0, dblAmount = 0.0;

            if (colInx == PDC.Amount) {
                dblQty = Convert.ToDouble(this.dgvConsumption[PDC.QuantityValue, rwInx].FormattedValue);
                dblAmount = Convert.ToDouble(this.dgvConsumption[colInx, rwInx].FormattedValue);
                if (dblQty != 0.0) {
                    dblRate = Math.Round(dblAmount / dblQty, 2);
                }
                this.dgvConsumption[PDC.Rate, rwInx].Value = dblRate;
            } else if (colInx == PDC.QuantityValue || colInx == PDC.Rate) {
                dblRate = Convert.ToDouble(this.dgvConsumption[PDC.Rate, rwInx].FormattedValue);
                dblQty = Convert.ToDouble(this.dgvConsumption[PDC.QuantityValue, rwInx].FormattedValue);
                this.dgvConsumption[PDC.Amount, rwInx].Value = Math.Round(dblQty * dblRate, 2);
            } else if (e.ColumnIndex == PDC.Unit) {
                // Same unit rescaling as production. For example, changing from ConvF 1 to 6 turns
                // a rate of 2 into 12, and the amount becomes quantity times 12.
                double oldConvF = MyCore.GetDouble(this.dgvConsumption[PDC.Unit, rwInx].Tag); ;
                this.dgvConsumption[PDC.Unit, rwInx].Tag = null;
                MyItem itmUnit = this.dgvConsumption[PDC.Unit, rwInx].Value as MyItem;
                if (oldConvF > 0.0 && itmUnit != null) {
                    double newConvF = itmUnit.GetDicDoubleValue("ConvF");
                    if (oldConvF == 1.0 && newConvF > 1.0) {
                        dblRate = Convert.ToDouble(this.dgvConsumption[PDC.Rate, rwInx].Value) * newConvF;
                        this.dgvConsumption[PDC.Rate, rwInx].Value = dblRate;

                        dblQty = Convert.ToDouble(this.dgvConsumption[PDC.QuantityValue, rwInx].FormattedValue);
                        this.dgvConsumption[PDC.Amount, rwInx].Value = Math.Round(dblQty * dblRate, 2);
                    } else if (oldConvF > 1.0 && newConvF == 1.0) {
                        dblRate = Convert.ToDouble(this.dgvConsumption[PDC.Rate, rwInx].Value) / oldConvF;
                        this.dgvConsumption[PDC.Rate, rwInx].Value = dblRate;

                        dblQty = Convert.ToDouble(this.dgvConsumption[PDC.QuantityValue, rwInx].FormattedValue);
                        this.dgvConsumption[PDC.Amount, rwInx].Value = Math.Round(dblQty * dblRate, 2);
                    }
                }
            }
        }

        /// <summary>
        /// Updates the consumption totals labels, using the same rounding as the production totals.
        /// </summary>
        private void dgvConsumption_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
            if (_fmCurrentFormMode == FormMode.ReadRecord || e.RowIndex < 0)
                return;

            if (e.ColumnIndex == PDC.QuantityValue) {
                this.lblConNetQtyValue.Text = Math.Round(DGVUtil.GetDGVColumnSum(this.dgvConsumption, PDC.QuantityValue), 3).ToString();
            } else if (e.ColumnIndex == PDC.Amount) {
                this.lblConNetAmountValue.Text = Math.Round(DGVUtil.GetDGVColumnSum(this.dgvConsumption, PDC.Amount), 2).ToString("0.00");
            }
        }

        private void dgvConsumption_DataError(object sender, DataGridViewDataErrorEventArgs e) {
        }

        /// <summary>
        /// Like the production grid's key handling, except that a barcode result of 0 moves focus
        /// to the Save or Save-and-Print button chosen by a preference index. A positive result is
        /// loaded with true, marking the consumption grid.
        /// </summary>
        private void dgvConsumption_KeyDown(object sender, KeyEventArgs e) {
            try {
                if (_fmCurrentFormMode == FormMode.ReadRecord || dgvConsumption.CurrentCell == null)
                    return;

                if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Return) {
                    e.SuppressKeyPress = true;

                    int colInx = this.dgvConsumption.CurrentCell.ColumnIndex;
                    int rowInx = this.dgvConsumption.CurrentCell.RowIndex;

                    if (colInx == PDC.BarcodeSearch &&
                        this.dgvConsumption.CurrentCell.IsInEditMode) {
                        string barcode = MyCore.Trim(this.dgvConsumption.CurrentCell.EditedFormattedValue);

                        long productId = WELMERIO.Forms.Transaction.DocumentMethods.GetProductIDFromBarcode(
                            this._dbh, barcode, YesNoOther.Yes, YesNoOther.Other);

                        // Moving to the SL cell ends the barcode edit before the result is used.
                        dgvConsumption.CurrentCell = this.dgvConsumption.Rows[rowInx].Cells[PDC.SL];

                        if (productId == 0) {
                            // The production grid sends focus here on a 0 result, and this grid
                            // ends at the save buttons.
                            DocumentMethods.FocusSaveOrPrintButton(this.cmdSave, this.cmdSavePrint, 
                                WELMERIO.Core.SettingProvider.PreferenceSetting.Default.ProdConsumVoucherDefaultSaveActionIndex);
                        } else if (productId < 0) {
                            this.dgvConsumption[PDC.BarcodeSearch, rowInx].Style.BackColor = Color.Red;
                            this.tmrReselectConsumptionRowBarcode.Enabled = true;
                        } else {
                            LoadProductRowDataByWorker(productId, rowInx, PDC.Product, true);
                        }

                        return;
                    }

                    DocumentMethods.MoveFocusNextValidCell(this.dgvConsumption, colInx, rowInx);
                } else if (e.KeyCode == Keys.Delete && dgvConsumption.CurrentCell.OwningColumn.Index == PDC.SL) {
                    // Delete on SL removes the current consumption row, asking first only when the
                    // confirmation checkbox is ticked.
                    DeleteCurrentProductionConsumptionRow(this.chkConfirmation.Checked, this.dgvConsumption);
                }
            } catch (Exception exc) {
                StringBuilder sbMsg = new StringBuilder(exc.Message);
                if (exc.InnerException != null) {
                    sbMsg.AppendLine();
                    sbMsg.AppendLine(exc.InnerException.Message);
                }
                Program.LogEvent(sbMsg.ToString(), REventType.iTError, MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().DeclaringType.Name);
            }
        }

        /// <summary>
        /// Same info-panel rule as the production grid, applied to consumption rows.
        /// </summary>
        private void dgvConsumption_RowEnter(object sender, DataGridViewCellEventArgs e) {
            if (this._bolShowInfoPanel && this.cmdInfoPanelController.Tag.ToString() != "M")
                this.DisplayInfo(e.RowIndex, this.dgvConsumption);
        }

        /// <summary>
        /// Consumption rows also receive defaults when added, except in read mode.
        /// </summary>
        private void dgvConsumption_RowsAdded(object sender, System.Windows.Forms.DataGridViewRowsAddedEventArgs e) {
            if (this._fmCurrentFormMode == FormMode.ReadRecord)
                return;

            this.SetGridDefaultCellValue(e.RowIndex, this.dgvConsumption);
        }

        /// <summary>
        /// When the picker's list closes with no selection, the picker is hidden so the cell
        /// beneath can be seen.
        /// </summary>
        private void rcmbProducts_RComboBoxListClosedUnselected(object sender, System.EventArgs e) {
            this.rcmbProducts.Visible = false;
        }
        #endregion

    }
}
