/*
 * Turns raw messenger byte buffers into MHAL_DHSP structures, and offers helpers for the message
 * type field, messenger time stamps and XML-wrapped payloads. DeSerializeMsg reads the type with
 * GetMessageType. It then uses IsDHSPMsg, which compares the buffer length with M_DHSP_MSG_SIZE,
 * to choose between the fixed-size layout and one of several larger bulk layouts; each is decoded
 * by the class's DeSerialize into a typed structure and copied into the caller's AGMsg.
 * Meta-attribute bulk messages also rebuild an embedded XDHSP message into M_XDHSP_Obj and
 * TransactionID, state that MetaDataMessage exposes afterwards. Most failures are caught and
 * turned into return values: error codes, the MHAL_MSG_CLASS_LAST sentinel, zero, a base date or
 * null.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.IO;
using EVVETIA.Wireless.BLayer.WirelessTools;
using System.Xml;
using System.Xml.XPath;

namespace EVVETIA.MESSENGERNET.BLayer.MESSENGERNETTools
{
    public partial class CM_DHSP : CBaseWorkingClass, ICloneable
    {
        /// <summary>
        /// Decodes RecvBuf into AGMsg and reports the outcome as an error code. A buffer shorter
        /// than M_DHSP_MSG_SIZE gives DHSP_MESSAGE_TOO_SMALL, and an unknown type gives
        /// INVALID_MESSAGE_TYPE. A type that has no case for the buffer's size gives
        /// INVALID_MESSAGE_TYPE_SIZE, any exception gives INVALID_MESSAGE_MARSHALING, and
        /// everything else gives DHSP_VALID. With bHeaderOnly set, only the type and the 28-byte
        /// header are filled in, so the rest of AGMsg stays as the caller passed it. AGMsg is taken
        /// by ref because each branch assigns into its nested members.
        /// </summary>
        private eCM_DHSP_ErrorCodes DeSerializeMsg(ref byte[] RecvBuf, ref MHAL_DHSP AGMsg, Boolean bHeaderOnly)
        {
            // Every path assigns this before reaching endfun, either directly or through
            // convMessagingError, so the single return always has a value.
            eCM_DHSP_ErrorCodes eErrCode;
            try
            {
                // This check also guarantees the fixed offsets used below (the type at 0..3, the
                // header at 8..35 and the payload bytes from 36) are inside any buffer that
                // reaches them, as long as M_DHSP_MSG_SIZE covers them.
                if (RecvBuf.Length < M_DHSP_MSG_SIZE)
                {
                    eErrCode = eCM_DHSP_ErrorCodes.DHSP_MESSAGE_TOO_SMALL; goto endfun;
                }

                // GetMessageType returns MHAL_MSG_CLASS_LAST both for out-of-range values and for
                // read failures, which is why that value is treated as the invalid marker next.
                eMHAL_MSG_TYPE eMsgTypeCur = GetMessageType(RecvBuf);

                if (eMsgTypeCur == eMHAL_MSG_TYPE.MHAL_MSG_CLASS_LAST)
                {
                   eErrCode = eCM_DHSP_ErrorCodes.INVALID_MESSAGE_TYPE; goto endfun;
                }

                if (bHeaderOnly)
                {
                    AGMsg.MHAL_msgType = eMsgTypeCur;
                    // The header occupies 28 bytes starting at offset 8, so it ends at byte 35 and
                    // any payload starts at byte 36, the offset used by the cases further down.
                    byte[] hdrbytes = new byte[28];

                    for (int i = 0; i < 28; i++)
                        hdrbytes[i] = RecvBuf[i + 8];

                    //it is DHSP message
                    if (this.IsDHSPMsg(RecvBuf) == true)
                    {
                        AGMsg.MHAL_msg.msg.MHAL_hdr = new MHAL_HEADER();
                        object o = AGMsg.MHAL_msg.msg.MHAL_hdr;
                        // DeSerialize fills the boxed object through a ref parameter; the result
                        // is cast back and stored because MHAL_HEADER is assigned from o, not
                        // updated in place.
                        DeSerialize(ref hdrbytes, hdrbytes.Length, AGMsg.MHAL_msg.msg.MHAL_hdr.GetType(), ref o);
                        AGMsg.MHAL_msg.msg.MHAL_hdr = (MHAL_HEADER)o;
                    }
                    //it is bulk DHSP message
                    else
                    {
                        AGMsg.MHAL_msg.bulk.MHAL_hdr = new MHAL_HEADER();
                        object o = AGMsg.MHAL_msg.bulk.MHAL_hdr;
                        DeSerialize(ref hdrbytes, hdrbytes.Length, AGMsg.MHAL_msg.bulk.MHAL_hdr.GetType(), ref o);
                        AGMsg.MHAL_msg.bulk.MHAL_hdr = (MHAL_HEADER)o;
                    }

                    eErrCode = eCM_DHSP_ErrorCodes.DHSP_VALID; goto endfun;
                }

                // A fresh union is created here, so no payload from a previous message survives a
                // full decode.
                AGMsg.MHAL_msg = new MHAL_DHSP_MSGTYPE_UNION();

                //it is DHSP message
                if (this.IsDHSPMsg(RecvBuf) == true)
                {
                    MHAL_DHSP_SER dhspHeader = new MHAL_DHSP_SER();
                    dhspHeader.msg.MHAL_hdr = new MHAL_HEADER();
                    dhspHeader.msg.MHAL_msg = new MHAL_DHSP_MSG_UNION();

                    switch (eMsgTypeCur)
                    {
                        case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_EVENT:
                            {
                                dhspHeader.msg.MHAL_msg.eventMask = 0;
                                dhspHeader.msg.MHAL_msg.eventMaskFromLock = 0;
                            }
                            break;

                        case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_SETLOCK_TIME:
                        case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_DATE_TIME:
                            {
                                dhspHeader.msg.MHAL_msg.dateTime = new MHAL_DATE_TIME_EVENT();
                            }
                            break;

                        case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_KEY_UPDATE:
                            {
                                dhspHeader.msg.MHAL_msg.keyData = new MHAL_KEYDATA();
                            }
                            break;

                        case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_KEY_USED:
                            {
                                dhspHeader.msg.MHAL_msg.keyUsed = new MHAL_KEYUSED();
                            }
                            break;

                        case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_DEVICE_ASSIGN:
                            {
                                dhspHeader.msg.MHAL_msg.deviceAssign = new MHAL_DEVICE_ASSIGN();
                            }
                            break;

                        case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_ENDPOINT_ACK:
                            break;

                        // Firmware messages are first decoded with their own layout over the whole
                        // buffer. Its header, fwupdate payload, type and signature are then copied
                        // into dhspHeader before control continues to the common decode after the
                        // switch.
                        case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_FIRMWARE:
                            MHAL_DHSP_SER_FIRMWARE serMsg = new MHAL_DHSP_SER_FIRMWARE();
                            serMsg.msg.MHAL_hdr = new MHAL_HEADER();
                            serMsg.msg = new MHAL_DHSP_FIRMWARE();
                            serMsg.msg.fwupdate = new MHAL_FWUPDATE();
                            {
                                object o1 = serMsg;
                                DeSerialize(ref RecvBuf, RecvBuf.Length, serMsg.GetType(), ref o1);
                                serMsg = (MHAL_DHSP_SER_FIRMWARE)o1;
                            }

                            dhspHeader.msg.MHAL_hdr = serMsg.msg.MHAL_hdr;
                            dhspHeader.msg.MHAL_msg.fwupdate = serMsg.msg.fwupdate;
                            dhspHeader.MHAL_msgType = serMsg.MHAL_msgType;
                            dhspHeader.MHAL_signature = serMsg.MHAL_signature;

                            break;

                        // These types carry nothing beyond the header, so no union member is
                        // prepared and only the common decode runs.
                        case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_DEVICE_DEL:
                        case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_RF_OFF:
                        case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_RF_ON:
                        case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_DEVICE_VERIFY:
                        case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_FIRMWARE_XSTATUS:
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
                        case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_INTERNAL_RENEW_HUB_IP_MESSAGE:
                        case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_INTERNAL_PING_HUB:
                            break;
                        case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_HUB_RESET:
                        case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_HUB_START:
                            // The six hub MAC bytes are copied straight from payload bytes 36 to
                            // 41, in buffer order, into hubMAC1 to hubMAC6.
                            dhspHeader.msg.MHAL_msg.hubStart = new MHAL_HUB_START();
                            dhspHeader.msg.MHAL_msg.hubStart.hubMAC1 = RecvBuf[36];
                            dhspHeader.msg.MHAL_msg.hubStart.hubMAC2 = RecvBuf[37];
                            dhspHeader.msg.MHAL_msg.hubStart.hubMAC3 = RecvBuf[38];
                            dhspHeader.msg.MHAL_msg.hubStart.hubMAC4 = RecvBuf[39];
                            dhspHeader.msg.MHAL_msg.hubStart.hubMAC5 = RecvBuf[40];
                            dhspHeader.msg.MHAL_msg.hubStart.hubMAC6 = RecvBuf[41];
                            break;
                        case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_INTERNAL_COMMISSIONING_REQUESTED:
                            // Same byte mapping as the hub start case: bytes 36 to 41 become
                            // hubMAC1 to hubMAC6.
                            dhspHeader.msg.MHAL_msg.hubCommissioningRequest = new MHAL_HUB_COMMISSIONING_REQUEST();
                            dhspHeader.msg.MHAL_msg.hubCommissioningRequest.hubMAC1 = RecvBuf[36];
                            dhspHeader.msg.MHAL_msg.hubCommissioningRequest.hubMAC2 = RecvBuf[37];
                            dhspHeader.msg.MHAL_msg.hubCommissioningRequest.hubMAC3 = RecvBuf[38];
                            dhspHeader.msg.MHAL_msg.hubCommissioningRequest.hubMAC4 = RecvBuf[39];
                            dhspHeader.msg.MHAL_msg.hubCommissioningRequest.hubMAC5 = RecvBuf[40];
                            dhspHeader.msg.MHAL_msg.hubCommissioningRequest.hubMAC6 = RecvBuf[41];
                            break;
                        case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_HUB_ERR:
                            {
                                // The error code is a little-endian 32-bit value at bytes 36 to
                                // 39. For example 02 00 00 00 gives 2. Any value at or above
                                // UNIDENTIFIED is clamped to UNIDENTIFIED, so the enum never holds
                                // an undefined number.
                                UInt32 tuwHubCode;
                                tuwHubCode = ((UInt32)(RecvBuf[39])) << 24;
                                tuwHubCode |= ((UInt32)(RecvBuf[38])) << 16;
                                tuwHubCode |= ((UInt32)(RecvBuf[37])) << 8;
                                tuwHubCode |= ((UInt32)(RecvBuf[36]));
                                if (tuwHubCode < (UInt32)eMHAL_HUB_ERROR_CODE.UNIDENTIFIED)
                                    dhspHeader.msg.MHAL_msg.hubError = (eMHAL_HUB_ERROR_CODE)(Enum.ToObject(typeof(eMHAL_HUB_ERROR_CODE), tuwHubCode));
                                else dhspHeader.msg.MHAL_msg.hubError = eMHAL_HUB_ERROR_CODE.UNIDENTIFIED;
                            }
                            break;
                        case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_LOCK_SIGNAL_WEAK:
                        case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_LOCK_SIGNAL_OK:
                            dhspHeader.msg.MHAL_msg.LockStats = new MHAL_LOCK_STATS();
                            break;

                        // INTERROGATE falls through to default here: on a fixed-size buffer it is
                        // rejected with INVALID_MESSAGE_TYPE_SIZE, because it is only decoded on
                        // the bulk path.
                        case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_INTERROGATE:

                        default:
                            eErrCode = eCM_DHSP_ErrorCodes.INVALID_MESSAGE_TYPE_SIZE; goto endfun;
                    }

                    {
                        object o = dhspHeader;
                        // The common decode runs for every case that reaches it, and uses the full
                        // buffer length.
                        DeSerialize(ref RecvBuf, RecvBuf.Length, dhspHeader.GetType(), ref o);
                        dhspHeader = (MHAL_DHSP_SER)o;
                    }

                    // The type stored in AGMsg comes from the decoded structure, not from
                    // eMsgTypeCur read earlier, though both are read from the same bytes.
                    AGMsg.MHAL_msg.msg = dhspHeader.msg;
                    AGMsg.MHAL_msgType = dhspHeader.MHAL_msgType;
                    AGMsg.MHAL_signature = dhspHeader.MHAL_signature;
                }

                //it is not DHSP message, it is bulk DHSP message
                else
                {
                    // Bulk path: reached only for buffers longer than M_DHSP_MSG_SIZE, since
                    // shorter ones were rejected above and equal ones took the fixed-size branch.
                    switch (eMsgTypeCur)
                    {
                        case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_INTERROGATE:
                            {
                                // Audit layout: 18 records of 22 bytes each are allocated before
                                // decoding, and Marshal.SizeOf of the layout is passed as the
                                // length, so only that many bytes are read.
                                MHAL_DHSP_BULK_SER_AUDITS serMsg = new MHAL_DHSP_BULK_SER_AUDITS();
                                serMsg.msg.MHAL_hdr = new MHAL_HEADER();
                                serMsg.msg = new MHAL_DHSP_BULK_AUDITS();
                                serMsg.msg.auditData = new MHAL_AUDITDATA();
                                serMsg.msg.auditData.records = new MHAL_AUDITREC[18];
                                for (int i = 0; i < 18; i++)
                                    serMsg.msg.auditData.records[i].rec = new byte[22];

                                {
                                    object o = serMsg;
                                    DeSerialize(ref RecvBuf, Marshal.SizeOf(serMsg), serMsg.GetType(), ref o);
                                    serMsg = (MHAL_DHSP_BULK_SER_AUDITS)o;
                                }

                                AGMsg.MHAL_msg.bulk.MHAL_hdr = serMsg.msg.MHAL_hdr;
                                AGMsg.MHAL_msg.bulk.MHAL_msg.auditData = serMsg.msg.auditData;
                                AGMsg.MHAL_msgType = serMsg.MHAL_msgType;
                                AGMsg.MHAL_signature = serMsg.MHAL_signature;
                            }
                            break;

                        case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_DEVICE_STATUS: //bulk
                            {
                                // Each bulk case below follows the same pattern. It decodes the
                                // buffer into a type-specific layout, then copies the header, the
                                // payload, the type and the signature into AGMsg. A buffer shorter
                                // than that layout cannot be read: INVALID_MESSAGE_MARSHALING.
                                MHAL_DHSP_BULK_SER_DEVICES serMsg = new MHAL_DHSP_BULK_SER_DEVICES();
                                serMsg.msg.MHAL_hdr = new MHAL_HEADER();
                                serMsg.msg = new MHAL_DHSP_BULK_DEVICES();
                                serMsg.msg.devStatus = new MHAL_DEVICE_STATUS();
                                // The device array is created with 32 entries before decoding,
                                // matching the count this layout is built with.
                                serMsg.msg.devStatus.deviceInfo = new MHAL_DEVICE_INFO[32];
                                {
                                    object o = serMsg;
                                    DeSerialize(ref RecvBuf, Marshal.SizeOf(serMsg), serMsg.GetType(), ref o);
                                    serMsg = (MHAL_DHSP_BULK_SER_DEVICES)o;
                                }

                                AGMsg.MHAL_msg.bulk.MHAL_hdr = serMsg.msg.MHAL_hdr;
                                AGMsg.MHAL_msg.bulk.MHAL_msg.devStatus = serMsg.msg.devStatus;
                                AGMsg.MHAL_msgType = serMsg.MHAL_msgType;
                                AGMsg.MHAL_signature = serMsg.MHAL_signature;

                                break;
                            }

                        case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_FIRMWARE_XSTATUS: //xfirmware status
                            {
                                MHAL_DHSP_SER_FIRMWARE_XSTATUS serMsg = new MHAL_DHSP_SER_FIRMWARE_XSTATUS();
                                serMsg.msg.MHAL_hdr = new MHAL_HEADER();
                                serMsg.msg = new MHAL_DHSP_BULK_FIRMWARE_XSTATUS();
                                serMsg.msg.firmwareXStatus = new MHAL_FIRMWARE_XSTATUS();
                                // The extended firmware status array is created with 10 entries
                                // before decoding.
                                serMsg.msg.firmwareXStatus.data = new MHAL_LOCK_XVERSION[10];
                                {
                                    object o = serMsg;
                                    DeSerialize(ref RecvBuf, Marshal.SizeOf(serMsg), serMsg.GetType(), ref o);
                                    serMsg = (MHAL_DHSP_SER_FIRMWARE_XSTATUS)o;
                                }

                                AGMsg.MHAL_msg.bulk.MHAL_hdr = serMsg.msg.MHAL_hdr;
                                AGMsg.MHAL_msg.bulk.MHAL_msg.firmwareXStatus = serMsg.msg.firmwareXStatus;
                                AGMsg.MHAL_msgType = serMsg.MHAL_msgType;
                                AGMsg.MHAL_signature = serMsg.MHAL_signature;

                                break;
                            }

                        case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_META_ATTRIBUTS:
                            {
                                MHAL_DHSP_SER_METADATA_ATTRIBUTS serMsg = new MHAL_DHSP_SER_METADATA_ATTRIBUTS();
                                serMsg.msg.MHAL_hdr = new MHAL_HEADER();
                                serMsg.msg = new MHAL_DHSP_BULK_METADATA_ATTRIBUTS();

                                // The sum of the XDHSP header size and its extended size is used
                                // only as the distance skipped from offset 36 to the start of the
                                // user data.
                                int iUSERDATA_LENGTH = XDHSP.M_XDHSP_HEADER_SIZE + XDHSP.M_XDHSP_HEADER_SIZE_EXTENDED;
                                int iOffSet = 36;
                                object o = serMsg;
                                // Unlike the other bulk cases, this passes 36 as the length
                                // argument, which covers only the prefix before the embedded XDHSP
                                // data. The decoded structure supplies just the header, type and
                                // signature copied next.
                                DeSerialize(ref RecvBuf, iOffSet, serMsg.GetType(), ref o);
                                serMsg = (MHAL_DHSP_SER_METADATA_ATTRIBUTS)o;
                                AGMsg.MHAL_msg.bulk.MHAL_hdr = serMsg.msg.MHAL_hdr;
                                AGMsg.MHAL_msgType = serMsg.MHAL_msgType;
                                AGMsg.MHAL_signature = serMsg.MHAL_signature;

                                // The buffer is sized for an XDHSP header plus 412 user data
                                // bytes; the two loops below fill it.
                                Byte[] xdhspBuffer = new Byte[XDHSP.M_XDHSP_HEADER_SIZE + 412];
                                int x = 0;
                                // xdhspBuffer is built in two runs sharing the index x. With header
                                // size H and extended size E, bytes 36..36+H-1 go to positions
                                // 0..H-1. Copying then resumes at byte 36+H+E, so the extended
                                // part is skipped, and the up to 412 user data bytes fill
                                // positions H..H+411. A short input stops both runs early and
                                // leaves the rest zero.
                                for (int i = iOffSet; (x < XDHSP.M_XDHSP_HEADER_SIZE) && (i < RecvBuf.Length); x++)
                                {
                                    xdhspBuffer[x] = RecvBuf[i];
                                    i++;
                                }
                                for (int i = (iUSERDATA_LENGTH + iOffSet); (x < xdhspBuffer.Length) && (i < RecvBuf.Length); x++)
                                {
                                    xdhspBuffer[x] = RecvBuf[i];
                                    i++;
                                }
                                // M_XDHSP_Obj is replaced before decoding. A failed decode
                                // therefore still discards the earlier object, while TransactionID
                                // keeps its previous value.
                                M_XDHSP_Obj = new M_XDHSP();
                                // The object is decoded through its M_DHSP view with the
                                // MESSENGERNET technology. The result says whether the message can
                                // be read back.
                                Boolean decoded = ((M_DHSP)M_XDHSP_Obj).DeSerialize(xdhspBuffer, false, eWirelessTechnology.MESSENGERNET);
                                if (decoded)
                                {
                                    XDHSP xdhsp = M_XDHSP_Obj.GetMessage();
                                    // TransactionID is updated only when the embedded message
                                    // decoded; it is taken from the XDHSP message viewed as DHSP.
                                    TransactionID = ((DHSP)xdhsp).TransactionID;
                                }

                                break;
                            }

                        case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_FIRMWARE_STATUS:
                            {
                                MHAL_DHSP_SER_FIRMWARE_STATUS serMsg = new MHAL_DHSP_SER_FIRMWARE_STATUS();
                                serMsg.msg.MHAL_hdr = new MHAL_HEADER();
                                serMsg.msg = new MHAL_DHSP_BULK_FIRMWARE_STATUS();
                                serMsg.msg.firmwareStatus = new MHAL_FIRMWARE_STATUS();
                                // The lock version array is created with 32 entries before
                                // decoding.
                                serMsg.msg.firmwareStatus.data = new MHAL_LOCK_VERSION[32];
                                {
                                    object o = serMsg;
                                    DeSerialize(ref RecvBuf, Marshal.SizeOf(serMsg), serMsg.GetType(), ref o);
                                    serMsg = (MHAL_DHSP_SER_FIRMWARE_STATUS)o;
                                }

                                AGMsg.MHAL_msg.bulk.MHAL_hdr = serMsg.msg.MHAL_hdr;
                                AGMsg.MHAL_msg.bulk.MHAL_msg.firmwareStatus = serMsg.msg.firmwareStatus;
                                AGMsg.MHAL_msgType = serMsg.MHAL_msgType;
                                AGMsg.MHAL_signature = serMsg.MHAL_signature;
                                break;
                            }

                        // Lock statistics and hub info replies share one layout, so both types
                        // decode into the same structure and the same hubSTATSStatus member.
                        case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_GET_LOCK_STATS:
                        case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_INTERNAL_GET_HUB_INFO:
                            {
                                MHAL_DHSP_SER_HUBSTATS_STATUS serMsg = new MHAL_DHSP_SER_HUBSTATS_STATUS();
                                serMsg.msg.MHAL_hdr = new MHAL_HEADER();
                                serMsg.msg = new MHAL_DHSP_BULK_HUBSTATS_STATUS();
                                serMsg.msg.hubStatsStatus = new MHAL_HUBSTATS_STATUS();
                                // The statistics array is created with 32 entries before decoding.
                                serMsg.msg.hubStatsStatus.data = new MHAL_LOCK_STATS[32];

                                object o = serMsg;
                                DeSerialize(ref RecvBuf, Marshal.SizeOf(serMsg), serMsg.GetType(), ref o);
                                serMsg = (MHAL_DHSP_SER_HUBSTATS_STATUS)o;

                                AGMsg.MHAL_msg.bulk.MHAL_hdr = serMsg.msg.MHAL_hdr;
                                AGMsg.MHAL_msg.bulk.MHAL_msg.hubSTATSStatus = serMsg.msg.hubStatsStatus;
                                AGMsg.MHAL_msgType = serMsg.MHAL_msgType;
                                AGMsg.MHAL_signature = serMsg.MHAL_signature;

                                break;
                            }
                        case eMHAL_MSG_TYPE.MHAL_MSG_CLASS_COMISSION_HUB:
                            {
                                MHAL_DHSP_BULK_SER_HUB_COMMISSION serMsg = new MHAL_DHSP_BULK_SER_HUB_COMMISSION();
                                serMsg.msg.MHAL_hdr = new MHAL_HEADER();
                                serMsg.msg = new MHAL_DHSP_BULK_HUB_COMMISSION();
                                serMsg.msg.hubCommission = new MHAL_HUB_COMMISSION();

                                object o = serMsg;
                                DeSerialize(ref RecvBuf, Marshal.SizeOf(serMsg), serMsg.GetType(), ref o);
                                serMsg = (MHAL_DHSP_BULK_SER_HUB_COMMISSION)o;

                                AGMsg.MHAL_msg.bulk.MHAL_hdr = serMsg.msg.MHAL_hdr;
                                // The decoded hubCommission payload is stored under the commData
                                // member of the bulk union.
                                AGMsg.MHAL_msg.bulk.MHAL_msg.commData = serMsg.msg.hubCommission;
                                AGMsg.MHAL_msgType = serMsg.MHAL_msgType;
                                AGMsg.MHAL_signature = serMsg.MHAL_signature;

                                break;
                            }

                        // Any other type on a long buffer has no bulk layout, so it is rejected
                        // without decoding.
                        default:
                            eErrCode = eCM_DHSP_ErrorCodes.INVALID_MESSAGE_TYPE_SIZE; goto endfun;
                    }//end switch
                }//end if not DHSP msg

                // Reached only when a fixed-size or bulk case completed without jumping to endfun.
                eErrCode = eCM_DHSP_ErrorCodes.DHSP_VALID;
            }
            catch (Exception e) { LogExceptionMsg(e); goto convMessagingError; }

            // This jump skips convMessagingError so a successful result is not overwritten; only
            // the catch block reaches that label.
            goto endfun;

        convMessagingError:
            eErrCode = eCM_DHSP_ErrorCodes.INVALID_MESSAGE_MARSHALING;

        endfun:
            return eErrCode;
        }

        /// <summary>
        /// A buffer is a fixed-size DHSP message only when its length equals M_DHSP_MSG_SIZE
        /// exactly; any longer buffer is handled as bulk.
        /// </summary>
        private Boolean IsDHSPMsg(byte[] RecvBuf)
        {
            if (RecvBuf.Length == M_DHSP_MSG_SIZE) return true;
            else return false;
        }

        /// <summary>
        /// Reads the message type as a little-endian 32-bit value from bytes 0 to 3. For example 05
        /// 00 00 00 gives 5, and a value at or above MHAL_MSG_CLASS_LAST is mapped to that
        /// sentinel. A buffer shorter than four bytes, or a null one, makes the read throw; the
        /// exception is logged and also returns the sentinel.
        /// </summary>
        public static eMHAL_MSG_TYPE GetMessageType(byte[] RecvBuf)
        {
            UInt32 msgType;

            try
            {
                msgType = ((UInt32)(RecvBuf[3])) << 24;
                msgType |= ((UInt32)(RecvBuf[2])) << 16;
                msgType |= ((UInt32)(RecvBuf[1])) << 8;
                msgType |= ((UInt32)(RecvBuf[0]));

                // The check keeps the cast below from producing a number the enum does not define.
                if (msgType >= (UInt32)eMHAL_MSG_TYPE.MHAL_MSG_CLASS_LAST) return eMHAL_MSG_TYPE.MHAL_MSG_CLASS_LAST;
                else return (eMHAL_MSG_TYPE)(msgType);
            }
            catch (Exception e) { LogExceptionMsg(e); goto convMessagingError; }

        convMessagingError:
            return eMHAL_MSG_TYPE.MHAL_MSG_CLASS_LAST;
        }

        /// <summary>
        /// Same little-endian decoding as GetMessageType, but the four type bytes are read after an
        /// MHAL_DHSP_EXT_HEADER. Its marshaled size is used as the starting offset, so a buffer
        /// carrying that extended header in front can be classified. Out-of-range values and short
        /// buffers both yield MHAL_MSG_CLASS_LAST.
        /// </summary>
        public static eMHAL_MSG_TYPE GetMessageTypeExt(byte[] RecvBuf)
        {
            MHAL_DHSP_EXT_HEADER extHeader = new MHAL_DHSP_EXT_HEADER();
            UInt32 msgType;

            try
            {
                msgType = ((UInt32)(RecvBuf[3 + Marshal.SizeOf(extHeader)])) << 24;
                msgType |= ((UInt32)(RecvBuf[2 + Marshal.SizeOf(extHeader)])) << 16;
                msgType |= ((UInt32)(RecvBuf[1 + Marshal.SizeOf(extHeader)])) << 8;
                msgType |= ((UInt32)(RecvBuf[Marshal.SizeOf(extHeader)]));
                if (msgType >= (UInt32)eMHAL_MSG_TYPE.MHAL_MSG_CLASS_LAST) return eMHAL_MSG_TYPE.MHAL_MSG_CLASS_LAST;
                else                return (eMHAL_MSG_TYPE)(msgType);
            }
            catch (Exception e) { LogExceptionMsg(e); goto convMessagingError; }

        convMessagingError:
            return eMHAL_MSG_TYPE.MHAL_MSG_CLASS_LAST;
        }

        /// <summary>
        /// Overload for an already decoded message: returns the stored type field without any range
        /// check.
        /// </summary>
        private eMHAL_MSG_TYPE GetMessageType(MHAL_DHSP aMsg)
        {
            return aMsg.MHAL_msgType;            
        }

        /// <summary>
        /// Builds the result as the Unix epoch in UTC, plus EPOCH_UNIX_TIME_OFFSET_1980 seconds,
        /// plus uiDate seconds. So uiDate 0 gives the base date itself, and uiDate 3600 gives one
        /// hour later. The result always has DateTimeKind.Utc. If adding uiDate throws, the base
        /// date is returned instead.
        /// </summary>
        public static DateTime ConvertToDateTime(UInt32 uiDate)
        {
            DateTime dtDate = new DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);
            dtDate = dtDate.AddSeconds(EPOCH_UNIX_TIME_OFFSET_1980);     // messenger dates count from 1980-01-01

            try
            {
                dtDate = dtDate.AddSeconds(uiDate);
                return dtDate;
            }
            catch (Exception e) { LogExceptionMsg(e); goto convertError; }

        convertError:
            return dtDate;
        }

        /// <summary>
        /// Inverse of ConvertToDateTime. It subtracts the 1980 offset, takes the tick difference
        /// from the Unix epoch and truncates the total seconds to UInt32. For example, a value 90.7
        /// seconds after the base date gives 90. The input's DateTimeKind is not examined, so a
        /// local time is converted as if it were UTC. Exceptions are logged and give 0.
        /// </summary>
        public static UInt32 ConvertDateTimeToMessenger(DateTime dtValue)
        {
            DateTime dtDtValue;
            DateTime dtDate = new DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);

            try
            {
                TimeSpan tsValue;

                dtDtValue = dtValue;
                dtDtValue = dtDtValue.AddSeconds(-EPOCH_UNIX_TIME_OFFSET_1980);     // messenger dates count from 1980-01-01

                // The difference is formed from raw ticks, so fractions of a second are carried
                // into TotalSeconds and then dropped by the cast.
                tsValue = new TimeSpan(dtDtValue.Ticks - dtDate.Ticks);
                return ((UInt32)(tsValue.TotalSeconds));
            }
            catch (Exception e) { LogExceptionMsg(e); goto convertError; }

        convertError:
            return 0;
        }

        /// <summary>
        /// Decodes buffer as UTF-8 XML and returns the base64-decoded value attribute of the first
        /// child of the top-level envelope element, but only when the envelope's result attribute
        /// reads true and that child is named DHSP. Every other shape gives null. That includes a
        /// missing result attribute, whose null navigator throws inside the try block. DTD
        /// processing is prohibited and no resolver is set, so the parser follows no external
        /// references.
        /// </summary>
        private Byte[] DeserializeXMLDHSP(Byte[] buffer)
        {
            try
            {
                string strMsg = System.Text.Encoding.UTF8.GetString(buffer);

                using (StringReader sReader = new StringReader(strMsg))
                {
                    XmlReaderSettings xmlSettings = new XmlReaderSettings();
                    xmlSettings.DtdProcessing = DtdProcessing.Prohibit;
                    xmlSettings.XmlResolver = null;
                    XPathDocument xpathDoc = new XPathDocument(XmlReader.Create(sReader, xmlSettings));
                    XPathNavigator xpNav = xpathDoc.CreateNavigator();

                    XPathNavigator xpNav2 = xpNav.SelectSingleNode("c4soap");
                    if (xpNav2 != null)
                    {
                        XPathNavigator xpNav3 = xpNav2.SelectSingleNode("@result");
                        // The assertion only stops debug builds; the if below still returns null
                        // in release builds when result is false.
                        Debug.Assert(xpNav3.ValueAsBoolean);
                        if (xpNav3.ValueAsBoolean)
                        {
                            if (xpNav2.MoveToFirstChild())
                            {
                                if (xpNav2.LocalName == "DHSP")
                                {
                                    // The DHSP element is reloaded into its own XmlDocument so its
                                    // attributes can be read by name; the resolver is cleared here
                                    // as well.
                                    XmlDocument xmlDoc = new XmlDocument();
                                    xmlDoc.XmlResolver = null;
                                    xmlDoc.InnerXml = xpNav2.OuterXml;
                                    // A missing value attribute or invalid base64 throws, and the
                                    // catch turns that into null.
                                    return Convert.FromBase64String(xmlDoc.DocumentElement.Attributes["value"].Value);
                                }
                            }
                        }
                    }
                }
                return null;
            }

            catch (Exception e)
            {
                Trace.Write(e.Message);
                return null;
            }
        }

        /// <summary>
        /// Same parsing settings as DeserializeXMLDHSP, but the payload is found purely by
        /// position. The walk takes first child, next sibling, first child twice, next sibling,
        /// first child twice, next sibling, then first child twice. The outer XML of the node
        /// reached there is base64-decoded. Any failed step returns null. Because the walk is
        /// positional, an extra or reordered node anywhere on that path makes it stop at the wrong
        /// node or return null.
        /// </summary>
        private Byte[] DeserializeXMLDHSPRequest(Byte[] buffer)
        {
            try
            {
                string strMsg = System.Text.Encoding.UTF8.GetString(buffer);

                using (StringReader sReader = new StringReader(strMsg))
                {
                    XmlReaderSettings xmlSettings = new XmlReaderSettings();
                    xmlSettings.DtdProcessing = DtdProcessing.Prohibit;
                    xmlSettings.XmlResolver = null;
                    XPathDocument xpathDoc = new XPathDocument(XmlReader.Create(sReader, xmlSettings));
                    XPathNavigator xpNav = xpathDoc.CreateNavigator();

                    XPathNavigator xpNav2 = xpNav.SelectSingleNode("c4soap");
                    if (xpNav2 != null)
                    {
                        if (xpNav2.MoveToFirstChild())
                        {
                            if (xpNav2.MoveToNext())
                            {
                                if (xpNav2.MoveToFirstChild())
                                {
                                    if (xpNav2.MoveToFirstChild())
                                    {
                                        if (xpNav2.MoveToNext())
                                        {
                                            if (xpNav2.MoveToFirstChild())
                                            {
                                                if (xpNav2.MoveToFirstChild())
                                                {
                                                    if (xpNav2.MoveToNext())
                                                    {
                                                        if (xpNav2.MoveToFirstChild())
                                                        {
                                                            if (xpNav2.MoveToFirstChild())
                                                            {
                                                                // OuterXml of the final node is passed straight to
                                                                // the base64 decoder, so anything that is not plain
                                                                // base64 text there throws and ends in null through
                                                                // the catch.
                                                                return (Convert.FromBase64String(xpNav2.OuterXml));
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                return null;
            }

            catch (Exception e)
            {
                Trace.Write(e.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns the XDHSP object last created by DeSerializeMsg for a meta-attribute message or
        /// by CreateXMetaMsgClass. It can be null until one of them has run.
        /// </summary>
        public M_XDHSP MetaDataMessage
        {
            get
            {
                return M_XDHSP_Obj;
            }
        }

        /// <summary>
        /// Replaces M_XDHSP_Obj with a new object of the given legacy class, discarding any meta
        /// message decoded earlier.
        /// </summary>
        public void CreateXMetaMsgClass(eLegacyMessageClass aXClass)
        {
            M_XDHSP_Obj = new M_XDHSP(aXClass);
        }
        
        // GROUP KEY creation
        public String KeyName
        {
            // Plain accessor over sKeyName; no validation, so null or empty names are stored as
            // given.
            get
            {
                return sKeyName;
            }
            set
            {
                sKeyName = value;
            }
        }

        public String KeyOwnerName
        {
            // Plain accessor over sOwnerName, with the same pass-through behaviour as KeyName.
            get
            {
                return sOwnerName;
            }
            set
            {
                sOwnerName = value;
            }
        }

    }
}
