/*
 * Checks a set of the project's controls outside any page. Each test builds one control, sets its
 * caption, items or value, renders it through Render and looks for pieces of the written HTML.
 * Besides rendering, the tests pin down the required-caption styling that Kotelezo sets, the
 * integer reading of ValueAsInt, and the clearing that loadDataNullable does on an empty key.
 */
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BelneDex;
using Xunit;

namespace Enterprise.Tests.BelneDex
{
    public class ExistingControlsTests
    {
        private static string Render(Control control)
        {
            // A page builds the children before it renders them (PreRender).
            Assert.NotNull(control.Controls);
            var writer = new StringWriter();
            control.RenderControl(new HtmlTextWriter(writer));
            return writer.ToString();
        }

        [Fact]
        public void DropDownListDBRendersItsOptionsWithTheSelectedOne()
        {
            var list = new DropDownListDB { ID = "Neme" };
            list.Items.Add(new ListItem("Ferfi", "1"));
            list.Items.Add(new ListItem("No & mas", "2"));
            list.SelectedValue = "2";

            string html = Render(list);

            Assert.Contains("<option value=\"1\">Ferfi</option>", html);
            // The item text is HTML-encoded, so "No & mas" is written as "No &amp; mas", and the
            // selected attribute comes before value in the option tag.
            Assert.Contains("<option selected=\"selected\" value=\"2\">No &amp; mas</option>", html);
        }

        [Fact]
        public void DropDownListDBRefusesTwoSelectedOptions()
        {
            var list = new DropDownListDB { ID = "Neme" };
            // Both items are marked Selected directly rather than through SelectedValue, so the
            // list reaches its render with two selected items, and the render must throw
            // HttpException.
            list.Items.Add(new ListItem("Férfi", "1") { Selected = true });
            list.Items.Add(new ListItem("Nő", "2") { Selected = true });

            Assert.Throws<HttpException>(() => Render(list));
        }

        [Fact]
        public void DateTimeTextBoxKszhShowsItsCaptionAndValue()
        {
            var box = new DateTimeTextBoxKszh { ID = "SzulIdo", LabelCaption = "Születési idő", Value = "2001.02.03" };

            string html = Render(box);

            Assert.Contains("Születési idő", html);
            Assert.Contains("value=\"2001.02.03\"", html);
            // The inner value box takes the control's ID followed by MyDataValue, so here it is
            // "SzulIdo" + "MyDataValue".
            Assert.Contains("id=\"SzulIdoMyDataValue\"", html);
        }

        [Fact]
        public void DropDownListKszhShowsItsCaptionAndSelectsItsValue()
        {
            var box = new DropDownListKszh { ID = "Tipus", LabelCaption = "Típus" };
            box.GetDataValue.Items.Add(new ListItem("Első", "1"));
            box.GetDataValue.Items.Add(new ListItem("Masodik", "2"));
            box.Value = "2";

            string html = Render(box);

            Assert.Contains("Típus", html);
            Assert.Contains("<option selected=\"selected\" value=\"2\">Masodik</option>", html);
        }

        [Fact]
        public void KotelezoMarksTheCaptionAsRequired()
        {
            var box = new DateTimeTextBoxKszh { ID = "Datum", LabelCaption = "Dátum" };

            // Only 0 and 2 are tried: 0 leaves the caption plain, and 2 makes it bold and maroon.
            box.Kotelezo = 0;
            Assert.False(box.GetDataCaption.Font.Bold);
            box.Kotelezo = 2;
            Assert.True(box.GetDataCaption.Font.Bold);
            Assert.Equal(System.Drawing.Color.Maroon, box.GetDataCaption.ForeColor);
        }

        [Fact]
        public void ValueAsIntReadsTheNumberAndRefusesText()
        {
            var list = new DropDownListKszh { ID = "Tipus" };
            list.GetDataValue.Items.Add(new ListItem("Tizenkettő", "12"));
            list.Value = "12";
            Assert.Equal(12, list.ValueAsInt());

            var date = new DateTimeTextBoxKszh { ID = "Datum", Value = "nem szám" };
            // "nem szám" is not a number, so ValueAsInt must throw FormatException rather than
            // fall back to a default.
            Assert.Throws<System.FormatException>(() => date.ValueAsInt());
        }

        [Fact]
        public void TextBoxInPairsRendersItsTextAndClearsOnAnEmptyKeyWithoutAQuery()
        {
            // The connection string is not valid: a query would fail and leave NullProperty unset.
            var pair = new TextBoxInPairs { ID = "Ugyfel", SqlConnection = "not a connection string", TextSql = "select Nev from Ugyfel where ID={0}" };
            pair.Text = "Kiss Anna";
            pair.TextId = "7";
            Assert.Contains("value=\"Kiss Anna\"", Render(pair));

            // Text and TextId were filled just before, so the asserts below show that the empty
            // key itself cleared them and set NullProperty.
            pair.loadDataNullable("");

            Assert.Equal("", pair.Text);
            Assert.True(string.IsNullOrEmpty(pair.TextId));
            Assert.True(pair.NullProperty);
        }
    }
}
