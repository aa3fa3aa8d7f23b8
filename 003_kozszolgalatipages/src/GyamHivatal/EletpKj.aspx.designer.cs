using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using BelneDex;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.GyamHivatal.Common;

namespace kozszolgalati.pages.GyamHivatal
{
    public partial class EletpKj
    {
        protected Label PageCaption;
        protected Panel PanelKodtarak;
        protected Panel PanelAdatMegjelenito;
        protected SzukitoControl SzukitoControlMaster;
        protected GridView GridViewData;
        protected SqlDataSource dsMaster;
        protected Panel PanelReszletesAdatMegjelenito;
        protected TabContainer TabContainer2;
        protected TabPanel TabPanel1;
        protected Panel PanelAdatok;
        protected HtmlImage ImgDown;
        protected ImageButton ImageButtonReturn;
        protected TextBoxDB TextBoxDBKerelemID;
        protected TextBoxDB TextBoxDBRogzitoID;
        protected UgyAdatFej MyUgyAdatFej;
        protected TextBoxDB TextBoxDBUgyfelID;
        protected UgyfelAlapControl MyUgyfelAdatok;
        protected TextBoxDB TextBoxDBKepviselo1ID;
        protected TextBoxDB TextBoxDBKepviselo1Titulus;
        protected KepviseloAdatai MyKepviseloAdatai;
        protected TextBoxDB TextBoxDBKepviselo2ID;
        protected TextBoxDB TextBoxDBKepviselo2Titulus;
        protected KepviseloAdatai MyKepviselo2Adatai;
        protected AnyaAdatok MyAnyaAdatok;
        protected ApaAdatok MyApaAdatok;
        protected HatarozatAdatok MyHatarozatAdatai;
        protected TextBox TextBoxFeljegyzesek;
        protected GOHome GOHomeBasic;
    }
}
