using System;
using System.Collections.Generic;
using System.Text;

namespace EVVETIA.MESSENGERNET.BLayer.MESSENGERNETTools.Control4.Director
{
    /// <summary>
    /// Markup of a c4soap call. Integer parameters are typed as numbers, all others as strings;
    /// values are written as they are, so a value may carry markup of its own.
    /// </summary>
    public static class C4SoapMessage
    {
        public static string ToXml(string name, ParameterCollection parameters, bool async)
        {
            StringBuilder xml = new StringBuilder();
            xml.Append("<c4soap name=\"").Append(name).Append("\" async=\"").Append(async).Append("\">");
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                TypeCode typeCode = Type.GetTypeCode(parameter.Value.GetType());
                bool isNumber = typeCode >= TypeCode.SByte && typeCode <= TypeCode.UInt64;
                xml.Append("<param name=\"").Append(parameter.Key).Append("\" type=\"").Append(isNumber ? "number" : "string").Append("\">");
                xml.Append(parameter.Value).Append("</param>");
            }
            xml.Append("</c4soap>");
            return (xml.ToString());
        }
    }
}
