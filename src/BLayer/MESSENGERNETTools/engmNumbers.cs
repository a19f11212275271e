/*
 * Defines enums for message error codes, event masks, device types and commissioning flags; each
 * member carries a StringValue attribute with a readable label.
 */
using System;
using System.Globalization;         //For CultureInfo

using EVVETIA.GEN.Tools;


namespace EVVETIA.MESSENGERNET.BLayer.MESSENGERNETTools
{
    /// <summary>
    /// Values run in sequence from 0 to 4, with 0 labelled valid and each nonzero value a distinct
    /// reason.
    /// </summary>
    public enum eCM_DHSP_ErrorCodes
    {
        [StringValue("VALID")]
        DHSP_VALID = 0,
        [StringValue("Message too small")]
        DHSP_MESSAGE_TOO_SMALL = 1,
        [StringValue("Invalid Message Type")]
        INVALID_MESSAGE_TYPE = 2,
        [StringValue("Invalid Message Type and size")]
        INVALID_MESSAGE_TYPE_SIZE = 3,
        [StringValue("Invalid Message Marshaling")]
        INVALID_MESSAGE_MARSHALING = 4,
    };
    /// <summary>
    /// Each value is a single bit (8, 4, 2), so events can be OR'd into one mask, e.g. Ajar plus
    /// Egress is 8|2 = 10.
    /// </summary>
    public enum eDATE_TIME_EVENT_MASKOLD
    {
        [StringValue("Ajar")]
        MHAL_MASK_EVENT_AJAR = 8,
        [StringValue("Lock")]
        MHAL_MASK_EVENT_LOCK = 4,
        [StringValue("Egress")]
        MHAL_MASK_EVENT_EGRESS = 2,
    };
    /// <summary>
    /// Values are not sequential: 0 is labelled all devices, and the hub types sit at 254 and 253.
    /// </summary>
    public enum eDEVICE_TYPES
    {
        [StringValue("Locks")]
        MHAL_DEVICE_LOCKS = 1,
        [StringValue("All devices")]
        MHAL_DEVICE_ALL_DEVICE_TYPES = 0,
        [StringValue("Hub")]
        MHAL_DEVICE_HUB = 254,
        [StringValue("MFC")]
        MHAL_DEVICE_HUB_MFC = 253
    };
    /// <summary>
    /// Value 2 matches IgnoreRecommission in eCommissionningFlags, but value 1 carries a different
    /// label there (Disable CLI).
    /// </summary>
    public enum eCommissioningFlag
    {
        [StringValue("IP is static")]
        MHAL_FLAGS_IPISSTATIC = 1,
        [StringValue("Ignore further commissioning msg")]
        MHAL_IGNORE_RECOMMISSION = 2,
    }
    /// <summary>
    /// Each member is a distinct bit from 0x1 to 0x20, so flags combine into one value, e.g.
    /// EncryptTCP|RebootImmediately = 0x4|0x8 = 0xC.
    /// </summary>
    public enum eCommissionningFlags
    {
        [StringValue("Disable CLI")]
        DisableCLI = 0x1,
        [StringValue("Ignore Recommission")]
        IgnoreRecommission = 0x2,
        [StringValue("Encrypt TCP")]
        EncryptTCP = 0x4,
        [StringValue("Reboot Immediately")]
        RebootImmediately = 0x8,
        [StringValue("ZB Use Form")]
        ZBUseForm = 0x10,
        [StringValue("ZB Scan Form Ext ID")]
        ZBScanFormExtID = 0x20
    }
}
