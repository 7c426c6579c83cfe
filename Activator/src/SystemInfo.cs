using System;
using System.Management;
using System.Net.NetworkInformation;
using System.Security.Principal;

namespace Activator
{
    /// <summary>
    /// The machine identities sent with an activation or node licence request, read through WMI. Where the
    /// system has no WMI (Mono) the lookup throws, and the callers send an empty value.
    /// </summary>
    public static class SystemInfo
    {
        private static string GetWmiValue(string sClass, string sProperty)
        {
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT " + sProperty + " FROM " + sClass))
            {
                foreach (ManagementObject mo in searcher.Get())
                {
                    object objValue = mo[sProperty];
                    if (objValue != null && objValue.ToString().Trim().Length > 0)
                    {
                        return objValue.ToString().Trim();
                    }
                }
            }
            return "";
        }

        public static string GetProcessorID()
        {
            return GetWmiValue("Win32_Processor", "ProcessorId");
        }

        public static string GetBaseBoardID()
        {
            return GetWmiValue("Win32_BaseBoard", "SerialNumber");
        }

        public static string GetDiskSignature()
        {
            return GetWmiValue("Win32_DiskDrive", "Signature");
        }

        public static string GetDiskSerialNo()
        {
            return GetWmiValue("Win32_DiskDrive", "SerialNumber");
        }

        /// <summary>
        /// The address of the first working network card other than loopback.
        /// </summary>
        public static string GetMACAddress()
        {
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (nic.NetworkInterfaceType != NetworkInterfaceType.Loopback && nic.OperationalStatus == OperationalStatus.Up)
                {
                    return nic.GetPhysicalAddress().ToString();
                }
            }
            return "";
        }

        public static string GetOperatingSystemIdentity()
        {
            return Environment.OSVersion.VersionString;
        }

        /// <summary>
        /// The security identifier of the machine's account.
        /// </summary>
        public static string GetMachineRTNSID(string sHostName)
        {
            return new NTAccount(sHostName + "$").Translate(typeof(SecurityIdentifier)).Value;
        }
    }
}
