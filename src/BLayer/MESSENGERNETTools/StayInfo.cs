using System;
using System.Text;
namespace EVVETIA.MESSENGERNET.BLayer.MESSENGERNETTools
{
    [Serializable]
    public class StayInfo
    {

        public string[] AdditionalRoomsList;
        public DateTime StayStart;
        public DateTime StayEnd;
        public GuestInfo[] GuestInfo;
        public long ReservationNo = 0;
        public string RoomName = string.Empty;
        public string Track2 = string.Empty;

        /// <summary>
        /// This is a comma-separated list of pass level numbers, for example "2,4".
        /// </summary>
        public string PassLevels;
        /// <summary>
        /// string with format 000000000000
        /// This is to be used only with Room Keys or Lock installation keys
        /// 1 = add reservation plan for this room, 0 = no not add teservation plan for this room
        /// For example a reservation plan with pass level 2 and 4 should be formatted as  010100000000
        /// This will return a string enabled for pass level 2 and 4
        /// </summary>
        /// <returns></returns>
        public string GetAdditionalRigthsString()
        {
            if (!string.IsNullOrEmpty(PassLevels))
            {
                // Entries that are not numbers, or fall outside 1 to 12, are skipped. int.TryParse
                // accepts surrounding spaces, so "2, 4" still works. Duplicate levels just set the
                // same digit again.
                string[] levels = this.PassLevels.Split(new char[] { ',' });
                StringBuilder rights = new StringBuilder("000000000000");
                int r = 0;
                for (int i = 0; i < levels.Length; i++)
                {
                    if (int.TryParse(levels[i], out r))
                    {
                        if (r > 0 && r < 13)
                        {
                            // Level r sets position r-1, so "2,4" gives "010100000000".
                            rights[r - 1] = '1';
                        }
                    }
                }
                string rs = rights.ToString();
                // When no level was valid, the result is an empty string rather than all zeros.
                if (rs != "000000000000")
                    return rs;
            }
            return string.Empty;
        }

    }
}
