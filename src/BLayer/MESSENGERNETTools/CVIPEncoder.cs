/*
 * Data types that XmlSerializer writes into and reads from SOAP messages. They cover results
 * sharing a success flag, code and text; a fault record; a WS-Addressing header carrying a
 * WS-Security block with timestamp and username token; and the request and reply for VIP encoder
 * operations. Each XmlElementAttribute namespace decides which XML namespace that field's element
 * is written in.
 */
using System;
using System.Xml.Serialization;
using System.Web.Services.Protocols;
using System.Web.Services;
using System.Xml.Schema;

namespace EVVETIA.MESSENGERNET.BLayer.MESSENGERNETTools
{
    /// <summary>
    /// Base for service results: each derived class adds one return value next to bSuccess,
    /// ResponseCode and ResponseMessage.
    /// </summary>
    public class CMessengerBaseResponse
    {
        [XmlElementAttribute(Namespace = "http://tempuri.org")]
		public  bool	bSuccess;
        [XmlElementAttribute(Namespace = "http://tempuri.org")]
		public  int		ResponseCode;
        [XmlElementAttribute(Namespace = "http://tempuri.org")]
		public  string	ResponseMessage;
    }
    public class CMessengerResponse : CMessengerBaseResponse
    {
        [XmlElementAttribute(Namespace = "http://tempuri.org")]
		public  string retAccessKey;
    }

    public class CMessengerGuestCreateResponse : CMessengerBaseResponse
    {
        [XmlElementAttribute(Namespace = "http://tempuri.org")]
        public long retPMSTransactionNo;
    }
    public class Fault  
    {
        [XmlElementAttribute(Namespace = "http://tempuri.org")]
		public string faultcode;
        [XmlElementAttribute(Namespace = "http://tempuri.org")]
		public string faultstring;
        [XmlElementAttribute(Namespace = "http://tempuri.org")]
		public string detailInfo;
    }

    /// <summary>
    /// Only Id carries the security utility namespace; Created and Expires have no attribute and
    /// take the default namespace.
    /// </summary>
    public class CTimestamp
    {
        [XmlElementAttribute(Namespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd")]
		public Guid	Id;
		public DateTime	Created;
		public DateTime	Expires;
    }

    public class CUserNameToken
    {
        [XmlElementAttribute(Namespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd")]
		public Guid	Id;
		public string	Username;
		public	string	Password;
		public	string	Nonce;
		public	DateTime	Created;
    }

    public class SecurityHeader
    {
        [XmlElementAttribute(Namespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd")]
		public CTimestamp	Timestamp;
        [XmlElementAttribute(Namespace = "http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd")]
		public CUserNameToken	UsernameToken;
    }

    /// <summary>
    /// Sent as a SOAP header through the SoapHeader base. Security has no attribute, so it is
    /// written in the default namespace while the addressing fields use the addressing one.
    /// </summary>
    public class AuthHeader : SoapHeader
    {
        [XmlElementAttribute(Namespace = "http://schemas.xmlsoap.org/ws/2004/08/addressing")]
		public	string	Action;
        [XmlElementAttribute(Namespace = "http://schemas.xmlsoap.org/ws/2004/08/addressing")]
		public	string	From;
        [XmlElementAttribute(Namespace = "http://schemas.xmlsoap.org/ws/2004/08/addressing")]
		public	Guid	MessageID;
		[XmlElementAttribute(Namespace = "http://schemas.xmlsoap.org/ws/2004/08/addressing")]
		public	string	ReplyTo;
		[XmlElementAttribute(Namespace = "http://schemas.xmlsoap.org/ws/2004/08/addressing")]
		public	string	To;
		public	SecurityHeader	Security;

		public AuthHeader()
		{
			// With MustUnderstand false, a receiver that does not process this header can ignore
			// it instead of returning a fault.
			this.MustUnderstand = false;
		}

    }
    public class CVIPRequestInfo
    {
        /// <summary>
        /// Selects the encoder action the request asks for; None (0) is the default on a new
        /// request.
        /// </summary>
        public enum eVIPEncoderOperations
        {
            None= 0x00000000,
            SymelorEncodeVIPNumber= 0x00000001,
            SymelorReadbackVIPNoFromKey		= 0x00000002,
            SymelorGetUID					= 0x00000003,
            SymelorIsEncoderReady			= 0x00000004,
            SymelorResetEncoder= 0x00000005

        }

        [XmlElementAttribute(Namespace = "http://schemas.xmlsoap.org/ws/2004/08/addressing")] 
		public eVIPEncoderOperations VIPOperation = eVIPEncoderOperations.None;
        [XmlElementAttribute(Namespace = "http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public string WorkstationID = string.Empty;
        [XmlElementAttribute(Namespace = "http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public string VIPMemberID = string.Empty;
        /// <summary>
        /// OverwriteIfExists and EncoderReady both start as true, so a request built without
        /// setting them asks to overwrite and reports the encoder ready.
        /// </summary>
        [XmlElementAttribute(Namespace = "http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public bool OverwriteIfExists = true;
        [XmlElementAttribute(Namespace = "http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public string KeyUID = string.Empty;
        [XmlElementAttribute(Namespace = "http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public bool EncoderReady = true;
        [XmlElementAttribute(Namespace = "http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public uint TransactionNo= 0;
        [XmlElementAttribute(Namespace = "http://schemas.xmlsoap.org/ws/2004/08/addressing")]
        public string ExtraInfo= string.Empty;
	}
    /// <summary>
    /// Reply counterpart of CVIPRequestInfo. Its fields have no XML attributes, so they serialize
    /// under their own names in the default namespace.
    /// </summary>
    public class CVIPResponse
    {
        public eDetailEncoderFaultReasons EncoderFaultReason ;
        public string GenericMessage ;
        public uint TransactionNo ;
		public string KeyGUIDNumber ;
    }
}
