/*
 * Sets the caption of InputDateBirJogeros from the year of InputDateBirDatum after the page's load
 * phase, and gives host pages the BirosagAdatok panel through PanelBirosag.
 */
using Fuggvenyek;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.GyamHivatal.UserControls
{
    public partial class BirosagPlus : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Page.LoadComplete += Page_LoadComplete;
        }

        protected void Page_LoadComplete(object sender, EventArgs e)
        {
            if (((TextBox)InputDateBirDatum.GetTextBoxDB).Text != String.Empty)
            {
                // A court date in 2017 gives "Jogerős:" and one in 2018 or later gives
                // "Végleges:". An empty date text leaves the caption as it was.
                if (InputDateBirDatum.Date.Year < 2018)
                {
                    InputDateBirJogeros.LabelDate = "Jogerős:";
                }
                else
                {
                    InputDateBirJogeros.LabelDate = "Végleges:";
                }
            }
        }

        public Panel PanelBirosag { get { return BirosagAdatok; } }
    }
}
