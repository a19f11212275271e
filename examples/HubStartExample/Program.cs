/*
 * Builds a hub-start message, prints its hex text, decodes that text into a second message to
 * print its fields, then prints the Control4 markup for the first.
 */
using System;
using System.Text;
using EVVETIA.MESSENGERNET.BLayer.MESSENGERNETTools;

namespace HubStartExample
{
    /// <summary>
    /// Builds a HUB_START message, shows its hex payload, decodes it again and shows the Control4
    /// SendToDevice XML that carries it. Arguments: [hub ID] [transaction ID].
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            CM_DHSP message = new CM_DHSP();
            message.eMessageType = eMHAL_MSG_TYPE.MHAL_MSG_CLASS_HUB_START;
            // With no arguments, hub 1 and transaction 1000 are used; Parse throws on text that is
            // not a number in range.
            message.HubID = args.Length > 0 ? UInt16.Parse(args[0]) : (UInt16)1;
            message.TransactionID = args.Length > 1 ? UInt32.Parse(args[1]) : 1000u;
            message.HubMACAddress = new byte[] { 0x00, 0x1A, 0x2B, 0x3C, 0x4D, 0x5E };
            message.dtMsgTimestamp = DateTime.UtcNow;

            string hex = message.XmlPayload;
            Console.WriteLine("Payload: " + hex);

            CM_DHSP decoded = new CM_DHSP();
            decoded.XmlPayload = hex;
            Console.WriteLine("Decoded: " + decoded.DeSerialize());
            Console.WriteLine("Type: " + decoded.eMessageType);
            Console.WriteLine("Hub ID: " + decoded.HubID);
            Console.WriteLine("Transaction ID: " + decoded.TransactionID);
            Console.WriteLine("Hub MAC: " + BitConverter.ToString(decoded.HubMACAddress));

            byte[] xml = message.XmlC4Payload;
            // The Control4 bytes end in a zero byte, which length minus one leaves out of the
            // printed text.
            Console.WriteLine("Control4: " + Encoding.UTF8.GetString(xml, 0, xml.Length - 1));
        }
    }
}
