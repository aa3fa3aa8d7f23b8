/*
 * Sets up a code-table page that also has a main-group dropdown. On every request Page_Load gets
 * the WebIKSZ master page and hides all of its master control's buttons. It then passes the filter
 * control's grid and data source, the tabs, the data panel and the return button to
 * InitLeszarmazottDataSzukito under the name "GYJVeszOka", and sets the data panel's width. Only
 * on the first, non-postback load does it fill InputDropDownFocsoport from the static
 * FocsoportTipusok table, which holds four rows, each pairing a word with a single letter.
 */
using BelneDex.GraphicalButtons;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.CSGYJ.Kodtar
{
    public class VeszelyeztetettsegOka : System.Web.UI.Page
    {
        private WebIKSZ MyMasterPage;
        private kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;
        protected Panel PanelKodtarak;
        protected kozszolgalati.pages.UserControls.SzukitoControl SzukitoControlMaster;
        protected GridView GridViewData;
        protected SqlDataSource dsMaster;
        protected Panel PanelReszletesAdatMegjelenito;
        protected AjaxControlToolkit.TabContainer TabContainer2;
        protected AjaxControlToolkit.TabPanel TabPanel1;
        protected Panel PanelAdatok;
        protected ImageButton ImageButtonReturn;
        protected kozszolgalati.pages.UserControls.InputText InputTextMEGNEVEZES;
        protected kozszolgalati.pages.UserControls.InputText InputTexRovidNev;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxAktiv;
        protected kozszolgalati.pages.UserControls.InputDropDown InputDropDownFocsoport;
        // Ez h ne kelljne minden oldalon feltölteni ezt a viszonylag oldt, gyorsan módosítható vagy lecserélhető fájlokból importálható tömböt.
        public static readonly String [,] FocsoportTipusok = { { "Környezeti", "K" },
                                                               { "Magatartási", "M" },
                                                               { "Egészségi", "E" },
                                                               { "Anyagi", "A" } };

        protected void Page_Load(object sender, EventArgs e)
        {
            // A direct cast: any other master type throws InvalidCastException, and a missing
            // master gives null, which fails on the next line.
            MyMasterPage = (WebIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            // A kreativ gombokat mindnet láthatatlanná tesszük:
            MyMasterControl.ButtonAllVisible = false;

            // This call and the width setting run on every request. Only the dropdown fill below
            // is limited to the first load.
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid,
                                        SzukitoControlMaster,
                                        TabContainer2, PanelAdatok,
                                        "GYJVeszOka", "ID",
                                        SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);

            Fuggvenyek.Control_Functions.setPanelAdatokWidth(PanelAdatok);

            // The dropdown is loaded only on the first request, so postbacks do not reload or
            // reset its items here. FocsoportTipusok is static and shared by all requests. Its
            // readonly modifier only stops the array reference from being replaced: its elements
            // can still be changed, and any change would show up in every later load.
            if (!IsPostBack)
            {
                // A főcsoport belepakolása a drop down listbe:
                InputDropDownFocsoport.loadFromArray(FocsoportTipusok, true, ""); //Utolsó sztring az üres sor feliratozása.
            }
        }
    }
}
