/*
 * Code-behind for an ASP.NET page that lists records in a grid fed by dsMaster and edits the
 * selected one in PanelAdatok. On first load the data source query has its "$1$" placeholder
 * filled from a code list and is stored in ViewState, then reapplied on every request. Buttons on
 * the master control are wired each request to handlers that move client data between
 * MyUgyfelAdatok and the TextBoxDBGyermekID box before selecting, editing or posting. After
 * loading, a date label is chosen from the decision date's year.
 */
using AjaxControlToolkit;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Microsoft.Web.Services2.Messaging;
using BelneDex;
using Fuggvenyek;
using System.Data.SqlClient;
using System.Data;

namespace kozszolgalati.pages.GyamHivatal
{
    public partial class BuntetoEljarasKezd : System.Web.UI.Page
    {
        kozszolgalati.pages.Szoc.WinIKSZ MyMasterPage;
        kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl MyMasterControl;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Every later step uses MyMasterPage, so this cast must come first; a master page of
            // another type throws InvalidCastException here.
            MyMasterPage = (Szoc.WinIKSZ)this.Page.Master;
            if (!IsPostBack)
            {
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);

                Common.GyHivCommon.setGridMegnevezesek(GridViewData);

                this.ViewState["SQL"] = dsMaster.SelectCommand.Replace("$1$", Common.ListaData.toView(Common.ListaData.Buncselekmeny.Eljaras, "id", "nev"));
            }

            // The markup-declared SelectCommand comes back as the raw template on each request, so
            // the substituted query kept in ViewState is put back before the grid binds.
            dsMaster.SelectCommand = this.ViewState["SQL"].ToString();


            // Runs after the query is restored, so the data source it receives already holds the
            // final SQL.
            MyMasterPage.InitLeszarmazottDataSzukito(GridViewData, SzukitoControlMaster, TabContainer2, PanelAdatok, "GyHivBuntetoEljarasok", "Q.ID", dsMaster, IsPostBack, ImageButtonReturn);
            this.MyMasterControl = MyMasterPage.getMasterControl();


            // The lists are also refilled on a postback that finds the type list empty, so the
            // required dropdowns are never left blank.
            if (!IsPostBack || DropDownListTipus.Items.Count == 0)
            {
                Control_Functions.fillControlWithArray2(DropDownListTipus, Common.ListaData.Buncselekmeny.Eljaras, false, false, "");
                Control_Functions.fillControlWithArray2(DropDownListEredmeny, Common.ListaData.Buncselekmeny.Eredmeny, false, false, "");
                Control_Functions.setKotelezo(new Control[] { LabelTipus, LabelEredmeny });
            }

            // Event subscriptions do not survive between requests, so the handlers are attached
            // again on every load.
            this.MyMasterControl.getNewButton().Click += new ImageClickEventHandler(OnNew);
            this.MyMasterControl.disablePostHandler();
            this.MyMasterControl.getPostButton().Click += new ImageClickEventHandler(OnPost);
            this.MyMasterControl.disableEditHandler();
            this.MyMasterControl.getEditButton().Click += new ImageClickEventHandler(OnEdit);
            this.MyMasterControl.disableSelectHandler();
            this.MyMasterControl.getGridView().SelectedIndexChanged += new EventHandler(OnSelect);

            MyUgyfelAdatok.init(TextBoxDBGyermekID, Page, MyMasterPage, PanelAdatok, null, null, null, null, null, true);
        }

        protected void Page_LoadComplete(object sender, System.EventArgs e)
        {
            // With no decision date, the label is left unchanged. Otherwise a date of 2017-12-31
            // gives "Jogerős:", while 2018-01-01 gives "Végleges:".
            if (InputDateHatKelte.GetTextBoxDB.Text != String.Empty)
            {
                if (InputDateHatKelte.Date.Year < 2018)
                {
                    InputDateHatJogeros.LabelDate = "Jogerős:";
                }
                else
                {
                    InputDateHatJogeros.LabelDate = "Végleges:";
                }
            }
        }


        void OnNew(object sender, ImageClickEventArgs e)
        {
            // Each click opens its own connection, and the using block disposes of it.
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                    con.Open();

                MyUgyfelAdatok.loadFromTextBoxDB(con);
            }
        }

        void OnSelect(object sender, EventArgs e)
        {
            string selectedId = "";

            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!con.State.Equals(ConnectionState.Open))
                    con.Open();

                this.MyMasterControl.SelectedIndex(con, new Panel[] { PanelAdatok }, null, null, null);
                // Runs after the selected row is loaded into the panel, using the same open
                // connection.
                MyUgyfelAdatok.loadFromTextBoxDB(con);
            }
            selectedId = this.MyMasterControl.getSelectedID();
        }


        void OnEdit(object sender, ImageClickEventArgs e)
        {
            string ugyfelAzonosito = this.MyMasterControl.getSelectedID();

            // Writes the client control's values into the text box before Edit, so the edit works
            // on current data.
            MyUgyfelAdatok.saveToTextBoxDB();
            this.MyMasterControl.Edit(true, null, false, null, false);
        }



        void OnPost(object sender, ImageClickEventArgs e)
        {
            // Saving to the text box must happen before Post so the posted record holds the
            // client's current values.
            MyUgyfelAdatok.saveToTextBoxDB();
            this.MyMasterControl.Post(true, false, null, false);
            if (this.MyMasterControl.IsPostError)
            {
            }
        }
    }
}
