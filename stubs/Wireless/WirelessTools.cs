// Stand-in for the maker's EVVETIA.Wireless library, which is not available: not the maker's code.
// It holds only the members that MESSENGERNETTools calls, written from those callers. The
// extended-message layout here is this stand-in's own (little-endian), not the maker's.
using System;
using System.IO;

namespace EVVETIA.Wireless.BLayer.WirelessTools
{
	/// <summary>
	/// Message classes of the extended message; MESSENGERNETTools casts the values it accepts.
	/// </summary>
	[Serializable]
	public enum eLegacyMessageClass
	{
	}

	[Serializable]
	public enum eWirelessTechnology
	{
		MESSENGERNET = 0,
	}

	[Serializable]
	public enum eDeviceTypes : byte
	{
		DEV_TYPE_DOORHANDLE = 1,
		DEV_TYPE_GATEWAY = 2,
	}

	[Serializable]
	public class DHSP
	{
		public uint TransactionID;
	}

	[Serializable]
	public class XDHSP : DHSP
	{
		/// <summary>
		/// The header holds the class and every field below; the extended part after it is zero.
		/// </summary>
		public const int M_XDHSP_HEADER_SIZE = 32;
		public const int M_XDHSP_HEADER_SIZE_EXTENDED = 16;

		public ushort GatewayID;
		public ushort DeviceID;
		public byte[] GatewayUniqueID;
		public DateTime MessageTime;
		public byte MessageTTL;
		public byte Priority;
		public eDeviceTypes DeviceType;
	}

	[Serializable]
	public abstract class M_DHSP
	{
		/// <summary>
		/// Reads the message from the start of buffer; false when it cannot be read.
		/// </summary>
		public abstract bool DeSerialize(byte[] buffer, bool bOption, eWirelessTechnology technology);
	}

	/// <summary>
	/// Header layout: class (4 bytes), TransactionID (4), GatewayID (2), DeviceID (2),
	/// GatewayUniqueID (6), MessageTime ticks (8), MessageTTL, Priority, DeviceType (1 each), then
	/// zero up to M_XDHSP_HEADER_SIZE. The bool options are taken for the callers' sake; this
	/// stand-in has a single layout.
	/// </summary>
	[Serializable]
	public class M_XDHSP : M_DHSP
	{
		private eLegacyMessageClass m_MessageClass;
		private XDHSP m_Message = new XDHSP();

		public M_XDHSP()
		{
		}

		public M_XDHSP(eLegacyMessageClass messageClass)
		{
			m_MessageClass = messageClass;
		}

		public XDHSP GetMessage()
		{
			return (m_Message);
		}

		public eLegacyMessageClass GetMessageClass()
		{
			return (m_MessageClass);
		}

		public byte[] Serialize(bool bOption)
		{
			byte[] buffer = new byte[XDHSP.M_XDHSP_HEADER_SIZE + XDHSP.M_XDHSP_HEADER_SIZE_EXTENDED];
			using (BinaryWriter writer = new BinaryWriter(new MemoryStream(buffer)))
			{
				writer.Write((int)m_MessageClass);
				writer.Write(m_Message.TransactionID);
				writer.Write(m_Message.GatewayID);
				writer.Write(m_Message.DeviceID);
				byte[] uniqueID = new byte[6];
				if (m_Message.GatewayUniqueID != null)
					Array.Copy(m_Message.GatewayUniqueID, uniqueID, Math.Min(6, m_Message.GatewayUniqueID.Length));
				writer.Write(uniqueID);
				writer.Write(m_Message.MessageTime.Ticks);
				writer.Write(m_Message.MessageTTL);
				writer.Write(m_Message.Priority);
				writer.Write((byte)m_Message.DeviceType);
			}
			return (buffer);
		}

		public override bool DeSerialize(byte[] buffer, bool bOption, eWirelessTechnology technology)
		{
			if (buffer == null || buffer.Length < XDHSP.M_XDHSP_HEADER_SIZE)
				return (false);
			using (BinaryReader reader = new BinaryReader(new MemoryStream(buffer)))
			{
				m_MessageClass = (eLegacyMessageClass)reader.ReadInt32();
				m_Message = new XDHSP();
				m_Message.TransactionID = reader.ReadUInt32();
				m_Message.GatewayID = reader.ReadUInt16();
				m_Message.DeviceID = reader.ReadUInt16();
				m_Message.GatewayUniqueID = reader.ReadBytes(6);
				m_Message.MessageTime = new DateTime(reader.ReadInt64());
				m_Message.MessageTTL = reader.ReadByte();
				m_Message.Priority = reader.ReadByte();
				m_Message.DeviceType = (eDeviceTypes)reader.ReadByte();
			}
			return (true);
		}
	}

	/// <summary>
	/// Bytes and their display text: two hex digits a byte, separated by spaces.
	/// </summary>
	[Serializable]
	public class Hex
	{
		private byte[] m_Bytes;

		public Hex()
		{
			m_Bytes = new byte[0];
		}

		/// <summary>
		/// The low byteCount bytes of value, high byte first.
		/// </summary>
		public Hex(int value, int byteCount)
		{
			m_Bytes = new byte[byteCount];
			for (int i = byteCount - 1; i >= 0; i--)
			{
				m_Bytes[i] = (byte)value;
				value >>= 8;
			}
		}

		/// <summary>
		/// Parses the text written by ConvertByteArrayToHexDisplayString.
		/// </summary>
		public Hex(string displayText)
		{
			string[] parts = displayText.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			m_Bytes = new byte[parts.Length];
			for (int i = 0; i < parts.Length; i++)
				m_Bytes[i] = Convert.ToByte(parts[i], 16);
		}

		public byte[] ToBytes()
		{
			return (m_Bytes);
		}

		public void ConvertByteArrayToHexDisplayString(byte[] bytes, ref string displayText)
		{
			displayText = BitConverter.ToString(bytes).Replace('-', ' ');
		}
	}
}
