namespace WELMERIO.Module.POS
{
    partial class MainForm
    {
        /// <summary>
        /// Splits a whole quantity by a "Buy iBuyQty Get iFree Free" scheme: each complete set of
        /// (iBuyQty + iFree) gives iBuyQty charged and iFree free units; what is left over is
        /// returned in iRemainningBuyFree. A scheme with a zero side gives no sets.
        /// </summary>
        private static void GenerateSchemeValues(long iBuyQty, long iFree, long iBuyFree,
            out long iScheme_BuyPrescribe, out long iScheme_FreePrescribe, out long iRemainningBuyFree)
        {
            long iSets = (iBuyQty > 0 && iFree > 0) ? iBuyFree / (iBuyQty + iFree) : 0;
            iScheme_BuyPrescribe = iSets * iBuyQty;
            iScheme_FreePrescribe = iSets * iFree;
            iRemainningBuyFree = iBuyFree - iSets * (iBuyQty + iFree);
        }
    }
}
