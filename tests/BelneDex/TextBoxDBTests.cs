/*
 * Checks TextBoxDB in rendering, in postback and in view state. Probe opens up the protected
 * view-state methods, so one instance can save its settings and a fresh one can load them, as two
 * requests would. Track must run before the settings are set, because the view state saves only
 * values changed while it is tracking.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Web.UI;
using BelneDex;
using Xunit;

namespace Enterprise.Tests.BelneDex
{
    public class TextBoxDBTests
    {
        // Saves and loads view state as the page does between two requests.
        class Probe : TextBoxDB
        {
            public void Track() { TrackViewState(); }
            public object Save() { return SaveViewState(); }
            public void Load(object state) { LoadViewState(state); }
        }

        static string Render(Control c)
        {
            StringWriter sw = new StringWriter();
            c.RenderControl(new HtmlTextWriter(sw));
            return sw.ToString();
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void RendersTextInputWithValueEditableOrReadOnly(bool readOnly)
        {
            // Rendered outside the page's own render step, which alone may register for event validation.
            Page page = new Page { EnableEventValidation = false };
            TextBoxDB tb = new TextBoxDB { ID = "TextBoxDBHazSz", Text = "12/A", ReadOnly = readOnly };
            page.Controls.Add(tb);
            string html = Render(tb);

            Assert.Contains("name=\"TextBoxDBHazSz\"", html);
            Assert.Contains("type=\"text\"", html);
            Assert.Contains("value=\"12/A\"", html);
            // The readonly attribute must be present exactly when ReadOnly is true; the search
            // ignores case.
            Assert.Equal(readOnly, html.IndexOf("readonly=\"readonly\"", StringComparison.OrdinalIgnoreCase) >= 0);
        }

        [Fact]
        public void PostBackBringsBackWhatTheUserTyped()
        {
            Page page = new Page();
            TextBoxDB tb = new TextBoxDB { ID = "TextBoxDBUgyfelNev", Text = "Kiss" };
            page.Controls.Add(tb);
            int raised = 0;
            tb.TextChanged += (s, e) => raised++;

            IPostBackDataHandler h = tb;
            NameValueCollection form = new NameValueCollection { { tb.UniqueID, "Nagy Anna" } };
            // The posted "Nagy Anna" differs from "Kiss", so LoadPostData returns true and
            // TextChanged is raised once.
            if (h.LoadPostData(tb.UniqueID, form))
                h.RaisePostDataChangedEvent();

            Assert.Equal("Nagy Anna", tb.Text);
            Assert.Equal(1, raised);
        }

        [Fact]
        public void SettingsSurviveThePostBackInViewState()
        {
            Probe first = new Probe();
            first.Track();
            first.Field = "HazSz";
            first.Kotelezo = 0;
            first.NullProperty = true;
            first.GridVisible = false;
            object state = first.Save();

            Probe next = new Probe();
            // As on a page, the new instance starts tracking before it loads the saved state.
            next.Track();
            next.Load(state);
            Assert.Equal("HazSz", next.Field);
            Assert.Equal(0, next.Kotelezo);
            Assert.True(next.NullProperty);
            Assert.False(next.GridVisible);
        }
    }
}
