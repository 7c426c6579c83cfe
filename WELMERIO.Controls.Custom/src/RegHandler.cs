/*
 * Reads, writes and deletes Windows registry values through static helpers that report failure as
 * status codes instead of exceptions. Each read or write picks a root key from a RegistryHive
 * value, falling back to HKEY_CURRENT_USER for any hive the switch does not list. It then opens
 * the subkey path given as the section and closes it after use. The getAppSetting overloads all
 * funnel into the five-argument version, filling in CurrentUser and an error code the caller never
 * sees. Deletion works on CurrentUser only.
 */
using System;

namespace WELMERIO.Controls.Custom
{
    /// <summary>
    /// Holds only static members; the constructor has an empty body, so instances carry no state.
    /// </summary>
    internal sealed class RegHandler
    {
        public RegHandler()
        {
        }

        /// <summary>
        /// Creates the subkey if it is absent, or opens it for writing, then stores sSetting under
        /// sKey with the given value kind. Returns 0 on success and 1 if any step throws, for
        /// example when sSetting cannot be stored as that kind or access to the hive is refused.
        /// Example: section Software\App, key Width, value 800, CurrentUser and DWord writes a
        /// DWORD of 800 and returns 0.
        /// </summary>
        public static int saveAppSetting(string sSection, string sKey, object sSetting, Microsoft.Win32.RegistryHive eRegHive = Microsoft.Win32.RegistryHive.CurrentUser, Microsoft.Win32.RegistryValueKind eRegDataType = Microsoft.Win32.RegistryValueKind.String)
        {
            int iResult;
            Microsoft.Win32.RegistryKey setting = null;
            try
            {
                switch (eRegHive)
                {
                    case Microsoft.Win32.RegistryHive.ClassesRoot:
                        {
                            setting = Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(sSection);
                            break;
                        }
                    case Microsoft.Win32.RegistryHive.CurrentConfig:
                        {
                            setting = Microsoft.Win32.Registry.CurrentConfig.CreateSubKey(sSection);
                            break;
                        }
                    case Microsoft.Win32.RegistryHive.CurrentUser:
                        {
                            setting = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(sSection);
                            break;
                        }
                    case Microsoft.Win32.RegistryHive.DynData:
                        {
                            setting = Microsoft.Win32.Registry.DynData.CreateSubKey(sSection);
                            break;
                        }
                    case Microsoft.Win32.RegistryHive.LocalMachine:
                        {
                            setting = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(sSection);
                            break;
                        }
                    case Microsoft.Win32.RegistryHive.PerformanceData:
                        {
                            setting = Microsoft.Win32.Registry.PerformanceData.CreateSubKey(sSection);
                            break;
                        }
                    case Microsoft.Win32.RegistryHive.Users:
                        {
                            setting = Microsoft.Win32.Registry.Users.CreateSubKey(sSection);
                            break;
                        }

                    // Reached only for RegistryHive values not listed above, so those writes land
                    // under CurrentUser.
                    default:
                        {
                            setting = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(sSection);
                            break;
                        }
                }

                // The value kind is passed explicitly, so with the default String kind, sSetting
                // is stored as its text form rather than in a kind inferred from its runtime type.
                setting.SetValue(sKey, sSetting, eRegDataType);
                setting.Close();
                iResult = 0;
            }
            catch (Exception ex)
            {
                // The exception itself is discarded; callers see only the status 1.
                iResult = 1;
            }

            return iResult;
        }

        /// <summary>
        /// Reads from CurrentUser with an empty string as the fallback, so an absent value comes
        /// back as an empty string rather than null.
        /// </summary>
        public static object getAppSetting(string sSection, string sKey)
        {
            int iErrorCode = 0;
            return getAppSetting(sSection, sKey, "", Microsoft.Win32.RegistryHive.CurrentUser, ref iErrorCode);
        }

        public static object getAppSetting(string sSection, string sKey, object sDefault)
        {
            int iErrorCode = 0;
            return getAppSetting(sSection, sKey, sDefault, Microsoft.Win32.RegistryHive.CurrentUser, ref iErrorCode);
        }

        public static object getAppSetting(string sSection, string sKey, object sDefault, Microsoft.Win32.RegistryHive eRegHive)
        {
            int iErrorCode = 0;
            return getAppSetting(sSection, sKey, sDefault, eRegHive, ref iErrorCode);
        }

        /// <summary>
        /// Opens the subkey read-only and returns the stored value. It returns sDefault instead
        /// when the subkey or value is absent or when any exception occurs. iErrorCode becomes 0
        /// after a successful read and 1 after an exception. When the subkey does not exist, the
        /// method returns early and leaves iErrorCode as the caller passed it.
        /// </summary>
        public static object getAppSetting(string sSection, string sKey, object sDefault, Microsoft.Win32.RegistryHive eRegHive, ref int iErrorCode)
        {
            object functionReturnValue;
            Microsoft.Win32.RegistryKey setting = null;
            object oValue = null;
            try
            {
                switch (eRegHive)
                {
                    case Microsoft.Win32.RegistryHive.ClassesRoot:
                        {
                            setting = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(sSection);
                            break;
                        }
                    case Microsoft.Win32.RegistryHive.CurrentConfig:
                        {
                            setting = Microsoft.Win32.Registry.CurrentConfig.OpenSubKey(sSection);
                            break;
                        }
                    case Microsoft.Win32.RegistryHive.CurrentUser:
                        {
                            setting = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(sSection);
                            break;
                        }
                    case Microsoft.Win32.RegistryHive.DynData:
                        {
                            setting = Microsoft.Win32.Registry.DynData.OpenSubKey(sSection);
                            break;
                        }
                    case Microsoft.Win32.RegistryHive.LocalMachine:
                        {
                            setting = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(sSection);
                            break;
                        }
                    case Microsoft.Win32.RegistryHive.PerformanceData:
                        {
                            setting = Microsoft.Win32.Registry.PerformanceData.OpenSubKey(sSection);
                            break;
                        }
                    case Microsoft.Win32.RegistryHive.Users:
                        {
                            setting = Microsoft.Win32.Registry.Users.OpenSubKey(sSection);
                            break;
                        }

                    default:
                        {
                            setting = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(sSection);
                            break;
                        }
                }

                // OpenSubKey yields null for a missing path, which is treated as an absent setting
                // rather than as an error.
                if (setting == null)
                {
                    return sDefault;
                }

                // GetValue returns sDefault itself when the existing subkey has no value named
                // sKey.
                oValue = setting.GetValue(sKey, sDefault);
                setting.Close();
                iErrorCode = 0;
                functionReturnValue = oValue;
            }
            catch (Exception ex)
            {
                iErrorCode = 1;
                functionReturnValue = sDefault;
            }

            return functionReturnValue;
        }

        /// <summary>
        /// Removes the section and every subkey beneath it from CurrentUser only. Returns 0 on
        /// success and 1 on any exception, which includes the case where the section does not
        /// exist.
        /// </summary>
        public static int delAppSetting(string sSection)
        {
            int iResult;
            try
            {
                Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(sSection);
                iResult = 0;
            }
            catch (Exception ex)
            {
                iResult = 1;
            }

            return iResult;
        }
    }
}
