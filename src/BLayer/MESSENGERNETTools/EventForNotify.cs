/*
 * Holds the details of one transaction event on a device for a notification: transaction ID and
 * status, event time, hub and device names, and the key's name, owner and error code. Every
 * property reads or writes its backing field directly, with no checks.
 */
using System;
using System.Collections;

namespace EVVETIA.MESSENGERNET.BLayer.MESSENGERNETTools
{
    public class EventForNotify
    {
        /// <summary>
        /// Untyped list; its element type is not fixed here, and it stays null until a caller
        /// assigns one.
        /// </summary>
        private ArrayList m_arrayEventsDevices;
        private int m_transactionID;
        private DateTime m_dateTimeEvent;
        private int m_transactionStatusID;
        private int m_transactionDeviceID;
        private string m_hubName;
        private int m_keyErrorCode;
        private string m_keyName;
        private string m_keyOwner;
        private string m_deviceName;

        public ArrayList arrayEventsDevices
        {
            get { return m_arrayEventsDevices; }
            set { m_arrayEventsDevices = value; }
        }

        public int transactionID
        {
            get { return m_transactionID; }
            set { m_transactionID = value; }
        }

        public DateTime dateTimeEvent
        {
            get { return m_dateTimeEvent; }
            set { m_dateTimeEvent = value; }
        }

        public int TransactionStatusID
        {
            get { return m_transactionStatusID; }
            set { m_transactionStatusID = value; }
        }

        public int transactionDeviceID
        {
            get { return m_transactionDeviceID; }
            set { m_transactionDeviceID = value; }
        }

        public string HubName
        {
            get { return m_hubName; }
            set { m_hubName = value; }
        }

        public int nKeyErrorCode
        {
            get { return m_keyErrorCode; }
            set { m_keyErrorCode = value; }
        }

        public string strKeyName
        {
            get { return m_keyName; }
            set { m_keyName = value; }
        }

        public string strKeyOwner
        {
            get { return m_keyOwner; }
            set { m_keyOwner = value; }
        }
        public string deviceName
        {
            get{ return m_deviceName; }
            set{ m_deviceName = value; }
        }

        /// <summary>
        /// Leaves the strings and the list null, the numbers 0 and dateTimeEvent at
        /// DateTime.MinValue until they are set.
        /// </summary>
        public EventForNotify() { }

    }
}
