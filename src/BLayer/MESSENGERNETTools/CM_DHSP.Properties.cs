/*
 * Converts one DHSP message between its struct form (DHSPMsg), its byte arrays, a hex display
 * string and a SOAP XML envelope, and exposes the message's header and body fields as properties.
 * Most accessors check the message type first, through IsBulkMsg or a direct comparison, and then
 * use either the bulk or the msg branch of DHSPMsg.MHAL_msg, so eMessageType has to be set before
 * other fields are written. Serialize and the DeSerialize methods move data between DHSPMsg and
 * the shared Payload array. The extended variants add a separately marshaled header kept in
 * DHSPMsgExtendedHdr, EXTHeaderPayload and EXTPayload.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Xml.XPath;
using EVVETIA.Wireless.BLayer.WirelessTools;
using EVVETIA.MESSENGERNET.BLayer.MESSENGERNETTools.Control4.Director;

namespace EVVETIA.MESSENGERNET.BLayer.MESSENGERNETTools
{
    public partial class CM_DHSP : CBaseWorkingClass, ICloneable
    {

        /// <summary>
        /// Fills this message as a hub-info message from a HubStatsInfo object and hands the built
        /// HubStatsStatus to SetHubStatsStatus. Any exception inside the try, including an overflow
        /// from a Convert call, is logged and returns INVALID_MESSAGE_MARSHALING. DHSP_VALID is
        /// returned only when every step completes.
        /// </summary>
        public eCM_DHSP_ErrorCodes LoadHubStats(HubStatsInfo MyHUBStatsInfo, EVVETIA.GEN.Tools.LogMessages Log)
        {
            try
            {
                Log.LogMessage("Loading hub stats for hub ID: " + MyHUBStatsInfo.HubID.ToString());
                // The message type is set first because the HubID setter further down uses it to
                // choose between the bulk and the msg header.
                this.eMessageType = eMHAL_MSG_TYPE.MHAL_MSG_CLASS_INTERNAL_GET_HUB_INFO;
                HubStatsStatus MyHubStatsData = new HubStatsStatus();
                // Convert.ToUInt16 throws OverflowException for negative values or values above
                // 65535, and the catch below turns that into INVALID_MESSAGE_MARSHALING.
                MyHubStatsData.numDevices = Convert.ToUInt16(MyHUBStatsInfo.EffectiveCT);
                MyHubStatsData.numOfDaysUp = Convert.ToUInt16(MyHUBStatsInfo.NoOfDaysUp);
                MyHubStatsData.numOfHoursUp = MyHUBStatsInfo.HoursUp;
                MyHubStatsData.numOfMinUp = MyHUBStatsInfo.MinutesUp;
                MyHubStatsData.numOfSecsUp = MyHUBStatsInfo.SecondsUp;
                // The array always has 32 slots. An EffectiveCT above 32 makes the loop index past
                // the end, and that exception is caught. Slots at and beyond EffectiveCT stay
                // null.
                MyHubStatsData.lockStatsData = new LockStats[32];
                // Only the first EffectiveCT entries of MyHUBStatsInfo.Device are read. For
                // example, with EffectiveCT = 3, slots 0 to 2 are filled and slots 3 to 31 remain
                // null.
                for (int i = 0; i < MyHUBStatsInfo.EffectiveCT; i++)
                {

                    MyHubStatsData.lockStatsData[i] = new LockStats();
                    MyHubStatsData.lockStatsData[i].deviceID = System.Convert.ToUInt16(MyHUBStatsInfo.Device[i].DeviceID);
                    MyHubStatsData.lockStatsData[i].LockValue = System.Convert.ToInt16(MyHUBStatsInfo.Device[i].LockValue);
                    MyHubStatsData.lockStatsData[i].OfflineCT = System.Convert.ToUInt16(MyHUBStatsInfo.Device[i].OfflineCT);
                    MyHubStatsData.lockStatsData[i].PollMissCT = System.Convert.ToUInt16(MyHUBStatsInfo.Device[i].PollMissedCT);
                    MyHubStatsData.lockStatsData[i].RegDateTime = MyHUBStatsInfo.Device[i].RegDateTime;
                    MyHubStatsData.lockStatsData[i].RSSIHubValue = System.Convert.ToInt16(MyHUBStatsInfo.Device[i].RSSIHubValue);

                }

                // Written after eMessageType, so the value goes to the header branch chosen for
                // MHAL_MSG_CLASS_INTERNAL_GET_HUB_INFO.
                this.HubID = System.Convert.ToUInt16(MyHUBStatsInfo.HubID);
                this.SetHubStatsStatus(ref MyHubStatsData);

            }
            catch (Exception ex)
            {
                Log.LogError("LoadHubStats failed for hub ID: " + MyHUBStatsInfo.HubID.ToString(), ex);
                return eCM_DHSP_ErrorCodes.INVALID_MESSAGE_MARSHALING;
            }
            return eCM_DHSP_ErrorCodes.DHSP_VALID;
        }
        /// <summary>
        /// Builds a 6-byte address from two fixed leading bytes, then two bytes of the hub ID, then
        /// two bytes of the external ID. Each ID passes through Convert.ToUInt16, so a negative hub
        /// ID or any value above 65535 throws OverflowException to the caller.
        /// </summary>
        public static byte[] C4SpoofMACAddress(int iHubID, uint ExtID)
        {
            Hex hexExtID, hexHubID;
            hexExtID = new Hex((Int32)Convert.ToUInt16(ExtID), 2);
            hexHubID = new Hex((Int32)Convert.ToUInt16(iHubID), 2);
            // Only indexes 0 and 1 of each array are used, so ToBytes has to return at least two
            // bytes for each ID.
            byte[] extIDBytes = hexExtID.ToBytes();
            byte[] hubIDBytes = hexHubID.ToBytes();
            byte[] MAC = { 0x0F, 0x0F, hubIDBytes[0], hubIDBytes[1], extIDBytes[0], extIDBytes[1] };
            return MAC;


        }
        /// <summary>
        /// Builds a null-terminated UTF-8 SOAP "SendToDevice" request. The current Payload, encoded
        /// as Base64, is placed under "DHSP" in a "Messenger" device command. That command's XML
        /// text becomes the "data" parameter, and ExternalDeviceID becomes "iddevice".
        /// </summary>
        public byte[] XmlC4Payload
        {
            get
            {
                // ExternalDeviceID depends on the message type, so this value reflects
                // eMessageType at the moment of the call. In the default unchecked context, values
                // above int.MaxValue become negative.
                int exID = (int)this.ExternalDeviceID;
                string command = "Messenger";

                ParameterCollection dataCommandParams = new ParameterCollection();
                // Convert.ToBase64String throws ArgumentNullException when Payload is null, so
                // Payload must be serialized or assigned before this getter is read.
                string msg = Convert.ToBase64String(this.BinPayload);
                dataCommandParams.Add("DHSP", msg);
                // The inner command is turned into a string first and then nested as a single
                // parameter value inside the outer SOAP message.
                string data = DeviceCommand.ToXml(command, dataCommandParams);

                ParameterCollection parameters = new ParameterCollection();
                parameters.Add("iddevice", exID);
                parameters.Add("data", data);

                string soapXml = C4SoapMessage.ToXml("SendToDevice", parameters, false);


                // The buffer gets one extra byte beyond the UTF-8 length so the XML can be sent
                // with a trailing zero terminator. GetByteCount is used instead of soapXml.Length
                // because non-ASCII characters take more than one byte each.
                byte[] xmlBytes = new byte[System.Text.Encoding.UTF8.GetByteCount(soapXml) + 1];
                System.Text.Encoding.UTF8.GetBytes(soapXml, 0, soapXml.Length, xmlBytes, 0);
                // The last slot is set to zero explicitly. The byte before it holds the final
                // encoded character of soapXml.
                xmlBytes[xmlBytes.Length - 1] = 0;
                return xmlBytes;
            }
        }
        /// <summary>
        /// The getter returns Payload as a hex display string and serializes DHSPMsg first when no
        /// payload exists yet. The setter parses a hex string straight into Payload and does not
        /// touch DHSPMsg.
        /// </summary>
        public string XmlPayload
        {
            get
            {
                string sHexText = string.Empty;
                eCM_DHSP_ErrorCodes enumErrorCode = eCM_DHSP_ErrorCodes.DHSP_VALID;
                // Serialization only runs when Payload is null or empty. A payload that is already
                // present is shown as it is, even if DHSPMsg has changed since it was built.
                if (Payload == null || Payload.Length == 0)
                {
                    enumErrorCode = this.Serialize();

                }
                // When serialization fails, the empty string from above is returned instead of
                // partial output.
                if (enumErrorCode == eCM_DHSP_ErrorCodes.DHSP_VALID)
                {
                    Hex hex = new Hex();
                    hex.ConvertByteArrayToHexDisplayString(Payload, ref sHexText);
                }
                return (sHexText);
            }
            set
            {
                Hex hex = new Hex(value);
                Payload = hex.ToBytes();


            }
        }
        /// <summary>
        /// Marshals DHSPMsg into Payload. Both are passed by ref, so SerializeMsg can replace the
        /// Payload array.
        /// </summary>
        public eCM_DHSP_ErrorCodes Serialize()
        {
            return (this.SerializeMsg(ref DHSPMsg, ref Payload));
        }
        /// <summary>
        /// Produces EXTPayload as the marshaled extended header followed by the serialized message.
        /// For example, a 12-byte header and a 20-byte payload give 32 bytes, with the message
        /// starting at offset 12. On any error the failing step's code is returned and EXTPayload
        /// keeps its earlier contents.
        /// </summary>
        public eCM_DHSP_ErrorCodes SerializeExtended()
        {
            // The buffer is sized from the header struct before marshaling, so EXTHeaderPayload
            // always starts at Marshal.SizeOf of DHSPMsgExtendedHdr.
            this.EXTHeaderPayload = new byte[Marshal.SizeOf(DHSPMsgExtendedHdr)];
            eCM_DHSP_ErrorCodes enumErrorCode = this.SerializeExtendedHeader(ref DHSPMsgExtendedHdr, ref EXTHeaderPayload);
            if (enumErrorCode == eCM_DHSP_ErrorCodes.DHSP_VALID)
            {
                if (EXTHeaderPayload == null)
                {
                    return (eCM_DHSP_ErrorCodes.INVALID_MESSAGE_MARSHALING);
                }
                // A message that does not serialize is reported, and no combined buffer is built.
                enumErrorCode = this.Serialize();
                if (enumErrorCode != eCM_DHSP_ErrorCodes.DHSP_VALID)
                {
                    return (enumErrorCode);
                }
                EXTPayload = new byte[EXTHeaderPayload.Length + Payload.Length];
                EXTHeaderPayload.CopyTo(EXTPayload, 0);
                Payload.CopyTo(EXTPayload, EXTHeaderPayload.Length);

            }
            return (enumErrorCode);
        }
        
        public byte[] BinExtHeaderPayload
        {
            get { return (EXTHeaderPayload); }
            set { EXTHeaderPayload = value; }
        }
        /// <summary>
        /// The getter returns the field itself, so changes made to the returned array also change
        /// Payload.
        /// </summary>
        public byte[] BinPayload
        {
            get { return (Payload); }
            set { Payload = value; }
        }
        /// <summary>
        /// Setting the combined buffer also pulls the message bytes out into Payload.
        /// EXTHeaderPayload and DHSPMsgExtendedHdr are left unchanged; DeSerializeExtended fills
        /// them from EXTPayload.
        /// </summary>
        public byte[] BinEXTPayload
        {
            get { return (EXTPayload); }
            set
            {
                EXTPayload = value;
                // The split uses the marshaled size of the header struct, not a length read from
                // the data.
                int headerLength = Marshal.SizeOf(DHSPMsgExtendedHdr);
                // A buffer no longer than the header leaves Payload as it was. For example, with a
                // 12-byte header, a 30-byte buffer yields an 18-byte Payload made of bytes 12 to
                // 29, while a 12-byte buffer yields nothing. A null value throws at .Length.
                if (EXTPayload.Length > headerLength)
                {
                    Payload = new byte[EXTPayload.Length - headerLength];
                    for (int i = headerLength; i < EXTPayload.Length; i++)
                        Payload[i - headerLength] = EXTPayload[i];
                }
            }
        }
        /// <summary>
        /// Same call as DeSerialize except that true is passed as the last argument to
        /// DeSerializeMsg.
        /// </summary>
        public eCM_DHSP_ErrorCodes DeSerializeHeader()
        {
            return (this.DeSerializeMsg(ref Payload, ref DHSPMsg, true));
        }
        public eCM_DHSP_ErrorCodes DeSerialize()
        {
            return (this.DeSerializeMsg(ref Payload, ref DHSPMsg, false));
        }
        /// <summary>
        /// Replaces Payload with the bytes that DeserializeXMLDHSP extracts from the received
        /// buffer and then decodes them into DHSPMsg. Any earlier Payload is discarded.
        /// </summary>
        public eCM_DHSP_ErrorCodes DeSerializeXML(byte[] RecvBuffer)
        {
            Payload = DeserializeXMLDHSP(RecvBuffer);
            //DeSerialize xml 
            return (this.DeSerializeMsg(ref Payload, ref DHSPMsg, false));
        }
        /// <summary>
        /// Same flow as DeSerializeXML, but the bytes are extracted with DeserializeXMLDHSPRequest.
        /// </summary>
        public eCM_DHSP_ErrorCodes DeSerializeXMLRequest(byte[] RecvBuffer)
        {
            Payload = DeserializeXMLDHSPRequest(RecvBuffer);
            return (this.DeSerializeMsg(ref Payload, ref DHSPMsg, false));
        }
        /// <summary>
        /// Decodes the header from EXTPayload and then the message from Payload. BinEXTPayload
        /// should therefore be set first, because its setter fills both arrays.
        /// </summary>
        public eCM_DHSP_ErrorCodes DeSerializeExtended()
        {
            eCM_DHSP_ErrorCodes enumErrorCode = this.DeSerializeExtendedHeader(ref EXTPayload, ref DHSPMsgExtendedHdr);
            if (enumErrorCode == eCM_DHSP_ErrorCodes.DHSP_VALID)
            {
                // The inner message is decoded only when the header decodes. The header is then
                // serialized again in either case, so EXTHeaderPayload reflects the parsed header
                // struct. A decode error is returned before that serialization's code.
                enumErrorCode = this.DeSerialize();
            }
            this.EXTHeaderPayload = new byte[Marshal.SizeOf(DHSPMsgExtendedHdr)];
            eCM_DHSP_ErrorCodes enumSerializeCode = this.SerializeExtendedHeader(ref DHSPMsgExtendedHdr, ref EXTHeaderPayload);
            if (enumErrorCode != eCM_DHSP_ErrorCodes.DHSP_VALID)
            {
                return (enumErrorCode);
            }
            return (enumSerializeCode);
        }
        /// <summary>
        /// Reads the hub class from the header branch chosen by the message type. Raw values at or
        /// above HUB_CLASS_LAST are all reported as HUB_CLASS_LAST, so an out-of-range value never
        /// becomes an undefined enum member.
        /// </summary>
        public eMHAL_HUB_CLASS eHubClass
        {
            get
            {
                UInt32 TempValue;
                if (IsBulkMsg(DHSPMsg.MHAL_msgType))
                    TempValue = DHSPMsg.MHAL_msg.bulk.MHAL_hdr.MHAL_hubClass;
                else
                    TempValue = DHSPMsg.MHAL_msg.msg.MHAL_hdr.MHAL_hubClass;

                if (TempValue >= (UInt32)eMHAL_HUB_CLASS.HUB_CLASS_LAST)
                {
                    return (eMHAL_HUB_CLASS.HUB_CLASS_LAST);
                }
                return ((eMHAL_HUB_CLASS)Enum.ToObject(typeof(eMHAL_HUB_CLASS), TempValue));
            }
            set
            {
                if (IsBulkMsg(DHSPMsg.MHAL_msgType))
                    DHSPMsg.MHAL_msg.bulk.MHAL_hdr.MHAL_hubClass = (UInt32)value;
                else
                    DHSPMsg.MHAL_msg.msg.MHAL_hdr.MHAL_hubClass = (UInt32)value;
            }
        }
        /// <summary>
        /// Kept in a separate field, not in DHSPMsg, so it does not depend on the message type and
        /// is not part of the serialized bytes.
        /// </summary>
        public DateTime dtServerTime
        {

            get { return m_serverTime; }
            set { m_serverTime = value; }
        }
        /// <summary>
        /// Converts the raw 32-bit header timestamp with ConvertToDateTime. Any conversion
        /// exception is passed to LogExceptionMsg, and DateTime.MinValue is returned.
        /// </summary>
        public DateTime dtMsgTimestamp
        {
            get
            {
                UInt32 TempValue;
                DateTime TempDateTime;
                try
                {

                    if (IsBulkMsg(DHSPMsg.MHAL_msgType))
                        TempValue = DHSPMsg.MHAL_msg.bulk.MHAL_hdr.msgTimestamp;
                    else
                        TempValue = DHSPMsg.MHAL_msg.msg.MHAL_hdr.msgTimestamp;
                    TempDateTime = ConvertToDateTime(TempValue);
                }

                catch (Exception Exce)
                {
                    LogExceptionMsg(Exce);
                    return (DateTime.MinValue);
                }
                return (TempDateTime);
            }
            set
            {
                if (IsBulkMsg(DHSPMsg.MHAL_msgType))
                    DHSPMsg.MHAL_msg.bulk.MHAL_hdr.msgTimestamp = ConvertDateTimeToMessenger(value);
                else
                    DHSPMsg.MHAL_msg.msg.MHAL_hdr.msgTimestamp = ConvertDateTimeToMessenger(value);
            }
        }
        /// <summary>
        /// The header stores expiry as an offset from msgTimestamp. The getter adds the two before
        /// converting, and the setter subtracts the current timestamp. For example, a timestamp of
        /// 1000 and an expiry of 300 read back as the instant for 1300, and setting 1300 stores 300
        /// again.
        /// </summary>
        public DateTime dtMsgExpiryTimestamp
        {
            get
            {
                UInt32 TempValue;
                DateTime TempDateTime;
                try
                {
                    if (IsBulkMsg(DHSPMsg.MHAL_msgType))
                    {
                        TempValue = DHSPMsg.MHAL_msg.bulk.MHAL_hdr.expiryTime;
                        TempValue += DHSPMsg.MHAL_msg.bulk.MHAL_hdr.msgTimestamp;
                    }
                    else
                    {
                        TempValue = DHSPMsg.MHAL_msg.msg.MHAL_hdr.expiryTime;
                        TempValue += DHSPMsg.MHAL_msg.msg.MHAL_hdr.msgTimestamp;
                    }
                    TempDateTime = ConvertToDateTime(TempValue);
                }

                catch (Exception Exce)
                {
                    LogExceptionMsg(Exce);
                    return (DateTime.MinValue);
                }
                return (TempDateTime);
            }
            set
            {
                // Because the current msgTimestamp is subtracted, dtMsgTimestamp has to be set
                // before this property, or the stored offset will be computed against the old
                // timestamp.
                UInt32 TempValue = 0;
                try
                {
                    TempValue = ConvertDateTimeToMessenger(value);
                    if (IsBulkMsg(DHSPMsg.MHAL_msgType))
                    {
                        // UInt32 subtraction in the default unchecked context wraps around when
                        // the expiry falls before the timestamp. For example, 900 minus 1000
                        // stores 4294967196.
                        TempValue -= DHSPMsg.MHAL_msg.bulk.MHAL_hdr.msgTimestamp;
                        DHSPMsg.MHAL_msg.bulk.MHAL_hdr.expiryTime = TempValue;
                    }
                    else
                    {
                        TempValue -= DHSPMsg.MHAL_msg.msg.MHAL_hdr.msgTimestamp;
                        DHSPMsg.MHAL_msg.msg.MHAL_hdr.expiryTime = TempValue;
                    }
                }
                catch (Exception Exce)
                {
                    LogExceptionMsg(Exce);
                }
            }

        }

        static void LogExceptionMsg(Exception e) { }
        public eMHAL_MSG_TYPE eMessageType
        {
            get { return (DHSPMsg.MHAL_msgType); }
            set { DHSPMsg.MHAL_msgType = value; }
        }
        /// <summary>
        /// Always uses the msg branch, whatever the message type.
        /// </summary>
        public eMHAL_HUB_ERROR_CODE eHubErrorCode
        {
            get { return (DHSPMsg.MHAL_msg.msg.MHAL_msg.hubError); }
            set { DHSPMsg.MHAL_msg.msg.MHAL_msg.hubError = value; }
        }
        /// <summary>
        /// TransactionID, HubID, DeviceID, DeviceType, Priority and MessageTag all follow one
        /// pattern: IsBulkMsg on the current type chooses the bulk or the msg header. Changing
        /// eMessageType afterwards makes these properties read the other header.
        /// </summary>
        public UInt32 TransactionID
        {
            get
            {
                if (IsBulkMsg(DHSPMsg.MHAL_msgType))
                    return (DHSPMsg.MHAL_msg.bulk.MHAL_hdr.transactionID);
                else
                    return (DHSPMsg.MHAL_msg.msg.MHAL_hdr.transactionID);
            }
            set
            {
                if (IsBulkMsg(DHSPMsg.MHAL_msgType))
                    DHSPMsg.MHAL_msg.bulk.MHAL_hdr.transactionID = value;
                else
                    DHSPMsg.MHAL_msg.msg.MHAL_hdr.transactionID = value;
            }
        }
        public UInt16 HubID
        {
            get
            {
                if (IsBulkMsg(DHSPMsg.MHAL_msgType))
                    return (DHSPMsg.MHAL_msg.bulk.MHAL_hdr.hubID);
                else
                    return (DHSPMsg.MHAL_msg.msg.MHAL_hdr.hubID);
            }
            set
            {
                if (IsBulkMsg(DHSPMsg.MHAL_msgType))
                    DHSPMsg.MHAL_msg.bulk.MHAL_hdr.hubID = value;
                else
                    DHSPMsg.MHAL_msg.msg.MHAL_hdr.hubID = value;
            }
        }
        public UInt16 DeviceID
        {
            get
            {
                if (IsBulkMsg(DHSPMsg.MHAL_msgType))
                    return (DHSPMsg.MHAL_msg.bulk.MHAL_hdr.deviceID);
                else
                    return (DHSPMsg.MHAL_msg.msg.MHAL_hdr.deviceID);
            }
            set
            {
                if (IsBulkMsg(DHSPMsg.MHAL_msgType))
                    DHSPMsg.MHAL_msg.bulk.MHAL_hdr.deviceID = value;
                else
                    DHSPMsg.MHAL_msg.msg.MHAL_hdr.deviceID = value;
            }
        }
        /// <summary>
        /// The external ID lives in a different struct depending on the type: commissioning data
        /// for COMISSION_HUB, the hub start body for HUB_START, the device assign body for
        /// DEVICE_ASSIGN, and the msg header for every other type.
        /// </summary>
        public UInt32 ExternalDeviceID
        {
            get
            {
                if (DHSPMsg.MHAL_msgType == eMHAL_MSG_TYPE.MHAL_MSG_CLASS_COMISSION_HUB)
                {
                    return DHSPMsg.MHAL_msg.bulk.MHAL_msg.commData.externalDeviceID;
                }
                else if (DHSPMsg.MHAL_msgType == eMHAL_MSG_TYPE.MHAL_MSG_CLASS_HUB_START)
                {
                    return DHSPMsg.MHAL_msg.msg.MHAL_msg.hubStart.externalID;
                }
                else if (DHSPMsg.MHAL_msgType == eMHAL_MSG_TYPE.MHAL_MSG_CLASS_DEVICE_ASSIGN)
                {
                    return DHSPMsg.MHAL_msg.msg.MHAL_msg.deviceAssign.externalID;
                }
                else
                {
                    // This fallback reads the msg header even when IsBulkMsg would report the type
                    // as bulk.
                    return (DHSPMsg.MHAL_msg.msg.MHAL_hdr.ExternalDeviceID);
                }
            }
            set
            {
                if (DHSPMsg.MHAL_msgType == eMHAL_MSG_TYPE.MHAL_MSG_CLASS_COMISSION_HUB)
                {
                    DHSPMsg.MHAL_msg.bulk.MHAL_msg.commData.externalDeviceID = value;
                }
                else if (DHSPMsg.MHAL_msgType == eMHAL_MSG_TYPE.MHAL_MSG_CLASS_HUB_START)
                {
                    DHSPMsg.MHAL_msg.msg.MHAL_msg.hubStart.externalID = value;
                }
                else if (DHSPMsg.MHAL_msgType == eMHAL_MSG_TYPE.MHAL_MSG_CLASS_DEVICE_ASSIGN)
                {
                    DHSPMsg.MHAL_msg.msg.MHAL_msg.deviceAssign.externalID = value;
                }
                else
                {
                    DHSPMsg.MHAL_msg.msg.MHAL_hdr.ExternalDeviceID = value;
                }
            }
        }
        /// <summary>
        /// For any type other than DEVICE_ASSIGN, the getter returns 0 and the setter drops the
        /// value.
        /// </summary>
        public byte DeviceJoiningFlag
        {
            get
            {
                if (DHSPMsg.MHAL_msgType == eMHAL_MSG_TYPE.MHAL_MSG_CLASS_DEVICE_ASSIGN)
                {
                    return DHSPMsg.MHAL_msg.msg.MHAL_msg.deviceAssign.flags;
                }
                else
                    return 0;
            }

            set
            {
                if (DHSPMsg.MHAL_msgType == eMHAL_MSG_TYPE.MHAL_MSG_CLASS_DEVICE_ASSIGN)
                {
                    DHSPMsg.MHAL_msg.msg.MHAL_msg.deviceAssign.flags = value;
                }

            }
        }
        /// <summary>
        /// Tests one flag bit in the device assign flags, independently of
        /// DeviceAssignIsDeviceLeave. Flags with both the join and the offline bits set make both
        /// properties true. For any other message type, both return false.
        /// </summary>
        public bool DeviceAssignIsDeviceJoin
        {
            get
            {
                if (DHSPMsg.MHAL_msgType == eMHAL_MSG_TYPE.MHAL_MSG_CLASS_DEVICE_ASSIGN)
                {
                    byte val = DHSPMsg.MHAL_msg.msg.MHAL_msg.deviceAssign.flags;

                    if ((val & (byte)eDeviceAssocFlag.MHAL_DEVICE_JOIN_FLAG) > 0) { return true; }
                    else return false;
                }
                else
                {
                    return false;
                }
            }
        }

        public bool DeviceAssignIsDeviceLeave
        {
            get
            {

                if (DHSPMsg.MHAL_msgType == eMHAL_MSG_TYPE.MHAL_MSG_CLASS_DEVICE_ASSIGN)
                {
                    byte val = DHSPMsg.MHAL_msg.msg.MHAL_msg.deviceAssign.flags;
                    // Bit 1 of the flags marks a device leave.
                    if ((val & (byte)eDeviceAssocFlag.MHAL_DEVICE_OFFLINE_FLAG) > 0) { return true; }
                    else return false;
                }
                else
                {
                    return false;
                }
            }
        }

        public byte DeviceType
        {
            get
            {
                if (IsBulkMsg(DHSPMsg.MHAL_msgType))
                    return (DHSPMsg.MHAL_msg.bulk.MHAL_hdr.deviceType);
                else
                    return (DHSPMsg.MHAL_msg.msg.MHAL_hdr.deviceType);
            }
            set
            {
                if (IsBulkMsg(DHSPMsg.MHAL_msgType))
                    DHSPMsg.MHAL_msg.bulk.MHAL_hdr.deviceType = value;
                else
                    DHSPMsg.MHAL_msg.msg.MHAL_hdr.deviceType = value;

            }
        }
        public byte Priority
        {
            get
            {
                if (IsBulkMsg(DHSPMsg.MHAL_msgType))
                    return (DHSPMsg.MHAL_msg.bulk.MHAL_hdr.priority);
                else
                    return (DHSPMsg.MHAL_msg.msg.MHAL_hdr.priority);
            }
            // Each write also sets unused1 in the same header to a fixed value, so setting
            // Priority changes two header fields.
            set
            {
                if (IsBulkMsg(DHSPMsg.MHAL_msgType))
                {
                    DHSPMsg.MHAL_msg.bulk.MHAL_hdr.priority = value;
                    DHSPMsg.MHAL_msg.bulk.MHAL_hdr.unused1 = 0x99;
                }
                else
                {
                    DHSPMsg.MHAL_msg.msg.MHAL_hdr.priority = value;
                    DHSPMsg.MHAL_msg.msg.MHAL_hdr.unused1 = 0x99;
                }
            }
        }

        /// <summary>
        /// Resets the bulk device status to zero counts and versions, with a fresh 32-entry
        /// deviceInfo array of default entries.
        /// </summary>
        public void InitDeviceStatus()
        {
            DHSPMsg.MHAL_msg.bulk.MHAL_msg.devStatus = new MHAL_DEVICE_STATUS();
            DHSPMsg.MHAL_msg.bulk.MHAL_msg.devStatus.deviceInfo = new MHAL_DEVICE_INFO[32];
            DHSPMsg.MHAL_msg.bulk.MHAL_msg.devStatus.hubDate = 0;
            DHSPMsg.MHAL_msg.bulk.MHAL_msg.devStatus.majorVer = 0;
            DHSPMsg.MHAL_msg.bulk.MHAL_msg.devStatus.minorVer = 0;
            DHSPMsg.MHAL_msg.bulk.MHAL_msg.devStatus.numDevices = 0;
        }

        /// <summary>
        /// Copies a DeviceStatus into the bulk device status body. All 32 entries are copied
        /// whatever numDevices says. Exceptions are written to Trace and not rethrown.
        /// </summary>
        public void SetDeviceStatus(ref DeviceStatus objDeviceStatus)
        {
            // A null argument leaves the current device status untouched.
            if (Object.Equals(objDeviceStatus, null)) { return; }
            try
            {
                DHSPMsg.MHAL_msg.bulk.MHAL_msg.devStatus = new MHAL_DEVICE_STATUS();
                DHSPMsg.MHAL_msg.bulk.MHAL_msg.devStatus.deviceInfo = new MHAL_DEVICE_INFO[32];
                DHSPMsg.MHAL_msg.bulk.MHAL_msg.devStatus.hubDate = objDeviceStatus.hubDate;
                DHSPMsg.MHAL_msg.bulk.MHAL_msg.devStatus.majorVer = objDeviceStatus.majorVer;
                DHSPMsg.MHAL_msg.bulk.MHAL_msg.devStatus.minorVer = objDeviceStatus.minorVer;
                DHSPMsg.MHAL_msg.bulk.MHAL_msg.devStatus.numDevices = objDeviceStatus.numDevices;
                // arDeviceInfo needs at least 32 entries. A shorter or null array throws inside
                // the loop, which leaves the entries before that point filled and the rest at
                // their defaults.
                for (int i = 0; i < 32; i++)
                {
                    // MHAL_DEVICE_INFO is a struct, so the local holds a copy that is written back
                    // by index after it is filled.
                    MHAL_DEVICE_INFO objMHALDeviceInfo = DHSPMsg.MHAL_msg.bulk.MHAL_msg.devStatus.deviceInfo[i];
                    DeviceInfo objDeviceInfo = objDeviceStatus.arDeviceInfo[i];

                    objMHALDeviceInfo.deviceID = objDeviceInfo.deviceID;
                    objMHALDeviceInfo.deviceType = objDeviceInfo.deviceType;
                    objMHALDeviceInfo.devStatus = objDeviceInfo.eStatus;
                    objMHALDeviceInfo.lastComm = ConvertDateTimeToMessenger(objDeviceInfo.LastComm);
                    objMHALDeviceInfo.pendingMsgs = objDeviceInfo.pendingMsgs;
                    objMHALDeviceInfo.commStatus = objDeviceInfo.commStatus;

                    DHSPMsg.MHAL_msg.bulk.MHAL_msg.devStatus.deviceInfo[i] = objMHALDeviceInfo;
                }
            }

            catch (Exception e)
            {
                System.Diagnostics.Trace.Write(e.Message);
            }
        }
        public byte MessageTag
        {
            get
            {
                if (IsBulkMsg(DHSPMsg.MHAL_msgType))
                    return (DHSPMsg.MHAL_msg.bulk.MHAL_hdr.msgTag);
                else
                    return (DHSPMsg.MHAL_msg.msg.MHAL_hdr.msgTag);
            }
            set
            {
                if (IsBulkMsg(DHSPMsg.MHAL_msgType))
                    DHSPMsg.MHAL_msg.bulk.MHAL_hdr.msgTag = value;
                else
                    DHSPMsg.MHAL_msg.msg.MHAL_hdr.msgTag = value;
            }
        }

        /// <summary>
        /// Gathers the six single-byte MAC fields into a new array from the HUB_START,
        /// DEVICE_ASSIGN or INTERNAL_HUB_ADDED body, depending on the type. For any other type it
        /// returns null.
        /// </summary>
        public byte[] HubMACAddress
        {
            get
            {
                if (DHSPMsg.MHAL_msgType == eMHAL_MSG_TYPE.MHAL_MSG_CLASS_HUB_START)
                {
                    byte[] hubMAC = new byte[6];
                    hubMAC[0] = DHSPMsg.MHAL_msg.msg.MHAL_msg.hubStart.hubMAC1;
                    hubMAC[1] = DHSPMsg.MHAL_msg.msg.MHAL_msg.hubStart.hubMAC2;
                    hubMAC[2] = DHSPMsg.MHAL_msg.msg.MHAL_msg.hubStart.hubMAC3;
                    hubMAC[3] = DHSPMsg.MHAL_msg.msg.MHAL_msg.hubStart.hubMAC4;
                    hubMAC[4] = DHSPMsg.MHAL_msg.msg.MHAL_msg.hubStart.hubMAC5;
                    hubMAC[5] = DHSPMsg.MHAL_msg.msg.MHAL_msg.hubStart.hubMAC6;
                    return hubMAC;
                }
                else if (DHSPMsg.MHAL_msgType == eMHAL_MSG_TYPE.MHAL_MSG_CLASS_DEVICE_ASSIGN)
                {
                    byte[] hubMAC = new byte[6];
                    hubMAC[0] = DHSPMsg.MHAL_msg.msg.MHAL_msg.deviceAssign.hubMAC1;
                    hubMAC[1] = DHSPMsg.MHAL_msg.msg.MHAL_msg.deviceAssign.hubMAC2;
                    hubMAC[2] = DHSPMsg.MHAL_msg.msg.MHAL_msg.deviceAssign.hubMAC3;
                    hubMAC[3] = DHSPMsg.MHAL_msg.msg.MHAL_msg.deviceAssign.hubMAC4;
                    hubMAC[4] = DHSPMsg.MHAL_msg.msg.MHAL_msg.deviceAssign.hubMAC5;
                    hubMAC[5] = DHSPMsg.MHAL_msg.msg.MHAL_msg.deviceAssign.hubMAC6;
                    return hubMAC;
                }
                else if (DHSPMsg.MHAL_msgType == eMHAL_MSG_TYPE.MHAL_MSG_CLASS_INTERNAL_HUB_ADDED)
                {
                    byte[] hubMAC = new byte[6];
                    hubMAC[0] = DHSPMsg.MHAL_msg.msg.MHAL_msg.hubCommissioningRequest.hubMAC1;
                    hubMAC[1] = DHSPMsg.MHAL_msg.msg.MHAL_msg.hubCommissioningRequest.hubMAC2;
                    hubMAC[2] = DHSPMsg.MHAL_msg.msg.MHAL_msg.hubCommissioningRequest.hubMAC3;
                    hubMAC[3] = DHSPMsg.MHAL_msg.msg.MHAL_msg.hubCommissioningRequest.hubMAC4;
                    hubMAC[4] = DHSPMsg.MHAL_msg.msg.MHAL_msg.hubCommissioningRequest.hubMAC5;
                    hubMAC[5] = DHSPMsg.MHAL_msg.msg.MHAL_msg.hubCommissioningRequest.hubMAC6;
                    return hubMAC;
                }
                else
                    return null;
            }
            // Only value[0] to value[5] are read, so a shorter array throws
            // IndexOutOfRangeException and longer arrays are truncated. For other message types
            // the value is ignored.
            set
            {
                if (DHSPMsg.MHAL_msgType == eMHAL_MSG_TYPE.MHAL_MSG_CLASS_HUB_START)
                {
                    DHSPMsg.MHAL_msg.msg.MHAL_msg.hubStart.hubMAC1 = value[0];
                    DHSPMsg.MHAL_msg.msg.MHAL_msg.hubStart.hubMAC2 = value[1];
                    DHSPMsg.MHAL_msg.msg.MHAL_msg.hubStart.hubMAC3 = value[2];
                    DHSPMsg.MHAL_msg.msg.MHAL_msg.hubStart.hubMAC4 = value[3];
                    DHSPMsg.MHAL_msg.msg.MHAL_msg.hubStart.hubMAC5 = value[4];
                    DHSPMsg.MHAL_msg.msg.MHAL_msg.hubStart.hubMAC6 = value[5];
                }
                else if (DHSPMsg.MHAL_msgType == eMHAL_MSG_TYPE.MHAL_MSG_CLASS_DEVICE_ASSIGN)
                {
                    DHSPMsg.MHAL_msg.msg.MHAL_msg.deviceAssign.hubMAC1 = value[0];
                    DHSPMsg.MHAL_msg.msg.MHAL_msg.deviceAssign.hubMAC2 = value[1];
                    DHSPMsg.MHAL_msg.msg.MHAL_msg.deviceAssign.hubMAC3 = value[2];
                    DHSPMsg.MHAL_msg.msg.MHAL_msg.deviceAssign.hubMAC4 = value[3];
                    DHSPMsg.MHAL_msg.msg.MHAL_msg.deviceAssign.hubMAC5 = value[4];
                    DHSPMsg.MHAL_msg.msg.MHAL_msg.deviceAssign.hubMAC6 = value[5];
                }
                else if (DHSPMsg.MHAL_msgType == eMHAL_MSG_TYPE.MHAL_MSG_CLASS_INTERNAL_HUB_ADDED)
                {
                    DHSPMsg.MHAL_msg.msg.MHAL_msg.hubCommissioningRequest.hubMAC1 = value[0];
                    DHSPMsg.MHAL_msg.msg.MHAL_msg.hubCommissioningRequest.hubMAC2 = value[1];
                    DHSPMsg.MHAL_msg.msg.MHAL_msg.hubCommissioningRequest.hubMAC3 = value[2];
                    DHSPMsg.MHAL_msg.msg.MHAL_msg.hubCommissioningRequest.hubMAC4 = value[3];
                    DHSPMsg.MHAL_msg.msg.MHAL_msg.hubCommissioningRequest.hubMAC5 = value[4];
                    DHSPMsg.MHAL_msg.msg.MHAL_msg.hubCommissioningRequest.hubMAC6 = value[5];
                }
            }
        }

        /// <summary>
        /// Gives the raw 32-bit currentTime. SetGetLockTimeCurrentTime and SetGetHubTimeCurrentTime
        /// expose the same field through ConvertToDateTime and ConvertDateTimeToMessenger.
        /// </summary>
        public UInt32 SetGetLockTimeCurrentTimeRaw
        {
            get { return (DHSPMsg.MHAL_msg.msg.MHAL_msg.dateTime.currentTime); }
            set { DHSPMsg.MHAL_msg.msg.MHAL_msg.dateTime.currentTime = value; }
        }

        /// <summary>
        /// The LockTime properties and the HubTime properties read and write the same dateTime
        /// fields, so setting one family overwrites the other.
        /// </summary>
        public DateTime SetGetLockTimeCurrentTime
        {
            get
            {
                return ConvertToDateTime(DHSPMsg.MHAL_msg.msg.MHAL_msg.dateTime.currentTime);
            }
            set
            {
                DHSPMsg.MHAL_msg.msg.MHAL_msg.dateTime.currentTime = ConvertDateTimeToMessenger(value);
            }
        }
        public UInt32 SetGetLockTimeDateTimeEventMask
        {
            get { return (DHSPMsg.MHAL_msg.msg.MHAL_msg.dateTime.eDateTimeEventFilter); }
            set { DHSPMsg.MHAL_msg.msg.MHAL_msg.dateTime.eDateTimeEventFilter = value; }
        }

        public byte SetGetLockTimeSet
        {
            get { return (DHSPMsg.MHAL_msg.msg.MHAL_msg.dateTime.set); }
            set { DHSPMsg.MHAL_msg.msg.MHAL_msg.dateTime.set = value; }
        }
        /// <summary>
        /// The door-ajar periods, guest levels mask, wake-up interval and UTC offset are read and
        /// written in the msg branch's dateTime body without any type check.
        /// </summary>
        public byte SetGetGuestDoorAjarShortPeriod
        {
            get { return (DHSPMsg.MHAL_msg.msg.MHAL_msg.dateTime.GuestDoorAjarShortPeriod); }
            set { DHSPMsg.MHAL_msg.msg.MHAL_msg.dateTime.GuestDoorAjarShortPeriod = value; }
        }
        public byte SetGetGuestDoorAjarLongPeriod
        {
            get { return (DHSPMsg.MHAL_msg.msg.MHAL_msg.dateTime.GuestDoorAjarLongPeriod); }
            set { DHSPMsg.MHAL_msg.msg.MHAL_msg.dateTime.GuestDoorAjarLongPeriod = value; }
        }
        public byte SetGetStaffDoorAjarShortPeriod
        {
            get { return (DHSPMsg.MHAL_msg.msg.MHAL_msg.dateTime.StaffDoorAjarShortPeriod); }
            set { DHSPMsg.MHAL_msg.msg.MHAL_msg.dateTime.StaffDoorAjarShortPeriod = value; }
        }
        public byte SetGetStaffDoorAjarLongPeriod
        {
            get { return (DHSPMsg.MHAL_msg.msg.MHAL_msg.dateTime.StaffDoorAjarLongPeriod); }
            set { DHSPMsg.MHAL_msg.msg.MHAL_msg.dateTime.StaffDoorAjarLongPeriod = value; }
        }

        public UInt32 SetGetGuestLevelsMask
        {
            get { return (DHSPMsg.MHAL_msg.msg.MHAL_msg.dateTime.GuestLevelsMask); }
            set { DHSPMsg.MHAL_msg.msg.MHAL_msg.dateTime.GuestLevelsMask = value; }
        }
        public byte SetGetWakeUpInterval
        {
            get { return (DHSPMsg.MHAL_msg.msg.MHAL_msg.dateTime.WakeUpInterval); }
            set { DHSPMsg.MHAL_msg.msg.MHAL_msg.dateTime.WakeUpInterval = value; }
        }

        public UInt16 SetGetUTC_offset
        {
            get { return (DHSPMsg.MHAL_msg.msg.MHAL_msg.dateTime.UTC_offset); }
            set { DHSPMsg.MHAL_msg.msg.MHAL_msg.dateTime.UTC_offset = value; }
        }

        /// <summary>
        /// Same field and conversion as SetGetLockTimeCurrentTime.
        /// </summary>
        public DateTime SetGetHubTimeCurrentTime
        {
            get { return ConvertToDateTime(DHSPMsg.MHAL_msg.msg.MHAL_msg.dateTime.currentTime); }
            set { DHSPMsg.MHAL_msg.msg.MHAL_msg.dateTime.currentTime = ConvertDateTimeToMessenger(value); }
        }
        public UInt32 SetGetHubTimeDateTimeEventMask
        {
            get { return (DHSPMsg.MHAL_msg.msg.MHAL_msg.dateTime.eDateTimeEventFilter); }
            set { DHSPMsg.MHAL_msg.msg.MHAL_msg.dateTime.eDateTimeEventFilter = value; }
        }

        public byte SetGetHubTimeSet
        {
            get { return (DHSPMsg.MHAL_msg.msg.MHAL_msg.dateTime.set); }
            set { DHSPMsg.MHAL_msg.msg.MHAL_msg.dateTime.set = value; }
        }

    }
}
