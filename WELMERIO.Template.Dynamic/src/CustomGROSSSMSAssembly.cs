using WELMERIO.Template.Dynamic;

namespace WELMERIO.Template.Dynamic
{
	/// <summary>
	/// Summary description for CustomGROSSSMSAssembly.
	/// </summary>
	public interface CustomGROSSSMSAssembly
	{
		/// <summary>
		/// Add-ons return their own subclass here; the base class alone sends nothing.
		/// </summary>
		CustomGROSSSMSAssemblyClass GetCustomSMSSender();
	}
}
