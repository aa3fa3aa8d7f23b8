/*
 * Handles the left and right click events of the listing page's data categories and redraws its
 * grids afterward. Each handler opens the complement popup and calls the category's union method
 * on the shared adatok object. It then saves adatok under the "Tablazat" key for the current
 * module ID. Finally it calls refresh, which binds every adatok list to its grid.
 */
using kozszolgalati.Classes;
using static kozszolgalati.Classes.ServerVariables;
using kozszolgalati.pages.Common;
using AjaxControlToolkit;
using System;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.WinIKSZ_BerLak.Listazas
{
    public partial class Listak : System.Web.UI.Page
    {
        /// <summary>
        /// Left handlers pass true to their union call and Right handlers pass false; otherwise the
        /// handlers are identical.
        /// </summary>
        protected void Left_Click_BerlemenyEllenorzes(object sender, EventArgs e)
        {
            ModalPopupExtenderComplement.Show();
            adatok.unionBerlemenyEllenorzes(true);
            // Storing after the union call means the saved copy already includes this click's
            // change.
            Store.storeLocalParams(this.Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok);
            refresh();
        }
        protected void Right_Click_HibaBejelento(object sender, EventArgs e)
        {
            ModalPopupExtenderComplement.Show();
            adatok.unionHibaBejelento(false);
            Store.storeLocalParams(this.Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok);
            refresh();
        }
        protected void Left_Click_HibaBejelento(object sender, EventArgs e)
        {
            ModalPopupExtenderComplement.Show();
            adatok.unionHibaBejelento(true);
            Store.storeLocalParams(this.Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok);
            refresh();
        }
        protected void Right_Click_Kesedelmek(object sender, EventArgs e)
        {
            ModalPopupExtenderComplement.Show();
            adatok.unionKesedelmek(false);
            Store.storeLocalParams(this.Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok);
            refresh();
        }
        protected void Left_Click_Kesedelmek(object sender, EventArgs e)
        {
            ModalPopupExtenderComplement.Show();
            adatok.unionKesedelmek(true);
            Store.storeLocalParams(this.Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok);
            refresh();
        }

        /// <summary>
        /// Redraws all sixteen grids, not only the category just changed. Each category appears
        /// twice: its adatok list feeds the field grid, and its Selected_ list feeds the
        /// selected-fields grid.
        /// </summary>
        private void refresh(object obj = null)
        {
            Tablazat.refresh(adatok.Lakas, GridViewFieldsLakas);
            Tablazat.refresh(adatok.Selected_lakas, GridViewSelectedFieldsLakas);
            Tablazat.refresh(adatok.Palyazat, GridViewFieldsPalyazat);
            Tablazat.refresh(adatok.Selected_palyazat, GridViewSelectedFieldsPalyazat);
            Tablazat.refresh(adatok.Person, GridViewFieldsPerson);
            Tablazat.refresh(adatok.Selected_person, GridViewSelectedFieldsPerson);
            Tablazat.refresh(adatok.BerletiDij, GridViewFieldsBerletiDij);
            Tablazat.refresh(adatok.Selected_berletidij, GridViewSelectedFieldsBerletiDij);
            Tablazat.refresh(adatok.Berlemeny, GridViewFieldsBerlemeny);
            Tablazat.refresh(adatok.Selected_berlemeny, GridViewSelectedFieldsBerlemeny);
            Tablazat.refresh(adatok.BerlemenyEllenorzes, GridViewFieldsBerlemenyEllenorzes);
            Tablazat.refresh(adatok.Selected_berlemenyEllenorzes, GridViewSelectedFieldsBerlemenyEllenorzes);
            Tablazat.refresh(adatok.HibaBejelento, GridViewFieldsHibaBejelento);
            Tablazat.refresh(adatok.Selected_hibaBejelento, GridViewSelectedFieldsHibaBejelento);
            // A new category needs its own pair of refresh lines here, or its grids will not be
            // redrawn after these clicks.
            Tablazat.refresh(adatok.Kesedelmek, GridViewFieldsKesedelmek);
            Tablazat.refresh(adatok.Selected_kesedelmek, GridViewSelectedFieldsKesedelmek);
        }
    }
}
