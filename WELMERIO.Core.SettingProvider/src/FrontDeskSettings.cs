/*
 * Turns the raw front-desk text settings into typed values and back. InitSettings reads each
 * [FRONTDESK] key from FrontDeskSettingsRaw.Setting, with a text default, and parses it into a
 * static field. Each getter returns that field, while each setter only writes the value's ToString
 * text to the raw store. Save persists the raw store and then calls InitSettings again, so
 * assigned values reach the getters only after Save or another InitSettings. Until InitSettings
 * first runs, the fields hold zero, null or TimeSpan.Zero.
 */
using System;
using System.Data.SqlClient;
using WELMERIO.Shared.SQLClient;
    
namespace WELMERIO.Core.SettingProvider
{
    public class FrontDeskSettings
    {
        /// <summary>
        /// Created lazily by Default. The values live in static fields, so this instance only gives
        /// access to them.
        /// </summary>
        private static FrontDeskSettings _restobarSettingObj = null;
        public static FrontDeskSettings Default
        {
            get
            {
                if (_restobarSettingObj == null)
                {
                    _restobarSettingObj = new FrontDeskSettings();
                }
                return _restobarSettingObj;
            }
        }
        public void InitSettings()
        {
            #region Raw Variable/values
            // When the key exists, the stored text is parsed instead of the default. A stored
            // "abc" throws FormatException and stops InitSettings at that line, leaving later
            // fields with their previous values. When the key is absent, "0" gives 0.
            _iDefaultCashBookLedgerID = Convert.ToInt64(FrontDeskSettingsRaw.Setting.GetSetting("[FRONTDESK]DEFAULT_CASH_BOOK_LEDGER_ID", "0"));
            _iDefaultSaleLedgerID = Convert.ToInt64(FrontDeskSettingsRaw.Setting.GetSetting("[FRONTDESK]DEFAULT_SALE_LEDGER_ID", "0"));
            // Unlike the other IDs, this falls back to -1 when the key is absent.
            _iDefaultStoreLocationID = Convert.ToInt64(FrontDeskSettingsRaw.Setting.GetSetting("[FRONTDESK]DEFAULT_STORE_LOCATION_ID", "-1"));

            _iMappedServicePlaceID = Convert.ToInt64(FrontDeskSettingsRaw.Setting.GetSetting("[FRONTDESK]MAPPED_SERVICE_PLACE_ID", "0"));
            _iMappedPartyCategoryID = Convert.ToInt64(FrontDeskSettingsRaw.Setting.GetSetting("[FRONTDESK]MAPPED_PARTY_CATEGORY_ID", "0"));
            _iMappedPartyGroupID = Convert.ToInt64(FrontDeskSettingsRaw.Setting.GetSetting("[FRONTDESK]MAPPED_PARTY_GROUP_ID", "0"));

            _sEstimateTemplateFile = FrontDeskSettingsRaw.Setting.GetSetting("[FRONTDESK]ESTIMATE_TEMPLATE_FILE", @"CReports\Misc Slips Formats\FrontDeskEstimate.rpt");
            // The fallback is read from CachedCompanySetting.Default.SaleBillTempleFile on every
            // InitSettings. With no front-desk key, the bill template follows that company value.
            _sBillTemplateFile = FrontDeskSettingsRaw.Setting.GetSetting("[FRONTDESK]BILL_TEMPLATE_FILE", CachedCompanySetting.Default.SaleBillTempleFile);
            _iBillPrintCopy = Convert.ToInt32(FrontDeskSettingsRaw.Setting.GetSetting("[FRONTDESK]BILL_PRINT_COPY", "1"));

            _sSettlementTemplateFile = FrontDeskSettingsRaw.Setting.GetSetting("[FRONTDESK]SETTLEMENT_TEMPLATE_FILE", @"CReports\Misc Slips Formats\FrontDeskSettlement.rpt");
            _iSettlementPrintCopy = Convert.ToInt32(FrontDeskSettingsRaw.Setting.GetSetting("[FRONTDESK]SETTLEMENT_PRINT_COPY", "1"));

            _sReservationTypeName = FrontDeskSettingsRaw.Setting.GetSetting("[FRONTDESK]RESERVATION_TYPE_NAME", "Number");
            _sCheckInTypeName = FrontDeskSettingsRaw.Setting.GetSetting("[FRONTDESK]CHECK_IN_TYPE_NAME", "Number");
            _bolMergeRestobarBillWithRoomRent = Convert.ToBoolean(FrontDeskSettingsRaw.Setting.GetSetting("[FRONTDESK]MERGE_RESTOBAR_BILL_WITH_ROOM_RENT", "False"));
            // TimeSpan.Parse("12:00") gives 12 hours. The CheckOutTime setter writes
            // TimeSpan.ToString, so 14:30 is stored as "14:30:00", which this line parses back.
            _tsCheckOutTime = TimeSpan.Parse(FrontDeskSettingsRaw.Setting.GetSetting("[FRONTDESK]CHECK_OUT_TIME", "12:00"));
            // When the key is absent, the default text "13" gives 13.
            _iMinimumPrimaryGuestAge = Convert.ToInt32(FrontDeskSettingsRaw.Setting.GetSetting("[FRONTDESK]MINIMUM_PRIMARY_GUEST_AGE", "13"));
            _iMappedRoomRentToProductID = Convert.ToInt64(FrontDeskSettingsRaw.Setting.GetSetting("[FRONTDESK]MAPPED_ROOM_RENT_TO_PRODUCT_ID", "0"));
            #endregion
        }
        public void Save()
        {
            // The raw store is written first, and InitSettings then re-parses the in-memory raw
            // map. The raw save swallows its errors, so the getters show the assigned values even
            // when nothing reached the database.
            FrontDeskSettingsRaw.Setting.SaveSetting();
            InitSettings();
        }

        #region Runtime Variable/values
        /// <summary>
        /// Loaded from MERGE_RESTOBAR_BILL_WITH_ROOM_RENT. The "False" default parses to false.
        /// </summary>
        private static bool _bolMergeRestobarBillWithRoomRent;

        private static TimeSpan _tsCheckOutTime;
        public TimeSpan CheckOutTime
        {
            get
            {
                return _tsCheckOutTime;
            }
            set
            {
                // The getter keeps the old time until Save or InitSettings re-parses this text.
                FrontDeskSettingsRaw.Setting.SetSetting("[FRONTDESK]CHECK_OUT_TIME", value.ToString());
            }
        }

        private static int _iMinimumPrimaryGuestAge;
        public int MinimumPrimaryGuestAge
        {
            get
            {
                return _iMinimumPrimaryGuestAge;
            }
            set
            {
                FrontDeskSettingsRaw.Setting.SetSetting("[FRONTDESK]MINIMUM_PRIMARY_GUEST_AGE", value.ToString());
            }
        }
        private static string _sReservationTypeName;
        public string ReservationTypeName
        {
            get
            {
                return _sReservationTypeName;
            }
            set
            {
                // For a string, ToString returns the same text. Assigning null throws
                // NullReferenceException before anything is written.
                FrontDeskSettingsRaw.Setting.SetSetting("[FRONTDESK]RESERVATION_TYPE_NAME", value.ToString());
            }
        }
        private static string _sCheckInTypeName;
        public string CheckInTypeName
        {
            get
            {
                return _sCheckInTypeName;
            }
            set
            {
                FrontDeskSettingsRaw.Setting.SetSetting("[FRONTDESK]CHECK_IN_TYPE_NAME", value.ToString());
            }
        }
        private static long _iMappedServicePlaceID;
        public long MappedServicePlaceID
        {
            get
            {
                return _iMappedServicePlaceID;
            }
            set
            {
                FrontDeskSettingsRaw.Setting.SetSetting("[FRONTDESK]MAPPED_SERVICE_PLACE_ID", value.ToString());
            }
        }
        private static long _iMappedRoomRentToProductID;
        public long MappedRoomRentToProductID
        {
            get
            {
                return _iMappedRoomRentToProductID;
            }
            set
            {
                FrontDeskSettingsRaw.Setting.SetSetting("[FRONTDESK]MAPPED_ROOM_RENT_TO_PRODUCT_ID", value.ToString());
            }
        }
        private static long _iDefaultCashBookLedgerID;
        public long DefaultCashBookLedgerID
        {
            get
            {
                return _iDefaultCashBookLedgerID;
            }
            set
            {
                FrontDeskSettingsRaw.Setting.SetSetting("[FRONTDESK]DEFAULT_CASH_BOOK_LEDGER_ID", value.ToString());
            }
        }
        private static long _iDefaultSaleLedgerID;
        public long DefaultSaleLedgerID
        {
            get
            {
                return _iDefaultSaleLedgerID;
            }
            set
            {
                FrontDeskSettingsRaw.Setting.SetSetting("[FRONTDESK]DEFAULT_SALE_LEDGER_ID", value.ToString());
            }
        }
        private static long _iMappedPartyGroupID;
        public long MappedPartyGroupID
        {
            get
            {
                return _iMappedPartyGroupID;
            }
            set
            {
                FrontDeskSettingsRaw.Setting.SetSetting("[FRONTDESK]MAPPED_PARTY_GROUP_ID", value.ToString());
            }
        }
        private static long _iMappedPartyCategoryID;
        public long MappedPartyCategoryID
        {
            get
            {
                return _iMappedPartyCategoryID;
            }
            set
            {
                FrontDeskSettingsRaw.Setting.SetSetting("[FRONTDESK]MAPPED_PARTY_CATEGORY_ID", value.ToString());
            }
        }
        private static long _iDefaultStoreLocationID;
        public long DefaultStoreLocationID
        {
            get
            {
                return _iDefaultStoreLocationID;
            }
            set
            {
                FrontDeskSettingsRaw.Setting.SetSetting("[FRONTDESK]DEFAULT_STORE_LOCATION_ID", value.ToString());
            }
        }
        private static string _sBillTemplateFile;
        public string BillTemplateFile
        {
            get
            {
                return _sBillTemplateFile;
            }
            set
            {
                FrontDeskSettingsRaw.Setting.SetSetting("[FRONTDESK]BILL_TEMPLATE_FILE", value.ToString());
            }
        }
        private static string _sEstimateTemplateFile;
        public string EstimateTemplateFile
        {
            get
            {
                return _sEstimateTemplateFile;
            }
            set
            {
                FrontDeskSettingsRaw.Setting.SetSetting("[FRONTDESK]ESTIMATE_TEMPLATE_FILE", value.ToString());
            }
        }
        private static int _iBillPrintCopy;
        public int BillPrintCopy
        {
            get
            {
                return _iBillPrintCopy;
            }
            set
            {
                // Stored as decimal text and read back with Convert.ToInt32. Assigning 3 makes
                // BillPrintCopy return 3 only after Save.
                FrontDeskSettingsRaw.Setting.SetSetting("[FRONTDESK]BILL_PRINT_COPY", value.ToString());
            }
        }
        private static string _sSettlementTemplateFile;
        public string SettlementTemplateFile
        {
            get
            {
                return _sSettlementTemplateFile;
            }
            set
            {
                FrontDeskSettingsRaw.Setting.SetSetting("[FRONTDESK]SETTLEMENT_TEMPLATE_FILE", value.ToString());
            }
        }
        private static int _iSettlementPrintCopy;
        public int SettlementPrintCopy
        {
            get
            {
                return _iSettlementPrintCopy;
            }
            set
            {
                FrontDeskSettingsRaw.Setting.SetSetting("[FRONTDESK]SETTLEMENT_PRINT_COPY", value.ToString());
            }
        }
        #endregion
    }
}
