/*
 * Converts DHSP messages held in an MHAL_DHSP into byte arrays for sending, and rebuilds the
 * extended header from received bytes, by copying structures through unmanaged memory with
 * Marshal. SerializeMsg is the entry point for messages: bulk types go to SerializeBulkMsg, which
 * wraps the bulk header and the matching payload in a type-specific structure, while other types
 * copy one union member into an MHAL_DHSP_SER. Every path ends in Serialize, which writes a
 * structure into a native block of its own size and copies that block out; DeSerialize does the
 * reverse. The metadata branch also reads class state (MetaDataMessage, TransactionID, HubID,
 * HubMACAddress, the two timestamps, DeviceID) and appends the metadata message's own bytes after
 * the wrapper. The two helpers log and rethrow, and the four methods that call them turn any
 * exception into INVALID_MESSAGE_MARSHALING.
 */
using System;
using System.Collections.Generic;

// Includes for marshalling
using System.Runtime.InteropServices;
using EVVETIA.Wireless.BLayer.WirelessTools;

namespace EVVETIA.MESSENGERNET.BLayer.MESSENGERNETTools
{
    /// <summary>
    /// This class is used to wrap DHSP message structures and marshalling operation.
    /// It private members are used to reassemble the original message from where it was
    /// captured by the message monitor from the server.
    /// 
    /// This class basically has the ability to:
    /// -Marshal DHSP structures to a serialized version (byte array) - SerializeMsg()
    /// -Unmarshal serialized structures (byte array) to the original structures - DeSerializeMsg()
    /// </summary>
    public partial class CM_DHSP : CBaseWorkingClass, ICloneable
    {

        /// <summary>
        /// Round-trips a LockAuditDescriptor twice: once through Serialize and DeSerialize, and
        /// once with the same Marshal calls written inline. The rebuilt copies stay in locals and
        /// are never returned.
        /// </summary>
        public void TestMarshalling()
        {
            LockAuditDescriptor la;
            //- testing passing of intermediary message types
            la = new LockAuditDescriptor();
            // The credential array is sized by the descriptor's own constant, and every byte is
            // set to 0x43.
            la.CredentialId = new byte[LockAuditDescriptor.AUDIT_CREDENTIALID_SIZE];
            for (int i = 0; i < la.CredentialId .Length; i++) la.CredentialId[i] = 0x43;

            la.EventCode = 0x45;
            la.ReasonCode = 0xab;
            la.SeqNb = 99666;
            la.Timestamp = 0;
            la.TransactionId = 11123;

            // Marshal.SizeOf gives the unmanaged layout size, so serBytes holds exactly one
            // marshalled descriptor.
            byte[] serBytes = Serialize(la, Marshal.SizeOf(la));
            LockAuditDescriptor laMessage;
            laMessage = new LockAuditDescriptor();
            laMessage.CredentialId = new byte[LockAuditDescriptor.AUDIT_CREDENTIALID_SIZE];
            // DeSerialize replaces the object held by oAudit with the instance that PtrToStructure
            // creates, so the result has to be read back from oAudit rather than from laMessage.
            object oAudit = laMessage;
            DeSerialize(ref serBytes, Marshal.SizeOf(laMessage), laMessage.GetType(), ref oAudit);
            laMessage = (LockAuditDescriptor)oAudit;

            // The same round trip is done inline. Both native blocks stay allocated until the two
            // FreeHGlobal calls at the end.
            IntPtr bPtr = Marshal.AllocHGlobal(Marshal.SizeOf(la));
            Marshal.StructureToPtr(la, bPtr, false);
            byte[] myByteArray = new byte[Marshal.SizeOf(la)];
            Marshal.Copy(bPtr, myByteArray, 0, Marshal.SizeOf(la));

            LockAuditDescriptor laMessage2;
            laMessage2 = new LockAuditDescriptor();
            laMessage2.CredentialId = new byte[LockAuditDescriptor.AUDIT_CREDENTIALID_SIZE];
            IntPtr myPtr = Marshal.AllocHGlobal(Marshal.SizeOf(laMessage2));
            Marshal.Copy(myByteArray, 0, myPtr, Marshal.SizeOf(laMessage2));
            laMessage2 = (LockAuditDescriptor)Marshal.PtrToStructure(myPtr, laMessage2.GetType());
            Marshal.FreeHGlobal(bPtr);
            Marshal.FreeHGlobal(myPtr);

            //- testing passing of intermediary message types
            LockStatusDescriptor lInfo;
            lInfo = new LockStatusDescriptor();
            lInfo.LockID = 0x0000;
            lInfo.ConfigTimestamp = 99;


        }

        /// <summary>
        /// True only for MHAL_MSG_CLASS_INTERROGATE, the class that SerializeBulkMsg serializes as
        /// bulk audits and SerializeMsg rejects.
        /// </summary>
        private bool IsAuditMsg(MHAL_DHSP hdr)
        {
            if (hdr.MHAL_msgType == eMHAL_MSG_TYPE.MHAL_MSG_CLASS_INTERROGATE)
                return true;
            else
                return false;
        }

        /// <summary>
        /// True only for MHAL_MSG_CLASS_FIRMWARE, which SerializeMsg serializes as a single message
        /// carrying the fwupdate payload.
        /// </summary>
        private bool IsFirmwareMsg(MHAL_DHSP hdr)
        {
            if (hdr.MHAL_msgType == eMHAL_MSG_TYPE.MHAL_MSG_CLASS_FIRMWARE)
                return true;
            else
                return false;
        }

        /// <summary>
        /// True only for MHAL_MSG_CLASS_DEVICE_STATUS, which only SerializeBulkMsg accepts.
        /// </summary>
        private bool IsDeviceStatusMsg(MHAL_DHSP hdr)
        {
            if (hdr.MHAL_msgType == eMHAL_MSG_TYPE.MHAL_MSG_CLASS_DEVICE_STATUS)
                return true;
            else
                return false;
        }

        //- general serialization
        private byte[] Serialize(object AStruct, int structLen)
        {
            // bPtr starts at zero so that the finally block can always call FreeHGlobal;
            // FreeHGlobal does nothing when it is given IntPtr.Zero.
            IntPtr bPtr = IntPtr.Zero;
            try
            {
                bPtr = Marshal.AllocHGlobal(structLen);

                if (bPtr == IntPtr.Zero)
                {
                    throw new Exception("Unable to allocate memory to marshal " + AStruct.ToString());
                }
                // fDeleteOld is false because the block has just been allocated and holds no
                // earlier structure to release.
                Marshal.StructureToPtr(AStruct, bPtr, false);
                byte[] byteArray = new byte[structLen];
                // Exactly structLen bytes are copied. Every caller passes Marshal.SizeOf of the
                // same object, so the array length equals the unmanaged layout size.
                Marshal.Copy(bPtr, byteArray, 0, structLen);
                return byteArray;

            }
            catch (Exception ex)
            {
                // The caller's own catch turns the failure into its error code.
                LogExceptionMsg(ex);
                throw;
            }
            finally
            {
                // The block is freed on success and on failure. The returned array is managed and
                // does not depend on the freed memory.
                Marshal.FreeHGlobal(bPtr);
            }
        }

        /// <summary>
        /// Copies structLen bytes from the array into native memory and rebuilds a structure of
        /// structType from them. On failure the exception is logged and thrown again, so the
        /// caller's catch reports the failed read.
        /// </summary>
        private void DeSerialize(ref byte[] MyByteArray, int structLen, Type structType, ref object DestObj)
        {
            IntPtr myPtr = IntPtr.Zero;
            try
            {
                myPtr = Marshal.AllocHGlobal(structLen);
                Marshal.Copy(MyByteArray, 0, myPtr, structLen);
                // PtrToStructure builds a new instance from the native bytes, so this replaces
                // whatever DestObj held before. The block can then be freed because the result
                // owns its own copies.
                DestObj = Marshal.PtrToStructure(myPtr, structType);

            }
            catch (Exception ex)
            {
                LogExceptionMsg(ex);
                throw;
            }
            finally
            {
                Marshal.FreeHGlobal(myPtr);
            }
        }

        /// <summary>
        /// For each bulk type, copies the signature, the type, the bulk header and the matching
        /// payload member from AGMsg.MHAL_msg.bulk into a wrapper, then marshals that wrapper into
        /// SendBuf. Unlisted types return INVALID_MESSAGE_TYPE and leave SendBuf unchanged. The
        /// metadata case builds its payload from class state instead of from AGMsg.
        /// </summary>
        private eCM_DHSP_ErrorCodes SerializeBulkMsg(ref MHAL_DHSP AGMsg, ref byte[] SendBuf)
        {
            MHAL_DHSP_BULK_SER_HUB_COMMISSION mhal_commdata;
            MHAL_DHSP_BULK_SER_AUDITS mhal_audits;
            MHAL_DHSP_BULK_SER_DEVICES mhal_devstats;
            MHAL_DHSP_SER_HUBSTATS_STATUS mhal_hubstats;
            MHAL_DHSP_SER_FIRMWARE_STATUS mhal_firmwarestatus;
            MHAL_DHSP_SER_FIRMWARE_XSTATUS mhal_firmwarexstatus;
            MHAL_DHSP_SER_METADATA_ATTRIBUTS mhal_metadataAttributs;

            XDHSP myMsg;
            int macLen;
            TimeSpan ttl;

            try
            {
                switch (AGMsg.MHAL_msgType)
                {
                    // Commissioning data travels in the hubCommission member of the wrapper.
                    case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_COMISSION_HUB:
                        {
                            mhal_commdata = new MHAL_DHSP_BULK_SER_HUB_COMMISSION();
                            mhal_commdata.MHAL_signature = AGMsg.MHAL_signature;
                            mhal_commdata.msg = new MHAL_DHSP_BULK_HUB_COMMISSION();
                            mhal_commdata.MHAL_msgType = AGMsg.MHAL_msgType;
                            mhal_commdata.msg.MHAL_hdr = AGMsg.MHAL_msg.bulk.MHAL_hdr;
                            mhal_commdata.msg.hubCommission = AGMsg.MHAL_msg.bulk.MHAL_msg.commData;
                            SendBuf = Serialize(mhal_commdata, Marshal.SizeOf(mhal_commdata));


                        }
                        break;

                    // Interrogate messages are sent as bulk audit data.
                    case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_INTERROGATE:
                        {
                            mhal_audits = new MHAL_DHSP_BULK_SER_AUDITS();
                            mhal_audits.MHAL_signature = AGMsg.MHAL_signature;
                            mhal_audits.msg = new MHAL_DHSP_BULK_AUDITS();
                            mhal_audits.MHAL_msgType = AGMsg.MHAL_msgType;
                            mhal_audits.msg.MHAL_hdr = AGMsg.MHAL_msg.bulk.MHAL_hdr;

                            mhal_audits.msg.auditData = AGMsg.MHAL_msg.bulk.MHAL_msg.auditData;
                            SendBuf = Serialize(mhal_audits, Marshal.SizeOf(mhal_audits));

                        }
                        break;
                    case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_DEVICE_STATUS:
                        {
                            mhal_devstats = new MHAL_DHSP_BULK_SER_DEVICES();
                            mhal_devstats.MHAL_signature = AGMsg.MHAL_signature;
                            mhal_devstats.msg = new MHAL_DHSP_BULK_DEVICES();
                            mhal_devstats.MHAL_msgType = AGMsg.MHAL_msgType;
                            mhal_devstats.msg.MHAL_hdr = AGMsg.MHAL_msg.bulk.MHAL_hdr;
                            mhal_devstats.msg.devStatus = AGMsg.MHAL_msg.bulk.MHAL_msg.devStatus;
                            SendBuf = Serialize(mhal_devstats, Marshal.SizeOf(mhal_devstats));

                        }
                        break;

                    case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_GET_LOCK_STATS:
                        {
                            mhal_hubstats = new MHAL_DHSP_SER_HUBSTATS_STATUS();
                            mhal_hubstats.MHAL_signature = AGMsg.MHAL_signature;
                            mhal_hubstats.msg = new MHAL_DHSP_BULK_HUBSTATS_STATUS();
                            mhal_hubstats.MHAL_msgType = AGMsg.MHAL_msgType;
                            mhal_hubstats.msg.MHAL_hdr = AGMsg.MHAL_msg.bulk.MHAL_hdr;
                            mhal_hubstats.msg.hubStatsStatus = AGMsg.MHAL_msg.bulk.MHAL_msg.hubSTATSStatus;
                            SendBuf = Serialize(mhal_hubstats, Marshal.SizeOf(mhal_hubstats));

                        }
                        break;

                    // Uses the same wrapper and payload as MHAL_MSG_CLASS_GET_LOCK_STATS, so the
                    // two byte layouts differ only in MHAL_msgType.
                    case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_INTERNAL_GET_HUB_INFO:
                        {
                            mhal_hubstats = new MHAL_DHSP_SER_HUBSTATS_STATUS();
                            mhal_hubstats.MHAL_signature = AGMsg.MHAL_signature;
                            mhal_hubstats.msg = new MHAL_DHSP_BULK_HUBSTATS_STATUS();
                            mhal_hubstats.MHAL_msgType = AGMsg.MHAL_msgType;
                            mhal_hubstats.msg.MHAL_hdr = AGMsg.MHAL_msg.bulk.MHAL_hdr;
                            mhal_hubstats.msg.hubStatsStatus = AGMsg.MHAL_msg.bulk.MHAL_msg.hubSTATSStatus;
                            SendBuf = Serialize(mhal_hubstats, Marshal.SizeOf(mhal_hubstats));

                        }
                        break;

                    case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_FIRMWARE_STATUS:
                        {
                            mhal_firmwarestatus = new MHAL_DHSP_SER_FIRMWARE_STATUS();
                            mhal_firmwarestatus.MHAL_signature = AGMsg.MHAL_signature;
                            mhal_firmwarestatus.msg = new MHAL_DHSP_BULK_FIRMWARE_STATUS();
                            mhal_firmwarestatus.MHAL_msgType = AGMsg.MHAL_msgType;
                            mhal_firmwarestatus.msg.MHAL_hdr = AGMsg.MHAL_msg.bulk.MHAL_hdr;
                            mhal_firmwarestatus.msg.firmwareStatus = AGMsg.MHAL_msg.bulk.MHAL_msg.firmwareStatus;
                            SendBuf = Serialize(mhal_firmwarestatus, Marshal.SizeOf(mhal_firmwarestatus));

                        }
                        break;

                    // FIRMWARE_XSTATUS is also in SerializeMsg's list of types without a payload.
                    // IsBulkMsg decides which path runs, before either switch is reached.
                    case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_FIRMWARE_XSTATUS:
                        {
                            mhal_firmwarexstatus = new MHAL_DHSP_SER_FIRMWARE_XSTATUS();
                            mhal_firmwarexstatus.MHAL_signature = AGMsg.MHAL_signature;
                            mhal_firmwarexstatus.msg = new MHAL_DHSP_BULK_FIRMWARE_XSTATUS();
                            mhal_firmwarexstatus.MHAL_msgType = AGMsg.MHAL_msgType;
                            mhal_firmwarexstatus.msg.MHAL_hdr = AGMsg.MHAL_msg.bulk.MHAL_hdr;
                            mhal_firmwarexstatus.msg.firmwareXStatus = AGMsg.MHAL_msg.bulk.MHAL_msg.firmwareXStatus;
                            SendBuf = Serialize(mhal_firmwarexstatus, Marshal.SizeOf(mhal_firmwarexstatus));

                        }
                        break;

                    // Only the wrapper header comes from AGMsg. The payload is the separately
                    // serialized MetaDataMessage, which is appended after the wrapper bytes.
                    case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_META_ATTRIBUTS:
                        {
                            mhal_metadataAttributs = new MHAL_DHSP_SER_METADATA_ATTRIBUTS();
                            mhal_metadataAttributs.MHAL_signature = AGMsg.MHAL_signature;
                            mhal_metadataAttributs.msg = new MHAL_DHSP_BULK_METADATA_ATTRIBUTS();
                            mhal_metadataAttributs.MHAL_msgType = AGMsg.MHAL_msgType;
                            mhal_metadataAttributs.msg.MHAL_hdr = AGMsg.MHAL_msg.bulk.MHAL_hdr;

                            myMsg = MetaDataMessage.GetMessage();

                            // Transaction and gateway identifiers come from the class's own state,
                            // not from AGMsg.
                            myMsg.TransactionID = TransactionID;
                            myMsg.GatewayID = HubID;

                            // The MAC bytes are copied from index 0. If an existing
                            // GatewayUniqueID is shorter than HubMACAddress, CopyTo throws, and
                            // the catch returns INVALID_MESSAGE_MARSHALING.
                            if (HubMACAddress != null)
                            {
                                if (myMsg.GatewayUniqueID == null)
                                {
                                    myMsg.GatewayUniqueID = new byte[6];
                                }

                                HubMACAddress.CopyTo(myMsg.GatewayUniqueID, 0);
                            }
                            else
                            {
                                // Without a hub MAC, the gateway unique ID becomes six bytes of
                                // 0xff.
                                myMsg.GatewayUniqueID = new byte[6];
                                for (macLen = 0; macLen < 6; macLen++)
                                    myMsg.GatewayUniqueID[macLen] = 0xff;

                            }

                            myMsg.MessageTime = dtMsgTimestamp;

                            // The TTL counts the whole minutes of the span, days included. A
                            // negative span yields a negative count.
                            ttl = TimeSpan.FromTicks(dtMsgExpiryTimestamp.Ticks - dtMsgTimestamp.Ticks);
                            int ttl_min = (int)ttl.TotalMinutes;
                            // A zero count is raised to 1. Because the cast truncates toward zero,
                            // this covers any span shorter than one minute in either direction,
                            // for example 30 seconds.
                            if (ttl_min == 0)
                            {
                                ttl_min = 1;
                            }
                            // Convert.ToByte accepts only 0 to 255. A span of 4 hours 16 minutes
                            // gives 256 and throws OverflowException, as does any negative count.
                            // The catch below reports either case as INVALID_MESSAGE_MARSHALING. A
                            // 90-minute span gives a TTL of 90.
                            myMsg.MessageTTL = Convert.ToByte(ttl_min);
                            myMsg.Priority = 0xff;

                            myMsg.DeviceID = DeviceID;
                            // A DeviceID above zero marks a door handle; zero or a negative value
                            // marks the gateway.
                            if (DeviceID > 0)
                                myMsg.DeviceType = eDeviceTypes.DEV_TYPE_DOORHANDLE;
                            else
                                myMsg.DeviceType = eDeviceTypes.DEV_TYPE_GATEWAY;

                            // Runs after myMsg has been filled. A metadata class outside the two
                            // accepted values stops the message with INVALID_MESSAGE_MARSHALING
                            // before anything is marshalled.
                            if (!IsMetaDataMessage()) return eCM_DHSP_ErrorCodes.INVALID_MESSAGE_MARSHALING;

                            // HeaderSize is the sum of the two XDHSP header constants. Together
                            // with the fixed 412, it sets the largest accepted metadata result.
                            // Adding MhalHeaderSize gives the fixed length of SendBuf.
                            int HeaderSize = XDHSP.M_XDHSP_HEADER_SIZE + XDHSP.M_XDHSP_HEADER_SIZE_EXTENDED;
                            int MhalHeaderSize = 36;

                            byte[] resultBuffer = MetaDataMessage.Serialize(false);

                            // SendBuf always has length HeaderSize + 412 + MhalHeaderSize. The
                            // wrapper bytes go first, the metadata bytes follow, and any remaining
                            // bytes stay zero. Both copies fit only while the wrapper's marshalled
                            // size is no more than MhalHeaderSize; otherwise CopyTo throws and the
                            // catch handles it.
                            if (resultBuffer.Length <= HeaderSize + 412)
                            {
                                byte[] msgBuffer = Serialize(mhal_metadataAttributs, Marshal.SizeOf(mhal_metadataAttributs));
                                SendBuf = new byte[HeaderSize + 412 + MhalHeaderSize];
                                msgBuffer.CopyTo(SendBuf, 0);
                                resultBuffer.CopyTo(SendBuf, msgBuffer.Length);

                            }
                            else
                            {
                                // A longer metadata result is rejected before SendBuf is replaced,
                                // so the caller's buffer stays unchanged.
                                return eCM_DHSP_ErrorCodes.INVALID_MESSAGE_TYPE_SIZE;
                            }
                        }
                        break;

                    default:
                        {
                            return eCM_DHSP_ErrorCodes.INVALID_MESSAGE_TYPE;
                        }

                }

                // Reached only by the cases that break out of the switch after filling SendBuf.
                return eCM_DHSP_ErrorCodes.DHSP_VALID;
            }
            catch (Exception ex)
            {
                LogExceptionMsg(ex);
            }
            // Reached only after a caught exception. In the metadata branch, SendBuf may already
            // have been replaced by the new array before a copy failed.
            return eCM_DHSP_ErrorCodes.INVALID_MESSAGE_MARSHALING;

        }

        /// <summary>
        /// True only when MetaDataMessage reports one of the two listed class values; any other
        /// class gives false.
        /// </summary>
        private bool IsMetaDataMessage()
        {
            switch (MetaDataMessage.GetMessageClass())
            {
                case (eLegacyMessageClass)0x1001:
                case (eLegacyMessageClass)0x1002:
                    return true;
                default:
                    return false;

            }

        }

        /// <summary>
        /// A null GuestStaffName is replaced with a zeroed 96-byte array before marshalling.
        /// ExtendedHdr is passed by ref, so the caller's header keeps that array afterwards. Any
        /// marshalling failure is logged and returned as INVALID_MESSAGE_MARSHALING.
        /// </summary>
        private eCM_DHSP_ErrorCodes SerializeExtendedHeader(ref MHAL_DHSP_EXT_HEADER ExtendedHdr, ref byte[] SendBuf)
        {
            try
            {
                if (ExtendedHdr.GuestStaffName == null)
                {
                    ExtendedHdr.GuestStaffName = new byte[96];
                }

                SendBuf = Serialize(ExtendedHdr, Marshal.SizeOf(ExtendedHdr));

                return eCM_DHSP_ErrorCodes.DHSP_VALID;
            }
            catch (Exception ex)
            {
                LogExceptionMsg(ex);
            }
            return eCM_DHSP_ErrorCodes.INVALID_MESSAGE_MARSHALING;

        }

        /// <summary>
        /// Bulk types are handed whole to SerializeBulkMsg and return its result. Every other type
        /// is wrapped with the single-message header, receives the one union member that matches
        /// its type, and is marshalled into SendBuf.
        /// </summary>
        private eCM_DHSP_ErrorCodes SerializeMsg(ref MHAL_DHSP AGMsg, ref byte[] SendBuf)
        {
            MHAL_DHSP_SER mhal_msg;

            try
            {
                if (IsBulkMsg(AGMsg.MHAL_msgType))
                {
                    return SerializeBulkMsg(ref AGMsg, ref SendBuf);
                }

                mhal_msg = new MHAL_DHSP_SER();
                mhal_msg.MHAL_msgType = AGMsg.MHAL_msgType;
                mhal_msg.MHAL_signature = AGMsg.MHAL_signature;

                mhal_msg.msg = new MHAL_DHSP_MSG();
                // Non-bulk messages read their header from MHAL_msg.msg, whereas bulk messages use
                // MHAL_msg.bulk.
                mhal_msg.msg.MHAL_hdr = AGMsg.MHAL_msg.msg.MHAL_hdr;
                // The union starts empty, and only the member chosen in the switch is copied from
                // AGMsg. Types without a payload are marshalled with this empty union.
                mhal_msg.msg.MHAL_msg = new MHAL_DHSP_MSG_UNION();

                switch (AGMsg.MHAL_msgType)
                {
                    // Interrogate is refused here because its only serialized form is the bulk
                    // audits wrapper.
                    case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_INTERROGATE:
                        {
                            return eCM_DHSP_ErrorCodes.INVALID_MESSAGE_TYPE;
                        }

                    case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_KEY_UPDATE:
                        mhal_msg.msg.MHAL_msg.keyData = AGMsg.MHAL_msg.msg.MHAL_msg.keyData;
                        break;

                    case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_KEY_USED:
                        mhal_msg.msg.MHAL_msg.keyUsed = AGMsg.MHAL_msg.msg.MHAL_msg.keyUsed;
                        break;

                    // These three types share the dateTime payload.
                    case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_DATE_TIME:
                    case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_EVENT:
                    case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_SETLOCK_TIME:
                        mhal_msg.msg.MHAL_msg.dateTime = AGMsg.MHAL_msg.msg.MHAL_msg.dateTime;
                        break;

                    case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_DEVICE_ASSIGN:
                        mhal_msg.msg.MHAL_msg.deviceAssign = AGMsg.MHAL_msg.msg.MHAL_msg.deviceAssign;
                        break;

                    case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_ENDPOINT_ACK:
                        mhal_msg.msg.MHAL_msg.FWType = AGMsg.MHAL_msg.msg.MHAL_msg.FWType;
                        break;

                    // These types carry no payload, so only the header, signature and type reach
                    // SendBuf.
                    case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_DEVICE_DEL:
                    case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_DEVICE_VERIFY:
                    case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_FIRMWARE_XSTATUS:
                    case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_RF_OFF:
                    case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_RF_ON:
                    case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_INTERNAL_PING_HUB:
                    case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_INTERNAL_LOCK_TRANS_PENDING:
                    case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_INTERNAL_HUB_ONLINE:
                    case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_INTERNAL_HUB_OFFLINE:
                    case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_INTERNAL_HUB_UNKNOWN:
                    case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_INTERNAL_HUB_RF_ON:
                    case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_INTERNAL_HUB_RF_OFF:
                    case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_INTERNAL_HUB_ADDED:
                    case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_INTERNAL_DESTROY_HUB_NETWORK:
                    case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_INTERNAL_DESTROY_HUB_NETWORK_ACK:
                    case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_INTERNAL_UN_JOIN:
                    case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_INTERNAL_UN_JOIN_ACK:
                    case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_INTERNAL_UNDELIVERED_MESSAGE:
                        break;

                    // Renewing the hub IP reuses the hubStart payload, like HUB_RESET and
                    // HUB_START below.
                    case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_INTERNAL_RENEW_HUB_IP_MESSAGE:
                        mhal_msg.msg.MHAL_msg.hubStart = AGMsg.MHAL_msg.msg.MHAL_msg.hubStart;
                        break;

                    case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_HUB_ERR:
                        mhal_msg.msg.MHAL_msg.hubError = AGMsg.MHAL_msg.msg.MHAL_msg.hubError;
                        break;

                    case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_HUB_RESET:
                    case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_HUB_START:
                        mhal_msg.msg.MHAL_msg.hubStart = AGMsg.MHAL_msg.msg.MHAL_msg.hubStart;
                        break;

                    case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_INTERNAL_COMMISSIONING_REQUESTED:
                        mhal_msg.msg.MHAL_msg.hubCommissioningRequest = AGMsg.MHAL_msg.msg.MHAL_msg.hubCommissioningRequest;
                        break;

                    case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_FIRMWARE:
                        mhal_msg.msg.MHAL_msg.fwupdate = AGMsg.MHAL_msg.msg.MHAL_msg.fwupdate;
                        break;

                    // These types are serialized only by SerializeBulkMsg, so they are refused
                    // here together with any unlisted type. SendBuf is left unchanged.
                    case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_DEVICE_STATUS:
                    case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_COMISSION_HUB:
                    case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_FIRMWARE_STATUS:
                    default:
                        {
                            return eCM_DHSP_ErrorCodes.INVALID_MESSAGE_TYPE;
                        }
                }

                // The full wrapper size is marshalled whichever union member was set.
                SendBuf = Serialize(mhal_msg, Marshal.SizeOf(mhal_msg));
                return eCM_DHSP_ErrorCodes.DHSP_VALID;
            }
            catch (Exception ex)
            {
                LogExceptionMsg(ex);
            }
            return eCM_DHSP_ErrorCodes.INVALID_MESSAGE_MARSHALING;

        }

        /// <summary>
        /// Rebuilds the extended header from the start of RecvBuf. AExtHeaderMsg supplies the type
        /// and size on input. On success it is replaced by the header read from the bytes; on
        /// failure it keeps its previous value and INVALID_MESSAGE_MARSHALING is returned.
        /// </summary>
        private eCM_DHSP_ErrorCodes DeSerializeExtendedHeader(ref Byte[] RecvBuf, ref MHAL_DHSP_EXT_HEADER AExtHeaderMsg)
        {
            object oMsg;

            try
            {
                //- In case of bulk message (Egd, audits, devicestats, etc) then retrieve the
                //- extended header as well

                //- get extended header
                oMsg = AExtHeaderMsg;
                // Only the header's own size is copied; a buffer shorter than MHAL_DHSP_EXT_HEADER
                // cannot be read and is reported as INVALID_MESSAGE_MARSHALING.
                DeSerialize(ref RecvBuf, Marshal.SizeOf(AExtHeaderMsg), AExtHeaderMsg.GetType(), ref oMsg);
                // The object that DeSerialize produced is cast back so the caller's ref argument
                // receives the header read from the buffer.
                AExtHeaderMsg = (MHAL_DHSP_EXT_HEADER)oMsg;

                return eCM_DHSP_ErrorCodes.DHSP_VALID;
            }
            catch (Exception ex)
            {
                LogExceptionMsg(ex);
            }
            return eCM_DHSP_ErrorCodes.INVALID_MESSAGE_MARSHALING;
        }


    }
}
