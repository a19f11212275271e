using System;
using EVVETIA.Wireless.BLayer.WirelessTools;
using static EVVETIA.GEN.Tools.EVVETIATools;

namespace EVVETIA.MESSENGERNET.BLayer.MESSENGERNETTools
{
    /// <summary>
    ///    This class holds information that comes from the MICROS PMS system. This material is later
    /// used by the specific classes to construct messages destined for and from the hardware/wireless
    /// </summary>
    [Serializable]
    public class KeyMsgRequest : CBaseWorkingClass , ICloneable
    {
        /// <summary>
        /// Same value as the RoomNumber default, so a freshly reset request always carries the
        /// unassigned room number.
        /// </summary>
        public const string UnAssignedRoomNumber = "0" ;
        ///<summary>
        ///   Only used in relation to MESSENGERNET / MicroFidelio / HotelConnect.
        ///
        ///   This RoomNumber is used to create a key for a Clone Reservation. For more information,
        /// see the documentation in HotelConnect.
        ///</summary>
        public const string CloneReservation = "-1" ;

        /// <summary>
        /// Message types ... this value is not used in the 'real' world
        /// </summary>
        public eTokenKeyServiceTypes eMsgType = eTokenKeyServiceTypes.TokenKeyUnknown ;

        /// <summary>
        /// the type of message (version number) the PMS is capable of receiving
        /// from MESSENGERNET
        /// </summary>
        public eLegacyMessageClass eMsgClass = default(eLegacyMessageClass); 

        /// <summary>
        /// number of keys to 'make'
        /// this value is not used in the 'real' world
        /// </summary>
        public int KeyCount = 0 ;

        /// <summary>
        /// Key Coder as obtained from MICROS via the EKC
        /// </summary>
        public string KeyCoder = "0" ;

        /// <summary>
        /// the type of key to generate
        /// </summary>
        public eKeyType KeyType = eKeyType.New ;

        /// <summary>
        /// the key level for the room
        /// </summary>        
        public int KeyLevel = 0 ;
        /// <summary>
        /// Flag to tell whether the KeyLevel was read from a reused KeyRecord
        /// </summary>
        public bool KeyLevelReused = false ;

        /// <summary>
        /// the data bytes that will either be read from or sent to the tokenkey
        /// </summary>
        public string KeyData = String.Empty ;
        /// <summary>
        /// the data bytes that will be written to the tokenkey
        /// </summary>
        public string KeyBuffer = String.Empty ;     
        /// <summary>
        ///    Room number for this request. A 'TRAM' String will be used to represent
        /// unassigned rooms - it  depends on the 'IsUnassigned' flag as to whether
        /// or not a room is truely unassigned
        /// </summary>
        public string RoomNumber = "0" ;
        public string OldRoomNumber = "0" ;   
        /// <summary>
        /// Whether or not the moving room is a suite
        /// </summary>
        public bool IsMoveRoom = false;

        /// <summary>
        /// Used to determine if the moving room is a suite
        /// </summary>
        public bool IsVIPKeyRequestForSuite = false;
        /// <summary>
        /// Whether or not the from room is a suite
        /// </summary>
        public bool IsOldRoomSuite = false;

        /// <summary>
        /// whether or not the keys the room will be shared
        /// </summary>
        public bool RoomShared = false ;
        /// <summary>
        /// if the rooms are shared, this value gives the sequence of
        /// which rooms are shared. 
        /// </summary>
        public int RoomSharedNo = 0 ;

        /// <summary>
        /// tokenkeyID of the workstation. 
        /// For the programming stations, the range will be 0 - 9
        /// </summary>       
        public int DeviceId = 0 ;
        /// <summary>
        /// Workstation ID. 
        /// </summary>        
        public string WS = String.Empty ;
        /// <summary>
        /// Not reset by Init, so it keeps its value when an instance is reset and reused.
        /// </summary>
        public uint uiUniquePMSIDForThisWS;

        #region Track Data
        /// <summary>
        /// track 1 and track 2 string as originally found on the track one and two data of the card
        /// </summary>
        public string Track1 = String.Empty ;
        /// <summary>
        /// Track 2 data from the magnetic stripe
        /// </summary>
        public string Track2 = String.Empty ;
        /// <summary>
        /// track 3 string that came with the card
        /// </summary>
        public string Track3 = String.Empty ;
        #endregion

        #region UserDef...
        /// <summary>
        /// Null by default and after Init; readers must check for null before indexing.
        /// </summary>
        public string[] UserDef = null ;

        #endregion

        #region Times/Dates
        /// <summary>
        /// static that tells us what is the default hotel date and time
        /// </summary>
        public static DateTime DefaultDT = new DateTime(2000, 1, 1, 0, 0, 0) ;


        public DateTime DA = DefaultDT  ;
        public DateTime TI = DefaultDT  ;
        public DateTime DT = DefaultDT  ;
        public DateTime GA = DefaultDT ;
        public DateTime GD = DefaultDT ;
        #endregion

        /// <summary>
        /// Used to populate the miscellaneous field in the key record table
        /// </summary>
        public long ResvID = 0;

        #region Guest Information
        /// <summary>
        /// GroupGuestNumber from the resortflag (MICROS) or synonymous entity
        /// </summary>
        public ulong GuestGroupNumber = 0 ;
        /// <summary>
        ///  userID
        /// </summary>
        public string UserID = string.Empty;
        /// <summary>
        ///    Also called the unit access codes 
        ///    
        ///    In the S/3 message format, this set the unit access codes. The unit access codes are parsed into
        /// an array. Each occurrence of the array holds two bytes (2) of unit access code (UAC). 
        ///
        ///
        ///    User interface option to be performed on a ToBeVisited (TBV) table entry
        ///
        ///    TBV UserInterfaceOption Meaning
        ///    ======================= ===================
        ///                        ADD Insert table element
        ///                        CHG Use changed values of this TBV element
        ///                        DEL Delete table element
        ///                        REV Revert to the previous values
        ///                        VER Verify table element
        ///                        APP Append
        ///                        DEB Delete by value (used in the workstation message)
        ///                        WW  Wake-up
        ///                        ME  Message
        /// </summary>
        public string KeyOption = String.Empty ;
        /// <summary>
        ///   Room type
        ///
        ///   This parameter identifies the type of room occupied or to be occupied by the guest.
        ///   The value in this field is used as the default for the Guest Unique Security Access (GUSA)
        ///   field. If either the Registration Class (RC) of the Market Segment (MS) is specified in the
        ///   message the information contained in the RC or MS is used instead of RT system.
        /// </summary>
        public int RT = 0 ;
        /// <summary>
        ///   Suite Identification
        ///
        ///   This code identifies the suite the room is part of when the Room Type (RT) is defined as being
        ///   a suite. Although Guest Unique Security Access (GUSA) must be calculated on a per room basis,
        ///   it is sometimes useful to identify those rooms that are part of a suite definition. If the
        ///   SuiteIdentification (SUI) data is contained in the message, this will be the default for security
        ///   unique GUSA.
        ///
        ///   Code is used to identify master rooms that are related to a group of rooms.
        /// </summary>
        public string SUI = String.Empty ;
        /// <summary>
        /// 
        /// Used to send TimeOut/Checkout Room number to the lock
        /// 
        /// </summary>
        public string UO = String.Empty ;
        /// <summary>
        /// VIP Access Generation Number
        /// The guest's ability to access a VIP room is defined by the VIP access group.
        /// </summary>
        public int VIPGroup = 0 ;
        #endregion
        /// <summary>
        /// For use with MicrosRoomKing
        /// </summary>
        public string[] RoomList = null  ;
        /// <summary>
        /// OldRoomList used for the Master Doors to the suite , when you are moving
        /// to thsi room
        /// </summary>
        public string[] OldRoomList = null;

        #region MicrosGuestName Tokens
        /// <summary>
        /// Some person names to store into the cmdw info in the lock
        /// </summary>
        public string  GuestName = String.Empty ;
        #endregion

        #region EmployeeID
        public int KCEmployeeID = 0  ;
        #endregion

        #region Stored Key Names
        public string  KeyID = String.Empty ;
        public long TransactionID = 0 ;
        public long PMSTransactionID = 0 ;
        public uint Qualifier = 0 ;
        public string  KeyName = String.Empty ;
        /// <summary>
        /// Another keyname associated with the keyid ...
        /// </summary>
        public string  UnassignedKeyId = String.Empty ;
        /// <summary>
        /// Whether or not the room is unassigned
        /// </summary>
        public bool IsUnassigned ;
        /// <summary>
        /// Whether or not the room that someone 'moved' out of is unassigned
        /// </summary>
        public bool IsOldRoomUnassigned ;
        public bool bGrantAccessToPredefinedSuiteDoors = false ;

        /// <summary>
        /// Whether or not to overwrite the database if the entry already exists
        /// </summary>
        public bool OverwriteIfExists = true ;
        /// <summary>
        /// Whether or not to overwrite the key in the lock if the entry already exists in the lock.
        /// Usefull to tell if we should overwrite a lock that has only a key in the Delta but not the
        /// KeyCoder or if the KeyCoder is already in the lock and key is in Delta, don't overwrite the key
        /// in the lock.
        /// </summary>
        public bool RequestToOverwriteKey = false;
        #endregion

        #region VIP Token Keys
        /// <summary>
        /// Whether or not the reservation is still in house
        /// </summary>
        public eReservationStatusType ReservationStatusType = eReservationStatusType.None ;

        /// <summary>
        /// Whether incoming VIP Key(s) for rooms in this reservation will be pre-checked in
        /// by the PMS messages rather than expecting a Virtual Checkin key. Only applies
        /// if we're set to a "reservation like" VIP key model.
        /// </summary>
        public bool VIPCheckInByPMS = false;

        /// <summary>
        /// Whether the room status is to be set on a virtual checkin.
        /// </summary>
        public bool RoomStatusVCI = true;

        /// <summary>
        /// Whether this is a VIP key request and whether this lock already has a VIP key in it.
        /// This is determined by checking the VIPFirstUse bit in the lock.
        /// </summary>
        public bool VIPKeyInLock = false;

        /// <summary>
        /// Whether this is a VIP key requeset and whether the move from lock already has a VIP
        /// key in it.
        /// </summary>
        public bool VIPKeyInOldLock = false;

        /// <summary>
        /// Whether this is a VIP key request and whether this lock already has a Check In VIP key in it.
        /// This is determined by checking the VIPFirstUse bit along with the CheckinCard bit in the
        /// lock.
        /// </summary>
        public bool LockHasCheckIn = false;

        /// <summary>
        /// Whether to request and a VIP key to be created at all. In the legacy system, 
        /// VIP keys were sometimes created only when VIPFirstUse and were sometimes 
        /// created every time (according to a globally set configurarion variable) 
        /// regardless of VIPFirstUse state. We don't want to create duplicate VIP
        /// keys (higher level than already in the lock) on two doors at once if it is
        /// a suite (in which case both VIPFirstuse and non VIPFirstUse (if the globally set
        /// configuration variable to create them every time) doors get VIP.
        /// </summary>
        public bool RequestVIPKey = false;

        /// <summary>
        /// Whether to actually send the VIP key to the lock. The lock might already have
        /// a VIP key (VIPFirstUse) in which case, we still request (because we may have
        /// to log the event or whatever) but we don't actually send it.
        /// </summary>
        public bool SendVIPKeyToLock = false;

        /// <summary>
        /// Whether this reservation transaction will delete a reservation (i.e. no passes)
        /// or a room percieved to be unassigned (i.e. no cleaners and per-room times)
        /// </summary>
        public bool DeleteReservation = false;
        #endregion

        #region Track One
        /// <summary>
        /// Reset to 0 by Init.
        /// </summary>
        public long LockLevelKeyId = 0 ;
        #endregion

        #region Elevators
#region Mask
        /// <summary>
        /// Byte array of elevator reader location
        /// </summary>
        public byte[] ElevatorMask = null;

        /// <summary>
        /// Elevator lock switchable or not
        /// </summary>
        public bool IsElevator = false;
#endregion
#endregion

        #region Chains , Resorts , and Floors
        public string ResortID = string.Empty  ;
        public string ResortIDInfo = string.Empty  ;
        /// <summary>
        /// Pass Level Group
        /// </summary>
        public int PassLevelGroupID = 0 ;
        /// <summary>
        /// The Floor/Zone Group IDs which the zones on this lock should belong to.
        /// </summary>
        public int FloorZoneGroupID = 0;
        #endregion

        #region Room Foyer Door
        /// <summary>
        /// Both foyer door names default to "0", matching the room number defaults.
        /// </summary>
        public string RoomFoyerDoorName = "0" ;
        public string OldRoomFoyerDoorName = "0" ;
        #endregion

        /// <summary>
        /// Used for ReservationVIP to determine why the key is created
        /// </summary>        
        public eReservationTransactionType eRoomWatchTransType = eReservationTransactionType.None ;
        /// <summary>
        /// If true, the program will not assume that the VIP key to be made is for
        /// the first use, it will create a key from the VIP key level, according to
        /// the value of VIPCheckIn... If false then the program assumes that it is
        /// the first use and creates a key according to the passed in VIP Key Level
        /// </summary>
        public bool SetVIPFirstUse = true ;
        /// <summary>
        /// If true, indicates that the response destination contained within this
        /// key message request contains pass information
        /// </summary>
        public bool SetPassBits = false ;

        #region ReservationVIP
        /// <summary>
        /// For reservation key, this tells if the key is a vip key
        /// </summary>
        public bool IsVIP = false;

        /// <summary>
        /// Track whether we are using VIP Keys to make a room ready or
        /// we are doing the RCU methods.
        /// </summary>
        public bool IsUsingVIPKey = false;

        /// <summary>
        /// The full VIP number. If this is 0 then we won't check the number
        /// against this one.
        /// </summary>
        public string FullVIPNumber = string.Empty;

        /// <summary>
        /// The full VIP number for the old lock (if changing from a lock
        /// that already has a key in it). If this is 0 then we won't
        /// check the number against this one.
        /// </summary>
        public string FullOldVIPNumber = string.Empty;

        /// <summary>
        /// The true WorkstationID of the workstation the request was made from.
        /// </summary>
        public string WorkstationID = string.Empty;
        #endregion

        #region UUID PSV
        /// <summary>
        /// Generation of FVM keys with a UUID + PSV
        /// </summary>
        public bool VIPNumberFromUUID = false;

        /// <summary>
        /// Reset to 0 by Init together with VIPNumberFromUUID.
        /// </summary>
        public int UUIDNumberFormat = 0;
        #endregion

        /// <summary>
        /// The lock device UID uniquely identifying the device
        /// </summary>
        public string KeyDeviceUID = String.Empty;

        /// <summary>
        /// The lock product line being used
        /// </summary>
        public eSymelorProductLine SymelorProductLine = default(eSymelorProductLine);

        /// <summary>
        /// The AddOnGroups
        /// </summary>
        public string[] PassDeviceList;

        /// <summary>
        /// An aggregation of 6 Byte keys to be used
        /// </summary>
        public byte[] VariableKey6BytesList = null;

        /// <summary>
        /// Site ID in the event of multi-site keys
        /// </summary>
        public int SiteID = 0;

        /// <summary>
        /// Deliver a key to a connected PMS
        /// </summary>
        public bool DeliverKeyToPMS = false;

        /// <summary>
        /// Deliver a key to a connected phone
        /// </summary>
        public bool DeliverKeyToPhone = false;

        /// <summary>
        /// Phone number of the key owner
        /// </summary>
        public string KeyOwnerPhoneNumber = string.Empty;

        /// <summary>
        /// Deliver a RFID Key along with BLE
        /// </summary>
        public bool DeliverRFIDKey = false;

        /// <summary>
        /// Whether or not this request was made as a web service call.
        /// </summary>
        public bool bWebServiceCall = false;

        /// <summary>
        /// Used when sending NSI deposits... the Disability field in the
        /// DataRecords table is a SmallInt type. We get Disability from the
        /// hotel which is an int, so we copy it to here and into the disability
        /// field before it is updated, doing this is more efficient than
        /// reading what the hotel gave us as an int and then converting it
        /// back to a Small Int if the disability is set
        /// </summary>
        public int Disability = 0;

        /// <summary>
        /// Salesman lockout
        /// </summary>
        public int SalesmanLockout = 0;

        /// <summary>
        /// initializer
        /// </summary>
        public KeyMsgRequest()
        {
            // Init sets every field to its default again after the field initializers, so the
            // constructor and Init start from the same state.
            Init();
        }//end of function KeyMsgRequest

        /// <summary>
        /// default initializer
        /// </summary>
        public override bool  Init()
        {
            // Init is also used to reset an instance for reuse; a field added to the class but not
            // reset here keeps the previous request's value.
            eMsgType = eTokenKeyServiceTypes.TokenKeyUnknown ;
            eMsgClass = default(eLegacyMessageClass);
            KeyCount = 0 ;
            KeyCoder = "0" ;
            KeyType = eKeyType.New ;
            KeyLevel = 0 ;
            KeyLevelReused = false;
            KeyData = string.Empty;
            KeyBuffer = string.Empty;            
            RoomNumber = "0" ;
            OldRoomNumber = "0" ;  
            RoomShared = false ;
            RoomSharedNo = 0 ;            
            DeviceId = 0 ;
            WS = string.Empty;
            Track1 = string.Empty ;
            Track2 = string.Empty ;
            Track3 = string.Empty ;
            // Array references are set back to null, not emptied, so code reading them after a
            // reset must handle null.
            UserDef = null ;
            // All date fields are reset to DefaultDT, not DateTime.MinValue, so DefaultDT marks
            // "not set" while MinValue marks a failed parse in GetTime and GetDate.
            DA = DefaultDT ;
            DT = DefaultDT ;
            ResvID = 0;
            GA = DefaultDT ;
            GD = DefaultDT ;
            GuestGroupNumber = 0 ;
            UserID = string.Empty;
            KeyOption = string.Empty ;
            RT = 0 ;
            SUI = string.Empty ;
            UO = string.Empty ;
            TI = DefaultDT ;
            VIPGroup = 0 ;
            RoomList = null  ;
            OldRoomList = null;
            GuestName = string.Empty  ;
            KCEmployeeID = 0  ;
            KeyID = string.Empty  ;
            TransactionID = 0 ;
            PMSTransactionID = 0 ;
            Qualifier = 0 ;
            KeyName = string.Empty  ;
            UnassignedKeyId = string.Empty  ;
            IsUnassigned = false ;
            IsOldRoomUnassigned = false ;
            bGrantAccessToPredefinedSuiteDoors = false ;
            eRoomWatchTransType = eReservationTransactionType.None ;
            PassLevelGroupID = 0 ;
            FloorZoneGroupID = 0 ;
            SetVIPFirstUse = true ;
            SetPassBits = false ;
            IsMoveRoom = false ;
            IsVIPKeyRequestForSuite = false;
            IsOldRoomSuite = false;
            RoomFoyerDoorName = "0" ;
            OldRoomFoyerDoorName = "0" ;
            IsVIP = false;
            IsUsingVIPKey = false;
            FullVIPNumber = string.Empty;
            FullOldVIPNumber = string.Empty;
            WorkstationID = string.Empty;
            OverwriteIfExists = true;
            RequestToOverwriteKey = false;
            ReservationStatusType = eReservationStatusType.None ;
            VIPCheckInByPMS = false ;
            RoomStatusVCI = true;
            VIPKeyInLock = false;
            VIPKeyInOldLock = false;
            LockHasCheckIn = false;
            RequestVIPKey = false;
            SendVIPKeyToLock = false;
            ResortID = string.Empty;
            ResortIDInfo = string.Empty;
            DeleteReservation = false;
            LockLevelKeyId = 0 ;
            ElevatorMask = null;
            IsElevator = false ;
            VIPNumberFromUUID = false;
            UUIDNumberFormat = 0;
            KeyDeviceUID = String.Empty;
            SymelorProductLine = default(eSymelorProductLine);
            PassDeviceList = null;
            VariableKey6BytesList = null;
            SiteID = 0;
            DeliverKeyToPMS = false;
            DeliverKeyToPhone = false;
            KeyOwnerPhoneNumber = string.Empty;
            DeliverRFIDKey = false;
            bWebServiceCall = false;
            Disability = 0;
            SalesmanLockout = 0;
            return true ;
        }//end of function Init


        #region ICloneable member
        public object Clone ()
        {
            // The memberwise copy is thrown away and replaced by the deserialized one below, so
            // the result is always a full deep copy; nested arrays such as UserDef, RoomList,
            // ElevatorMask and VariableKey6BytesList are not shared with the source.
            KeyMsgRequest cq = this.MemberwiseClone() as KeyMsgRequest ;
            using ( System.IO.MemoryStream sr = new System.IO.MemoryStream() )
            {
                System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter() ;
                // Serializing the whole object graph requires every field type, including the base
                // class CBaseWorkingClass and all enum and array members, to be serializable; a
                // new non-serializable field makes Clone throw.
                bf.Serialize(sr , this ) ;
                // The stream must be rewound to the start after writing, or Deserialize reads from
                // the end and fails.
                sr.Position = 0 ;
                // Static fields such as DefaultDT are not part of the serialized data, so the copy
                // shares the current static value rather than carrying its own.
                cq = (KeyMsgRequest) bf.Deserialize(sr) ;
            }

            return cq ;
        }//end of function Clone

        #endregion

        #region Datetime types
        /// <summary>
        /// Turns a five-character "HH?MM" text into a time on the DefaultDT day; the character at
        /// index 2 is skipped, so any separator works. For example "14:35" gives DefaultDT's date
        /// at 14:35:00.
        /// </summary>
        public DateTime GetTime (string sMicrosTime )
        {
            try
            {
                // A null input throws here and is caught below, so null, wrong-length and
                // out-of-range text all come back as DateTime.MinValue, which callers must check
                // for.
                if ( sMicrosTime.Length != 5 )
                    return DateTime.MinValue ;
                // The date part is taken from DefaultDT at call time, so changing that static
                // shifts every time returned from here.
                return new DateTime (DefaultDT.Year , DefaultDT.Month , DefaultDT.Day ,
                                                    Convert.ToInt32 ( sMicrosTime.Substring(0,2)) ,
                                                    Convert.ToInt32 ( sMicrosTime.Substring(3,2)), 0) ;
            }
            catch ( Exception )
            {
                // Any parse failure, such as non-digit characters or an hour above 23, is reported
                // as DateTime.MinValue rather than thrown.
                return DateTime.MinValue ;
            }
        }//end of function GetTime

        /// <summary>
        /// Turns a six-character "YYMMDD" text into a date, picking the century from the two-digit
        /// year. For example "240315" gives 15 March 2024 when the current year is 2024.
        /// </summary>
        public DateTime GetDate (string sMicrosDate )
        {
            try
            {
                // Null input throws and is caught below; wrong-length input returns
                // DateTime.MinValue directly.
                if ( sMicrosDate.Length != 6 )
                    return DateTime.MinValue ;

                int iYear = Convert.ToInt32 (  sMicrosDate.Substring(0,2) ) ;
                // Years above the current year modulo 99 are placed in the 1900s and the rest in
                // the 2000s. With the current year 2024, 2024 % 99 is 44, so "45" becomes 1945 and
                // "44" becomes 2044; the cut-off follows modulo 99 rather than the last two digits
                // of the year.
                if ( iYear > ( DateTime.Now.Year % 99 ) )
                {
                    iYear += 1900 ;
                }
                else
                {
                    iYear += 2000 ;
                }
                
                // An invalid month or day, such as month 13 or 30 February, makes the constructor
                // throw, and the result is DateTime.MinValue.
                return new DateTime ( iYear ,  
                                                    Convert.ToInt32 ( sMicrosDate.Substring(2,2)) ,
                                                    Convert.ToInt32 ( sMicrosDate.Substring(4,2))) ;
            }
            catch ( Exception )
            {
                // All parse and range failures end here, so callers cannot tell a bad format from
                // a bad date.
                return DateTime.MinValue ;
            }
        }//end of function GetDate
        #endregion

    }
}
