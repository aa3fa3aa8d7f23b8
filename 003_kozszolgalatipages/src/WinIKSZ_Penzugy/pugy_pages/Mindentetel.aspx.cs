/*
 * Serves a payment-item list page: the master page's filter grid lists PugyPenzugy rows, narrowed
 * by extra year, month and payment-state controls whose condition plusWhere builds and Page_Load
 * hands to the master control. Page_Load has to run on every request, because it fills the two
 * fields and re-attaches every event handler the other methods depend on. Selecting a grid row
 * loads that item's details into text boxes through one SQL query. OnBeiras and ButtonBeir_Click
 * write a chosen text into a numbered Kozlemeny column of both PugyPenzugyBontas and PugyPenzugy
 * for the fizetve='N' items that match the current filters, then report an affected row count.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Fuggvenyek;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;

namespace kozszolgalati.pages.WinIKSZ_Penzugy.pugy_pages
{
    public partial class Mindentetel : System.Web.UI.Page
    {
        /// <summary>
        /// Both fields are reassigned at the start of each Page_Load; postback event handlers run
        /// after Load in the same request, so they can rely on them being set.
        /// </summary>
        WinIKSZ MyMasterPage;
        MasterControl MyMasterControl;

        protected void Page_Load(object sender, EventArgs e)
        {
            // The cast throws if this page is placed under a master page of any other type.
            MyMasterPage = (WinIKSZ)this.Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            
            Control_Functions.setKotelezo(LabelPugyUtalasTipusID);
            
            MyMasterControl.ButtonNewVisible = false;
            
            // On a postback the control values already hold the posted choices; on the first
            // request the year box is still empty (it is filled further down), so TryParse fails
            // and no date condition is added then.
            string Plus = plusWhere();
            if (Plus.Length > 0)
            {
                MyMasterControl.setWhere_plus(Plus, "");
            }
            // Event subscriptions are not kept between requests, so this and the other handler
            // attachments below must be repeated on every Load, postbacks included.
            SzukitoControlMaster.Grid.RowDataBound += GridViewData_RowDataBound;
            MyMasterPage.InitLeszarmazottDataSzukito(SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "PugyPenzugy", "PugyID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);
            // Only validators in the "Szurofelt" group run when the find button is clicked.
            SzukitoControlMaster.ButtonFind.ValidationGroup = "Szurofelt";
            
            if(!IsPostBack) 
            {
                // The year defaults to the current year only on first load, so a year the user
                // typed survives postbacks.
                TextBoxEsedekesEv.Text = System.DateTime.Now.Year.ToString();
            }

            // disableNewHandler gets no replacement, unlike edit and post, which are routed to
            // onUpdate and onPost below.
            MyMasterControl.disableNewHandler();

            SzukitoControlMaster.Grid.SelectedIndexChanged += new EventHandler(SelectedIndexChanged);

            MyMasterControl.disableEditHandler();
            MyMasterControl.getEditButton().Click += new ImageClickEventHandler(onUpdate);


            MyMasterControl.disablePostHandler();
            MyMasterControl.getPostButton().Click += new ImageClickEventHandler(onPost);

            // OnBeiras runs when IBBeiras fires.
            IBBeiras.setEvent(OnBeiras);

            // These year, month and state controls are the inputs that plusWhere reads.
            Control[] PlusControls = new Control[] { LabelEsedekesEv, TextBoxEsedekesEv, LabelEsedekesHo, DropDownListHonap, LabelAllapotFeltetel, DropDownListAllapotFeltetel};
            MyMasterControl.addPlusControls(PlusControls, SzukitoControlMaster.Grid, false, true);

            MyMasterControl.addEventVisiblePluss(null, null);

            if (!IsPostBack)
            {
                // Control sizing runs only on the first request.
                MyMasterPage.SetControlMax(PanelKodtarak, null, TabContainer2);
            }
        }
            
    

        protected void onUpdate(Object sender, EventArgs e)
        {
            MyMasterControl.Edit(true);
        }

        protected void onPost(Object sender, EventArgs e)
        {
            MyMasterControl.Post(true);
        }


        /// <summary>
        /// Fetches one joined row for the grid's selected PugyID. fizetendo sums the
        /// PugyPenzugyBontas amounts for that item and its recipient client. CimzettNev comes from
        /// a UNION of the recipient client's name plus birth date in yyyy.mm.dd form (CONVERT style
        /// 102) and the recipient legal entity's name.
        /// </summary>
        protected void SelectedIndexChanged(object sender, EventArgs e)
        {
            string itemParancs = "SELECT P.PugyID, SZEU.UgyfelNev,SZEU.Szulido, P.EsedekesDatum,P.UtalasOsszeg, (select sum(osszeg) from PugyPenzugyBontas B "
            + " where B.CimzettUgyfelID=P.CimzettUgyfelID and B.PugyID=P.PugyID) fizetendo, EllForma.EllFormaTeljesNev,EllJogcim.JogcimTeljesNev, (SELECT Sz.UgyfelNev+' '+convert(varchar(10),Sz.SzulIdo,102)" + 
            " FROM SzeUgyfel AS Sz where P.CimzettUgyfelID=Sz.UgyfelID UNION SELECT Sz.Nev FROM JogiSzemely AS Sz where P.CimzettJogiSzemelyID=Sz.JogiSzemelyID) as CimzettNev"
            + " FROM  PugyPenzugy as P inner Join EllFelvetel F on F.FelvetelID=P.FelvetelID " +
            " inner JOIN SzeUgyfel AS SZEU ON SZEU.UgyfelID=F.UgyfelID inner JOIN EllForma ON EllForma.EllFormaID=F.EllFormaID " +
            " inner join EllJogcim on EllJogcim.JogcimID=F.JogcimID where P.pugyid=" + SzukitoControlMaster.Grid.SelectedValue;


           // Only the first row is used; because of the inner joins, an item without matching
           // EllFelvetel, SzeUgyfel, EllForma and EllJogcim rows yields no rows, and indexing [0]
           // then throws.
           DataRow Homerseklet = Fuggvenyek.DBFuncs.getValueFromSql<DataRowCollection>(itemParancs)[0];
           

           TextBoxDBUgyfelNev.Text = Homerseklet["UgyfelNev"].ToString();
           TextBoxDBSzulIdo.Text = DateTime.Parse(Homerseklet["SzulIdo"].ToString()).ToStr();
           TextBoxDBCimzettNev.Text = Homerseklet["CimzettNev"].ToString();
           TextBoxDBEllFormaTeljesNev.Text = Homerseklet["EllFormaTeljesNev"].ToString();
           TextBoxDBJogcimTeljesNev.Text = Homerseklet["JogcimTeljesNev"].ToString();
           // The amount is parsed and re-rendered with the current culture, while fizetendo is
           // shown exactly as the database row returns it.
           TextBoxDBUtalasOsszeg.Text = double.Parse(Homerseklet["UtalasOsszeg"].ToString()).ToString();
           TextBoxDBfizetendo.Text = Homerseklet["fizetendo"].ToString();
           TextBoxDBEsedekesDatum.Text = DateTime.Parse(Homerseklet["EsedekesDatum"].ToString()).ToStr();
        }


        /// <summary>
        /// Builds the extra WHERE condition against alias P, or returns an empty string when
        /// neither filter applies.
        /// </summary>
        private string plusWhere()
        {
            string Where = "";
            int Ev;
            // A date range is added only when the year parses as an integer and a month other than
            // the first list entry is chosen. The range runs from day 01 of that year and month,
            // written as year.month.01, to whatever dbo.LastDayOfMonth returns for that day.
            if (int.TryParse(TextBoxEsedekesEv.Text, out Ev) && DropDownListHonap.SelectedIndex > 0)
            {
                Where = "P.EsedekesDatum between '" + Ev + "." + DropDownListHonap.SelectedValue + ".01' and dbo.LastDayOfMonth('" + Ev + "." + DropDownListHonap.SelectedValue + ".01') ";
            }
            if (DropDownListAllapotFeltetel.SelectedIndex > 0)
            {
                // With both filters set, the result is the date range AND P.Fizetve equal to the
                // selected state value.
                if (Where.Length > 0) { Where += " AND "; }
                Where += "P.Fizetve='" + DropDownListAllapotFeltetel.SelectedValue + "'";
            }
            return Where;
        }
        protected void OnBeiras(object sender, EventArgs e)
        {
            string where = SzukitoControlMaster.Szukites_Where_Create2();
            string plus = plusWhere();
            string where2;

            int darab = 0;
            if (plus.Length > 0) where += " and " + plus;
            // Substring(4) drops the first four characters. For example, when the filter control
            // returns an empty string and plusWhere does not, where is " and " plus the condition,
            // and Substring(4) leaves just a leading space before the condition.
            if (where.Length > 0)
                where2 = " Where fizetve='N' and " + where.Substring(4);
            else
                where2 = " Where fizetve='N' ";
            where2 = "PugyID in (SELECT P.PugyID FROM  PugyPenzugy as P inner Join EllFelvetel F on F.FelvetelID=P.FelvetelID  inner JOIN SzeUgyfel AS SZEU ON SZEU.UgyfelID=F.UgyfelID  " +
                " inner JOIN EllForma ON EllForma.EllFormaID=F.EllFormaID  inner join EllJogcim on EllJogcim.JogcimID=F.JogcimID" + where2 + ");SELECT @@ROWCOUNT;"; 
            // The DropDownListkozlemenymit value picks the text to write: 1 copies the linked
            // EllFelvetel row's FelvUgyiratszam, 2 the EllForma Rovidnev (a null Rovidnev becomes
            // an empty string), 3 the due date as yyyy.mm (style 102 cut to seven characters).
            // DropDownListkozlemenyszam picks which numbered Kozlemeny column receives it.
            if (DropDownListkozlemenymit.SelectedValue == "1")
            {
                where = "update PugyPenzugyBontas set Kozlemeny" + DropDownListkozlemenyszam.SelectedValue + "=(select F2.FelvUgyiratszam from EllFelvetel F2 where F2.felvetelid=(SELECT P2.felvetelid from PugyPenzugy P2 where P2.PugyID=PugyPenzugyBontas.pugyid)) where BontasJogcimID=12 and " + where2;
                darab = DBFuncs.getValueFromSql<int>(where, null, "COLUMN1", false);
                where = "update pugypenzugy set Kozlemeny" + DropDownListkozlemenyszam.SelectedValue + "=(select F2.FelvUgyiratszam from EllFelvetel F2 where F2.felvetelid=pugypenzugy.FelvetelID) where " + where2;
                // In PugyPenzugyBontas only rows with BontasJogcimID=12 are changed; darab is
                // overwritten by this second UPDATE, so the message reports the PugyPenzugy count.
                darab = DBFuncs.getValueFromSql<int>(where, null, "COLUMN1", false);

            }
            if (DropDownListkozlemenymit.SelectedValue == "2")
            {
                where = "update PugyPenzugyBontas set Kozlemeny" + DropDownListkozlemenyszam.SelectedValue + "=(SELECT isnull(FO.Rovidnev,'') from EllForma FO where FO.ellformaid=" +
                    "(select F3.EllFormaID from EllFelvetel F3 where F3.FelvetelID=(SELECT P3.felvetelid from PugyPenzugy P3 where P3.PugyID=PugyPenzugyBontas.pugyid))) where BontasJogcimID=12 and " + where2;
                darab = DBFuncs.getValueFromSql<int>(where, null, "COLUMN1", false);
                where = "update pugypenzugy set Kozlemeny" + DropDownListkozlemenyszam.SelectedValue + "=(SELECT isnull(FO.Rovidnev,'') from EllForma FO where FO.ellformaid=" +
                    "(select F3.EllFormaID from EllFelvetel F3 where F3.FelvetelID=pugypenzugy.FelvetelID)) where " + where2;
                darab = DBFuncs.getValueFromSql<int>(where, null, "COLUMN1", false);
                MessageControlkozlszam.myInitPage(false, "A Rögzített közlemények száma: " + darab, "640");
            }
            if (DropDownListkozlemenymit.SelectedValue == "3")
            {
                where = "update PugyPenzugyBontas set Kozlemeny" + DropDownListkozlemenyszam.SelectedValue + "=CONVERT(VARCHAR(7),EsedekesDatum,102) where BontasJogcimID=12 and " + where2;
                darab = DBFuncs.getValueFromSql<int>(where, null, "COLUMN1", false);
                where = "update pugypenzugy set Kozlemeny" + DropDownListkozlemenyszam.SelectedValue + "=CONVERT(VARCHAR(7),EsedekesDatum,102) where " + where2;
                darab = DBFuncs.getValueFromSql<int>(where, null, "COLUMN1", false);
            }
            // This call runs for every option; for a value other than 1, 2 or 3 no UPDATE runs and
            // it reports 0.
            MessageControlkozlszam.myInitPage(false, "A Rögzített közlemények száma: " + darab, "140");

        }
        /// <summary>
        /// Builds and runs the same filter, PugyID subquery and option 1 to 3 UPDATE pairs as
        /// OnBeiras, ending with the count message.
        /// </summary>
        protected void ButtonBeir_Click(object sender, EventArgs e)
        {
            string where = SzukitoControlMaster.Szukites_Where_Create2();
            string plus = plusWhere();
            string where2;

            int darab = 0;
            if (plus.Length > 0) where += " and " + plus;
            if (where.Length > 0)
                where2 = " Where fizetve='N' and " + where.Substring(4);
            else
                where2 = " Where fizetve='N' ";
            where2 = "PugyID in (SELECT P.PugyID FROM  PugyPenzugy as P inner Join EllFelvetel F on F.FelvetelID=P.FelvetelID inner JOIN SzeUgyfel AS SZEU ON SZEU.UgyfelID=F.UgyfelID inner JOIN " +
                " EllForma ON EllForma.EllFormaID=F.EllFormaID inner join EllJogcim on EllJogcim.JogcimID=F.JogcimID" + where2 + ");SELECT @@ROWCOUNT;";

            if (DropDownListkozlemenymit.SelectedValue == "1")
            {
                where = "update PugyPenzugyBontas set Kozlemeny" + DropDownListkozlemenyszam.SelectedValue + "=(select F2.FelvUgyiratszam from EllFelvetel F2 where F2.felvetelid=(SELECT P2.felvetelid from PugyPenzugy P2 " +
                    "where P2.PugyID=PugyPenzugyBontas.pugyid)) where BontasJogcimID=12 and " + where2;
                darab = DBFuncs.getValueFromSql<int>(where, null, "COLUMN1", false);
                where = "update pugypenzugy set Kozlemeny" + DropDownListkozlemenyszam.SelectedValue + "=(select F2.FelvUgyiratszam from EllFelvetel F2 where F2.felvetelid=pugypenzugy.FelvetelID) where " + where2;
                darab = DBFuncs.getValueFromSql<int>(where, null, "COLUMN1", false);

            }
            if (DropDownListkozlemenymit.SelectedValue == "2")
            {
                where = "update PugyPenzugyBontas set Kozlemeny" + DropDownListkozlemenyszam.SelectedValue + "=(SELECT isnull(FO.Rovidnev,'') from EllForma FO where FO.ellformaid=" +
                    "(select F3.EllFormaID from EllFelvetel F3 where F3.FelvetelID=(SELECT P3.felvetelid from PugyPenzugy P3 where P3.PugyID=PugyPenzugyBontas.pugyid))) where BontasJogcimID=12 and " + where2;
                darab = DBFuncs.getValueFromSql<int>(where, null, "COLUMN1", false);
                where = "update pugypenzugy set Kozlemeny" + DropDownListkozlemenyszam.SelectedValue + "=(SELECT isnull(FO.Rovidnev,'') from EllForma FO where FO.ellformaid=" +
                    "(select F3.EllFormaID from EllFelvetel F3 where F3.FelvetelID=pugypenzugy.FelvetelID)) where " + where2;
                darab = DBFuncs.getValueFromSql<int>(where, null, "COLUMN1", false);
                MessageControlkozlszam.myInitPage(false, "A Rögzített közlemények száma: " + darab, "640");
            }
            if (DropDownListkozlemenymit.SelectedValue == "3")
            {
                where = "update PugyPenzugyBontas set Kozlemeny" + DropDownListkozlemenyszam.SelectedValue + "=CONVERT(VARCHAR(7),EsedekesDatum,102) where BontasJogcimID=12 and " + where2;
                darab = DBFuncs.getValueFromSql<int>(where, null, "COLUMN1", false);
                where = "update pugypenzugy set Kozlemeny" + DropDownListkozlemenyszam.SelectedValue + "=CONVERT(VARCHAR(7),EsedekesDatum,102) where " + where2;
                darab = DBFuncs.getValueFromSql<int>(where, null, "COLUMN1", false);
            }
            MessageControlkozlszam.myInitPage(false, "A Rögzített közlemények száma: " + darab, "640");
        }
        /// <summary>
        /// Sets a tooltip on the status image in cell index 10 of each data row, according to the
        /// colour word found in its ImageUrl.
        /// </summary>
        protected void GridViewData_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                //Raises when a row/data gets bound
                Image oImage = e.Row.Cells[10].Controls[0] as Image;
                // The as cast yields null when the cell's first control is not an Image, and such
                // rows are left unchanged.
                if (oImage != null)
                {
                    string url = oImage.ImageUrl;

                    // The checks are case-sensitive and independent, so if a URL held more than
                    // one word, the last match in the order GRAY, GREEN, PURPLE, RED sets the
                    // tooltip; a URL with none keeps its existing tooltip.
                    if (url.Contains("GRAY")) oImage.ToolTip = "Részben Fizetve";
                    if (url.Contains("GREEN")) oImage.ToolTip = "Visszafizetve";
                    if (url.Contains("PURPLE")) oImage.ToolTip = "Nincs Fizetve";
                    if (url.Contains("RED")) oImage.ToolTip = "Fizetve";
                }
            }
        }
    }
}
