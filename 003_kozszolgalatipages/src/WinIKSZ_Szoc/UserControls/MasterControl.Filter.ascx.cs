using System;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using BelneDex;
using kozszolgalati.pages.UserControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.UserControls
{
    /// <summary>
    /// The rest of MasterControl: its link to the filter control (SzukitoControl), whose session keys it
    /// shares, and the filter that an opener page leaves for a modal list.
    /// </summary>
    public partial class MasterControl
    {
        partial void initSzukito()
        {
            szukito.Grid = GVLEszarmazott;
            szukito.DsMaster = SDSLEszarmazott;
            szukito.Szukito_Panel_Control_Create(GVLEszarmazott, TBName, MyMaster != null ? MyMaster.getLBLMessage() : null, isModal(), where_plus);
        }

        partial void setSzukitoWherePlus()
        {
            szukito.WherePlus = where_plus;
        }

        public void reChargeSzukito()
        {
            if (szukito != null)
            {
                szukito.Szukito_Panel_Control_Create(GVLEszarmazott, TBName, MyMaster != null ? MyMaster.getLBLMessage() : null, isModal(), where_plus);
            }
        }

        /// <summary>
        /// Modális ablakban az első betöltéskor átveszi a hívó lap szűrését (a tábla, vagy a tábla nélküli kulcsról).
        /// </summary>
        partial void takeSzukitesFirst()
        {
            foreach (string table in new[] { TBName, "" })
            {
                object mezo = Session[SzukitoControl.getSESSION_SZUKITES_MEZO(table)];
                if (mezo == null) continue;
                ViewState[VS_SZFMEZO] = mezo.ToString();
                ViewState[VS_SZFERTEK] = (Session[SzukitoControl.getSESSION_SZUKITES_ERTEK(table)] ?? "").ToString();
                Session[SzukitoControl.getSESSION_SZUKITES_MEZO(table)] = null;
                Session[SzukitoControl.getSESSION_SZUKITES_ERTEK(table)] = null;
                return;
            }
        }

        /// <summary>
        /// A böngésző ablak megnyitása előtt a cél lista szűrését teszi a Session-be: a mező és a vezérlő értéke.
        /// </summary>
        public static void SzukitesFirstSt(Page page, TextBoxInPairs control, string mezo, string tbname = "")
        {
            SzukitesFirstSt(page, control == null ? "" : control.TextId, mezo, tbname);
        }

        public static void SzukitesFirstSt(Page page, Control control, string mezo, string tbname = "")
        {
            ListControl list = control as ListControl ?? (control == null ? null : allControls(control).OfType<ListControl>().FirstOrDefault());
            ITextControl text = control as ITextControl;
            SzukitesFirstSt(page, list != null ? list.SelectedValue : text != null ? text.Text : "", mezo, tbname);
        }

        public static void SzukitesFirstSt(Page page, string value, string mezo, string tbname = "")
        {
            bool has = !string.IsNullOrEmpty(value);
            page.Session[SzukitoControl.getSESSION_SZUKITES_MEZO(tbname)] = has ? mezo : null;
            page.Session[SzukitoControl.getSESSION_SZUKITES_ERTEK(tbname)] = has ? value : null;
        }
    }
}
