/*
 * Lists three tree levels numbered by position: Building 0, Floor 1, Device 2.
 */
using EVVETIA.GEN;
using EVVETIA.GEN.Tools;

namespace EVVETIA.MESSENGERNET
{
    namespace BLayer
    {
        namespace MESSENGERNETTools
        {

            public enum eTreeLevel
            {
                Building,
                Floor,
                Device

            }
        }// MESSENGERNETTools
    }// BLayer
}// EVVETIA.MESSENGERNET
