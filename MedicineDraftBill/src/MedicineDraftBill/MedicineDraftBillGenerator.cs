/*
 * Builds a plain-text draft sale bill for one document number and writes it to a temporary file.
 * GetProcessedBillFilePath drives the run. initialize loads the bill row, the item rows and a
 * taxable-MRP sum from SQL Server into fields, and the Generate methods then turn those fields
 * into header, party, column-heading, item and footer blocks. Items are split into pages by a line
 * budget taken from the bill settings. LinePrinted estimates the header lines on each page, and
 * GenerateItemsPerPage keeps the count for the last page in a field that the final padding step
 * reads. initialize must run before any generator, since every generator reads the loaded tables.
 */
using System;
using System.Text;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using WELMERIO.Shared.SQLClient;
using System.IO;
using WELMERIO.Template.DraftBill;

namespace MedicineDraftBill
{
    /// <summary>
    /// Concrete bill generator: it overrides each stage hook of the base process and also assembles
    /// the stages itself in GetProcessedBillFilePath.
    /// </summary>
    class MedicineDraftBillGenerator : BillGenarationProcess
    {
        #region Private Member
        /// <summary>
        /// Supplies the connection for all three queries in initialize; the command created from it
        /// is reused for each query.
        /// </summary>
        private DBH _dbh;
        private BillSetting _billInformation;
        /// <summary>
        /// One row per sale item batch transaction, in item serial order; its column names must
        /// match the _TableFieldName values set in GetBillFields.
        /// </summary>
        private DataTable _dtItemInformation;
        /// <summary>
        /// Single-row table with the bill totals and the party ledger fields; every header and
        /// footer method reads Rows[0] only.
        /// </summary>
        private DataTable _dtBillInformation;
        /// <summary>
        /// Character codes that the constructor joins into REVERSE_LINE_FEED, which
        /// GenerateCompanyInfoInHeader writes first.
        /// </summary>
        private const char C27 = (char)27;
        private const char c106 = (char)106;
        private const char RL = (char)49;
        private readonly string REVERSE_LINE_FEED;
        /// <summary>
        /// Quantity times MRP summed over the bill's items, set by the last query in initialize and
        /// printed in the footer.
        /// </summary>
        private double _dTaxableMRP = 0.0;

        //Condensed width in terms of number of charecters
        private const int _totalColWidthinCondencedMode = 136;

        //standard width in terms of number of charecters
        private const int _TotalColWidthInNormalMode = 79;

        /// <summary>
        /// Single space used both as a string and, through SEPARATOR[0], as a char between printed
        /// columns.
        /// </summary>
        private const string SEPARATOR = " ";

        private readonly string DOUBLE_WIDTH_START;
        private readonly string DOUBLE_WIDTH_END;

        //Company Info width defination
        private const int _iCompanyInfoWidth = 49;

        //Company Extra Info width defination
        private const int _iCompanyExtraInfoWidth = 50;

        //First Party column definaiton
        private const int _i1StPartyColWidth = 40;


        //Second Party column definaiton
        private const int _i2StPartyColWidth = 25;

        //Third Party column definaiton
        private const int _i3StPartyColWidth = 6;

        //Forth Party column definaiton
        private const int _i4StPartyColWidth = 16;

        //Report fiels to show.
        private ReportField[] _arrayReportField = null;

        // First Item Column defination
        private const int _i1StItemColWidth = 5;

        // Second Item Column defination
        private const int _i2StItemColWidth = 4;

        // Third Item Column defination
        private const int _i3StItemColWidth = 11;

        // Forth Item Column defination
        private const int _i4StItemColWidth = 5;

        // Fith Item Column defination
        private const int _i5StItemColWidth = 9;

        // Sixth Item Column defination "EXP"
        private const int _i6StItemColWidth = 3;
        
        // Seventh Item Column defination "ED"
        private const int _i7StItemColWidth = 5;

        // Eigth Item Column defination "MRP"
        private const int _i8StItemColWidth = 5;

        // Ninth Item Column defination "RATE"
        private const int _i9StItemColWidth = 5;

        // Tenth Item Column defination "DIS"
        private const int _i10StItemColWidth = 5;

        // Eleventh Item Column defination "TAX"
        private const int _i11StItemColWidth = 5;

        // Twelfth Item Column defination "AMOUNT"
        private const int _i12StItemColWidth = 6;

        //Document number of the sale bill to print.
        private long _iBillID = -1L;
        #endregion

        #region Private Condensed functions
        //First Condensed Item Column defination
        private const int _i1StItemCondensedColWidth = 9;

        //Second Condensed Item Column defination
        private const int _i2StItemCondensedColWidth = 7;

        //third Condensed Item Column defination
        private const int _i3StItemCondensedColWidth = 21;

        //forth Condensed Item Column defination
        private const int _i4StItemCondensedColWidth = 9;

        //fith Condensed Item Column defination
        private const int _i5StItemCondensedColWidth = 16;

        //sixth Condensed Item Column defination
        private const int _i6StItemCondensedColWidth = 6;

        //seventh Condensed Item Column defination
        private const int _i7StItemCondensedColWidth = 9;

        //eigth Condensed Item Column defination
        private const int _i8StItemCondensedColWidth = 9;

        //ninth Condensed Item Column defination
        private const int _i9StItemCondensedColWidth = 9;

        //tenth Condensed Item Column defination
        private const int _i10StItemCondensedColWidth = 9;

        //eleventh Condensed Item Column defination
        private const int _i11StItemCondensedColWidth = 9;

        //twelfth Condensed Item Column defination
        private const int _i12StItemCondensedColWidth = 11;

        #endregion
        /// <summary>
        /// Running sum of dAmount for the page being filled; reset at each page break, so after
        /// GenerateItemsPerPage it holds the last page's total, which
        /// GenerateLastPageItemFooterIfAny prints.
        /// </summary>
        private double _dPageValueTotal;
        #region Constructors
        /// <summary>
        /// Stores the database helper, settings and document number only; nothing touches the
        /// database until initialize runs.
        /// </summary>
        public MedicineDraftBillGenerator(DBH dbh, BillSetting billSetting,long iDocNo)
            : base()
        {
            _dbh = dbh;
            _billInformation = billSetting;
            _iBillID = iDocNo;
            // These strings are readonly and built from chars, so they can only be assigned here
            // in the constructor.
            REVERSE_LINE_FEED = C27.ToString() + c106.ToString() + RL.ToString();
            // Start and end sequences differ only in their last character (49 against 48); each
            // span opened with DOUBLE_WIDTH_START is closed with DOUBLE_WIDTH_END on the same
            // line.
            DOUBLE_WIDTH_START = C27.ToString() + ((char)(87)).ToString() + ((char)(49)).ToString();
            DOUBLE_WIDTH_END = C27.ToString() + ((char)(87)).ToString() + ((char)(48)).ToString();
        }
        #endregion

        //Private member to store number of line printed so far in the last page.
        private int _iLinePrintedSoFarInTheLastPage = 0;
        /// <summary>
        /// Runs three queries over one reused command and throws when the bill or its items are
        /// missing, so in this code it returns true or throws and never returns false.
        /// </summary>
        protected override Boolean initialize()
        {
            StringBuilder sQuery = new StringBuilder();
            // The @iDocNo parameter is added once to this command and stays attached when
            // CommandText is replaced for the later queries.
            SqlCommand sqlComand = _dbh.GetConnection().CreateCommand();
            sQuery.AppendLine("SELECT     SB.iDocNo, ");
            sQuery.AppendLine("           SB.iShowID, ");
            sQuery.AppendLine("           SB.dteDocDate, ");
            sQuery.AppendLine("           SB.dTotalProductValue, ");
            sQuery.AppendLine("           SB.dDiscountTotal, ");
            sQuery.AppendLine("           SB.dTaxTotal, ");
            sQuery.AppendLine("           SB.dTermTotal, ");
            sQuery.AppendLine("           SB.dNetBalance, ");
            // Correlated subquery totals duty over the bill's SaleItems; ISNULL turns a bill with
            // no item rows into 0 instead of NULL.
            sQuery.AppendLine("  (SELECT ISNULL(SUM(dDutyTotal),0) FROM SaleItems WHERE iDocNO = sb.iDocNo) AS dTotalED,");
            sQuery.AppendLine("           GL.vContactName,  ");
            sQuery.AppendLine("           GL.vAddress,");
            sQuery.AppendLine("           GL.vTIN, ");
            sQuery.AppendLine("           GL.vCST, ");
            sQuery.AppendLine("           GL.vPAN, ");
            sQuery.AppendLine("           GL.vDLC, ");
            sQuery.AppendLine("           GL.vBLC ");
            sQuery.AppendLine(" FROM         SaleBill AS SB INNER JOIN ");
            // Inner join: a bill whose debit ledger has no GLedger row returns no rows and raises
            // the exception below.
            sQuery.AppendLine("                      GLedger AS GL ON SB.iDRLedgerID = GL.iLedgerID ");
            sQuery.AppendLine(" WHERE (SB.iDocNo = @iDocNo)");
            sqlComand.CommandText = sQuery.ToString();
            sqlComand.Parameters.Add("@iDocNo", SqlDbType.BigInt).Value = _iBillID;
            _dtBillInformation = _dbh.GetInitedDataTableObject(sqlComand, true);
            // Guards every later Rows[0] read on the bill table.
            if (_dtBillInformation.Rows.Count<1)
            {
                throw new Exception("No Sale data found based on the parameter supplied");
            }

            // Setting Length to 0 clears the builder so the next query text replaces the first
            // one.
            sQuery.Length = 0;
             sQuery.AppendLine(" SELECT    SIT.iDocNo, ");
            sQuery.AppendLine("           IT.vItemFullName, ");
            sQuery.AppendLine("           SIT.dMainQty, ");
            sQuery.AppendLine("           SIT.dAdjQty, ");
            sQuery.AppendLine("           IT.dUnitConvFactor AS dPack, ");
            sQuery.AppendLine("           PG.vPGroupName, ");
            sQuery.AppendLine("           IB.vBatchName, ");
            sQuery.AppendLine("           IB.dteDate as dteExpDate, ");
            sQuery.AppendLine("           SIT.dDutyTotal, ");
            sQuery.AppendLine("           SIT.dMRP, ");
            sQuery.AppendLine("           SIT.dRate, ");
            // TOP 1 takes one discount row per item serial if several exist; an item with none
            // reads 0. The tax rate below works the same way.
            sQuery.AppendLine("           ISNULL((SELECT TOP 1 dPercent FROM SaleDiscounts WHERE iDocNo = SIT.iDocNo AND iSL= SIT.iSL ),0) AS dDiscountRate, ");
            sQuery.AppendLine("           ISNULL( (SELECT TOP 1 dPercent FROM SaleTaxes WHERE iDocNo = SIT.iDocNo AND iSL= SIT.iSL ),0) AS dTaxRate, ");
            sQuery.AppendLine("           SIT.dProductValue ,");
            sQuery.AppendLine("           IBT.dAmount ");
            sQuery.AppendLine(" FROM      SaleItems AS SIT INNER JOIN ");
            sQuery.AppendLine("                      Items AS IT ON SIT.iItemCode = IT.iItemCode INNER JOIN ");
            // Joining batch transactions on document and row serial means an item drawn from
            // several batches gives one printed row per batch, each with its own dAmount.
            sQuery.AppendLine("                      ItemBatchTransaction AS IBT ON SIT.iDocNo = IBT.iDocIDRef AND SIT.iSL = IBT.iDocRowSL INNER JOIN ");
            sQuery.AppendLine("                      ItemsBatch AS IB ON IBT.iBatchID = IB.iBatchID ");
            sQuery.AppendLine("                      INNER JOIN PGroup AS PG ON PG.iPGroupCode = IT.iPGroupCode ");
            // ORDER BY SIT.iSL fixes the print order, and the vDocType filter keeps only sale-side
            // batch transactions.
            sQuery.AppendLine(" WHERE iDocNo =  @iDocNo AND IBT.vDocType=N'Sale' ORDER BY SIT.iSL ");
            sqlComand.CommandText = sQuery.ToString();
            _dtItemInformation = _dbh.GetInitedDataTableObject(sqlComand, true);
            if (_dtItemInformation.Rows.Count==0)
            {
                throw new Exception("No item found in the sale document");
            }
            sQuery.Length = 0;
            // For each item (dAdjQty + dMainQty) times dMRP is summed; e.g. 10 main plus 2
            // adjusted at MRP 5.00 adds 60.00. The inner ISNULL covers a null quantity sum and the
            // outer one a null SUM.
            sQuery.AppendLine("SELECT   ISNULL(SUM( ISNULL((dAdjQty + dMainQty),0) * dMRP),0) AS dTaxableMRP ");
            sQuery.AppendLine(" FROM     SaleItems AS SIT WHERE  iDocNo =  @iDocNo GROUP BY iDocNo ");

            sqlComand.CommandText = sQuery.ToString();
            _dTaxableMRP = Convert.ToDouble(sqlComand.ExecuteScalar());
            return true;
        }
        /// <summary>
        /// Three header lines, each made of a normal-width left part, one space, and a condensed
        /// right part wrapped in the condensed start and end codes.
        /// </summary>
        protected override StringBuilder GenerateCompanyInfoInHeader()
        {
            String sLine = "";
            StringBuilder sbHeader = new StringBuilder();
            // Appended without a line break, so these control characters lead the first header
            // line and do not form a line of their own in LinePrinted's count.
            sbHeader.Append(REVERSE_LINE_FEED);
            //Header
            sLine = DraftUtil.B + DOUBLE_WIDTH_START + CustomBillUtil.getAligned(_billInformation.CompanyName, 24, _billInformation.CompanyNameAlign) + DraftUtil._B + DOUBLE_WIDTH_END;
            // The phone text is right-aligned in 51 condensed characters after the double-width
            // company name, which is aligned in 24.
            sLine = sLine + SEPARATOR[0].ToString() +
                _startCondensedCode + CustomBillUtil.getAligned("Ph :" + _billInformation.CompanyPhone, 51, CBAlign.Right) + _endCondensedCode;
            sbHeader.AppendLine(sLine);
            //Address
            sLine = CustomBillUtil.getAligned(_billInformation.CompanyAddressLine1, _iCompanyInfoWidth, _billInformation.CompanyAddressLine1Align);
            sLine = sLine + SEPARATOR[0].ToString() +
                _startCondensedCode + CustomBillUtil.getAligned(_billInformation.CompanyDrugLicenseNo, _iCompanyExtraInfoWidth, CBAlign.Right) + _endCondensedCode;
            sbHeader.AppendLine(sLine);
            //Appli
            sLine = CustomBillUtil.getAligned(_billInformation.CompanyAddressLine2, _iCompanyInfoWidth, _billInformation.CompanyAddressLine2Align);
            // The membership label is printed padded with spaces and has no value after it.
            sLine = sLine + SEPARATOR[0].ToString() +
                _startCondensedCode + CustomBillUtil.getAligned("BCDA MEM NO :        ", _iCompanyExtraInfoWidth, CBAlign.Right) + _endCondensedCode;
            sbHeader.AppendLine(sLine);
            return sbHeader;
        }

        /// <summary>
        /// One dash rule of 79 characters, the same as _TotalColWidthInNormalMode.
        /// </summary>
        protected override StringBuilder GenerateHeaderSeparator()
        {
            String sLine = "";
            StringBuilder sbHeader = new StringBuilder();
            //Heading Sepatator
            sLine = "-------------------------------------------------------------------------------";
            sbHeader.AppendLine(sLine);

            return sbHeader;
        }

        /// <summary>
        /// Two party lines. An empty contact name switches to the cash layout, which shows
        /// "Cash"/"CASH" and a blank address column; otherwise the name, the address and "CREDIT"
        /// are shown.
        /// </summary>
        protected override StringBuilder GeneratePartyInfo()
        {
            String sLine = "";
            String sPartyType = "";
            StringBuilder sbParty = new StringBuilder();
            //Party Information

            sPartyType = _dtBillInformation.Rows[0]["vContactName"].ToString();
            Boolean bCashParty = false;
            // ToString on DBNull gives an empty string, so a null contact name also counts as a
            // cash sale here.
            if (sPartyType.Length <= 0)
            {
                bCashParty = true;
            }

            if (bCashParty)
            {
                sLine = CustomBillUtil.getAligned("Cash", _i1StPartyColWidth, CBAlign.Left);
            }
            else
            {
                sLine = CustomBillUtil.getAligned(_dtBillInformation.Rows[0]["vContactName"], _i1StPartyColWidth, CBAlign.Left);
            }
            // sPartyType is reused throughout as a scratch string for each column's text.
            sPartyType = "DL NO. :" + _dtBillInformation.Rows[0]["vDLC"].ToString();
            sLine = sLine + SEPARATOR[0].ToString() +
                _startCondensedCode + CustomBillUtil.getAligned(sPartyType, _i2StPartyColWidth, CBAlign.Left) + _endCondensedCode;
            if (bCashParty)
            {
                sLine = sLine + SEPARATOR[0].ToString() + DraftUtil.B + DOUBLE_WIDTH_START + CustomBillUtil.getAligned("CASH", _i3StPartyColWidth, CBAlign.Center) + DraftUtil._B + DOUBLE_WIDTH_END;
            }
            else
            {
                sLine = sLine + SEPARATOR[0].ToString() + DraftUtil.B + DOUBLE_WIDTH_START + CustomBillUtil.getAligned("CREDIT", _i3StPartyColWidth, CBAlign.Center) + DraftUtil._B + DOUBLE_WIDTH_END;
            }

            //do Invoice No. Here
            sPartyType = "INV. NO:" + Convert.ToInt32(_dtBillInformation.Rows[0]["iShowID"]).ToString("00000");
            // The "00000" format pads the show id to five digits, e.g. 42 becomes "INV. NO:00042",
            // before it is right-aligned in 16 condensed characters.
            sPartyType = CustomBillUtil.getAligned(sPartyType, _i4StPartyColWidth, CBAlign.Right);
            sLine = sLine + SEPARATOR[0].ToString() +
                _startCondensedCode + sPartyType + _endCondensedCode;
            sbParty.AppendLine(sLine);

            sPartyType = "";
            sLine = "";
            // On the second line a cash bill or an empty address fills the first column with 40
            // spaces so the columns to its right stay aligned with the first line.
            if (bCashParty)
            {
                for (Int32 iCtr1 = 0; iCtr1 < _i1StPartyColWidth; iCtr1++)
                {
                    sPartyType = sPartyType + SEPARATOR[0].ToString();
                }
            }
            else
            {
                sPartyType = _dtBillInformation.Rows[0]["vAddress"].ToString();
                if (sPartyType.Length < 1)
                {
                    for (Int32 iCtr1 = 0; iCtr1 < _i1StPartyColWidth; iCtr1++)
                    {
                        sPartyType = sPartyType + SEPARATOR[0].ToString();
                    }
                }
                else
                {
                    // A non-empty address is fitted to the 40-character first column like the
                    // contact name above.
                    sPartyType = CustomBillUtil.getAligned(sPartyType, _i1StPartyColWidth, CBAlign.Left);
                }
            }

            sLine = sLine + sPartyType + SEPARATOR[0].ToString();
            sPartyType = "";
            int iCtr = 0;
            // A blank 25-character condensed block keeps the second line's columns under the DL
            // NO. column of the first line.
            for ( iCtr = 0; iCtr < _i2StPartyColWidth; iCtr++)
            {
                sPartyType = sPartyType + SEPARATOR[0].ToString();
            }
            sLine = sLine + _startCondensedCode + sPartyType + _endCondensedCode + SEPARATOR[0].ToString();

            sPartyType = "()";
            // "()" is centred in the same 6-wide double-width slot that holds CASH/CREDIT on the
            // line above.
            sLine = sLine + DraftUtil.B + DOUBLE_WIDTH_START + CustomBillUtil.getAligned(sPartyType, _i3StPartyColWidth, CBAlign.Center) + DraftUtil._B + DOUBLE_WIDTH_END + SEPARATOR[0].ToString();

            //Do invoice date here.
            sPartyType = "DT.: " + Convert.ToDateTime(_dtBillInformation.Rows[0]["dteDocDate"]).ToString("dd/MM/yyyy");

            // The date is formatted as day/month/four-digit year and right-aligned in 16 condensed
            // characters under the invoice number.
            sLine = sLine + _startCondensedCode + CustomBillUtil.getAligned(sPartyType, _i4StPartyColWidth, CBAlign.Right) + _endCondensedCode;
            sbParty.AppendLine(sLine);
            return sbParty;
        }
        /// <summary>
        /// Returns null; GetProcessedBillFilePath checks each block for null before appending, so
        /// no separator is printed.
        /// </summary>
        protected override StringBuilder GeneratePartySeparator()
        {
            return null;
        }

        #region Bill Fields configuration.
        /// <summary>
        /// Fills one ReportField per BillItemField slot with heading, alignment, normal width,
        /// condensed width, source column and data type. The twelve condensed widths total 124;
        /// with a space after each column that is 136, the condensed line width. The normal widths
        /// total 68; eleven gaps make 79.
        /// </summary>
        protected override ReportField[] GetBillFields()
        {
           
            //Note *:"**.**" field name present this method column width.Find "//**"
            _arrayReportField = new ReportField[(int)BillItemField.Last];//Note *

            for (int i = 0; i < (int)BillItemField.Last; i++)
            {
                _arrayReportField[i] = new ReportField();
            }

            // The "QTY" source name is never read for row values: GenerateItemsPerPage recognises
            // this column by its heading "Q+F" and reads dMainQty and dAdjQty itself, so renaming
            // the heading changes how quantity prints.
            _arrayReportField[(int)BillItemField.Qty]._FieldName = "Q+F";
            _arrayReportField[(int)BillItemField.Qty]._iFieldAlign = CBAlign.Center;
            _arrayReportField[(int)BillItemField.Qty]._iFieldLength = _i1StItemColWidth;
            _arrayReportField[(int)BillItemField.Qty]._TableFieldName = "QTY";//Note **
            _arrayReportField[(int)BillItemField.Qty]._iCondensedModeFieldLength = _i1StItemCondensedColWidth;
            _arrayReportField[(int)BillItemField.Qty]._DataType = ReportField.DataType.TEXT;

            _arrayReportField[(int)BillItemField.Pack]._FieldName = "PACK";//Note *
            _arrayReportField[(int)BillItemField.Pack]._iFieldAlign = CBAlign.Center;
            _arrayReportField[(int)BillItemField.Pack]._iFieldLength = _i2StItemColWidth;
            _arrayReportField[(int)BillItemField.Pack]._TableFieldName = "dPack";///Note **
            _arrayReportField[(int)BillItemField.Pack]._iCondensedModeFieldLength = _i2StItemCondensedColWidth;
            // Marked TEXT, so the pack factor is passed raw to getAligned instead of being
            // formatted with two decimals.
            _arrayReportField[(int)BillItemField.Pack]._DataType = ReportField.DataType.TEXT;

            _arrayReportField[(int)BillItemField.ItemName]._FieldName = "PARTICULARS";//Note *
            _arrayReportField[(int)BillItemField.ItemName]._iFieldAlign = CBAlign.Left;
            _arrayReportField[(int)BillItemField.ItemName]._iFieldLength = _i3StItemColWidth;
            _arrayReportField[(int)BillItemField.ItemName]._iCondensedModeFieldLength = _i3StItemCondensedColWidth;
            _arrayReportField[(int)BillItemField.ItemName]._TableFieldName = "vItemFullName";///Note **
            // TEXT sends text columns down the branch that passes the raw value to getAligned
            // with no number formatting. Only the quantity column is handled specially there.
            _arrayReportField[(int)BillItemField.ItemName]._DataType = ReportField.DataType.TEXT;

            _arrayReportField[(int)BillItemField.Manufacturer]._FieldName = "MFG";//Note *
            _arrayReportField[(int)BillItemField.Manufacturer]._iFieldAlign = CBAlign.Left;
            _arrayReportField[(int)BillItemField.Manufacturer]._iFieldLength = _i4StItemColWidth;
            _arrayReportField[(int)BillItemField.Manufacturer]._iCondensedModeFieldLength = _i4StItemCondensedColWidth;
            _arrayReportField[(int)BillItemField.Manufacturer]._TableFieldName = "vPGroupName";///Note **
            _arrayReportField[(int)BillItemField.Manufacturer]._DataType = ReportField.DataType.TEXT;

            _arrayReportField[(int)BillItemField.BatchName]._FieldName = "BATCH";//Note *
            _arrayReportField[(int)BillItemField.BatchName]._iFieldAlign = CBAlign.Left;
            _arrayReportField[(int)BillItemField.BatchName]._iFieldLength = _i5StItemColWidth;
            _arrayReportField[(int)BillItemField.BatchName]._iCondensedModeFieldLength = _i5StItemCondensedColWidth;
            _arrayReportField[(int)BillItemField.BatchName]._TableFieldName = "vBatchName";///Note **
            _arrayReportField[(int)BillItemField.BatchName]._DataType = ReportField.DataType.TEXT;

            _arrayReportField[(int)BillItemField.ExpiryDate]._FieldName = "EXP";//Note *
            _arrayReportField[(int)BillItemField.ExpiryDate]._iFieldAlign = CBAlign.Left;
            _arrayReportField[(int)BillItemField.ExpiryDate]._iFieldLength = _i6StItemColWidth;
            _arrayReportField[(int)BillItemField.ExpiryDate]._iCondensedModeFieldLength = _i6StItemCondensedColWidth;
            _arrayReportField[(int)BillItemField.ExpiryDate]._TableFieldName = "dteExpDate";///Note **
            // DATE columns print as two-digit month and two-digit year, or as a blank when the
            // value is DBNull.
            _arrayReportField[(int)BillItemField.ExpiryDate]._DataType = ReportField.DataType.DATE;

            _arrayReportField[(int)BillItemField.ED]._FieldName = "ED";//Note *
            _arrayReportField[(int)BillItemField.ED]._iFieldAlign = CBAlign.Right;
            _arrayReportField[(int)BillItemField.ED]._iFieldLength = _i7StItemColWidth;
            _arrayReportField[(int)BillItemField.ED]._iCondensedModeFieldLength = _i7StItemCondensedColWidth;
            _arrayReportField[(int)BillItemField.ED]._TableFieldName = "dDutyTotal";///Note **
            // NUMBER columns are printed with two decimals, and a DBNull value prints as 0.00.
            _arrayReportField[(int)BillItemField.ED]._DataType = ReportField.DataType.NUMBER;

            _arrayReportField[(int)BillItemField.MRP]._FieldName = "MRP";//Note *
            _arrayReportField[(int)BillItemField.MRP]._iFieldAlign = CBAlign.Right;
            _arrayReportField[(int)BillItemField.MRP]._iFieldLength = _i8StItemColWidth;
            _arrayReportField[(int)BillItemField.MRP]._iCondensedModeFieldLength = _i8StItemCondensedColWidth;
            _arrayReportField[(int)BillItemField.MRP]._TableFieldName = "dMRP";///Note **
            _arrayReportField[(int)BillItemField.MRP]._DataType = ReportField.DataType.NUMBER;

            _arrayReportField[(int)BillItemField.Rate]._FieldName = "RATE";//Note *
            _arrayReportField[(int)BillItemField.Rate]._iFieldAlign = CBAlign.Right;
            // The condensed width is set before the normal width here; the order of these
            // assignments has no effect.
            _arrayReportField[(int)BillItemField.Rate]._iCondensedModeFieldLength = _i9StItemCondensedColWidth;
            _arrayReportField[(int)BillItemField.Rate]._iFieldLength = _i9StItemColWidth;
            _arrayReportField[(int)BillItemField.Rate]._TableFieldName = "dRate";///Note **
            _arrayReportField[(int)BillItemField.Rate]._DataType = ReportField.DataType.NUMBER;

            _arrayReportField[(int)BillItemField.DiscountRate]._FieldName = "DIS%";//Note *
            _arrayReportField[(int)BillItemField.DiscountRate]._iFieldAlign = CBAlign.Right;
            _arrayReportField[(int)BillItemField.DiscountRate]._iFieldLength = _i10StItemColWidth;
            _arrayReportField[(int)BillItemField.DiscountRate]._iCondensedModeFieldLength = _i10StItemCondensedColWidth;
            _arrayReportField[(int)BillItemField.DiscountRate]._TableFieldName = "dDiscountRate";///Note **
            _arrayReportField[(int)BillItemField.DiscountRate]._DataType = ReportField.DataType.NUMBER;

            _arrayReportField[(int)BillItemField.TaxRate]._FieldName = "TAX%";//Note *
            _arrayReportField[(int)BillItemField.TaxRate]._iFieldAlign = CBAlign.Right;
            _arrayReportField[(int)BillItemField.TaxRate]._iFieldLength = _i11StItemColWidth;
            _arrayReportField[(int)BillItemField.TaxRate]._iCondensedModeFieldLength = _i11StItemCondensedColWidth;
            _arrayReportField[(int)BillItemField.TaxRate]._TableFieldName = "dTaxRate";///Note **
            _arrayReportField[(int)BillItemField.TaxRate]._DataType = ReportField.DataType.NUMBER;

            _arrayReportField[(int)BillItemField.Amount]._FieldName = "AMOUNT";//Note *
            _arrayReportField[(int)BillItemField.Amount]._iFieldAlign =  CBAlign.Right;
            _arrayReportField[(int)BillItemField.Amount]._iFieldLength = _i12StItemColWidth;
            _arrayReportField[(int)BillItemField.Amount]._iCondensedModeFieldLength = _i12StItemCondensedColWidth;
            // dAmount comes from the batch transaction row and is also added to the page total in
            // GenerateItemsPerPage, even though the column is printed from the field list.
            _arrayReportField[(int)BillItemField.Amount]._TableFieldName = "dAmount";///Note **
            _arrayReportField[(int)BillItemField.Amount]._DataType = ReportField.DataType.NUMBER;

            return _arrayReportField;
        }
        #endregion
        /// <summary>
        /// The column heading line from getBillItemHeader, framed above and below by 79-dash rules,
        /// giving three lines.
        /// </summary>
        protected override StringBuilder GenerateItemHeading(ReportField[] billFields)
        {
            StringBuilder sbBillFontHeading = new StringBuilder();
            String sLine = "-------------------------------------------------------------------------------";
            sbBillFontHeading.AppendLine(sLine);
            sLine = CustomBillUtil.getBillItemHeader(billFields,SEPARATOR[0]);
            sbBillFontHeading.AppendLine(sLine);
            sLine = "-------------------------------------------------------------------------------";
            sbBillFontHeading.AppendLine(sLine);
            return sbBillFontHeading;
        }

        /// <summary>
        /// Returns one StringBuilder per page. The line count starts at LinePrinted() and rises by
        /// one per item row. E.g. with a budget of 20 and a header count of 9, rows 1 to 11 fill
        /// page 1 and row 12 first closes it with a page footer and form feed.
        /// </summary>
        protected override StringBuilder[] GenerateItemsPerPage()
        {
            String sLine = "";
            Object ValueInspectorObject = DBNull.Value;
            _dPageValueTotal = 0.0;
            Int32 iArrayCtr = 0;
            List<StringBuilder> MedStringListObject = new List<StringBuilder>();
            Int32 iMaxLinePerPage = _billInformation.TotalNumberOfLinesInBill;
            // A budget of zero or less turns off page breaks, so every row lands in the single
            // first builder.
            Boolean bNoPageBreak = iMaxLinePerPage <= 0;
            sLine = "";
            Int32 iBillPageNoPrintCtr = 1;
            // Starts the count at the header and party lines, since those blocks are repeated
            // above the items on every page.
            Int32 iLinePrintedSoFar = LinePrinted();
            MedStringListObject.Add(new StringBuilder());
            Double _dtOverAllBillAmount = 0.0d;
            for (Int32 iCtrRows = 0; iCtrRows < _dtItemInformation.Rows.Count; iCtrRows++)//Taking row wise data
            {
                iArrayCtr = MedStringListObject.Count - 1;
                //Need to create new page object
                if (!bNoPageBreak && iLinePrintedSoFar >= iMaxLinePerPage)
                {
                    // The page footer shows this page's number and the sum of the amounts printed
                    // on it.
                    sLine = GenerateFooterForNextPage(iBillPageNoPrintCtr, _dPageValueTotal).ToString();
                    MedStringListObject[iArrayCtr].AppendLine(sLine);
                    MedStringListObject[iArrayCtr].Append(_formFeedChar);
                    // The new page restarts the count at the repeated header size, and the page
                    // total starts again from zero.
                    iLinePrintedSoFar = LinePrinted();
                    _dPageValueTotal = 0.0;
                    iBillPageNoPrintCtr++;
                    MedStringListObject.Add(new StringBuilder());
                    iArrayCtr = MedStringListObject.Count - 1;
                }

                // Each item line is wrapped in the condensed codes and uses
                // _iCondensedModeFieldLength, not the normal widths.
                sLine = _startCondensedCode.ToString();
                for (Int32 iCtrCol = 0; iCtrCol < _arrayReportField.Length; iCtrCol++)//Taking coloum by coloum.
                {
                    if (_arrayReportField[iCtrCol]._DataType == ReportField.DataType.NUMBER) //If field is double
                    {
                        ValueInspectorObject = _dtItemInformation.Rows[iCtrRows][_arrayReportField[iCtrCol]._TableFieldName];//this method will return either string/double value.
                        if (ValueInspectorObject == DBNull.Value || ValueInspectorObject == null)
                        {
                            ValueInspectorObject = 0.0;
                        }
                        // E.g. 12.5 formats as "12.50" and is then aligned in the column's
                        // condensed width.
                        sLine = sLine + CustomBillUtil.getAligned(Convert.ToDouble(ValueInspectorObject).ToString("0.00"), _arrayReportField[iCtrCol]._iCondensedModeFieldLength, _arrayReportField[iCtrCol]._iFieldAlign);
                    }
                    else if (_arrayReportField[iCtrCol]._DataType == ReportField.DataType.TEXT)//If field is Integer
                    {
                        //check if the field is Qty
                        if (_arrayReportField[iCtrCol]._FieldName == "Q+F")
                        {
                           // The "0" format rounds to whole units; main 10 with adjusted 2 prints
                           // "10+2", and with adjusted 0 just "10".
                           string sQtyValue = Convert.ToDouble(_dtItemInformation.Rows[iCtrRows]["dMainQty"]).ToString("0");
                           Double dAdjQty = Convert.ToDouble(_dtItemInformation.Rows[iCtrRows]["dAdjQty"]);
                           if (Convert.ToDouble(dAdjQty) != 0.0)
                           {
                               sQtyValue = sQtyValue + "+" + Convert.ToDouble(dAdjQty).ToString("0");
                           }
                           sLine = sLine + CustomBillUtil.getAligned(sQtyValue, _arrayReportField[iCtrCol]._iCondensedModeFieldLength, _arrayReportField[iCtrCol]._iFieldAlign);//ValueInspectorObject will holde string data
                        }
                        else
                        {
                            ValueInspectorObject = _dtItemInformation.Rows[iCtrRows][_arrayReportField[iCtrCol]._TableFieldName];//this method will return either string/double value.
                            // Other text columns hand the raw cell object to getAligned, with no
                            // formatting or null check here.
                            sLine = sLine + CustomBillUtil.getAligned(ValueInspectorObject, _arrayReportField[iCtrCol]._iCondensedModeFieldLength, _arrayReportField[iCtrCol]._iFieldAlign);//ValueInspectorObject will holde string data
                        }
                    }
                    else if (_arrayReportField[iCtrCol]._DataType == ReportField.DataType.DATE)//if field is date
                    {
                        ValueInspectorObject = _dtItemInformation.Rows[iCtrRows][_arrayReportField[iCtrCol]._TableFieldName];//this method will return either string/double value.
                        if (ValueInspectorObject == DBNull.Value)
                        {
                            sLine = sLine + CustomBillUtil.getAligned(" ", _arrayReportField[iCtrCol]._iCondensedModeFieldLength, _arrayReportField[iCtrCol]._iFieldAlign);//ValueInspectorObject will holde datetime data
                        }
                        else
                        {
                            // Formatted as two-digit month, slash, two-digit year, which fills the
                            // 6-wide condensed expiry column.
                            sLine = sLine + CustomBillUtil.getAligned(Convert.ToDateTime(ValueInspectorObject).ToString("MM/yy"), _arrayReportField[iCtrCol]._iCondensedModeFieldLength, _arrayReportField[iCtrCol]._iFieldAlign);//ValueInspectorObject will holde datetime data
                        }
                    }
                    // Inside the loop iCtrCol is below Length, so a space follows every column,
                    // the last included; the 136 condensed width counts that trailing space.
                    if (iCtrCol < _arrayReportField.Length)
                    {
                        sLine = sLine + SEPARATOR;
                    }
                }
                _dPageValueTotal = _dPageValueTotal + Convert.ToDouble(_dtItemInformation.Rows[iCtrRows]["dAmount"]);
                _dtOverAllBillAmount += _dPageValueTotal;
                sLine = sLine + _endCondensedCode;
                MedStringListObject[iArrayCtr].AppendLine(sLine);
                iLinePrintedSoFar++;
            } //End of row wise for
            // Saved for LinePrintedInTheLastPage, which the final padding step in
            // GetProcessedBillFilePath reads.
            _iLinePrintedSoFarInTheLastPage = iLinePrintedSoFar;
            return MedStringListObject.ToArray<StringBuilder>();
        }

        //This private method count number of line printed so far.
        private Int32 LinePrinted()
        {
            // Regenerates the company and party blocks, counts their non-empty lines and adds a
            // fixed 2 to give the lines used above the first item on each page.
            Int32 iLinePrintedSoFar = 0;

            String sTemp = GenerateCompanyInfoInHeader().ToString();
            // Splitting on both '\r' and '\n' with RemoveEmptyEntries counts each CRLF-ended line
            // once, and any blank lines are not counted.
            iLinePrintedSoFar = iLinePrintedSoFar + sTemp.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Length;

            sTemp = GeneratePartyInfo().ToString();
            iLinePrintedSoFar = iLinePrintedSoFar + sTemp.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Length + 2;

            return iLinePrintedSoFar;
        }
        ///<summary>
        ///Concreate Bill may require to Implement this if
        ///</summary>
        protected override StringBuilder GenerateLastPageItemFooterIfAny(Int32 iBillPageNoPrintCtr)
        {
            // Relies on _dPageValueTotal as left by GenerateItemsPerPage, so it must be called
            // after that method.
            return GenerateFooterForNextPage(iBillPageNoPrintCtr, _dPageValueTotal);
        }

        /// <summary>
        /// Builds the closing block: amount in words, discount, tax, duty, round-off, taxable and
        /// net MRP, net amount, then up to two lines of terms. It ends with a form feed.
        /// </summary>
        protected override StringBuilder GenerateBillFooter()
        {
            String sLine = "";
            StringBuilder sbFooter = new StringBuilder();

            // Convert.ToInt64 rounds the net balance to a whole number before it is put into
            // words, and "Only" is joined on directly.
            String sInWorlds= CustomBillUtil.numberToWord(Convert.ToInt64(_dtBillInformation.Rows[0]["dNetBalance"])) + "Only";
            double dTaxValue = Convert.ToDouble(_dtBillInformation.Rows[0]["dTaxTotal"]);
            sLine = "-------------------------------------------------------------------------------";
            String sFooterTotalAndMRP = "";
            sbFooter.AppendLine(sLine);
            // 70 characters for the words plus 9 for the product value make the 79-character line.
            sLine = CustomBillUtil.getAligned(sInWorlds, 70, CBAlign.Left) + CustomBillUtil.getAligned( _dtBillInformation.Rows[0]["dTotalProductValue"], 9,  CBAlign.Right);
            sbFooter.AppendLine(sLine);

            sFooterTotalAndMRP = CustomBillUtil.getAligned("LESS DISCOUNT ", 15, CBAlign.Left) + ":";
            sFooterTotalAndMRP = sFooterTotalAndMRP + CustomBillUtil.getAligned(Convert.ToDouble(_dtBillInformation.Rows[0]["dDiscountTotal"]).ToString("0.00"), 9, CBAlign.Right);
            // The 25-character "label : value" block, 15 + 1 + 9, is right-aligned against the
            // 79-character edge.
            sLine = CustomBillUtil.getAligned(sFooterTotalAndMRP, _TotalColWidthInNormalMode, CBAlign.Right);
            sbFooter.AppendLine(sLine);

            sFooterTotalAndMRP = CustomBillUtil.getAligned("ADD R.O.T ", 15, CBAlign.Left) + ":";
            sFooterTotalAndMRP = sFooterTotalAndMRP + CustomBillUtil.getAligned(dTaxValue.ToString("0.00"), 9, CBAlign.Right);
            sLine = CustomBillUtil.getAligned(sFooterTotalAndMRP, _TotalColWidthInNormalMode, CBAlign.Right);
            sbFooter.AppendLine(sLine);

            // The duty and tax text is padded to 54, so adding the 25-character round-off block
            // fills 79.
            sFooterTotalAndMRP = "TOTAL ED :" + Convert.ToDouble(_dtBillInformation.Rows[0]["dTotalED"]).ToString("0.00") + " Total Tax :" + dTaxValue.ToString("0.00");
            sFooterTotalAndMRP = CustomBillUtil.getAligned(sFooterTotalAndMRP, 54, CBAlign.Left);
            sLine = sFooterTotalAndMRP;

            Double dBillRoundOffAmount =Convert.ToDouble(_dtBillInformation.Rows[0]["dTermTotal"]);
            sFooterTotalAndMRP = CustomBillUtil.getAligned("ROUND OFF", 15, CBAlign.Left) + ":";
            sFooterTotalAndMRP = sFooterTotalAndMRP + CustomBillUtil.getAligned(dBillRoundOffAmount.ToString("0.00"), 9, CBAlign.Right);
            sLine = sLine + sFooterTotalAndMRP;

            sbFooter.AppendLine(sLine);

            // NET MRP is taxable MRP minus the bill's tax total; e.g. 60.00 and 5.40 give 54.60.
            sFooterTotalAndMRP = "TAXABLE MRP :" + _dTaxableMRP.ToString("0.00") + " NET MRP :"+(_dTaxableMRP- dTaxValue).ToString("0.00");
            sFooterTotalAndMRP = CustomBillUtil.getAligned(sFooterTotalAndMRP, 54, CBAlign.Left);
            sLine = sFooterTotalAndMRP;
            sFooterTotalAndMRP = CustomBillUtil.getAligned("NET AMOUNT ", 15, CBAlign.Left) + ":";
            sFooterTotalAndMRP = sFooterTotalAndMRP + CustomBillUtil.getAligned(Convert.ToDouble(_dtBillInformation.Rows[0]["dNetBalance"]).ToString("0.00"), 9, CBAlign.Right);
            sLine = sLine + sFooterTotalAndMRP;
            sbFooter.AppendLine(sLine);

            sLine = "-------------------------------------------------------------------------------";
            sbFooter.AppendLine(sLine);

            sLine = _billInformation.BillTermCondition;

            // Terms text is split into non-empty lines; only the first two are printed, and any
            // further lines are dropped.
            String[] sFooterCompAndTerms = sLine.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries); 
            // With no terms, "E. & O.E." and the application title each get their own
            // right-aligned line.
            if (sFooterCompAndTerms.Length < 1)
            {
                sLine = CustomBillUtil.getAligned("E. & O.E.", _TotalColWidthInNormalMode, CBAlign.Right);
                sbFooter.AppendLine(sLine);
                sLine = CustomBillUtil.getAligned(_billInformation.ApplicationTitle, _TotalColWidthInNormalMode, CBAlign.Right);
                sbFooter.AppendLine(sLine);
            }
            else if (sFooterCompAndTerms.Length == 1)
            {
                // First term line in 69 characters plus "E. & O.E." in 10 fills the 79-character
                // line.
                sLine = CustomBillUtil.getAligned(sFooterCompAndTerms[0], 69, CBAlign.Left);
                sLine = sLine + CustomBillUtil.getAligned("E. & O.E.", 10, CBAlign.Right);
                sbFooter.AppendLine(sLine);
                sLine = CustomBillUtil.getAligned(_billInformation.ApplicationTitle, _TotalColWidthInNormalMode, CBAlign.Right);
                sbFooter.AppendLine(sLine);
            }
            else if (sFooterCompAndTerms.Length > 1)
            {
                sLine = CustomBillUtil.getAligned(sFooterCompAndTerms[0], 69, CBAlign.Left);
                sLine = sLine + CustomBillUtil.getAligned("E. & O.E.", 10, CBAlign.Right);
                sbFooter.AppendLine(sLine);
                sLine = CustomBillUtil.getAligned(sFooterCompAndTerms[1], 69, CBAlign.Left);
                // With two or more terms the application title is squeezed into the 10 characters
                // beside the second term line.
                sLine = sLine + CustomBillUtil.getAligned(_billInformation.ApplicationTitle, 10, CBAlign.Right);
                sbFooter.AppendLine(sLine);
            }
            // The form feed is appended without a newline, so in the line counts in
            // GetProcessedBillFilePath it forms one extra non-empty entry.
            sbFooter.Append(_formFeedChar);
            return sbFooter;
        }
        /// <summary>
            /// This method should return total number of line printed in the last page.
            /// </summary>
            /// <returns></returns>
        protected override Int32 LinePrintedInTheLastPage()
        {
            // Holds a value only after GenerateItemsPerPage has run; before that it is 0.
            return _iLinePrintedSoFarInTheLastPage;
        }
        /// <summary>
            /// This is concreate class for page break logic.This method should return true if Number of line to print for each page set to NOPAGEBREAK.
            /// </summary>
            /// <returns></returns>
        protected override Boolean NoPageBreak()
        {
            // Reads the same setting as GenerateItemsPerPage, so both agree on whether pages
            // break.
            return (_billInformation.TotalNumberOfLinesInBill <= 0);
        }
        /// <summary>
            /// This is concreate class for page break logic.This method should return Total number of line to be printed in a page.
            /// </summary>
            /// <returns></returns>
        protected override Int32 TotalLinesPerPage()
        {
            return _billInformation.TotalNumberOfLinesInBill;
        }

        /// <summary>
        /// Two-line page footer: a dash rule, then the page number as two digits and the amount
        /// with two decimals, e.g. "Page^No^:03 Total^:125.50".
        /// </summary>
        private StringBuilder GenerateFooterForNextPage(Int32 pageNumber, Double dAmount)
        {
            String sLine = "";
            StringBuilder sbFooter = new StringBuilder();
            sLine = "-------------------------------------------------------------------------------";
            sbFooter.AppendLine(sLine);
            sLine = "Page^No^:" + pageNumber.ToString("00") + " Total^:" + dAmount.ToString("0.00");
            // getJustifiedStr receives the text with carets where the printed line shows spaces;
            // the Replace below then turns the carets into spaces.
            sLine = CustomBillUtil.getJustifiedStr(sLine, _TotalColWidthInNormalMode);
            sLine = sLine.Replace('^', ' ');
            sbFooter.AppendLine(sLine);
            return sbFooter;
        }

        /// <summary>
        /// Calls the stages in a required order: GetBillFields fills _arrayReportField before
        /// GenerateItemsPerPage reads it, and GenerateItemsPerPage sets the page total and
        /// last-page count before the footer padding uses them. The joined text is repeated per
        /// copy, written to a temp file, and the file path is returned.
        /// </summary>
        public override string GetProcessedBillFilePath(int iNoOfCopy)
        {
            // initialize in this class throws instead of returning false, so the empty path comes
            // back only if initialize reports failure without throwing.
            if (initialize() == false)
            {
                return "";
            }
            StringBuilder printString = new StringBuilder();
            //HEADER
            StringBuilder sbCompanyHeader = GenerateCompanyInfoInHeader();
            StringBuilder sbHeaderSeparator = GenerateHeaderSeparator();

            //Code for Party Info
            StringBuilder sbPartyInfo = GeneratePartyInfo();

            StringBuilder sbPartySeparator = GeneratePartySeparator();

            //Get the List of Table Columns to be printed
            ReportField[] reportFields = GetBillFields();
            //HEADING
            StringBuilder sbtermsOfSaleHeader = GenerateItemHeading(reportFields);


            //Code for Sale Items
            StringBuilder[] lstSbItemLine = GenerateItemsPerPage();

            StringBuilder sbFooterToPrint = GenerateBillFooter();

            //Append all the stringBuilder.
            Int32 iPageCounter = 1;
            // Every page repeats the company header, separator, party block and column heading
            // before its own item lines.
            for (Int32 iCtrPg = 0; iCtrPg < lstSbItemLine.Count<StringBuilder>(); iCtrPg++)
            {
                if (sbCompanyHeader != null && sbCompanyHeader.Length > 0)
                    printString.Append(sbCompanyHeader);

                if (sbHeaderSeparator != null && sbHeaderSeparator.Length > 0)
                    printString.Append(sbHeaderSeparator);

                if (sbPartyInfo != null && sbPartyInfo.Length > 0)
                    printString.Append(sbPartyInfo);

                if (sbPartySeparator != null && sbPartySeparator.Length > 0)
                    printString.Append(sbPartySeparator);

                if (sbtermsOfSaleHeader != null && sbtermsOfSaleHeader.Length > 0)
                    printString.Append(sbtermsOfSaleHeader);

                if (lstSbItemLine[iCtrPg] != null && lstSbItemLine[iCtrPg].Length > 0)
                {
                    printString.Append(lstSbItemLine[iCtrPg]);
                    // Starts at 1 and rises once per non-empty page; the final value is the page
                    // number passed to the last-page footer.
                    iPageCounter++;
                }
            }//End of For loop

            //-----------------------------------
            String sWorkString = "";
            int iLinePrintSoFar = 0;
            sWorkString = sbCompanyHeader.ToString();
            // Counts only the company-header lines, which are all that is reprinted when the bill
            // footer moves to a fresh page.
            iLinePrintSoFar = sWorkString.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Length;

            int iTotalLinePerPage = TotalLinesPerPage();
            bool bNoPageBreak = NoPageBreak();
            int iPrintedInTheLastPage = LinePrintedInTheLastPage();//This method calculate number of line printed before the last party of the bill


            sWorkString = sbFooterToPrint.ToString();
            int iNumberOfLinesFooter = sWorkString.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Length;
            if (!bNoPageBreak)
            {
                // Free lines on the last page are the budget plus 2, minus the lines already used;
                // e.g. a budget of 40 with 30 used leaves 12.
                int iNumberOfLinesEmpty = (iTotalLinePerPage + 2) - iPrintedInTheLastPage;
                // If the bill footer fits, blank lines fill the gap so the footer lands at the
                // bottom of the last page.
                if (iNumberOfLinesEmpty > iNumberOfLinesFooter)
                {
                    iNumberOfLinesEmpty -= iNumberOfLinesFooter;
                    for (int i = 0; i < iNumberOfLinesEmpty; i++)
                        printString.AppendLine();
                }
                else
                {
                    // Otherwise the last page is closed with its page footer and a form feed, only
                    // the company header is printed on a new page, and blank lines then push the
                    // bill footer down there.
                    sWorkString = GenerateLastPageItemFooterIfAny(iPageCounter).ToString();
                    int iFooter = sWorkString.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Length;
                    iNumberOfLinesEmpty -= iFooter;

                    for (int i = 0; i < iNumberOfLinesEmpty; i++)
                        printString.AppendLine();

                    printString.Append(GenerateLastPageItemFooterIfAny(iPageCounter));
                    printString.Append(_formFeedChar);
                    printString.Append(sbCompanyHeader);

                    iPrintedInTheLastPage = iLinePrintSoFar;
                    //no of line conceding 
                    iNumberOfLinesEmpty = (iTotalLinePerPage + 2) - iPrintedInTheLastPage - iNumberOfLinesFooter;
                    if (iNumberOfLinesEmpty > 0)
                    {
                        for (int i = 1; i < iNumberOfLinesEmpty; i++)
                        {
                            printString.AppendLine();
                        }
                    }

                }
            }
            // The bill footer comes last, after any padding, on whichever page the branch above
            // ended on.
            printString.Append(sbFooterToPrint);
            sWorkString = printString.ToString();
            printString.Length = 0;

            // The complete bill text is repeated iNoOfCopy times, each copy followed by a blank
            // line; a count of zero or less gives an empty file.
            for (Int32 iCtr = 0; iCtr < iNoOfCopy; iCtr++)
            {
                printString.Append(sWorkString);
                printString.AppendLine();
            }

            // GetTempFileName creates a unique empty file, which is then overwritten with the bill
            // text; nothing here deletes it, so it stays on disk after the path is returned.
            string tempFile = Path.GetTempFileName();
            File.WriteAllText(tempFile,
                printString.ToString());
            return tempFile;

        }//End of printBill method
    }
}
