/*
 * The tests feed label strings to LabelParse through a small subclass that exposes its protected
 * parse state. Each one checks the label type, the loop flag, whether the format is valid, header
 * parameter values, and the text of the cycle and page child blocks. They cover a well-formed list
 * label, a single label with duplicate, empty and malformed parameters, and headers that the
 * parser rejects or that carry no parameters.
 */
using GALVATRA.TemplateAction;
using Xunit;

namespace PRINOFEN.Tests
{
    public class TemplateEngineTests
    {
        /// <summary>Opens the parser's parsed state to the test.</summary>
        class Label : LabelParse
        {
            /// <summary>
            /// The three parse steps run once at construction, so every property reads finished
            /// state.
            /// </summary>
            public Label(string content) : base(content) { ParseContent(); ParseLabelChild(); ParseLabelChildPage(); }
            public LabelParse.EnumLabelType Type { get { return Param_LabelType; } }
            public bool Loop { get { return WhetherLoop; } }
            public bool Valid { get { return FormatValid; } }
            public string Cyc { get { return Label_ChildInserted; } }
            public string Page { get { return Label_ChildPageInserted; } }
        }

        [Fact]
        public void LabelHeaderGivesTypeParametersAndChildBlocks()
        {
            // The product list label of Skins/en/Shebei.html.
            Label list = new Label("[GALVATRA:Loop,GALVATRA:LableType=EnProList,GALVATRA:ShowMode=3,GALVATRA:ShowRows=3,GALVATRA:ShowColumns=4,GALVATRA:WhetherPagination=0]<tr>[GALVATRA:CycBegin]<td>[#Name]</td>[/GALVATRA:CycEnd]</tr>[GALVATRA:Page]<p>[#NextPage]</p>[/GALVATRA:Page][/GALVATRA:Loop]");
            Assert.True(list.Loop);
            Assert.Equal(LabelParse.EnumLabelType.EnProList, list.Type);
            Assert.Equal("3", list.GetParamValue("GALVATRA:ShowRows"));
            Assert.Equal("4", list.GetParamValue("GALVATRA:ShowColumns"));
            // The LableType parameter is consumed into Type and is not returned as a parameter.
            Assert.Null(list.GetParamValue("GALVATRA:LableType"));
            // A parameter absent from the header reads as null.
            Assert.Null(list.GetParamValue("GALVATRA:ClassID"));
            // Each child block holds only the text between its markers, with the markers removed.
            Assert.Equal("<td>[#Name]</td>", list.Cyc);
            Assert.Equal("<p>[#NextPage]</p>", list.Page);

            // unLoop; the first of two equal names wins, an empty value counts as absent, a piece without '=' is skipped.
            Label one = new Label("[GALVATRA:unLoop,GALVATRA:LableType=Title,GALVATRA:ID=3,GALVATRA:ID=5,GALVATRA:Css=,junk][#Title][/GALVATRA:unLoop]");
            Assert.False(one.Loop);
            Assert.Equal(LabelParse.EnumLabelType.Title, one.Type);
            Assert.Equal("3", one.GetParamValue("GALVATRA:ID"));
            Assert.Null(one.GetParamValue("GALVATRA:Css"));
            // With no cycle or page block, both read as empty strings, not null.
            Assert.Equal("", one.Cyc);
            Assert.Equal("", one.Page);
        }

        [Fact]
        public void MalformedLabelHeaderKeepsNoParameters()
        {
            Label unknownType = new Label("[GALVATRA:Loop,GALVATRA:LableType=NoSuchList,GALVATRA:ShowRows=3]x[/GALVATRA:Loop]");
            // An unknown type name marks the whole header invalid and keeps none of its
            // parameters, including the well-formed ShowRows.
            Assert.False(unknownType.Valid);
            Assert.Null(unknownType.GetParamValue("GALVATRA:ShowRows"));

            Label badStart = new Label("[GALVATRA:Other,GALVATRA:ShowRows=3]x[/GALVATRA:Other]");
            // A start other than Loop or unLoop is invalid in the same way.
            Assert.False(badStart.Valid);
            Assert.Null(badStart.GetParamValue("GALVATRA:ShowRows"));

            Label noComma = new Label("[GALVATRA:Loop]x[/GALVATRA:Loop]");
            // A header with nothing after the loop word is valid but carries no parameters.
            Assert.True(noComma.Valid);
            Assert.Null(noComma.GetParamValue("GALVATRA:ShowRows"));
        }
    }
}
