/*
 * Declares the exact byte layouts that hub messages are marshaled to and from. Each *_SER* struct
 * is one complete frame: a message type and a 32-bit signature, then a body that begins with the
 * 28-byte MHAL_HEADER and a payload struct; several bodies end in pad bytes. MHAL_DHSP and its
 * nested union structs hold any message in memory, while the *_SER* structs carry one body shape
 * each. Explicit FieldOffset structs and Pack=1 sequential structs give every field a set byte
 * position, so the field order, widths and array lengths here are the wire format. Changing any of
 * them shifts every byte that follows.
 */
using System;
using System.Runtime.InteropServices;

namespace EVVETIA.MESSENGERNET.BLayer.MESSENGERNETTools {
	/// <summary>
	/// Twenty bytes on the wire: pad1 and pad2 fill bytes 18 and 19, so the size comes to 20 rather
	/// than 18.
	/// </summary>
	[Serializable] [StructLayout(LayoutKind.Explicit,Pack=1)]
	internal struct MHAL_DATE_TIME_EVENT_EXTENDED {
		[FieldOffset(0)]
		public System.UInt32 currentTime;
		[FieldOffset(4)]
		public System.UInt32 eDateTimeEventFilter;
		[FieldOffset(8)]
		public System.Byte set;
		[FieldOffset(9)]
		public System.Byte GuestDoorAjarShortPeriod;
		[FieldOffset(10)]
		public System.Byte GuestDoorAjarLongPeriod;
		[FieldOffset(11)]
		public System.Byte StaffDoorAjarShortPeriod;
		[FieldOffset(12)]
		public System.Byte StaffDoorAjarLongPeriod;
		/// <summary>
		/// GuestLevelsMask spans bytes 13 to 16, off a 4-byte boundary, which Explicit layout
		/// allows.
		/// </summary>
		[FieldOffset(13)]
		public System.UInt32 GuestLevelsMask;
		[FieldOffset(17)]
		public System.Byte WakeUpInterval;
		[FieldOffset(18)]
		private System.Byte pad1;
		[FieldOffset(19)]
		private System.Byte pad2;
	}

	/// <summary>
	/// Fifteen bytes: two 32-bit fields, six MAC bytes at offsets 8 to 13, then flags at 14. The
	/// MAC is six byte fields rather than an array, so the struct holds no reference and can sit at
	/// offset 0 of MHAL_DHSP_MSG_UNION.
	/// </summary>
	[Serializable] [StructLayout(LayoutKind.Explicit,Pack=1)]
	internal struct MHAL_DEVICE_ASSIGN {
		[FieldOffset(0)]
		public System.UInt32 externalID;
		[FieldOffset(4)]
		public System.UInt32 eventFilter;
		[FieldOffset(8)]
		public System.Byte hubMAC1;
		[FieldOffset(9)]
		public System.Byte hubMAC2;
		[FieldOffset(10)]
		public System.Byte hubMAC3;
		[FieldOffset(11)]
		public System.Byte hubMAC4;
		[FieldOffset(12)]
		public System.Byte hubMAC5;
		[FieldOffset(13)]
		public System.Byte hubMAC6;
		[FieldOffset(14)]
		public System.Byte flags;
	}

	/// <summary>
	/// Thirteen bytes per entry (2+1+1+1+4+4); Pack=1 leaves devStatus unaligned at offset 5, and
	/// MHAL_DEVICE_STATUS repeats this entry 32 times.
	/// </summary>
	[Serializable] [StructLayout(LayoutKind.Sequential,Pack=1)]
	internal struct MHAL_DEVICE_INFO {
		public System.UInt16 deviceID;
		public System.Byte deviceType;
		public System.Byte pendingMsgs;
		public System.Byte commStatus;
		public System.UInt32 devStatus;
		public System.UInt32 lastComm;
	}

	/// <summary>
	/// Twelve bytes of hub fields followed by deviceInfo, 12 + 32 × 13 = 428 bytes. The MarshalAs
	/// attributes state the same widths the field types already have.
	/// </summary>
	[Serializable] [StructLayout(LayoutKind.Sequential,Pack=1)]
	internal struct MHAL_DEVICE_STATUS {
		[MarshalAs(UnmanagedType.U4)]
		public System.UInt32 hubDate;
		[MarshalAs(UnmanagedType.U2)]
		public System.UInt16 numDevices;
		[MarshalAs(UnmanagedType.U1)]
		public System.Byte majorVer;
		[MarshalAs(UnmanagedType.U1)]
		public System.Byte minorVer;
		[MarshalAs(UnmanagedType.U4)]
		public System.UInt32 hubStatus;
		/// <summary>
		/// Marshaling lays out exactly 32 entries whatever numDevices holds; a shorter managed
		/// array makes marshaling throw, so allocate all 32.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=32)]
		public MHAL_DEVICE_INFO[] deviceInfo;
	}

	/// <summary>
	/// In-memory message of either shape: type and signature first, then MHAL_msg holding both the
	/// single-message and the bulk form.
	/// </summary>
	[Serializable] [StructLayout(LayoutKind.Sequential,Pack=1)]
	internal struct MHAL_DHSP {
		public eMHAL_MSG_TYPE MHAL_msgType;
		public System.UInt32 MHAL_signature;
		public MHAL_DHSP_MSGTYPE_UNION MHAL_msg;
	}

	/// <summary>
	/// Bulk message held in memory: the header plus MHAL_DHSP_BULK_MSG_UNION, which keeps a
	/// separate member for each bulk class.
	/// </summary>
	[Serializable] [StructLayout(LayoutKind.Sequential,Pack=1)]
	internal struct MHAL_DHSP_BULK {
		public MHAL_HEADER MHAL_hdr;
		public MHAL_DHSP_BULK_MSG_UNION MHAL_msg;
	}

	/// <summary>
	/// Audit body: the 28-byte header followed directly by auditData, with no trailing pad.
	/// </summary>
	[Serializable] [StructLayout(LayoutKind.Sequential,Pack=1)]
	internal struct MHAL_DHSP_BULK_AUDITS {
		public MHAL_HEADER MHAL_hdr;
		public MHAL_AUDITDATA auditData;
	}

	/// <summary>
	/// Device-list body: 28 + 428 + 112 = 568 bytes.
	/// </summary>
	[Serializable] [StructLayout(LayoutKind.Sequential,Pack=1)]
	internal struct MHAL_DHSP_BULK_DEVICES {
		public MHAL_HEADER MHAL_hdr;
		public MHAL_DEVICE_STATUS devStatus;
		/// <summary>
		/// Trailing filler after devStatus; as a ByValArray of 112 bytes, the managed array needs
		/// 112 elements before the struct is marshaled.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, ArraySubType=UnmanagedType.U1, SizeConst=112)]
		public System.Byte[] pad;
	}

	/// <summary>
	/// Firmware-status body: 28 + 392 + 84 = 504 bytes, the same total as the hub-stats body.
	/// </summary>
	[Serializable] [StructLayout(LayoutKind.Sequential,Pack=1)]
	internal struct MHAL_DHSP_BULK_FIRMWARE_STATUS {
		public MHAL_HEADER MHAL_hdr;
		public MHAL_FIRMWARE_STATUS firmwareStatus;
		[MarshalAs(UnmanagedType.ByValArray, ArraySubType=UnmanagedType.U1, SizeConst=84)]
		public System.Byte[] pad;
	}

	/// <summary>
	/// Extended firmware-status body: header, firmwareXStatus, then 40 pad bytes.
	/// </summary>
	[Serializable] [StructLayout(LayoutKind.Sequential,Pack=1)]
	internal struct MHAL_DHSP_BULK_FIRMWARE_XSTATUS {
		public MHAL_HEADER MHAL_hdr;
		public MHAL_FIRMWARE_XSTATUS firmwareXStatus;
		[MarshalAs(UnmanagedType.ByValArray, ArraySubType=UnmanagedType.U1, SizeConst=40)]
		public System.Byte[] pad;
	}

	/// <summary>
	/// Hub-stats body: 28 + 390 + 86 = 504 bytes.
	/// </summary>
	[Serializable] [StructLayout(LayoutKind.Sequential,Pack=1)]
	internal struct MHAL_DHSP_BULK_HUBSTATS_STATUS {
		public MHAL_HEADER MHAL_hdr;
		public MHAL_HUBSTATS_STATUS hubStatsStatus;
		[MarshalAs(UnmanagedType.ByValArray, ArraySubType=UnmanagedType.U1, SizeConst=86)]
		public System.Byte[] pad;
	}

	/// <summary>
	/// Commissioning body: 28 + 114 + 425 = 567 bytes.
	/// </summary>
	[Serializable] [StructLayout(LayoutKind.Sequential,Pack=1)]
	internal struct MHAL_DHSP_BULK_HUB_COMMISSION {
		public MHAL_HEADER MHAL_hdr;
		public MHAL_HUB_COMMISSION hubCommission;
		[MarshalAs(UnmanagedType.ByValArray, ArraySubType=UnmanagedType.U1, SizeConst=425)]
		public System.Byte[] pad;
	}

	/// <summary>
	/// Holds only the header, so a MHAL_DHSP_SER_METADATA_ATTRIBUTS frame ends right after those 28
	/// bytes; METADATA_ATTRIBUTS content is not part of this layout.
	/// </summary>
	[Serializable] [StructLayout(LayoutKind.Sequential,Pack=1)]
	internal struct MHAL_DHSP_BULK_METADATA_ATTRIBUTS {
		public MHAL_HEADER MHAL_hdr;
	}

	/// <summary>
	/// The members carry array references, so they may not share bytes: the garbage collector
	/// would read one member's numbers as another member's array reference. Each message class
	/// keeps its own member. The union is only held in memory: the wire layouts are the *_SER*
	/// structs.
	/// </summary>
	[Serializable] [StructLayout(LayoutKind.Sequential,Pack=1)]
	internal struct MHAL_DHSP_BULK_MSG_UNION {
		public MHAL_DEVICE_STATUS devStatus;
		public MHAL_AUDITDATA auditData;
		public MHAL_HUB_COMMISSION commData;
		public MHAL_FIRMWARE_STATUS firmwareStatus;
		public MHAL_FIRMWARE_XSTATUS firmwareXStatus;
		public METADATA_ATTRIBUTS metaData;
		public MHAL_HUBSTATS_STATUS hubSTATSStatus;
	}

	/// <summary>
	/// Audit frame: type and signature, then the header and auditData.
	/// </summary>
	[Serializable] [StructLayout(LayoutKind.Sequential,Pack=1)]
	internal struct MHAL_DHSP_BULK_SER_AUDITS {
		public eMHAL_MSG_TYPE MHAL_msgType;
		public System.UInt32 MHAL_signature;
		public MHAL_DHSP_BULK_AUDITS msg;
	}

	[Serializable] [StructLayout(LayoutKind.Sequential,Pack=1)]
	internal struct MHAL_DHSP_BULK_SER_DEVICES {
		public eMHAL_MSG_TYPE MHAL_msgType;
		public System.UInt32 MHAL_signature;
		public MHAL_DHSP_BULK_DEVICES msg;
	}

	[Serializable] [StructLayout(LayoutKind.Sequential,Pack=1)]
	internal struct MHAL_DHSP_BULK_SER_HUB_COMMISSION {
		public eMHAL_MSG_TYPE MHAL_msgType;
		public System.UInt32 MHAL_signature;
		public MHAL_DHSP_BULK_HUB_COMMISSION msg;
	}

	/// <summary>
	/// Extended header: the 96-byte name buffer comes first, so PMSTransNumber starts at byte 96
	/// and the counters after it follow with no alignment gaps under Pack=1.
	/// </summary>
	[Serializable] [StructLayout(LayoutKind.Sequential,Pack=1)]
	internal struct MHAL_DHSP_EXT_HEADER {
		/// <summary>
		/// Raw bytes rather than a string, so marshaling does no text conversion; the array must
		/// hold 96 elements.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, ArraySubType=UnmanagedType.U1, SizeConst=96)]
		public System.Byte[] GuestStaffName;
		public System.UInt32 PMSTransNumber;
		public System.UInt32 MessengerTransNumber;
		public System.UInt32 TransType;
		public System.UInt16 TransRecordIndex;
		public System.UInt16 TransRecordQty;
		public System.UInt32 GracePeriod;
		public eTransOperationType TransOperationType;
		public System.UInt16 MessageKeyType;
		public System.UInt16 MessageKeyFunction;
	}

	/// <summary>
	/// Firmware-update body: the 28-byte header plus the 24-byte MHAL_FWUPDATE, 52 bytes.
	/// </summary>
	[Serializable] [StructLayout(LayoutKind.Sequential,Pack=1)]
	internal struct MHAL_DHSP_FIRMWARE {
		public MHAL_HEADER MHAL_hdr;
		public MHAL_FWUPDATE fwupdate;
	}

	/// <summary>
	/// Single-message body: the header followed by the overlapped payload union.
	/// </summary>
	[Serializable] [StructLayout(LayoutKind.Sequential,Pack=1)]
	internal struct MHAL_DHSP_MSG {
		public MHAL_HEADER MHAL_hdr;
		public MHAL_DHSP_MSG_UNION MHAL_msg;
	}

	/// <summary>
	/// Despite the name this layout is sequential: bulk follows msg rather than sharing its bytes,
	/// because the bulk side carries array references.
	/// </summary>
	[Serializable] [StructLayout(LayoutKind.Sequential,Pack=1)]
	internal struct MHAL_DHSP_MSGTYPE_UNION {
		public MHAL_DHSP_MSG msg;
		public MHAL_DHSP_BULK bulk;
	}

	/// <summary>
	/// True overlay: every member starts at offset 0, and writing one overwrites the bytes of the
	/// others; nothing in the union records which member is valid. Only reference-free members can
	/// go here, since an array or string overlapping a value field makes the type fail to load.
	/// keyData and hubCommissioningRequest each span 28 bytes, so the union is at least that long.
	/// </summary>
	[Serializable] [StructLayout(LayoutKind.Explicit,Pack=1)]
	internal struct MHAL_DHSP_MSG_UNION {
		[FieldOffset(0)]
		public MHAL_HUB_START hubStart;
		[FieldOffset(0)]
		public MHAL_DEVICE_ASSIGN deviceAssign;
		[FieldOffset(0)]
		public MHAL_KEYDATA keyData;
		[FieldOffset(0)]
		public eMHAL_HUB_ERROR_CODE hubError;
		[FieldOffset(0)]
		public MHAL_KEYUSED keyUsed;
		[FieldOffset(0)]
		public MHAL_DATE_TIME_EVENT dateTime;
		/// <summary>
		/// eventMask and eventMaskFromLock read the same four bytes; only the names differ.
		/// </summary>
		[FieldOffset(0)]
		public System.UInt32 eventMask;
		[FieldOffset(0)]
		public System.UInt32 eventMaskFromLock;
		[FieldOffset(0)]
		public MHAL_HUB_COMMISSIONING_REQUEST hubCommissioningRequest;
		[FieldOffset(0)]
		public MHAL_INTERROGATION interrogateRequest;
		[FieldOffset(0)]
		public MHAL_FWUPDATE fwupdate;
		[FieldOffset(0)]
		public MHAL_GET_HUB_INFO getHubInfo;
		[FieldOffset(0)]
		public MHAL_LOCK_STATS LockStats;
		/// <summary>
		/// Aliases byte 0, the same byte as fwupdate.FWType, so a firmware update's type can be
		/// read without the rest of that struct.
		/// </summary>
		[FieldOffset(0)]
		public System.Byte FWType;
	}

	/// <summary>
	/// Single-message frame: type and signature, then the header and payload union.
	/// </summary>
	[Serializable] [StructLayout(LayoutKind.Sequential,Pack=1)]
	internal struct MHAL_DHSP_SER {
		public eMHAL_MSG_TYPE MHAL_msgType;
		public System.UInt32 MHAL_signature;
		public MHAL_DHSP_MSG msg;
	}

	/// <summary>
	/// Firmware-update frame; unlike MHAL_DHSP_SER it pins the payload to MHAL_FWUPDATE instead of
	/// the union.
	/// </summary>
	[Serializable] [StructLayout(LayoutKind.Sequential,Pack=1)]
	internal struct MHAL_DHSP_SER_FIRMWARE {
		public eMHAL_MSG_TYPE MHAL_msgType;
		public System.UInt32 MHAL_signature;
		public MHAL_DHSP_FIRMWARE msg;
	}

	[Serializable] [StructLayout(LayoutKind.Sequential,Pack=1)]
	internal struct MHAL_DHSP_SER_FIRMWARE_STATUS {
		public eMHAL_MSG_TYPE MHAL_msgType;
		public System.UInt32 MHAL_signature;
		public MHAL_DHSP_BULK_FIRMWARE_STATUS msg;
	}

	[Serializable] [StructLayout(LayoutKind.Sequential,Pack=1)]
	internal struct MHAL_DHSP_SER_FIRMWARE_XSTATUS {
		public eMHAL_MSG_TYPE MHAL_msgType;
		public System.UInt32 MHAL_signature;
		public MHAL_DHSP_BULK_FIRMWARE_XSTATUS msg;
	}

	[Serializable] [StructLayout(LayoutKind.Sequential,Pack=1)]
	internal struct MHAL_DHSP_SER_HUBSTATS_STATUS {
		public eMHAL_MSG_TYPE MHAL_msgType;
		public System.UInt32 MHAL_signature;
		public MHAL_DHSP_BULK_HUBSTATS_STATUS msg;
	}

	[Serializable] [StructLayout(LayoutKind.Sequential,Pack=1)]
	internal struct MHAL_DHSP_SER_METADATA_ATTRIBUTS {
		public eMHAL_MSG_TYPE MHAL_msgType;
		public System.UInt32 MHAL_signature;
		public MHAL_DHSP_BULK_METADATA_ATTRIBUTS msg;
	}

	/// <summary>
	/// Unlike MHAL_DEVICE_STATUS, the table comes first: 32 × 12 = 384 bytes, then hubDate at
	/// offset 384 and the count and version bytes, 392 bytes in all.
	/// </summary>
	[Serializable] [StructLayout(LayoutKind.Sequential,Pack=1)]
	internal struct MHAL_FIRMWARE_STATUS {
		[MarshalAs(UnmanagedType.ByValArray, ArraySubType=UnmanagedType.Struct, SizeConst=32)]
		public MHAL_LOCK_VERSION[] data;
		public System.UInt32 hubDate;
		public System.UInt16 numDevices;
		public System.Byte majorVer;
		public System.Byte minorVer;
	}

	/// <summary>
	/// Four-byte overlay giving several views of one version value: byte 0 is YY, X or the major
	/// version depending on the view, and beginUpdate reads all four bytes at once. On a
	/// little-endian host, bytes 3,1,0,0 read as hubVersionMajor 3, hubVersionMinor 1 and
	/// beginUpdate 0x103 = 259.
	/// </summary>
	[Serializable] [StructLayout(LayoutKind.Explicit,Pack=1)]
	internal struct MHAL_FIRMWARE_VERSION_UNION {
		[FieldOffset(0)]
		public System.Byte lockFWVerYY;
		[FieldOffset(1)]
		public System.Byte lockFWVerMM;
		[FieldOffset(2)]
		public System.Byte lockFWVerDD;
		[FieldOffset(3)]
		public System.Byte lockFWVerREV;
		[FieldOffset(0)]
		public System.Byte RFFWVerX;
		[FieldOffset(1)]
		public System.Byte RFFWVerY;
		[FieldOffset(0)]
		public System.Byte zbFWVerX;
		[FieldOffset(1)]
		public System.Byte zbFWVerY;
		[FieldOffset(2)]
		public System.Byte zbFWVerZ;
		[FieldOffset(0)]
		public System.Byte hubVersionMajor;
		[FieldOffset(1)]
		public System.Byte hubVersionMinor;
		[FieldOffset(0)]
		public System.UInt32 beginUpdate;
	}

	/// <summary>
	/// Ten MHAL_LOCK_XVERSION entries followed by 14 bytes: hubDate, the count and the version byte
	/// pairs.
	/// </summary>
	[Serializable] [StructLayout(LayoutKind.Sequential,Pack=1)]
	internal struct MHAL_FIRMWARE_XSTATUS {
		[MarshalAs(UnmanagedType.ByValArray, ArraySubType=UnmanagedType.Struct, SizeConst=10)]
		public MHAL_LOCK_XVERSION[] data;
		public System.UInt32 hubDate;
		public System.UInt16 numDevices;
		public System.Byte majorVer;
		public System.Byte minorVer;
		public System.Byte AVRV1;
		public System.Byte AVRV2;
		public System.Byte BootV1;
		public System.Byte BootV2;
		public System.Byte EmberV1;
		public System.Byte EmberV2;
	}

	/// <summary>
	/// 24 bytes: FWType at 0, three 4-byte version overlays at 1, 5 and 9, crc32 at 13, totalLen at
	/// 17, lockFwPackage at 21 and two unused bytes at 22 and 23.
	/// </summary>
	[Serializable] [StructLayout(LayoutKind.Sequential,Pack=1)]
	internal struct MHAL_FWUPDATE {
		public System.Byte FWType;
		public MHAL_FIRMWARE_VERSION_UNION version;
		public MHAL_FIRMWARE_VERSION_UNION compatibilityMin;
		public MHAL_FIRMWARE_VERSION_UNION compatibilityMax;
		public System.UInt32 crc32;
		public System.UInt32 totalLen;
		public System.Byte lockFwPackage;
		private System.Byte UnUsed2;
		private System.Byte UnUsed3;
	}

	/// <summary>
	/// A single private byte gives this request a nonzero size although it sets no value.
	/// </summary>
	[Serializable] [StructLayout(LayoutKind.Sequential,Pack=1)]
	internal struct MHAL_GET_HUB_INFO {
		private System.Byte UnUsed1;
	}

	/// <summary>
	/// 28 bytes at the start of every body: five 32-bit fields (bytes 0 to 19), hubID and deviceID
	/// at 20 and 22, then four single bytes at 24 to 27.
	/// </summary>
	[Serializable] [StructLayout(LayoutKind.Sequential,Pack=1)]
	internal struct MHAL_HEADER {
		[MarshalAs(UnmanagedType.U4)]
		public System.UInt32 MHAL_hubClass;
		[MarshalAs(UnmanagedType.U4)]
		public System.UInt32 msgTimestamp;
		[MarshalAs(UnmanagedType.U4)]
		public System.UInt32 expiryTime;
		[MarshalAs(UnmanagedType.U4)]
		public System.UInt32 transactionID;
		[MarshalAs(UnmanagedType.I4)]
		public System.UInt32 ExternalDeviceID;
		[MarshalAs(UnmanagedType.U2)]
		public System.UInt16 hubID;
		[MarshalAs(UnmanagedType.U2)]
		public System.UInt16 deviceID;
		[MarshalAs(UnmanagedType.U1)]
		public System.Byte deviceType;
		[MarshalAs(UnmanagedType.U1)]
		public System.Byte msgTag;
		[MarshalAs(UnmanagedType.U1)]
		public System.Byte priority;
		[MarshalAs(UnmanagedType.U1)]
		public System.Byte unused1;
	}

	/// <summary>
	/// 32 × 12 = 384 bytes of lock statistics, then numDevices at 384 and uptimeSeconds at 386, 390
	/// bytes in all.
	/// </summary>
	[Serializable] [StructLayout(LayoutKind.Sequential,Pack=1)]
	internal struct MHAL_HUBSTATS_STATUS {
		[MarshalAs(UnmanagedType.ByValArray, ArraySubType=UnmanagedType.Struct, SizeConst=32)]
		public MHAL_LOCK_STATS[] data;
		public System.UInt16 numDevices;
		public System.UInt32 uptimeSeconds;
	}

	/// <summary>
	/// 114 bytes: eight 32-bit values take bytes 0 to 31, panID, txPower and radioChannel take 32
	/// to 35, the 60-byte buffer runs from 36 to 95, and the remaining fields end at byte 113.
	/// </summary>
	[Serializable] [StructLayout(LayoutKind.Sequential,Pack=1)]
	internal struct MHAL_HUB_COMMISSION {
		public System.UInt32 hostIP;
		public System.UInt32 hostPort;
		public System.UInt32 hubIP;
		public System.UInt32 hubPort;
		public System.UInt32 GatewayIP;
		public System.UInt32 netMask;
		public System.UInt32 dnsIP;
		public System.UInt32 ZigBee_Ch_Mask;
		public System.UInt16 panID;
		public System.SByte txPower;
		public System.Byte radioChannel;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=60)]
		public System.Byte[] extPANID_MessengerServerName_SecurityKey;
		public System.UInt16 hubID;
		public System.UInt16 propertyNumber;
		public System.UInt32 eventMask;
		public System.Byte deviceStatusUpdate;
		public System.Byte MHAL_flags;
		public System.UInt32 externalDeviceID;
		public System.UInt32 registeredHubIP;
	}

	/// <summary>
	/// 28 bytes with 32-bit fields at unaligned offsets 6, 10, 14, 18 and 22; pad1 and pad2 bring
	/// the size from 26 to 28.
	/// </summary>
	[Serializable] [StructLayout(LayoutKind.Explicit,Pack=1)]
	internal struct MHAL_HUB_COMMISSIONING_REQUEST {
		[FieldOffset(0)]
		public System.Byte hubMAC1;
		[FieldOffset(1)]
		public System.Byte hubMAC2;
		[FieldOffset(2)]
		public System.Byte hubMAC3;
		[FieldOffset(3)]
		public System.Byte hubMAC4;
		[FieldOffset(4)]
		public System.Byte hubMAC5;
		[FieldOffset(5)]
		public System.Byte hubMAC6;
		[FieldOffset(6)]
		public System.UInt32 hubIP;
		[FieldOffset(10)]
		public System.UInt32 hubPort;
		[FieldOffset(14)]
		public System.UInt32 DeviceID;
		[FieldOffset(18)]
		public System.UInt32 ExternalID;
		[FieldOffset(22)]
		public System.UInt32 targetHubIP;
		[FieldOffset(26)]
		private System.Byte pad1;
		[FieldOffset(27)]
		private System.Byte pad2;
	}

	/// <summary>
	/// 22 bytes: externalID, six MAC bytes at 4 to 9, hubIP at 10, hubPort at 14, hubPropertyID at
	/// 18, then MHAL_flags and a pad byte.
	/// </summary>
	[Serializable] [StructLayout(LayoutKind.Explicit,Pack=1)]
	internal struct MHAL_HUB_START {
		[FieldOffset(0)]
		public System.UInt32 externalID;
		[FieldOffset(4)]
		public System.Byte hubMAC1;
		[FieldOffset(5)]
		public System.Byte hubMAC2;
		[FieldOffset(6)]
		public System.Byte hubMAC3;
		[FieldOffset(7)]
		public System.Byte hubMAC4;
		[FieldOffset(8)]
		public System.Byte hubMAC5;
		[FieldOffset(9)]
		public System.Byte hubMAC6;
		[FieldOffset(10)]
		public System.UInt32 hubIP;
		[FieldOffset(14)]
		public System.UInt32 hubPort;
		[FieldOffset(18)]
		public System.UInt16 hubPropertyID;
		[FieldOffset(20)]
		public System.Byte MHAL_flags;
		[FieldOffset(21)]
		public System.Byte pad;
	}

	/// <summary>
	/// 16 bytes: dumpLen, pointer, three 16-bit values at 6, 8 and 10, dumpType at 12 and three pad
	/// bytes.
	/// </summary>
	[Serializable] [StructLayout(LayoutKind.Explicit,Pack=1)]
	public struct MHAL_INTERROGATION {
		[FieldOffset(0)]
		public System.UInt32 dumpLen;
		[FieldOffset(4)]
		public System.UInt16 pointer;
		[FieldOffset(6)]
		public System.UInt16 XPKcomb1;
		[FieldOffset(8)]
		public System.UInt16 XPKcomb2;
		[FieldOffset(10)]
		public System.UInt16 XPKcomb3;
		[FieldOffset(12)]
		public System.Byte dumpType;
		[FieldOffset(13)]
		public System.Byte pad1;
		[FieldOffset(14)]
		public System.Byte pad2;
		[FieldOffset(15)]
		public System.Byte pad3;
	}

	/// <summary>
	/// 28 bytes: 24 key bytes at offsets 0 to 23 and keyLen at 24. The key is single byte fields
	/// because an array field would be a reference and could not overlap the other members of
	/// MHAL_DHSP_MSG_UNION.
	/// </summary>
	[Serializable] [StructLayout(LayoutKind.Explicit,Pack=1)]
	internal struct MHAL_KEYDATA {
		[FieldOffset(0)]
		public System.Byte keyData1;
		[FieldOffset(1)]
		public System.Byte keyData2;
		[FieldOffset(2)]
		public System.Byte keyData3;
		[FieldOffset(3)]
		public System.Byte keyData4;
		[FieldOffset(4)]
		public System.Byte keyData5;
		[FieldOffset(5)]
		public System.Byte keyData6;
		[FieldOffset(6)]
		public System.Byte keyData7;
		[FieldOffset(7)]
		public System.Byte keyData8;
		[FieldOffset(8)]
		public System.Byte keyData9;
		[FieldOffset(9)]
		public System.Byte keyData10;
		[FieldOffset(10)]
		public System.Byte keyData11;
		[FieldOffset(11)]
		public System.Byte keyData12;
		[FieldOffset(12)]
		public System.Byte keyData13;
		[FieldOffset(13)]
		public System.Byte keyData14;
		[FieldOffset(14)]
		public System.Byte keyData15;
		[FieldOffset(15)]
		public System.Byte keyData16;
		[FieldOffset(16)]
		public System.Byte keyData17;
		[FieldOffset(17)]
		public System.Byte keyData18;
		[FieldOffset(18)]
		public System.Byte keyData19;
		[FieldOffset(19)]
		public System.Byte keyData20;
		[FieldOffset(20)]
		public System.Byte keyData21;
		[FieldOffset(21)]
		public System.Byte keyData22;
		[FieldOffset(22)]
		public System.Byte keyData23;
		[FieldOffset(23)]
		public System.Byte keyData24;
		[FieldOffset(24)]
		public System.UInt32 keyLen;
	}

	/// <summary>
	/// 24 bytes: three 32-bit fields at 0 to 11, three 16-bit fields at 12 to 17, and six single
	/// bytes at 18 to 23, the last of them private padding.
	/// </summary>
	[Serializable] [StructLayout(LayoutKind.Explicit,Pack=1)]
	internal struct MHAL_KEYUSED {
		[FieldOffset(0)]
		public System.UInt32 MHAL_lockEvent1;
		[FieldOffset(4)]
		public System.UInt32 newkeyTime;
		[FieldOffset(8)]
		public System.UInt32 usedTime;
		[FieldOffset(12)]
		public System.UInt16 propertyID;
		[FieldOffset(14)]
		public System.UInt16 keyIndex;
		[FieldOffset(16)]
		public System.UInt16 keySeq;
		[FieldOffset(18)]
		public System.Byte keyLevel;
		[FieldOffset(19)]
		public System.Byte keyID;
		[FieldOffset(20)]
		public System.Byte keyType;
		[FieldOffset(21)]
		public System.Byte keyErr;
		[FieldOffset(22)]
		public System.Byte MsgSeq;
		[FieldOffset(23)]
		private System.Byte pad2;
	}

	/// <summary>
	/// 12 bytes per entry, so the 32-entry table in MHAL_HUBSTATS_STATUS takes 384 bytes; the two
	/// signed bytes hold values from -128 to 127.
	/// </summary>
	[Serializable] [StructLayout(LayoutKind.Sequential,Pack=1)]
	internal struct MHAL_LOCK_STATS {
		public System.UInt32 RegDateTime;
		public System.UInt16 deviceID;
		public System.UInt16 OfflineCT;
		public System.UInt16 PollMissCT;
		public System.SByte RSSIHubValue;
		public System.SByte LockValue;
	}

	/// <summary>
	/// 12 bytes per entry: deviceID, deviceType and nine single-byte version parts laid out flat
	/// rather than through MHAL_FIRMWARE_VERSION_UNION.
	/// </summary>
	[Serializable] [StructLayout(LayoutKind.Sequential,Pack=1)]
	internal struct MHAL_LOCK_VERSION {
		public System.UInt16 deviceID;
		public System.Byte deviceType;
		public System.Byte lockFWVerYY;
		public System.Byte lockFWVerMM;
		public System.Byte lockFWVerDD;
		public System.Byte lockFWVerREV;
		public System.Byte lockRFFWVerX;
		public System.Byte lockRFFWVerY;
		public System.Byte zbFWVerX;
		public System.Byte zbFWVerY;
		public System.Byte zbFWVerZ;
	}
}
