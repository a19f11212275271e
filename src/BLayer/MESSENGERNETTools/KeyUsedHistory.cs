/*
 * Serializable record of key usage for one day, holding separate counts for keys and digital keys
 * plus a week number; each property simply wraps its backing field.
 */
using System;

namespace EVVETIA.MESSENGERNET.BLayer.MESSENGERNETTools
{
    [Serializable]
    public class KeyUsedHistory
    {
        private DateTime day;

        public DateTime Day
        {
            get { return day; }
            set { day = value; }
        }

        private long keyUsedCount;

        public long KeyUsedCount
        {
            get { return keyUsedCount; }
            set { keyUsedCount = value; }
        }

        private long digitalKeyUsedCount;

        public long DigitalKeyUsedCount
        {
            get { return digitalKeyUsedCount; }
            set { digitalKeyUsedCount = value; }
        }

        private int weekNbr;

        public int WeekNbr
        {
            get { return weekNbr; }
            set { weekNbr = value; }
        }

        /// <summary>
        /// An ordinary void method with an empty body, not a constructor, so calling it changes no
        /// state.
        /// </summary>
        public void KeyCreatedHistory()
        { }
    }
}
