/*
 * Fills a Crystal tax annexure report from the user's selections. It reads the From and Upto
 * dates, the includeReturn, isexceeding and cashBankParty check boxes and the amount box from the
 * hoster, and configures a TaxAnnexureReport query object with them. It then picks one of six
 * query methods from the sub report type (part I, II or III) and the exceeding flag. The rows it
 * returns become the report's data source. The heading, part label, certificate flag and totals
 * caption go in as named parameters, and NumberToWords spells the amount limit inside the heading
 * using lakh, thousand and hundred groups.
 */
using WELMERIO.Report.ReportingBase.Classes;
using WELMERIO.Report.ReportingBase.Interfaces;
using WELMERIO.Report.TaxReports.CrystalRpt;
using WELMERIO.Report.ReportCtrls.ExCtrls;
using WELMERIO.Report.ReportCtrls;
using WELMERIO.Report.DBHelper.Classes;
using WELMERIO.Report.DBHelper.Classes.TaxReport;
using System;
using System.Collections.Generic;
using WELMERIO.Shared.SQLClient;
using CrystalDecisions.CrystalReports.Engine;
using WELMERIO.Report.ReportCtrls.Classes;
using CrystalDecisions.Shared;



namespace WELMERIO.Report.TaxReports.Classes
{
    class TaxAnnexureParamSetter : TaxParamSetterBase
    {
        /// <summary>
        /// Database helper passed to every TaxAnnexureReport built in SetParametters; this class
        /// only stores it.
        /// </summary>
        DBH _dbh;

        public TaxAnnexureParamSetter(eReportType retype, ICompanySettings settings, DBH dbh)
            : base(eMainReportType.TaxReports, retype, settings)
        {
            _dbh = dbh;
        }

        /// <summary>
        /// Does not call the base SetParametters, so only the parameters assigned below are set
        /// here; Date1, Date2, CompanyName, ReportName and the txtApplication text are not assigned
        /// by this override.
        /// </summary>
        public override void SetParametters(CrystalDecisions.CrystalReports.Engine.ReportClass crReport, ReportCtrls.ExCtrls.ReportPresenter reportPresenter, SelectionHoster hoster)
        {
            ExDateCtrl startDate = (ExDateCtrl)hoster.GetUserCtrlFromName("From");
            ExDateCtrl endDate = (ExDateCtrl)hoster.GetUserCtrlFromName("Upto");

            // Upper-case FROM and TO are used, unlike the base class's " To ". No culture is
            // passed, so the "/" in the format follows the current culture's date separator.
            string sFromToDate = "FROM " + startDate.DateValue.ToString("dd/MM/yyyy") + " TO " + endDate.DateValue.ToString("dd/MM/yyyy");

            ExCheckBox chkb = (ExCheckBox)hoster.GetUserCtrlFromName("includeReturn");
            // The include-return flag is fixed when the query object is built; only the exact text
            // "Checked" gives true, and any other SelectedValue passes false.
            TaxAnnexureReport report = new TaxAnnexureReport(_dbh, chkb.SelectedValue == "Checked");
            ExCheckBox chkbIsExeeding = (ExCheckBox)hoster.GetUserCtrlFromName("isexceeding");
            ExCheckBox chkbCashBankOrParty = (ExCheckBox)hoster.GetUserCtrlFromName("cashBankParty");
            ExMultipleChoiceBox amountMultChoice = (ExMultipleChoiceBox)hoster.GetUserCtrlFromName("amount");
            // This flag chooses between the over-limit and under-limit query inside each part
            // below.
            bool isExceeding = chkbIsExeeding.SelectedValue == "Checked";

            // The date, amount and party conditions are all applied to the report object before
            // any of its query methods is called in the branches below.
            report.SetDateCondition(startDate.DateValue, endDate.DateValue);
            report.SetAmountCondition(Convert.ToDouble(amountMultChoice.Value));
            report.SetPartyCondition(chkbCashBankOrParty.SelectedValue == "Checked");
            string sReportHeading = "";
            // The int cast truncates toward zero. For example, a limit of 20000.75 becomes 20000,
            // is spelled "twenty thousand " and is then upper-cased to "TWENTY THOUSAND " for the
            // heading.
            string amountInWords = NumberToWords(((int)Convert.ToDouble(amountMultChoice.Value))).ToUpper();
            // Each part pairs a purchase or sale query with its part label. If _subReportType is
            // none of the three annexure types, no data source, part label or certificate flag is
            // set and the heading stays empty.
            if (_subReportType == eReportType.Annexure_PART_I)
            {
                if (isExceeding)
                {
                    IEnumerable<CrystalTaxAnnexureDTO> enu = report.PurchasesOverLimitOrToUnregDealers();
                    crReport.SetDataSource(enu);
                    crReport.SetParameterValue("TAXANXPART", "PART-I");
                    sReportHeading = "DETAILS OF PURCHASE EFFECTED BY DEALER IN EXCESS OF RUPEES " + amountInWords + " OR UNREGISTERED DEALERS WITHIN WEST BENGAL DURING RETURN PREOID";
                }
                else
                {
                    IEnumerable<CrystalTaxAnnexureDTO> enu = report.PurchasesUnderLimitOrToUnregDealers();
                    crReport.SetDataSource(enu);
                    crReport.SetParameterValue("TAXANXPART", "PART-I");
                    sReportHeading = "DETAILS OF PURCHASE EFFECTED BY DEALER IN UNDER OF RUPEES " + amountInWords + " OR UNREGISTERED DEALERS WITHIN WEST BENGAL DURING RETURN PREOID";
                }
                crReport.SetParameterValue("HIDECERTIFICATE", true);
                
            }
            else if (_subReportType == eReportType.Annexure_PART_II)
            {
                if (isExceeding)
                {
                    IEnumerable<CrystalTaxAnnexureDTO> enu = report.SaleOverLimitAndToRegDealers();
                    crReport.SetDataSource(enu);
                    crReport.SetParameterValue("TAXANXPART", "PART-II");
                    sReportHeading = "DETAILS OF SALES EFFECTED BY DEALER IN EXCESS OF RUPEES " + amountInWords + " TO REGISTERED DEALERS WITHIN WEST BENGAL DURING RETURN PREOID";
                }
                else
                {
                    IEnumerable<CrystalTaxAnnexureDTO> enu = report.SaleUnderLimitAndToRegDealers();
                    crReport.SetDataSource(enu);
                    crReport.SetParameterValue("TAXANXPART", "PART-II");
                    sReportHeading = "DETAILS OF SALES EFFECTED BY DEALER IN UNDER OF RUPEES " + amountInWords + " TO REGISTERED DEALERS WITHIN WEST BENGAL DURING RETURN PREOID";
                }
                crReport.SetParameterValue("HIDECERTIFICATE", true);
            }
            else if (_subReportType == eReportType.Annexure_PART_III)
            {
                if (isExceeding)
                {
                    IEnumerable<CrystalTaxAnnexureDTO> enu = report.SaleOverLimitAndToUnRegDealers();
                    crReport.SetDataSource(enu);
                    crReport.SetParameterValue("TAXANXPART", "PART-III");
                    sReportHeading = "DETAILS OF SALES EFFECTED BY DEALER IN EXCESS OF RUPEES " + amountInWords + " TO UNREGISTERED DEALERS WITHIN WEST BENGAL DURING RETURN PREOID";
                }
                else
                {
                    IEnumerable<CrystalTaxAnnexureDTO> enu = report.SaleUnderLimitAndToUnRegDealers();
                    crReport.SetDataSource(enu);
                    crReport.SetParameterValue("TAXANXPART", "PART-III");
                    sReportHeading = "DETAILS OF SALES EFFECTED BY DEALER IN UNDER OF RUPEES " + amountInWords + " TO UNREGISTERED DEALERS WITHIN WEST BENGAL DURING RETURN PREOID";
                }
                crReport.SetParameterValue("HIDECERTIFICATE", false);
            }

            // The heading and date range are set for every sub report type, including one that
            // matched no branch above, where the heading is an empty string.
            crReport.SetParameterValue("ReportHeading", sReportHeading);
            crReport.SetParameterValue("FromToDate", sFromToDate);

            if (_subReportType == eReportType.Annexure_PART_I)
            {
                crReport.SetParameterValue("H4", "TOTAL PURCHASES DURING THE PEROID (INCLUDING TAX)");
            }
            else if (_subReportType == eReportType.Annexure_PART_II || _subReportType == eReportType.Annexure_PART_III)
            {
                crReport.SetParameterValue("H4", "TOTAL SALE DURING THE PEROID (INCLUDING TAX)");
            }
        }

        /// <summary>
        /// Spells an int in words with Indian grouping: lakh (100,000), then thousand, then
        /// hundred, recursing on each group's quotient. For example, 1234 takes 1 thousand, then 2
        /// hundred, then 34, giving "one thousand two hundred and thirty-four". Round values keep a
        /// trailing space, as in "one lakh ".
        /// </summary>
        public string NumberToWords(int number)
        {
            if (number == 0)
                return "zero";

            // A negative number is spelled as "minus" followed by its magnitude; int.MinValue
            // makes Math.Abs throw OverflowException.
            if (number < 0)
                return "minus " + NumberToWords(Math.Abs(number));
            string words = "";

            // Quotients of 100 lakh or more are spelled by the same recursion, so 12,500,000 gives
            // "one hundred and twenty-five lakh ".
            if ((number / 100000) > 0)
            {
                words += NumberToWords(number / 100000) + " lakh ";
                number %= 100000;
            }
            if ((number / 1000) > 0)
            {
                words += NumberToWords(number / 1000) + " thousand ";
                number %= 1000;
            }
            if ((number / 100) > 0)
            {
                words += NumberToWords(number / 100) + " hundred ";
                number %= 100;
            }
            if (number > 0)
            {
                // "and" is added only after a higher group has been written, so 105 becomes "one
                // hundred and five" while 5 alone is just "five".
                if (words != "")
                    words += "and ";
                var unitsMap = new[] { "zero", "one", "two", "three", "four", "five", "six", "seven", "eight", "nine", "ten", "eleven", "twelve", "thirteen", "fourteen", "fifteen", "sixteen", "seventeen", "eighteen", "nineteen" };
                var tensMap = new[] { "zero", "ten", "twenty", "thirty", "forty", "fifty", "sixty", "seventy", "eighty", "ninety" };

                // Numbers below 20 are a direct lookup. Otherwise the tens word is used, with a
                // hyphenated unit only when one remains: 47 gives "forty-seven" and 40 gives
                // "forty".
                if (number < 20)
                    words += unitsMap[number];
                else
                {
                    words += tensMap[number / 10];
                    if ((number % 10) > 0)
                        words += "-" + unitsMap[number % 10];
                }
            }
            return words;
        }
    }
}
