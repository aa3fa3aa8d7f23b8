/*
 * Tests MasterControl without a page or database. The nested PanelMasterControl creates the
 * panels, image buttons and labels that markup would normally supply, so changeState has controls
 * to show and hide. Shown reads their visibility back as a name list in a fixed order. The tests
 * step through the browse, new and edit states under different visibility settings. They also
 * check how addCondition, setWhere_plus and setWhere_plusFix splice where clauses into the SQL
 * given to setOrigSQL.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using Xunit;

namespace Enterprise.Tests.Site
{
    /// <summary>
    /// The rules of MasterControl that need no database: the buttons that each state shows, and
    /// the select command that it builds from the original SQL and the where clauses.
    /// </summary>
    public class MasterControlTests
    {
        /// <summary>The control with the button panel that its markup would create.</summary>
        private class PanelMasterControl : MasterControl
        {
            /// <summary>
            /// Fills every button, label and panel field that the markup would bind, so the getters
            /// used by Shown and changeState return controls.
            /// </summary>
            public PanelMasterControl()
            {
                PanelBTN = new Panel();
                PanelButtonpluss_one = new Panel();
                ImageButtonMaster_NewButton = new ImageButton(); LblMaster_NewButton = new Label();
                ImageButtonMaster_PostButton = new ImageButton(); LblMaster_PostButton = new Label();
                ImageButtonMaster_PostDontCloseButton = new ImageButton(); LblMaster_PostDontCloseButton = new Label();
                ImageButtonMaster_EditButton = new ImageButton(); LblMaster_EditButton = new Label();
                ImageButtonMaster_EditDontCloseButton = new ImageButton(); LblMaster_EditDontCloseButton = new Label();
                ImageButtonMaster_DeleteButton = new ImageButton(); LblMaster_DeleteButton = new Label();
                ImageButtonMaster_CancelButton = new ImageButton(); LblMaster_CancelButton = new Label();
                ImageButtonMaster_BackButton = new ImageButton(); LblMaster_BackButton = new Label();
                ImageButtonMaster_PrintButton = new ImageButton(); LblPrint = new Label(); LblPrint_BackButton = new Label();
            }

            public string Shown()
            {
                // Each visible button appends its name and a space, in this fixed order, so
                // expected strings must follow it; Trim drops the final space.
                string s = "";
                if (getNewButton().Visible) s += "New ";
                if (getPostButton().Visible) s += "Post ";
                if (getPostDontCloseButton().Visible) s += "PostDontClose ";
                if (getEditButton().Visible) s += "Edit ";
                if (getEditDontCloseButton().Visible) s += "EditDontClose ";
                if (getDeleteButton().Visible) s += "Delete ";
                if (getCancelButton().Visible) s += "Cancel ";
                if (getBackButton().Visible) s += "Back ";
                if (getPrintButton().Visible) s += "Print ";
                return s.Trim();
            }
        }

        [Fact]
        public void EachStateShowsItsButtons()
        {
            var mc = new PanelMasterControl();
            mc.changeState(MasterControl.STATE_BROWSE);
            // Browse offers only New. The new state offers Post and Cancel and is not update mode.
            // The edit state offers Edit, Delete and Back and is update mode.
            Assert.Equal("New", mc.Shown());
            mc.changeState(MasterControl.STATE_NEW);
            Assert.Equal("Post Cancel", mc.Shown());
            Assert.False(mc.IsUpdateMode);
            mc.changeState(MasterControl.STATE_EDIT);
            Assert.Equal("Edit Delete Back", mc.Shown());
            Assert.True(mc.IsUpdateMode);
        }

        [Fact]
        public void PageSettingsAndClosedRecordNarrowTheButtons()
        {
            var mc = new PanelMasterControl();
            // Hiding Delete and enabling Print changes the edit set to Edit Back Print. Allowing
            // PostDontClose adds that button to the new state.
            mc.ButtonDeleteVisible = false;
            mc.ButtonPrintVisible = true;
            mc.setCanPostDontCloseButtonVisible(true);
            mc.changeState(MasterControl.STATE_EDIT);
            Assert.Equal("Edit Back Print", mc.Shown());
            mc.changeState(MasterControl.STATE_NEW);
            Assert.Equal("Post PostDontClose Cancel", mc.Shown());

            // With ButtonAllVisible off, browse shows only the Print button that was switched on
            // above.
            mc.ButtonAllVisible = false;
            mc.changeState(MasterControl.STATE_BROWSE);
            Assert.Equal("Print", mc.Shown());

            var closed = new PanelMasterControl();
            // After setLezartRec marks the record closed, the edit state leaves only Back.
            closed.setLezartRec();
            closed.changeState(MasterControl.STATE_EDIT);
            Assert.Equal("Back", closed.Shown());
        }

        [Fact]
        public void PlusControlsFollowTheirButton()
        {
            var mc = new PanelMasterControl();
            mc.getPanelBTN().Controls.Add(mc.getNewButton());
            // buttonAddfirst returns an extra button plus at least one companion control. Once
            // addPlusControls ties them to the New button, they are hidden in the new state, where
            // New is hidden, and shown again in browse.
            Control[] plus = mc.buttonAddfirst("ButtonExtra", "~/images_elemek/KSZH_NEW_28_28.png", "Extra");
            mc.addPlusControls(plus, mc.getNewButton(), true, true);
            mc.changeState(MasterControl.STATE_NEW);
            Assert.False(plus[0].Visible);
            mc.changeState(MasterControl.STATE_BROWSE);
            Assert.True(plus[0].Visible && plus[1].Visible);
        }

        [Fact]
        public void WhereClausesJoinTheOriginalSql()
        {
            var mc = new PanelMasterControl();
            mc.setOrigSQL("SELECT * FROM SzeUgyfel WHERE Aktiv=1 ORDER BY Nev");
            // Without a condition, addCondition returns the original SQL unchanged.
            Assert.Equal("SELECT * FROM SzeUgyfel WHERE Aktiv=1 ORDER BY Nev", mc.addCondition(null, true));

            mc.setWhere_plus("isInHaztartas=1", "");
            Assert.Equal("isInHaztartas=1", mc.getWhere_plus());
            // The stored extra clause and the condition are each parenthesised, joined with AND,
            // and placed ahead of the original condition Aktiv=1; ORDER BY stays at the end.
            Assert.Equal("SELECT * FROM SzeUgyfel WHERE (isInHaztartas=1) AND (UgyfelID=5) AND  Aktiv=1 ORDER BY Nev",
                mc.addCondition("UgyfelID=5", true));
            // Passing false leaves out the setWhere_plus clause and keeps only the condition.
            Assert.Equal("SELECT * FROM SzeUgyfel WHERE (UgyfelID=5) AND  Aktiv=1 ORDER BY Nev", mc.addCondition("UgyfelID=5", false));

            var source = new SqlDataSource();
            mc.setWhere_plusFix(source, "Mind", "Tartozo=1");
            // setWhere_plusFix writes straight into the data source's SelectCommand. A fixed
            // clause goes before the stored extra clause, and the value Mind adds nothing.
            Assert.Equal("SELECT * FROM SzeUgyfel WHERE (Tartozo=1) AND (isInHaztartas=1) AND  Aktiv=1 ORDER BY Nev", source.SelectCommand);
            mc.setWhere_plusFix(source, "Mind", "Mind");
            Assert.Equal("SELECT * FROM SzeUgyfel WHERE (isInHaztartas=1) AND  Aktiv=1 ORDER BY Nev", source.SelectCommand);
        }

        [Fact]
        public void WhereMarkerTakesTheClauseWhenTheSqlHasNoWhere()
        {
            var mc = new PanelMasterControl();
            // This SQL has no WHERE, only the --!Where marker. The clauses replace the marker as a
            // new WHERE, before the line break and the ORDER BY.
            mc.setOrigSQL("SELECT * FROM EllKerelem --!Where\r\nORDER BY KerelemID");
            mc.setWhere_plus("Rontott=0");
            Assert.Equal("SELECT * FROM EllKerelem WHERE (Rontott=0) AND (KerelemID=7)\r\nORDER BY KerelemID", mc.addCondition("KerelemID=7", true));
        }

        [Fact]
        public void TheGridKeysTheKeyColumnWithoutTheQueryAlias()
        {
            var mc = new PanelMasterControl();
            var grid = new GridView();
            // The key is given with its query alias, T.ID. The grid keys on the bare column ID,
            // while getPK_field keeps T.ID.
            mc.initLeszarmazottData(grid, null, new Panel(), "SzeHaztartasKomfort", "T.ID", null, false, null, null, null, null);
            Assert.Equal(new[] { "ID" }, grid.DataKeyNames);
            Assert.Equal("T.ID", mc.getPK_field());
        }
    }
}
