/*
 * Holds one staff record as plain strings copied out of a DataRow, so the object can be serialized
 * and passed around without the table it came from. A caller creates an instance and then calls
 * SetFirebirdStaffFromDataRow to fill every field at once.
 */
using System;
using System.Data;

namespace EVVETIA.MESSENGERNET.BLayer.MESSENGERNETTools
{
    [Serializable]
    public class FirebirdStaff
    {
        public string IDXSTAFFID;
        public string STRLASTNAME;
        public string STRFIRSTNAME;
        public string STRMIDDLENAME;
        public string STRPIN;
        public string INTNUMBADLOGINS;
        public string DATLASTATTEMPTEDLOGIN;
        public string DATLASTLOGIN;
        public string IDXUSERID_ADD;
        public string DATADDED;
        public string IDXUSERID_DEL;
        public string DATDELETED;
        public string IDXUSERID_BLOCK;
        public string DATBLOCK;
        public string DATRECORDLOCKED;
        public string STRKEYUSERNUMBER;
        public string IDXKEYUSERTYPEID;
        public string IDXUSERID;
        public string STREMPID;

        /// <summary>
        /// Every column named below must exist in the row's table, or the DataRow indexer throws;
        /// fields assigned before the missing column keep their new values while the later ones
        /// stay unchanged.
        /// </summary>
        public void SetFirebirdStaffFromDataRow(DataRow row)
        {
            // A database NULL becomes an empty string through DBNull.ToString, and numbers and
            // dates are turned into text with the current culture's formatting, so readers must
            // parse them back themselves.
            IDXSTAFFID = row["IDXSTAFFID"].ToString();
            STRLASTNAME = row["STRLASTNAME"].ToString();
            STRFIRSTNAME = row["STRFIRSTNAME"].ToString();
            STRMIDDLENAME = row["STRMIDDLENAME"].ToString();
            STRPIN = row["STRPIN"].ToString();
            INTNUMBADLOGINS = row["INTNUMBADLOGINS"].ToString();
            DATLASTATTEMPTEDLOGIN = row["DATLASTATTEMPTEDLOGIN"].ToString();
            DATLASTLOGIN = row["DATLASTLOGIN"].ToString();
            IDXUSERID_ADD = row["IDXUSERID_ADD"].ToString();
            DATADDED = row["DATADDED"].ToString();
            IDXUSERID_DEL = row["IDXUSERID_DEL"].ToString();
            DATDELETED = row["DATDELETED"].ToString();
            IDXUSERID_BLOCK = row["IDXUSERID_BLOCK"].ToString();
            DATBLOCK = row["DATBLOCK"].ToString();
            DATRECORDLOCKED = row["DATRECORDLOCKED"].ToString();
            STRKEYUSERNUMBER = row["STRKEYUSERNUMBER"].ToString();
            IDXKEYUSERTYPEID = row["IDXKEYUSERTYPEID"].ToString();
            IDXUSERID = row["IDXUSERID"].ToString();
            STREMPID = row["STREMPID"].ToString();
        }
    }
}
