/*
 * Reads, writes and deletes application settings in the Windows registry. One full method for each
 * operation takes the prefix flag and the hive, and the shorter overloads supply defaults for
 * them. Paths start from a shared static root built from the entry assembly's company and product
 * attributes. The root is prepended only for CurrentUser, LocalMachine and unknown hives. The
 * other hives use sSection exactly as given, whatever the flag says. Errors come back as a 1
 * return or error code, or as the caller's default, never as exceptions.
 */
using System; 
using Microsoft.Win32;  
using System.Diagnostics; 

namespace WELMERIO.Core.RUtil 
{ 
    [DebuggerNonUserCode ]
    public static class RegHandler 
    {
		#region Static Properties 
		private static string _sAppRootKey;

        static RegHandler()
        {
			// For company X and product Y the root is "Software\X\Y\", and a section "Main" then
			// becomes "Software\X\Y\Main". When an attribute is missing, Referrer supplies "" and
			// that path segment is empty.
			_sAppRootKey = @"Software\" + Referrer.AssemblyCompany + @"\" + Referrer.AssemblyProduct + @"\";
        }
        
        public static string AppRootKey
        {
			get { return _sAppRootKey; }
			// A replacement root must end with a backslash, because sections are appended to it
			// directly. The change affects every later call.
			set { _sAppRootKey = value; }
		}
		#endregion Static Properties 

        #region Save Application Setting functions 
		public static int SaveAppSetting(string sSection, string sKey, object sSetting, RegistryHive eRegHive)
        {
			// These overloads always apply the root prefix. Two of them use the String value kind,
			// and the one without a hive writes to CurrentUser.
			return SaveAppSetting(sSection, true, sKey, sSetting, eRegHive, RegistryValueKind.String);
		}
		
		public static int SaveAppSetting(string sSection, string sKey, object sSetting)
        {
			return SaveAppSetting(sSection, true, sKey, sSetting, RegistryHive.CurrentUser, RegistryValueKind.String);
		}		

		public static int SaveAppSetting(string sSection, string sKey, object sSetting, RegistryHive eRegHive, RegistryValueKind eRegDataType)
        {
			return SaveAppSetting(sSection, true, sKey, sSetting, eRegHive, eRegDataType);
		}

        /// <summary>
        /// Returns 0 on success and 1 on any failure. CreateSubKey opens the key, or creates it
        /// along with any missing parent keys. With a non-String kind the object is passed as it
        /// is, so a DWord setting needs an int-compatible value, or SetValue throws and the method
        /// returns 1.
        /// </summary>
        public static int SaveAppSetting(string sSection, bool bolPrefixAppRootKeyWithSection, string sKey, object sSetting, RegistryHive eRegHive, RegistryValueKind eRegDataType)
        {
            RegistryKey keyReg = null;
            string sSubkey;
            if (bolPrefixAppRootKeyWithSection)
                sSubkey = _sAppRootKey + sSection;
            else
                sSubkey = sSection;

            try
            {
                switch (eRegHive)
                {
                    case RegistryHive.ClassesRoot:
                        keyReg = Registry.ClassesRoot.CreateSubKey(sSection);
                        break;
                    case RegistryHive.CurrentConfig:
                        keyReg = Registry.CurrentConfig.CreateSubKey(sSection);
                        break;
                    case RegistryHive.CurrentUser:
                        keyReg = Registry.CurrentUser.CreateSubKey(sSubkey);
                        break;
                    case RegistryHive.DynData :
                        keyReg = Registry.DynData.CreateSubKey(sSection);
                        break;
                    case RegistryHive.LocalMachine:
                        keyReg = Registry.LocalMachine.CreateSubKey(sSubkey);
                        break;
                    case RegistryHive.PerformanceData :
                        keyReg = Registry.PerformanceData.CreateSubKey(sSection);
                        break;
                    case RegistryHive.Users:
                        keyReg = Registry.Users.CreateSubKey(sSection);
                        break;
                    default:
                        keyReg = Registry.CurrentUser.CreateSubKey(sSubkey);
                        break;
                }

                // An exception here skips Close, leaving the key handle to be released by its
                // finalizer. A String value is stored as the setting's text (a bool as "True").
                keyReg.SetValue(sKey, eRegDataType == RegistryValueKind.String ? Convert.ToString(sSetting) : sSetting, eRegDataType);
                // The existing comment above covers the exception path that skips this Close.
                keyReg.Close();
                return 0; //success
            }
            catch
            {
                return 1;
            }
        }
        #endregion Save Application Setting functions 
        
        #region Get Application Setting functions 
        public static object GetAppSetting(string sSection, string sKey)
        {
            int iErrorCode = 0;
            // The default here is "". The error code is local and discarded, so failures look the
            // same as missing values.
            return GetAppSetting(sSection, sKey, "", RegistryHive.CurrentUser, ref iErrorCode);
		}
		
		public static object GetAppSetting(string sSection, string sKey, object sDefault)
        {
            int iErrorCode = 0;
            return GetAppSetting(sSection, true, sKey, sDefault, RegistryHive.CurrentUser, ref iErrorCode);
		}		
		
		public static object GetAppSetting(string sSection, string sKey, object sDefault, RegistryHive eRegHive)
        {
            int iErrorCode = 0;
            return GetAppSetting(sSection, true, sKey, sDefault, eRegHive, ref iErrorCode);
		}

        public static object GetAppSetting(string sSection, string sKey, object sDefault, RegistryHive eRegHive, ref int iErrorCode)
        {
            return GetAppSetting(sSection, true, sKey, sDefault, eRegHive, ref iErrorCode);
        }

        /// <summary>
        /// Returns sDefault in three cases: when the key does not exist, when the value is absent,
        /// and on an exception. iErrorCode is set to 1 only on an exception. When the key is
        /// missing it is left at whatever value the caller passed in.
        /// </summary>
        public static object GetAppSetting(string sSection, bool bolPrefixAppRootKeyWithSection, string sKey, object sDefault, RegistryHive eRegHive, ref int iErrorCode)
        {
            RegistryKey keyReg = null;
            object o = null;
            string sSubkey;
            if (bolPrefixAppRootKeyWithSection)
                sSubkey = _sAppRootKey + sSection;
            else
                sSubkey = sSection;

            try
            {
                switch (eRegHive)
                {
                    case RegistryHive.ClassesRoot:
                        keyReg = Registry.ClassesRoot.OpenSubKey(sSection);
                        break;
                    case RegistryHive.CurrentConfig:
                        keyReg = Registry.CurrentConfig.OpenSubKey(sSection);
                        break;
                    case RegistryHive.CurrentUser:
                        keyReg = Registry.CurrentUser.OpenSubKey(sSubkey);
                        break;
                    case RegistryHive.DynData:
                        keyReg = Registry.DynData.OpenSubKey(sSection);
                        break;
                    case RegistryHive.LocalMachine:
                        keyReg = Registry.LocalMachine.OpenSubKey(sSubkey);
                        break;
                    case RegistryHive.PerformanceData:
                        keyReg = Registry.PerformanceData.OpenSubKey(sSection);
                        break;
                    case RegistryHive.Users:
                        keyReg = Registry.Users.OpenSubKey(sSection);
                        break;
                    default:
                        keyReg = Registry.CurrentUser.OpenSubKey(sSubkey);
                        break;
                }
                if (keyReg == null)
                {
                    return sDefault;
                }
                // The result keeps its stored registry type, for example a string for String
                // values or an int for DWord values.
                o = keyReg.GetValue(sKey, sDefault);
                keyReg.Close();
                iErrorCode = 0;
                return o;
            }
            catch
            {
                iErrorCode = 1; 
                return sDefault;
            }
        }
        #endregion Get Application Setting functions

        #region Delete Application Setting functions
        public static int DelAppSetting(string sSection)
        {
            // Removes the whole section, including its subkeys, under the application root in
            // CurrentUser.
            return DelAppSetting(sSection, true, RegistryHive.CurrentUser);
        }

        /// <summary>
        /// DeleteSubKeyTree throws when the key does not exist, so deleting a missing section
        /// returns 1, not 0. Both the prefix flag and the hive decide which path is used, as they
        /// do for saving.
        /// </summary>
        public static int DelAppSetting(string sSection, bool bolPrefixAppRootKeyWithSection, RegistryHive eRegHive)
        {            
            try
            {
                string sSubkey;
                if (bolPrefixAppRootKeyWithSection)
                    sSubkey = _sAppRootKey + sSection;
                else
                    sSubkey = sSection;
                
                switch (eRegHive)
                {
                    case RegistryHive.ClassesRoot:
                        Registry.ClassesRoot.DeleteSubKeyTree(sSection);
                        break;
                    case RegistryHive.CurrentConfig:
                        Registry.CurrentConfig.DeleteSubKeyTree(sSection);
                        break;
                    case RegistryHive.CurrentUser:
                        Registry.CurrentUser.DeleteSubKeyTree(sSubkey);
                        break;
                    case RegistryHive.DynData:
                        Registry.DynData.DeleteSubKeyTree(sSection);
                        break;
                    case RegistryHive.LocalMachine:
                        Registry.LocalMachine.DeleteSubKeyTree(sSubkey);
                        break;
                    case RegistryHive.PerformanceData:
                        Registry.PerformanceData.DeleteSubKeyTree(sSection);
                        break;
                    case RegistryHive.Users:
                        Registry.Users.DeleteSubKeyTree(sSection);
                        break;
                    default:
                        Registry.CurrentUser.DeleteSubKeyTree(sSubkey);
                        break;
                }
                return 0;
            }
            catch
            {
                return 1;
            }
        }        
        #endregion Delete Application Setting functions
    } 
} 
