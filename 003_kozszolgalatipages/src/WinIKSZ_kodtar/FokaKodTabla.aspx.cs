/*
 * Shows one FOKA code table, read-only, chosen by the "tabla" query parameter. The parameter is
 * matched against five fixed names to pick a FokaTables value. Only a matched name is passed on as
 * the data source's SqlTable parameter. The chosen value also sets the grid's column headers, and
 * the new, edit and delete buttons are always hidden.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
namespace kozszolgalati.pages.WinIKSZ_kodtar
{
    public partial class FokaKodTabla : System.Web.UI.Page
    {
        WebIKSZ MyMasterPage;
        kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;
        /// <summary>
        /// Reset to NULL on each load and re-derived from the query string, so it never carries a
        /// value over from an earlier request.
        /// </summary>
        private kozszolgalati.pages.UserControls.SpecialControls.FokaTables FokaTable { get; set; }
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (WebIKSZ)Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            FokaTable = kozszolgalati.pages.UserControls.SpecialControls.FokaTables.NULL;
            // The tabla parameter must be present. Matching uses exact, case-sensitive string
            // equality, so "iranyitoszam" falls through and the value stays NULL.
            if (Request.Params["tabla"].Equals("Iranyitoszam"))
            {
                FokaTable = kozszolgalati.pages.UserControls.SpecialControls.FokaTables.Iranyitoszam;
            }
            else if (Request.Params["tabla"].Equals("SzeAllampolgarsag"))
            {
                FokaTable = kozszolgalati.pages.UserControls.SpecialControls.FokaTables.SzeAllampolgarsag;
            }
            else if (Request.Params["tabla"].Equals("EllMegszuntetesOka"))
            {
                FokaTable = kozszolgalati.pages.UserControls.SpecialControls.FokaTables.EllMegszuntetesOka;
            }
            else if (Request.Params["tabla"].Equals("EllSzunetOka"))
            {
                FokaTable = kozszolgalati.pages.UserControls.SpecialControls.FokaTables.EllSzunetOka;
            }
            else if (Request.Params["tabla"].Equals("CimKozterJellege"))
            {
                FokaTable = kozszolgalati.pages.UserControls.SpecialControls.FokaTables.CimKozterJellege;
            }
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
            }
            if (FokaTable !=  kozszolgalati.pages.UserControls.SpecialControls.FokaTables.NULL)
            {
                // Because of the check above, only one of the five known names ever reaches
                // SqlTable. An unknown name leaves the markup's default value in place.
                SzukitoControlMaster.DsMaster.SelectParameters["SqlTable"].DefaultValue = Request.Params["tabla"];
            }

            // Columns are looked up by name, so the grid markup must define fields named "Kod" and
            // "Nev".
            DataControlField CONTROL_FIELD1 = Extensions.getColumnByName(SzukitoControlMaster.Grid, "Kod");
            DataControlField CONTROL_FIELD2 = Extensions.getColumnByName(SzukitoControlMaster.Grid, "Nev");
            // Only Iranyitoszam makes the Kod column visible and renames it; every other table
            // renames only the Nev column. A NULL value changes neither header.
            if (FokaTable == kozszolgalati.pages.UserControls.SpecialControls.FokaTables.Iranyitoszam)
            {
                CONTROL_FIELD1.HeaderText = "Irányítószám";
                CONTROL_FIELD1.Visible = true;
                CONTROL_FIELD2.HeaderText = "FOKA település";
            }
            else if (FokaTable == kozszolgalati.pages.UserControls.SpecialControls.FokaTables.SzeAllampolgarsag)
            {
                CONTROL_FIELD2.HeaderText = "FOKA állampolgárság";
            }
            else if (FokaTable == kozszolgalati.pages.UserControls.SpecialControls.FokaTables.EllMegszuntetesOka)
            {
                CONTROL_FIELD2.HeaderText = "FOKA megszüntetés okok";
            }
            else if (FokaTable == kozszolgalati.pages.UserControls.SpecialControls.FokaTables.EllSzunetOka)
            {
                CONTROL_FIELD2.HeaderText = "FOKA szünetelés okok";
            }
            else if (FokaTable == kozszolgalati.pages.UserControls.SpecialControls.FokaTables.CimKozterJellege)
            {
                CONTROL_FIELD2.HeaderText = "FOKA közterület jelleg";
            }

            // All three editing buttons are hidden on every request, so the page is view-only.
            MyMasterControl.ButtonDeleteVisible = false;
            MyMasterControl.ButtonNewVisible = false;
            MyMasterControl.ButtonEditVisible = false;
            // Unlike the other code-table pages, this call passes no return button.
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "FokaKodAdatok", "ID", SzukitoControlMaster.DsMaster, IsPostBack);
        }
        private void FokaKodTabla_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }
    }
}
