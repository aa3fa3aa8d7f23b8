using AjaxControlToolkit;
using kozszolgalati.Classes;
using kozszolgalati.pages.Common;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.GyamHivatal.Common
{
    public class ElovezetesParams
    {
        /// <summary>
        /// A MasterPage
        /// </summary>
        public InterfaceMaster GetMasterPage { get; set; }
        /// <summary>
        /// a MasterPage MasterControlja
        /// </summary>
        public MasterControl GetMasterControl { get; set; }
        /// <summary>
        /// a TempControl
        /// </summary>
        public TempControl GetTempControl { get; set; }
        /// <summary>
        /// Insertekben az IsModal
        /// </summary>
        public bool IsModal { get; set; }
        /// <summary>
        /// A TabPanel
        /// </summary>
        public TabPanel GetTabPanel { get; set; }
        /// <summary>
        /// A TempControlba elhelyezett datasource
        /// </summary>
        public SqlDataSource GetDataSource { get; set; }
        /// <summary>
        /// A TempControlban INSERT COMMAND-nál az INSERT beszúrási argumentumnak megadott tábla foreign key mezőnevének megadása
        /// </summary>
        public string GetForeignKeyName { get; set; }
    }
    public partial class ElovezetesControl : UserControl
    {
        /// <summary>
        /// ElovezetesControl Panelje
        /// </summary>
        public Panel GetPanel
        {
            get
            {
                return PanelElovezetes;
            }
        }


        /// <summary>
        /// ElovezetesParams Struktúra
        /// </summary>
        private ElovezetesParams MyParams = null;


        protected void Page_Load(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// ElovezetesControl közzététele a host formon
        /// </summary>
        /// <param name="pars">Init Paraméterek</param>
        public void init(ElovezetesParams pars)
        {
            MyParams = pars;

            // The host text box is cleared on add and reloaded on select, and this control reads
            // and writes the person's ID through it, so it must be bound before any add, save or
            // select runs.
            ElovezetesUgyfel.init(TextBoxDBElovezUgyfelID, Page, MyParams.GetMasterPage, PanelElovezetes);

            ElovezetesUgyfel.GetPopup.Caption = "Elővezetett személy kijelölés";

            MyParams.GetTempControl.initPage(GetPanel, MyParams.GetMasterPage, MyParams.IsModal);
            // Registers the grid's temp table with the master control under the tab's ID; rows go
            // to GyHivElovezetes keyed by ElovezID, with the parent key column named by
            // GetForeignKeyName.
            MyParams.GetMasterControl.putListTempTable(new TempOperation(MyParams.GetTabPanel.ID, MyParams.GetTempControl, MyParams.GetDataSource, "GyHivElovezetes", MyParams.GetForeignKeyName, "ElovezID", MyParams.GetMasterPage, MyParams.IsModal));

            // The popup gets both this panel and the master's button panel, so both are handed
            // over together.
            PopupElovezJogiszemelyID.myInit(InputPairsButtonElovezJogiszemelyID.GetButton, "JogiSzemely", InputPairsButtonElovezJogiszemelyID.GetPairs, "jsz.JogiSzemelyID",
                new Panel[] { PanelElovezetes, MyParams.GetMasterControl.getPanelBTN() });

            // The default select and save handlers are disabled before ours are attached, so only
            // OnSelect and OnSave run for the grid and the save button.
            MyParams.GetTempControl.disableSelectHandler();
            MyParams.GetTempControl.GridViewtemp.SelectedIndexChanged += new EventHandler(OnSelect);
            MyParams.GetTempControl.disableSaveHandler();
            MyParams.GetTempControl.ButtonSave.Click += new ImageClickEventHandler(OnSave);
            // ButtonAdd keeps its default handler, and OnAdd runs alongside it.
            MyParams.GetTempControl.ButtonAdd.Click += new ImageClickEventHandler(OnAdd);
        }



        /// <summary>
        /// Tempcontrol új rekord felvitel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAdd(object sender, ImageClickEventArgs e)
        {
            // Empties the person ID first, so the load below brings up a blank person for the new
            // row.
            TextBoxDBElovezUgyfelID.Text = string.Empty;
            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                if (!conn.State.Equals(ConnectionState.Open))
                {
                    conn.Open();
                }
                ElovezetesUgyfel.loadFromTextBoxDB(conn);
            }
        }

        /// <summary>
        /// TempControl Mentés esemény
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSave(object sender, ImageClickEventArgs e)
        {
            // The chosen person is written into the hidden fields and the name is copied next to
            // it before tempSave, so the saved row holds the current choice.
            ElovezetesUgyfel.saveToTextBoxDB();
            TextBoxDBElovezUgyfelNev.Text = ElovezetesUgyfel.GetNev;

            MyParams.GetTempControl.tempSave();
        }

        /// <summary>
        /// TempControl kijelöléskor megjelenítések
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSelect(object sender, EventArgs e)
        {


            using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                conn.Open();
                // The grid selection fills the row's fields first, and only then is the person
                // loaded from the ID that the selection just set.
                MyParams.GetTempControl.MySelectedIndexChanged(conn);

                ElovezetesUgyfel.loadFromTextBoxDB(conn);


            }
        }

    }
}
