/*
 * Wraps a TextBoxInPairs and a browse popup for picking one row of FokaKodAdatok from the code
 * table chosen by FokaTable. init must run after FokaTable is set: it points the popup at the
 * code-table page for that table, sets the display query, and decides visibility. LoadData and
 * SaveData then copy the chosen ID between the pair control and SaveInputControl's DB text box.
 */
using BelneDex;
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.UserControls.SpecialControls
{
    public partial class FokaKod : System.Web.UI.UserControl
    {
        /// <summary>
        /// Selects which table init configures; a value that matches no branch leaves the popup
        /// URL, caption and TextSql unset.
        /// </summary>
        public FokaTables FokaTable { get; set; }
        public Panel[] MasterPanels { get; set; }
        /// <summary>
        /// Holds the DB text box the selected ID is read from and written to; it must be set before
        /// LoadData or SaveData is called.
        /// </summary>
        public IInputControls SaveInputControl { get; set; }

        protected void Page_Load(object sender, EventArgs e)
        {

        }
        public void init(InterfaceMaster MyMaster)
        {
            // The table name is appended after tabla=, e.g. Iranyitoszam gives
            // ...MODAL=1&tabla=Iranyitoszam.
            String url = "../../../pages/WinIKSZ_kodtar/FokaKodTabla.aspx?MODAL=1&tabla=";

            if (FokaTable == FokaTables.Iranyitoszam)
            {
                TextBoxInPairsFokaKod.Field = "FSZH_ID";
                // {0} is filled with the stored ID; Iranyitoszam shows Kod and Nev joined by a
                // space, while the other tables show Nev only.
                TextBoxInPairsFokaKod.TextSql = "select Kod+' '+Nev from FokaKodAdatok where Id = {0}";
                PopupIrszam.Url = url + "Iranyitoszam";
                PopupIrszam.Caption = "FOKA települések";
            }
            else if (FokaTable == FokaTables.SzeAllampolgarsag)
            {
                TextBoxInPairsFokaKod.Field = "FSZH_ID";
                TextBoxInPairsFokaKod.TextSql = "select Nev from FokaKodAdatok where Id = {0}";
                PopupIrszam.Url = url + "SzeAllampolgarsag";
                PopupIrszam.Caption = "FOKA állampolgárságok";
            }
            else if (FokaTable == FokaTables.EllMegszuntetesOka)
            {
                TextBoxInPairsFokaKod.Field = "FSZH_ID";
                TextBoxInPairsFokaKod.TextSql = "select Nev from FokaKodAdatok where Id = {0}";
                PopupIrszam.Url = url + "EllMegszuntetesOka";
                PopupIrszam.Caption = "FOKA megszüntetés okai";
            }
            else if (FokaTable == FokaTables.EllSzunetOka)
            {
                TextBoxInPairsFokaKod.Field = "FSZH_ID";
                TextBoxInPairsFokaKod.TextSql = "select Nev from FokaKodAdatok where Id = {0}";
                PopupIrszam.Url = url + "EllSzunetOka";
                PopupIrszam.Caption = "FOKA szünetelés okai";
            }
            else if (FokaTable == FokaTables.CimKozterJellege)
            {
                TextBoxInPairsFokaKod.Field = "FSZH_ID";
                TextBoxInPairsFokaKod.TextSql = "select Nev from FokaKodAdatok where Id = {0}";
                PopupIrszam.Url = url + "CimKozterJellege";
                PopupIrszam.Caption = "FOKA közterület jelleg";
            }

            // The popup is initialised in every case, with an empty panel array.
            PopupIrszam.myInit(BrowseButtonFokaKod, "FokaKodAdatok", TextBoxInPairsFokaKod, "ID", System.Array.Empty<Panel>());

            // Shown only to FOKA-entitled users or admins, and only when no master is given or its
            // module ID is 14.
            this.Visible = (FokaControl.IsFOKAJogosult(this.Page) || Szoc.WinIKSZ.IsAdminStatic(this.Page)) && (MyMaster == null || MyMaster.getModulID() == 14);
        }
        public void ResetData() => TextBoxInPairsFokaKod.resetData();
        public void LoadData() => TextBoxInPairsFokaKod.loadDataNullable(SaveInputControl.GetTextBoxDB.Text);
        public void SaveData() => SaveInputControl.GetTextBoxDB.Text = TextBoxInPairsFokaKod.TextId;
    }
}
