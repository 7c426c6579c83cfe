/*
 * Reads and writes per-company batch settings through the shared RawCompanySetting.Setting store.
 * It covers captions for numbered extra text and number fields on batch masters and transactions,
 * formulas for the numbered transaction number fields, and formulas for transaction quantity and
 * third quantity. Each getter and setter pair builds the same key string, so a value saved by a
 * setter is read back by its matching getter. The class keeps no state of its own.
 */
namespace WELMERIO.Core.SettingProvider
{
    public static class BatchRawSetting
    {
        #region Additional Field Labels
        /// <summary>
        /// The key is the prefix plus the field serial with no separator. For example, iFieldSL 2
        /// reads "ADDITIONAL_BATCH_MASTER_TEXT_FIELD_LABEL2" with "Master-Text2" passed as the
        /// default. No range check is made, so 0 or -1 simply give keys ending in 0 or -1.
        /// </summary>
        public static string GetAdditionalBatchMasterTextFieldLabel(int iFieldSL)
        {
            return RawCompanySetting.Setting.GetSetting("ADDITIONAL_BATCH_MASTER_TEXT_FIELD_LABEL" + iFieldSL.ToString(), "Master-Text" + iFieldSL.ToString());
        }

        /// <summary>
        /// This must build exactly the key its getter reads; changing the prefix in only one of the
        /// pair would leave stored labels unreachable.
        /// </summary>
        public static void SetAdditionalBatchMasterTextFieldLabel(int iFieldSL, string sLabel)
        {
            RawCompanySetting.Setting.SetSetting("ADDITIONAL_BATCH_MASTER_TEXT_FIELD_LABEL" + iFieldSL.ToString(), sLabel);
        }

        public static string GetAdditionalBatchMasterNumberFieldLabel(int iFieldSL)
        {
            return RawCompanySetting.Setting.GetSetting("ADDITIONAL_BATCH_MASTER_NUMBER_FIELD_LABEL" + iFieldSL.ToString(), "Master-Num" + iFieldSL.ToString());
        }

        public static void SetAdditionalBatchMasterNumberFieldLabel(int iFieldSL, string sLabel)
        {
            RawCompanySetting.Setting.SetSetting("ADDITIONAL_BATCH_MASTER_NUMBER_FIELD_LABEL" + iFieldSL.ToString(), sLabel);
        }

        public static string GetAdditionalBatchTranTextFieldLabel(int iFieldSL)
        {
            return RawCompanySetting.Setting.GetSetting("ADDITIONAL_BATCH_TRAN_TEXT_FIELD_LABEL" + iFieldSL.ToString(), "Tran-Text" + iFieldSL.ToString());
        }

        public static void SetAdditionalBatchTranTextFieldLabel(int iFieldSL, string sLabel)
        {
            RawCompanySetting.Setting.SetSetting("ADDITIONAL_BATCH_TRAN_TEXT_FIELD_LABEL" + iFieldSL.ToString(), sLabel);
        }

        public static string GetAdditionalBatchTranNumberFieldLabel(int iFieldSL)
        {
            return RawCompanySetting.Setting.GetSetting("ADDITIONAL_BATCH_TRAN_NUMBER_FIELD_LABEL" + iFieldSL.ToString(), "Tran-Num" + iFieldSL.ToString());
        }

        public static void SetAdditionalBatchTranNumberFieldLabel(int iFieldSL, string sLabel)
        {
            RawCompanySetting.Setting.SetSetting("ADDITIONAL_BATCH_TRAN_NUMBER_FIELD_LABEL" + iFieldSL.ToString(), sLabel);
        }
        #endregion


        #region Additional Number Fields Formula
        /// <summary>
        /// The prefix here ends in mixed-case "_Formula", unlike the label keys, and the setter
        /// below repeats it exactly. An empty string is passed as the default.
        /// </summary>
        public static string GetAdditionalBatchTranNumberFieldFormula(int iFieldSL)
        {
            return RawCompanySetting.Setting.GetSetting("ADDITIONAL_BATCH_TRAN_NUMBER_FIELD_Formula" + iFieldSL.ToString(), "");
        }

        public static void SetAdditionalBatchTranNumberFieldFormula(int iFieldSL, string sFormula)
        {
            RawCompanySetting.Setting.SetSetting("ADDITIONAL_BATCH_TRAN_NUMBER_FIELD_Formula" + iFieldSL.ToString(), sFormula);
        }
        #endregion


        #region The Qty Formula
        /// <summary>
        /// These are single fixed keys, not numbered per field, and an empty string is again passed
        /// as the default.
        /// </summary>
        public static string GetTranQtyFieldFormula()
        {
            return RawCompanySetting.Setting.GetSetting("BATCH_TRAN_QTY_Formula", "");
        }

        public static void SetTranQtyFieldFormula(string sFormula)
        {
            RawCompanySetting.Setting.SetSetting("BATCH_TRAN_QTY_Formula", sFormula);
        }

        public static string GetThirdQtyFieldFormula()
        {
            return RawCompanySetting.Setting.GetSetting("BATCH_TRAN_THIRD_QTY_Formula", "");
        }

        public static void SetThirdQtyFieldFormula(string sFormula)
        {
            RawCompanySetting.Setting.SetSetting("BATCH_TRAN_THIRD_QTY_Formula", sFormula);
        }
        #endregion
    }
}
