/*
 * Self-checks for the interop message structures that CM_DHSP marshals, plus a builder for a
 * key-used message. When the class is first initialized, static fields record the marshaled byte
 * sizes of the serialized envelope types. Each Test method asks Marshal for a layout size or
 * pushes a structure through unmanaged memory and back. It logs any exception and reports success
 * as a bool. TestAll takes every structure through construction, field filling, Serialize and then
 * three deserialize calls, and builds a text report as it goes. CreateKeyUsedMessage writes its
 * result into DHSPMsg instead of returning it.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.IO.Compression;
using EVVETIA.MESSENGERNET.BLayer;

namespace EVVETIA.MESSENGERNET.BLayer.MESSENGERNETTools
{
    [Serializable]
    public partial class CM_DHSP : CBaseWorkingClass, ICloneable
    {
        #region Members

        /// <summary>
        /// These statics have no initializers, so they hold default values before any static
        /// initializer runs. They serve as the arguments to Marshal.SizeOf in the size fields
        /// below, so the order of those initializers does not matter.
        /// </summary>
        private static MHAL_DHSP_SER DHSPMsgSize;
        private static MHAL_DHSP_BULK_SER_DEVICES DHSPBulkDevicesMsgSize;
        private static MHAL_DHSP_SER_FIRMWARE_STATUS DHSPBulkFirmwareStatusMsgSize;
        private static MHAL_DHSP_SER_FIRMWARE DHSPBulkFirmwareMsgSize;
        private static MHAL_DHSP_BULK_SER_AUDITS DHSPBulkAuditsMsgSize;

        /// <summary>
        /// Sizes are computed once, during type initialization, from the marshaling layout of each
        /// envelope type. If a layout cannot be marshaled, SizeOf throws here, and the first use of
        /// CM_DHSP fails with a TypeInitializationException.
        /// </summary>
        public static int M_DHSP_MSG_SIZE = Marshal.SizeOf(DHSPMsgSize);
        public static int M_DHSP_BULK_SIZE_DEVICES = Marshal.SizeOf(DHSPBulkDevicesMsgSize);
        public static int M_DHSP_BULK_SIZE_FIRMWARE = Marshal.SizeOf(DHSPBulkFirmwareMsgSize);
        public static int M_DHSP_BULK_SIZE_FIRMWARE_STATUS = Marshal.SizeOf(DHSPBulkFirmwareStatusMsgSize);
        public static int M_DHSP_BULK_SIZE_AUDITS = Marshal.SizeOf(DHSPBulkAuditsMsgSize);
        
        /// <summary>
        /// Seconds from 1970-01-01 to 1980-01-01: 3652 days (ten years, with 1972 and 1976 as leap
        /// years) times 86400 gives 315532800.
        /// </summary>
        public static uint EPOCH_UNIX_TIME_OFFSET_1980 = 315532800;

        /// <summary>
        /// TestAll assigns this instance field. It then supplies the runtime type that DeSerialize
        /// uses to rebuild the bulk-audits message.
        /// </summary>
        private MHAL_DHSP_BULK_AUDITS objMHAL_DHSP_BULK_AUDITS;

        #region Extended Header members

        private byte[] EXTHeaderPayload;
        private byte[] Payload;
        private byte[] EXTPayload;
        private uint mPMSTransNumber;

        #endregion

        #endregion

        #region Test

        /// <summary>
        /// Marshal.SizeOf(Type) throws ArgumentException when the type has no marshalable layout,
        /// so true means the union's layout could be computed. The size value itself is discarded.
        /// </summary>
        public bool TestMHAL_DHSP_MSGTYPE_UNION()
        {
            try
            {
                Marshal.SizeOf(typeof(MHAL_DHSP_MSGTYPE_UNION));
                return true;
            }
            catch (Exception ex)
            {
                // A failure is logged and turned into a false result instead of propagating.
                LogExceptionMsg(ex);
            }
            return false;
        }

        /// <summary>
        /// Same layout check as above, applied to the message union.
        /// </summary>
        public bool TestMHAL_DHSP_MSG_UNION()
        {
            try
            {
                Marshal.SizeOf(typeof(MHAL_DHSP_MSG_UNION));
                return true;
            }
            catch (Exception ex)
            {
                LogExceptionMsg(ex);
            }
            return false;
        }

        /// <summary>
        /// Same layout check, applied to the hub commission structure.
        /// </summary>
        public bool TestMHAL_HUB_COMMISSION()
        {
            try
            {
                Marshal.SizeOf(typeof(MHAL_HUB_COMMISSION));
                return true;
            }
            catch (Exception ex)
            {
                LogExceptionMsg(ex);
            }
            return false;
        }

        /// <summary>
        /// Round trip through unmanaged memory: structure to buffer, buffer to byte array, byte
        /// array to a second buffer, second buffer back to a structure. True means every marshaling
        /// call completed without throwing.
        /// </summary>
        public bool TestMHAL_KEYDATA()
        {
            try
            {
                MHAL_KEYDATA objMHAL_KEYDATA = new MHAL_KEYDATA();
                // A non-default value, so the field carries non-zero bytes through the round trip.
                objMHAL_KEYDATA.keyLen = 99;
                IntPtr data = Marshal.AllocHGlobal(Marshal.SizeOf(objMHAL_KEYDATA));
                // fDeleteOld is false because the buffer was just allocated and holds no earlier
                // structure whose references would need freeing.
                Marshal.StructureToPtr(objMHAL_KEYDATA, data, false);
                byte[] arrResult = new byte[Marshal.SizeOf(objMHAL_KEYDATA)];
                Marshal.Copy(data, arrResult, 0, Marshal.SizeOf(objMHAL_KEYDATA));

                MHAL_KEYDATA msgKeyData2 = new MHAL_KEYDATA();
                IntPtr p2 = Marshal.AllocHGlobal(Marshal.SizeOf(msgKeyData2));
                // The second buffer is filled from the byte array, so the decode step reads only
                // the copied bytes and not the first buffer.
                Marshal.Copy(arrResult, 0, p2, Marshal.SizeOf(msgKeyData2));
                // PtrToStructure returns a new boxed instance. The value passed in supplies only
                // its runtime type.
                msgKeyData2 = (MHAL_KEYDATA)Marshal.PtrToStructure(p2, msgKeyData2.GetType());
                // Both unmanaged buffers are released once decoding has finished, after the last
                // read from them.
                Marshal.FreeHGlobal(data);
                Marshal.FreeHGlobal(p2);
                return true;
            }
            catch (Exception ex)
            {
                LogExceptionMsg(ex);
                return false;
            }
        }

        /// <summary>
        /// Measures an initialized header instance. The field values set here do not change the
        /// marshaled size, which depends on the type's layout.
        /// </summary>
        public bool TestMHALHeader()
        {
            try
            {
                Marshal.SizeOf(new MHAL_HEADER
                {
                    deviceID = 11,
                    deviceType = 77,
                    expiryTime = 88
                });
                return true;
            }
            catch (Exception ex)
            {
                LogExceptionMsg(ex);
            }
            return false;
        }

        /// <summary>
        /// Same layout check, applied to the bulk message union.
        /// </summary>
        public bool TestMHAL_DHSP_BULK_MSG_UNION()
        {
            try
            {
                Marshal.SizeOf(typeof(MHAL_DHSP_BULK_MSG_UNION));
                return true;
            }
            catch (Exception ex)
            {
                LogExceptionMsg(ex);
            }
            return false;
        }

        /// <summary>
        /// Builds a bulk message with header values and an 18-entry audit record array before
        /// measuring it. The setup runs outside the try, so only the SizeOf call is covered by the
        /// catch.
        /// </summary>
        public bool TestDHSPBulkStucture()
        {
            MHAL_DHSP_BULK dhsp_bulk = new MHAL_DHSP_BULK();
            dhsp_bulk.MHAL_hdr.deviceID = 11;
            dhsp_bulk.MHAL_hdr.deviceType = 77;
            dhsp_bulk.MHAL_hdr.expiryTime = 88;
            dhsp_bulk.MHAL_msg.auditData.records = new MHAL_AUDITREC[18];
            try
            {
                Marshal.SizeOf(dhsp_bulk);
                return true;
            }
            catch (Exception ex)
            {
                LogExceptionMsg(ex);
                return false;
            }
        }

        /// <summary>
        /// Same unmanaged round trip as TestMHAL_KEYDATA, for a full message that carries header
        /// values 11, 77 and 88. The first SizeOf call also fails early if the layout is invalid.
        /// </summary>
        public bool TestDHSPStructure()
        {
            MHAL_DHSP_MSG msg = new MHAL_DHSP_MSG();
            msg.MHAL_hdr.deviceID = 11;
            msg.MHAL_hdr.deviceType = 77;
            msg.MHAL_hdr.expiryTime = 88;
            try
            {
                Marshal.SizeOf(msg);
                IntPtr intPtr = Marshal.AllocHGlobal(Marshal.SizeOf(msg));
                Marshal.StructureToPtr(msg, intPtr, false);
                byte[] arrResult = new byte[Marshal.SizeOf(msg)];
                Marshal.Copy(intPtr, arrResult, 0, Marshal.SizeOf(msg));

                MHAL_DHSP_MSG msg2 = new MHAL_DHSP_MSG();
                IntPtr intPtr2 = Marshal.AllocHGlobal(Marshal.SizeOf(msg2));
                Marshal.Copy(arrResult, 0, intPtr2, Marshal.SizeOf(msg2));
                msg2 = (MHAL_DHSP_MSG)Marshal.PtrToStructure(intPtr2, msg2.GetType());
                Marshal.FreeHGlobal(intPtr);
                Marshal.FreeHGlobal(intPtr2);
                return true;
            }
            catch (Exception ex)
            {
                LogExceptionMsg(ex);
                return false;
            }
        }

        /// <summary>
        /// Returns a CRLF-separated size report. The first two sizes are fixed text, while the
        /// header and hub commission sizes are measured. The last line has no trailing line break.
        /// </summary>
        public string TestMichel()
        {
            string sResult = string.Empty;
            sResult += "MHAL_msgType SIZE = 4\r\n";
            sResult += "MHAL_signature SIZE = 4\r\n";
            MHAL_HEADER header = new MHAL_HEADER();
            sResult += "MHAL_HEADER SIZE = " + Marshal.SizeOf(header);
            MHAL_HUB_COMMISSION test = new MHAL_HUB_COMMISSION();
            sResult += "\r\nMHAL_HUB_COMMISSION SIZE = " + Marshal.SizeOf(test);

            return sResult;
        }


		/// <summary>
		/// Builds a key-used record from the arguments, wraps it in a message union and a message,
		/// and stores the message in DHSPMsg.MHAL_msg.msg. Returns false and writes the exception
		/// message to Trace if any step throws.
		/// </summary>
		public bool CreateKeyUsedMessage(byte keyID, ushort keyIndex, byte keyLevel, ushort keySeq, byte keyType, uint lockEvent1, uint newKeyTime, uint UsedTime, ushort propertyID)
		{
			try
			{
				MHAL_KEYUSED objMHAL_KEYUSED = new MHAL_KEYUSED();

				// keyErr is always written as 0; no argument sets it.
				objMHAL_KEYUSED.keyErr		= 0;
				objMHAL_KEYUSED.keyID		= keyID;
				objMHAL_KEYUSED.keyIndex	= keyIndex;
				objMHAL_KEYUSED.keyLevel	= keyLevel;
				objMHAL_KEYUSED.keySeq		= keySeq;
				objMHAL_KEYUSED.keyType		= keyType;
				objMHAL_KEYUSED.MHAL_lockEvent1 = lockEvent1;
				objMHAL_KEYUSED.newkeyTime	= newKeyTime;
				objMHAL_KEYUSED.propertyID  = propertyID;
				objMHAL_KEYUSED.usedTime	= UsedTime;

				MHAL_DHSP_MSG_UNION msgUnion = new MHAL_DHSP_MSG_UNION();
				msgUnion.keyUsed = objMHAL_KEYUSED;

				MHAL_DHSP_MSG objMHAL_DHSP_MSG = new MHAL_DHSP_MSG();
				// The header is left at default field values; this method sets none of them.
				objMHAL_DHSP_MSG.MHAL_hdr = new MHAL_HEADER();
				objMHAL_DHSP_MSG.MHAL_msg = msgUnion;

				DHSPMsg.MHAL_msg.msg = objMHAL_DHSP_MSG;
				return true;
			}
			catch (Exception ex)
			{
				System.Diagnostics.Trace.Write(ex.Message);
				return false;
			}
		}

        /// <summary>
        /// Runs four phases in order: construct, fill fields, serialize, and deserialize. It
        /// returns a report of each step. Construction and filling messages go into sResult, while
        /// serialization and deserialization messages go into sOut, which is appended at the end.
        /// On an exception the partial sOut and the exception message are appended, so the report
        /// shows how far the run got.
        /// </summary>
        public string TestAll()
        {
            string sResult = string.Empty;
            string sOut = string.Empty;
            try
            {
                // The bytes are assembled little-endian, with arr[0] as the lowest byte. For { 0,
                // 16, 0, 0 } only arr[1] is non-zero, so msgtype = 16 << 8 = 4096 (0x1000).
                byte[] arr = { 0, 16, 0, 0 };

                uint msgtype = (uint)arr[3] << 24;
                msgtype |= (uint)arr[2] << 16;
                msgtype |= (uint)arr[1] << 8;
                msgtype |= (uint)arr[0];

                // True when the assembled value lies below MHAL_MSG_CLASS_LAST in the enum's
                // numeric order.
                bool testorientation = (msgtype < (uint)eMHAL_MSG_TYPE.MHAL_MSG_CLASS_LAST);

                // Enum.ToObject does not throw for values that the enum does not define, so this
                // succeeds for any msgtype.
                eMHAL_MSG_TYPE messageType = (eMHAL_MSG_TYPE)Enum.ToObject(typeof(eMHAL_MSG_TYPE), msgtype);

                sResult += "*********** TESTING: All structures constructors ...\n\n";
                MHAL_RESP objMHAL_RESP = new MHAL_RESP();
                sResult += "MHAL_RESP new OK\n";
                MHAL_HEADER objMHAL_HEADER = new MHAL_HEADER();
                sResult += "MHAL_HEADER new OK\n";
                MHAL_AUDITDATA objMHAL_AUDITDATA = new MHAL_AUDITDATA();
                sResult += "MHAL_AUDITDATA new OK\n";
                MHAL_KEYDATA objMHAL_KEYDATA = new MHAL_KEYDATA();
                sResult += "MHAL_KEYDATA new OK\n";
                MHAL_KEYUSED objMHAL_KEYUSED = new MHAL_KEYUSED();
                sResult += "MHAL_KEYUSED new OK\n";
                MHAL_DEVICE_INFO objMHAL_DEVICE_INFO = new MHAL_DEVICE_INFO();
                sResult += "MHAL_DEVICE_INFO new OK\n";
                MHAL_DEVICE_STATUS objMHAL_DEVICE_STATUS = new MHAL_DEVICE_STATUS();
                sResult += "MHAL_DEVICE_STATUS new OK\n";
                MHAL_DATE_TIME_EVENT objMHAL_DATE_TIME_EVENT = new MHAL_DATE_TIME_EVENT();
                sResult += "MHAL_DATE_TIME_EVENT new OK\n";
                MHAL_HUB_START objMHAL_HUB_START = new MHAL_HUB_START();
                sResult += "MHAL_HUB_START new OK\n";
                MHAL_HUB_COMMISSION objMHAL_HUB_COMMISSION = new MHAL_HUB_COMMISSION();
                sResult += "MHAL_HUB_COMMISSION new OK\n";
                MHAL_FWUPDATE objMHAL_FWUPDATE = new MHAL_FWUPDATE();
                sResult += "MHAL_FWUPDATE new OK\n";
                MHAL_FIRMWARE_STATUS objMHAL_FIRMWARE_STATUS = new MHAL_FIRMWARE_STATUS();
                sResult += "MHAL_FIRMWARE_STATUS OK\n";
                MHAL_HUBSTATS_STATUS objMHAL_HUBSTATS_STATUS = new MHAL_HUBSTATS_STATUS();
                sResult += "MHAL_HUBSTATS_STATUS OK\n";
                MHAL_DHSP_MSG_UNION objMHAL_DHSP_MSG_UNION = new MHAL_DHSP_MSG_UNION();
                sResult += "MHAL_DHSP_MSG_UNION new OK\n";
                MHAL_DHSP_BULK_MSG_UNION objMHAL_DHSP_BULK_MSG_UNION = new MHAL_DHSP_BULK_MSG_UNION();
                sResult += "MHAL_DHSP_BULK_MSG_UNION new OK\n";
                MHAL_DHSP_MSG objMHAL_DHSP_MSG = new MHAL_DHSP_MSG();
                sResult += "MHAL_DHSP_MSG new OK\n";
                MHAL_DHSP_BULK objMHAL_DHSP_BULK = new MHAL_DHSP_BULK();
                sResult += "MHAL_DHSP_BULK new OK\n";
                MHAL_DHSP_MSGTYPE_UNION objMHAL_DHSP_MSGTYPE_UNION = new MHAL_DHSP_MSGTYPE_UNION();
                sResult += "MHAL_DHSP_MSGTYPE_UNION new OK\n";
                MHAL_DHSP objMHAL_DHSP = new MHAL_DHSP();
                sResult += "MHAL_DHSP new OK\n";
                sResult += "**** All structures constructor OK\n\n";

                sResult += "*********** TESTING: All structures initialize with default data ...\n\n";
                // From here on, fields mostly get small distinct values (1, 2, 3 ...), so
                // neighbouring fields are easy to tell apart in the serialized bytes.
                objMHAL_RESP.ack = e_ack.MHAL_ACK;
                objMHAL_RESP.errorCode = eMHAL_HANDSHAKE.MHAL_ERROR_DATA;
                objMHAL_RESP.flowCtl = e_flowCtl.MHAL_STOP;
                objMHAL_RESP.transactionID = 9999;
                sResult += "MHAL_RESP Initialize OK\n";
                objMHAL_HEADER.deviceID = 1;
                objMHAL_HEADER.deviceType = 2;
                objMHAL_HEADER.expiryTime = 3;
                objMHAL_HEADER.hubID = 4;
                objMHAL_HEADER.MHAL_hubClass = 5;
                objMHAL_HEADER.msgTag = 6;
                objMHAL_HEADER.msgTimestamp = 7;
                objMHAL_HEADER.priority = 8;
                objMHAL_HEADER.ExternalDeviceID = 9;
                objMHAL_HEADER.transactionID = 10;
                sResult += "MHAL_HEADER Initialize OK\n";
                // Eighteen audit records, each with 22 bytes set to the same filler value.
                // recCount below is set to match the 18 entries.
                objMHAL_AUDITDATA.records = new MHAL_AUDITREC[18];
                for (int i = 0; i < 18; i++)
                {
                    objMHAL_AUDITDATA.records[i].rec = new byte[22];
                    for (int j = 0; j < 22; j++)
                        objMHAL_AUDITDATA.records[i].rec[j] = 0x41;
                }
                objMHAL_AUDITDATA.recCount = 18;
                sResult += "MHAL_AUDITDATA Initialize OK\n";
                objMHAL_KEYDATA.keyLen = 24;
                sResult += "MHAL_KEYDATA Initialize OK\n";
                objMHAL_KEYUSED.keyErr = 0;
                objMHAL_KEYUSED.keyID = 1;
                objMHAL_KEYUSED.keyIndex = 2;
                objMHAL_KEYUSED.keyLevel = 3;
                objMHAL_KEYUSED.keySeq = 4;
                objMHAL_KEYUSED.keyType = 5;
                objMHAL_KEYUSED.MHAL_lockEvent1 = 6;
                objMHAL_KEYUSED.newkeyTime = 7;
                objMHAL_KEYUSED.propertyID = 8;
                objMHAL_KEYUSED.usedTime = 9;
                sResult += "MHAL_KEYUSED Initialize OK\n";
                objMHAL_DEVICE_INFO.commStatus = 0;
                objMHAL_DEVICE_INFO.deviceID = 1;
                objMHAL_DEVICE_INFO.deviceType = 2;
                objMHAL_DEVICE_INFO.devStatus = 0x04;
                objMHAL_DEVICE_INFO.lastComm = 5;
                objMHAL_DEVICE_INFO.pendingMsgs = 6;
                sResult += "MHAL_DEVICE_INFO Initialize OK\n";

                // All 32 device slots receive the same device info value. numDevices is set
                // separately to 4 and is not derived from the array.
                objMHAL_DEVICE_STATUS.deviceInfo = new MHAL_DEVICE_INFO[32];
                for (int i = 0; i < 32; i++)
                {
                    objMHAL_DEVICE_STATUS.deviceInfo[i] = objMHAL_DEVICE_INFO;
                }
                objMHAL_DEVICE_STATUS.hubDate = 1;
                objMHAL_DEVICE_STATUS.majorVer = 2;
                objMHAL_DEVICE_STATUS.minorVer = 3;
                objMHAL_DEVICE_STATUS.numDevices = 4;
                sResult += "MHAL_DEVICE_STATUS Initialize OK\n";
                objMHAL_DATE_TIME_EVENT.currentTime = 0;
                objMHAL_DATE_TIME_EVENT.eDateTimeEventFilter = 0x40;
                sResult += "MHAL_DATE_TIME_EVENT Initialize OK\n";
                objMHAL_HUB_START.hubIP = 1;
                sResult += "MHAL_HUB_START Initialize OK\n";
                objMHAL_HUB_COMMISSION.deviceStatusUpdate = 1;
                objMHAL_HUB_COMMISSION.hostIP = 2;
                objMHAL_HUB_COMMISSION.hostPort = 3;
                objMHAL_HUB_COMMISSION.hubID = 4;
                objMHAL_HUB_COMMISSION.hubIP = 5;
                objMHAL_HUB_COMMISSION.hubPort = 6;
                objMHAL_HUB_COMMISSION.MHAL_flags = 7;
                objMHAL_HUB_COMMISSION.netMask = 8;
                objMHAL_HUB_COMMISSION.propertyNumber = 9;
                objMHAL_HUB_COMMISSION.ZigBee_Ch_Mask = 10;
                sResult += "MHAL_HUB_COMMISSION Initialize OK\n";
                // The 32 lock version entries all get the same sequence of values, 0 through 10.
                objMHAL_FIRMWARE_STATUS.data = new MHAL_LOCK_VERSION[32];
                objMHAL_FIRMWARE_STATUS.hubDate = 0;
                objMHAL_FIRMWARE_STATUS.majorVer = 1;
                objMHAL_FIRMWARE_STATUS.minorVer = 2;
                objMHAL_FIRMWARE_STATUS.numDevices = 3;

                for (int i = 0; i < 32; i++)
                {
                    objMHAL_FIRMWARE_STATUS.data[i].deviceID = 0; ;
                    objMHAL_FIRMWARE_STATUS.data[i].deviceType = 1;
                    objMHAL_FIRMWARE_STATUS.data[i].lockFWVerYY = 2;
                    objMHAL_FIRMWARE_STATUS.data[i].lockFWVerDD = 3;
                    objMHAL_FIRMWARE_STATUS.data[i].lockFWVerMM = 4;
                    objMHAL_FIRMWARE_STATUS.data[i].lockFWVerREV = 5;
                    objMHAL_FIRMWARE_STATUS.data[i].lockRFFWVerX = 6;
                    objMHAL_FIRMWARE_STATUS.data[i].lockRFFWVerY = 7;
                    objMHAL_FIRMWARE_STATUS.data[i].zbFWVerX = 8;
                    objMHAL_FIRMWARE_STATUS.data[i].zbFWVerY = 9;
                    objMHAL_FIRMWARE_STATUS.data[i].zbFWVerZ = 10;
                }
                sResult += "MHAL_FIRMWARE_STATUS Initialize OK\n";
                objMHAL_DHSP_MSG_UNION.keyUsed = objMHAL_KEYUSED;
                sResult += "MHAL_DHSP_MSG_UNION Initialize OK\n";
                // The three assignments fill three members of the same union; each keeps its own
                // bytes.
                objMHAL_DHSP_BULK_MSG_UNION.commData = objMHAL_HUB_COMMISSION;
                objMHAL_DHSP_BULK_MSG_UNION.devStatus = objMHAL_DEVICE_STATUS;
                objMHAL_DHSP_BULK_MSG_UNION.auditData = objMHAL_AUDITDATA;
                sResult += "MHAL_DHSP_BULK_MSG_UNION Initialize OK\n";
                objMHAL_DHSP_MSG.MHAL_hdr = objMHAL_HEADER;
                objMHAL_DHSP_MSG.MHAL_msg = objMHAL_DHSP_MSG_UNION;
                sResult += "MHAL_DHSP_MSG Initialize OK\n";
                objMHAL_DHSP_BULK.MHAL_hdr = objMHAL_HEADER;
                objMHAL_DHSP_BULK.MHAL_msg = objMHAL_DHSP_BULK_MSG_UNION;
                sResult += "MHAL_DHSP_BULK Initialize OK\n";
                objMHAL_DHSP_MSGTYPE_UNION.msg = objMHAL_DHSP_MSG;
                sResult += "MHAL_DHSP_MSGTYPE_UNION Initialize OK\n";
                // The message type is set to key update, and the message member holds the message
                // built from the key-used union.
                objMHAL_DHSP.MHAL_msg = objMHAL_DHSP_MSGTYPE_UNION;
                objMHAL_DHSP.MHAL_msgType = eMHAL_MSG_TYPE.MHAL_MSG_CLASS_KEY_UPDATE;
                objMHAL_DHSP.MHAL_signature = 1;
                sResult += "MHAL_DHSP Initialize OK\n";
                sResult += "**** All structures initialize with default data OK\n\n";


                sResult += "*********** TESTING: All structures initialize with default Serialization ...\n\n";
                // Each Serialize call receives the structure and its marshaled size, and only the
                // returned length is reported. msgArray is reused for each call. The audits,
                // extended header and devices arrays are kept in their own variables because the
                // deserialization phase reads them back.
                byte[] msgArray = Serialize(objMHAL_RESP, Marshal.SizeOf(objMHAL_RESP));
                sOut += "MHAL_RESP Serialized OK Length =" + msgArray.Length + "\n";

                msgArray = Serialize(objMHAL_HEADER, Marshal.SizeOf(objMHAL_HEADER));
                sOut += "MHAL_HEADER Serialized OK Length =" + msgArray.Length + "\n";

                msgArray = Serialize(objMHAL_AUDITDATA, Marshal.SizeOf(objMHAL_AUDITDATA));
                sOut += "MHAL_AUDITDATA Serialized OK Length =" + msgArray.Length + "\n";

                msgArray = Serialize(objMHAL_KEYDATA, Marshal.SizeOf(objMHAL_KEYDATA));
                sOut += "MHAL_KEYDATA Serialized OK Length =" + msgArray.Length + "\n";

                msgArray = Serialize(objMHAL_KEYUSED, Marshal.SizeOf(objMHAL_KEYUSED));
                sOut += "MHAL_KEYUSED Serialized OK Length =" + msgArray.Length + "\n";

                msgArray = Serialize(objMHAL_DEVICE_INFO, Marshal.SizeOf(objMHAL_DEVICE_INFO));
                sOut += "MHAL_DEVICE_INFO Serialized OK Length =" + msgArray.Length + "\n";

                msgArray = Serialize(objMHAL_DEVICE_STATUS, Marshal.SizeOf(objMHAL_DEVICE_STATUS));
                sOut += "MHAL_DEVICE_STATUS Serialized OK Length =" + msgArray.Length + "\n";

                msgArray = Serialize(objMHAL_DATE_TIME_EVENT, Marshal.SizeOf(objMHAL_DATE_TIME_EVENT));
                sOut += "MHAL_DATE_TIME_EVENT Serialized OK Length =" + msgArray.Length + "\n";

                msgArray = Serialize(objMHAL_HUB_START, Marshal.SizeOf(objMHAL_HUB_START));
                sOut += "MHAL_HUB_START Serialized OK Length =" + msgArray.Length + "\n";

                msgArray = Serialize(objMHAL_HUB_COMMISSION, Marshal.SizeOf(objMHAL_HUB_COMMISSION));
                sOut += "MHAL_HUB_COMMISSION Serialized OK Length =" + msgArray.Length + "\n";

                msgArray = Serialize(objMHAL_FWUPDATE, Marshal.SizeOf(objMHAL_FWUPDATE));
                sOut += "MHAL_FWUPDATE Serialized OK Length =" + msgArray.Length + "\n";

                msgArray = Serialize(objMHAL_FIRMWARE_STATUS, Marshal.SizeOf(objMHAL_FIRMWARE_STATUS));
                sOut += "MHAL_FIRMWARE_STATUS Serialized OK Length =" + msgArray.Length + "\n";

                // The message union is only measured here, not serialized.
                sOut += "Size of MHAL_DHSP_MSG_UNION=" + Marshal.SizeOf(objMHAL_DHSP_MSG_UNION) + "\n";

                msgArray = Serialize(objMHAL_DHSP_MSG, Marshal.SizeOf(objMHAL_DHSP_MSG));
                sOut += "MHAL_DHSP_MSG Serialized OK Length =" + msgArray.Length + "\n";

                // The audits message is stored in the class field; the DeSerialize call near the
                // end takes its type from this field.
                objMHAL_DHSP_BULK_AUDITS = new MHAL_DHSP_BULK_AUDITS();
                objMHAL_DHSP_BULK_AUDITS.MHAL_hdr = objMHAL_DHSP_BULK.MHAL_hdr;
                objMHAL_DHSP_BULK_AUDITS.auditData = objMHAL_DHSP_BULK.MHAL_msg.auditData;
                byte[] auditsArray = Serialize(objMHAL_DHSP_BULK_AUDITS, Marshal.SizeOf(objMHAL_DHSP_BULK_AUDITS));
                sOut += "MHAL_DHSP_BULK AUDITS Serialized OK Length =" + auditsArray.Length + "\n";


                MHAL_DHSP_FIRMWARE objMHAL_DHSP_FIRMWARE = new MHAL_DHSP_FIRMWARE();
                objMHAL_DHSP_FIRMWARE.MHAL_hdr = objMHAL_DHSP_BULK.MHAL_hdr;
                objMHAL_DHSP_FIRMWARE.fwupdate = objMHAL_FWUPDATE;
                msgArray = Serialize(objMHAL_DHSP_FIRMWARE, Marshal.SizeOf(objMHAL_DHSP_FIRMWARE));
                sOut += "MHAL_DHSP_BULK FIRMWARE Serialized OK Length =" + msgArray.Length + "\n";


                MHAL_DHSP_BULK_DEVICES objMHAL_DHSP_BULK_DEVICES = new MHAL_DHSP_BULK_DEVICES();
                objMHAL_DHSP_BULK_DEVICES.MHAL_hdr = objMHAL_DHSP_BULK.MHAL_hdr;
                objMHAL_DHSP_BULK_DEVICES.devStatus = objMHAL_DEVICE_STATUS;
                msgArray = Serialize(objMHAL_DHSP_BULK_DEVICES, Marshal.SizeOf(objMHAL_DHSP_BULK_DEVICES));
                sOut += "MHAL_DHSP_BULK DEVICES Serialized OK Length =" + msgArray.Length + "\n";



                MHAL_DHSP_BULK_HUB_COMMISSION objMHAL_DHSP_BULK_HUB_COMMISSION = new MHAL_DHSP_BULK_HUB_COMMISSION();
                objMHAL_DHSP_BULK_HUB_COMMISSION.MHAL_hdr = objMHAL_DHSP_BULK.MHAL_hdr;
                objMHAL_DHSP_BULK_HUB_COMMISSION.hubCommission = objMHAL_HUB_COMMISSION;
                msgArray = Serialize(objMHAL_DHSP_BULK_HUB_COMMISSION, Marshal.SizeOf(objMHAL_DHSP_BULK_HUB_COMMISSION));
                sOut += "MHAL_DHSP_BULK HUB_COMMISSION Serialized OK Length =" + msgArray.Length + "\n";


                msgArray = Serialize(objMHAL_DHSP, Marshal.SizeOf(objMHAL_DHSP));
                sOut += "MHAL_DHSP Serialized OK Length =" + msgArray.Length + "\n";

                // Envelope for a single key-update message, with a default message union. Every
                // _SER envelope in this method uses the same signature literal.
                MHAL_DHSP_SER objMHAL_DHSP_SER = new MHAL_DHSP_SER();
                objMHAL_DHSP_SER.MHAL_msgType = eMHAL_MSG_TYPE.MHAL_MSG_CLASS_KEY_UPDATE;
                objMHAL_DHSP_SER.MHAL_signature = 3401236207;
                objMHAL_DHSP_SER.msg = new MHAL_DHSP_MSG();
                objMHAL_DHSP_SER.msg.MHAL_hdr = objMHAL_HEADER;
                objMHAL_DHSP_SER.msg.MHAL_msg = new MHAL_DHSP_MSG_UNION();
                msgArray = Serialize(objMHAL_DHSP_SER, Marshal.SizeOf(objMHAL_DHSP_SER));
                sOut += ">>>>>MHAL_DHSP_SER Serialized OK Length =" + msgArray.Length + "\n";

                MHAL_DHSP_EXT_HEADER objMHAL_DHSP_EXT_HEADER = new MHAL_DHSP_EXT_HEADER();
                objMHAL_DHSP_EXT_HEADER.MessengerTransNumber = 0x1;
                objMHAL_DHSP_EXT_HEADER.TransRecordIndex = 0x0;
                objMHAL_DHSP_EXT_HEADER.MessageKeyType = 0x2;
                objMHAL_DHSP_EXT_HEADER.MessageKeyFunction = 0x3;
                objMHAL_DHSP_EXT_HEADER.TransRecordQty = 99;
                objMHAL_DHSP_EXT_HEADER.TransType = 0x1;
                objMHAL_DHSP_EXT_HEADER.GracePeriod = 0x2;
                objMHAL_DHSP_EXT_HEADER.TransOperationType = eTransOperationType.NO_OPERATION_TYPE;
                // The name buffer is 96 bytes, but only the first 92 are filled with the filler
                // byte. The last four stay zero.
                objMHAL_DHSP_EXT_HEADER.GuestStaffName = new byte[96];
                for (int i = 0; i < 92; i++)
                    objMHAL_DHSP_EXT_HEADER.GuestStaffName[i] = 0x47;

                byte[] extHeaderArray = Serialize(objMHAL_DHSP_EXT_HEADER, Marshal.SizeOf(objMHAL_DHSP_EXT_HEADER));
                sOut += ">>>>>MHAL_DHSP_SER EXTENDED Header Serialized OK Length =" + extHeaderArray.Length + "\n";

                // All five envelopes are created first and then filled one at a time below. Each
                // one gets a signature, a fresh inner message, a message type, the shared header
                // and its payload.
                MHAL_DHSP_BULK_SER_DEVICES objMHAL_DHSP_BULK_SER_DEVICES = new MHAL_DHSP_BULK_SER_DEVICES();
                MHAL_DHSP_SER_FIRMWARE objMHAL_DHSP_FIRMWARE_SER = new MHAL_DHSP_SER_FIRMWARE();
                MHAL_DHSP_SER_FIRMWARE_STATUS objMHAL_DHSP_FIRMWARE_STATUS_SER = new MHAL_DHSP_SER_FIRMWARE_STATUS();
                MHAL_DHSP_BULK_SER_AUDITS objMHAL_DHSP_BULK_SER_AUDITS = new MHAL_DHSP_BULK_SER_AUDITS();
                MHAL_DHSP_BULK_SER_HUB_COMMISSION objMHAL_DHSP_BULK_SER_HUB_COMMISSION = new MHAL_DHSP_BULK_SER_HUB_COMMISSION();

                objMHAL_DHSP_BULK_SER_DEVICES.MHAL_signature = 3401236207;
                objMHAL_DHSP_BULK_SER_DEVICES.msg = new MHAL_DHSP_BULK_DEVICES();
                objMHAL_DHSP_BULK_SER_DEVICES.MHAL_msgType = eMHAL_MSG_TYPE.MHAL_MSG_CLASS_DEVICE_STATUS;
                objMHAL_DHSP_BULK_SER_DEVICES.msg.MHAL_hdr = objMHAL_HEADER;
                objMHAL_DHSP_BULK_SER_DEVICES.msg.devStatus = objMHAL_DEVICE_STATUS;
                byte[] devicesArray = Serialize(objMHAL_DHSP_BULK_SER_DEVICES, Marshal.SizeOf(objMHAL_DHSP_BULK_SER_DEVICES));
                sOut += ">>>>>MHAL_DHSP_BULK_SER DEVICES Serialized OK Length =" + devicesArray.Length + "\n";


                objMHAL_DHSP_FIRMWARE_STATUS_SER.MHAL_signature = 3401236207;
                objMHAL_DHSP_FIRMWARE_STATUS_SER.msg = new MHAL_DHSP_BULK_FIRMWARE_STATUS();
                objMHAL_DHSP_FIRMWARE_STATUS_SER.MHAL_msgType = eMHAL_MSG_TYPE.MHAL_MSG_CLASS_FIRMWARE_STATUS;
                objMHAL_DHSP_FIRMWARE_STATUS_SER.msg.MHAL_hdr = objMHAL_HEADER;
                objMHAL_DHSP_FIRMWARE_STATUS_SER.msg.firmwareStatus = objMHAL_FIRMWARE_STATUS;
                msgArray = Serialize(objMHAL_DHSP_FIRMWARE_STATUS_SER, Marshal.SizeOf(objMHAL_DHSP_FIRMWARE_STATUS_SER));
                sOut += ">>>>>MHAL_DHSP_SER_FIRMWARE_STATUS Serialized OK Length =" + msgArray.Length + "\n";

                objMHAL_DHSP_FIRMWARE_SER.MHAL_signature = 3401236207;
                objMHAL_DHSP_FIRMWARE_SER.msg = new MHAL_DHSP_FIRMWARE();
                objMHAL_DHSP_FIRMWARE_SER.MHAL_msgType = eMHAL_MSG_TYPE.MHAL_MSG_CLASS_FIRMWARE;
                objMHAL_DHSP_FIRMWARE_SER.msg.MHAL_hdr = objMHAL_HEADER;
                objMHAL_DHSP_FIRMWARE_SER.msg.fwupdate = objMHAL_FWUPDATE;
                msgArray = Serialize(objMHAL_DHSP_FIRMWARE_SER, Marshal.SizeOf(objMHAL_DHSP_FIRMWARE_SER));
                sOut += ">>>>>MHAL_DHSP_BULK_SER FIRMWARE Serialized OK Length =" + msgArray.Length + "\n";

                objMHAL_DHSP_BULK_SER_AUDITS.MHAL_signature = 3401236207;
                objMHAL_DHSP_BULK_SER_AUDITS.msg = new MHAL_DHSP_BULK_AUDITS();
                // The audits envelope and the hub commission envelope below both use
                // MHAL_MSG_CLASS_INTERROGATE as their message type.
                objMHAL_DHSP_BULK_SER_AUDITS.MHAL_msgType = eMHAL_MSG_TYPE.MHAL_MSG_CLASS_INTERROGATE;
                objMHAL_DHSP_BULK_SER_AUDITS.msg.MHAL_hdr = objMHAL_HEADER;
                objMHAL_DHSP_BULK_SER_AUDITS.msg.auditData = objMHAL_AUDITDATA;
                msgArray = Serialize(objMHAL_DHSP_BULK_SER_AUDITS, Marshal.SizeOf(objMHAL_DHSP_BULK_SER_AUDITS));
                sOut += ">>>>>MHAL_DHSP_BULK_SER AUDITS Serialized OK Length =" + msgArray.Length + "\n";

                objMHAL_DHSP_BULK_SER_HUB_COMMISSION.MHAL_signature = 3401236207;
                objMHAL_DHSP_BULK_SER_HUB_COMMISSION.msg = new MHAL_DHSP_BULK_HUB_COMMISSION();
                objMHAL_DHSP_BULK_SER_HUB_COMMISSION.MHAL_msgType = eMHAL_MSG_TYPE.MHAL_MSG_CLASS_INTERROGATE;
                objMHAL_DHSP_BULK_SER_HUB_COMMISSION.msg.MHAL_hdr = objMHAL_HEADER;
                objMHAL_DHSP_BULK_SER_HUB_COMMISSION.msg.hubCommission = objMHAL_HUB_COMMISSION;
                msgArray = Serialize(objMHAL_DHSP_BULK_SER_HUB_COMMISSION, Marshal.SizeOf(objMHAL_DHSP_BULK_SER_HUB_COMMISSION));
                sOut += ">>>>>MHAL_DHSP_BULK_HUB_COMMISSION Serialized OK Length =" + msgArray.Length + "\n";


                sOut += "**** All structures serialized OK\n\n";

                sOut += "*********** TESTING: MAIN structures deSerialization ...\n\n";

                // The devices envelope bytes are decoded into a general MHAL_DHSP. The error code
                // is reported by name unless it is DHSP_VALID.
                MHAL_DHSP msg_deSer = new MHAL_DHSP();
                eCM_DHSP_ErrorCodes Result = DeSerializeMsg(ref devicesArray, ref msg_deSer, false);
                if (Result == eCM_DHSP_ErrorCodes.DHSP_VALID)
                    sOut += "MHAL_DHSP_SER Full DESerialized OK\n";
                else
                {
                    sOut += "MHAL_DHSP_SER Full DESerialized Error: ";
                    sOut += Result.ToString();
                    sOut += "  \n";
                }

                MHAL_DHSP_EXT_HEADER objMHAL_DHSP_EXT_HEADER_2 = new MHAL_DHSP_EXT_HEADER();                
                // Reads back the extended header bytes serialized above and reports the resulting
                // error code the same way.
                eCM_DHSP_ErrorCodes ResultExtHeader = DeSerializeExtendedHeader(ref extHeaderArray, ref objMHAL_DHSP_EXT_HEADER_2);
                if (ResultExtHeader == eCM_DHSP_ErrorCodes.DHSP_VALID)
                    sOut += "MHAL_DHSP_SER_EXT Full DESerialized OK\n";
                else
                {
                    sOut += "MHAL_DHSP_SER_EXT Full DESerialized Error: ";
                    sOut += ResultExtHeader.ToString();
                    sOut += "  \n";
                }

                MHAL_DHSP_BULK_AUDITS msg_bulkaudits = new MHAL_DHSP_BULK_AUDITS();
                // DeSerialize takes the target as a ref object, so the message is boxed here. The
                // unboxed result is read back from oAudits after the call.
                object oAudits = msg_bulkaudits;
                DeSerialize(ref auditsArray, auditsArray.Length, objMHAL_DHSP_BULK_AUDITS.GetType(), ref oAudits);
                msg_bulkaudits = (MHAL_DHSP_BULK_AUDITS)oAudits;
                // This step is reported as OK once DeSerialize returns without throwing; no result
                // code is checked.
                sOut += "MHAL_DHSP_BULK_AUDITS DESerialized OK\n";

                sOut += "****** MAIN structures deSerialization OK.\n\n";


                sResult += sOut;
            }
            catch (Exception ex)
            {
                // The serialization and deserialization lines gathered before the failure are kept
                // in the report, ahead of the exception message.
                sResult += sOut;
                sResult += ex.Message;
            }
            return sResult;
        }

        #endregion
    }
}
