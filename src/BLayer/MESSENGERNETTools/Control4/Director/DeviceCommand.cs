using System.Collections.Generic;
using System.Text;

namespace EVVETIA.MESSENGERNET.BLayer.MESSENGERNETTools.Control4.Director
{
    /// <summary>
    /// Markup of a command sent to a device driver; every parameter is a static string value.
    /// </summary>
    public static class DeviceCommand
    {
        public static string ToXml(string command, ParameterCollection parameters)
        {
            StringBuilder xml = new StringBuilder();
            xml.Append("<devicecommand><command>").Append(command).Append("</command><params>");
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                xml.Append("<param><name>").Append(parameter.Key).Append("</name><value type=\"string\"><static>");
                xml.Append(parameter.Value).Append("</static></value></param>");
            }
            xml.Append("</params></devicecommand>");
            return (xml.ToString());
        }
    }
}
