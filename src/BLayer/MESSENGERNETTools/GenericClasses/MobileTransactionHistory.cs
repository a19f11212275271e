/*
 * Pairs an XML request-status document with a list of transaction status entries; the constructor
 * leaves both null until a caller assigns them.
 */
using System.Collections.Generic;
using System.Xml;

namespace EVVETIA.MESSENGERNET.BLayer.MESSENGERNETTools.GenericClasses
{
    public class MobileTransactionHistory
    {
        public MobileTransactionHistory()
        {
            RequestStatus = null;
            PMStransactionList = null;
        }

        public XmlDocument RequestStatus;
        public List<TransactionStatusHistory> PMStransactionList;
    }
}
