/*
 * Describes one guest, storing the name parts separately and combining them in read-only views;
 * setting FullName splits one string into first and last name through ExtractName.
 */
using System;

namespace EVVETIA.MESSENGERNET.BLayer.MESSENGERNETTools
{
    [Serializable]
    public class GuestInfo
    {
        public string FullName
        {
            // The middle name is always joined with a space on each side, so an empty MiddleName
            // yields a double space, for example "Ann  Lee".
            get { return FirstName + " " + MiddleName + " " + LastName; }
            set
            {
                // MiddleName is not touched here, so a middle name set earlier stays and reappears
                // in the getter.
                ExtractName(value, ref FirstName, ref LastName);
            }
        }


        public string LastNameFirstName
        {
            get { return LastName + ", " + FirstName; }
        }

        public string GuestId
        {
            get { return GuestID; }
        }

        public string GuestID = string.Empty;
        public string OriginalGuestID = string.Empty;
        public string FirstName = string.Empty;
        public string LastName = string.Empty;
        public string MiddleName = string.Empty;
        public string CountryCode = string.Empty;
        public string PhoneNo = string.Empty;
        public string eMail = string.Empty;
        public bool MainGuest = false;
        public bool OptIn = false;
        public string Details = string.Empty;
        public string UID = string.Empty;
        public string PrivilegeNumber = string.Empty;

        /// <summary>
        /// A null fullName throws because Trim runs before the empty check; both outputs are reset
        /// to empty first, so input made only of commas and spaces leaves both empty.
        /// </summary>
        public static void ExtractName(string fullName, ref string firstName, ref string lastName)
        {
            firstName = string.Empty;
            lastName = string.Empty;
            fullName = fullName.Trim();
            if (string.IsNullOrEmpty(fullName))
                return;
            string nameCharacters = fullName.Replace(",", "");
            nameCharacters = nameCharacters.Replace(" ", "");
            if (nameCharacters.Length == 0)
            {
                //no name at all
            }
            else
            {
                //first remove leading comma (if there is any)
                if (fullName[0] == ',')
                    fullName = fullName.Substring(1, fullName.Length - 1);
                //Has comma -> Last, First
                if (fullName.Contains(","))
                {
                    // Splits at the first comma: "Lee, Ann" gives first name "Ann" and last name
                    // "Lee", and any later commas stay in the first name.
                    firstName = fullName.Substring(fullName.IndexOf(',') + 1, fullName.Length - fullName.IndexOf(',') - 1);
                    lastName = fullName.Substring(0, fullName.IndexOf(','));
                    // remove all spaces for the names
                    firstName = firstName.Trim();
                    lastName = lastName.Trim();
                }
                //Has no comma but space -> First Last
                else if (fullName.Contains(" "))
                {
                    // Splits at the first space only, so "Ann Marie Lee" gives first name "Ann"
                    // and last name "Marie Lee".
                    lastName = fullName.Substring(fullName.IndexOf(' ') + 1, fullName.Length - fullName.IndexOf(' ') - 1);
                    firstName = fullName.Substring(0, fullName.IndexOf(' '));
                    // remove all spaces for the names
                    firstName = firstName.Trim();
                    lastName = lastName.Trim();
                }
                //Has no comma and no space -> single name
                else
                {
                    // A single word such as "Lee" is treated as the last name, and the first name
                    // stays empty.
                    lastName = fullName;
                }
            }
        }
    }
}
