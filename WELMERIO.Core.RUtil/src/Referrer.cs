using System; 
using System.Reflection; 
using System.Diagnostics; 
 
namespace WELMERIO.Core.RUtil 
{  
    [DebuggerNonUserCode ]
    public static class Referrer 
    { 
        #region Public functions 
        
//extracts assemblyinfo Version  from the entry project (if assemblyinfo exist)
		public static string AssemblyVersion 
        { 
			   // GetEntryAssembly is null when called from unmanaged hosts or some test runners;
			   // the catch turns that into "".
			   get  
               {
                   try
                   {
                       return Assembly.GetEntryAssembly().GetName().Version.ToString();
                   }
                   catch
                   {
                       return "";
                   }
               }
		}

        //extracts assemblyinfo Product from the entry project (if assemblyinfo exist)
        public static string AssemblyProduct
        {
			 get 
             { 
                 try 
                 {  
                     //Returns the assembly related to the entry point for the current process.

                     Object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false); 
				     // An entry assembly without this attribute yields "".
				     if (attributes.Length == 0)
                     {
						 return "";
                     }
				     return ((AssemblyProductAttribute)attributes[0]).Product; 

                 } 
                 catch 
                 {
                     return "";
                 } 
             }
		} 
        
//extracts assemblyinfo Company from the entry project (if assemblyinfo exist)
		public static string AssemblyCompany 
        {
			 get 
             {
                try
                {
                    Object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                    if (attributes.Length == 0)
                    {
                        return "";
                    }
                    // Empty when absent, which makes the registry root path contain an empty
                    // segment.
                    return ((AssemblyCompanyAttribute)attributes[0]).Company;
                }
                catch
                {
                    return "";
                }
			 }
		} 
        #endregion Public functions 

        #region Data Conversion Functions 
        public static string GetTypeName(Type typeObj)
        {
		    if (typeObj != null)
			    return typeObj.Name;
		    return "";
		} 
    #endregion Data Conversion Functions 
    } 
} 
