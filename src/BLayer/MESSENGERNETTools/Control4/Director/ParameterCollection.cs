using System.Collections.Generic;

namespace EVVETIA.MESSENGERNET.BLayer.MESSENGERNETTools.Control4.Director
{
    /// <summary>
    /// Named parameters of a Director call, kept in the order they were added.
    /// </summary>
    public class ParameterCollection : List<KeyValuePair<string, object>>
    {
        public void Add(string name, object value)
        {
            Add(new KeyValuePair<string, object>(name, value));
        }
    }
}
