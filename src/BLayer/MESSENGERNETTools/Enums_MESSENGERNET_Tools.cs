/*
 * Declares the shared enumerations for the MESSENGERNET business layer. They cover bit masks for
 * lock and hub status and events, result and error codes for key reading, elevator relays,
 * operations and logins, firmware package types, and small lists such as languages, guest actions
 * and date formats. Most members carry a StringValue attribute that stores a readable text next to
 * the numeric value. The flag enums give each member its own power of two, so several can be
 * combined with bitwise OR into one integer and each picked out again with AND. The code enums
 * depend on exact values, some set explicitly and others numbered implicitly from the member
 * before, so inserting or reordering members in the implicit runs changes every later value.
 */
using System;
using System.Text.RegularExpressions;
using System.IO.Ports;
using EVVETIA.GEN.Tools;

namespace EVVETIA.MESSENGERNET.BLayer.MESSENGERNETTools
{
    /// <summary>
    /// Each named member is a single bit, from 1 &lt;&lt; 0 (1) to 1 &lt;&lt; 11 (2048, 0x800), so
    /// a set of lock events fits in one integer; Unlock plus Open gives 2 | 8 = 10. Bits 0 and 2 to
    /// 7 sit at the same positions, with matching meanings, as the corresponding members of
    /// eMHAL_DEVICE_STATUS32. Bit 1 differs: Unlock here, Emergency there.
    /// </summary>
    public enum eLockEventTypes
    {
        [StringValue("Date Time Error")] MHAL_1_DATEERR = 1 << 0,
        [StringValue("Unlock")] MHAL_1_UNLOCK = 1 << 1,
        [StringValue("Forced")] MHAL_1_FORCED = 1 << 2,
        [StringValue("Open")] MHAL_1_OPEN = 1 << 3,
        [StringValue("latched")] MHAL_1_LATCHED = 1 << 4,
        [StringValue("Deadbolt")] MHAL_1_DEADBOLT = 1 << 5,
        [StringValue("Ajar")] MHAL_1_AJAR = 1 << 6,
        [StringValue("Low Battery")] MHAL_1_LOBAT = 1 << 7,
        [StringValue("Open door")] MHAL_1_OPEN_DOOR = 1 << 8,
        [StringValue("Override sequence")] MHAL_1_OVERRIDE_SEQ = 1 << 9,
        [StringValue("Remote command")] MHAL_1_REMOTE = 1 << 10,
        [StringValue("E-Gress")] MHAL_1_EGRESS = 1 << 11,
        /// <summary>
        /// 0xFFFF sets all sixteen low bits, so it also covers bits 12 to 15, which no member here
        /// names.
        /// </summary>
        [StringValue("Last")] MHAL_1_LAST = 0xFFFF,
    }

    /// <summary>
    /// Numbered 1 to 5 with no zero member, so the default value of a field of this type, 0, names
    /// no category and has no StringValue text.
    /// </summary>
    public enum eEventTypes
    {
        [StringValue("Base Event")]
        BASE_EVENT = 1,

        [StringValue("Group / Transaction Event")]
        TRANSACTION_EVENT = 2,

        [StringValue("Statistic Event")]
        STATISTIC_EVENT = 3,

        [StringValue("System Event")]
        SYSTEM_EVENT = 4,

        [StringValue("Operation Event")]
        OPERATION_EVENT = 5
    }

    /// <summary>
    /// The StringValue texts are short codes (N, D, O, VIP) rather than full words. New through VIP
    /// take 0 to 3, and None is set apart at 9.
    /// </summary>
    public enum eKeyType
    {
        [StringValue("N")] New = 0x00,
        [StringValue("D")] Duplicate = 0x01,
        [StringValue("O")] OneShot = 0x02,
        [StringValue("VIP")] VIP = 0x03,
        [StringValue("None")] None = 9
    }

    /// <summary>
    /// Each option is one bit, from 0x01 to 0x20, so any mix fits in the low six bits; for example,
    /// Encrypt TCP with Reboot Immediately is 0x04 | 0x08 = 0x0C (12).
    /// </summary>
    public enum eMHAL_COMMISSIONING_FLAGS
    {
        [StringValue("Disable USB CDC CLI")]
        MHAL_DISABLE_CLI = 0x00000001,
        [StringValue("Ignore")]
        MHAL_IGNORE_RECOMMISSION = 0x00000002,
        [StringValue("Encrypt TCP")]
        MHAL_ENCRYPT_TCP = 0x00000004,
        [StringValue("Reboot Immediately")]
        MHAL_REBOOT_IMMEDIATELY = 0x00000008,
        [StringValue("Pan and Channel")]
        MHAL_ZB_USE_FORM = 0x00000010,
        [StringValue("use extended PAN ID")]
        MHAL_ZB_SCAN_FORM_EXTID = 0x00000020,

    };

    /// <summary>
    /// Backed by UInt32 so all 32 bits are usable. The members named DEVSTAT fill bits 0 to 15, and
    /// the members named EVENT fill bits 16 to 31.
    /// </summary>
    public enum eMHAL_DEVICE_STATUS32 : UInt32
    {
        [StringValue("Invalid Time/Date")]
        MHAL_DEVSTAT_DATEERR = 1 << 0,
        [StringValue("Emergency")]
        MHAL_DEVSTAT_EMERGENCY = 1 << 1,
        [StringValue("Door forced")]
        MHAL_DEVSTAT_FORCED = 1 << 2,
        [StringValue("Door Open")]
        MHAL_DEVSTAT_OPEN = 1 << 3,
        [StringValue("Motor is in latched position")]
        MHAL_DEVSTAT_LATCHED = 1 << 4,
        [StringValue("Deadbolt thrown")]
        MHAL_DEVSTAT_DEADBOLT = 1 << 5,
        [StringValue("Door Ajar")]
        MHAL_DEVSTAT_AJAR = 1 << 6,
        [StringValue("Low battery")]
        MHAL_DEVSTAT_LOBAT = 1 << 7,
        [StringValue("Guest key was used")]
        MHAL_DEVSTAT_GUEST_INGRESS = 1 << 8,
        [StringValue("Key Sequence is New")]
        MHAL_DEVSTAT_NEW_KEY = 1 << 9,
        [StringValue("Staff Level Key was used")]
        MHAL_DEVSTAT_STAFF_INGRESS = 1 << 10,
        [StringValue("VIP Key was used")]
        MHAL_DEVSTAT_VIP_INGRESS = 1 << 11,
        [StringValue("DAJ First Timer was reached")]
        MHAL_DEVSTAT_AJAR_EARLY = 1 << 12,
        [StringValue("DAJ First Timer was reached")]
        MHAL_DEVSTAT_AJAR_LATE = 1 << 13,
        [StringValue("NOTUSED")]
        MHAL_DEVSTAT_NOTUSED = 1 << 14,
        [StringValue("Remote")]
        MHAL_DEVSTAT_REMOTE = 1 << 15,
        [StringValue("Unused EVENT")]
        MHAL_EVENT_UNUSED = 1 << 16,
        [StringValue("Generic Egress")]
        MHAL_EVENT_GENERIC_EGRESS = 1 << 17,
        [StringValue("Generic Door Secured")]
        MHAL_EVENT_GENERIC_DOOR_SECURE = 1 << 18,
        [StringValue("Generic Door Ajar")]
        MHAL_EVENT_GENERIC_DOOR_AJAR = 1 << 19,
        [StringValue("Staff Ajar A timer reached")]
        MHAL_EVENT_AJAR_STAFF_TIMER_A = 1 << 20,
        [StringValue("Staff Ajar B timer reached")]
        MHAL_EVENT_AJAR_STAFF_TIMER_B = 1 << 21,
        [StringValue("Guest Ajar A timer reached")]
        MHAL_EVENT_AJAR_GUEST_TIMER_A = 1 << 22,
        [StringValue("Guest Ajar B timer reached")]
        MHAL_EVENT_AJAR_GUEST_TIMER_B = 1 << 23,
        [StringValue("Deadbolt Activated")]
        MHAL_EVENT_DEADBOLT_ACTIVATED = 1 << 24,
        [StringValue("Deadbolt Released")]
        MHAL_EVENT_DEADBOLT_RELEASED = 1 << 25,
        [StringValue("New Guest Key Used")]
        MHAL_EVENT_NEW_GUEST_KEYUSED = 1 << 26,
        [StringValue("Existing Guest Key Used")]
        MHAL_EVENT_EXISTING_GUEST_KEYUSED = 1 << 27,
        [StringValue("Staff Key Used")]
        MHAL_EVENT_STAFF_KEYUSED = 1 << 28,
        [StringValue("Mechanical Key Override")]
        MHAL_EVENT_MKO_KEYUSED = 1 << 29,
        [StringValue("Not Used")]
        MHAL_EVENT_NOT_USED = 1 << 30,
        /// <summary>
        /// The unsigned literal is needed here: a signed 1 &lt;&lt; 31 is the negative int
        /// -2147483648, which is not a valid constant for a UInt32 enum, while 1u &lt;&lt; 31 gives
        /// 0x80000000 (2147483648).
        /// </summary>
        [StringValue("Remote Key was sent")]
        MHAL_EVENT_REMOTE_KEY = 1u << 31,
        /// <summary>
        /// (2 &lt;&lt; 27) - 1 is 268435456 - 1 = 268435455, or 0x0FFFFFFF, which sets bits 0
        /// through 27 and leaves bits 28 to 31 clear.
        /// </summary>
        [StringValue("Last")]
        MHAL_DEVSTAT_LAST = (2 << 27) - 1,

    };

    /// <summary>
    /// A second, smaller status mask whose only flag is bit 6 (0x40, 64). Its MHAL_DEVSTAT_LAST is
    /// 0xFF, the full low byte; it has the same name as the member in eMHAL_DEVICE_STATUS32 but
    /// belongs to a different type and holds its own value.
    /// </summary>
    public enum eMHAL_DEVICE_STATUS2
    {
        [StringValue("Open without Ingress")]
        MHAL_DEVSTAT_2OPEN = 1 << 6,
        [StringValue("Last")]
        MHAL_DEVSTAT_LAST = 0xFF,
    };

    /// <summary>
    /// Online is 0x20, bit 5 on its own, and Offline is 0. Any other number cast to this type has
    /// no named member.
    /// </summary>
    public enum eLockDeviceStatus
    {
        [StringValue("Online")]
        LockOnline = 0x20,
        [StringValue("Offline")]
        LockOffline = 0,
    }

    /// <summary>
    /// Ajar is bit 3 (0x0008) and Egress is bit 1 (0x0002), the same values as MHAL_MASK_EVENT_AJAR
    /// and MHAL_MASK_EVENT_EGRESS in eHUBMasks. None (0) means no event bits, and both flags
    /// together give 0x000A (10).
    /// </summary>
    public enum eHubEventMasks
    {
        None = 0,
        EventAjar = 0x0008,
        EventEgress = 0x0002
    }

    /// <summary>
    /// Values 0 to 3 each pick one category per event. None at 0 is also what a new, unset field of
    /// this type holds.
    /// </summary>
    [Serializable]
    public enum eESSDeviceEventType
    {
        [StringValue("None")]
        None = 0,
        [StringValue("TA")]
        TAEvent = 1,
        [StringValue("Paging")]
        PagingEvent = 2,
        [StringValue("Guests")]
        GuestEvent = 3,
    }

    /// <summary>
    /// The two members take 0 and 1 implicitly, so DayMonthYear is the default. Both texts keep the
    /// time as HH:MM:SS and differ only in whether the day or the month comes first.
    /// </summary>
    [Serializable]
    public enum eESSDeviceDateTimeFormat
    {
        [StringValue("DD/MM/YY HH:MM:SS")]
        DayMonthYear,
        [StringValue("MM/DD/YY HH:MM:SS")]
        MonthDayYear
    }

    /// <summary>
    /// Numbered 1 to 4 explicitly with no zero member, so 0 names no action.
    /// </summary>
    [Serializable]
    public enum eESSGuestActionType
    {
        [StringValue("Room Move")]
        RoomMove = 0x01,
        [StringValue("Extended stay")]
        ExtendedStay = 0x02,
        [StringValue("Check In")]
        CheckIn = 0x03,
        [StringValue("Check Out")]
        CheckOut = 0x04,
    }

    /// <summary>
    /// Every member is numbered implicitly, from None = 0 up to ESSDeviceNotFound = 9 (Success 1,
    /// Failed 2, InvalidSessionTicket 3 and so on), so inserting a member anywhere but at the end
    /// renumbers every later one.
    /// </summary>
    [Serializable]
    public enum eESSOperationStatus
    {
        [StringValue("None")]
        None,
        [StringValue("Success")]
        Success,
        [StringValue("Failed")]
        Failed,
        [StringValue("Invalid Session Ticket")]
        InvalidSessionTicket,
        [StringValue("Unknown")]
        Unknown,
        [StringValue("Request Confirm Pool Deletion")]
        RequestConfirmPoolDeletion,
        [StringValue("Failed Exception Occured")]
        FailedExceptionOccured,
        [StringValue("Incorrect Config Command")]
        IncorrectConfigCommand,
        [StringValue("Incorrect Staff Key Update Command")]
        IncorrectStaffKeyUpdateCommand,
        [StringValue("ESS Device not found")]
        ESSDeviceNotFound,
    }

    /// <summary>
    /// VIPSupport is 1 and SecureShiftSupport is 2; unlike most enums here, these members carry no
    /// StringValue texts.
    /// </summary>
    [Serializable]
    public enum eLENSFeatures
    {
        VIPSupport = 1,
        SecureShiftSupport = 2,
    }

    /// <summary>
    /// Mixes explicit and implicit values. ERR_DLL_NOT_EXIST is -1 and NO_ERROR is 0, and
    /// NO_INPUT_DATA through ERR_PROPERTY_ID count on implicitly as 1 to 5. The database errors are
    /// fixed at 10 to 21, and the last three sit at 0x61 to 0x63. Only the 1 to 5 run shifts if a
    /// member is inserted into it.
    /// </summary>
    public enum eKeyNameErrors
    {
        [StringValue("MsgrUtility.dll doesn't exist")]
        ERR_DLL_NOT_EXIST = -1,
        [StringValue("No Error")]
        NO_ERROR = 0,
        [StringValue("No Input Data given")]
        NO_INPUT_DATA,
        [StringValue("Input Data is not a “Key Used” message")]
        NOT_KEY_USED_MSG,
        [StringValue("Input Data would not “translate” into a Messenger-formatted message")]
        ERR_INPUT_DATA_TRANSLATE,
        [StringValue("Input Data did not parse correctly")]
        ERR_INPUT_DATA_PARSE,
        [StringValue("Input Data is for a different property then that of the database")]
        ERR_PROPERTY_ID,
        /// <summary>
        /// From here on the values are explicit again, which leaves 6 to 9 unnamed.
        /// </summary>
        [StringValue("Database Attach failed - Usually the database service is not running")]
        ERR_DATABASE_SERVICE = 10,
        [StringValue("Wrong version of databases")]
        ERR_DATABASE_WRONG_VERSION = 11,
        [StringValue("Database path is not defined")]
        ERR_DATABASE_WRONG_PATH = 12,
        [StringValue("Messenger database does not exist")]
        ERR_DATABASE_NOT_EXIST = 13,
        [StringValue("6000 database does not exist")]
        ERR_DATABASE_6000_NOT_EXIST = 14,
        [StringValue("Database Refresh failed - Usually the database service is not running")]
        ERR_DATABASE_REFRESH = 15,
        [StringValue("Firebird Database Server Name is empty or invalid")]
        ERR_DATABASE_SERVER = 16,
        [StringValue("Firebird Database Name is empty or invalid")]
        ERR_DATABASE_INVALID = 17,
        [StringValue("Firebird Service Port is empty or invalid")]
        ERR_DATABASE_SERVICE_PORT = 18,
        [StringValue("Firebird Database Username is empty or invalid")]
        ERR_DATABASE_USERNAME = 19,
        [StringValue("Firebird Database Password is empty or invalid")]
        ERR_DATABASE_PASSWORD = 20,
        [StringValue("Firebird Database Query failed")]
        ERR_DATABASE_QUERY = 21,

        /// <summary>
        /// 0x61, 0x62 and 0x63 are 97, 98 and 99 in decimal, well above the database range of 10 to
        /// 21.
        /// </summary>
        [StringValue("Invalid Check Sum")]        
        ERR_BAD_CHECKSUM = 0x61,
        [StringValue("Unspecified Exception during connection")]
        UNKNOWN_EXCEPTION_OCCURED = 0x62,
        [StringValue("Exception occurred during the processing")]
        EXCEPTION_OCCURED = 0x63,
    }

    /// <summary>
    /// Each of the five key error enums has NO_ERROR = 0 with the text "Valid Key", so a zero code
    /// converts to a valid result in whichever one is used. The other members are fixed numeric
    /// codes, here 149, 150 and 212.
    /// </summary>
    public enum eKeyErrorsCanceled
    {
        [StringValue("Valid Key")]
        NO_ERROR = 0,
        [StringValue("level inhibited ")]
        KEY_CANCELED_LEVEL = 149,
        [StringValue("key inhibited ")]
        KEY_CANCELED_KEY = 150,
        [StringValue("the key's ID has been canceled")]
        KEY_CANCELED_ID = 212,
    }
    /// <summary>
    /// The three expiry codes are consecutive, 139 to 141: unset lock date, unset lock time and an
    /// expired key.
    /// </summary>
    public enum eKeyErrorsExpired
    {
        [StringValue("Valid Key")]
        NO_ERROR = 0, 
        [StringValue("Lock date isn't set")]
        KEY_EXPIRY_WRONG_DATE = 139, 
        [StringValue("Lock time isn't set")]
        KEY_EXPIRY_WRONG_TIME = 140,
        [StringValue("Key is Expired")]
        KEY_EXPIRED = 141, 
    }
    /// <summary>
    /// The number in each ACCESS_DENIED name is an ordinal, not the code; ACCESS_DENIED1 is 105 and
    /// ACCESS_DENIED17 is 151, and the ordinals skip 15 and 16. The codes fall into groups: 105 to
    /// 138 for key type, record, sequence and lock mode problems; 151 to 169 for inhibits, dual
    /// keys, battery lockouts and level rules; and 200 to 207 for smart card faults.
    /// </summary>
    public enum eKeyErrorsNoAccess
    {
        [StringValue("Valid Key")]
        NO_ERROR = 0, 
        [StringValue("E2 Corrupt with invalid value")]
        ACCESS_DENIED1 = 105, 
        [StringValue("Key has invalid key type")]
        ACCESS_DENIED2 = 112, 
        [StringValue("Lock in Unusual Mode or Cycle")]
        ACCESS_DENIED3 = 113, 
        [StringValue("Key has invalid record # 0")]
        ACCESS_DENIED4 = 118, 
        [StringValue("Key has invalid combination 0")]
        ACCESS_DENIED5 = 119, 
        [StringValue("Key has invalid invalid ID 0")]
        ACCESS_DENIED6 = 121, 
        [StringValue("Key seq is in- valid for Batch key. Must be seq 1-32")]
        ACCESS_DENIED7 = 130, 
        [StringValue("Key's Sequence for Batch is used. Must use un-used sequence")]
        ACCESS_DENIED8 = 131,
        [StringValue(" Key's Sequence is old - Lock seq range is unlimited")]
        ACCESS_DENIED9 = 133, 
        [StringValue(" Key's Sequence is old - Lock seq range is Limited")]
        ACCESS_DENIED10 = 134, 
        [StringValue(" Key's Sequence is too New - Lock seq range is limited")]
        ACCESS_DENIED11 = 135, 
        [StringValue(" Limited Use key used max times. Make New key")]
        ACCESS_DENIED12 = 136, 
        [StringValue(" Door is Dead Bolted-New key can't be accepted. Remove Dead Bolt 1st")]
        ACCESS_DENIED13 = 137, 
        [StringValue(" Lock is Mode 3 & can't accept New key. Use a current key")]
        ACCESS_DENIED14 = 138, 
        [StringValue("Key's Sequence for Batch is Inhibit ed. Must use un-used sequence")]
        ACCESS_DENIED17 = 151, 
        [StringValue("Key is Electron- ically Locked out. Must Electronically Unlock 1st")]
        ACCESS_DENIED18 = 152, 
        [StringValue("Lock is Mode 3 & can't accept Non- Opening key. Use an Opening key")]
        ACCESS_DENIED19 = 153, 
        [StringValue("Door is DeadBolt ed.  Must remove DeadBolt 1st")]
        ACCESS_DENIED20 = 154, 
        [StringValue("Can't use same Dual key twice in a row.  Re-try with two dif Dual keys")]
        ACCESS_DENIED21 = 155, 
        [StringValue("Both keys used are non-opening. At least one of two must be opening")]
        ACCESS_DENIED22 = 156, 
        /// <summary>
        /// 157 and 158 share one text, and so do 161, 162 and 165, so the text alone does not tell
        /// those codes apart; compare the numeric value when the exact code matters.
        /// </summary>
        [StringValue("LOW BATTERIES. Key is locked out. Must 1st change lock batteries")]
        ACCESS_DENIED23 = 157, 
        [StringValue("LOW BATTERIES. Key is locked out. Must 1st change lock batteries")]
        ACCESS_DENIED24 = 158, 
        [StringValue("LOW BATTERIES Key is hassled. Use it twice to open Reprog lock's clock")]
        ACCESS_DENIED25 = 161, 
        [StringValue("LOW BATTERIES Key is hassled. Use it twice to open Reprog lock's clock")]
        ACCESS_DENIED26 = 162, 
        [StringValue("LOW BATTERIES Key is hassled. Use it twice to open Reprog lock's clock")]
        ACCESS_DENIED27 = 165, 
        [StringValue("Lock level is non operating. Key does not belong to this lock")]
        ACCESS_DENIED28 = 166, 
        [StringValue("Lock level is Batch. Special Lvl Keys aren't allowed")]
        ACCESS_DENIED29 = 167, 
        [StringValue("Intra-Level Auto inhibiting-Uninhibt Keys aren't allowed")]
        ACCESS_DENIED30 = 168, 
        [StringValue("Inter-Level Auto inhibiting-Uninhibt Keys aren't allowed")]
        ACCESS_DENIED31 = 169, 
        [StringValue("Problem reading Smartcard. Try key again or use different key")]
        ACCESS_DENIED32 = 200, 
        [StringValue("Problem writing Smartcard. Try key again or use different key")]
        ACCESS_DENIED33 = 201, 
        [StringValue("Smartcard code has bad checksum. Remake key")]
        ACCESS_DENIED34 = 202, 
        [StringValue("Smart card read error")]
        ACCESS_DENIED35 = 203, 
        [StringValue("Smartcard log address corrupted. remake key.")]
        ACCESS_DENIED36 = 204, 
        [StringValue("Smartcard LPI communications err. Try LPI again")]
        ACCESS_DENIED37 = 205, 
        [StringValue("Smartcard error logging entry to key.  Try again or remake key")]
        ACCESS_DENIED38 = 206, 
        [StringValue("Smartcard board interface error. Contact Norravio")]
        ACCESS_DENIED39 = 207,
    }

    /// <summary>
    /// Codes here come from several ranges: 116 for a property mismatch, 170 to 174 for inhibit and
    /// uninhibit results, 186 for a valid but non-opening key, and 216 to 221 for random key list,
    /// interrogation card and IR option results.
    /// </summary>
    public enum eKeyErrorsOthers
    {
        [StringValue("Valid Key")]
        NO_ERROR = 0,
        [StringValue("Lock is prog'd to a different property than key")]
        WRONG_ROOM_PROPERTY_ID = 116,
        [StringValue("Inter-Level Auto inhibiting-Uninhibt Keys aren't allowed")]
        KEYERROR_OTHERS1 = 170,
        [StringValue("d1 inhibit accepted but did nothing")]
        KEYERROR_OTHERS2 = 171, 
        [StringValue("Uninhibit Key is newer than key in lock. Just use New key")]
        KEYERROR_OTHERS3 = 172, 
        [StringValue("Lock Level is In hibited-can't unin- hibit key. Make a new key")]
        KEYERROR_OTHERS4 = 173, 
        [StringValue("Valid Uninhibit key, but key was not inhibited")]
        KEYERROR_OTHERS5 = 174,
        [StringValue("KEY IS VALID but is non-opening")]
        KEYERROR_KEY_VALID_NON_OPENINIG = 186, 
        [StringValue("there was not enough space to add the random key")]
        KEYERROR_OTHERS7 = 216, 
        [StringValue("interrogation memory card already has an interrogation on it")]
        KEYERROR_OTHERS8 = 217, 
        [StringValue("interrogation card is too small (< 4k bits)")]
        KEYERROR_OTHERS9 = 218, 
        [StringValue("IR option is not available, F4/IR was used")]
        KEYERROR_OTHERS10 = 219, 
        [StringValue("This particular change key is already in random list")]
        KEYERROR_OTHERS11 = 220, 
        [StringValue("requested change key to add is already a random key")]
        KEYERROR_OTHERS12 = 221,
    }

    /// <summary>
    /// Only one failure code is defined, 123, for a key record that is not found in the level.
    /// </summary>
    public enum eKeyErrorsWrongRoom
    {
        [StringValue("Valid Key")]
        NO_ERROR = 0, 
        [StringValue("Key record not found in level")]
        WRONG_ROOM = 123,
    }

    /// <summary>
    /// The values run without gaps from -1 to 6, and Success alone is 0.
    /// </summary>
    [Serializable]
    public enum eElevatorRelayStatus
    {
        None = -1, // none = error
        Success = 0, // all good
        RoomNotFound = 1, // no data found for room
        FloorNotFound = 2, // no data found for the given floor
        RelayDataNotFound = 3, // no indexes found for elevator
        InvalidRelayGroup = 4, // invalid group
        InvalidRelayID = 5, // invalid ID
        DatabaseError = 6, // sql exception
    }

    /// <summary>
    /// Three single-bit masks: Egress 0x0002 (bit 1), Lock 0x0004 (bit 2) and Ajar 0x0008 (bit 3).
    /// All three together make 0x000E (14), and bit 0 has no member.
    /// </summary>
    public enum eHUBMasks
    {
        [StringValue("Ajar")]
        MHAL_MASK_EVENT_AJAR = 0x0008,
        [StringValue("Lock")]
        MHAL_MASK_EVENT_LOCK = 0x0004,
        [StringValue("Egress")]
        MHAL_MASK_EVENT_EGRESS = 0x0002
    }

    /// <summary>
    /// 0 - MHAL_FW_TYPE_RF_AVR (2)
    /// 1 - MHAL_FW_TYPE_RF_EM260 (3)	
    /// 2 - MHAL_FW_TYPE_HUB_MAIN (4)	
    /// 3 - MHAL_FW_TYPE_PACKAGE (5)	
    /// 4 - MHAL_FW_TYPE_AVR_BOOT (6)		
    /// 5 - MHAL_FW_TYPE_HUB_MFC (16)	
    /// </summary>
    [Serializable]
    public enum eFIRMWARE_UPDATE_TYPE
    {
        /// <summary>
        /// The values are not in numeric order. 0x02 to 0x06 and 0x10 come first, then the lock
        /// types 0x01 and 0x07 to 0x09, then 0x11 to 0x14, then the control values 0xEE and 0x55.
        /// Every value is distinct, and none is above 0xFF.
        /// </summary>
        MHAL_FW_TYPE_RF_AVR = 0x02,		// aka RF_PATCH
        MHAL_FW_TYPE_RF_EM260 = 0x03,		// aka RF
        MHAL_FW_TYPE_HUB_MAIN = 0x04,		// aka HUB
        MHAL_FW_TYPE_PACKAGE = 0x05,		// aka PACKAGE
        MHAL_FW_TYPE_AVR_BOOT = 0x06,		// aka BOOT
        MHAL_FW_TYPE_HUB_MFC = 0x10,		// aka MFC (FW 3.x Mifare reader)

	    MHAL_FW_TYPE_LOCK_MAIN = 0x01,		//  legacy defines for M2RT
	    MHAL_FW_TYPE_LOCK_BOOT = 0x07,		//  only used by the MT2RT lock
	    MHAL_FW_TYPE_LOCK_RT = 0x08,		//  only used by the MT2RT lock
	    MHAL_FW_TYPE_LOCK_RT_BOOT = 0x09,	//  only used by the MT2RT lock
	
        /// <summary>
        /// 0x11 to 0x14 are 17 to 20, directly after MHAL_FW_TYPE_HUB_MFC at 0x10 (16).
        /// </summary>
        MHAL_FW_TYPE_LOCK_MT4 = 0x11,		//  MT2IN Main/MT4 Main         aka MT4MAIN
	    MHAL_FW_TYPE_LOCK_MT4_BOOT = 0x12,	//  MT2IN Boot/MT4 Boot         aka MT4BOOT
	    MHAL_FW_TYPE_LOCK_CONFIDANT = 0x13,	//  MT2CF Main/Confidant Main   aka CFMAIN
	    MHAL_FW_TYPE_LOCK_CONFIDANT_BOOT = 0x14,//  MT2CF Boot/Confidant Boot   aka CFBOOT

        /// <summary>
        /// 0xEE is 238 and 0x55 is 85, both outside the 0x01 to 0x14 span used by the firmware
        /// image types listed here, so neither control value matches an image type.
        /// </summary>
        MHAL_FW_TYPE_DOWNLOAD_COMPLETED = 0xEE,	// Use this as a tasklist "Package Type" value to indicate that all
												// downloads are done to update the lock (e.g. hub knows to reboot
												// lock instead of expecting more downloads)
        MHAL_FW_TYPE_CLEAR_HUB_BUFFER = 0x55,		// Use this to clear helium buffer before trying to download to
												// helium.  Helium may resend buffered data back if there is an
												// error while transfering data causing weird load issues
        MHAL_FW_TYPE_LAST = 0xFF

    };// eFIRMWARE_UPDATE_TYPE;


    /// <summary>
    /// For firmware version 2.x and newer, there is a FW_UPGRADE_LOCK_PACKAGE that can be sent to 
    //#J on lock/unlock commands that allows multiple small downloads without having to repeatedly 
    //// unlock and lock the device.
    /// subObject lockPackage:
    ///     struct FW_UPGRADE_LOCK_PACKAGE
    ///     {
    ///	        FW_UPGRADE_LOCK_PACKAGE_TYPE Platform;	/// Used to clearify what platform lock is using
    ///											            /// For_FW_VERSION < 3.0 device, set to MHAL_FW_LOCK_PACKAGE_TYPE_MT2RT
    ///											            /// For_FW_VERSION >= 3.0 device:
    ///											            //#	  For MT4 Lock, set to MHAL_FW_LOCK_PACKAGE_TYPE_MT2MT4
    ///											            //#	  For new Confidant Lock, set to MHAL_FW_LOCK_PACKAGE_TYPE_MT2Confidant
    /// 
    ///	        unsigned longMainLength;				    /// length of Main Firmware to be sent
    ///	        unsigned short int MainPackageCRC;			/// CRC of Main Firmware
    /// 
    ///	        unsigned short int RtLength;				/// length of RT Firmware to be sent (for MT4 Lock, change to MtLength)
    ///	        unsigned short int RtPackageCRC;			/// CRC of RT Firmware (for MT4 Lock, change to MtPackageCRC)
    ///     };
    ///		case_translate defined above
    /// </summary>
    [Serializable]
    public enum eFIRMWARE_UPDATE_LOCK_PACKAGE_TYPE
    {
        /// <summary>
        /// 0 names no platform, the three lock platforms take 1 to 3, and LAST is 0xFF (255).
        /// </summary>
        None = 0,
        MHAL_FW_LOCK_PACKAGE_TYPE_MT2RT = 1,        // MT2RT lock or adapt for M2RT 
        MHAL_FW_LOCK_PACKAGE_TYPE_MT2MT4 = 2,       // MT2IN lock or Adapt MT2IN lock
        MHAL_FW_LOCK_PACKAGE_TYPE_MT2Confidant = 3, // MT2CF lock or Adapt MT2CF lock

        MHAL_FW_LOCK_PACKAGE_TYPE_LAST = 0xFF

    };// eFIRMWARE_UPDATE_LOCK_PACKAGE_TYPE;


    /// <summary>
    /// Numbered implicitly from 0 to 5, so HUB_STS_ONLINE is 0 and is also the default value of a
    /// new field of this type.
    /// </summary>
    public enum eHUBSTATUS
    {
        [StringValue("HUB Status Alive")]
        HUB_STS_ONLINE,
        [StringValue("HUB Status Not Responding")]
        HUB_STS_OFFLINE,
        [StringValue("HUB Commissioning Pending")]
        HUBSTS_COMMISSIONING_PENDING,
        [StringValue("HUB Status Unknown")]
        HUBSTS_UNKNOWN,
        [StringValue("HUB Not Registered")]
        HUBSTS_NOT_REGISTERED,
        [StringValue("HUB IP Address Different")]
        HUBSTS_IP_DIFFERENT,
    }

    /// <summary>
    /// Implicit numbering gives 0 to 7 to the 2.x hub service types, 8 to 14 to the interface
    /// types, 15 to the connection status type and 16 to NONE. Because the values depend on
    /// position, adding a member just before NONE keeps the earlier numbers but moves NONE up by
    /// one.
    /// </summary>
    public enum eHUBSERVICE2MONITOR
    {
        //Hub service version 2.x 
        HUBSERVICE2MONITOR_HUB2HUBMGRMESSAGE,			// TCP communication between Hub and hubservice
        HUBSERVICE2MONITOR_HUBMGR2HUBMESSAGE,			// TCP communication between hubservice and Hub
        HUBSERVICE2MONITOR_HUB2HUBMGRQUEUEINFO,			// Queue info between Hub and hubservice

        HUBSERVICE2MONITOR_HUBMGR2HUBQUEUEINFO,			// Queue info between hubservice and Hub
        HUBSERVICE2MONITOR_GATEWAY2MESSENGER,			// Incoming packets from gateway
        HUBSERVICE2MONITOR_MESSENGER2GATEWAY,			// Packets sent to gateway
        HUBSERVICE2MONITOR_GATEWAY2MESSENGERQUEUEINFO,	// Queue info between Gateway and hubservice
        HUBSERVICE2MONITOR_MESSENGER2GATEWAYQUEUEINFO,	// Queue info between hubservice and Gateway

        // the following should cover version 3.x 
        HUBSERVICE2MONITOR_MICROSPMSINTERFACE_TO_TRANS,
        HUBSERVICE2MONITOR_MICROSPMSINTERFACE_FROM_TRANS,
        HUBSERVICE2MONITOR_SAFLOKPMSINTERFACE_TO_TRANS,
        HUBSERVICE2MONITOR_SAFLOKPMSINTERFACE_FROM_TRANS,
        HUBSERVICE2MONITOR_SAFLOKPMSINTERFACE_CONNECTION_INFO,
        HUBSERVICE2MONITOR_SAFLOKPMSINTERFACE_IRSERROR,
        HUBSERVICE2MONITOR_SAFLOKPMSINTERFACE_WSERROR,

        // LENS redefined these codes, they are already mapped to HUBSERVICE_DATA_TYPE_CODE in HubService
        HUBSERVICE2MONITOR_LENS_CONNECTION_STATUS_INFO,

        HUBSERVICE2MONITOR_NONE, // used to cover above
    };

    /// <summary>
    /// The values are explicit and unordered: 99, 88, 87, 404 and 100. WebPageNotfound uses 404,
    /// the HTTP status code for a page that is not found.
    /// </summary>
    public enum eLoginPageMesg
    {
        [StringValue("User Must Logon")]
        MustLogon = 99,
        [StringValue("Session Expired")]
        SessionExpired = 88,
        [StringValue("No Admin Rights")]
        NoAdminRights = 87,
        [StringValue("Web Page Not found")]
        WebPageNotfound = 404,
        [StringValue("Custom Server Error")]
        CustomServerError = 100,
    }

    /// <summary>
    /// None is 0 and the rest count on implicitly: Success is 1, LoginDenied 2, NoUserInfo 3,
    /// NoUserProfile 4 and NoUserRoleFound 5. A zero value is therefore None, not Success.
    /// </summary>
    public enum eLoginErrorMesg
    {
        None = 0,
        Success,
        LoginDenied,
        NoUserInfo,
        NoUserProfile,
        NoUserRoleFound,
    }

    /// <summary>
    /// None is 0, then English 1, French 2, Chinese 3 and Spanish 4 by implicit numbering. None of
    /// these members carry a StringValue text.
    /// </summary>
    public enum eLanguages 
    {
        None = 0,
        English,
        French,
        Chinese,
        Spanish
    }

}
