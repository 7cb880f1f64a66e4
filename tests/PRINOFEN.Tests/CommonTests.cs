using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using GALVATRA.Common;
using Xunit;

namespace PRINOFEN.Tests
{
    public class CommonTests
    {
        [Fact]
        public void DivGridClosesEveryRow()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Name");
            dt.Rows.Add("a");
            dt.Rows.Add("b");
            string html = Grid.BuiltGrid(new List<ColInfo> { new ColInfo("Name", "50%", "Name") }, 1, 2, 10, dt);
            Assert.Equal(Regex.Matches(html, "<div").Count, Regex.Matches(html, "</div>").Count);
        }

        [Fact]
        public void EachAlterStatementHoldsOnlyItsOwnFields()
        {
            CreateDB.AddFieldItem("Title", "text");
            Assert.Equal("alter table A add Title text", CreateDB.AddFilename("A"));
            CreateDB.AddFieldItem("Title", "text");
            Assert.Equal("alter table B add Title text", CreateDB.AddFilename("B"));
        }

        [Fact]
        public void SexIsReadFromTheSexDigitOfBothIdLengths()
        {
            Assert.Equal("女", IdCard.GetCheckCodSex("11010519491231002X"));
            Assert.Equal("男", IdCard.GetCheckCodSex("110105491231011"));
        }
    }
}
