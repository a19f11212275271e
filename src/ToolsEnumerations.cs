/*
 * Defines the fixed value sets shared by the tools layer: Zigbee channel bit masks, user roles,
 * web pages, views and menu access levels, web-service protocol, data format and function codes,
 * and VIP reservation outcomes. Most members carry a StringValue text that is separate from the
 * member name, so the shown label and the identifier can differ. The enums hold no state and call
 * nothing. Other code keeps or compares their numeric values, so changing an explicit number
 * changes what already stored or exchanged values mean.
 */
using System;
using System.Text;

using EVVETIA.GEN;
using EVVETIA.GEN.Tools;

namespace EVVETIA.MESSENGERNET
{   
    namespace BLayer
    {
        namespace MESSENGERNETTools
        {
            using EVVETIA.MESSENGERNET.BLayer;

            /// <summary>
            /// Each channel n from 11 to 25 is the single bit 1 &lt;&lt; n, so masks can be OR-ed
            /// into a set: ch11 | ch12 gives 0x1800.
            /// </summary>
            public enum eZigbeeChannelMasks
            {
                [StringValue("None")]
                None	    = 0x0,

                [StringValue("Channel 11")]
                ch11	    = 0x0800,

                [StringValue("Channel 12")]
                ch12	    = 0x1000,

                [StringValue("Channel 13")]
                ch13	    = 0x2000,

                [StringValue("Channel 14")]
                ch14	    = 0x4000,

                [StringValue("Channel 15")]
                ch15	    = 0x8000,

                [StringValue("Channel 16")]
                ch16	    = 0x10000,

                [StringValue("Channel 17")]
                ch17	    = 0x20000,

                [StringValue("Channel 18")]
                ch18	    = 0x40000,

                [StringValue("Channel 19")]
                ch19	    = 0x80000,

                [StringValue("Channel 20")]
                ch20	    = 0x100000,

                [StringValue("Channel 21")]
                ch21	    = 0x200000,

                [StringValue("Channel 22")]
                ch22	    = 0x400000,

                [StringValue("Channel 23")]
                ch23	    = 0x800000,

                [StringValue("Channel 24")]
                ch24	    = 0x1000000,

                [StringValue("Channel 25")]
                ch25	    = 0x2000000,

                /// <summary>
                /// All is every channel bit from 11 through 25 combined: 2^26 - 2^11 = 0x4000000 -
                /// 0x800 = 0x3FFF800. Adding a channel means widening this value as well.
                /// </summary>
                [StringValue("All Channels")]
                All         = 0x3FFF800,

            }

            /// <summary>
            /// Numbered by position, so None is 0, Admin 1 and User 2, and an unset value reads as
            /// None.
            /// </summary>
            public enum eUserRole
            {
                None,
                Admin,
                User
            }

            public enum eWebPages
            {
                None,
                HubsListView,
                LockCommands,
                LockTroubleShooting,
                LockDetails,
                OnLineMonitor,
                /// <summary>
                /// The explicit 7 leaves 6 without a member, and the entries after it count on from
                /// 7, so SubPubActivityReport is 10 and RoomService is 17.
                /// </summary>
                WorkstationMngmt = 7,
                ReportActiveSubscriptions,
                SubscriptionMngmt,
                SubPubActivityReport,
                
                Maint_Eng,
                Security,
                FrontDeskMngmt,
                FrontDesk, 
                Bellboy, 
                HouseKeeping, 
                RoomService

            }

            public enum eWebViewTypes
            {
                /// <summary>
                /// Members number 0 to 6 by position. The StringValue texts are short codes such as
                /// "PendingReq", not the member names.
                /// </summary>
                [StringValue("None")]
                None,
                [StringValue("Hubs")]
                HubsList,
                [StringValue("Devices")]
                DevicesList,
                [StringValue("Building")]
                Building,
                [StringValue("PendingReq")]
                PendingRequests,
                [StringValue("FailedTrans")]
                FailedTransactions,
                [StringValue("OLMonitoring")]
                OLMonitoring

            }

            public enum eWebMenuAccess
            {
                None,
                ITView,
                AdminView,
                UserView
            }

            [Serializable]
            public enum eWSProtocol
            {
                /// <summary>
                /// None is 0, so an unset field of this type reads as None. The same holds for
                /// eWSDataFormat below.
                /// </summary>
                None,
                Soap,
                Rest
            }

            [Serializable]
            public enum eWSDataFormat
            {
                None,
                Xml,
                JSon
            }

            public enum eWSFunctions
            {
                /// <summary>
                /// Codes run 0 to 12 and then jump to 30 for the VIP group, which runs through 41.
                /// None is 99, not 0, so a zero-initialized field of this type reads as
                /// CreateNewBooking rather than None.
                /// </summary>
                [StringValue("Service request for CreateNewBooking.")]
                CreateNewBooking        =0,

	            [StringValue("Service request for AddSharedGuest.")]
                AddSharedGuest          =1,

	            [StringValue("Service request for MakeDuplicateKey.")]
                MakeDuplicateKey        =2,

	            [StringValue("Service request for ChangeKeyAccess")]
                ChangeKeyAccess         =3,

	            [StringValue("Service request for MakeUnassignedBooking")]
                MakeUnassignedBooking   =4,

	            [StringValue("Service request for ChangeGuestAccess")]
                ChangeGuestAccess       =5,

	            [StringValue("Service request for AddGuestAccess")]
                AddGuestAccess          =6,

	            [StringValue("Service request for DenyAccessToGuest")]
                DenyAccessToGuest       =7,

	            [StringValue("Service request for ReEstablishAccessToGuest")]
                ReEstablishAccessToGuest =8,

	            [StringValue("Service request for ExtendCheckOut")]
                ExtendCheckOut          =9,

	            [StringValue("Service request for CheckOutGuest")]
                CheckOutGuest           =10,
		
	            [StringValue("Service request for CancelGuestAccessToRoom")]
                CancelGuestAccessToRoom =11,

	            [StringValue("Service request for CreateOneShotKey")]
                CreateOneShotKey        =12,

	            [StringValue("Service request for CreateVIPKeycard.")]
                VIPCreateKeycard        =30,

	            [StringValue("Service request for GetVIPNumberFromKey.")]
                VIPReadbackKey          =31,

	            [StringValue("Service request for GetKeycardGUID.")]
                VIPGetKeycardGUID       =32,

	            [StringValue("Request for Encoder Ready.")]
                VIPIsEncoderReady       =33,

	            [StringValue("Service request to Reset Encoder.")]
                VIPResetEncoder         =34,

	            [StringValue("Get Status Notification Ext Request.")]
                GetStatusNotificationExtRequest =35,

	            [StringValue("VIP Post-Checkin Process Request")]
                VIPPostCheckINProcessRequest =36,

	            [StringValue("Secured Keys Generation")]
                SecuredKeydsProcessRequest=37,

	            [StringValue("Update Keys Generation request")]
                UpdateDeliveredKeyStatus=38,

	            [StringValue("Create staff info entry in Databaseand send key to staff")]
                SendKey2StaffMobileDevice	=39,

	            [StringValue("Create staff info entry in Database")]
                CreateStaffRemoveInfo = 40,

	            [StringValue("Get transaction status history")]
                GetTransactionStatusHistory =41,

	            /// <summary>
	            /// A number that is not listed, such as 13 to 29, has no member and no text.
	            /// </summary>
	            [StringValue("Service request undefined.")]
                None                    =99
            }

            public enum eVIPReservationStatus
            {
                /// <summary>
                /// None is 0 and carries the text "Last". Success is 1 and Failed is 2.
                /// </summary>
                [StringValue("Last")]
			    None,

			    [StringValue("Succeeded")]
			    Success,

			    [StringValue("Failed")]
                Failed
            }
        }// MESSENGERNETTools

   }//BLayer
}//EVVETIA.MESSENGERNET
