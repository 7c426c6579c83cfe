/*
 * Describes one bill column: its heading text, source table field, printed width, alignment and
 * data kind, read by CustomBillUtil.getBillItemHeader.
 */
namespace WELMERIO.Template.DraftBill
{
    public class ReportField
    {
        public string _FieldName;
        public string _TableFieldName;
        /// <summary>
        /// Width in characters; getAligned pads or cuts headings to it.
        /// </summary>
        public int _iFieldLength;
        public CBAlign _iFieldAlign;
        public bool _isSumBillValue;
        public int _iCondensedModeFieldLength;
        public DataType _DataType;

        public ReportField()
        {
        }

        /// <summary>
        /// Leaves _iCondensedModeFieldLength at 0; the other constructor also sets it.
        /// </summary>
        public ReportField(string sFldName, string sTableFieldName, bool numericField, int iFldLength, CBAlign algn)
        {
            _FieldName = sFldName;
            _TableFieldName = sTableFieldName;
            _iFieldLength = iFldLength;
            _iFieldAlign = algn;
        }
        public ReportField(string sFldName, string sTableFieldName, bool numericField, int iFldLength, int iCModeLength, CBAlign algn)
        {
            _FieldName = sFldName;
            _TableFieldName = sTableFieldName;
            _iFieldLength = iFldLength;
            _iFieldAlign = algn;
            _iCondensedModeFieldLength = iCModeLength;
        }

        public enum DataType
        {
            DATE,
            DATETIME,
            TEXT,
            NUMBER
        }

    }
}
