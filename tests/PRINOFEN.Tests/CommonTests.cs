/*
 * Unit checks of two GALVATRA.Common helpers, run without a site.
 */
using GALVATRA.Common;
using Xunit;

namespace PRINOFEN.Tests
{
    public class CommonTests
    {
        [Fact]
        public void EachAlterStatementHoldsOnlyItsOwnFields()
        {
            CreateDB.AddFieldItem("Title", "text");
            Assert.Equal("alter table A add Title text", CreateDB.AddFilename("A"));
            CreateDB.AddFieldItem("Title", "text");
            // Each statement carries only its own field, so AddFilename must clear the earlier
            // fields. Otherwise B's statement would also hold A's Title.
            Assert.Equal("alter table B add Title text", CreateDB.AddFilename("B"));
        }

        [Fact]
        public void SexIsReadFromTheSexDigitOfBothIdLengths()
        {
            // The 17th digit of an 18-digit number is 2, which is even and gives 女. The 15th and
            // last digit of a 15-digit number is 1, which is odd and gives 男.
            Assert.Equal("女", IdCard.GetCheckCodSex("11010519491231002X"));
            Assert.Equal("男", IdCard.GetCheckCodSex("110105491231011"));
        }
    }
}
