/*
 * Wraps two functions exported by the native xxTEA.dll and builds the four-word key they take from
 * a MAC address and two IDs. Callers build the key with MakeKey and then pass it, with a message
 * buffer, to EncodeMessage or DecodeMessage. Those two methods hand the whole buffer and its
 * length to the native side. All three methods return true whenever they do not throw.
 */
using System.Runtime.InteropServices;

namespace EVVETIA.MESSENGERNET.BLayer.MESSENGERNETTools
{
	public class CCipher
	{
		

		/// <summary>
		/// SizeParamIndex = 1 makes Len the element count the marshaler uses for the byte array,
		/// and SizeConst = 4 passes key as exactly four 32-bit words.
		/// </summary>
		[DllImport("xxTEA.dll", EntryPoint = "xxTEA_Decode")]
		private static extern long xxTEA_Decode(
								[MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 1)]
		byte[] block2decrypt, int Len,
								[MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U4, SizeConst = 4)]
		uint[] key);

		[DllImport("xxTEA.dll", EntryPoint = "xxTEA_Encode")]
		private static extern long xxTEA_Encode(
							  [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U1, SizeParamIndex = 1)]
		byte[] block2encrypt, int Len,
							  [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U4, SizeConst = 4)]
		uint[] key);

		/// <summary>
		/// Needs at least 6 MAC bytes and 4 Key slots, or IndexOutOfRangeException is thrown. Each
		/// ID adds its low 16 bits, byte-swapped: PropertyID 0x1234 and HubID 0x5678 give Key[0] =
		/// 0x34127856. Key[1] to Key[3] hold MAC bytes 0-3, then 4,5,0,1, then 2-5, each
		/// big-endian.
		/// </summary>
		public bool MakeKey(byte[] MACAddress, uint PropertyID, uint HubID, ref uint[] Key)
		{
			uint iTempPropertyID_HubID = (PropertyID & 0xFF) << 24;
			iTempPropertyID_HubID |= ((PropertyID >> 8) & 0xFF) << 16;
			iTempPropertyID_HubID |= (HubID & 0xFF) << 8;
			iTempPropertyID_HubID |= (HubID >> 8) & 0xFF;

			uint iTempMACAddress_0_1 = (uint)MACAddress[0] << 24;
			iTempMACAddress_0_1 |= (uint)MACAddress[1] << 16;
			iTempMACAddress_0_1 |= (uint)MACAddress[2] << 8;
			iTempMACAddress_0_1 |= MACAddress[3];

			uint iTempMACAddress_4_5_0 = (uint)MACAddress[4] << 24;
			iTempMACAddress_4_5_0 |= (uint)MACAddress[5] << 16;
			iTempMACAddress_4_5_0 |= (uint)MACAddress[0] << 8;
			iTempMACAddress_4_5_0 |= MACAddress[1];

			uint iTempMACAddress_2_3 = (uint)MACAddress[2] << 24;
			iTempMACAddress_2_3 |= (uint)MACAddress[3] << 16;
			iTempMACAddress_2_3 |= (uint)MACAddress[4] << 8;
			iTempMACAddress_2_3 |= MACAddress[5];

			// Build Key
			Key[0] = iTempPropertyID_HubID;
			Key[1] = iTempMACAddress_0_1;
			Key[2] = iTempMACAddress_4_5_0;
			Key[3] = iTempMACAddress_2_3;

			return true;
		}

		public bool EncodeMessage(ref byte[] Message, ref uint[] Key)
		{
			xxTEA_Encode(Message, Message.Length, Key);
			return true;
		}

		public bool DecodeMessage(ref byte[] Message, ref uint[] Key)
		{
			xxTEA_Decode(Message, Message.Length, Key);
			return true;
		}

	}
}
