/*
 * Lets a user pick the columns of an export over a stored report query. Fields come in five groups
 * (Ugyfel, Ellatas, Szuneteles, Penzugy, ExtractDat), each shown as an available grid and a
 * selected grid. Every field is a DataTable row holding an id, a caption, its result column count
 * and a SELECT fragment. Page_Load restores a Datas object from Store or builds it in
 * setDataTables, then wires the grids; every move handler changes Datas, stores it again and
 * rebinds all ten grids. Levalogat_Click joins the selected fragments into a SELECT over the
 * rewritten report query and exports the rows as CSV, xls or xlsx.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using static kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.ControlFunctions;
using kozszolgalati.pages.Szoc;
using static kozszolgalati.Classes.ServerVariables;
using Fuggvenyek;
using kozszolgalati.Classes;
using static kozszolgalati.Classes.ExcelFunctions;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;

namespace kozszolgalati.pages.Common
{
    public partial class Tablazat : System.Web.UI.Page
    {
        /// <summary>
        /// Master page, used for the module ID, the database type, the user name and the message
        /// label. It is assigned in Page_Load on each request because every request gets a new page
        /// object. The upload methods and Levalogat_Click call into it, so they must run after that
        /// assignment.
        /// </summary>
        private WinIKSZ MyMasterPage;
       

        /// <summary>
        /// Order matters here. The master must be set before setDataTables, because the upload
        /// methods call into it. adatok must be loaded before initGridView attaches the handlers
        /// that use it, and ASP.NET raises postback events only after Load.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (MyMasterPage == null)
            {
                MyMasterPage = (WinIKSZ)this.Master;
            }
            MyMasterPage.initLeszarmazottData(false);
            
            // On the first request the field lists are built from scratch and stored, so the
            // lookup below finds them. On postbacks the stored lists, with the user's current
            // picks, are kept as they are.
            if (!IsPostBack)
            {
                setDataTables();                
            }

            // State is keyed by the page name and the current module ID, so each module keeps its
            // own field selection. Every handler stores the changed Datas back under this same
            // key.
            Datas callParams = Store.getLocalParams<Datas>(this.Page, "Tablazat", WebIKSZ.getModulIDStat().ToString());
            // When nothing is stored under this key on a postback, the lists are rebuilt with no
            // field selected.
            if (callParams == null)
            {
                setDataTables();
            }
            else
            {
                adatok = callParams;
            }
            
            // Runs on every request, not only the first. Event handlers are not kept between
            // requests, so the grid select events would not fire on a postback unless they are
            // attached again here, before events are raised.
            initGridView();
            initPanel();

            // Wired in code on each request for the same reason. A change of export type posts
            // back immediately, so the handler can hide the download link of the previous export.
            DropDownListAllTip.AutoPostBack = true;
            DropDownListAllTip.SelectedIndexChanged += new EventHandler(DropDownListAllTip_SelectedIndexChanged);
        }
        /// <summary>
        /// Builds each group's available list and an empty selected list with the same schema: Copy
        /// then Clear keeps the columns and drops the rows. It binds both lists to their grids,
        /// hides the panels of groups the report query does not mention, and stores the resulting
        /// Datas. For Szuneteles and Penzugy the checked text introduces the alias (V, P) that the
        /// group's fragments select from.
        /// </summary>
        private void setDataTables()
        {
            // The Ugyfel group has no visibility check, so its panels stay shown for every query.
            DataTable fields = uploadDataTableUgyfel(createDataTable("dsUgyfel"));
            DataTable selected = fields.Copy();
            selected.Clear();
           
            refresh(fields, GridViewFieldsUgyfel);
            refresh(selected, GridViewSelectedFieldsUgyfel);

            // The report query is read with an empty key; uploadDataTableUgyfel and
            // Levalogat_Click read it the same way. A null query leaves every group panel visible.
            string query = Store.getReportParams<string>(this.Page, "", WebIKSZ.getModulIDStat().ToString());
            if (query != null)
            {
                if (!query.ToString().Contains("EllFelvetel ") && !query.ToString().Contains("EllKerelem "))
                {
                    PanelFieldsEllatas.Visible = PanelSelectedFieldsEllatas.Visible = false;
                    PanelButtonEllatas.Visible = false;
                    PanelFieldsEllatas.Height = PanelSelectedFieldsEllatas.Height = PanelButtonEllatas.Height =  Unit.Pixel(0);                    
                }
                if (!query.ToString().Contains("EllSzunet V"))
                {
                    PanelFieldsSzuneteles.Visible = PanelSelectedFieldsSzuneteles.Visible = false;
                    PanelSzuneteles.Visible = false;
                    PanelFieldsSzuneteles.Height = PanelSelectedFieldsSzuneteles.Height = PanelSzuneteles.Height = Unit.Pixel(0);                       
                }
                if (!query.ToString().Contains("PugyPenzugy P"))
                {
                    PanelFieldsPenzugy.Visible = PanelSelectedFieldsPenzugy.Visible = false;
                    PanelPenzugy.Visible = false;
                    PanelFieldsPenzugy.Height = PanelSelectedFieldsPenzugy.Height = PanelPenzugy.Height = Unit.Pixel(0);
                }
                if (!query.ToString().Contains("EllAddons A1"))
                {
                    PanelFieldsExtractDat.Visible = PanelSelectedFieldsExtractDat.Visible = false;
                    PanelExtractDat.Visible = false;
                    PanelFieldsExtractDat.Height = PanelSelectedFieldsExtractDat.Height = PanelExtractDat.Height = Unit.Pixel(0);
                }
            }
           
            DataTable fieldsEllatas;
            // A query containing "EllKerelem " swaps the Ellatas group for the request field list
            // and relabels the panel; otherwise the Ellatas list is used. The trailing space keeps
            // names that merely start with EllKerelem from matching. Both lists share the
            // dsEllatas schema, the same grids and the same Datas slot, so the rest of the page
            // treats them alike.
            if (query.ToString().Contains("EllKerelem "))
            {
                fieldsEllatas = uploadDataTableKerelem(createDataTable("dsEllatas"));
                LabelFieldsEllatas.Text = "Kérelmek";
            }
            else
            {
                fieldsEllatas = uploadDataTableEllatas(createDataTable("dsEllatas"));
                LabelFieldsEllatas.Text = "Ellátások";
            }
            DataTable selectedEllatas = fieldsEllatas.Copy();
            selectedEllatas.Clear();

            refresh(fieldsEllatas, GridViewFieldsEllatas);
            refresh(selectedEllatas, GridViewSelectedFieldsEllatas);

            DataTable fieldsSzuneteles = uploadDataTableSzuneteles(createDataTable("dsSzuneteles"));
            DataTable selectedSzuneteles = fieldsSzuneteles.Copy();
            selectedSzuneteles.Clear();

            refresh(fieldsSzuneteles, GridViewFieldsSzuneteles);
            refresh(selectedSzuneteles, GridViewSelectedFieldsSzuneteles);

            DataTable fieldsPenzugy = uploadDataTablePenzugy(createDataTable("dsPenzugy"));
            DataTable selectedPenzugy = fieldsPenzugy.Copy();
            selectedPenzugy.Clear();

            refresh(fieldsPenzugy, GridViewFieldsPenzugy);
            refresh(selectedPenzugy, GridViewSelectedFieldsPenzugy);


            DataTable ExtractData = uploadDataTableExtractData(createDataTable("dsExtractDat"));
            DataTable selectedExtractData = ExtractData.Copy();
            selectedExtractData.Clear();

            refresh(ExtractData, GridViewFieldsExtractDat);
            refresh(selectedPenzugy, GridViewSelectedFieldsExtractDat);

            // Constructor order pairs each available table with its selected table. getField and
            // getCaption later walk the selected tables in this same group order.
            adatok = new Datas(fields, selected, fieldsEllatas, selectedEllatas, fieldsSzuneteles, selectedSzuneteles, fieldsPenzugy, selectedPenzugy, ExtractData, selectedExtractData);
            Store.storeLocalParams<Datas>(this.Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok); 
        }

        /// <summary>
        /// Schema shared by every field list. Columns are read by index everywhere, so their order
        /// must not change: 0 FieldID, 1 FieldName, 2 FieldCount, 3 Field. FieldID is unique within
        /// a list and is the value Datas.move filters on. FieldName is the grid caption and the
        /// export header. FieldCount is the number of result columns the fragment yields. Field is
        /// the SELECT fragment, written with a leading comma so fragments can be concatenated.
        /// </summary>
        public static DataTable createDataTable(string id)
        {
            DataTable colls = new DataTable(id);
            DataColumn dc = new DataColumn();
            dc.DataType = System.Type.GetType("System.Int32");
            dc.ColumnName = "FieldID";
            dc.ReadOnly = true;
            dc.Unique = true;
            colls.Columns.Add(dc);
            dc = new DataColumn();
            dc.DataType = System.Type.GetType("System.String");
            dc.ColumnName = "FieldName";
            dc.AutoIncrement = false;
            dc.Caption = "Mezőnevek";
            dc.ReadOnly = false;
            dc.Unique = false;
            colls.Columns.Add(dc);
            dc = new DataColumn();
            dc.DataType = System.Type.GetType("System.Int32");
            dc.ColumnName = "FieldCount";
            dc.AutoIncrement = false;
            dc.Caption = "FieldCount";
            dc.ReadOnly = true;
            dc.Unique = false;
            colls.Columns.Add(dc);
            dc = new DataColumn();
            dc.DataType = System.Type.GetType("System.String");
            dc.ColumnName = "Field";
            dc.AutoIncrement = false;
            dc.Caption = "Field";
            dc.ReadOnly = true;
            dc.Unique = false;
            colls.Columns.Add(dc);
            return colls;
        }
        /// <summary>
        /// Fills the Ugyfel field list. IDs come from the running counter n, so they start at 1 and
        /// follow insertion order, and the grids, sorted by FieldID, show the fields in this order.
        /// Inserting a row in the middle renumbers every row after it. Fragments refer to the alias
        /// UV, which Levalogat_Click rewrites into a derived table over SzeUgyfel.
        /// </summary>
        private DataTable uploadDataTableUgyfel(DataTable table)
        {
            DataRow temp;
            int n = 1;

            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Ellátott neve";
            temp[2] = 1;
            temp[3] = ",UV.UgyfelNev";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Születési név";
            temp[2] = 1;
            temp[3] = ",UV.SzuletesiNev";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Születési hely";
            temp[2] = 1;
            temp[3] = ",TSZC.TelepulesNev";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Születési idő";
            temp[2] = 1;
            temp[3] = ",convert(varchar(10),UV.SzulIdo,102) AS SzulIdo ";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Anyja neve";
            temp[2] = 1;
            temp[3] = ",UV.AnyjaNeve";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Cím";
            // FieldCount 8: the fragment yields eight columns, IrSzam through Ajto. getCaption
            // therefore writes "Cím" over the first of them and seven empty headers after it,
            // which keeps the headers aligned with the result columns.
            temp[2] = 8;
            // These columns of UV exist only when Levalogat_Click sees "Cím" selected and adds the
            // address joins to UV. Renaming this caption breaks that lookup.
            temp[3] = @", UV.IrSzam,UV.TelepulesNev,UV.UtcaNev,UV.KozterJelleg,UV.Hazszam, UV.LepcsoHaz, UV.Emelet, UV.Ajto AS Cim";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Tartózkodási hely";
            temp[2] = 1;
            // Correlated subquery that returns one formatted address of CimTipusID 2 for the
            // client. When several rows match, SQL Server does not define which one TOP 1 returns.
            // Under the default null concatenation, any NULL part makes the whole value NULL. The
            // "Cím" joins in Levalogat_Click use CimTipusID 1 instead.
            temp[3] = @",(SELECT TOP 1 TLC2.IrSzam+' '+TLC2.TelepulesNev+', '+ULC2.UtcaNev+' '+LC2.Hazszam AS Cim 
                            FROM SzeUgyfelCim LC2
                            LEFT OUTER JOIN CimTelepules TLC2 ON LC2.TelepulesID=TLC2.TelepulesID
                            LEFT OUTER JOIN CimUtca ULC2 ON LC2.UtcaID=ULC2.UtcaID
                            WHERE UV.UgyfelID=LC2.UgyfelID AND LC2.CimTipusID=2) AS TArtHely";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Elsődleges cím";
            temp[2] = 1;
            // Same shape as the row above, but it picks the address row flagged Elsodleges=1.
            temp[3] = @",(SELECT TOP 1 TLC2.IrSzam+' '+TLC2.TelepulesNev+', '+ULC2.UtcaNev+' '+LC2.Hazszam AS Cim 
                            FROM SzeUgyfelCim LC2
                            LEFT OUTER JOIN CimTelepules TLC2 ON LC2.TelepulesID=TLC2.TelepulesID
                            LEFT OUTER JOIN CimUtca ULC2 ON LC2.UtcaID=ULC2.UtcaID
                            WHERE UV.UgyfelID=LC2.UgyfelID AND LC2.Elsodleges=1) AS ElsodlegesCim";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Tajszám";
            temp[2] = 1;
            temp[3] = ",UV.TAJSzam";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Adószám";
            temp[2] = 1;
            temp[3] = ",UV.Adoszam";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Személyi ig. szám";
            temp[2] = 1;
            temp[3] = ",UV.SzemIgSzam";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Állampolgárság";
            temp[2] = 1;
            temp[3] = ",(SELECT Megnevezes FROM SzeAllampolgarsag where id=UV.AllampolgarsagID) Allampolgarsag";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Idegenrendészeti Jogállás";
            temp[2] = 1;
            temp[3] = ",(SELECT Megnevezes FROM SzeMoTartozkodasJogcim where id=UV.MoTartozkodasJogcimID) Tart_Jogcim";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Szakképzettségek";
            temp[2] = 1;
            temp[3] = ",(SELECT dbo.GetSzakkepzetseg(UV.ugyfelid)) Szakképzettségek";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Családi állapot";
            temp[2] = 1;
            temp[3] = ",(SELECT CS.MEGNEVEZES FROM SzeCsalAllapot CS WHERE CS.ID IN (SELECT U2.CsalAllapot FROM SzeUgyfel U2 WHERE U2.ugyfelid=UV.ugyfelid ))";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Gazdasági aktivitás";
            temp[2] = 1;
            temp[3] = ",(SELECT Megnevezes FROM SzeGazdasagiAktivitas where id=UV.GazdasagiAktivitasID) Gazdasagi_aktivitas";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Számlaszám";
            temp[2] = 1;
            // Strips hyphens and regroups the digits into blocks of eight. Up to 8 digits stay as
            // they are, 9 to 16 give two blocks, 17 to 24 give three, and anything longer comes
            // back unchanged with its original hyphens. Example: 1234567812 (10 digits) becomes
            // 12345678-12, and 12345678-12345678 becomes 1234567812345678, which comes back as
            // 12345678-12345678.
            temp[3] = @",CASE WHEN LEN(REPLACE(Szamlaszam,'-',''))<9 THEN REPLACE(Szamlaszam,'-','') WHEN LEN(REPLACE(Szamlaszam,'-',''))<17 THEN SUBSTRING(REPLACE(Szamlaszam,'-',''),1,8)+'-'+SUBSTRING(REPLACE(Szamlaszam,'-',''),9,8) WHEN LEN(REPLACE(Szamlaszam,'-',''))<25 THEN SUBSTRING(REPLACE(Szamlaszam,'-',''),1,8)+'-'+SUBSTRING(REPLACE(Szamlaszam,'-',''),9,8)+'-'+SUBSTRING(REPLACE(Szamlaszam,'-',''),17,8) ELSE Szamlaszam END";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Tartásra köteles";
            temp[2] = 1;
            // Looks up the client referenced by SzeUgyfel.Eltartasra_Kotelezett and formats name,
            // birth date, birth name and mother's name. ISNULL turns the two optional names into
            // empty text. A missing UgyfelNev or SzulIdo still makes the whole value NULL under
            // default null concatenation.
            temp[3] = ",(SELECT U.UgyfelNev+' (szül:'+convert(VARCHAR(15),U.SzulIdo,102)+' '+isnull(U.SzuletesiNev,'') +', anyja neve:'+isnull(U.AnyjaNeve,'')+')' from SzeUgyfelExtView U where ugyfelid=(select U.Eltartasra_Kotelezett from SzeUgyfel U where U.ugyfelid=UV.ugyfelid))";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Iskolai végzettség";
            temp[2] = 1;
            temp[3] = ",(SELECT Megnevezes FROM SzeVegzettseg where id=UV.VegzettsegID) Vegzettseg";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Telefon";
            temp[2] = 1;
            temp[3] = ",UV.Telefon";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Mobil";
            temp[2] = 1;
            temp[3] = ",UV.Mobil";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Megjegyzés";
            temp[2] = 1;
            temp[3] = ",(SELECT U.Megjegyzes FROM SzeUgyfel U WHERE U.ugyfelid=UV.ugyfelid)";
            table.Rows.Add(temp);

            // The Iskola row is added only when the report query joins Jogiszemely as J_SZ,
            // because its fragment selects J_SZ.Nev. It takes the next counter value, so it is the
            // last Ugyfel field.
            string query = Store.getReportParams<string>(this.Page, "", WebIKSZ.getModulIDStat().ToString());
            if (query.Contains(" JOIN Jogiszemely J_SZ ON"))
            {
                temp = table.NewRow();
                temp[0] = n++;
                temp[1] = "Iskola";
                temp[2] = 1;
                temp[3] = ",J_SZ.Nev Iskola ";
                table.Rows.Add(temp);
            }

            // Leaves the freshly added rows Unchanged, so each list starts with no pending
            // changes. Datas.move and the union methods accept changes after each edit as well.
            table.AcceptChanges();
            return table;
        }
        /// <summary>
        /// Fills the Ellatas field list, whose fragments refer to the alias F of the report query.
        /// Date columns use CONVERT style 102, which gives yyyy.mm.dd text. As in the Ugyfel list,
        /// IDs come from the counter n.
        /// </summary>
        private DataTable uploadDataTableEllatas(DataTable table)
        {
            DataRow temp;
            int n = 1;
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Megállapító határozat Száma";
            temp[2] = 1;
            temp[3] = ",F.FelvUgyiratszam";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Megállapítás kelte";
            temp[2] = 1;
            temp[3] = ",CONVERT(varchar(10),F.FelvetelDatuma,102) AS FelvetelDatuma";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Folyósítás kezdete";
            temp[2] = 1;
            temp[3] = ",CONVERT(varchar(10),F.FolyositasDatum,102) AS FolyositasDatum";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Folyósítás vége";
            temp[2] = 1;
            temp[3] = ",CONVERT(varchar(10),F.MegszunesDatuma,102) AS MegszunesDatuma";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Felülvizsgálat dátuma";
            temp[2] = 1;
            // Takes the latest EllFelulvizsgalat row via TOP 1 ordered by Datum descending. The
            // review number and review HatJogero rows use the same ordering, so all three show the
            // same review unless two reviews share a Datum.
            temp[3] = @",(SELECT TOP 1 CONVERT(varchar(10),Datum,102) AS Datum FROM EllFelulvizsgalat WHERE FelvetelID=F.FelvetelID ORDER BY Datum DESC)";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Ellátás neve";
            temp[2] = 1;
            temp[3] = @",(SELECT EllFormaTeljesNev FROM EllForma WHERE ellformaid=F.ellformaid) Ellátás";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Jogcím neve";
            temp[2] = 1;
            temp[3] = ",(SELECT JogcimTeljesNev FROM EllJogcim WHERE JogcimID=F.JogcimID) Jogcím";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Ellátás összege";
            temp[2] = 1;
            temp[3] = ",CONVERT(INT, (SELECT TOP 1 PenzOsszeg FROM EllEloiras WHERE FelvetelID=F.FelvetelID ORDER BY EloirasDatum desc)) AS AlapOsszeg";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Megszüntető határozat száma";
            temp[2] = 1;
            temp[3] = ",F.MegszUgyiratszam";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Felülvizsgálat határozat száma";
            temp[2] = 1;
            temp[3] = ",(SELECT TOP 1 Ugyiratszam FROM EllFelulvizsgalat WHERE FelvetelID=F.FelvetelID ORDER BY Datum DESC) Felv_határozat";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Ellátás kód";
            temp[2] = 1;
            temp[3] = ",F.EllFormaID";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Jogcím kód";
            temp[2] = 1;
            temp[3] = ",F.JogcimID";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Egy főre jutó jövedelem";
            temp[2] = 1;
            // ROUND before CONVERT makes the value round rather than cut off: 12345.6 becomes
            // 12346.
            temp[3] = ",CONVERT(INT, ROUND(F.FelvEgyFoJov ,0))";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Következő felülvizgálat dátuma";
            temp[2] = 1;
            temp[3] = ",CONVERT(varchar(10),F.KovFelulVizsg,102) AS KovFelulVizsg";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Levonás tipusa";
            temp[2] = 1;
            temp[3] = ", dbo.LFT_lev_egybe(F.felvetelid)";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Megjegyzés";
            temp[2] = 1;
            // The remark is cut to 2000 characters, and each CR LF pair is replaced by '  |  ', so
            // a multi-line remark stays in one export cell.
            temp[3] = ",REPLACE(convert(varchar(2000), F.megjegyzes),char(13)+char(10),'  |  ')";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Ügyintéző neve";
            temp[2] = 1;
            temp[3] = @",(SELECT TOP 1 DolgozoNev FROM Dolgozo WHERE DolgozoID=F.UgyintezoID) AS UgyintezoID";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Ellátás azonosító";
            temp[2] = 1;
            temp[3] = ",(SELECT TOP 1 EllatasAzon FROM PTELL WHERE FelvetelID=F.FelvetelID) AS EllatasAzon";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Megállapító elbírálás azonosító";
            temp[2] = 1;
            temp[3] = ",(SELECT TOP 1 MegallapitAzon FROM PTELL WHERE FelvetelID=F.FelvetelID) AS MegallapitAzon";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Megszüntető elbírálás azonosító";
            temp[2] = 1;
            temp[3] = ",(SELECT TOP 1 MegszAzon FROM PTELL WHERE FelvetelID=F.FelvetelID) AS MegszAzon";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Ellátás állapota";
            temp[2] = 1;
            // The CASE is evaluated in order. Folyositas 'E' gives Egyszeri even when later
            // conditions also hold. Next comes dbo.szunetel at the current date returning 1, then
            // Megszunt=1, then Folyositas 'R'. Any other combination yields NULL.
            temp[3] = @",(SELECT CASE WHEN J.Folyositas='E' THEN 'Egyszeri' WHEN dbo.szunetel(F.Felvetelid,getdate())=1 THEN 'Szünetel' WHEN F.Megszunt=1 THEN 'Megszünt' WHEN J.Folyositas='R' THEN 'Megállapítva' END FROM EllJogcim J WHERE JogcimID=F.JogcimID) Allapot";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "A megállapító véglegesség kelte";
            temp[2] = 1;
            temp[3] = ",CONVERT(varchar(10),F.HatJogero,102) AS HatJogero";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "A megszüntető véglegesség kelte";
            temp[2] = 1;
            temp[3] = ",CONVERT(varchar(10),F.Megsz_HatJogero,102) AS Megsz_HatJogero";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Utolsó felülvizsgálat véglegesség kelte";
            temp[2] = 1;
            temp[3] = @",(SELECT TOP 1 CONVERT(varchar(10),HatJogero,102) FROM EllFelulvizsgalat WHERE FelvetelID=F.FelvetelID ORDER BY Datum DESC) AS FelJogero";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Település kártya száma";
            temp[2] = 1;
            temp[3] = ",(SELECT Kartyaszam FROM SzeUgyfelKartya WHERE UgyfelKartyaID=F.UgyfelKartyaID) AS KartyaSzam";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Település kártya";
            temp[2] = 1;
            temp[3] = @",(SELECT TOP 1 KartyaMegnevezes FROM SzeUgyfelKartya UK LEFT OUTER JOIN TelepKartya TK ON UK.KartyaID=TK.KartyaID WHERE UK.UgyfelKartyaID=F.UgyfelKartyaID ORDER BY UK.ErvenyessegKezdete DESC) AS Kartya";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Település kártya zseb";
            temp[2] = 1;
            temp[3] = @",(SELECT ZsebMegnevezes FROM TelepKartyaZseb WHERE ZsebID=F.ZsebID ) AS Zseb";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Fogyasztó azonosító";
            temp[2] = 1;
            temp[3] = ",(SELECT TOP 1 L.FogyasztoiSzam FROM pugylevonas L WHERE F.FelvetelID = L.FelvetelID ) AS FogyasztoiSzam";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Fogyasztási hely azonosító";
            temp[2] = 1;
            temp[3] = ",(SELECT TOP 1 L.FizetoKod FROM pugylevonas L WHERE F.FelvetelID = L.FelvetelID ) AS FizetoKod";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Azonositó 3";
            temp[2] = 1;
            temp[3] = ",(SELECT TOP 1 L.Azonosito3 FROM pugylevonas L WHERE F.FelvetelID = L.FelvetelID ) AS Azonosito3";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = n++;
            temp[1] = "Azonositó 4";
            temp[2] = 1;
            temp[3] = ",(SELECT TOP 1 L.Azonosito4 FROM pugylevonas L WHERE F.FelvetelID = L.FelvetelID ) AS Azonosito4";
            table.Rows.Add(temp);

            // These three rows are added only when the master reports module ID 13. They take the
            // next counter values, so they follow Azonositó 4.
            if (MyMasterPage.getModulID() == 13)
            {
                temp = table.NewRow();
                temp[0] = n++;
                temp[1] = "Képviselő neve";
                temp[2] = 1;
                temp[3] = @",(SELECT TOP 1 UgyfelNev FROM SzeUgyfel WHERE UgyfelID=F.KepviseloID) AS KepviseloID";
                table.Rows.Add(temp);
                temp = table.NewRow();
                temp[0] = n++;
                temp[1] = "Iskola(támogatáskor)";
                temp[2] = 1;
                temp[3] = @",JSz.Nev IskolaT";
                table.Rows.Add(temp);
                temp = table.NewRow();
                temp[0] = n++;
                temp[1] = "Képviselő telefonszáma";
                temp[2] = 1;
                temp[3] = @",(SELECT TOP 1 Telefon FROM SzeUgyfel WHERE UgyfelID=F.KepviseloID) AS KepviseloID";
                table.Rows.Add(temp);
            }

            table.AcceptChanges();
            return table;
        }
        /// <summary>
        /// Fills the request field list used in the Ellatas slot for EllKerelem queries. IDs are
        /// fixed literals rather than a counter, so rows 21 to 24 keep their IDs whether or not
        /// rows 18 to 20 are added. Because the grids sort on FieldID, the resulting gap does not
        /// matter.
        /// </summary>
        private DataTable uploadDataTableKerelem(DataTable table)
        {
            DataRow temp;
            temp = table.NewRow();
            temp[0] = 1;
            temp[1] = "Iktatószám";
            temp[2] = 1;
            temp[3] = ",F.Ugyiratszam";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = 2;
            temp[1] = "Beérkezés dátuma";
            temp[2] = 1;
            temp[3] = ",CONVERT(varchar(10),F.BeadasDatuma,102) AS BeadasDatuma";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = 3;
            temp[1] = "Ellátás";
            temp[2] = 1;
            temp[3] = @",(SELECT EllFormaTeljesNev FROM EllForma WHERE ellformaid=F.ellformaid) Ellátás";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = 4;
            temp[1] = "Jogcím";
            temp[2] = 1;
            temp[3] = ",(SELECT JogcimTeljesNev FROM EllJogcim WHERE JogcimID=F.JogcimID) Jogcím";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = 5;
            temp[1] = "Egy főre eső jövedelem";
            temp[2] = 1;
            temp[3] = ",CONVERT(INT, ROUND(F.EgyfoJov ,0)) AS EgyfoJov";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = 6;
            temp[1] = "Kérelem állapota";
            temp[2] = 1;
            // Maps the one-letter Allapot to its text; a letter not listed gives NULL because the
            // CASE has no ELSE. The first WHEN is a normal string ending in CR LF, and a verbatim
            // string carrying the remaining branches follows it.
            temp[3] = ",CASE F.Allapot WHEN 'E' THEN 'Elfogadva' \r\n" +
                                @"                                WHEN 'N' THEN 'Elutasítva' 
                                WHEN 'F' THEN 'Folyamatban' 
                                WHEN 'M' THEN 'Lezárva' 
                                WHEN 'A' THEN 'Illetékességből átadva' 
                                WHEN 'S' THEN 'Felfüggesztve' END AS Allapot";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = 7;
            temp[1] = "Összeg";
            temp[2] = 1;
            temp[3] = ",CONVERT(INT, ROUND(F.Osszeg ,0)) AS Osszeg";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = 8;
            temp[1] = "Elutasítás dátuma";
            temp[2] = 1;
            // The rejection rows (IDs 8 to 12) show a value only when Allapot is 'N' and an empty
            // string otherwise, so requests in any other state have blank rejection cells.
            temp[3] = ",CASE WHEN F.Allapot='N' THEN CONVERT(varchar(10),F.AllapotDatum,102) ELSE '' END AS AllapotDatum";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = 9;
            temp[1] = "Elutasítás véglegessége";
            temp[2] = 1;
            temp[3] = ",CASE WHEN F.Allapot='N' THEN CONVERT(varchar(10),F.JogeroreEmelkedesDatuma,102) ELSE '' END AS JogeroreEmelkedesDatuma";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = 10;
            temp[1] = "Elutasító határozatszám";
            temp[2] = 1;
            temp[3] = ",CASE WHEN F.Allapot='N' THEN F.ElutIktatoSzam ELSE '' END AS ElutIktatoSzam";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = 11;
            temp[1] = "Elutasítás oka";
            temp[2] = 1;
            temp[3] = ",CASE WHEN F.Allapot='N' THEN (SELECT NEV FROM EllElutasitasOka WHERE ID=F.ElutOkaID) ELSE '' END AS ElutOkaID";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = 12;
            temp[1] = "Elutasítás indoka";
            temp[2] = 1;
            temp[3] = ",CASE WHEN F.Allapot='N' THEN F.Elutindok ELSE '' END AS AllapotDatum";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = 13;
            temp[1] = "Eljárási cselekmény";
            temp[2] = 1;
            temp[3] = ",(SELECT TOP 1 Megnevezes FROM EllKerelemEljarasiCselekmeny WHERE ID=F.EljarasiCselekmenyID) AS EljarasiCselekmenyID";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = 14;
            temp[1] = "Ügyintéző";
            temp[2] = 1;
            temp[3] = @",(SELECT TOP 1 DolgozoNev FROM Dolgozo WHERE DolgozoID=F.UgyintezoID) AS UgyintezoID";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = 15;
            temp[1] = "Megjegyzés";
            temp[2] = 1;
            temp[3] = ",REPLACE(convert(varchar(2000), F.megjegyzes),char(13)+char(10),'  |  ')";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = 16;
            temp[1] = "Kérelmező";
            temp[2] = 1;
            temp[3] = @",( SELECT TOP 1 U.UgyfelNev+' '+convert(varchar(10),U.SzulIdo,102)+' '+TSzH.TelepulesNev
            FROM SzeUgyfel U LEFT OUTER JOIN CimTelepules TSzH ON U.SzulHely=TSzH.TelepulesID
            WHERE U.UgyfelID=F.KerelmezoID) AS KerelmezoID";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = 17;
            temp[1] = "Kérelmező jogi személy";
            temp[2] = 1;
            temp[3] = @",(SELECT TOP 1 Nev FROM jogiszemely WHERE JogiSzemelyID=F.JogiSzemelyID) AS JogiSzemelyID";
            table.Rows.Add(temp);

            // Rows 18 to 20 are added only when the master's getDBTipus() returns 0.
            if (MyMasterPage.getDBTipus() == 0)
            {
                temp = table.NewRow();
                temp[0] = 18;
                temp[1] = "Előterjesztés";
                temp[2] = 1;
                temp[3] = ",convert(varchar(10),F.Eloterjesztes,102) AS Eloterjesztes";
                table.Rows.Add(temp);
                temp = table.NewRow();
                temp[0] = 19;
                temp[1] = "Testületi határozatszám";
                temp[2] = 1;
                temp[3] = ",F.TestuletiHatszam";
                table.Rows.Add(temp);
                temp = table.NewRow();
                temp[0] = 20;
                temp[1] = "Fellebezett";
                temp[2] = 1;
                temp[3] = ",CASE WHEN F.Fellebbezett=0 THEN 'Nem' ELSE 'Igen' END Fellebbezett";
                table.Rows.Add(temp);
            }


            temp = table.NewRow();
            temp[0] = 21;
            temp[1] = "Ápolt személy";
            temp[2] = 1;
            temp[3] = @",( SELECT TOP 1 U.UgyfelNev+' '+convert(varchar(10),U.SzulIdo,102)+' '+TSzH.TelepulesNev
            FROM SzeUgyfel U LEFT OUTER JOIN CimTelepules TSzH ON U.SzulHely=TSzH.TelepulesID
            WHERE U.UgyfelID=F.ApoltID) AS ApoltID";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = 22;
            temp[1] = "Ápolt személy rokoni ága";
            temp[2] = 1;
            temp[3] = @",(SELECT TOP 1 Megnevezes FROM szerokoniag WHERE ID=F.RokoniAgID) AS RokoniAgID";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = 23;
            temp[1] = "Ellátás azonosító";
            temp[2] = 1;
            temp[3] = ",(SELECT TOP 1 EllatasAzon FROM PTELL WHERE KerelemID=F.KerelemID) AS EllatasAzon";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = 24;
            temp[1] = "Elbírálás azonosító";
            temp[2] = 1;
            temp[3] = ",(SELECT TOP 1 ElutasitasAzon FROM PTELL WHERE KerelemID=F.KerelemID) AS ElutasitasAzon";
            table.Rows.Add(temp);
            table.AcceptChanges();
            return table;
        }
        /// <summary>
        /// Fills the Szuneteles field list. Its fragments refer to the alias V, which setDataTables
        /// expects as "EllSzunet V" in the report query before it shows this group. IDs 1 to 8 are
        /// literals.
        /// </summary>
        private DataTable uploadDataTableSzuneteles(DataTable table)
        {
            DataRow temp;
            temp = table.NewRow();
            temp[0] = 1;
            temp[1] = "Kezdete";
            temp[2] = 1;
            temp[3] = ",CONVERT(varchar(10),V.Kezdete,102) AS Kezdete";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = 2;
            temp[1] = "Kezdete határozat";
            temp[2] = 1;
            temp[3] = ",V.KezdeteHatSzam";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = 3;
            temp[1] = "Oka";
            temp[2] = 1;
            temp[3] = ",(SELECT SzunetOka FROM EllSzunetOka WHERE SzunetOkaID=V.SzunetOkaID)";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = 4;
            temp[1] = "Vége";
            temp[2] = 1;
            temp[3] = ",CONVERT(varchar(10),V.Vege,102)";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = 5;
            temp[1] = "Vége határozat";
            temp[2] = 1;
            temp[3] = ",V.VegeHatSzam";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = 6;
            temp[1] = "Szünetelés elbírálás azonosító";
            temp[2] = 1;
            temp[3] = ",V.ElbirAzon AS SzunElbirAzon";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = 7;
            temp[1] = "Várható vége";
            temp[2] = 1;
            temp[3] = ",CONVERT(varchar(10),V.VarhatoVege,102)";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = 8;
            temp[1] = "Kiadmányozás dátuma";
            temp[2] = 1;
            temp[3] = ",CONVERT(varchar(10),V.Hat_Kelte,102)";
            table.Rows.Add(temp);
            table.AcceptChanges();
            return table;
        }
        /// <summary>
        /// Fills the Penzugy field list over the alias P. Its panel is shown only when the report
        /// query contains "PugyPenzugy P".
        /// </summary>
        private DataTable uploadDataTablePenzugy(DataTable table)
        {
            DataRow temp;
            temp = table.NewRow();
            temp[0] = 1;
            temp[1] = "Nettó kifizetés";
            temp[2] = 1;
            // Sums the PugyPenzugyBontas rows of this PugyID with BontasJogcimID 2 or 12 and
            // rounds the result to a whole number. Levalogat_Click marks the "Nettó kifizetés"
            // header as an integer cell.
            temp[3] = ",(SELECT CONVERT(INT,ROUND(SUM(Osszeg),0)) AS Osszeg FROM PugyPenzugyBontas WHERE P.PugyID=PugyID AND BontasJogcimID IN (2,12)) AS NettoOsszeg";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = 2;
            temp[1] = "Esedékesség";
            temp[2] = 1;
            temp[3] = ",CONVERT(varchar(10),P.EsedekesDatum,102) Esedékes";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = 3;
            temp[1] = "Utalásdátum";
            temp[2] = 1;
            temp[3] = ",CONVERT(varchar(10),P.UtalasDatum,102) Utalva";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = 4;
            temp[1] = "Címzett számlaszám";
            temp[2] = 1;
            // Takes one nonzero PugyPenzugyBontas row with BontasJogcimID 2 or 12, preferring 12
            // because of the descending order. Its CimzettSzamlaSzam is then passed through
            // dbo.GetSzamlaszamTagolt.
            temp[3] = ",dbo.GetSzamlaszamTagolt((SELECT TOP 1 CimzettSzamlaSzam AS Osszeg FROM PugyPenzugyBontas WHERE P.PugyID=PugyID AND BontasJogcimID IN (2,12) AND Osszeg!=0 ORDER BY BontasJogcimID DESC)) AS CimzettSzamlaSzam";
            table.Rows.Add(temp);

            table.AcceptChanges();
            return table;
        }

        /// <summary>
        /// Fills the ExtractDat field list. Its fragments read from the aliases A to D, and its
        /// panel is shown only when the report query contains "EllAddons A1".
        /// </summary>
        private DataTable uploadDataTableExtractData(DataTable table)
        {
            DataRow temp;
            temp = table.NewRow();
            temp[0] = 1;
            temp[1] = "Érvényesség ideje";
            temp[2] = 1;
            temp[3] = ",CONVERT(varchar(10),A.Field4,102) Erv";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = 2;
            temp[1] = "Igazolvány szám";
            temp[2] = 1;
            temp[3] = ",B.Field1";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = 3;
            temp[1] = "Gyógyszerkeret érvényessége";
            temp[2] = 1;
            temp[3] = ",CONVERT(varchar(10),D.Field4,102) GyErv";
            table.Rows.Add(temp);
            temp = table.NewRow();
            temp[0] = 4;
            temp[1] = "Gyógyszerkeret";
            temp[2] = 1;
            temp[3] = ",CONVERT(INT,C.Field1)";
            table.Rows.Add(temp);
            

            table.AcceptChanges();
            return table;
        }

        /// <summary>
        /// Current picker state. Page_Load loads it from Store or setDataTables builds it; every
        /// grid and button handler changes it and stores it back. The union methods replace its
        /// tables with new objects, so grids must be bound from the Datas properties and not from
        /// table references held earlier.
        /// </summary>
        private Datas adatok;

        /// <summary>
        /// Binds a list to a grid through its DefaultView sorted by FieldID, so a row moved back to
        /// its list returns to its original position rather than the end. DataSourceID is cleared
        /// first because a GridView refuses to have both DataSource and DataSourceID set.
        /// </summary>
        public static void refresh(DataTable target, GridView view)
        {
            view.DataSourceID = "";
            DataView dv = target.DefaultView;
            dv.Sort = "FieldID ASC";
            view.DataSource = dv;
            view.DataBind(); 
        }
        /// <summary>
        /// Rebinds all ten grids from the current Datas. It is called after every change because
        /// any handler may have replaced a table object. The obj parameter is not read.
        /// </summary>
        private void refresh(object obj = null)
        {
            refresh(adatok.Ugyfel, GridViewFieldsUgyfel);
            refresh(adatok.Selected_ugyfel, GridViewSelectedFieldsUgyfel);
            refresh(adatok.Ellatas, GridViewFieldsEllatas);
            refresh(adatok.Selected_ellatas, GridViewSelectedFieldsEllatas);
            refresh(adatok.Szuneteles, GridViewFieldsSzuneteles);
            refresh(adatok.Selected_szuneteles, GridViewSelectedFieldsSzuneteles);
            refresh(adatok.Penzugy, GridViewFieldsPenzugy);
            refresh(adatok.Selected_penzugy, GridViewSelectedFieldsPenzugy);
            refresh(adatok.Extractdat, GridViewFieldsExtractDat);
            refresh(adatok.Selected_extractdat, GridViewSelectedFieldsExtractDat);
        }
        /// <summary>
        /// Applies the grid colours, adds the select column that turns a row click into a move, and
        /// attaches the SelectedIndexChanged handlers. The isCommandFieldFromGrid check keeps a
        /// grid from getting a second select column when one is already present.
        /// </summary>
        private void initGridView()
        {
            DesignFunctions.setGridColorFull(GridViewFieldsUgyfel, GridViewSelectedFieldsUgyfel, GridViewFieldsEllatas,
                                            GridViewSelectedFieldsEllatas, GridViewFieldsSzuneteles, GridViewSelectedFieldsSzuneteles,
                                            GridViewFieldsPenzugy, GridViewSelectedFieldsPenzugy, GridViewFieldsExtractDat, GridViewSelectedFieldsExtractDat);
            if (!MasterControl.isCommandFieldFromGrid(GridViewFieldsUgyfel))
            {
                insertGridView(GridViewFieldsUgyfel, true);
            }
            if (!MasterControl.isCommandFieldFromGrid(GridViewSelectedFieldsUgyfel))
            {
                insertGridView(GridViewSelectedFieldsUgyfel, false);
            }
            if (!MasterControl.isCommandFieldFromGrid(GridViewFieldsEllatas))
            {
                insertGridView(GridViewFieldsEllatas, true);
            }
            if (!MasterControl.isCommandFieldFromGrid(GridViewSelectedFieldsEllatas))
            {
                insertGridView(GridViewSelectedFieldsEllatas, false);
            }
            if (!MasterControl.isCommandFieldFromGrid(GridViewFieldsSzuneteles))
            {
                insertGridView(GridViewFieldsSzuneteles, true);
            }
            if (!MasterControl.isCommandFieldFromGrid(GridViewSelectedFieldsSzuneteles))
            {
                insertGridView(GridViewSelectedFieldsSzuneteles, false);
            }
            if (!MasterControl.isCommandFieldFromGrid(GridViewFieldsPenzugy))
            {
                insertGridView(GridViewFieldsPenzugy, true);
            }
            if (!MasterControl.isCommandFieldFromGrid(GridViewSelectedFieldsPenzugy))
            {
                insertGridView(GridViewSelectedFieldsPenzugy, false);
            }
            if (!MasterControl.isCommandFieldFromGrid(GridViewFieldsExtractDat))
            {
                insertGridView(GridViewFieldsExtractDat, true);
            }
            if (!MasterControl.isCommandFieldFromGrid(GridViewSelectedFieldsExtractDat))
            {
                insertGridView(GridViewSelectedFieldsExtractDat, false);
            }
           
            // Each grid gets its own handler because each must read SelectedValue from its own
            // grid and call the matching Datas method in the matching direction.
            GridViewFieldsUgyfel.SelectedIndexChanged += new EventHandler(GridView_SelectedIndexChanged);
            GridViewSelectedFieldsUgyfel.SelectedIndexChanged += new EventHandler(GridViewSelected_SelectedIndexChanged);
            GridViewFieldsEllatas.SelectedIndexChanged += new EventHandler(GridView_SelectedIndexChangedEllatas);
            GridViewSelectedFieldsEllatas.SelectedIndexChanged += new EventHandler(GridViewSelected_SelectedIndexChangedEllatas);
            GridViewFieldsSzuneteles.SelectedIndexChanged += new EventHandler(GridView_SelectedIndexChangedSzuneteles);
            GridViewSelectedFieldsSzuneteles.SelectedIndexChanged += new EventHandler(GridViewSelected_SelectedIndexChangedSzuneteles);
            GridViewFieldsPenzugy.SelectedIndexChanged += new EventHandler(GridView_SelectedIndexChangedPenzugy);
            GridViewSelectedFieldsPenzugy.SelectedIndexChanged += new EventHandler(GridViewSelected_SelectedIndexChangedPenzugy);
            GridViewFieldsExtractDat.SelectedIndexChanged += new EventHandler(GridView_SelectedIndexChangedExtractDat);
            GridViewSelectedFieldsExtractDat.SelectedIndexChanged += new EventHandler(GridViewSelected_SelectedIndexChangedExtractDat);
        }
        /// <summary>
        /// Creates an image select button column of width 30 px. For an available list (right=true)
        /// it uses the right arrow, is titled Hozzáadás and is appended as the last column. For a
        /// selected list it uses the left arrow, is titled Visszavonás and is inserted as the first
        /// column.
        /// </summary>
        public static void insertGridView(GridView grid, bool right)
        {
            CommandField ActionFieldButtons = new CommandField();
            ActionFieldButtons.ShowSelectButton = true;
            ActionFieldButtons.ButtonType = ButtonType.Image;
            ActionFieldButtons.SelectImageUrl = right ? kozszolgalati.pages.Szoc.WinIKSZ.IMG_MOVE_RIGHT_24 : kozszolgalati.pages.Szoc.WinIKSZ.IMG_MOVE_LEFT_24;
            ActionFieldButtons.HeaderText = right ? "Hozzáadás" : "Visszavonás";
            ActionFieldButtons.ItemStyle.HorizontalAlign = HorizontalAlign.Center;
            ActionFieldButtons.UpdateText = "";
            ActionFieldButtons.CancelText = "";
            ActionFieldButtons.Visible = true;
            ActionFieldButtons.ItemStyle.Width = Unit.Pixel(30);
            if (right)
            {
                grid.Columns.Add(ActionFieldButtons);
            }
            else
            {
                grid.Columns.Insert(0, ActionFieldButtons);
            }
        }
        /// <summary>
        /// Moves the clicked Ugyfel field to the selected list. SelectedValue is the row's data
        /// key, and its text is used as a FieldID filter in Datas.move, so the key must be FieldID.
        /// The state is stored before the grids are rebound so the next postback restores it. The
        /// other nine row handlers follow the same three steps.
        /// </summary>
        private void GridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            string selected = GridViewFieldsUgyfel.SelectedValue.ToString();
            adatok.moveUgyfel(selected);
            Store.storeLocalParams<Datas>(this.Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok); 
            this.refresh();
        }
        /// <summary>
        /// Reverse of the handler above: the clicked selected field returns to the available list,
        /// where the FieldID sort in refresh puts it back in its original place.
        /// </summary>
        private void GridViewSelected_SelectedIndexChanged(object sender, EventArgs e)
        {
            string selected = GridViewSelectedFieldsUgyfel.SelectedValue.ToString();
            adatok.move_undoUgyfel(selected);
            Store.storeLocalParams<Datas>(this.Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok); 
            this.refresh();
        }

        private void GridView_SelectedIndexChangedEllatas(object sender, EventArgs e)
        {
            string selected = GridViewFieldsEllatas.SelectedValue.ToString();
            adatok.moveEllatas(selected);
            Store.storeLocalParams<Datas>(this.Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok); 
            this.refresh();
        }
        private void GridViewSelected_SelectedIndexChangedEllatas(object sender, EventArgs e)
        {
            string selected = GridViewSelectedFieldsEllatas.SelectedValue.ToString();
            adatok.move_undoEllatas(selected);
            Store.storeLocalParams<Datas>(this.Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok); 
            this.refresh();
        }
        private void GridView_SelectedIndexChangedSzuneteles(object sender, EventArgs e)
        {
            string selected = GridViewFieldsSzuneteles.SelectedValue.ToString();
            adatok.moveSzuneteles(selected);
            Store.storeLocalParams<Datas>(this.Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok); 
            this.refresh();
        }
        private void GridViewSelected_SelectedIndexChangedSzuneteles(object sender, EventArgs e)
        {
            string selected = GridViewSelectedFieldsSzuneteles.SelectedValue.ToString();
            adatok.move_undoSzuneteles(selected);
            Store.storeLocalParams<Datas>(this.Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok); 
            this.refresh();
        }
        private void GridView_SelectedIndexChangedPenzugy(object sender, EventArgs e)
        {
            string selected = GridViewFieldsPenzugy.SelectedValue.ToString();
            adatok.movePenzugy(selected);
            Store.storeLocalParams<Datas>(this.Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok); 
            this.refresh();
        }
        private void GridViewSelected_SelectedIndexChangedPenzugy(object sender, EventArgs e)
        {
            string selected = GridViewSelectedFieldsPenzugy.SelectedValue.ToString();
            adatok.move_undoPenzugy(selected);
            Store.storeLocalParams<Datas>(this.Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok); 
            this.refresh();
        }
        private void GridView_SelectedIndexChangedExtractDat(object sender, EventArgs e)
        {
            string selected = GridViewFieldsExtractDat.SelectedValue.ToString();
            adatok.moveExtractDat(selected);
            Store.storeLocalParams<Datas>(this.Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok); 
            this.refresh();
        }
        private void GridViewSelected_SelectedIndexChangedExtractDat(object sender, EventArgs e)
        {
            string selected = GridViewSelectedFieldsExtractDat.SelectedValue.ToString();
            adatok.move_undoExtractDat(selected);
            Store.storeLocalParams<Datas>(this.Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok); 
            this.refresh();
        }

        /// <summary>
        /// Moves every Ugyfel field to the selected list: unionUgyfel(false) merges both lists into
        /// the selected one and empties the available one. Left_Click does the opposite with true,
        /// and the button handlers of the other groups mirror this pair.
        /// </summary>
        protected void Right_Click(object sender, EventArgs e)
        {
            adatok.unionUgyfel(false);
            Store.storeLocalParams<Datas>(this.Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok); 
            this.refresh();
        }
        protected void Left_Click(object sender, EventArgs e)
        {
            adatok.unionUgyfel(true);
            Store.storeLocalParams<Datas>(this.Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok); 
            this.refresh();
        }
        protected void Right_Click_Ellatas(object sender, EventArgs e)
        {
            adatok.unionEllatas(false);
            Store.storeLocalParams<Datas>(this.Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok); 
            this.refresh();
        }
        protected void Left_Click_Ellatas(object sender, EventArgs e)
        {
            adatok.unionEllatas(true);
            Store.storeLocalParams<Datas>(this.Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok); 
            this.refresh();
        }
        protected void Right_Click_Szuneteles(object sender, EventArgs e)
        {
            adatok.unionSzuneteles(false);
            Store.storeLocalParams<Datas>(this.Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok); 
            this.refresh();
        }
        protected void Left_Click_Szuneteles(object sender, EventArgs e)
        {
            adatok.unionSzuneteles(true);
            Store.storeLocalParams<Datas>(this.Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok); 
            this.refresh();
        }
        protected void Right_Click_Penzugy(object sender, EventArgs e)
        {
            adatok.unionPenzugy(false);
            Store.storeLocalParams<Datas>(this.Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok); 
            this.refresh();
        }
        protected void Left_Click_Penzugy(object sender, EventArgs e)
        {
            adatok.unionPenzugy(true);
            Store.storeLocalParams<Datas>(this.Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok); 
            this.refresh();
        }
        protected void Right_Click_ExtractDat(object sender, EventArgs e)
        {
            adatok.unionExtractDat(false);
            Store.storeLocalParams<Datas>(this.Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok); 
            this.refresh();
        }
        protected void Left_Click_ExtractDat(object sender, EventArgs e)
        {
            adatok.unionExtractDat(true);
            Store.storeLocalParams<Datas>(this.Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok); 
            this.refresh();
        }
        /// <summary>
        /// Holds the five pairs of available and selected field lists and the operations on them. A
        /// field sits in only one list of its pair: move transfers a single row, and union merges a
        /// whole pair into one side. getField and getCaption walk the selected lists in the group
        /// order Ugyfel, Ellatas, Szuneteles, Penzugy, ExtractDat, so the SQL columns and the
        /// export headers line up.
        /// </summary>
        public class Datas
        {
            private DataTable ugyfel;
            private DataTable selected_ugyfel;
            private DataTable ellatas;
            private DataTable selected_ellatas;
            private DataTable szuneteles;
            private DataTable selected_szuneteles;
            private DataTable penzugy;
            private DataTable selected_penzugy;
            private DataTable extractdat;
            private DataTable selected_extractdat;
            public Datas(DataTable ugyfel, DataTable selected_ugyfel, DataTable ellatas, DataTable selected_ellatas,
                        DataTable szuneteles, DataTable selected_szuneteles, DataTable penzugy, DataTable selected_penzugy, DataTable extractdat, DataTable selected_extractdat)
            {
                this.ugyfel = ugyfel;
                this.selected_ugyfel = selected_ugyfel;
                this.ellatas = ellatas;
                this.selected_ellatas = selected_ellatas;
                this.szuneteles = szuneteles;
                this.selected_szuneteles = selected_szuneteles;
                this.penzugy = penzugy;
                this.selected_penzugy = selected_penzugy;
                this.extractdat = extractdat;
                this.selected_extractdat = selected_extractdat;
            }
            /// <summary>
            /// Finds the row whose FieldID equals selected_id, copies its four values into a new
            /// row of target and deletes it from source; no match returns without change.
            /// AcceptChanges on both tables makes the deletion final. The id text goes into a
            /// DataTable filter expression, so an empty or non-numeric id makes Select throw.
            /// </summary>
            private void move(string selected_id, DataTable source, DataTable target)
            {
                DataRow[] selects = source.Select(String.Format("FieldID={0}", selected_id));
                if (selects.Length == 0) return;
                DataRow select = target.NewRow();
                select[0] = Convert.ToInt32(selects[0][0]);
                select[1] = selects[0][1].ToString();
                select[2] = Convert.ToInt32(selects[0][2]);
                select[3] = selects[0][3].ToString();
                // The row is appended, so a selected list keeps the order in which fields were
                // picked, and that order becomes the column order of the export.
                target.Rows.Add(select);
                selects[0].Delete();
                source.AcceptChanges();
                target.AcceptChanges();
            }
            /// <summary>
            /// Concatenates the rows of both tables, orders them by FieldID and copies them into a
            /// new table. DataRow equality is by reference, so Union drops nothing, and the new
            /// table clones the schema of the first row's table. CopyToDataTable throws
            /// InvalidOperationException when both tables are empty.
            /// </summary>
            private void union(out DataTable result, DataTable source, DataTable target)
            {
                result = (from d in source.AsEnumerable().Union(target.AsEnumerable())
                          orderby d.Field<int>("FieldID")
                          select d).CopyToDataTable();
            }

            public void moveUgyfel(string selected_id)
            {
                move(selected_id, ugyfel, selected_ugyfel);
            }
            public void move_undoUgyfel(string selected_id)
            {
                move(selected_id, selected_ugyfel, ugyfel);
            }
           
            public void moveEllatas(string selected_id)
            {
                move(selected_id, ellatas, selected_ellatas);
            }
            public void move_undoEllatas(string selected_id)
            {
                move(selected_id, selected_ellatas, ellatas);
            }

            public void moveSzuneteles(string selected_id)
            {
                move(selected_id, szuneteles, selected_szuneteles);
            }
            public void move_undoSzuneteles(string selected_id)
            {
                move(selected_id, selected_szuneteles, szuneteles);
            }
            public void movePenzugy(string selected_id)
            {
                move(selected_id, penzugy, selected_penzugy);
            }
            public void move_undoPenzugy(string selected_id)
            {
                move(selected_id, selected_penzugy, penzugy);
            }
            public void moveExtractDat(string selected_id)
            {
                move(selected_id, extractdat, selected_extractdat);
            }
            public void move_undoExtractDat(string selected_id)
            {
                move(selected_id, selected_extractdat, extractdat);
            }
            /// <summary>
            /// left=true merges into the available list and empties the selected list; false does
            /// the reverse. The merged table replaces the field, while the emptied one keeps its
            /// object and schema. Example: available IDs 1 and 3 with selected ID 2, merged to the
            /// left, give available 1, 2, 3 and an empty selected list.
            /// </summary>
            public void unionUgyfel(bool left = true)
            {
                if (left)
                {
                    union(out ugyfel, ugyfel, selected_ugyfel);
                    selected_ugyfel.Rows.Clear();
                    selected_ugyfel.AcceptChanges();
                }
                else
                {
                    union(out selected_ugyfel, ugyfel, selected_ugyfel);
                    ugyfel.Rows.Clear();
                    ugyfel.AcceptChanges();
                }
            }
            public void unionEllatas(bool left = true)
            {
                if (left)
                {
                    union(out ellatas, ellatas, selected_ellatas);
                    selected_ellatas.Rows.Clear();
                    selected_ellatas.AcceptChanges();
                }
                else
                {
                    union(out selected_ellatas, ellatas, selected_ellatas);
                    ellatas.Rows.Clear();
                    ellatas.AcceptChanges();
                }
            }
            public void unionSzuneteles(bool left = true)
            {
                if (left)
                {
                    union(out szuneteles, szuneteles, selected_szuneteles);
                    selected_szuneteles.Rows.Clear();
                    selected_szuneteles.AcceptChanges();
                }
                else
                {
                    union(out selected_szuneteles, szuneteles, selected_szuneteles);
                    szuneteles.Rows.Clear();
                    szuneteles.AcceptChanges();
                }
            }
            public void unionPenzugy(bool left = true)
            {
                if (left)
                {
                    union(out penzugy, penzugy, selected_penzugy);
                    selected_penzugy.Rows.Clear();
                    selected_penzugy.AcceptChanges();
                }
                else
                {
                    union(out selected_penzugy, penzugy, selected_penzugy);
                    penzugy.Rows.Clear();
                    penzugy.AcceptChanges();
                }
            }

            public void unionExtractDat(bool left = true)
            {
                if (left)
                {
                    union(out extractdat, extractdat, selected_extractdat);
                    selected_extractdat.Rows.Clear();
                    selected_extractdat.AcceptChanges();
                }
                else
                {
                    union(out selected_extractdat, extractdat, selected_extractdat);
                    extractdat.Rows.Clear();
                    extractdat.AcceptChanges();
                }
            }

            public DataTable Ugyfel
            {
                get { return ugyfel; }
            }
            public DataTable Selected_ugyfel
            {
                get { return selected_ugyfel; }
            }

            public DataTable Ellatas
            {
                get { return ellatas; }
            }
            public DataTable Selected_ellatas
            {
                get { return selected_ellatas; }
            }
            public DataTable Szuneteles
            {
                get { return szuneteles; }
            }
            public DataTable Selected_szuneteles
            {
                get { return selected_szuneteles; }
            }
            public DataTable Penzugy
            {
                get { return penzugy; }
            }
            public DataTable Selected_penzugy
            {
                get { return selected_penzugy; }
            }
            public DataTable Extractdat
            {
                get { return extractdat; }
            }
            public DataTable Selected_extractdat
            {
                get { return selected_extractdat; }
            }
            /// <summary>
            /// Concatenates the Field fragments in row order and drops the first character, which
            /// is the leading comma of the first fragment. Example: ",UV.UgyfelNev" and
            /// ",UV.TAJSzam" give "UV.UgyfelNev,UV.TAJSzam". An empty table gives an empty string.
            /// </summary>
            private string getField(DataTable dt)
            {
                string result = "";
                foreach (DataRow r in dt.Rows)
                    result += r[3].ToString();
                if (result.Length > 1)
                    return result.Substring(1);
                else
                    return result;
            }
            /// <summary>
            /// Produces one header per result column: the FieldName followed by FieldCount − 1
            /// empty strings, in the same row order as getField. Example: picking Ellátott neve and
            /// then Cím gives "Ellátott neve", "Cím" and seven empty strings, nine headers for the
            /// nine columns (1 + 8).
            /// </summary>
            private string[] getCaption(DataTable dt)
            {
                List<string> caps = new List<string>();
                foreach (DataRow r in dt.Rows)
                {
                    caps.Add(r[1].ToString());
                    if (Convert.ToInt32(r[2]) > 1)
                    {
                        for (int i = 1; i < Convert.ToInt32(r[2]); i++)
                        {
                            caps.Add("");
                        }
                    }
                }
                return caps.ToArray();
            }
            public string getUgyfelField()
            {
                return this.getField(selected_ugyfel);
            }
            public string getEllatasField()
            {
                return this.getField(selected_ellatas);
            }
            public string getSzunetelesField()
            {
                return this.getField(selected_szuneteles);
            }
            public string getPenzugyField()
            {
                return this.getField(selected_penzugy);
            }
            public string getExtractDatField()
            {
                return this.getField(selected_extractdat);
            }
            /// <summary>
            /// Joins the non-empty group lists with commas in the fixed group order. Empty groups
            /// are skipped, so no leading or doubled comma appears. Example: Ugyfel "UV.UgyfelNev"
            /// with only Penzugy "P.PugyID" picked elsewhere would give "UV.UgyfelNev,P.PugyID".
            /// </summary>
            public string getField()
            {
                string result = this.getUgyfelField();
                string temp = this.getEllatasField();
                if (temp.Length > 0) result += (result.Length > 0 ? "," : "") + temp;
                temp = this.getSzunetelesField();
                if (temp.Length > 0) result += (result.Length > 0 ? "," : "") + temp;
                temp = this.getPenzugyField();
                if (temp.Length > 0) result += (result.Length > 0 ? "," : "") + temp;
                temp = this.getExtractDatField();
                if (temp.Length > 0) result += (result.Length > 0 ? "," : "") + temp;

                return result;
            }
            public string[] getUgyfelCaption()
            {
                return this.getCaption(selected_ugyfel);
            }
            public string[] getEllatasCaption()
            {
                return this.getCaption(selected_ellatas);
            }
            public string[] getSzunetelesCaption()
            {
                return this.getCaption(selected_szuneteles);
            }
            public string[] getPenzugyCaption()
            {
                return this.getCaption(selected_penzugy);
            }
            public string[] getExtractDatCaption()
            {
                return this.getCaption(selected_extractdat);
            }
            /// <summary>
            /// Concatenates the group captions in the same group order as getField(), so header i
            /// names result column i. Assigning while the result is still empty and concatenating
            /// otherwise gives the same array a plain concatenation would.
            /// </summary>
            public string[] getCaption()
            {
                string[] result = this.getUgyfelCaption();
                string[] temp;
                if (result.Length == 0)
                    result = this.getEllatasCaption();
                else
                {
                    temp = this.getEllatasCaption();
                    if (temp.Length > 0)
                        result = result.Concat(temp).ToArray();
                } 
                if (result.Length == 0)
                    result = this.getSzunetelesCaption();
                else
                {
                    temp = this.getSzunetelesCaption();
                    if (temp.Length > 0)
                        result = result.Concat(temp).ToArray();
                }
                if (result.Length == 0)
                    result = this.getPenzugyCaption();
                else
                {
                    temp = this.getPenzugyCaption();
                    if (temp.Length > 0)
                        result = result.Concat(temp).ToArray();
                }
                if (result.Length == 0)
                    result = this.getExtractDatCaption();
                else
                {
                    temp = this.getExtractDatCaption();
                    if (temp.Length > 0)
                        result = result.Concat(temp).ToArray();
                }
                return result;
            }
        }
        private void initPanel()
        {
            DesignFunctions.setPanelColor(PanelFieldsUgyfel, PanelSelectedFieldsUgyfel, PanelFieldsEllatas,
                                        PanelSelectedFieldsEllatas, PanelFieldsSzuneteles, PanelSelectedFieldsSzuneteles,
                                        PanelFieldsPenzugy, PanelSelectedFieldsPenzugy, PanelFieldsExtractDat, PanelSelectedFieldsExtractDat);
        }
        /// <summary>
        /// Changing the export type hides the download link of the last export and clears the
        /// message, so a link to a file of the previous type is not left on the page.
        /// </summary>
        private void DropDownListAllTip_SelectedIndexChanged(object sender, EventArgs e)
        {
            hyl.Visible = false;
            MyMasterPage.setLBLMessage("", false);
        }
        /// <summary>
        /// Builds and runs the export query. Only the Ugyfel selected grid is checked for rows, so
        /// an export needs at least one Ugyfel field even when other groups have picks. A missing
        /// report query ends the click without a message.
        /// </summary>
        protected void Levalogat_Click(object sender, EventArgs e)
        {
            if (GridViewSelectedFieldsUgyfel.Rows.Count == 0)
            {
                MyMasterPage.setLBLMessage("Kérem legalább 1 értéket válasszon ki!", false);
                return;
            }
            string query = Store.getReportParams<string>(this.Page, "", WebIKSZ.getModulIDStat().ToString()); 
            if (query == null)
            {
                return;
            }
            // The six flags come from the selected captions, not from IDs, so each must match the
            // FieldName text in uploadDataTableUgyfel exactly. Each flag adds the joins and
            // columns its fragment needs to the rewritten UV.
            bool cim = adatok.Selected_ugyfel.AsEnumerable().Where(dr => dr[1].Equals("Cím")).Count()>0;
            bool tartHely = adatok.Selected_ugyfel.AsEnumerable().Where(dr => dr[1].Equals("Tartózkodási hely")).Count() > 0;
            bool elsCim = adatok.Selected_ugyfel.AsEnumerable().Where(dr => dr[1].Equals("Elsődleges cím")).Count() > 0;
            bool vegzettseg = adatok.Selected_ugyfel.AsEnumerable().Where(dr => dr[1].Equals("Iskolai végzettség")).Count() > 0;
            bool gazdAktif = adatok.Selected_ugyfel.AsEnumerable().Where(dr => dr[1].Equals("Gazdasági aktivitás")).Count() > 0;
            bool allampolg = adatok.Selected_ugyfel.AsEnumerable().Where(dr => dr[1].Equals("Állampolgárság")).Count() > 0;
            // Replaces the report query's "SzeUgyfelExtView UV" source with a derived table over
            // SzeUgyfel. The derived table carries the base client columns and only the joins the
            // chosen fields need. If the query does not contain that exact text, Replace changes
            // nothing and the fragments run against the original source.
            string Convertedquery = query.ToString().Replace("SzeUgyfelExtView UV",
                    "(SELECT u.ugyfelid,U.UgyfelNev,U.LeanykoriNev AS SzuletesiNev,U.TAJSzam,U.Adoszam,U.SzulIdo,U.AnyjaNeve," +
                    (vegzettseg ? "V.MEGNEVEZES as Iskolaivégzettség," : "") +
                    (cim ?
                    "TLC.IrSzam,TLC.TelepulesNev,ULC.UtcaNev,KLC.Megnevezes AS KozterJelleg,LC.Hazszam,LC.LepcsoHaz,LC.Emelet,LC.Ajto," : "") +
                    (tartHely ?
                    "TTH.IrSzam as TartHelyIrsz,TTH.TelepulesNev as TartHelyTelepules,UTH.UtcaNev as TartHelyUtca,TH.Hazszam TartHelyHsz," : "") +
                    (elsCim ?
                    "TAC.IrSzam as ElsHelyIrsz,TAC.TelepulesNev as ElsHelyTelepules,UAC.UtcaNev as ElsHelyUtca,AC.Hazszam ElsHelyHsz," : "") +
                    "U.SzemIgSzam,U.Szamlaszam,U.Telefon,U.Mobil,U.VegzettsegID, U.Neme,U.SzakkepzettsegID," +
                    "U.AllampolgarsagID,U.GazdasagiAktivitasID,U.MoTartozkodasJogcimID," +
                    (gazdAktif ? "Ga.MEGNEVEZES Gazdasagi_aktivitas," : "") +
                    (allampolg ? "UA.MEGNEVEZES Allampolgarsag," : "") +
                    "TSzH.TelepulesNev AS SzulHely " +
                    "FROM SzeUgyfel U" +
                    (vegzettseg ? " LEFT OUTER JOIN SzeVegzettseg V ON U.VegzettsegID=V.ID" : "") +
                    " LEFT OUTER JOIN CimTelepules TSzH ON U.SzulHely=TSzH.TelepulesID" +
                    (gazdAktif ? " LEFT OUTER JOIN SzeGazdasagiAktivitas GA ON U.GazdasagiAktivitasID=GA.ID" : "") +
                    (allampolg ? " LEFT OUTER JOIN SzeAllampolgarsag UA ON U.AllampolgarsagID=UA.ID" : "") +
                    (cim ?
                    " LEFT OUTER JOIN SzeUgyfelCim LC ON U.UgyfelID=LC.UgyfelID AND LC.CimTipusID=1" : "") +
                    (tartHely ?
                    " LEFT OUTER JOIN SzeUgyfelCim TH ON U.UgyfelID=TH.UgyfelID AND TH.CimTipusID=2" : "") +
                    (elsCim ?
                    " LEFT OUTER JOIN SzeUgyfelCim AC ON U.UgyfelID=AC.UgyfelID AND AC.Elsodleges=1" : "") +
                    (cim ?
                    " LEFT OUTER JOIN CimTelepules TLC ON LC.TelepulesID=TLC.TelepulesID" : "") +
                    (tartHely ?
                    " LEFT OUTER JOIN CimTelepules TTH ON TH.TelepulesID=TTH.TelepulesID" : "") +
                    (elsCim ?
                    " LEFT OUTER JOIN CimTelepules TAC ON AC.TelepulesID=TAC.TelepulesID" : "") +
                    (cim ?
                    " LEFT OUTER JOIN CimUtca ULC ON LC.UtcaID=ULC.UtcaID LEFT OUTER JOIN CimKozterJellege KLC ON ULC.JellegID=KLC.KozJellegID" : "") +
                    (tartHely ?
                    " LEFT OUTER JOIN CimUtca UTH ON TH.UtcaID=UTH.UtcaID" : "") +
                    (elsCim ?
                    " LEFT OUTER JOIN CimUtca UAC ON AC.UtcaID=UAC.UtcaID" : "") +
                    ") UV");
            // The report query must supply everything from its FROM clause on, since the fragments
            // are placed right after SELECT. Example: fields "UV.UgyfelNev,UV.TAJSzam" with "FROM
            // SzeUgyfelExtView UV WHERE ..." give "SELECT UV.UgyfelNev,UV.TAJSzam FROM (SELECT
            // u.ugyfelid,... FROM SzeUgyfel U ...) UV WHERE ...".
            string fields = String.Format("SELECT {0} {1}",adatok.getField(), Convertedquery);
            string suffix = "xls";
            // Dropdown values map to file types: "0" gives Csv, "2" xls and "3" xlsx; any other
            // value keeps the xls default.
            switch (DropDownListAllTip.SelectedValue)
            {
                case "0": suffix = "Csv"; break;
                case "2": suffix = "xls"; break;
                case "3": suffix = "xlsx"; break;
            }
            // Names are built from the user name, so each export of a user reuses the same file
            // name. newFile has no extension because Sql2Xls takes the extension separately. file,
            // the physical temp path strLocFileName and the app-relative URL strTargetFileName
            // serve the CSV path.
            string newFile = String.Format("tablazat{0}", MyMasterPage.getUser());
            string file = String.Format("tablazat{0}.{1}", MyMasterPage.getUser(), suffix);
            string strLocFileName = String.Format(@"{0}{1}\{2}", this.Page.Request.PhysicalApplicationPath, FileStoreTemp.DIR_TEMP, file);
            string strTargetFileName = String.Format(@"~/{0}/{1}", FileStoreTemp.DIR_TEMP, file);

            DataTable myDataTable = DBFuncs.getValueFromSql<DataTable>(fields, null, null, null, WinIKSZ.TextAdminStatic(this.Page), 300000);
            // Headers come from the same selected lists in the same order as the fields and are
            // padded by FieldCount, so their count matches the result columns. Every header
            // defaults to a string cell, and the listed captions are switched to integer cells.
            string[] caption = adatok.getCaption();
            CellType[] cellInfo = ExcelInfo.getCellTypeArray(caption, CellType.Str);
            for (int c = 0; c < caption.Length; c++)
                if ((new string[] { "Nettó kifizetés", "Alapösszeg" }).Contains(caption[c]))
                    cellInfo[c] = CellType.Int;

            // The export runs only when the query returned rows; a null or empty result shows the
            // no-data message instead.
            if (myDataTable != null && myDataTable.Rows.Count > 0)
            {
                // An InvalidOperationException from either export path becomes a message asking
                // for another output type; other exceptions are not caught here.
                try
                {
                    // CSV goes through exportAndSave only when the type dropdown is visible and
                    // set to "0". Every other case, including a hidden dropdown, goes through
                    // Sql2Xls with the suffix chosen above.
                    if (DropDownListAllTip.Visible && DropDownListAllTip.SelectedValue.Equals("0"))
                    {
                        ExcelFunctions.exportAndSave(this.Page, file, strTargetFileName, strLocFileName, hyl, new ExcelInfo(caption, myDataTable, cellInfo));
                    }
                    else
                    {
                        ExcelFunctions.Sql2Xls(this.Page, myDataTable, newFile, "." + suffix, caption, hyl, 2);
                    }
                }
                catch (InvalidOperationException) { MyMasterPage.setLBLMessage("A szerver nem támogatja a kimeneti állományt, válasszon másik típust!", false); }
            }
            else
            {
                MessageControlGridMasertcontrol.myInitPage(false, "Nincs a feltételnek megfelelő adat", "300");
            }
        }
        /// <summary>
        /// Closes the browser window through the shared page helper without exporting anything.
        /// </summary>
        protected void Cancel_Click(object sender, EventArgs e)
        {
            Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this.Page);
        }

    }
}
