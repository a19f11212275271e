/*
 * Defines the hub device status values, each paired with display text through StringValue.
 */
#region Name Space
using System.Data.SqlClient;

using EVVETIA.MESSENGERNET.BLayer.MESSENGERNETTools;
using EVVETIA.MESSENGERNET.BLayer.MESSENGERNETTools.Properties;

using EVVETIA.GEN.Tools;

using EVVETIA.Security.BLayer.SecurityTools;

using EVVETIA.Wireless.BLayer.WirelessTools;
using System.Web.Services.Description;
#endregion

namespace EVVETIA.MESSENGERNET.BLayer.MESSENGERNETTools
{
	#region ENUM
	/// <summary>
	/// Backed by int values 0 to 4. Take the display text from StringValue, because it differs from
	/// the member name for CommissioningPending and HubNotRegistered.
	/// </summary>
	public enum HubDeviceStatus : int
	{
		[StringValue("Online")]
		Online = 0,
		[StringValue("Offline")]
		Offline = 1,
		[StringValue("Commissioning Pendinig")]
		CommissioningPending = 2,
		[StringValue("Unknown")]
		Unknown = 3,
		[StringValue("Hub not registered")]
		HubNotRegistered = 4,
	}
	#endregion
}
