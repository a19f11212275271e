/*
 * Defines the hub radio states, each paired with display text through StringValue; the regions
 * below hold no code.
 */
using System.Net.Sockets;

using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

using EVVETIA.GEN.Tools;


namespace EVVETIA.MESSENGERNET.BLayer.MESSENGERNETTools
{
	#region ENUM
	/// <summary>
	/// Backed by int values 0 to 2. RF_OFF is 0, so a default or unset value reads as radio off.
	/// </summary>
	public enum HubRFStatus : int
	{
		[StringValue("RF Off")]
		RF_OFF = 0,
		[StringValue("RF ON")]
		RF_ON = 1,
		[StringValue("Permit Join")]
		Permit_Join = 2,
	}
	#endregion
	#region Class
	#endregion
	#region Ex-Global variables
	/*************************************************************************************************

           Ex-Global-variables

	*************************************************************************************************/
	#region Ex-Global variables
	/*************************************************************************************************

	Ex-Global-variables region

	*************************************************************************************************/
	#endregion

	#endregion
}
