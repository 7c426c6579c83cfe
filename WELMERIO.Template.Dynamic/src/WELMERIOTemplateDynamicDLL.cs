using System;
using System.Collections.Specialized;

namespace WELMERIO.Template.Dynamic
{
	/// <summary>
	/// Summary description for CustomGROSSSMSAssemblyClass.
	/// </summary>
	public abstract class CustomGROSSSMSAssemblyClass
	{
		/// <summary>
		/// The base implementation does nothing, so a subclass that does not override this sends no
		/// message and reports no error.
		/// </summary>
		public virtual void SendSMS(string sBaseURL, NameValueCollection webParam)
		{
			
		}
	}

    /// <summary>
    /// Custom WELMERIO Draft Barcode Assembly Abstract Class
    /// </summary>
    public abstract class CustomWELMERIODraftBarcodeAssemblyClass
    {
        /// <summary>
        /// Returns Purchase Bill Barcode File
        /// </summary>
        /// <param name="sConnectionString">Database Connection String</param>
        /// <param name="iBillID">Purchase Bill ID</param>
        /// <returns>Barcode file name with directory prefixed</returns>
        public virtual string GetPurchaseBillBarcodeFile(string sConnectionString,long iBillID)
        {
            // An empty string is the default when no file is produced; callers should treat it as
            // "no barcode file" rather than a path.
            return string.Empty;
        }
        /// <summary>
        /// Returns PRoduct Master Barcode File
        /// </summary>
        /// <param name="sConnectionString">Database Connection String</param>
        /// <param name="iProductID">Product Master ID</param>
        /// <returns>Barcode file name with directory prefixed</returns>
        public virtual string GetProductMasterBarcodeFile(string sConnectionString, long iProductID)
        {
            // Same default as the purchase bill method: empty string means no file was generated.
            return string.Empty;
        }
    }
}
