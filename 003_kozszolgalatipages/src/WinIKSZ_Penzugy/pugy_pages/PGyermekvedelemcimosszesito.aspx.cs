/*
 * Shows a recipient summary grid and exports a per-recipient address and amount list to a
 * spreadsheet file. The WHERE string, the grouping prefix and the rounding flag come from static
 * session values set elsewhere. These values fill the grid's data source query in Page_Load and
 * are reused by the export query. The rounding flag picks both the visible amount column and the
 * exported amount field through Kif_mezo. The export controls are created on every load and added
 * to the master control, and ExcelExport_Click reads the chosen file type back from them.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using Fuggvenyek;
using kozszolgalati.Classes;
using kozszolgalati.pages.UserControls;

namespace kozszolgalati.pages.WinIKSZ_Penzugy.pugy_pages
{
    public partial class PGyermekvedelemcimosszesito
    : System.Web.UI.Page
    {
        private Szoc.WinIKSZ MyMasterPage;

        private WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;

        private String sql_Where;

        private String sql_WhereGroup;

        /// <summary>
        /// Returns the column name KifizetendoKerek when kerekit is true, otherwise Kifizetendo;
        /// the name goes straight into the export SQL as {2}.
        /// </summary>
        public String Kif_mezo
        {
            get
            {
                if (kerekit)
                {
                    kif_mezo = IDS_PugyCommon_KifizetendoKerek;
                }
                else
                {
                    kif_mezo = IDS_PugyCommon_Kifizetendo;
                }
                return kif_mezo;
            }
        }
        private string kif_mezo;
        private static readonly String IDS_PugyCommon_Kifizetendo = "Kifizetendo";
        private static readonly String IDS_PugyCommon_KifizetendoKerek = "KifizetendoKerek";
        /// <summary>
        /// Starts as true but is overwritten from session on every load, with "false" used when the
        /// session value is missing.
        /// </summary>
        private bool kerekit = true;
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (Szoc.WinIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();

            // Without a stored filter, "1=0" makes both the grid and the export return no rows.
            sql_Where = SessionFunctions.getStaticSessionByID(EgyszeruUtalas.SESSION_Atadaswherestring) ?? "1=0";
            sql_WhereGroup = SessionFunctions.getStaticSessionByID(EgyszeruUtalas.SESSION_Groupstring) ?? "";
            kerekit = bool.Parse(SessionFunctions.getStaticSessionByID(EgyszeruUtalas.SESSION_Kerekit) ?? "false");
            // The stored SelectCommand must contain {0} for the filter and {1} for the grouping
            // prefix. It is formatted before setOrigSQL and the master page init use it.
            dsMaster.SelectCommand = String.Format(dsMaster.SelectCommand,sql_Where, sql_WhereGroup);

            MyMasterControl.ButtonDeleteVisible = MyMasterControl.ButtonEditVisible = MyMasterControl.ButtonNewVisible = false;
            setgridview();
            MyMasterControl.setOrigSQL(dsMaster.SelectCommand);
            MyMasterPage.InitLeszarmazottDataSzukito(GridViewData, SzukitoControlMaster, TabContainer2, PanelAdatok, "PugyTetelekWebViewFirst", "p.CimzettID", dsMaster, IsPostBack, ImageButtonReturn);
            bool ModalIs = MyMasterPage.getMasterControl().isModal();

            // Column 0 is always hidden, and column 1 is also hidden when the page runs as a
            // modal.
            GridViewData.Columns[0].Visible = false;
            if (ModalIs)
            {
                GridViewData.Columns[1].Visible = false;
            }
            
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelMegjeleneto, null, TabContainer2);
            }

            #region "Excelre mentés"

            // These controls are created again on every request so that their events, such as the
            // export click, can fire after a postback.
            Label LabelAllTip = new Label();
            LabelAllTip.ID = "LabelAllTip";
            LabelAllTip.Text = "Állomány típusa:";
            LabelAllTip.CssClass = "faux-button-Label";

            DropDownList ddlAllTip = new DropDownList();
            ddlAllTip.ID = "DropDownListAllTip";
            // The values 0 to 3 chosen here decide the file extension and the export routine in
            // ExcelExport_Click.
            ddlAllTip.Items.Insert(0, new ListItem("Excel (xls) fájlba (ODBC)", "0"));
            ddlAllTip.Items.Insert(1, new ListItem("Excel (Csv) fájlba", "1"));
            ddlAllTip.Items.Insert(2, new ListItem("Excel (xls) fájlba", "2"));
            ddlAllTip.Items.Insert(3, new ListItem("Excel (xlsx) fájlba", "3"));

            ddlAllTip.SelectedIndexChanged += new EventHandler(DropDownListAllTip_SelectedIndexChanged);

            HyperLink hyl = new HyperLink
            {
                ID = "hyl",
                Visible = false,
                Text = "Excel állomány mentése"
            };


            ImageButton ExportBtn = new ImageButton()
            {
                ID = "ImageButton_Actgyermekvedelmpostazo",
                ImageUrl = Szoc.WinIKSZ.Img_Save_36,
                ToolTip = "Erzsébet utalvány összesítő a postának.",
            };

            Label LabelErzsUt = new Label();
            LabelErzsUt.Text = "Erzsébet utalvány...";
            LabelErzsUt.AssociatedControlID = ExportBtn.ID;
            LabelErzsUt.CssClass = "faux-button-Label";

            MyMasterControl.getButtonpluss_one().Controls.Add(new LiteralControl("<div class='control_div'>"));
            MyMasterControl.getButtonpluss_one().Controls.Add(LabelAllTip);
            MyMasterControl.getButtonpluss_one().Controls.Add(new LiteralControl("<br/>"));
            MyMasterControl.getButtonpluss_one().Controls.Add(ddlAllTip);
            MyMasterControl.getButtonpluss_one().Controls.Add(hyl);
            MyMasterControl.getButtonpluss_one().Controls.Add(new LiteralControl("</div>"));
            MyMasterControl.getButtonpluss_one().Controls.Add(new LiteralControl("<br/>"));
            MyMasterControl.getButtonpluss_one().Controls.Add(new LiteralControl("<div class='control_div_button'>"));
            MyMasterControl.getButtonpluss_one().Controls.Add(ExportBtn);
            MyMasterControl.getButtonpluss_one().Controls.Add(new LiteralControl("<br/>"));
            MyMasterControl.getButtonpluss_one().Controls.Add(LabelErzsUt);
            MyMasterControl.getButtonpluss_one().Controls.Add(new LiteralControl("</div>"));


            // Index 2 is the export button, which gets the click handler before the controls are
            // handed to the master control.
            Control[] par = new Control[] { LabelAllTip, ddlAllTip, ExportBtn, LabelErzsUt };
            ((ImageButton)par[2]).Click += new ImageClickEventHandler(this.ExcelExport_Click);

            //kellenek a továbbiakban a controlok
            MyMasterControl.addPlusControls(par, SzukitoControlMaster, true, true);
            MyMasterControl.addEventVisiblePluss(null, null);

            #endregion
        }

        /// <summary>
        /// Exports only when the query returns rows and both the dropdown and the link are found.
        /// The file name includes the user, so each user overwrites only their own temp file.
        /// </summary>
        private void ExcelExport_Click(Object sender, ImageClickEventArgs e)
        {
            // The inner query groups by recipient and gives the row count as szama plus plain and
            // pugykerekit5-rounded sums. The outer query keeps only the Kif_mezo column, ordered
            // by EllFormaTeljesNev and name.
            string SelectCommand = string.Format(@" SELECT  P.CimzettNev,  P.Irszam,  P.TelepulesNev,  P.Utcanev,  p.cimzetthazszam,  P.{2},  P.szama  FROM (select   B.EllFormaTeljesNev,  B.CimzettID,  B.CimzettNev,  B.Irszam,  B.TelepulesNev,  B.Utcanev,  B.cimzetthazszam,  Count(B.CimzettID) as szama,  Sum(B.Kifizetendo) as Kifizetendo,  Sum(dbo.pugykerekit5(B.Kifizetendo,getdate())) as KifizetendoKerek  FROM   PugyTetelekWebViewFirst as B   where {0}  Group by {1} B.CimzettID,  B.CimzettNev,  B.CimzettSzamlaSzam,  B.Irszam,  B.TelepulesNev,  B.Utcanev,  B.cimzetthazszam,  B.EllFormaTeljesNev   ) AS P  ORDER BY p.EllFormaTeljesNev,P.CimzettNev",sql_Where,sql_WhereGroup, Kif_mezo );

            Control cont = MyMasterControl.FindControl("DropDownListAllTip");
            Control cont2 = MyMasterControl.FindControl("hyl");
            int iTypeIndex = 0;
            bool bVisible=false;
            if (cont != null)
            {
                iTypeIndex = ((DropDownList)cont).SelectedIndex;
                bVisible = ((DropDownList)cont).Visible;
            }

            string ext = "xls";

            // Values 0 and 2 both map to xls, 1 maps to Csv and 3 to xlsx.
            switch (((DropDownList)cont).SelectedValue)
            {
                case "0": ext = "xls"; break;
                case "1": ext = "Csv"; break;
                case "2": ext = "xls"; break;
                case "3": ext = "xlsx"; break;
            }


            string filename = "Erzs_ut_postanak" + MyMasterPage.getUser();

            string filename2 = "Erzs_ut_postanak" + MyMasterPage.getUser() + "." + ext;
            string fnamefullExport = Page.Request.PhysicalApplicationPath + kozszolgalati.Classes.FileStoreTemp.DIR_TEMP + "\\" + filename2;
            string sorvissza1 = "~/" + kozszolgalati.Classes.FileStoreTemp.DIR_TEMP + "/" + filename2;

            DataTable dt;

            dt = Fuggvenyek.DBFuncs.getValueFromSql<DataTable>(SelectCommand, null, null, null, Szoc.WinIKSZ.TextAdminStatic(this.Page));
            if (dt != null && dt.Rows.Count > 0 && cont != null && cont2 != null)
            {
                // The column titles follow the SELECT order, and only the amount is typed as Int.
                String[] Kolumn_cim = { "Neve", "Irányítószám", "Település", "Utca név", "Házszáma", "Kifizetendő","Jogosultak száma" };

                ExcelFunctions.CellType[] Kolumn_tipus = { ExcelFunctions.CellType.Str,
                                                     ExcelFunctions.CellType.Str,
                                                     ExcelFunctions.CellType.Str,
                                                     ExcelFunctions.CellType.Str,
                                                     ExcelFunctions.CellType.Str,
                                                     ExcelFunctions.CellType.Int,
                                                     ExcelFunctions.CellType.Str
                                                   };
                try
                {
                    // CSV (value 1, while the dropdown is visible) and ODBC xls (value 0) go
                    // through exportAndSave. The xls and xlsx choices go through Sql2Xls, which
                    // receives the hidden link.
                    if (((DropDownList)cont).Visible && ((DropDownList)cont).SelectedValue.Equals("1"))
                        ExcelFunctions.exportAndSave(Page, filename2, sorvissza1, fnamefullExport, new ExcelFunctions.ExcelInfo(Kolumn_cim, dt, Kolumn_tipus));
                    else if (((DropDownList)cont).SelectedValue.Equals("0"))
                    {
                        ExcelFunctions.exportAndSave(Page, filename2, sorvissza1, fnamefullExport, new ExcelFunctions.ExcelInfo(Kolumn_cim, dt));
                    }
                    else
                    {
                        ExcelFunctions.Sql2Xls(Page, dt, filename, "."+ ext, Kolumn_cim, (HyperLink)cont2, 2, "ures");
                    }

                }
                catch (InvalidOperationException)
                {
                    // An InvalidOperationException during export is shown as a message asking the
                    // user to pick another file type.
                    MyMasterPage.setLBLMessage("A szerver nem támogatja a kimeneti állományt, válasszon másik típust!", false);
                }
            }


        }

        public void setgridview()
        {
            // Column 7 appears when rounding is on and column 6 when it is off, so only one amount
            // column is visible.
            GridViewData.Columns[7].Visible = kerekit;
            GridViewData.Columns[6].Visible = !kerekit;
        }

        /// <summary>
        /// Changing the file type hides the link from an earlier export and clears the message.
        /// </summary>
        private void DropDownListAllTip_SelectedIndexChanged(object sender, EventArgs e)
        {
            Control cont = MyMasterControl.FindControl("hyl");
            if (cont != null)
            {
                ((HyperLink)cont).Visible = false;
                MyMasterPage.setLBLMessage("", false);
            }

        }
    }
}
