/*
 * Copies the mother and the father loaded in the parent controls into the two representative
 * controls, then reloads both. `init` must run first, because it stores the four controls and
 * wires the copy button. Without it, a click finds null references.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Fuggvenyek;
using System.Data;
using System.Data.SqlClient;

using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;

namespace kozszolgalati.pages.GyamHivatal.Common
{
    public class CopySzulokToKepviselo : System.Web.UI.UserControl, kozszolgalati.Classes.IDataPanelUserControl
    {
        AnyaAdatok MyAnyaAdatok;
        ApaAdatok MyApaAdatok;
        KepviseloAdatai MyKepviseloAdatai;
        KepviseloAdatai MyKepviseloAdatai2;

        protected Panel PanelKepvEQUSzulo;
        protected ImageLinkButton ILBKepvEQUSzulo;

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        public void init(AnyaAdatok MyAnyaAdatok, ApaAdatok MyApaAdatok, KepviseloAdatai MyKepviseloAdatai, KepviseloAdatai MyKepviseloAdatai2)
        {
            this.MyAnyaAdatok = MyAnyaAdatok;
            this.MyApaAdatok = MyApaAdatok;
            this.MyKepviseloAdatai = MyKepviseloAdatai;
            this.MyKepviseloAdatai2 = MyKepviseloAdatai2;

            ILBKepvEQUSzulo.setEvent(new EventHandler(this.OnSzuloCopyToKepv));
        }

        private void OnSzuloCopyToKepv(object sender, EventArgs e)
        {
            // The mother goes to the first representative and the father to the second, using the
            // IDs the parent controls last refreshed.
            MyKepviseloAdatai.KepviseloID.loadDataNullable(MyAnyaAdatok.GetAnyaID);
            MyKepviseloAdatai2.KepviseloID.loadDataNullable(MyApaAdatok.GetApaID);

            using (SqlConnection myconns = new SqlConnection(DBFuncs.ConnS_Func_Ret().ToString()))
            {
                // Both refreshes share one connection, which is closed when the using block ends.
                if (!(myconns.State.Equals(ConnectionState.Open))) myconns.Open();
                MyKepviseloAdatai.refresh(myconns);
                MyKepviseloAdatai2.refresh(myconns);
            }
        }

        public Panel AdatPanel
        {
            get { return PanelKepvEQUSzulo; }
        }
    }
}
