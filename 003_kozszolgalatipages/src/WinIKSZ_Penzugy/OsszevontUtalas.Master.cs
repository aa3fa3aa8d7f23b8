using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using Fuggvenyek;
using kozszolgalati.pages.UserControls;

namespace kozszolgalati.pages.WinIKSZ_Penzugy
{
    /// <summary>
    /// The master of the combined transfers (OsszevontUtalas* pages): the simple transfer master
    /// (EgyszeruUtalas) whose items are summed for each payee, by legal title and month, by month or
    /// all in one (the measure of combining, as the district master JarasOsszevontUtalas has it).
    /// The pages call the members of EgyszeruUtalas through it, and these that combining adds.
    /// </summary>
    public class OsszevontUtalas : EgyszeruUtalas
    {
        protected Label LabelOsszevonasMertek;
        protected DropDownList DropDownListOsszevonasMertek;
        protected ImageButton ImageButtonGyermekvedelmPostazo;
        protected Label LabelGyermekvedelmPostazo;

        private GridView GridViewOsszevont;
        private int kifizetendoOszlop = -1;
        private int kifizetendoKerekOszlop = -1;

        /// <summary>
        /// As EgyszeruUtalas's, and the grid's two amount columns given by their index: the rounded
        /// one is shown when rounding is ticked, the other one when it is not.
        /// </summary>
        public void initLeszarmazottData(GridView GVLEszarmazott, SzukitoControl SzukitoControlMaster, TabContainer MyTabContainer_Leszarmazott
            , Panel AdatPanel, string TBName, string PK_field, SqlDataSource SDSLEszarmazott, bool IssPostBack, string helpUrl, int KifizetendoOszlop, int KifizetendoKerekOszlop)
        {
            initLeszarmazottData(GVLEszarmazott, SzukitoControlMaster, MyTabContainer_Leszarmazott, AdatPanel, TBName, PK_field, SDSLEszarmazott, IssPostBack, helpUrl);
            GridViewOsszevont = GVLEszarmazott;
            kifizetendoOszlop = KifizetendoOszlop;
            kifizetendoKerekOszlop = KifizetendoKerekOszlop;
            ImageButtonGyermekvedelmPostazo.Click += new ImageClickEventHandler(GyermekvedelmPostazo_Click);
        }

        protected void Page_PreRender(object sender, EventArgs e)
        {
            if (GridViewOsszevont == null) return;
            if (kifizetendoOszlop >= 0 && kifizetendoOszlop < GridViewOsszevont.Columns.Count)
                GridViewOsszevont.Columns[kifizetendoOszlop].Visible = !Kerekit;
            if (kifizetendoKerekOszlop >= 0 && kifizetendoKerekOszlop < GridViewOsszevont.Columns.Count)
                GridViewOsszevont.Columns[kifizetendoKerekOszlop].Visible = Kerekit;
        }

        /// <summary>
        /// As EgyszeruUtalas's; with rows false an empty grid does not stop the action (the combined
        /// rows are summed from the items, not read from the grid).
        /// </summary>
        public bool MegjelenesitesEllenorzese(GridView GridViewData, bool rows)
        {
            return MegjelenesitesEllenorzese(rows ? GridViewData : null);
        }

        /// <summary>
        /// The measure of combining: the due-date column to show (sSel) and the grouping to put
        /// before the payee's columns (sG); it returns the chosen value ("0" by legal title and
        /// month, "1" by month, "2" all in one).
        /// </summary>
        public string GetOsszevonasMertek(out string sSel, out string sG)
        {
            sSel = "";
            sG = "";
            switch (DropDownListOsszevonasMertek.SelectedValue)
            {
                case "0":
                    sSel = "convert(VARCHAR(10),dbo.FirstDayOfMonth(B.EsedekesDatum),102)";
                    sG = "B.Jogcimteljesnev,dbo.FirstDayOfMonth(B.EsedekesDatum),";
                    break;
                case "1":
                    sSel = "convert(VARCHAR(10),dbo.FirstDayOfMonth(B.EsedekesDatum),102)";
                    sG = "dbo.FirstDayOfMonth(B.EsedekesDatum),";
                    break;
                case "2":
                    sSel = "'Összevont'";
                    sG = "";
                    break;
                default:
                    break;
            }
            return DropDownListOsszevonasMertek.SelectedValue;
        }

        /// <summary>
        /// The notes of the combined transfer lines (Kozlemeny1..3): the items' own notes when only the
        /// payee's own share ("Ügyfélnek", split 12) is transferred, otherwise empty.
        /// </summary>
        public string GetUtKozlem()
        {
            return getBontastipusok() == "-1,12"
                ? "MAX(ISNULL(B.Kozlemeny1,'')) AS Kozlemeny1, MAX(ISNULL(B.Kozlemeny2,'')) AS Kozlemeny2, MAX(ISNULL(B.Kozlemeny3,'')) AS Kozlemeny3"
                : "'' AS Kozlemeny1,'' AS Kozlemeny2,'' AS Kozlemeny3";
        }

        /// <summary>
        /// The note column of the combined handover list (Kozlemeny) and, in kozlemeny, its heading
        /// for the summary ("Közlemény", or empty when the notes are not printed), as the simple
        /// transfer pages print them.
        /// </summary>
        public string GetBontasok(out string kozlemeny, bool kozl)
        {
            kozlemeny = kozl ? "Közlemény" : "";
            return kozl
                ? "MAX(ISNULL(B.Kozlemeny1,''))+'<br/>'+MAX(ISNULL(B.Kozlemeny2,''))+'<br/>'+MAX(ISNULL(B.Kozlemeny3,'')) AS Kozlemeny"
                : "'' AS Kozlemeny";
        }

        /// <summary>Shows the button of the child-protection address summary (PGyermekvedelemcimosszesito).</summary>
        public bool Actgyermekvedelmpostazovisible
        {
            set { ImageButtonGyermekvedelmPostazo.Visible = LabelGyermekvedelmPostazo.Visible = value; }
        }

        /// <summary>
        /// Hands the current conditions (where, grouping, rounding) to the child-protection address
        /// summary, as it reads them, and opens it.
        /// </summary>
        protected void GyermekvedelmPostazo_Click(object sender, ImageClickEventArgs e)
        {
            if (!MegjelenesitesEllenorzese(null, false)) return;
            string sSel, sG;
            GetOsszevonasMertek(out sSel, out sG);
            SessionFunctions.putSessionStat<string>(Page, SESSION_Atadaswherestring, GetWhereString());
            SessionFunctions.putSessionStat<string>(Page, SESSION_Groupstring, sG);
            SessionFunctions.putSessionStat<string>(Page, SESSION_Kerekit, Kerekit.ToString());
            PageAndBrowserFunctions.popupNewPage(Page, "../../../pages/WinIKSZ_Penzugy/pugy_pages/PGyermekvedelemcimosszesito.aspx?MODAL=1", 1000, 670, '1', '0', '0', true);
        }
    }
}
