// Stand-in for the maker's EVVETIA.Security library, which is not available: not the maker's code.
// The lock maker's card cipher is not published and no package provides it, so DecryptCard does
// NOT decrypt: it hands the characters back as bytes, unchanged.
namespace EVVETIA.Security.BLayer.SecurityTools
{
	public class NorravioCryptoServices
	{
		/// <summary>
		/// Plain stand-in: each character of the card text becomes one byte, unchanged.
		/// </summary>
		public byte[] DecryptCard(string cardData)
		{
			byte[] result = new byte[cardData.Length];
			for (int i = 0; i < cardData.Length; i++)
				result[i] = (byte)cardData[i];
			return (result);
		}
	}
}
