/*
 * Declares status codes for transaction history: summary filters numbered 1000 to 1004 and
 * detailed completion codes from 0 to 15. It also declares an empty serializable history entry
 * type.
 */
using EVVETIA.GEN;
using EVVETIA.GEN.Tools;

namespace EVVETIA.MESSENGERNET
{
    namespace BLayer
    {
        namespace MESSENGERNETTools
        {
            /// <summary>
            /// Numbering from 1000 keeps these filter values apart from every
            /// eTransactionStatusCompleted code, so both can share one integer field without
            /// clashing.
            /// </summary>
            public enum eTransactionStatusMain
            {
                [StringValue("--All--")]
                All = 1000,

                [StringValue("All Completed")]
			    Completed = 1001,

                [StringValue("All Pending")]
                Pending = 1002,

                [StringValue("All Failed")]
                Error = 1003,

                [StringValue("All Other")]
                Other = 1004
            };

            public enum eTransactionStatusCompleted
            {
                /// <summary>
                /// Values 1 and 4 to 8 have no member.
                /// </summary>
                None = 0,

                Success = 2,

                Error = 3,

                Cancelled = 9,
                
	            AccessDenied = 10,

	            Unable2Deliver = 11,

	            NotRespond = 12,

	            TimeOut = 13,

	            TooLateSuccess = 14,

	            TooLateError = 15
            };

            /// <summary>
            /// One entry of a transaction's status history.
            /// </summary>
            [System.Serializable]
            public class TransactionStatusHistory
            {
            };

        }// MESSENGERNETTools
    }// BLayer
}// EVVETIA.MESSENGERNET
