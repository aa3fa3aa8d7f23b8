/*
 * Lists exported records in a grid filtered by send status, and shows one selected record as a
 * label/value table. The status code arrives in the query string on the first load and is kept in
 * view state, because Page_Load runs on every request and rebuilds the grid's select command from
 * it each time. The list query unions the main export table with the family export table and fills
 * the columns the family table lacks with fixed values. Selecting a grid row queries both tables
 * again for every column of that record. The print button opens a report popup that gets the same
 * status code.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using Microsoft.SqlServer.Server;
using Fuggvenyek;
using System.Data;

namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_page_onk
{
    public partial class FHTXLSTetelek : System.Web.UI.Page
    {
        /// <summary>
        /// Taken from Page.Master on every Page_Load, so it is only valid during a request after
        /// Page_Load has run, which also covers the selection handler and the print handler.
        /// </summary>
        private Szoc.WinIKSZ MyMasterPage;
        private UserControls.MasterControl MyMasterControl;
        
        /// <summary>
        /// Backed by view state so the status code survives postbacks without the query string. The
        /// getter calls ToString on the stored value, so it only works after the first,
        /// non-postback load has stored a value.
        /// </summary>
        private String sikeres
        {
            set { this.ViewState["sikeres"] = value; }
            get { return this.ViewState["sikeres"].ToString(); }
        }


        /// <summary>
        /// Runs on every request: it sets up the master control, chooses the list query and caption
        /// from the status code, then hands the grid and data source to the master page and wires
        /// the selection and print events.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = (Szoc.WinIKSZ)Page.Master;
            MyMasterControl = MyMasterPage.getMasterControl();
            // Called before the grid and data source are passed to the master page.
            MyMasterControl.setVisibleAllButton(false, false, false);

            if (!IsPostBack)
            {
                // Request.Params also searches form fields, cookies and server variables, not only
                // the query string. It is read only on the first load; postbacks reuse the view
                // state copy.
                sikeres = Request.Params["sikeres"].ToString();
            }

            // The {0} placeholder appears in both halves, so String.Format puts the same WHERE
            // clause into each, and Sikeres and HibaUzenet then refer to each table's own columns.
            // The ALLAPOT CASE tests in order: Sikeres = 1 gives KÉSZ even when a message is
            // present, otherwise an empty or null message gives FOLYAMATBAN and any other message
            // gives HIBÁS. The type CASE reads only the first character, with null read as a
            // space: 'G…' becomes EGYT, 'F…' becomes FHT, and a first character not listed gives
            // NULL. UNION removes rows that are identical in every column across both halves.
            string sqlKozos = @"
SELECT * FROM 
(
    (
      SELECT TOP 10000000
          ID
          ,case 
            when Sikeres = 1 then 'KÉSZ'
            when isnull(HibaUzenet,'')='' then 'FOLYAMATBAN'
            when isnull(HibaUzenet,'')<>'' then 'HIBÁS'
           end ALLAPOT
          ,TAJSzam
          ,Vez_Nev
          ,Uto_Nev
          ,SzulIdo
          ,FelvUgyiratszam
          ,CASE SUBSTRING( ISNULL(EllatasTipus, ' '), 1, 1)
              WHEN ' ' THEN 'FHT'
              WHEN 'F' THEN 'FHT'
              WHEN 'Ö' THEN 'FHT'
              WHEN '5' THEN 'FHT'
                                  
              WHEN 'E' THEN 'EGYT'
              WHEN 'G' THEN 'EGYT'
          END EllatasTipus

          ,HibaUzenet
      from FHTExport E
      {0}
    )

    UNION
    (
      SELECT TOP 10000000
          ID
          ,case 
            when CS.Sikeres = 1 then 'KÉSZ'
            when isnull(CS.HibaUzenet,'')='' then 'FOLYAMATBAN'
            when isnull(CS.HibaUzenet,'')<>'' then 'HIBÁS'
           end ALLAPOT
          ,CS.TAJ AS TAJSzam
          ,CS.Vez_Nev
          ,CS.Uto_Nev
          ,CS.SzulIdo
          ,NULL AS FelvUgyiratszam
          ,'Családi adat' EllatasTipus
          ,CS.HibaUzenet
      from FHTCsaladExport AS CS
      {0}
    )
) AS Q
ORDER BY Vez_Nev, Uto_Nev, SzulIdo
";


            // The three codes match the three ALLAPOT states. For any other code no branch sets
            // the select command or the caption here.
            if (sikeres.Equals("1"))
            {            
                // Only the first half's select column is written exactly as ",HibaUzenet". The
                // CASE tests write it as "isnull(HibaUzenet" and so still read the real column.
                // The column keeps its name and is hidden in the grid.
                sqlKozos = sqlKozos.Replace(",HibaUzenet", ",null HibaUzenet");
                Extensions.SetColumnVisible(GridViewData, false, "HibaUzenet");
                dsMaster.SelectCommand = String.Format(sqlKozos, "WHERE ISNULL(Sikeres, 0) = 1");
                LabelCaption.Text = "Sikeres küldések";
            }
            else if (sikeres.Equals("0"))
            {
               
                // Not succeeded and a non-empty message. In the list this matches the HIBÁS state.
                dsMaster.SelectCommand = String.Format(sqlKozos, "WHERE (isnull(Sikeres,0) = 0) and (isnull(HibaUzenet,'') != '')");
                LabelCaption.Text = "Küldés során előforduló hibák";
            }
            else if (sikeres.Equals("2"))
            {
                // Requires Sikeres to be null, not 0, so a row with Sikeres = 0 and no message
                // shows as FOLYAMATBAN in the list but is left out by this filter.
                dsMaster.SelectCommand = String.Format(sqlKozos, "WHERE (Sikeres is null) and (isnull(HibaUzenet,'') = '')");
                LabelCaption.Text = "Folyamatban lévő (még fel nem adott) tételek";
            }            

            // Runs after the select command is set, because the data source is handed over here
            // together with IsPostBack.
            MyMasterPage.InitLeszarmazottDataSzukito(GridViewData, SzukitoControlMaster, TabContainer2, PanelAdatok, "FHTExport", "ID", dsMaster, IsPostBack, null);
            MyMasterControl.disableSelectHandler();
            // Event handlers are not kept between requests, so it is attached again on every load,
            // before the postback's selection event is raised.
            GridViewData.SelectedIndexChanged += new EventHandler(GridViewData_SelectedIndexChanged);

            // Enabled only when the grid already holds rows at this point in the page cycle.
            ButtonNyomtat.setEnabled(GridViewData.Rows.Count > 0);

            //eseménykezelés
            ButtonNyomtat.setEvent(new EventHandler(OnNyomtat));
        }

        /// <summary>
        /// Builds the detail view for the selected grid row. The grid's SelectedValue supplies the
        /// ID, and the data key "EllatasTipus" decides which half of the union may match, so the
        /// grid's data keys must include that column.
        /// </summary>
        private void GridViewData_SelectedIndexChanged(object sender, EventArgs e)
        {            
            // One table row per result column: the column name bold on the left, the value on the
            // right.
            String templateTD = "<tr><td width='40%'><b>{0}</b></td>  <td width='60%' >{1}</td></tr>\n";
            String tdContent = String.Empty;
            // Both halves must list the same number of columns in the same order, because UNION
            // pairs columns by position and takes the names from the first half. Family records
            // fill the columns they lack with NULL or fixed values. The same ID can match a row in
            // each table, so the selected row's type (the grid's second key) picks the table.
            DataTable tableReport = DBFuncs.getValueFromSql<DataTable>(@"SELECT * FROM 
(
    (
      SELECT
        ID
      	,HibaUzenet [Hibaüzenet]
        ,TAJSzam [TAJ]
        ,NULL [Csak családi adatnál fontos (Ellátott TAJ)]
        ,Titulus 
        ,Vez_Nev [Családi név]
        ,Uto_Nev [Utónév]
        ,SzulVezNev [Születési családi név]
        ,SzulUtoNev [Születési utónév]
        ,SzulHely [Születési hely]
        ,SzulIdo [Születési idő]
        ,AnyjaVezNev [Anyja családi neve]
        ,AnyjaUtoNev [Anyja utóneve]
        ,Neme
        ,Adoszam [Adószám]
        ,Allampolgarsag [Állampolgárság]
        ,TartozkodasJogcim [tartózkodási jogcím]
        ,Szamlaszam [Számlaszám]
        ,LHOrszagNev [Lakcím ország]
        ,LHIrSzam [Lakcím irsz.]
        ,LHTelepulesNev [Lakcím Település]
        ,LHKozteruletNev [Lakcím közterület]
        ,LHJelleg [Lakcím közterület jellege]
        ,LHHazSz [Lakcím házszám]
        ,LHEpulet [Lakcím épület száma]
        ,LHLepcsoHaz [Lakcím lépcsőház száma]
        ,LHEmelet [Lakcím emelet száma]
        ,LHAjto [Lakcím ajtó száma]
        ,LHHelyrajziszam [Lakcím Helyrajzi szám]
        ,LHElsodleges [Lakcímen <br/>életvitelszerűen él]
        ,THOrszagNev [Tart.hely ország]
        ,THIrSzam [Tart.hely irsz.]
        ,THTelepulesNev [Tart.hely település]
        ,THKozteruletNev [Tart.hely közterület]
        ,THJelleg [Tart.hely közterület jellege]
        ,THHazSz [Tart.hely házszám]
        ,THEpulet [Tart.hely épület]
        ,THLepcsoHaz [Tart.hely lépcsőház]
        ,THEmelet [Tart.hely emelet száma]
        ,THAjto [Tart.hely ajtó]
        ,THHelyrajziszam [Tart.hely helyrajzi szám]
        ,THElsodleges [Tart.helyen életvitelszerűen él]
        ,Telefon
        ,Mobil
        ,EMail
        ,KTajSzam [Kérelmező TAJ]
        ,KTitulus [Kérelmező titulus]
        ,KVez_Nev [Kérelmező családi neve]
        ,KUto_Nev [Kérelmező utóneve]
        ,KSzulVezNev [Kérelmező születési neve]
        ,KSzulUtoNev [Kérelmező születési utóneve]
        ,KSzulHely [Kérelmező születési hely]
        ,KSzulIdo [Kérelmező születési idő]
        ,KAnyjaVezNev [Kérelmező anyja családi neve]
        ,KAnyjaUtoNev [Kérelmező anyja utóneve]
        ,KNeme [Kérelmező neme]
        ,KLHOrszagNev [Kérelmező:lakóhely ország]
        ,KLHIrSzam [Kérelmező:lakóhely irsz.]
        ,KLHTelepulesNev [Kérelmező:Település]
        ,KLHKozteruletNev [Kérelmező:Közterület neve]
        ,KLHJelleg [Kérelmező:Közterület jellege]
        ,KLHHazSz [Kérelmező:Közterület házszám]
        ,KLHEpulet [Kérelmező:épület száma]
        ,KLHLepcsoHaz [Kérelmező:lépcsőház száma]
        ,KLHEmelet [Kérelmező:emelet száma]
        ,KLHAjto [Kérelmező:ajtó száma]
        ,KLHHelyrajziszam [Kérelmező:helyrajzi szám]
        ,EllatasTipus [Ellátás típus]
        ,EllatasAzon [Ellátás azonosító]
        ,BeadasDatuma [Kérelem beadás dátuma]
        ,ElutKelte [Elutasítás kelte]
        ,ElutJogero [Elutasítás jogerős]
        ,ElutElbAzon [Elutasítás elbírálás azonosító]
        ,FolyositasDatum [Folyósítás kezdete]
        ,MegszunesDatuma [Megszüntetés/megszűnés időpontja]
        ,Kiadmanyozasdatuma [Megállapítás:kiadmányozás időpontja]
        ,HatJogero [Megállapítás jogerős]
        ,MegallapitAzon [Megállapítás azonosító]
        ,FelvUgyiratszam [Felülvizsgálat ügyiratszáma]
        ,PugyUtalasTipusNev [Utalás]
        ,KovFelulVizsg [Következő felülvizsgálat]
        ,EloirasOsszeg [Alapösszeg]
        ,JTAJSzam [Pénzfelvételre Jogosult: tAJ]
        ,JAdoszam [Pénzfelvételre Jogosult: adószám]
        ,JTitulus [Pénzfelvételre Jogosult: titulus]
        ,JVez_Nev [Pénzfelvételre Jogosult: családinév]
        ,JUto_Nev [Pénzfelvételre Jogosult: utónév]
        ,JSzulVezNev [Pénzfelvételre Jogosult: születési családi név]
        ,JSzulUtoNev [Pénzfelvételre Jogosult: születési utónév]
        ,JSzulHely [Pénzfelvételre Jogosult: születési hely]
        ,JSzulIdo [Pénzfelvételre Jogosult: születési idő]
        ,JAnyjaVezNev [Pénzfelvételre Jogosult: anyja családi neve]
        ,JAnyjaUtoNev [Pénzfelvételre Jogosult: anyja utó neve]
        ,JNeme [Pénzfelvételre Jogosult: neme]
        ,JLHOrszagNev [Pénzfelvételre Jogosult: lakóhely: ország]
        ,JLHIrSzam [Pénzfelvételre Jogosult: lakóhely: irsz.]
        ,JLHTelepulesNev [Pénzfelvételre Jogosult: lakóhely: település]
        ,JLHKozteruletNev [Pénzfelvételre Jogosult: lakóhely: közterület neve]
        ,JLHJelleg [Pénzfelvételre Jogosult: lakóhely: közterület jellege]
        ,JLHHazSz [Pénzfelvételre Jogosult: lakóhely: házszám]
        ,JLHEpulet [Pénzfelvételre Jogosult: lakóhely: épület száma]
        ,JLHLepcsoHaz [Pénzfelvételre Jogosult: lakóhely: lépcsőház száma]
        ,JLHEmelet [Pénzfelvételre Jogosult: lakóhely: emelet száma]
        ,JLHAjto [Pénzfelvételre Jogosult: lakóhely: ajtó]
        ,JLHHelyrajziszam [Pénzfelvételre Jogosult: lakóhely: helyrajzi szám]
        ,JSzamlaszam [Pénzfelvételre Jogosult: számlaszám]
        ,SzunKezdet [Szünetelés kezdete]
        ,SzunVarhVege [Szünetelés várható vége]
        ,SzunVege [Szünetelés vége]
        ,SzunElbirAzon [Szünetelés elbírálás azonosító]
        ,HaviJov [Jövedelem]
        ,SzunetIndok [Szüneteltetés indoka]
        ,MegszIndok [Megszüntetés indoka]
        ,FHTStatusz [státusz]
      FROM FHTExport 
    )
    UNION
    (
      SELECT 
      	ID
      	,HibaUzenet [Hibaüzenet]
        ,TAJ [TAJ]
        ,EllatasTAJ [Csak családi adatnál fontos (Ellátott TAJ)]
        ,Titulus 
        ,Vez_Nev [Családi név]
        ,Uto_Nev [Utónév]
        ,SzulVezNev [Születési családi név]
        ,SzulUtoNev [Születési utónév]
        ,SzulHely [Születési hely]
        ,SzulIdo [Születési idő]
        ,AnyjaVezNev [Anyja családi neve]
        ,AnyjaUtoNev [Anyja utóneve]
        ,Neme
        ,NULL [Adószám]
        ,Allampolgarsag [Állampolgárság]
        ,NULL [tartózkodási jogcím]
        ,NULL [Számlaszám]
        ,LHOrszagNev [Lakcím ország]
        ,LHIrSzam [Lakcím irsz.]
        ,LHTelepulesNev [Lakcím Település]
        ,LHKozteruletNev [Lakcím közterület]
        ,LHJelleg [Lakcím közterület jellege]
        ,LHHazSz [Lakcím házszám]
        ,LHEpulet [Lakcím épület száma]
        ,LHLepcsoHaz [Lakcím lépcsőház száma]
        ,LHEmelet [Lakcím emelet száma]
        ,LHAjto [Lakcím ajtó száma]
        ,LHHelyrajziszam [Lakcím Helyrajzi szám]
        ,'Igen' [Lakcímen <br/>életvitelszerűen él]
        ,NULL [Tart.hely ország]
        ,NULL [Tart.hely irsz.]
        ,NULL [Tart.hely település]
        ,NULL [Tart.hely közterület]
        ,NULL [Tart.hely közterület jellege]
        ,NULL [Tart.hely házszám]
        ,NULL [Tart.hely épület]
        ,NULL [Tart.hely lépcsőház]
        ,NULL [Tart.hely emelet száma]
        ,NULL [Tart.hely ajtó]
        ,NULL [Tart.hely helyrajzi szám]
        ,NULL [Tart.helyen életvitelszerűen él]
        ,NULL Telefon
        ,NULL Mobil
        ,NULL EMail
        ,NULL [Kérelmező TAJ]
        ,NULL [Kérelmező titulus]
        ,NULL [Kérelmező családi neve]
        ,NULL [Kérelmező utóneve]
        ,NULL [Kérelmező születési neve]
        ,NULL [Kérelmező születési utóneve]
        ,NULL [Kérelmező születési hely]
        ,NULL [Kérelmező születési idő]
        ,NULL [Kérelmező anyja családi neve]
        ,NULL [Kérelmező anyja utóneve]
        ,NULL [Kérelmező neme]
        ,NULL [Kérelmező:lakóhely ország]
        ,NULL [Kérelmező:lakóhely irsz.]
        ,NULL [Kérelmező:Település]
        ,NULL [Kérelmező:Közterület neve]
        ,NULL [Kérelmező:Közterület jellege]
        ,NULL [Kérelmező:Közterület házszám]
        ,NULL [Kérelmező:épület száma]
        ,NULL [Kérelmező:lépcsőház száma]
        ,NULL [Kérelmező:emelet száma]
        ,NULL [Kérelmező:ajtó száma]
        ,NULL [Kérelmező:helyrajzi szám]
        ,'Családi adat' [Ellátás típus]
        ,NULL [Ellátás azonosító]
        ,NULL [Kérelem beadás dátuma]
        ,NULL [Elutasítás kelte]
        ,NULL [Elutasítás jogerős]
        ,NULL [Elutasítás elbírálás azonosító]
        ,NULL [Folyósítás kezdete]
        ,NULL [Megszüntetés/megszűnés időpontja]
        ,NULL [Megállapítás:kiadmányozás időpontja]
        ,NULL [Megállapítás jogerős]
        ,NULL [Megállapítás azonosító]
        ,NULL [Felülvizsgálat ügyiratszáma]
        ,NULL [Utalás]
        ,NULL [Következő felülvizsgálat]
        ,NULL [Alapösszeg]
        ,NULL [Pénzfelvételre Jogosult: tAJ]
        ,NULL [Pénzfelvételre Jogosult: adószám]
        ,NULL [Pénzfelvételre Jogosult: titulus]
        ,NULL [Pénzfelvételre Jogosult: családinév]
        ,NULL [Pénzfelvételre Jogosult: utónév]
        ,NULL [Pénzfelvételre Jogosult: születési családi név]
        ,NULL [Pénzfelvételre Jogosult: születési utónév]
        ,NULL [Pénzfelvételre Jogosult: születési hely]
        ,NULL [Pénzfelvételre Jogosult: születési idő]
        ,NULL [Pénzfelvételre Jogosult: anyja családi neve]
        ,NULL [Pénzfelvételre Jogosult: anyja utó neve]
        ,NULL [Pénzfelvételre Jogosult: neme]
        ,NULL [Pénzfelvételre Jogosult: lakóhely: ország]
        ,NULL [Pénzfelvételre Jogosult: lakóhely: irsz.]
        ,NULL [Pénzfelvételre Jogosult: lakóhely: település]
        ,NULL [Pénzfelvételre Jogosult: lakóhely: közterület neve]
        ,NULL [Pénzfelvételre Jogosult: lakóhely: közterület jellege]
        ,NULL [Pénzfelvételre Jogosult: lakóhely: házszám]
        ,NULL [Pénzfelvételre Jogosult: lakóhely: épület száma]
        ,NULL [Pénzfelvételre Jogosult: lakóhely: lépcsőház száma]
        ,NULL [Pénzfelvételre Jogosult: lakóhely: emelet száma]
        ,NULL [Pénzfelvételre Jogosult: lakóhely: ajtó]
        ,NULL [Pénzfelvételre Jogosult: lakóhely: helyrajzi szám]
        ,NULL [Pénzfelvételre Jogosult: számlaszám]
        ,NULL [Szünetelés kezdete]
        ,NULL [Szünetelés várható vége]
        ,NULL [Szünetelés vége]
        ,NULL [Szünetelés elbírálás azonosító]
        ,HaviJov [Jövedelem]
        ,NULL [Szüneteltetés indoka]
        ,NULL [Megszüntetés indoka]
        ,NULL [státusz]
      FROM FHTCsaladExport
    )
) AS Q
WHERE ID = " + GridViewData.SelectedValue.ToString()
                + (GridViewData.SelectedDataKey["EllatasTipus"].ToString() == "Családi adat" ? " AND [Ellátás típus] = 'Családi adat'" : " AND ISNULL([Ellátás típus], '') <> 'Családi adat'"), null, null, null, null, 300000);


            // Only the first returned row is rendered, and the break ends the loop after it. If
            // nothing matches, tdContent stays empty and an empty table is written.
            foreach (DataRow row in tableReport.Rows)
            {
                tdContent = String.Empty;
                foreach (DataColumn column in tableReport.Columns)
                {
                    // Values are HTML-encoded but column names are not, so the "<br/>" inside the
                    // "Lakcímen életvitelszerűen él" alias renders as a line break in its label.
                    // Because the detail query uses SELECT *, the union's column order is also the
                    // display order.
                    tdContent += string.Format(templateTD, column.ColumnName + ":", HttpUtility.HtmlEncode(row[column.ColumnName].ToString()));
                }
                break;
            }            

            // Called before the detail table is written to the literal.
            MyMasterControl.changeState(1, false);
            // Replaces the literal's content on each selection, so only one record is shown at a
            // time.
            LiteralAdatok.Text = "<table border='1' cellpadding='0' width='100%' cellspacing='0'>" + "\n" + tdContent + "</table>";

        }

        /// <summary>
        /// Wired to the print button in Page_Load and passes on the status code from view state, so
        /// the report shows the same status group as the list.
        /// </summary>
        public void OnNyomtat(object sender, EventArgs e)
        {
            this.PrintTetelek(sikeres);
        }

        /// <summary>
        /// Opens the report page as a modal popup and passes the status code in the query string.
        /// The path is relative to this page's folder.
        /// </summary>
        private void PrintTetelek(String sikeres)
        {
            PageAndBrowserFunctions.popupNewPage(Page, "../../../pages/WinIKSZ_Szoc/report/FHTExcelImport.aspx?MODAL=1&sikeres=" + sikeres, 700, 370, '1', '0', '0', true);
        }
    }
}
