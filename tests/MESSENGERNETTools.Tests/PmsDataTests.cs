/*
 * Tests the parsing and reset helpers used for PMS data. KeyMsgRequest reads "HH:mm" times and
 * "yyMMdd" dates and falls back to DateTime.MinValue on bad text, and Init clears every field.
 * GuestInfo splits guest names, StayInfo turns pass levels into a rights string, and FirebirdStaff
 * reads a DataRow. The VIP types add members and split a VIP number into its parts.
 */
using System;
using System.Data;
using EVVETIA.MESSENGERNET.BLayer.MESSENGERNETTools;
using EVVETIA.Wireless.BLayer.WirelessTools;
using Xunit;

namespace MESSENGERNETTools.Tests
{
    public class PmsDataTests
    {
        [Fact]
        public void RequestReadsPmsTimesAndDatesAndResets()
        {
            KeyMsgRequest request = new KeyMsgRequest();
            // A parsed time is placed on 2000-01-01.
            Assert.Equal(new DateTime(2000, 1, 1, 14, 35, 0), request.GetTime("14:35"));
            Assert.Equal(new DateTime(2000, 1, 1), request.GetDate("000101"));

            request.RoomNumber = "12";
            request.UserDef = new[] { "x" };
            request.IsUnassigned = request.IsOldRoomUnassigned = request.RequestToOverwriteKey = true;
            request.VIPGroup = request.SiteID = 3;
            request.eMsgClass = (eLegacyMessageClass)0x1001;
            request.OldRoomList = request.PassDeviceList = new[] { "101" };
            request.ElevatorMask = request.VariableKey6BytesList = new byte[6];
            // Init resets every field set above. RoomNumber becomes "0", not null.
            request.Init();
            Assert.Equal("0", request.RoomNumber);
            Assert.Null(request.UserDef);
            Assert.False(request.IsUnassigned || request.IsOldRoomUnassigned || request.RequestToOverwriteKey);
            Assert.Equal(new[] { 0, 0, 0 }, new[] { request.VIPGroup, request.SiteID, (int)request.eMsgClass });
            Assert.True(request.OldRoomList == null && request.PassDeviceList == null);
            Assert.True(request.ElevatorMask == null && request.VariableKey6BytesList == null);
        }

        [Theory]
        [InlineData("1435")]
        [InlineData("1x:35")]
        [InlineData("24:00")]
        [InlineData(null)]
        public void BadTimeGivesMinValue(string text)
        {
            // A missing colon, a non-digit, an hour of 24 and null all give MinValue instead of
            // throwing.
            Assert.Equal(DateTime.MinValue, new KeyMsgRequest().GetTime(text));
        }

        [Theory]
        [InlineData("99123", "0001-01-01")]
        [InlineData("9912x1", "0001-01-01")]
        [InlineData("990230", "0001-01-01")]
        [InlineData("991231", "1999-12-31")]
        [InlineData("000229", "2000-02-29")]
        public void DateTextGivesItsDateOrMinValue(string text, string expected)
        {
            // Two-digit years split across centuries: 99 gives 1999 and 00 gives 2000. A wrong
            // length, a letter, or a day that does not exist (Feb 30) gives MinValue, while
            // 2000-02-29 is accepted as a leap day.
            Assert.Equal(DateTime.Parse(expected), new KeyMsgRequest().GetDate(text));
        }

        [Theory]
        [InlineData("Smith, John", "John", "Smith")]
        [InlineData(", Smith , John Paul ", "John Paul", "Smith")]
        [InlineData("John Paul Smith", "John", "Paul Smith")]
        [InlineData("  Cher ", "", "Cher")]
        [InlineData(" , ,  ", "", "")]
        public void GuestNameIsSplitIntoFirstAndLast(string fullName, string first, string last)
        {
            string firstName = "old", lastName = "old";
            // With a comma the text is read as "last, first". Blank parts from stray commas are
            // skipped and spaces are trimmed. Without a comma the first word is the first name and
            // the rest is the last name. A single word becomes the last name only, and text with
            // only commas and spaces empties both outputs.
            GuestInfo.ExtractName(fullName, ref firstName, ref lastName);
            Assert.Equal(first, firstName);
            Assert.Equal(last, lastName);
        }

        [Fact]
        public void GuestFullNameSetsAndShowsTheNames()
        {
            GuestInfo guest = new GuestInfo();
            guest.FullName = "Smith, John";
            Assert.Equal("Smith, John", guest.LastNameFirstName);
            // Reading FullName back gives the first name, two spaces, then the last name.
            Assert.Equal("John  Smith", guest.FullName);
        }

        [Theory]
        [InlineData("2,4", "010100000000")]
        [InlineData("12, 1,x,0,13,1", "100000000001")]
        [InlineData("0,13,x", "")]
        [InlineData(null, "")]
        public void PassLevelsBecomeARightsString(string passLevels, string expected)
        {
            StayInfo stay = new StayInfo();
            stay.PassLevels = passLevels;
            // The rights string has 12 characters, and level n sets character n-1 to "1", so "2,4"
            // gives 010100000000. Spaces are trimmed, duplicates are harmless, and 0, 13 and
            // non-numbers are skipped. With no valid level, or null, the result is empty.
            Assert.Equal(expected, stay.GetAdditionalRigthsString());
        }

        [Fact]
        public void StaffRecordIsReadFromADataRowWithNullsAsEmpty()
        {
            string[] columns = { "IDXSTAFFID", "STRLASTNAME", "STRFIRSTNAME", "STRMIDDLENAME", "STRPIN", "INTNUMBADLOGINS",
                "DATLASTATTEMPTEDLOGIN", "DATLASTLOGIN", "IDXUSERID_ADD", "DATADDED", "IDXUSERID_DEL", "DATDELETED",
                "IDXUSERID_BLOCK", "DATBLOCK", "DATRECORDLOCKED", "STRKEYUSERNUMBER", "IDXKEYUSERTYPEID", "IDXUSERID", "STREMPID" };
            DataTable table = new DataTable();
            foreach (string column in columns)
                table.Columns.Add(column, typeof(object));
            DataRow row = table.NewRow();
            row["IDXSTAFFID"] = 31;
            row["STRLASTNAME"] = "Doe";
            row["STREMPID"] = "E-7";

            FirebirdStaff staff = new FirebirdStaff();
            // Each value comes back as a string, so int 31 becomes "31" and DBNull becomes an
            // empty string.
            staff.SetFirebirdStaffFromDataRow(row);
            Assert.Equal("31", staff.IDXSTAFFID);
            Assert.Equal("Doe", staff.STRLASTNAME);
            Assert.Equal("E-7", staff.STREMPID);
            Assert.Equal(string.Empty, staff.STRFIRSTNAME);
            Assert.Equal(string.Empty, staff.DATBLOCK);
        }

        [Fact]
        public void VipMembersAreAddedAndVipNumbersSplit()
        {
            CVIPMembershipArray members = new CVIPMembershipArray();
            Assert.True(members.AddMember(new CVIPMembershipInfo()));
            // A null member is refused, so the collection keeps only the one valid add.
            Assert.False(members.AddMember(null));
            Assert.Single(members);

            // FullVIPNumber is static. The 13 characters split as 2, 8, 1 and 2: hotel code, VIP
            // number, checksum and sequence number.
            CSimpleVIPNO.FullVIPNumber = "AB12345678C01";
            Assert.Equal("AB", CSimpleVIPNO.HotelCode);
            Assert.Equal("12345678", CSimpleVIPNO.VIPNumber);
            Assert.Equal("C", CSimpleVIPNO.Checksum);
            Assert.Equal("01", CSimpleVIPNO.SequenceNO);
        }
    }
}
