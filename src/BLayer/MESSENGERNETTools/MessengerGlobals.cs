/*
 * Shared enums for device, hub, lock system and staff-key operations. Also fixed-layout structs
 * that the interop marshaler maps onto byte buffers: lock audit records, lock status, date and
 * time event settings, and audit dumps. Pack = 1 or an explicit FieldOffset fixes each byte
 * position, so field order and offsets must change only together with the byte format they mirror.
 */
using System;
using System.Runtime.InteropServices;

using System.Web.Services.Protocols;
using System.Web.Services;
using System.Xml.Serialization;
using System.Xml.Schema;

using EVVETIA.GEN.Tools;

using EVVETIA.Wireless.BLayer.WirelessTools;

namespace EVVETIA.MESSENGERNET.BLayer.MESSENGERNETTools
{
	#region ENUMS
	/// <summary>
	/// Norravio variants are numbered 10 above the matching base type: MT 1 and 11, RT 2 and 12,
	/// MT4 3 and 13, Confidant 4 and 14.
	/// </summary>
	public enum DeviceTypes : int
	{
		[StringValue("None")]
		None = 0,
		[StringValue("MT lock")]
		MT = 1,
		[StringValue("RT lock")]
		RT = 2,
		[StringValue("MT4 lock")]
		MT4 = 3,
		[StringValue("Confidant lock")]
		Confidant = 4,
		[StringValue("Norravio MT lock")]
		NORRAVIO_MT = 11,
		[StringValue("Norravio RT lock")]
		NORRAVIO_RT = 12,
		[StringValue("Norravio MT4 lock")]
		NORRAVIO_MT4 = 13,
		[StringValue("Norravio Confidant lock")]
		NORRAVIO_Confidant = 14,
	}

	/// <summary>
	/// None is -1, so a zero or default value means Default rather than no mode.
	/// </summary>
	public enum EBLENorravioMode : int
	{
		None = -1,
		Default = 0,
		MultiHousing = 1,
	}

	[Serializable]
	public enum ESSMessageStatus : int
	{
		[StringValue("Pending")]
		Pending = 0,
		[StringValue("Postponed")]
		Postponed = 1,
		[StringValue("Read")]
		Read = 2,
	}

	[Serializable]
	public enum ESSStaffKeyDatabaseOp : int
	{
		None = 0,
		SetFull = 1,
		AddStaff = 2,
		DeleteStaff = 3,
		UpdateStaff = 4,
		GetFull = 5,
	}

	[Serializable]
	public enum ESSStaffKeyRecordOp : int
	{
		None = 0,
		EncodeNext17Bytes = 1,
		DisplayMessage = 2,
		EncodeCheckOut = 3,
		UpdateElevatorPattern = 4,
	}

	/// <summary>
	/// NORRAVIO is 0, so an unset or default HubTypes value reads as a Norravio hub.
	/// </summary>
	public enum HubTypes : int
	{
		[StringValue("Norravio")]
		NORRAVIO = 0,
		[StringValue("Symelor Zigbee")]
		SYMELOR_Zigbee = 1,
		[StringValue("External")]
		External = 2,
		[StringValue("MFC")]
		MFC = 3,
	}

	[Serializable]
	public enum SYMELORLockSystem : int
	{
		None = 0,
		Norravio = 1,
		Atlas = 2,
		EPlex = 3,
	}

	[Serializable]
	public enum SYMELORSystemType : int
	{
		None = 0,
		OnLine = 1,
		Standalone = 2,
	}
	#endregion

	#region STRUCTS
	// Compatibility MIFARE Legacy:
	[StructLayout(LayoutKind.Sequential, Pack = 1)]	// This should match the SERIALIZED header for the XFlex Format:     
	public struct LockAuditDescriptor
	{
		/// <summary>
		/// Packed with no padding: 4 + 4 + 4 + 1 + 1 + 7 gives a marshaled size of 21 bytes.
		/// Timestamp is a uint marshaled as I4, which moves the same four bytes.
		/// </summary>
		public const int AUDIT_CREDENTIALID_SIZE = 7;
		[MarshalAs(UnmanagedType.I4)]
		public uint	Timestamp;			//4
		[MarshalAs(UnmanagedType.I4)]
		public int		SeqNb;				//4
		[MarshalAs(UnmanagedType.I4)]
		public int		TransactionId;		//4
		[MarshalAs(UnmanagedType.I1)]
		public byte	EventCode;			//1
		[MarshalAs(UnmanagedType.I1)]
		public byte	ReasonCode;			//1
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = AUDIT_CREDENTIALID_SIZE)]
		public byte[]	CredentialId;		//7
	};
	

	/// <summary>
	/// Same fields, order and 21-byte packed layout as LockAuditDescriptor, written one field per
	/// line.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct LockAuditDescriptorB
	{
		public const int AUDIT_CREDENTIALID_SIZE = 7;
		[MarshalAs(UnmanagedType.I4)] public 	uint	Timestamp;
		[MarshalAs(UnmanagedType.I4)] public 	int		SeqNb;
		[MarshalAs(UnmanagedType.I4)] public 	int		TransactionId;
		[MarshalAs(UnmanagedType.I1)] public 	byte	EventCode;
		[MarshalAs(UnmanagedType.I1)] public 	byte	ReasonCode;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = AUDIT_CREDENTIALID_SIZE)] public byte[]	CredentialId;
	};

	/// <summary>
	/// Explicit variant of the audit record: bytes 14 and 15 are left empty and CredentialId starts
	/// at 16. Its marshaled size is therefore 23 bytes rather than 21, and it cannot read a buffer
	/// laid out as LockAuditDescriptor, or the reverse.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Pack = 1)]
	public struct LockAuditDescriptoreXP
	{
		public const int AUDIT_CREDENTIALID_SIZE = 7;
		[FieldOffset(0)] public uint	Timestamp;			//4
		[FieldOffset(4)] public int		SeqNb;				//4
		[FieldOffset(8)] public int		TransactionId;		//4
		[FieldOffset(12)] public byte	EventCode;			//1
		[FieldOffset(13)] public byte	ReasonCode;			//1
		[FieldOffset(16)]
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = AUDIT_CREDENTIALID_SIZE, ArraySubType = UnmanagedType.U1)]
		public  byte[]	CredentialId;		//7
	};

	/// <summary>
	/// These fields overlap: LockID and PolicyTimestamp share bytes 0-3, and ConfigTimestamp and
	/// PublicKeyTimestamp share bytes 4-7. Writing one changes the other. buf sits at 16 so that
	/// its array reference is pointer-aligned in a 64-bit process.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Pack = 1)]
	public struct LockStatusDescriptor
	{
		[FieldOffset(0)] public int			LockID;					// x
		[FieldOffset(0)] public uint		PolicyTimestamp;		// sh
		[FieldOffset(4)] public uint		ConfigTimestamp;		// xff
		[FieldOffset(4)] public uint		PublicKeyTimestamp;
		/// <summary>
		/// Bytes 12 to 15 belong to no field, so buf begins at 16 and the marshaled size is 23.
		/// </summary>
		[FieldOffset(8)] public uint		HRLTimestamp;
		[FieldOffset(16)][MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)] public byte[] buf;
	};
	[Serializable]
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct METADATA_ATTRIBUTS
	{
		/// <summary>
		/// No MarshalAs size is given, so the array has no fixed length in this struct.
		/// </summary>
		public byte[] data;
	}
	/// <summary>
	/// Fields sit at fixed offsets with no alignment padding, so GuestLevelsMask spans bytes 13-16
	/// and the struct ends after UTC_offset at 20 bytes. The bracketed numbers in the field
	/// comments are each FieldOffset plus 16.
	/// </summary>
	[Serializable]
	[StructLayout(LayoutKind.Explicit, Pack = 1)]
	internal struct MHAL_DATE_TIME_EVENT
	{
		[FieldOffset(0)]
		public uint						currentTime;				//4 [19-16]
		[FieldOffset(4)]
		public uint						eDateTimeEventFilter;		//4 [23-20]
		[FieldOffset(8)]
		public byte						set;						//1	[24]
		[FieldOffset(9)]
		public byte						GuestDoorAjarShortPeriod;	//1	[25]
		[FieldOffset(10)]
		public byte						GuestDoorAjarLongPeriod;	//1	[26]
		[FieldOffset(11)]
		public byte						StaffDoorAjarShortPeriod;	//1	[27]
		[FieldOffset(12)]
		public byte						StaffDoorAjarLongPeriod;	//1	[28]
		[FieldOffset(13)]
		public uint						GuestLevelsMask;			//4	[32-29]
		[FieldOffset(17)]
		public byte						WakeUpInterval;	//1	[33]
		[FieldOffset(18)]
		public ushort					UTC_offset;		//2	[35-34]
	}
	[Serializable]
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct MHAL_AUDITREC
	{
		/// <summary>
		/// Each record is 1 + 1 + 2 + 22 = 26 bytes when marshaled, with rec held inline.
		/// </summary>
		public byte dumpType;
		public byte len;
		public ushort pointer;
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 22, ArraySubType = UnmanagedType.U1)]
		public byte[] rec;
	};
	[Serializable]
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	internal struct MHAL_AUDITDATA
	{
		/// <summary>
		/// Holds 18 records inline, 18 × 26 = 468 bytes, followed by recCount and flags for 476
		/// bytes in all.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst = 18, ArraySubType = UnmanagedType.Struct)]
		public MHAL_AUDITREC[] records;
		[MarshalAs(UnmanagedType.U4)]
		public uint recCount;
		public uint flags;
	};
	#endregion

	#region Classes.
	/*
	*************************************************************************************************

      Classes 

	*************************************************************************************************/

	#endregion
}
