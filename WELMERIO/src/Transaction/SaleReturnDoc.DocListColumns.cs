/*
 * Gives the sale return form's document list fixed, zero-based column indexes, so code can refer
 * to each column by name.
 */
namespace WELMERIO.Forms.Transaction
{
    public partial class SaleReturnDoc : WELMERIO.Core.Util.Forms.FormExtended
    {
        #region DataMember

        struct SDocCol
        {
            public const int ShowID = 0;
            public const int DocDate = 1;
            public const int PartyName = 2;
            public const int Amount = 3;
            public const int DocRef = 4;
            public const int JPDoc = 5;
            public const int JODoc = 6;
            /// <summary>
            /// The indexes run 0 to 7 with no gaps, giving eight columns.
            /// </summary>
            public const int ID = 7;
        }

        #endregion DataMember
    }
}
