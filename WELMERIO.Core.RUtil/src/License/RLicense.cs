using System;
using System.Net;

namespace WELMERIO.Core.License
{
    /// <summary>
    /// Licence key and activation checks. No key or code format is known, so every licence key,
    /// activation, response and deactivation code is refused and no product ID is issued: the
    /// program runs as an unregistered copy.
    /// </summary>
    public static class RLicense
    {
        /// <summary>
        /// Refuses the key. The outputs carry the unlicensed defaults LicenseSetting starts from.
        /// </summary>
        public static bool ParseLicenseKey(string sLicenseKey, out bool bolMultiUser, out int iNodeLimit,
            out int iDayLimit, out int iSequenceNo, out DateTime dteKeyDate, out Edition edition)
        {
            bolMultiUser = false;
            iNodeLimit = 1;
            iDayLimit = 0;
            iSequenceNo = 0;
            dteKeyDate = DateTime.Now;
            edition = Edition.Professional;
            return false;
        }

        /// <summary>
        /// Refuses the (demo) key; the valid-from date is the earliest date, so it never counts as
        /// current.
        /// </summary>
        public static bool ParseLicenseKey(string sLicenseKey, out bool bEncoded, out int iType, out int iYear,
            out int iMonth, out int iDay, out DateTime dteValidFrom, out Edition edition)
        {
            bEncoded = false;
            iType = 0;
            iYear = 0;
            iMonth = 0;
            iDay = 0;
            dteValidFrom = DateTime.MinValue;
            edition = Edition.Professional;
            return false;
        }

        public static bool ValidateActivationCode(string sProductID, string sActivationCode)
        {
            return false;
        }

        public static bool ValidateResponseCode(string sProductID, string sResponseCode)
        {
            return false;
        }

        /// <summary>
        /// No product ID can be made without the key format: an empty ID, which the activator
        /// refuses.
        /// </summary>
        public static string GetProductID(string sLicenseKey)
        {
            return string.Empty;
        }

        /// <summary>
        /// No deactivation code can be made: an empty code, which the deactivator refuses.
        /// </summary>
        public static string GetDeactivationCodeFromProductID(string sProductID)
        {
            return string.Empty;
        }

        /// <summary>
        /// Loopback names and addresses are Localhost, this computer's own name is SystemHost, a
        /// private address or a single-label name is LAN, anything else Remote.
        /// </summary>
        public static Topology GetHostLocation(string sHost)
        {
            if (string.IsNullOrEmpty(sHost)) return Topology.Unknown;
            sHost = sHost.Trim();
            if (sHost == "." || sHost.Equals("(local)", StringComparison.OrdinalIgnoreCase) ||
                sHost.Equals("localhost", StringComparison.OrdinalIgnoreCase))
                return Topology.Localhost;
            if (sHost.Equals(Environment.MachineName, StringComparison.OrdinalIgnoreCase))
                return Topology.SystemHost;
            IPAddress ip;
            if (IPAddress.TryParse(sHost, out ip))
            {
                if (IPAddress.IsLoopback(ip)) return Topology.Localhost;
                byte[] b = ip.GetAddressBytes();
                if (b.Length == 4 && (b[0] == 10 || (b[0] == 172 && b[1] >= 16 && b[1] <= 31) || (b[0] == 192 && b[1] == 168)))
                    return Topology.LAN;
                return Topology.Remote;
            }
            return sHost.IndexOf('.') < 0 ? Topology.LAN : Topology.Remote;
        }
    }
}
