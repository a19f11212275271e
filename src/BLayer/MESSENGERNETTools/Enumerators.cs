using System;
using System.Collections.Generic;
using System.Linq;
using EVVETIA.GEN.Tools; // Generic tool box

namespace EVVETIA.MESSENGERNET.BLayer.MESSENGERNETTools
{
    public enum eTRANSTYPES
    {
        [StringValue("No Transaction Type")]
        NO_TRANS_TYPE = 0,

        [StringValue("Cancel card thoughout all doors")]
        CANCEL_CARD = 12289,

        [StringValue("Block Guests")]
        BLOCK_GUESTS = 12290,

        [StringValue("Unblock Guests")]
        UNBLOCK_GUESTS = 12291,

        [StringValue("Block Staff")]
        BLOCK_STAFF = 12292,

        [StringValue("Unblock staff")]
        UNBLOCK_STAFF = 12293,

        [StringValue("Cancel Guests")]
        CANCEL_GUESTS = 12294,

        [StringValue("Block group of staff")]
        BLOCK_GROUP_OF_STAFF = 12295,

        [StringValue("Unblock group of staff")]
        UNBLOCK_GROUP_OF_STAFF = 12296,

        [StringValue("Emergency Lock out on")]
        ELO_KEY_ON = 12297,

        [StringValue("Emergency Lock out off")]
        ELO_KEY_OFF = 12304,

        [StringValue("Passage Default - Latch Lock")]
        PASSAGE_DEFAULT_LATCH = 12305,

        [StringValue("Passage Always - Unlatch Lock")]
        PASSAGE_ALWAYS_UNLATCH = 12306,

        [StringValue("Room Move")]
        ROOM_MOVE = 12307,

        [StringValue("Extend Guest Stay")]
        EXTEND_GUEST_STAY = 12308,

        [StringValue("Interrogation request")]
        INTEROGATION_REQUEST = 12309,

        [StringValue("Adjust DST")]
        ADJUST_DST = 12310,

        [StringValue("Adjust lock time")]
        ADJUST_LOCK_TIME = 12311,

        [StringValue("Request firmware version")]
        REQ_FIRMWARE_VERSION = 12312,

        [StringValue("Send firmware ARM")]
        SND_FIRMWARE_ARM = 12313,

        [StringValue("Send firmware AVR")]
        SND_FIRMWARE_AVR = 12320,

        [StringValue("Send firmware ZPRO STACK")]
        SND_FIRMWARE_ZPROSTACK = 12321,

        [StringValue("Send Wake-up Interval")]
        SND_WAKEUP_INTERVAL = 12322,

        [StringValue("Send RF ON")]
        SND_RF_ON = 12323,

        [StringValue("Send RF OFF")]
        SND_RF_OFF = 12324,

        [StringValue("Add Guests")]
        ADD_GUESTS = 12325,

        [StringValue("Latch/Unlatch lock - toggle")]
        LATCH_UNLATCH_TOGGLE = 12327,

        [StringValue("Send UNJOIN")]
        SND_UNJOIN = 12328,

        [StringValue("Send All HUB firmware")]
        SND_ALL_HUB_FIRMWARE = 12329,

        /// <summary>
        /// New for 1.2128
        /// </summary>
        [StringValue("Send All LOCK firmware")]
        SND_ALL_LOCK_FIRMWARE = 12336,

        /// <summary>
        /// New for 1.2128
        /// </summary>
        [StringValue("Get HUB Stats info")]
        GET_HUB_INFO = 12337,

        /// <summary>
        /// New for 1.2128 - add vip key to a device 
        /// </summary>
        [StringValue("Send Add VIP Key")]
        SND_ADD_VIP_KEY = 12338,

        /// <summary>
        /// New for 1.2128 - Update vip key to a device 
        /// </summary>
        [StringValue("Send Update VIP Key")]
        SND_UPDATE_VIP_KEY = 12339,

        /// <summary>
        /// New for 1.2128 - Delete vip key to a device 
        /// </summary>
        [StringValue("Send Delete VIP Key")]
        SND_DELETE_VIP_KEY = 12340,

        /// <summary>
        /// New for 1.2128 - changing the allow passage of lock
        /// </summary>
        [StringValue("Change Pass Levels")]
        CHANGE_PASS_LEVELS = 12341,

        /// <summary>
        /// New for 1.2128 - change floor lockdown level
        /// </summary>
        [StringValue("Send Floor Lock Down")]
        SND_FLOOR_LOCK_DOWN = 12342,

        /// <summary>
        /// New for 1.2128 - Changing the elevator mask
        /// </summary>
        [StringValue("Change Elevator Mask")]
        CHANGE_ELEVATOR_MASK = 12343,

        [StringValue("Undefined")]
        UNDEFINED = 6
    }
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.0.30319")]
    [System.Xml.Serialization.XmlType(Namespace = "http://tempuri.org/")]
    public enum eTransactionStatus
    {
        None = 0,
        Created = 1,
        Success = 2,
        Error = 3,
        Pending = 4,// = Transaction waiting for a FIRST process to be applied
        Pending2Messenger = 5, //Transaction Pending for Messenger Acknowledgement
        Pending2Hub = 6,     //Transaction Pending for Hub Acknowledgement
        Pending2Lock = 7,     //Transaction Pending for Lock Acknowledgement
        Pending2SubPub = 8,     //Transaction is Waiting for Delivery to Sub/Pub. Used Only in the SHIPMENT_HEADERS

        Cancelled = 9,          //Transaction has been CANCELLED. Used in DELIVERY_HEADERS (Manually)
        AccessDenied = 10,      //Transaction has been denied access to a computer's resources. Used in DELIVERY_HEADERS (Automatically)
        Unable2Deliver = 11,    //Transaction unable to be delivered. Used in DELIVERY_HEADERS(Manually)
        NotRespond  = 12,       //Device or application not respond
        TimeOut = 13,           //Transaction has run out of time and no confirmation was received. Used in DELIVERY_HEADERS (Manually)
        TooLateSuccess = 14,    //Transaction was too late, but initialy was succesful, used at DELIVERY_HEADERS
        TooLaleError = 15,      //Transaction was too late, but initialy had an error, used at DELIVERY_HEADERS
        Completed = 16,         // Transaction has been completed by the "APPLICATION"
        Pending4GracePeriod = 17,
        NeedConfirm = 18,       // Transacction has not been confirmed by the guest 
        Pending2Eligible = 19,  // Placed by PMS transaction request, this type of request will either get   
                                // delivered when mobile device is online, or schedule to resolve when mobile device is back online
                                // MOBILE device itself is excluded from the delivery resolution
        Pending2Deliver = 20,   // Placed by PMS transaction request, this type of request will either get  
                                // delivered when mobile device is online, or schedule to resolve when mobile device is back online
                                // MOBILE device itself is excluded from the delivery resolution
        DeviceNotEligible = 21, // device is online, but not eligible to receive a key
        DeviceEligible = 22, // device is online, eligibility is passed, and it should receive a key
        EligibilityRequestFailed = 23, // device is online, but returns a failure
        DeviceDeliveryFail = 24, // device is eligible and returned success with one key to receive, 
                                 // however when it came down to delivery, it is TOO LATE
        Duplicated = 25, // mobile secure key request received from a device repeatedly in a short period time -> ignore

        CheckedOut = 26, // Guest has check out, so the smart key, once delivered will not be entitled to live on
        Pending2Delete = 27, // Smart key will get deleted both from database and mobile device
        KeyDeleteDeliveryFail = 28, // device has gone online, but when messenger sends deletion key request too late
        KeyDeleteDelivered = 29, // device has gone online, and key deletion request has been delivered successfully
        PendingSMSDelivery = 30, // in 5.4, mobile key will need to be deliverd via SMS
        SMSDelivered = 31, // 5.4 for sending SMS and the gateway acknowledges if sent succesfully
        SMSDeliveryFailed = 32, // 5.4 for SMS gateway to acknowledge fail, mainly network related issues
        DeviceBusy = 33, // 5.4 for device's message queue is full and has 168 messages in queue
        DeviceNewEligibility = 34, // 5.4 for new device eligibility, will kick off re-delivery process 

        BLETransactionCreated = 35,
        Ready2Deliver = 36,
        KeyDeleteReady = 37,

        //100 -> Working with PMS
        Pending2PMS = 100
    }
    public enum eThreadPoolCallbackStates
    {
        [StringValue("Initiated")]
        INITIATED = 0,
        
        [StringValue("Idle")]
        IDLE = 1,

        [StringValue("Busy")]
        BUSY =2,


        [StringValue("Disposed")]
        DISPOSED = 3,
        
    }
    public enum eTokenKeyServiceTypes
    {
        [StringValue("KR")]
        TokenKeyRequest = 0,

        [StringValue("KD")]
        TokenKeyDelete = 1,

        [StringValue("KA")]
        TokenKeyAnswer = 2,

        [StringValue("KM")]
        TokenKeyChangeData = 3,

        [StringValue("KC")]
        TokenKeyRequestClone = 4,

        [StringValue("KX")]
        TokenKeyRequestReEstablishAccessToGuest = 5,
        
        [StringValue("KY")]
        TokenKeyRequestDenyAccessToGuest = 6,
       
        [StringValue("KZ")]
        TokenKeyRequestCancelGuestAccessToRoom = 7,

        [StringValue("VIP1")]
        TokenVIPKeyEncodingRequest = 8,

        [StringValue("VIP2")]
        TokenVIPKeyReadbackRequest = 9,

        [StringValue("VIP3")]
        TokenVIPGetKeyGUID = 10,

        [StringValue("VIP4")]
        TokenVIPIsEncoderReady = 11,

        [StringValue("VIP5")]
        TokenVIPResetEncoder = 12,
        
        [StringValue("VIP6")]
        TokenVIPOperationRequest = 13,

        [StringValue("VIP7")]
        TokenVIPOpEvent = 14,

        [StringValue("1")]
        TokenGenerateSecKeys = 15,

        [StringValue("1")]
        TokenUpdateDeliveredKeyStatus = 16,

        TokenSendKey2StaffMobileDevice = 17,
        TokenCreateStaffRemoveInfo = 18,
        TokenGetTransactionStatusHistory = 19,
        [StringValue("@@")]
        TokenKeyUnknown = 20
    }
    public enum eTransOperationType
    {
        [StringValue("No Operation Type")]
        NO_OPERATION_TYPE = 0,

        [StringValue("Cancel Card")]
        OPERATION_CANCEL_CARD = 16385,

        [StringValue("Block Guests")]
        OPERATION_BLOCK_GUESTS = 16386,

        [StringValue("Unblock Guests")]
        OPERATION_UNBLOCK_GUESTS = 16387,

        [StringValue("Block Staff")]
        OPERATION_BLOCK_STAFF = 16388,

        [StringValue("Unblock Staff")]
        OPERATION_UNBLOCK_STAFF = 16389,

        [StringValue("Cancel Guests")]
        OPERATION_CANCEL_GUESTS = 16390,
        
        [StringValue("Block Group of Staff")]
        OPERATION_BLOCK_GROUP_STAFF = 16391,

        [StringValue("Unblock Group of Staff")]
        OPERATION_UNBLOCK_GROUP_STAFF = 16392,

        [StringValue("ELO key - ON")]
        OPERATION_ELO_KEY_ON = 16393,

        [StringValue("ELO key -OFF")]
        OPERATION_ELO_KEY_OFF = 16400,

        [StringValue("Passage Default - Latch Lock")]
        OPERATION_PASSAGE_DEFAULT_LATCH = 16401,

        [StringValue("Passage Always - Unlatch Lock")]
        OPERATION_PASSAGE_ALWAYS_UNLATCH = 16402,
        
        [StringValue("Extend Guest Stay")]
        OPERATION_EXTENDED_GUEST_STAY = 16404,

        [StringValue("Interrogation request")]
        OPERATION_INTEROGATION_REQUEST = 16405,

        [StringValue("Adjust DST")]
        OPERATION_ADJUST_DST = 16406,

        [StringValue("Adjust Lock Time")]
        OPERATION_ADJUST_LOCK_TIME = 16407,

        [StringValue("Request firmware versions")]
        OPERATION_REQUEST_FIRMWARE_VERSION = 16408,

        [StringValue("Send new firmware to ARM")]
        OPERATION_SEND_NEW_FIRMWARE_TO_ARM = 16409,

        [StringValue("Send new firmware to AVR")]
        OPERATION_SEND_NEW_FIRMWARE_TO_AVR = 16416,

        [StringValue("Send new firmware to Z-Pro Stack")]
        OPERATION_SEND_NEW_FIRMWARE_TO_ZPRO_STACK = 16417,

        [StringValue("Change wake up interval")]
        OPERATION_CHANGE_WAKE_UP_INTERVAL = 16418,
        
        [StringValue("Send RF On to a list of hubs")]
        OPERATION_SEND_RF_ON_TO_LIST_OF_HUBS = 16419,

        [StringValue("Send RF Off to a list of hubs")]
        OPERATION_SEND_RF_OFF_TO_LIST_OF_HUBS = 16420,

        [StringValue("Send Change Room Key")]
        OPERATION_CHANGE_ROOM = 16421,

        [StringValue("Send Resequence Key")]
        OPERATION_SEND_RESEQUENCE_KEY = 16422,

        [StringValue("Lathc/Unlatch lock - toggle")]
        OPERATION_LATCH_UNLATCH_TOGGLE = 16423,

        // Only found in the Messenger
        [StringValue("ELO - toggle")]
        OPERATION_ELO_TOGGLE = 16424,

        [StringValue("Send All HUB firmware")]
        OPERATION_SND_ALL_HUB_FIRMWARE = 16425,

        /// <summary>
        /// New for 1.2128
        /// </summary>
        [StringValue("Send All LOCK firmware")]
        OPERATION_SND_ALL_LOCK_FIRMWARE = 16432,

        /// <summary>
        /// New for 1.2128
        /// </summary>
        [StringValue("Request Hub Stats info")]
        OPERATION_REQUEST_HUB_STATS = 16433,

        /// <summary>
        /// New for 1.2128 - add vip key to a device 
        /// </summary>
        [StringValue("Send Add VIP Key")]
        OPERATION_REQUEST_SND_ADD_VIP_KEY = 16434,

        /// <summary>
        /// New for 1.2128 - Update vip key to a device 
        /// </summary>
        [StringValue("Send Update VIP Key")]
        OPERATION_REQUEST_SND_UPDATE_VIP_KEY = 16435,

        /// <summary>
        /// New for 1.2128 - Delete vip key to a device 
        /// </summary>
        [StringValue("Send Delete VIP Key")]
        OPERATION_REQUEST_SND_DELETE_VIP_KEY = 16436,

        /// <summary>
        /// New for 1.2128 - change floor lockdown level
        /// </summary>
        [StringValue("Send Set Floor Lockdown")]
        OPERATION_SND_SET_FLOOR_LOCKDOWN = 16437,

        /// <summary>
        /// New for 1.2128 - change floor lockdown level
        /// </summary>
        [StringValue("Send Get Floor Lockdown")]
        OPERATION_SND_GET_FLOOR_LOCKDOWN_STATUS = 16438,

        /// <summary>
        /// New for 1.2128 - changing the Elevator mask
        /// </summary>
        [StringValue("Send Update Elevator Mask")]
        OPERATION_SND_CHANGE_ELEVATOR_MASK = 16439,

        [StringValue("undefined")]
        UNDEFINED = 6
    }
    public enum eTransactionState
    {
        None = 0,
        Pending2Messenger = 1, //Transaction Pending for Messenger Acknowledgement
        Delivered2Messenger = 2 // Transaction delivered to Messenger
    }
    public enum eTimerStatus
    {
        None = 0,
        Set = 1,
    }
    [Serializable]
    public enum eReservationStatusType
    {
        None = 0,
    }
    [Serializable]
    public enum eReservationTransactionType
    {
        None = 0,
    }
    [Serializable]
    public enum eMainFaultReasons
    {
        NoFault = 0,
    }
}
