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
        /// Pack = 1 with sequential layout places these fields back to back with no padding, 44
        /// bytes in all, in the order the driver writes them. Reordering, adding or resizing a
        /// field shifts every later byte.
        /// </summary>
        public uint receivedAt;
        public ushort deviceID;
        public ushort WakeUpInterval;
        public byte deviceType;
        /// <summary>
        /// The product string is held as 14 separate bytes, so the struct keeps its fixed inline
        /// size without array marshalling.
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
        /// Signed, so readings below zero keep their sign.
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
        /// The fixed offsets assume each of the first three fields takes 4 bytes, giving a 16-byte
        /// reply. Changing the underlying type of e_ack, e_flowCtl or eMHAL_HANDSHAKE would break
        /// the overlay.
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

        // Application values
        [Serializable]
        public enum eApplicationValue
        {
            /// <summary>
            /// Values 1 to 8192 take bits 0 to 13 and are meant to be OR-ed together. Bits 14 and
            /// 15 choose the UID mode.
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
            [StringValueAttribute("Confirm check out")]
            ConfirmCheckOut = 8192,
            //2nd Byte - UIDs
            [StringValueAttribute("Use as PrivilegeNumber UID")]
            UseUidPrivilegeNumber = 0,
            /// <summary>
            /// The privilege-number mode is 0, so it can only be detected by masking the value with
            /// 49152 (0xC000) and finding no UID bits set.
            /// </summary>
            [StringValueAttribute("Use MAD Number UID")]
            UseMADNumberUID = 16384,
            /// <summary>
            /// 49152 is 16384 plus 32768, so it sets both UID bits and also contains the MAD-number
            /// bit.
            /// </summary>
            [StringValueAttribute("Use any UID")]
            UseAnyUID = 49152,
        };
        
}
