/*
 * Holds the shared constants and serializable data carriers of the messenger business layer, plus
 * a lazily created singleton for resource strings. Several data classes derive from
 * CBaseWorkingClass. Its constructor calls the overridden Init and stores the result in
 * Initialized, so those subclasses put their defaults in Init and leave their constructors empty.
 * CPMSWebServiceInfo carries a key request together with its KeyMsgResponse, and KeyMsgResponse
 * can deep-copy itself through binary serialization. CSimpleVIPNO keeps one process-wide VIP
 * number string and cuts it into fixed-width fields each time a field is read.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Web;
using System.Collections;
using System.Reflection;
using System.Collections.Generic;

using EVVETIA.GEN.Tools;

namespace EVVETIA.MESSENGERNET.BLayer.MESSENGERNETTools
{
	/// <summary>
	/// Summary description for Constants.
	/// </summary>
	public class Constants
	{
		// ****************************************
		// SINGLETON RELATED WITH WS - .NET REMOTING
		// Gateway Server SingletonSubPubManager
		public const string MesengerCOMInterface				= "objMesengerCOMInterface";
		// Gateway Server SingletonVirtualHubManager
		public const string WSVirtualHubManager					= "objWSVirtualHubManager";
		// Gateway Server SingletonSubscriver
		public const string WSSubPubManager						= "objWSSubPubManager";
		// Gateway Server SingletonMessengerPMSManager
		public const string WSMessengerPMSManager				= "objWSMessengerPMSManager";
		// Gateway Server WebSessionManager
		public const string WebSessionManager					= "objWebSessionManager";
		// Gateway Server ChatServer.rem
		public const string ChatServer							= "ChatServer.rem";
		// Gateway Server GatewayForSubPub
		public const string GatewayWSSubPub						= "objGatewayWSSubPub";
		// Gateway Server GatewayForExternalHub
		public const string GatewayWSExternalHub				= "objGatewayWSExternalHub";
		// HGS Server HGSMonitoringManager
		public const string HGSMonitoringManager				= "objHGSMonitoringManager";

		// Gateway Services HubManager2GatewayServer
		public const string HubManagerServicesHubMgr2GatewayServer	= "objHubManagerServicesHubMgr2GatewayServer";
		// Gateway Services GatewayServer2HubManager
		public const string HubManagerServicesGatewayServer2HubMgr	= "objHubManagerServicesGatewayServer2HubMgr";
		// Gateway Services SIMMON2HubManager
		public const string HubManagerServicesSIMMON2HubMgr			= "objHubManagerServicesSIMMON2HubMgr";
		// Gateway Services HubManager2SIMMON
		public const string HubManagerServicesHubMgr2SIMMON			= "objHubManagerServicesHubMgr2SIMMON";
		// Gateway Services PMSInterface2SIMMON
		public const string HubManagerServicesPMSInterface2SIMMON	= "objHubManagerServicesPMSInterface2SIMMON";

		// New Gateway WS
		public const string GatewayWSExternalHubNew					= "objGatewayWSExternalHubNew";

		// Web Subscriber System SubPubManager
		public const string WebClientSubPubObj					= "objWebClientSubPubObj";
		// NativeClient
		public const string WinClientSubPubObj					= "objWinClientSubPub";

		//HGS SQL Access Manager
		public const string HGSSqlDbManager						= "objHGSSqlDbManager";

		// PMSWebSessionManager
		public const string PMSWebSessionManager				= "objPMSWebSessionManager";

		// Utility Manager
		public const string UtilityManager						= "objUtilityManager";

		// SIMMON access GW
		public const string SIMMON2Gateway						= "objSIMMON2Gateway";

		// DevicesByFloor DataTable
		public const string DevicesByFloorTable					= "DevicesByFloorTable";

		// Gateway Server .NET WCF interface
		public const string GatewayServerForMessenger			= "objGatewayServerForMessenger";		
		
		// Gateway Server .NET WCF interface PMSService 2 GatewayServer
		public const string PMSService2GatewayServer			= "objPMSService2GatewayServer";

		// Config File Service
		public const string ConfigFileServices					= "objIConfigFileServices";
        // Gateway seeding / Admin services
        public const string AdminServices = "objAdminServices";
        public const string AdminReports = "objAdminReports";

        /// <summary>
        /// CR_LF breaks lines in plain text, while WCR_LF is the HTML line break, so choose by
        /// where the text will be rendered.
        /// </summary>
        public const string		CR_LF					= "\r\n";
		public const string		WCR_LF					= "<br />";

		// ----------------------
		// EVVETIA PMS Encoding Interface
		public const string		KIMPMSEncodingInterface	= "objEVVETIAEncodingInterface";
		public const string		SymelorEncoderService		= "objSymelorEncoderService";

		// VIP
		public const string		VIPKeycardsManager		= "objVIPKeycardsManager";
		public const string		VIPConfigurationManager	= "objVIPConfigManager";

		public const string		WebToGatewayDeviceManager = "objWebToGatewayDeviceManager";
		public const string		ServerToDeviceManager	  = "objServerToDeviceManager";
		public const string		DeviceManagerToServer	  = "objDeviceManagerToServer";
		public const string		WinFormToGatewayDeviceManager = "objWinFormToGatewayDeviceManager";

		// BBoy Max OLMonitor
		public const int		WEB_MAX_OLMONITOR						= 23;
		public const int		WEB_MAX_BBOY_ROOMSGRID					= 5;
		public const int		WEB_MAX_BBOY_REGEVENTSGRID				= 5;

		public const int		SECUREDKEYSRIGHTS_BUFFERLEN				= 2;											// 2 Strings = 4 RFID Auth Keys
		// Coding keys
		public const string		KeyCoderZero							= "0";
		public const string		KeyCoderPhoneDeliveryFlag				= "999T";
		public const int		DeliveKeyMinPhoneLength					= 10;

		public const int		VariableKeyMaxNbrWithElev				= 25;
		public const int		VariableKeyLength						= 6;
		public const int		VariableKeyMaxNbrNoElev					= 32;

		public const int		ElevatorMaxBytes						= 42;

		public const String		WSHeaderName							= "authHeader";

		/// <summary>
		/// Standard WS-Addressing URIs. Addressing values are matched as exact strings, so these
		/// must stay character for character as published.
		/// </summary>
		public const string		sFaultURL								= "http://www.w3.org/2005/08/addressing/fault";
		public const string		sAnonymousURL							= "http://schemas.xmlsoap.org/ws/2004/08/addressing/role/anonymous";
	};

	/// <summary>
	/// Serializable so that derived classes can go through binary serialization, which requires
	/// every base class in the chain to carry the attribute.
	/// </summary>
	[Serializable]
	public abstract class CBaseWorkingClass
	{
		private bool			m_bInitialized	= false;

		public bool Initialized
		{
			get					{return(m_bInitialized);}
			set					{m_bInitialized = value;}
		}

		public CBaseWorkingClass()
		{
			Initialized				= false;
			// Init runs from this base constructor, after the derived class's field initializers
			// but before its constructor body. Values set in Init therefore replace field
			// initializers, while any assignment later added to a derived constructor body would
			// overwrite Init's values.
			Initialized				= Init();
		}

		/// <summary>
		/// Overrides set the object's defaults and return true on success. Init runs before the
		/// derived constructor body, so it must not rely on that body having run.
		/// </summary>
		public abstract bool		Init();
	}

	// Added for Web notification
	[Serializable]
	public class CWebEventNotification : CBaseWorkingClass
	{
		private string				m_SubscriptionName;
		private eWebViewTypes		m_ViewType;
		private eTRANSTYPES			m_TransType;
		private uint				m_UserID;						// User for subpub
		private uint				m_TransNO;
		private uint				m_HubID;
		private uint				m_PreviousHubID;
		private uint				m_DeviceID;
		private uint				m_EventID;
		private string				m_Event;
		private string				m_Misc;
		private bool				m_ClockSet;
		private bool				m_bStatus;
		private string				m_Status;
		private DateTime			m_TransDateTime;
		private DateTime			m_LastCommunication;
		private bool				m_Processed;

		// HUB
		private string				m_HubName;
		private string				m_HubIPAddress;
		private int					m_HubTypeID;
		private string				m_HubType;
		private bool				m_RFStatus;

		// Device
		private string				m_DeviceName;
		private string				m_DeviceType;
		private string				m_DeviceStatus;


		public string SubscriptionName
		{
			get							{return(m_SubscriptionName);}
			set							{m_SubscriptionName = value;}
		}

		public eWebViewTypes ViewType
		{
			get							{return(m_ViewType);}
			set							{m_ViewType = value;}
		}

		public eTRANSTYPES TransType
		{
			get							{return(m_TransType);}
			set							{m_TransType = value;}
		}

		public uint UserID
		{
			get							{return(m_UserID);}
			set							{m_UserID = value;}
		}

		public uint TransNO
		{
			get							{return(m_TransNO);}
			set							{m_TransNO = value;}
		}

		public uint EventID
		{
			get							{return(m_EventID);}
			set							{m_EventID = value;}
		}

		public string Event
		{
			get							{return(m_Event);}
			set							{m_Event = value;}
		}

		public string Misc
		{
			get							{return(m_Misc);}
			set							{m_Misc = value;}
		}

		public bool ClockSet
		{
			get							{return(m_ClockSet);}
			set							{m_ClockSet = value;}
		}

		// This is the original m_bStatus
		public bool bStatus
		{
			get							{return(m_bStatus);}
			set							{m_bStatus = value;}
		}

		public string Status
		{
			get							{return(m_Status);}
			set							{m_Status = value;}
		}

		public DateTime TransDateTime
		{
			get							{return(m_TransDateTime);}
			set							{m_TransDateTime = value;}
		}

		public DateTime LastCommunication
		{
			get							{return(m_LastCommunication);}
			set							{m_LastCommunication = value;}
		}

		public bool Processed
		{
			get							{return(m_Processed);}
			set							{m_Processed = value;}
		}

		public uint HubID
		{
			get							{return(m_HubID);}
			set							{m_HubID = value;}
		}

		public string HubName
		{
			get							{return(m_HubName);}
			set							{m_HubName = value;}
		}

		public string HubIPAddress
		{
			get							{return(m_HubIPAddress);}
			set							{m_HubIPAddress = value;}
		}

		public int HubTypeID
		{
			get							{return(m_HubTypeID);}
			set							{m_HubTypeID= value;}
		}

		public string HubType
		{
			get							{return(m_HubType);}
			set							{m_HubType = value;}
		}

		public bool RFStatus
		{
			get							{return(m_RFStatus);}
			set							{m_RFStatus = value;}
		}

		// Added for TransType == REC_SETUP
		public uint PreviousHubID
		{
			get							{return(m_PreviousHubID);}
			set							{m_PreviousHubID = value;}
		}

		public uint DeviceID
		{
			get							{return(m_DeviceID);}
			set							{m_DeviceID = value;}
		}

		public string DeviceName
		{
			get							{return(m_DeviceName);}
			set							{m_DeviceName = value;}
		}

		public string DeviceType
		{
			get							{return(m_DeviceType);}
			set							{m_DeviceType = value;}
		}

		public string DeviceStatus
		{
			get							{return(m_DeviceStatus);}
			set							{m_DeviceStatus = value;}
		}

		/// <summary>
		/// Left empty because the base constructor has already called Init, which set all the
		/// defaults below.
		/// </summary>
		public CWebEventNotification()
		{
		}

		override public bool Init()
		{
			m_SubscriptionName		= String.Empty;
			m_ViewType				= eWebViewTypes.None;
			m_TransType				= eTRANSTYPES.UNDEFINED;
			m_UserID				= 0;
			m_TransNO				= 0;
			m_HubID					= 0;
			m_DeviceID				= 0;
			m_EventID				= 0;
			m_Event					= String.Empty;
			// Misc starts as three dots, unlike the other strings, which start empty. Code that
			// tests for an unset Misc has to compare against that text.
			m_Misc					= "...";
			m_ClockSet				= false;
			m_Status				= String.Empty;
			m_bStatus				= true;
			// Both timestamps take the local time at construction, so a new notification reads as
			// just created until the caller overwrites them.
			m_TransDateTime			= DateTime.Now;
			LastCommunication		= DateTime.Now;
			m_Processed				= false;

			m_HubName				= String.Empty;
			m_HubIPAddress			= String.Empty;
			m_HubTypeID				= 0;
			m_HubType				= String.Empty;
			m_RFStatus				= false;

			m_DeviceName			= String.Empty; 
			m_DeviceType			= String.Empty; 
			m_DeviceStatus			= String.Empty; 

			return(true);
		}
	};

	/// <summary>
	/// Lazily created singleton that wraps SymelorResourceManager.Instance after setting its string
	/// resource name and assembly.
	/// </summary>
	public class EasyResourceManager
	{
		private SymelorResourceManager m_ResourceManager = null;

		/// <summary>
		/// Private, so Instance is the only way to obtain one from outside. The wrapped manager is
		/// configured once, when the singleton is first created.
		/// </summary>
		private EasyResourceManager()
		{
			m_ResourceManager								= SymelorResourceManager.Instance;
			m_ResourceManager.ProductStringResource			= "EVVETIA.MESSENGERNET.BLayer.MESSENGERNETTools.strings";
			// GetExecutingAssembly returns the assembly holding this class, whichever assembly
			// calls Instance.
			m_ResourceManager.CallingAssembly				= Assembly.GetExecutingAssembly();
		}

		public static EasyResourceManager Instance
		{
			get  
			{  
				// The lock is taken on every read, not only the first one. Creation therefore
				// happens at most once even when several threads ask at the same time, at the cost
				// of one lock per access.
				lock(padlock)  
				{  
					if(m_instance == null)  
					{  
						m_instance = new EasyResourceManager();  
					}  
					return m_instance;  
				}  
			}
		}

		/// <summary>
		/// Forwards the call unchanged. The result for an unknown token or language is whatever
		/// SymelorResourceManager returns.
		/// </summary>
		public string GetString(string token, eLanguages langageID)
		{
			return(m_ResourceManager.GetString(token, langageID));
		}

		private static EasyResourceManager m_instance = null;

		/// <summary>
		/// Lock object for Instance. It is static readonly so that every thread locks the same
		/// object.
		/// </summary>
		private static readonly object padlock = new object();
	};

	/// <summary>
	/// Summary description for MessengerTools.
	/// </summary>
	public class MessengerTools
	{
		public MessengerTools()
		{
		}
	};

	/// <summary>
	/// Authentication of the web service session that made a request.
	/// </summary>
	[Serializable]
	public class CSessionAuthenticationInfo
	{
	};

	/// <summary>
	/// Carries one web service call: the requested function, the caller's session, the key request,
	/// its response, and an optional extra request object.
	/// </summary>
	[Serializable]
	public class CPMSWebServiceInfo : CBaseWorkingClass
	{
		public	eWSFunctions						wsRequested;
		public	CSessionAuthenticationInfo			UserInfo;
		public	KeyMsgRequest						KeyRequest;
		public	KeyMsgResponse						KeyResponse;
		public	object								RequestObject;

		public CPMSWebServiceInfo()
		{
		}

		override public bool Init()
		{
			// Init creates new session, request and response objects, so no two instances share
			// them. KeyOption and KeyLevel are then set on the new request.
			UserInfo						= new CSessionAuthenticationInfo();
			KeyRequest						= new KeyMsgRequest();
			KeyResponse						= new KeyMsgResponse();
			RequestObject					= null;
			
			wsRequested						= eWSFunctions.None;
			KeyRequest.KeyOption			= String.Empty;
			KeyRequest.KeyLevel				= 0;
			
			return(true);
		}

	}

	/// <summary>
	/// Unlike the CBaseWorkingClass types, this plain carrier sets its defaults in its constructor.
	/// </summary>
	[Serializable]
	public class VIPReservationInfo
	{
		public	bool						VIPRegistered;
		public	string						VIPNo;
		public	bool						IsVIPNumber;
		public	string						VIPName;
		public	string						RoomName;
		public	long						ReservationId;
		public	DateTime					ReservationStart;
		public	DateTime					ReservationEnd;
		public	int							DeviceID;
		public	int							FloorID;
		public	int							BuildingID;
		public	eVIPReservationStatus		ReservationStatus;
		public	string						KeyName;
		public	string						Message;

		public VIPReservationInfo()
		{
			VIPRegistered					= false;
			VIPNo							= String.Empty;
			IsVIPNumber						= false;
			VIPName							= String.Empty;
			RoomName						= String.Empty;
			ReservationId					= 0;
			// Start and end both take the current local time, so an unfilled reservation spans
			// almost no time.
			ReservationStart				= DateTime.Now;
			ReservationEnd					= DateTime.Now;
			DeviceID						= 0;
			FloorID							= 0;
			BuildingID						= 0;
			ReservationStatus				= eVIPReservationStatus.None;
			KeyName							= String.Empty;
			Message							= String.Empty;
		}

	};

	/// <summary>
	/// Keeps one VIP number for the whole process, shared by every thread and caller. Setting
	/// FullVIPNumber changes what every later read returns.
	/// </summary>
	[Serializable]
	public static class CSimpleVIPNO
	{
		private static string		m_FullVIPNumber;
		public static string FullVIPNumber{get{return m_FullVIPNumber;} set{m_FullVIPNumber = value;}}

		/// <summary>
		/// Fields are fixed width: HotelCode is characters 0-1, VIPNumber 2-9, Checksum 10 and
		/// SequenceNO 11-12. For "XY12345678901" they give "XY", "12345678", "9" and "01". A string
		/// shorter than a field's end throws ArgumentOutOfRangeException (SequenceNO needs 13
		/// characters), and reading any field while FullVIPNumber is null throws
		/// NullReferenceException.
		/// </summary>
		public static	string		HotelCode		{ get { return(m_FullVIPNumber.Substring(0 , 2)); } }
		public static	string		VIPNumber		{ get { return(m_FullVIPNumber.Substring(2 , 8)); } }
		public static	string		Checksum		{ get { return(m_FullVIPNumber.Substring(10, 1)); } }
		public static	string		SequenceNO		{ get { return(m_FullVIPNumber.Substring(11, 2)); } }
	};

	[Serializable]
	public class CVIPMembershipInfo : CBaseWorkingClass
	{
		private int					m_MemberID;
		private string				m_MemberNumber;
		private string				m_MemberName;
		private string				m_MemberKeyUID;
		public int					MemberID			{ get{return(m_MemberID);			} set{m_MemberID		= value;} }
		public string				MemberNumber		{ get{return(m_MemberNumber);		} set{m_MemberNumber		= value;} }
		public string				MemberName			{ get{return(m_MemberName);			} set{m_MemberName		= value;} }
		public string				MemberKeyUID		{ get{return(m_MemberKeyUID);		} set{m_MemberKeyUID				= value;} }

		public CVIPMembershipInfo()
		{
		}

		override public bool Init()
		{
			m_MemberID				= 0;
			m_MemberNumber			= String.Empty;
			m_MemberName			= String.Empty;
			m_MemberKeyUID			= String.Empty;
			return(true);
		}

	};

	/// <summary>
	/// Based on the untyped ArrayList, so the inherited Add still accepts elements that are not
	/// CVIPMembershipInfo.
	/// </summary>
	[Serializable]
	public class CVIPMembershipArray : ArrayList
	{
		/// <summary>
		/// Returns false and adds nothing when info is null. Otherwise ArrayList.Add returns the
		/// new index, which is never negative, so a completed add returns true. Exceptions from Add
		/// reach the caller instead of being turned into false.
		/// </summary>
		public bool AddMember(CVIPMembershipInfo info)
		{
			bool		bReturn			= false;
			int			iPos			= 0;

			try
			{
				if(info != null)
				{
					iPos				= this.Add(info);
					bReturn				= ((iPos >= 0) ? true : false);
				}
			}
			catch(Exception e)
			{
				bReturn				= false;
				throw(e);
			}
			finally
			{
			}
			return(bReturn);
		}
	};

	[Serializable]
	public class CVIPMemberStayInfo : CBaseWorkingClass
	{
		/// <summary>
		/// This initializer runs before the base constructor calls Init, and Init then replaces the
		/// null.
		/// </summary>
		private CVIPMembershipInfo	m_MemberShip	= null;
		private int					m_ReservationID	= 0;
		private DateTime			m_StartDate;
		private DateTime			m_EndDate;
		private string				m_RoomNumber	= String.Empty;
		private eReservationStatusType m_ReservationStatusType;

		public CVIPMembershipInfo MemberShip
		{
			get							{return(m_MemberShip);}
			set							{m_MemberShip = value;}
		}

		public int ReservationID
		{
			get							{return(m_ReservationID);}
			set							{m_ReservationID = value;}
		}

		public DateTime StartDate
		{
			get							{return(m_StartDate);}
			set							{m_StartDate = value;}
		}

		public DateTime EndDate
		{
			get							{return(m_EndDate);}
			set							{m_EndDate = value;}
		}

		public string RoomNumber
		{
			get							{return(m_RoomNumber);}
			set							{m_RoomNumber = value;}
		}

		public eReservationStatusType ReservationStatusType
		{
			get							{return(m_ReservationStatusType);}
			set							{m_ReservationStatusType = value;}
		}

		public CVIPMemberStayInfo()
		{
		}

		override public bool Init()
		{
			// The new CVIPMembershipInfo runs its own Init through the base constructor, so
			// MemberShip is filled right after construction.
			m_MemberShip			= new CVIPMembershipInfo();
			m_ReservationID			= 0;
			m_StartDate				= System.DateTime.Now;
			m_EndDate				= System.DateTime.Now;
			m_RoomNumber			= String.Empty;
			m_ReservationStatusType	= eReservationStatusType.None;
			return(true);
		}
	};

	[Serializable]
	public class CHotelTimeSettings : CBaseWorkingClass
	{
		private TimeSpan			m_CheckINTime;
		private TimeSpan			m_CheckOUTTime;
		public TimeSpan CheckINTime{get{return(m_CheckINTime);}set{m_CheckINTime = value;}}
		public TimeSpan CheckOUTTime{get{return(m_CheckOUTTime);}set{m_CheckOUTTime = value;}}

		public CHotelTimeSettings()
		{
		}

		override public bool Init()
		{
			// Both times start as zero spans, which is midnight if read as a time of day.
			m_CheckINTime			= new TimeSpan(0, 0, 0);
			m_CheckOUTTime			= new TimeSpan(0, 0, 0);
			return(true);
		}
	};

	/// <summary>
	/// The answer to a key request. Every field is public and most have initializers, and the
	/// constructor repeats many of those same values.
	/// </summary>
	[Serializable]
	public class KeyMsgResponse
	{
		public	byte[]							KeycardGUID;
		public	uint							RFIDAccessRights;
		public	eMainFaultReasons				eFaulReason				= eMainFaultReasons.NoFault;
		public	eDetailEncoderFaultReasons		eEncoderFaultReason		= eDetailEncoderFaultReasons.Undefined;
		public	uint							uiPMSID					= 0;
		public	uint							uiSRC					= 0;
		public	uint							uiGRC					= 0;
		public	uint							uiErrorCode				= 0;
		public	string							sClearTextMessage		= string.Empty;
		public	string							sKeyInstance			= string.Empty;						// Added for DELITE FIDELiO interface
		public	string							sKeyID					= string.Empty;						// Added for KCD related messages!
		public	string							sPMSWorkstationID		= string.Empty;
		/// <summary>
		/// Held as the string "0", the same text as Constants.KeyCoderZero.
		/// </summary>
		public  string							uiKeyCoderID			= "0";
		public  long							uiReservationID			= 0;				// Added for PMS_LOGGING... SymelorEncoderService relation!
		public	uint							uiTransactionID			= 0;				// Added for PMS_LOGGING... SymelorEncoderService relation!
		public	string							sKeyBuffer				= string.Empty;						// Added for KCD related messages!
		public	string							VIPMemberNo				= string.Empty;
		public  bool							EncoderReady			= false;
		public	string							sUID					= string.Empty;
		public	EVVETIATools.eRFIDEncodingTypes		RFIDEncodingType		= EVVETIATools.eRFIDEncodingTypes.NotSet;
	
		public bool								bDeliverToPMS			= false;
		public bool 							bDeliverToPMSRFID		= false;
		public bool 							bDeliver17Bytes			= false;
		public bool 							bDeliverToPhone			= false;
		public	string							externalRefNo			= string.Empty;


		public string							ResponseMsg				= string.Empty;
		public long 							PMSTransactionID		= -1;
		public uint								QualifierID				= 0;
		public string							EncoderID				= string.Empty;
		public string							RoomNbr					= string.Empty;
		public byte[]							ElevatorMask			= null;
		public byte[]							VariableKey6BytesList	= null;
		public byte[]							CommonArea				= null;
		public byte[]							TimeZone				= null;
		public byte[]							CredentialInfo			= null;

		/// <summary>
		/// Field initializers, including KeyTokenRequested declared below, run before this body. Of
		/// the assignments here, only SecKeysRightsBuffer gets a value it would not already have:
		/// an array of SECUREDKEYSRIGHTS_BUFFERLEN (2) null strings.
		/// </summary>
		public KeyMsgResponse()
		{
			uiPMSID					= 0;
			uiSRC					= 0;
			uiGRC					= 0;
			uiErrorCode				= 0;
			sClearTextMessage		= string.Empty;
			sKeyInstance			= string.Empty;
			sKeyID					= string.Empty;
			sPMSWorkstationID		= string.Empty;
			uiKeyCoderID			= "0";
			uiReservationID			= 0;
			uiTransactionID			= 0;
			eFaulReason				= eMainFaultReasons.NoFault;
			eEncoderFaultReason		= eDetailEncoderFaultReasons.Undefined;
			sKeyBuffer				= string.Empty;
			PMSTransactionID		= -1;
			sUID					= String.Empty;

			SecKeysRightsBuffer		= new string[Constants.SECUREDKEYSRIGHTS_BUFFERLEN];
			ListTransactionHistory	= null;
		}

		public object Clone()
		{
			KeyMsgResponse KeyMsgResponseClone	= MemberwiseClone() as KeyMsgResponse;

			using (MemoryStream stream = new MemoryStream())
			{
				BinaryFormatter formatter	= new BinaryFormatter();
				// Produces a deep copy by serializing this object into memory and reading it back,
				// so the arrays, the rights buffer and the history list come back as separate
				// instances. Every object reachable from the fields, such as
				// TransactionStatusHistory entries, must be serializable, or Serialize throws
				// SerializationException.
				formatter.Serialize(stream, this);
				// Rewinds the stream so Deserialize reads from the start of what was just written.
				stream.Position				= 0;
				KeyMsgResponseClone			= (KeyMsgResponse)formatter.Deserialize(stream);
			}
			// Returned as object, so callers must cast it back to KeyMsgResponse.
			return(KeyMsgResponseClone);

		}


		public string[]							SecKeysRightsBuffer;
		public eTokenKeyServiceTypes			KeyTokenRequested = eTokenKeyServiceTypes.TokenKeyUnknown;
		public List<TransactionStatusHistory>	ListTransactionHistory;
	};

	[Serializable]
	public class CSecKeysRequest
	{
		private const int						m_SecKeysRightsBufferLength			= Constants.SECUREDKEYSRIGHTS_BUFFERLEN;											// 2 Strings = 4 RFID Auth Keys

		private EVVETIATools.eSymelorProductLine		m_ProductLine						= EVVETIATools.eSymelorProductLine.KABAPRODUCTLINE_UNKNOWN;
		private string							m_KeyDeviceUID						= String.Empty;
		private EVVETIATools.eRFIDEncodingTypes		m_RFIDEncodingType					= EVVETIATools.eRFIDEncodingTypes.NotSet;
		private string[]						m_SecKeysRightsBuffer;

		public EVVETIATools.eSymelorProductLine ProductLine
		{
			get										{return(m_ProductLine);}
			set										{m_ProductLine = value;}
		}

		public string KeyDeviceUID
		{
			get										{return(m_KeyDeviceUID);}
			set										{m_KeyDeviceUID = value;}
		}

		public	EVVETIATools.eRFIDEncodingTypes RFIDEncodingType
		{
			get										{return(m_RFIDEncodingType);}
			set										{m_RFIDEncodingType = value;}
		}

		public	string[] SecKeysRightsBuffer
		{
			get										{return(m_SecKeysRightsBuffer);}
			set										{m_SecKeysRightsBuffer = value;}
		}

		public CSecKeysRequest()
		{
			// Allocates the two-slot buffer with null entries. The setter can later replace it
			// with an array of any length.
			m_SecKeysRightsBuffer					= new string[m_SecKeysRightsBufferLength];
		}

	};
};
