/*
 * Drives GraphicalCheckBox through both halves of a page cycle: rendering (the hidden state field,
 * the state image and the click script) and the postback step that reads the posted state back.
 * OnPage puts each box directly on a new Page, so its UniqueID equals its ID, and the rendered ids
 * and the posted form key are that ID. PostBack calls LoadPostData and then
 * RaisePostDataChangedEvent only when a change is reported, in the same order as the page.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Web.UI;
using BelneDex;
using Xunit;

namespace Enterprise.Tests.BelneDex
{
    public class GraphicalCheckBoxTests
    {
        static GraphicalCheckBox OnPage(string id)
        {
            Page page = new Page();
            GraphicalCheckBox box = new GraphicalCheckBox { ID = id, Text = "Aktív" };
            page.Controls.Add(box);
            return box;
        }

        static string Render(Control c)
        {
            StringWriter sw = new StringWriter();
            c.RenderControl(new HtmlTextWriter(sw));
            return sw.ToString();
        }

        // Runs the post-data step as the page does on a postback.
        static bool PostBack(Control c, string value)
        {
            IPostBackDataHandler h = (IPostBackDataHandler)c;
            NameValueCollection form = new NameValueCollection { { c.UniqueID, value } };
            bool changed = h.LoadPostData(c.UniqueID, form);
            if (changed)
                h.RaisePostDataChangedEvent();
            return changed;
        }

        // Each state renders its number in the hidden field that posts back and its own image.
        [Theory]
        [InlineData(CheckState.Unchecked, "0")]
        [InlineData(CheckState.Checked, "1")]
        [InlineData(CheckState.Gray, "2")]
        public void RendersHiddenStateAndImageOfEachState(CheckState state, string value)
        {
            GraphicalCheckBox box = OnPage("GraphicalCheckBoxAktiv");
            box.CheckState = state;
            string html = Render(box);
            string img = state == CheckState.Checked ? box.CheckedImg
                : state == CheckState.Unchecked ? box.UncheckedImg : box.GrayImg;

            Assert.Contains("<input type=\"hidden\" id=\"GraphicalCheckBoxAktiv\" name=\"GraphicalCheckBoxAktiv\" value=\"" + value + "\"", html);
            // The src is attribute-encoded, so any & in the image URL is written as &amp;.
            Assert.Contains("id=\"GraphicalCheckBoxAktiv_img\" src=\"" + img.Replace("&", "&amp;") + "\"", html);
            // The caption is HTML-encoded, so the í of "Aktív" is written as &#237;.
            Assert.Contains("Akt&#237;v", html);
            Assert.Equal(3, new[] { box.CheckedImg, box.UncheckedImg, box.GrayImg }.Distinct().Count());
        }

        // The click steps through three states only with ThreeState, and posts back only with
        // AutoPostBack; a disabled box takes no click.
        [Fact]
        public void ClickScriptFollowsThreeStateAutoPostBackAndEnabled()
        {
            GraphicalCheckBox box = OnPage("GraphicalCheckBoxInt1");
            // With two states the script steps the state number with %2; ThreeState turns this
            // into %3.
            Assert.Contains("%2;", Render(box));
            Assert.DoesNotContain("__doPostBack", Render(box));

            box.ThreeState = true;
            box.AutoPostBack = true;
            string html = Render(box);
            Assert.Contains("%3;", html);
            // &#39; is the encoded single quote inside the onclick attribute.
            Assert.Contains("__doPostBack(&#39;GraphicalCheckBoxInt1&#39;", html);

            box.Enabled = false;
            Assert.DoesNotContain("onclick", Render(box));
        }

        [Fact]
        public void PostBackBringsBackTheClickedStateAndRaisesCheckedChanged()
        {
            GraphicalCheckBox box = OnPage("GraphicalCheckBoxRontott");
            int raised = 0;
            box.CheckedChanged += (s, e) => raised++;

            // The box starts unchecked, so a posted "1" is a change: Checked becomes true and
            // CheckedChanged fires once.
            Assert.True(PostBack(box, "1"));
            Assert.True(box.Checked);
            Assert.Equal(1, raised);

            // The same state coming back again is no change.
            Assert.False(PostBack(box, "1"));
            Assert.Equal(1, raised);

            box.ThreeState = true;
            // With ThreeState on, a posted "2" gives Gray, and Gray does not count as Checked.
            Assert.True(PostBack(box, "2"));
            Assert.Equal(CheckState.Gray, box.CheckState);
            Assert.False(box.Checked);
        }

        [Fact]
        public void DisabledBoxOrBadValueKeepsTheStateThePageSet()
        {
            GraphicalCheckBox box = OnPage("GraphicalCheckBoxOurs");
            box.CheckState = CheckState.ActiveChecked;

            // "x" is no state number, so LoadPostData reports no change and the state stays
            // ActiveChecked.
            Assert.False(PostBack(box, "x"));
            box.Enabled = false;
            Assert.False(PostBack(box, "0"));
            // ActiveChecked still reads as Checked after both refused postbacks.
            Assert.True(box.Checked);
        }
    }
}
