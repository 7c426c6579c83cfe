/*
 * Holds the cache record size for three network topologies. The sizes are read once from app
 * settings when the shared instance is first built, changed in memory through the properties, and
 * written back only when Save is called. GetCacheSize chooses one of the three sizes for a
 * topology. If reading or writing fails, the error is swallowed.
 */
using WELMERIO.Core.RUtil;
using WELMERIO.Core.License;

namespace WELMERIO.Classes
{
    public class CacheProvidersSetting
    {
        /// <summary>
        /// The one shared instance, created lazily by HKCU and kept for the life of the process.
        /// </summary>
        static CacheProvidersSetting _cacheProvidersSetting;

        /// <summary>
        /// These defaults (1000, 200, 50) are used when no setting is stored, and they are also
        /// passed to GetAppSetting as its fallback.
        /// </summary>
        int _iCacheRecordSizeLocalhost = 1000;
        int _iCacheRecordSizeLAN = 200;
        int _iCacheRecordSizeCloud = 50;

        private CacheProvidersSetting()
        {
            // The values are read in order. If the second read fails, the first value is already
            // set while the second and third keep their defaults.
            try
            {
                 _iCacheRecordSizeLocalhost = (int)System.Convert.ToInt32(RegHandler.GetAppSetting("CacheProvidersSetting", "RecordSizeLocalhost", _iCacheRecordSizeLocalhost));
                 _iCacheRecordSizeLAN = (int)System.Convert.ToInt32(RegHandler.GetAppSetting("CacheProvidersSetting", "RecordSizeLAN", _iCacheRecordSizeLAN));
                 _iCacheRecordSizeCloud = (int)System.Convert.ToInt32(RegHandler.GetAppSetting("CacheProvidersSetting", "RecordSizeCloud", _iCacheRecordSizeCloud));
            }
            catch { }
        }

        #region Singleton
        /// <summary>
        /// The first access builds the instance and loads the stored sizes. Later calls return that
        /// same object.
        /// </summary>
        public static CacheProvidersSetting HKCU
        {
            get
            {
                if (_cacheProvidersSetting == null)
                {
                    _cacheProvidersSetting = new CacheProvidersSetting();
                }

                return _cacheProvidersSetting;
            }
        }
        #endregion

        public int RecordSizeLocalhost
        {
            get
            {
                return _iCacheRecordSizeLocalhost;
            }
            set
            {
                _iCacheRecordSizeLocalhost = value;
            }
        }

        public int RecordSizeLAN
        {
            get
            {
                return _iCacheRecordSizeLAN;
            }
            set
            {
                _iCacheRecordSizeLAN = value;
            }
        }

        public int RecordSizeCloud
        {
            get
            {
                return _iCacheRecordSizeCloud;
            }
            set
            {
                _iCacheRecordSizeCloud = value;
            }
        }

        /// <summary>
        /// Persists all three sizes under the same section and key names the constructor reads. An
        /// exception is swallowed, so a failed save looks the same to the caller as a successful
        /// one.
        /// </summary>
        public void Save()
        {
            try
            {
                RegHandler.SaveAppSetting("CacheProvidersSetting", "RecordSizeLocalhost", _iCacheRecordSizeLocalhost);
                RegHandler.SaveAppSetting("CacheProvidersSetting", "RecordSizeLAN", _iCacheRecordSizeLAN);
                RegHandler.SaveAppSetting("CacheProvidersSetting", "RecordSizeCloud", _iCacheRecordSizeCloud);
            }
            catch { }
        }

        /// <summary>
        /// LocalHost and LAN map to their own sizes. Any other topology value gets the cloud size,
        /// which is 50 unless a stored setting changes it.
        /// </summary>
        public int GetCacheSize(Topology currentTopology)
        {
            if (currentTopology == Topology.LocalHost)
            {
                return _iCacheRecordSizeLocalhost;
            }
            else if (currentTopology == Topology.LAN)
            {
                return _iCacheRecordSizeLAN;
            }
            return _iCacheRecordSizeCloud;
        }
    }
}
