/*
 * Decodes a 17-byte encrypted key-card buffer into key level, type, ID, index, sequence, property
 * ID and issue time, and turns a decoded card into a key reference and a key-used message on this
 * instance. GetSetKEYRef and GetKEYRefQualifier both call the static
 * GetDetailKeyInfofromKeyBuffer. It decrypts the buffer with DecryptCard and then reads bit fields
 * with the Extract helpers. The constructor caches the marshaled sizes of the message structs and
 * sets the offset that ExtractEpochTime reads. Init resets the extended header and key names, and
 * Clone makes a deep copy by binary serialization.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;


using EVVETIA.GEN.Tools;

using EVVETIA.Security.BLayer.SecurityTools;

using EVVETIA.Wireless.BLayer.WirelessTools;
namespace EVVETIA.MESSENGERNET.BLayer.MESSENGERNETTools
{
	public partial class CM_DHSP : CBaseWorkingClass,ICloneable
	{
		/*************************************************************************************************

		Members location:

		*************************************************************************************************/

		#region Members
		/*************************************************************************************************

        Members region

        *************************************************************************************************/
		#region Members


		// Trace and dbg values
		private System.DateTime m_serverTime = System.DateTime.MinValue;

		private MHAL_DHSP DHSPMsg = new MHAL_DHSP();
		private MHAL_DHSP_EXT_HEADER DHSPMsgExtendedHdr = new MHAL_DHSP_EXT_HEADER();

		string sKeyName = string.Empty;
		string sOwnerName = string.Empty;

		private M_XDHSP M_XDHSP_Obj = null;

		#endregion

		#endregion


		/*************************************************************************************************

		        Functions members location dynamic:

		*************************************************************************************************/

		#region GetDetailFromKeyMsg
		/*************************************************************************************************

		Functions members region

		*************************************************************************************************/
		#region GetDetailFromKeyMsg
		public bool GetSetKEYRef(byte[] byteArray, ref string sRefKEY)
		{
			byte bKeyLevel = 0;
			byte bKeyType = 0;
			byte bKeyID = 0;
			UInt16 usKeyIndex = 0;
			UInt16 usKeySequence = 0;
			UInt16 usPropertyID = 0;
			DateTime dtNewKeyTime = new DateTime();
			bool bRet;
			try
			{
				bRet = GetDetailKeyInfofromKeyBuffer(byteArray, ref bKeyLevel, ref bKeyID, ref bKeyType, ref usKeyIndex, ref usKeySequence, ref dtNewKeyTime, ref usPropertyID);
				if (!bRet)
					return false;
				sRefKEY = MakeKeyREF(bKeyLevel, bKeyID, bKeyType, usKeyIndex, usKeySequence, dtNewKeyTime, usPropertyID);

				// The message type on this instance is changed before the message is built. If
				// CreateKeyUsedMessage throws, both the type and sRefKEY stay changed even though
				// false is returned.
				this.eMessageType = eMHAL_MSG_TYPE.MHAL_MSG_CLASS_KEY_USED;
				CreateKeyUsedMessage(bKeyID, usKeyIndex, bKeyLevel, usKeySequence, bKeyType, 8, ConvertDateTimeToMessenger(dtNewKeyTime), ConvertDateTimeToMessenger(DateTime.Now), usPropertyID);
				return true;
			}
			catch
			{
			}
			return false;
		}

		/// <summary>
		/// Returns only the level, index and property. When the buffer cannot be read these three
		/// are reset to 0 and false is returned.
		/// </summary>
		public bool GetKEYRefQualifier(byte[] byteArray, ref byte bKeyLevel, ref UInt16 usKeyIndex, ref UInt16 usPropertyID)
		{
			byte bKeyType = 0;
			byte bKeyID = 0;
			UInt16 usKeySequence = 0;
			DateTime dtNewKeyTime = new DateTime();
			bool bRet;
			try
			{
				// Type, ID, sequence and time go into locals and are dropped. The decoder may
				// already have written some of the three ref outputs before it failed, which is
				// why they are reset below.
				bRet = GetDetailKeyInfofromKeyBuffer(byteArray, ref bKeyLevel, ref bKeyID, ref bKeyType, ref usKeyIndex, ref usKeySequence, ref dtNewKeyTime, ref usPropertyID);
				if (bRet)
					return true;
			}
			catch
			{
			}
			usPropertyID = 0;
			bKeyLevel = 0;
			usKeyIndex = 0;
			return false;
		}

		/// <summary>
		/// Returns false when the buffer is null or not exactly 17 bytes, or when decryption or any
		/// later step throws. On failure, some ref outputs may already hold new values while the
		/// rest keep their old ones.
		/// </summary>
		public static bool GetDetailKeyInfofromKeyBuffer(byte[] byteArray, ref byte bKeyLevel, ref byte bKeyID, ref byte bKeyType, ref UInt16 usKeyIndex, ref UInt16 usKeySequence, ref DateTime dtNewKeyTime, ref UInt16 usPropertyID)
		{
			byte bAux = 0;
			byte bAux2 = 0;
			try
			{
				if (byteArray == null || byteArray.Length != 17)
					return false;

				NorravioCryptoServices norravioCrypto = new NorravioCryptoServices();

				string sAux = string.Empty;
				foreach (byte b in byteArray)
				{
					sAux += Convert.ToChar(b);
				}

				// The reads below use decrypted bytes 0 to 14, so a shorter result throws and the
				// method returns false.
				byte[] byteAux = norravioCrypto.DecryptCard(sAux);

				//get key level
				bKeyLevel = 0;

				// Level is five bits: the high nibble of byte 0 gives bits 0-3, and bit 7 of byte
				// 14, shifted right by 3, gives bit 4. With byte 0 = 0x35 and byte 14 = 0x80 the
				// level is 0x10 | 0x03 = 19, and the type read from the same byte 0 is 0x35 & 0x07
				// = 5.
				bAux = byteAux[0];
				bAux >>= 4;

				// Byte 14 is shared by three fields. Bit 7 feeds the level, bits 4-6 become the
				// upper year bits inside ExtractDateTime, and bits 0-3 become the high part of the
				// property ID, because ExtractUShort keeps only that nibble.
				bAux2 = byteAux[14];
				bAux2 &= 0x80;
				bAux2 >>= 3;
				bKeyLevel = bAux2;

				bKeyLevel |= bAux;
				
				//get key type
				bAux = byteAux[0];
				bAux &= 0x07; 
				bKeyType = bAux;

				//get key ID
				bKeyID = byteAux[1];

				//get key index
				usKeyIndex = ExtractKeyIndex(byteAux, 2);

				//get key sequence
				usKeySequence = ExtractUShort(byteAux, 5);

				//get property ID
				usPropertyID = ExtractUShort(byteAux, 14);

				//get date&time
				dtNewKeyTime = ExtractDateTime(byteAux, 11);

				return true;
			}
			catch
			{
			}
			return false;
		}

		/// <summary>
		/// Returns a 13-bit value: the low 5 bits of the first byte form the high part and the next
		/// byte forms the low part. Bytes 0x25, 0x10 give (0x05 &lt;&lt; 8) + 0x10 = 1296. startIdx
		/// + 1 must be inside the array, otherwise it throws.
		/// </summary>
		public static UInt16	ExtractKeyIndex(byte[] DataDecrypted, int startIdx = 0)
		{
			UInt16 usKeyIndex = 0;
			byte bAux = 0;
			byte bAux2 = 0;

			UInt16 usRet = 0;
			UInt16 usRet2 = 0;
			bAux = DataDecrypted[startIdx];
			bAux2 = DataDecrypted[startIdx + 1];

			bAux &= 0x1F; // 0001 1111;
			usRet = Convert.ToUInt16(bAux);
			usRet <<= 8;

			usRet2 = Convert.ToUInt16(bAux2);

			usKeyIndex = usRet;
			usKeyIndex += usRet2;

			return usKeyIndex;
		}

		/// <summary>
		/// Works like ExtractKeyIndex but keeps only the low 4 bits of the first byte, so the
		/// result is at most 4095. Bytes 0xA3, 0x04 give (0x03 &lt;&lt; 8) + 0x04 = 772.
		/// </summary>
		public static UInt16	ExtractUShort(byte[] DataDecrypted, int startIdx = 0)
		{
			UInt16 usValue = 0;
			byte bAux = 0;
			byte bAux2 = 0;

			UInt16 usRet = 0;
			UInt16 usRet2 = 0;
			bAux = DataDecrypted[startIdx];
			bAux2 = DataDecrypted[startIdx + 1];

			bAux &= 0x0F; // 0000 1111;
			usRet = Convert.ToUInt16(bAux);
			usRet <<= 8;

			usRet2 = Convert.ToUInt16(bAux2);

			usValue = usRet;
			usValue += usRet2;

			return usValue;
		}
		/// <summary>
		/// Adds EPOCH_UNIX_TIME_OFFSET_1980 to the given seconds and counts the sum from the Unix
		/// epoch; the result has DateTimeKind.Utc. The offset is assigned in the instance
		/// constructor, so this static method depends on a CM_DHSP having been created first.
		/// </summary>
		public static DateTime ExtractEpochTime(UInt32 epoch)
		{
			// https://www.epochconverter.com/
			epoch += EPOCH_UNIX_TIME_OFFSET_1980;

			DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(epoch);

			return dt;
		}

		/// <summary>
		/// Reads a packed date from four bytes. Byte 0 holds the low year nibble (high 4 bits) and
		/// the month (low 4). Byte 1 holds the day (high 5) and hour bits 2-4 (low 3). Byte 2 holds
		/// hour bits 0-1 (high 2) and the minute (low 6). Bits 4-6 of byte 3 stay in place as the
		/// upper year bits, giving a 0-127 offset from 1980. Seconds are 0. Example: 0x2A, 0x62,
		/// 0x8F, 0x10 give 1998, month 10, day 12, hour 8 | 2 = 10, minute 15.
		/// </summary>
		public static DateTime ExtractDateTime(byte[] DataDecrypted, int startIdx = 0)
		{

			byte bAux = 0;
			byte bAux2 = 0;

			UInt16 usYearLow = 0;
			UInt16 usYearHigh = 0;
			UInt16 usMonth = 0;
			UInt16 usDay = 0;

			bAux = DataDecrypted[startIdx];			
			bAux2 = DataDecrypted[startIdx + 3];

			bAux &= 0xF0; // 1111 0000
			usYearLow = Convert.ToUInt16(bAux);
			usYearLow >>= 4;

			bAux2 &= 0x70; // 0111 0000
			usYearHigh = Convert.ToUInt16(bAux2);

			UInt16 usYear = usYearHigh;
			usYear |= usYearLow;
			usYear += 1980; //Get the proper year 
			

			//Get byte 1
			bAux = DataDecrypted[startIdx];
			bAux &= 0x0F; // 0000 1111
			usMonth = Convert.ToUInt16(bAux);

			//Get bytes 2-3
			bAux = DataDecrypted[startIdx + 1];			

			bAux &= 0xF8; // 1111 1000;
			bAux >>= 3;

			usDay = Convert.ToUInt16(bAux);

			bAux = DataDecrypted[startIdx + 1];
			bAux2 = DataDecrypted[startIdx + 2];

			bAux &= 0x07; // 0000 0111;
			bAux <<= 2;
			bAux2 &= 0xC0; // 1100 0000;
			bAux2 >>= 6;

			UInt16 usHour = Convert.ToUInt16(bAux2 | bAux);
			
			
			//Get bytes 3-4
			bAux2 = DataDecrypted[startIdx+2];
			bAux2 &= 0x3F; //0011 1111;

			UInt16 usMinute = Convert.ToUInt16(bAux2);
			
			// Fields that form no valid date, such as month 0 or 13, day 0, hour above 23 or
			// minute above 59, make this constructor throw. GetDetailKeyInfofromKeyBuffer catches
			// the exception and returns false.
			return new System.DateTime(usYear, usMonth, usDay, usHour, usMinute, 0);
		}

		/// <summary>
		/// Decrypts aMsg.KeyData, not this instance's data, and returns the five-bit level plus
		/// one. Results therefore run from 1 to 32, and 0 means decryption or reading failed. No
		/// length check is made, so a short decrypted array throws and yields 0.
		/// </summary>
		public int GetKeyLevelFromKeyUpdate(CM_DHSP aMsg)
		{
			int nKeyLevel = 0;
			try
			{
				NorravioCryptoServices norravioCrypto = new NorravioCryptoServices();

				string sAux = string.Empty;
				foreach (byte b in aMsg.KeyData)
				{
					sAux += Convert.ToChar(b);
				}

				byte[] byteAux = norravioCrypto.DecryptCard(sAux);

				//get key level
				byte bLow = (byte)(byteAux[0] >> 4);
				byte bHigh = (byte)((byteAux[14] & 0x80) >> 3);

				nKeyLevel = (bHigh | bLow) + 1;
			}
			catch
			{
				nKeyLevel = 0;
			}
			return nKeyLevel;
		}
		#endregion

		#endregion

		/*************************************************************************************************

		Constructors and Destructors members location

		*************************************************************************************************/
		#region Constructors and Destructors
		/*************************************************************************************************

		Constructors and Destructors members region

		*************************************************************************************************/
		#region Constructors and Destructors
		public CM_DHSP()
		{
			// Creates one instance of each serialized message struct only to measure its unmanaged
			// size with Marshal.SizeOf and store it in the matching size field.
			DHSPMsgSize = new MHAL_DHSP_SER();
			DHSPBulkDevicesMsgSize = new MHAL_DHSP_BULK_SER_DEVICES();
			DHSPBulkFirmwareStatusMsgSize = new MHAL_DHSP_SER_FIRMWARE_STATUS();
			DHSPBulkFirmwareMsgSize = new MHAL_DHSP_SER_FIRMWARE();
			DHSPBulkAuditsMsgSize = new MHAL_DHSP_BULK_SER_AUDITS();
			M_DHSP_MSG_SIZE = Marshal.SizeOf(DHSPMsgSize);
			M_DHSP_BULK_SIZE_DEVICES = Marshal.SizeOf(DHSPBulkDevicesMsgSize);
			M_DHSP_BULK_SIZE_FIRMWARE = Marshal.SizeOf(DHSPBulkFirmwareMsgSize);
			M_DHSP_BULK_SIZE_FIRMWARE_STATUS = Marshal.SizeOf(DHSPBulkFirmwareStatusMsgSize);
			M_DHSP_BULK_SIZE_AUDITS = Marshal.SizeOf(DHSPBulkAuditsMsgSize);
			EPOCH_UNIX_TIME_OFFSET_1980 = 0x12cea600;

		}
		#endregion
		#endregion

		/*************************************************************************************************
	
		Private Members location

		*************************************************************************************************/
		#region Private Members
		/*************************************************************************************************

		Private Members region

		*************************************************************************************************/
		#region Private Members

		#endregion

		#endregion

		/*************************************************************************************************

		Public Members location

		*************************************************************************************************/
		#region Public Members
		/*************************************************************************************************
			
			Public Members region

		*************************************************************************************************/
		#region Public Members

		#endregion

		#endregion

		/*************************************************************************************************
	
		Public Init, dispose and finalizers members location
	
		*************************************************************************************************/
		#region Public Init, dispose and finalizers members
		/*************************************************************************************************
			
			Public Init, dispose and finalizers Members region

		*************************************************************************************************/
		#region Public Init, dispose and finalizers Members

		public override bool Init()
		{

			// Clears both payloads, resets the extended header fields to zero or null except
			// TransType, and empties the key and owner names. It always returns true.
			Payload = null;
			EXTPayload = null;

			DHSPMsgExtendedHdr.MessengerTransNumber = 0;
			DHSPMsgExtendedHdr.TransRecordIndex = 0; //only obligatory if transtype is 3or 4
			DHSPMsgExtendedHdr.PMSTransNumber = 0;
			DHSPMsgExtendedHdr.TransRecordQty = 0;
			DHSPMsgExtendedHdr.TransType = 6;
			DHSPMsgExtendedHdr.GuestStaffName = null;
			DHSPMsgExtendedHdr.GracePeriod = 0;
			DHSPMsgExtendedHdr.MessageKeyType = 0;
			DHSPMsgExtendedHdr.MessageKeyFunction = 0;

			sKeyName = string.Empty;
			sOwnerName = string.Empty;

			return true;
		}
		#endregion

		#endregion

		#region ICloneable Members

		/// <summary>
		/// Returns a deep copy made by serializing this object to memory with BinaryFormatter and
		/// reading it back. Every object reachable from it must be serializable, otherwise
		/// Serialize throws out of this method.
		/// </summary>
		public object Clone()
		{
			CM_DHSP otherCopy = MemberwiseClone() as CM_DHSP;

			using (MemoryStream ms = new MemoryStream())
			{
				System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
				formatter.Serialize(ms, this);
				ms.Position = 0;
				otherCopy = (CM_DHSP)formatter.Deserialize(ms);
			}

			return otherCopy;
		}

		#endregion
	}
}
