/*
 * Declares the value types and enumerations used to lay out messages exchanged with the
 * Messenger.Net driver. MHAL_LOCK_XVERSION is a packed 44-byte sequential record of lock identity,
 * firmware versions and signal strength. MHAL_RESP places a response's acknowledgement, flow
 * control, error code and transaction ID at fixed 4-byte offsets. The enums supply the
 * message-type, hub-error, handshake and hub-class codes those messages carry. eApplicationValue
 * adds bit flags, each labelled with text through StringValueAttribute from the imported tools
 * namespace.
 */
using EVVETIA.GEN.Tools;

/*
 * Summary: Defines structures for communicating with the  Messenger.Net  driver - structures are shared
 *          between the driver and library.
 */

namespace EVVETIA.MESSENGERNET.BLayer.MESSENGERNETTools
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Structure to contain lock version data.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct MHAL_LOCK_XVERSION
    {
        /// <summary>
        /// Pack = 1 leaves no padding, so the fields sit back to back: this uint at offset 0,
        /// deviceID at 4, WakeUpInterval at 6 and deviceType at 8, for 44 bytes in all. Reordering
        /// or resizing any field shifts every later offset.
        /// </summary>
        public uint receivedAt;
        public ushort deviceID;
        public ushort WakeUpInterval;
        public byte deviceType;
        /// <summary>
        /// Fourteen separate bytes, at offsets 9 through 22, hold the product string instead of an
        /// array, which keeps the struct blittable without marshalling attributes.
        /// </summary>
        public byte productStr1;
        public byte productStr2;
        public byte productStr3;
        public byte productStr4;
        public byte productStr5;
        public byte productStr6;
        public byte productStr7;
        public byte productStr8;
        public byte productStr9;
        public byte productStr10;
        public byte productStr11;
        public byte productStr12;
        public byte productStr13;
        public byte productStr14;
        /// <summary>
        /// Each firmware version is split into one byte per part: the YY/MM/DD/REV groups take four
        /// bytes each and the X/Y groups two.
        /// </summary>
        public byte lockFWVerYY;
        public byte lockFWVerMM;
        public byte lockFWVerDD;
        public byte lockFWVerREV;
        public byte bootFWVerYY;
        public byte bootFWVerMM;
        public byte bootFWVerDD;
        public byte bootFWVerREV;
        public byte lockRFFWVerX;
        public byte lockRFFWVerY;
        public byte BootRFFWVerX;
        public byte BootRFFWVerY;
        public byte EmberFWVerX;
        public byte EmberFWVerY;
        public byte QuantumFWVerYY;
        public byte QuantumFWVerMM;
        public byte QuantumFWVerDD;
        public byte QuantumFWVerREV;
        public byte ZigBeeDeviceType;
        /// <summary>
        /// Signed bytes let negative signal strengths such as -70 be stored directly.
        /// </summary>
        public sbyte hub2lockRSSI;     /* RSSI for hub to communicate with lock */
        public sbyte lock2hubRSSI;     /* RSSI for lock to communicate with hub */
    }

    // Response message definition
    [Serializable]
    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct MHAL_RESP
    {
        /// <summary>
        /// Explicit offsets fix the response at 16 bytes. Each enum field is int-backed and so
        /// takes 4 bytes, and transactionID fills offsets 12 to 15.
        /// </summary>
        [FieldOffset(0)]
        public e_ack ack;
        [FieldOffset(4)]
        public e_flowCtl flowCtl;
        [FieldOffset(8)]
        public eMHAL_HANDSHAKE errorCode;
        [FieldOffset(12)]
        public uint transactionID;
    };

    /// <summary>
    /// The 4-byte type word that leads every message, before the 28-byte header. Values of
    /// MHAL_MSG_CLASS_LAST (16658) and above are not valid types.
    /// </summary>
    [Serializable]
    public enum eMHAL_MSG_TYPE
    {
        /// <summary>
        /// The listed types run contiguously from 0x1000 to 0x1027. A new type needs an unused
        /// value so that existing codes keep their meaning.
        /// </summary>
        MHAL_MSG_CLASS_HUB_START = 0x1000,
        MHAL_MSG_CLASS_HUB_RESET = 0x1001,
        MHAL_MSG_CLASS_HUB_ERR = 0x1002,
        MHAL_MSG_CLASS_COMISSION_HUB = 0x1003,
        MHAL_MSG_CLASS_DEVICE_ASSIGN = 0x1004,
        MHAL_MSG_CLASS_DEVICE_DEL = 0x1005,
        MHAL_MSG_CLASS_DEVICE_VERIFY = 0x1006,
        MHAL_MSG_CLASS_DEVICE_STATUS = 0x1007,
        MHAL_MSG_CLASS_KEY_UPDATE = 0x1008,
        MHAL_MSG_CLASS_KEY_USED = 0x1009,
        MHAL_MSG_CLASS_DATE_TIME = 0x100A,
        MHAL_MSG_CLASS_SETLOCK_TIME = 0x100B,
        MHAL_MSG_CLASS_EVENT = 0x100C,
        MHAL_MSG_CLASS_ENDPOINT_ACK = 0x100D,
        MHAL_MSG_CLASS_RF_ON = 0x100E,
        MHAL_MSG_CLASS_RF_OFF = 0x100F,
        MHAL_MSG_CLASS_INTERROGATE = 0x1010,
        MHAL_MSG_CLASS_FIRMWARE = 0x1011,
        MHAL_MSG_CLASS_FIRMWARE_STATUS = 0x1012,
        MHAL_MSG_CLASS_FIRMWARE_XSTATUS = 0x1013,
        MHAL_MSG_CLASS_GET_LOCK_STATS = 0x1014,
        MHAL_MSG_CLASS_LOCK_SIGNAL_WEAK = 0x1015,
        MHAL_MSG_CLASS_LOCK_SIGNAL_OK = 0x1016,
        MHAL_MSG_CLASS_META_ATTRIBUTS = 0x1017,
        MHAL_MSG_CLASS_INTERNAL_PING_HUB = 0x1018,
        MHAL_MSG_CLASS_INTERNAL_LOCK_TRANS_PENDING = 0x1019,
        MHAL_MSG_CLASS_INTERNAL_HUB_ONLINE = 0x101A,
        MHAL_MSG_CLASS_INTERNAL_HUB_OFFLINE = 0x101B,
        MHAL_MSG_CLASS_INTERNAL_HUB_UNKNOWN = 0x101C,
        MHAL_MSG_CLASS_INTERNAL_HUB_RF_ON = 0x101D,
        MHAL_MSG_CLASS_INTERNAL_HUB_RF_OFF = 0x101E,
        MHAL_MSG_CLASS_INTERNAL_HUB_ADDED = 0x101F,
        MHAL_MSG_CLASS_INTERNAL_DESTROY_HUB_NETWORK = 0x1020,
        MHAL_MSG_CLASS_INTERNAL_DESTROY_HUB_NETWORK_ACK = 0x1021,
        MHAL_MSG_CLASS_INTERNAL_UN_JOIN = 0x1022,
        MHAL_MSG_CLASS_INTERNAL_UN_JOIN_ACK = 0x1023,
        MHAL_MSG_CLASS_INTERNAL_UNDELIVERED_MESSAGE = 0x1024,
        MHAL_MSG_CLASS_INTERNAL_RENEW_HUB_IP_MESSAGE = 0x1025,
        MHAL_MSG_CLASS_INTERNAL_COMMISSIONING_REQUESTED = 0x1026,
        MHAL_MSG_CLASS_INTERNAL_GET_HUB_INFO = 0x1027,
        /// <summary>
        /// Written in decimal, unlike the other members; 16658 equals 0x4112, so every listed type
        /// falls below it.
        /// </summary>
        MHAL_MSG_CLASS_LAST = 16658,
    }

    /// <summary>
    /// Hub error code carried in a hub error message; codes of 65535 and above read as
    /// UNIDENTIFIED.
    /// </summary>
    [Serializable]
    public enum eMHAL_HUB_ERROR_CODE
    {
        /// <summary>
        /// 65535 is 0xFFFF, the largest value a 16-bit unsigned code can hold.
        /// </summary>
        UNIDENTIFIED = 65535,
    }

    // Error code of a response (4 bytes in MHAL_RESP)
    [Serializable]
    public enum eMHAL_HANDSHAKE
    {
        /// <summary>
        /// No member is named for 0, so a zeroed response's errorCode holds an unnamed value that
        /// prints as the number 0.
        /// </summary>
        MHAL_ERROR_DATA = 1,
    }

    /// <summary>
    /// Hub classes; raw values of HUB_CLASS_LAST and above read as HUB_CLASS_LAST.
    /// </summary>
    [Serializable]
    public enum eMHAL_HUB_CLASS
    {
        /// <summary>
        /// Only the upper bound is named; classes 0 to 3 lie below it.
        /// </summary>
        HUB_CLASS_LAST = 4,
    }

        // Application values
        [Serializable]
        public enum eApplicationValue
        {
            /// <summary>
            /// Bits 0 through 13 each name one application, so several can be combined with bitwise
            /// OR; for example 1 | 64 = 65 sets Validation and Access.
            /// </summary>
            [StringValueAttribute("Validation")]
            Validation = 1,
            [StringValueAttribute("Card only")]
            CardOnly = 2,
            [StringValueAttribute("Time & Attendance")]
            TimeAndAttendance = 4,
            [StringValueAttribute("Paging")]
            Paging = 8,
            [StringValueAttribute("Audit transfer")]
            AuditTransfer = 16,
            [StringValueAttribute("Messages")]
            Messages = 32,
            [StringValueAttribute("Access")]
            Access = 64,
            [StringValueAttribute("Guest room move and extended stay")]
            RoomMoveExtendedStay = 128,
            [StringValueAttribute("Guest check in")]
            GuestCheckIn = 256,
            [StringValueAttribute("Pin Clock In / Automatic Clock Out")]
            PinClockInAutomaticClockOut = 512,
            [StringValueAttribute("Invalidate on clock out")]
            InvalidOnClockOut = 1024,
            [StringValueAttribute("Guest check out")]
            GuestCheckOut = 2048,
            [StringValueAttribute("Confirm check in")]
            ConfirmCheckin = 4096,
            /// <summary>
            /// 8192 is bit 13, the highest application bit; bits 14 and 15 are left to the UID
            /// choice.
            /// </summary>
            [StringValueAttribute("Confirm check out")]
            ConfirmCheckOut = 8192,
            //2nd Byte - UIDs
            [StringValueAttribute("Use as PrivilegeNumber UID")]
            UseUidPrivilegeNumber = 0,
            /// <summary>
            /// The UID choice uses the top two bits of a 16-bit value: 0x0000, 0x4000 or 0xC000.
            /// Because UseUidPrivilegeNumber is 0, a bitwise test against it is always true. Read
            /// the choice by masking with 0xC000 instead; for example 0xC041 &amp; 0xC000 = 0xC000
            /// gives UseAnyUID.
            /// </summary>
            [StringValueAttribute("Use MAD Number UID")]
            UseMADNumberUID = 16384,
            /// <summary>
            /// 49152 is 0xC000, which sets bit 15 as well as the bit 14 used by UseMADNumberUID.
            /// </summary>
            [StringValueAttribute("Use any UID")]
            UseAnyUID = 49152,
        };
        
}
