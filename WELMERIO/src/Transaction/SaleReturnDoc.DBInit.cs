/*
 * Prepares the form's controls for the current mode. A new document gets the placeholder number
 * AUTO and a blank ID label. An edited document is filled through
 * DocumentMethods.InitControlDataOnEditDoc with the sale-return document type, the party ledger,
 * the product grid, the PDC column map and the batch, rate-privilege and field-count settings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using WELMERIO.Core.SettingProvider;
using static WELMERIO.Core.Util.StructProvider;
using WELMERIO.Core.Util;
using WELMERIO.Shared.SQLClient;
using WELMERIO.Core.RUtil;
using WELMERIO.Core.DocTran;
using WELMERIO.Data.Structure;

namespace WELMERIO.Forms.Transaction
{
    public partial class SaleReturnDoc
    {
        private bool InitComponetFromDBIfRequired(FormMode fmFormMode) {
            if(fmFormMode == FormMode.AddRecord) {
                return this.InitControlDataOnAddDoc();
            }
            else if(fmFormMode == FormMode.UpdateRecord) {
                return this.InitControlDataOnEditDoc();
            }
            // Any other mode loads nothing and still reports success.
            return true;
        }

        private bool InitControlDataOnAddDoc() {
            txtDocNo.Text = "AUTO";

            lblDocIDDisplay.Text = "";

            return true;
        }

        private bool InitControlDataOnEditDoc() {
            return DocumentMethods.InitControlDataOnEditDoc("SaleReturn", DocumentType.SaleReturn, txtDocNo, GetCurrentPartyLedgerID(),
                rcmbPartyLedger, dgvProducts, PDC, _theme, _bolDocumentBatchEnabled, _bolBatchLevelRate, _bolBatchLevelMRP,
                _bolRateChangePrivilegeAvailable, _iMasterTxtCount, _iMasterNumCount, _iTranTxtCount, _iTranNumCount);
        }
    }
}
