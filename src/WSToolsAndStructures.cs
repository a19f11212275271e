/*
 * Declares acknowledgement and flow-control codes, each 0 or 1, and a struct wrapping one byte
 * array.
 */
namespace EVVETIA.MESSENGERNET
{   
    namespace BLayer
    {
        namespace MESSENGERNETTools
        {
            public enum e_ack 
            {
                MHAL_ACK = 0,
                MHAL_NAK = 1
            }

	        public enum e_flowCtl 
            {
                MHAL_STOP = 0,      
                MHAL_CONT = 1
            }

	        public struct sbuf {
                /// <summary>
                /// This is null until assigned, so a default sbuf holds no buffer.
                /// </summary>
                public byte[] buf;
            }
        }// MESSENGERNETTools
    }// BLayer
}// EVVETIA.MESSENGERNET
