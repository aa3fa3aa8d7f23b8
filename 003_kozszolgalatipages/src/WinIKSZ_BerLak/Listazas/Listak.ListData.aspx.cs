/*
 * Builds the column catalogs and SQL for the rental-housing list page. Each uploadDataTable method
 * fills a caller-supplied DataTable with rows of four values: a running position, a display label,
 * the flag 1, and a SQL select-list fragment that begins with a comma so it can be appended after
 * an existing column. Which rows are added depends on SelectedListType or on the inspection-type
 * dropdown. Datas keeps an available table and a selected table for each list kind, and its move
 * method shifts one catalog row between such a pair. GetSQLBerlemenyEllenorzes assembles the
 * SELECT and FROM text for inspection lists and hands back the matching filter through an out
 * parameter.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.WinIKSZ_BerLak.Listazas
{
    public partial class Listak : System.Web.UI.Page
    {

        /// <summary>
        /// Pairs a SQL text with a separate filter text, so the two can be passed around together
        /// and combined later.
        /// </summary>
        public class ListParam
        {
            private string sql;

            public string Sql
            {
                get { return sql; }
                set { sql = value; }
            }

            private string where;

            public string Where
            {
                get { return @where; }
                set { @where = value; }
            }

            public ListParam(string sql, string where)
            {
                this.sql = sql;
                this.where = where;
            }
        }

        public partial class Datas
        {
            /// <summary>
            /// Fields come in pairs: the full catalog for one list kind and the catalog of columns
            /// the user has already picked. move shifts rows from one member of a pair to the
            /// other.
            /// </summary>
            System.Data.DataTable lakas;
            System.Data.DataTable selected_lakas;
            System.Data.DataTable palyazat;
            System.Data.DataTable selected_palyazat;
            System.Data.DataTable person;
            System.Data.DataTable selected_person;
            System.Data.DataTable berletidij;
            System.Data.DataTable selected_berletidij;
            System.Data.DataTable berlemeny;
            System.Data.DataTable selected_berlemeny;
            System.Data.DataTable berlemenyEllenorzes;
            System.Data.DataTable selected_berlemenyEllenorzes;
            System.Data.DataTable hibaBejelento;
            System.Data.DataTable selected_hibaBejelento;

            System.Data.DataTable kesedelmek;
            System.Data.DataTable selected_kesedelmek;

            /// <summary>
            /// Stores references to the caller's tables, not copies, so rows that move changes are
            /// visible to whoever built the tables.
            /// </summary>
            public Datas(
                        System.Data.DataTable lakas,
                        System.Data.DataTable selected_lakas,
                        System.Data.DataTable palyazat,
                        System.Data.DataTable selected_palyazat,
                        System.Data.DataTable person,
                        System.Data.DataTable selected_person,
                        System.Data.DataTable berletidij,
                        System.Data.DataTable selected_berletidij,
                        System.Data.DataTable berlemeny,
                        System.Data.DataTable selected_berlemeny,
                        System.Data.DataTable berlemenyEllenorzes,
                        System.Data.DataTable selected_berlemenyEllenorzes,
                        System.Data.DataTable hibaBejelento,
                        System.Data.DataTable selected_hibaBejelento,
                        System.Data.DataTable kesedelmek,
                        System.Data.DataTable selected_kesedelmek
                    )
            {
                this.lakas = lakas;
                this.selected_lakas = selected_lakas;
                this.palyazat = palyazat;
                this.selected_palyazat = selected_palyazat;
                this.person = person;
                this.selected_person = selected_person;
                this.berletidij = berletidij;
                this.selected_berletidij = selected_berletidij;
                this.berlemeny = berlemeny;
                this.selected_berlemeny = selected_berlemeny;
                this.berlemenyEllenorzes = berlemenyEllenorzes;
                this.selected_berlemenyEllenorzes = selected_berlemenyEllenorzes;
                this.hibaBejelento = hibaBejelento;
                this.selected_hibaBejelento = selected_hibaBejelento;
                this.kesedelmek = kesedelmek;
                this.selected_kesedelmek = selected_kesedelmek;
            }

            /// <summary>
            /// Finds the catalog row whose FieldID equals selected_id, copies its four values into
            /// a new row of target, and removes it from source; if nothing matches, both tables are
            /// left untouched. Only the first match is moved. selected_id is inserted directly into
            /// the DataTable filter expression, so it must be a value that parses there, such as a
            /// number. For example, moving id 3 from the available address catalog to the selected
            /// one copies (3, "Szobaszám", 1, ",Szobaszam").
            /// </summary>
            private void move(string selected_id, DataTable source, DataTable target)
            {
                DataRow[] selectable = source.Select(string.Format("FieldID={0}", selected_id));

                if (selectable.Length != 0)
                {
                    // The values are read from the source row before it is deleted, because a row
                    // in the Deleted state no longer exposes its current values. Columns 0 and 2
                    // are converted to int and columns 1 and 3 to string, so target needs at least
                    // four columns of compatible types.
                    DataRow row = target.NewRow();
                    row[0] = Convert.ToInt32(selectable[0][0]);
                    row[1] = selectable[0][1].ToString();
                    row[2] = Convert.ToInt32(selectable[0][2]);
                    row[3] = selectable[0][3].ToString();
                    target.Rows.Add(row);

                    // Remove from selectable table
                    selectable[0].Delete();

                    // changes must be accepted in both tables
                    source.AcceptChanges();
                    // AcceptChanges on source physically drops the row that was marked Deleted, so
                    // later Select calls and loops do not see it. On target it turns the Added row
                    // into an Unchanged one, so both tables stay free of pending changes.
                    target.AcceptChanges();
                }
            }


        }


        /// <summary>
        /// Label/code pairs for the list-type choices. ListaTipus2 is the same set without codes 7
        /// and 9.
        /// </summary>
        public static readonly string[,] ListaTipus = { { "Bérbe adható ingatlanok listája", "1" }, { "Pályázott ingatlanok listája", "2" }, { "Pályázók listája", "3" }, { "Bérlések lista", "4" }, { "Bérleti díj lista", "5" }, { "Egyéb listák", "6" }, { "Bérlemény ellenőrzés", "7" }, { "Hibabejelentő", "8" }, { "Késedelmek", "9" } };
        public static readonly string[,] ListaTipus2 = { { "Bérbe adható ingatlanok listája", "1" }, { "Pályázott ingatlanok listája", "2" }, { "Pályázók listája", "3" }, { "Bérlések lista", "4" }, { "Bérleti díj lista", "5" }, { "Egyéb listák", "6" }, { "Hibabejelentő", "8" } };
        /// <summary>
        /// Each array is [label, code]. Codes are strings because they are compared with dropdown
        /// values; the order of the entries is not the order of their codes, as in Neme.
        /// </summary>
        public static readonly string[,] Neme = new string[2, 2] { { "Nő", "2" }, { "Férfi", "1" } };
        public static readonly string[,] FizetesAllapota = new string[4, 2] { { "Számlázandó", "1" }, { "Számlázva", "2" }, { "Számlázva, de kifizetetlen", "3" }, { "Fizetve", "4" } };
        /// <summary>
        /// The codes 1, 2 and 3 are the values that uploadDataTableBerlemenyEllenorzes and
        /// GetSQLBerlemenyEllenorzes test on InputDropDownSimpleEllenorzesTipusa.
        /// </summary>
        public static readonly string[,] EllenorzesTipusa = new string[3, 2] { { "Esedékes ellenőrzések", "1" }, { "Kiíratlan ellenőrzések", "2" }, { "Újraellenőrzők", "3" } };
        public static readonly string[,] Kifizetve = { { "Kifizetve", "1" }, { "Nincs kifizetve", "2" } };

        /// <summary>
        /// Static, so one value is shared by every instance of this page in the application domain,
        /// not kept per request.
        /// </summary>
        private static string kikforazon = "";

        /// <summary>
        /// Adds the property (lakás) columns to table and returns the same instance. The fragments
        /// use the aliases CT and BL, so the query they are appended to must define those aliases.
        /// The position counter i goes up only after a row is added, so positions stay consecutive
        /// when rows are skipped. For a Palyazo list, Aktivitás and Állapot are left out and
        /// Szobaszám gets position 3; for other lists it gets 5.
        /// </summary>
        private DataTable uploadDataTableLakas(DataTable table)
        {
            DataRow row;

            int i = 1;

            #region Lakas

            row = table.NewRow();

            row[0] = i;
            row[1] = "Cím";
            row[2] = 1;
            // Builds one address string. Postcode and town come first, with NULLs treated as
            // empty. The lot number (Helyrajziszam) appears only when there is no street name,
            // then street, house number, building with 'ép', stairway with 'lh', and floor/door
            // when either one is present. For example, floor '2' with no door gives ' 2/'.
            row[3] = ",ISNULL(CT.IrSzam,'')+' '+ISNULL(CT.TelepulesNev,'')" +
                        @"
                                                                                    + CASE WHEN UtcaNev IS NOT NULL OR Helyrajziszam IS NULL THEN '' ELSE ' '+Helyrajziszam END
                                                                                    + CASE WHEN UtcaNev IS NULL THEN '' ELSE ' ,'+UtcaNev END
                                                                                    + CASE WHEN HazSz IS NULL THEN '' ELSE ' '+HazSz END
                                                                                    + CASE WHEN Epulet IS NULL THEN '' ELSE ' '+Epulet+'ép' END
                                                                                    + CASE WHEN LepcsoHaz IS NULL THEN '' ELSE ' '+LepcsoHaz+'lh' END
                                                                                    + CASE WHEN Emelet IS NULL AND Ajto IS NULL THEN '' ELSE ' '+ISNULL(Emelet,'')+'/'+ISNULL(Ajto,'') END
                                                                                AS Cim";
            table.Rows.Add(row);

            i++;

            row = table.NewRow();

            row[0] = i;
            row[1] = "Típus";
            row[2] = 1;
            // A CASE with no ELSE, so any Tipus other than 0 or 1 yields NULL.
            row[3] = ",CASE Tipus WHEN 0 THEN 'Társasház' WHEN 1 THEN 'Lakóház' END AS TipusName";
            table.Rows.Add(row);

            i++;

            // Activity and condition columns are offered for every list type except Palyazo.
            if (!(new ListType[] { ListType.Palyazo }).Contains(SelectedListType))
            {
                row = table.NewRow();

                row[0] = i;
                row[1] = "Aktivitás";
                row[2] = 1;
                row[3] = ",CASE Aktivitas WHEN 0 THEN 'Inaktív' WHEN 1 THEN 'Aktív' WHEN 2 THEN 'Időszakosan inaktív' END AS Aktivitas";
                table.Rows.Add(row);

                i++;
                row = table.NewRow();

                row[0] = i;
                row[1] = "Állapot";
                row[2] = 1;
                row[3] = ", (SELECT MEGNEVEZES AS KOMF FROM BerLakAllapot WHERE ID=AllapotID) AS Allapot   ";
                table.Rows.Add(row);

                i++;
            }

            row = table.NewRow();

            row[0] = i;
            row[1] = "Szobaszám";
            row[2] = 1;
            row[3] = ",Szobaszam";
            table.Rows.Add(row);

            i++;

            row = table.NewRow();

            row[0] = i;
            row[1] = "Félszobák száma";
            row[2] = 1;
            row[3] = ",FelSzobaSzam";
            table.Rows.Add(row);

            i++;

            row = table.NewRow();

            row[0] = i;
            row[1] = "Alapterület";
            row[2] = 1;
            // Goes through FLOAT before VARCHAR(10). If the column is a decimal, this drops
            // trailing zeros, so a stored 54.50 shows as 54.5.
            row[3] = ",CAST (CAST(BL.Alapterulet AS FLOAT) AS varchar(10)) AS Alapterulet";
            table.Rows.Add(row);

            i++;

            row = table.NewRow();

            row[0] = i;
            row[1] = "Alapító okirat száma";
            row[2] = 1;
            row[3] = ",AlapitoOkirat";
            table.Rows.Add(row);

            i++;

            row = table.NewRow();

            row[0] = i;
            row[1] = "Komfortfokozat";
            row[2] = 1;
            row[3] = ",(SELECT MEGNEVEZES AS KOMF FROM SzeHaztartasKomfort WHERE ID=Komfortfokozat) AS Komfortfokozat";
            table.Rows.Add(row);

            i++;

            row = table.NewRow();

            row[0] = i;
            row[1] = "Energetikai osztály";
            row[2] = 1;
            row[3] = ",(SELECT MEGNEVEZES FROM BerLakEnergetikaiOsztalyok WHERE ID=EnergetikaiOsztalyID) AS EnergetikaiOsztaly";
            table.Rows.Add(row);

            i++;

            row = table.NewRow();

            row[0] = i;
            row[1] = "Fűtési mód";
            row[2] = 1;
            row[3] = ",(SELECT MEGNEVEZES FROM BerLakFutesiMod WHERE ID=FutesiModID) AS FutesiMod";
            table.Rows.Add(row);

            i++;

            row = table.NewRow();

            row[0] = i;
            row[1] = "Melegvíz vételezési mód";
            row[2] = 1;
            row[3] = ",(SELECT MEGNEVEZES FROM BerLakMelegvizVetelezesMod WHERE ID=MelegvizVetelezesiModID) AS MelegvizVetelezesiMod";
            table.Rows.Add(row);

            i++;

            row = table.NewRow();

            row[0] = i;
            row[1] = "Ledás dátuma";
            row[2] = 1;
            // Shows the handover date of the rental record with the highest ID for this property,
            // which is taken as the latest one. Style 102 formats the date as yyyy.mm.dd, which
            // fits VARCHAR(10) exactly.
            row[3] = ",(SELECT TOP 1 CONVERT(VARCHAR(10),LeadasDatuma,102) FROM BerLakBerbeAdas where LakasID=BL.ID ORDER BY ID DESC) AS LeadasDatum";
            table.Rows.Add(row);

            i++;

            row = table.NewRow();
            row[0] = i;
            // The label is read from a page control's text at the time the catalog is built, not
            // from a literal.
            row[1] = TextBoxDBKikForAzon.Text;
            row[2] = 1;
            row[3] = ",BL.KikForAzon";
            table.Rows.Add(row);

            i++;

            // Like the activity and condition columns, utilities are skipped for the Palyazo list.
            if (!(new ListType[] { ListType.Palyazo }).Contains(SelectedListType))
            {
                row = table.NewRow();
                row[0] = i;
                row[1] = "Közművek";
                row[2] = 1;
                row[3] = ",dbo.getBerLakKozmuvek( Kozmuvek) AS NameKozmuvek";
                table.Rows.Add(row);

                i++;
            }
            #endregion

            #region Berlemeny
            //Bérleti díjon belül a Hiba és Felszereltség lista felesleges (nincsenek ki- és bekapcsolva)
            if (!(new ListType[] { ListType.BerletiDij, ListType.Berles, ListType.Palyazo }).Contains(SelectedListType))
            {
                row = table.NewRow();

                row[0] = i;
                row[1] = "Előforduló hibák";
                row[2] = 1;
                row[3] = ",dbo.getBerLakFaulty(BL.ID) AS NameFaulty";
                table.Rows.Add(row);

                i++;

                row = table.NewRow();

                row[0] = i;
                row[1] = "Lakás felszereltsége";
                row[2] = 1;
                row[3] = ",dbo.getBerLakItems( BL.ID) AS NameItems";
                table.Rows.Add(row);

                i++;
            }
            // The former tenants column is offered only on the property list itself.
            if (SelectedListType.Equals(ListType.Lakas))
            {
                row = table.NewRow();

                row[0] = i;
                row[1] = "Eddigi bérlők";
                row[2] = 1;
                row[3] = ",dbo.getBerLakBerlo( BL.ID) AS NameBerlo";
                table.Rows.Add(row);

                i++;
            }
            #endregion

            // Marks every added row Unchanged, so the catalog starts with no pending changes
            // before move begins shifting rows.
            table.AcceptChanges();
            return table;
        }

        /// <summary>
        /// Adds the client (ügyfél) columns to table and returns it. Every fragment expects the
        /// client table under the alias U. Positions run from 1 in the order the rows are added.
        /// </summary>
        private DataTable uploadDataTablePerson(DataTable table)
        {
            DataRow row;

            int i = 1;

            row = table.NewRow();
            row[0] = i;
            row[1] = "Ügyfél név";
            row[2] = 1;
            row[3] = ",U.UgyfelNev";
            table.Rows.Add(row);

            i++;

            row = table.NewRow();

            row[0] = i;
            row[1] = "Születési név";
            row[2] = 1;
            row[3] = ",U.LeanykoriNev";
            table.Rows.Add(row);

            i++;

            row = table.NewRow();

            row[0] = i;
            row[1] = "Születési idő";
            row[2] = 1;
            row[3] = ",CONVERT(varchar(10),U.SzulIdo,102) AS SzulIdo";
            table.Rows.Add(row);

            i++;

            row = table.NewRow();

            row[0] = i;
            row[1] = "Születési hely";
            row[2] = 1;
            row[3] = ",(SELECT TelepulesNev FROM CimTelepules WHERE TelepulesID=U.SzulHely) AS SzulHely";
            table.Rows.Add(row);

            i++;

            row = table.NewRow();

            row[0] = i;
            row[1] = "Anyja neve";
            row[2] = 1;
            row[3] = ",U.AnyjaNeve";
            table.Rows.Add(row);

            i++;

            row = table.NewRow();

            row[0] = i;
            row[1] = "Állampolgárság";
            row[2] = 1;
            row[3] = ",(SELECT MEGNEVEZES FROM SzeAllampolgarsag WHERE ID=U.AllampolgarsagID) AS Allampolgarsag";
            table.Rows.Add(row);

            i++;

            row = table.NewRow();

            row[0] = i;
            row[1] = "Idegenrendészeti jogállás";
            row[2] = 1;
            row[3] = ",(SELECT MEGNEVEZES FROM SzeMoTartozkodasJogcim WHERE ID=U.MoTartozkodasJogcimID) AS TartozkodasJogcimID";
            table.Rows.Add(row);

            i++;

            row = table.NewRow();

            row[0] = i;
            row[1] = "Hajlektalan";
            row[2] = 1;
            // ISNULL treats a missing flag as 0, so only an explicit 1 prints 'Hajléktalan';
            // everything else gives an empty string.
            row[3] = ",CASE WHEN ISNULL(Hajlektalan,0)=1 THEN 'Hajléktalan' ELSE '' END AS Hajlektalan";
            table.Rows.Add(row);

            i++;

            row = table.NewRow();

            row[0] = i;
            row[1] = "Személyi azonosító";
            row[2] = 1;
            row[3] = ",U.SzemelyiSzam";
            table.Rows.Add(row);

            i++;

            row = table.NewRow();

            row[0] = i;
            row[1] = "Telefon";
            row[2] = 1;
            row[3] = ",U.Telefon";
            table.Rows.Add(row);

            i++;

            row = table.NewRow();

            row[0] = i;
            row[1] = "Mobil";
            row[2] = 1;
            row[3] = ",U.Mobil";
            table.Rows.Add(row);

            i++;

            row = table.NewRow();

            row[0] = i;
            row[1] = "E-mail";
            row[2] = 1;
            row[3] = ",U.EMail";
            table.Rows.Add(row);

            i++;

            row = table.NewRow();

            row[0] = i;
            row[1] = "Előző név";
            row[2] = 1;
            // LTRIM removes the leading space when the previous surname is missing. For example,
            // NULL + ' ' + 'X' gives ' X', which becomes 'X'. With both parts missing the result
            // is an empty string, not NULL.
            row[3] = ",LTRIM(ISNULL ( U.ElozoVezNev,'') + ' ' + ISNULL ( U.ElozoUtoNev,'' )) AS ElozoNev";
            table.Rows.Add(row);

            i++;


            row = table.NewRow();
            row[0] = i;
            row[1] = TextBoxDBKikForAzon.Text;
            row[2] = 1;
            // A scalar subquery, so SzeUgyfelPlus must hold at most one row per UgyfelID; SQL
            // Server raises an error if the subquery returns more than one value.
            row[3] = ",(SELECT pl.KikForAzon FROM SzeUgyfelPlus pl WHERE UgyfelID=U.UgyfelID) AS KikForAzon";
            table.Rows.Add(row);

            i++;

            table.AcceptChanges();
            return table;
        }

        /// <summary>
        /// Adds inspection columns for the inspection type chosen in the dropdown (codes from
        /// EllenorzesTipusa). Each branch numbers its rows from 1, and every fragment expects the
        /// inspection table under the alias BE. For any other dropdown value no rows are added, and
        /// the table is still accepted and returned.
        /// </summary>
        private DataTable uploadDataTableBerlemenyEllenorzes(DataTable table)
        {
            DataRow row;

            int i = 1;

            // Type 1 shows the due date, the person responsible, the reason and the task
            // description of each pending inspection.
            if (InputDropDownSimpleEllenorzesTipusa.Value.Equals("1"))
            {
                #region esedekes
                row = table.NewRow();

                row[0] = i;
                row[1] = "Esedékes";
                row[2] = 1;
                row[3] = ",CONVERT(varchar(10),BE.EsedekesDatum,102) AS EsedekesDatum";
                table.Rows.Add(row);

                i++;

                row = table.NewRow();

                row[0] = i;
                row[1] = "Felelős";
                row[2] = 1;
                row[3] = ",(SELECT DolgozoNev FROM Dolgozo WHERE DolgozoID=BE.FelelosID) AS Felelos";
                table.Rows.Add(row);

                i++;

                row = table.NewRow();

                row[0] = i;
                row[1] = "Ellenőrzés oka";
                row[2] = 1;
                row[3] = ",(SELECT MEGNEVEZES FROM BerlakEllenorzesOka WHERE ID=BE.EllenorzesOkaID) AS Allampolgarsag";
                table.Rows.Add(row);

                i++;

                row = table.NewRow();

                row[0] = i;
                row[1] = "Bérleményellenőrzési feladatok";
                row[2] = 1;
                row[3] = ",BE.Leiras";
                table.Rows.Add(row);

                i++;
                #endregion
            }
            else if (InputDropDownSimpleEllenorzesTipusa.Value.Equals("2"))
            {
                #region Kiiratlan
                // Type 2 describes the most recent completed inspection: its date, who did it and
                // who checked it.
                row = table.NewRow();

                row[0] = i;
                row[1] = "Utolsó ellenőrzés időpontja";
                row[2] = 1;
                row[3] = ",CONVERT(varchar(10),BE.EllenorzesDatuma,102) AS EllenorzesDatuma";
                table.Rows.Add(row);

                i++;

                row = table.NewRow();

                row[0] = i;
                row[1] = "Utolsó ellenőrzést végző";
                row[2] = 1;
                row[3] = ",(SELECT DolgozoNev FROM Dolgozo WHERE DolgozoID=BE.VegezteID) AS Vegezte";
                table.Rows.Add(row);

                i++;

                row = table.NewRow();

                row[0] = i;
                row[1] = "Utolsó ellenőrzést ellenőríző";
                row[2] = 1;
                row[3] = ",(SELECT DolgozoNev FROM Dolgozo WHERE DolgozoID=BE.EllenorID) AS Ellenorizte";
                table.Rows.Add(row);

                i++;
                #endregion
            }
            else if (InputDropDownSimpleEllenorzesTipusa.Value.Equals("3"))
            {
                #region Ujraellenorzok
                // Type 3 adds the inspector's notes and the defect list produced by
                // dbo.getberlakHianyossagok for the inspection's MainID.
                row = table.NewRow();

                row[0] = i;
                row[1] = "Bérleményellenőrzés időpontja";
                row[2] = 1;
                row[3] = ",CONVERT(varchar(10),BE.EllenorzesDatuma,102) AS EllenorzesDatuma";
                table.Rows.Add(row);
                i++;

                row = table.NewRow();

                row[0] = i;
                row[1] = "Ellenőrzést végző";
                row[2] = 1;
                row[3] = ",(SELECT DolgozoNev FROM Dolgozo WHERE DolgozoID=BE.VegezteID) AS Vegezte";
                table.Rows.Add(row);

                i++;

                row = table.NewRow();

                row[0] = i;
                row[1] = "Ellenőrzést ellenőríző";
                row[2] = 1;
                row[3] = ",(SELECT DolgozoNev FROM Dolgozo WHERE DolgozoID=BE.EllenorID) AS Ellenorizte";
                table.Rows.Add(row);
                i++;

                row = table.NewRow();

                row[0] = i;
                row[1] = "Ellenőr feljegyzései";
                row[2] = 1;
                row[3] = ",BE.Megjegyzes";
                table.Rows.Add(row);
                i++;

                row = table.NewRow();

                row[0] = i;
                row[1] = "Észlelt hiányosságok";
                row[2] = 1;
                row[3] = ",dbo.getberlakHianyossagok(BE.MainID)";
                table.Rows.Add(row);
                i++;
                #endregion
            }

            table.AcceptChanges();
            return table;
        }

        /// <summary>
        /// Adds the fault-report columns to table and returns it. The fragments use the aliases BH
        /// (report), U (client) and MN (work type), which the consuming query must define.
        /// </summary>
        private DataTable uploadDataTableHibaBejelento(DataTable table)
        {

            DataRow row;

            int i = 1;

            row = table.NewRow();
            row[0] = i;
            row[1] = "Bejelentő neve";
            row[2] = 1;
            // When BejelentoABerlo is 0, the name typed into the report is used; any other value
            // takes the name of the client joined as U.
            row[3] = ",CASE WHEN BH.BejelentoABerlo=0 THEN BH.BejelentoNeve ELSE U.UgyfelNev END AS BejelentoNeve";
            table.Rows.Add(row);

            i++;

            row = table.NewRow();
            row[0] = i;
            row[1] = "Bejelentő telefon";
            row[2] = 1;
            // Uses the report's own phone number when the reporter is not the tenant. Otherwise it
            // prefers the client's mobile number if it is non-empty and falls back to the
            // landline. An empty-string mobile counts as missing because of the LEN check.
            row[3] = ",CASE WHEN BejelentoABerlo=0 THEN BH.Telefon ELSE " +
                     "CASE WHEN U.Mobil IS NOT NULL AND LEN(U.Mobil)>0 THEN U.Mobil ELSE U.Telefon END END AS Telefon";
            table.Rows.Add(row);

            i++;

            row = table.NewRow();
            row[0] = i;
            row[1] = "Bejelentés dátuma";
            row[2] = 1;
            row[3] = ",CONVERT(varchar(10),BH.BejelentesDatuma,102) AS BejelentesDatuma";
            table.Rows.Add(row);

            i++;

            row = table.NewRow();
            row[0] = i;
            row[1] = "Bejelentési szám";
            row[2] = 1;
            row[3] = ",BH.BejelentesiSzam";
            table.Rows.Add(row);

            i++;

            row = table.NewRow();
            row[0] = i;
            row[1] = "Hiba leírás";
            row[2] = 1;
            row[3] = ",BH.HibaLeirasa";
            table.Rows.Add(row);

            i++;

            row = table.NewRow();
            row[0] = i;
            row[1] = "Megjegyzés";
            row[2] = 1;
            row[3] = ",BH.Megjegyzes";
            table.Rows.Add(row);

            i++;

            row = table.NewRow();
            row[0] = i;
            row[1] = "Kiállítás dátuma";
            row[2] = 1;
            row[3] = ",CONVERT(varchar(10),BH.KiallitasDatuma,102) AS KiallitasDatuma";
            table.Rows.Add(row);

            i++;

            row = table.NewRow();
            row[0] = i;
            row[1] = "Kiállító";
            row[2] = 1;
            row[3] = ",(SELECT DolgozoNev FROM Dolgozo WHERE DolgozoID=BH.KiallitoID) AS Kiallito";
            table.Rows.Add(row);

            i++;

            row = table.NewRow();
            row[0] = i;
            row[1] = "Munka leírása";
            row[2] = 1;
            row[3] = ",BH.MunkaLeiras";
            table.Rows.Add(row);

            i++;

            row = table.NewRow();
            row[0] = i;
            row[1] = "Munkanem";
            row[2] = 1;
            row[3] = ",MN.Megnevezes";
            table.Rows.Add(row);

            i++;

            row = table.NewRow();
            row[0] = i;
            row[1] = "Határidő";
            row[2] = 1;
            row[3] = ",CONVERT(varchar(10),BH.HatarIdo,102) AS HatarIdo";
            table.Rows.Add(row);

            i++;

            row = table.NewRow();
            row[0] = i;
            row[1] = "Státusz";
            row[2] = 1;
            // Status 0 is 'Új' and 1 is 'Folyamatban'. Every other value, including NULL because
            // it matches no WHEN, is shown as 'Elintézett'.
            row[3] = ", CASE Statusz WHEN 0 THEN 'Új' WHEN 1 THEN 'Folyamatban' ELSE 'Elintézett' END AS Statusz";
            table.Rows.Add(row);

            i++;

            row = table.NewRow();
            row[0] = i;
            row[1] = "Befejezés";
            row[2] = 1;
            row[3] = ",CONVERT(varchar(10),BH.Befejezes,102) AS Befejezes";
            table.Rows.Add(row);
            table.AcceptChanges();

            i++;

            return table;
        }

        /// <summary>
        /// Returns SELECT … FROM … text for the inspection list selected in the dropdown, and
        /// passes its filter back through pluswhere without the WHERE keyword, so the caller has to
        /// attach it. The common select list is followed by type-specific columns (selectPlusz) and
        /// a type-specific join chain. Each branch joins BE2 as a later-due inspection of the same
        /// rental and keeps rows where BE2.ID IS NULL, which leaves only the latest-due inspection
        /// per rental; two inspections with the same due date both survive. For a dropdown value
        /// other than 1, 2 or 3, selectPlusz, from and the filter all stay empty.
        /// </summary>
        private string GetSQLBerlemenyEllenorzes(out string pluswhere)
        {
            string sql = "";

            // The rank numbers rows in address order, with the client name as the final
            // tie-breaker. Ugyfel becomes '-' when either the name or the birth date is NULL,
            // because string + NULL yields NULL before ISNULL is applied. Szobaszam joins whole
            // and half rooms, so 2 and 1 give '2 + 1 fél'. BerlesDatuma reads 'start - end',
            // 'start - ' when there is no end date, and '-' when there is no start date.
            string select =
                        @"SELECT row_number() over ( order by UtcaNev,HazSz,Epulet,LepcsoHaz,Emelet,Ajto,Helyrajziszam,UgyfelNev) as rank 
                              , ISNULL(U.UgyfelNev+' '+ CONVERT(VARCHAR(12),U.SzulIdo,102),'-') AS Ugyfel
                              , ISNULL(CT.IrSzam,'')+' '+ISNULL(CT.TelepulesNev,'')
                                    + CASE WHEN UtcaNev IS NOT NULL OR Helyrajziszam IS NULL THEN '' ELSE ' '+Helyrajziszam END
                                    + CASE WHEN UtcaNev IS NULL THEN '' ELSE ' ,'+UtcaNev END
                                    + CASE WHEN HazSz IS NULL THEN '' ELSE ' '+HazSz END
                                    + CASE WHEN Epulet IS NULL THEN '' ELSE ' '+Epulet+'ép' END
                                    + CASE WHEN LepcsoHaz IS NULL THEN '' ELSE ' '+LepcsoHaz+'lh' END
                                    + CASE WHEN Emelet IS NULL AND Ajto IS NULL THEN '' ELSE ' '+ISNULL(Emelet,'')+'/'+ISNULL(Ajto,'') END
                                AS Cim
                                , (SELECT MEGNEVEZES AS KOMF FROM SzeHaztartasKomfort WHERE ID=Komfortfokozat) AS Komfortfokozat
                                , CAST(Szobaszam AS VARCHAR(1))+
                                    CASE WHEN FelSzobaSzam IS NOT NULL THEN ' + '+CAST(FelSzobaSzam AS VARCHAR(1))+' fél' ELSE '' END AS Szobaszam
                                , Alapterulet
                                , ISNULL(CONVERT(VARCHAR(12),BA.BerlesDatum,102) +' - '+ ISNULL(CONVERT(VARCHAR(12),BA.BerlesVege,102),''),'-') AS BerlesDatuma
                                ";

            string selectPlusz = "";
            string from = "";

            string pluswhereC = "";

            if (InputDropDownSimpleEllenorzesTipusa.Value.Equals("1"))
            {
                // The join chain starts from the inspections, so only rentals that have at least
                // one inspection record appear.
                from = @"BerLakBerlemenyEllenorzes BE
                        LEFT OUTER JOIN BerLakBerlemenyEllenorzes BE2 ON BE.BerbeAdasID=BE2.BerbeAdasID
 	                        AND BE.EsedekesDatum<BE2.EsedekesDatum
                        LEFT OUTER JOIN BerLakBerbeAdas BA ON BA.ID=BE.BerbeAdasID
                        LEFT OUTER JOIN BerLakLakasok BL ON BA.LakasID=BL.ID
                        LEFT OUTER JOIN CimTelepules CT ON BL.TelepulesID = CT.TelepulesID 
                        LEFT OUTER JOIN CimUtca CU ON BL.UtcaID = CU.UtcaID
                        LEFT OUTER JOIN SzeUgyfel U ON BA.UgyfelID=U.UgyfelID
                        LEFT OUTER JOIN Dolgozo DO ON DO.DolgozoID=BE.FelelosID
                        LEFT OUTER JOIN BerlakEllenorzesOka EO ON EO.ID=BE.EllenorzesOkaID
                        ";

                // Keeps the latest inspection that falls due in the chosen date range, has no
                // checker yet (EllenorID IS NULL), and belongs to a rental not yet handed back.
                // Both dates are placed inside quotes, so they pass through EscapeSqlLiteral
                // first. An empty upper bound is replaced by '2099.12.31', leaving the range
                // open-ended.
                pluswhereC = String.Format("BE2.ID IS NULL AND BE.EsedekesDatum BETWEEN '{0}' AND '{1}' AND BE.EllenorID IS NULL AND BA.LeadasDatuma IS NULL",
                                                EscapeSqlLiteral(DatumValasztoControlEsedekesIdotartam.getDatumFromValue()),
                                                String.IsNullOrEmpty(DatumValasztoControlEsedekesIdotartam.getDatumToValue()) ? "2099.12.31" : EscapeSqlLiteral(DatumValasztoControlEsedekesIdotartam.getDatumToValue())
                                                );

                // Starts with a comma and a line break so it continues the common select list when
                // the parts are joined below.
                selectPlusz = ",ISNULL(CONVERT(VARCHAR(12),BE.EsedekesDatum,102),'') AS Esedekes\r\n" +
                           "                           ,EO.Megnevezes AS EllenorzesOka,DO.DolgozoNev AS Felelos,BE.Leiras";
            }
            else if (InputDropDownSimpleEllenorzesTipusa.Value.Equals("2"))
            {
                // The join chain starts from the rentals, so a rental with no inspection at all
                // still yields a row, with the BE and BE2 columns NULL.
                from = @"BerLakBerbeAdas BA
                        LEFT OUTER JOIN BerLakBerlemenyEllenorzes BE ON BA.ID=BE.BerbeAdasID
                        LEFT OUTER JOIN BerLakBerlemenyEllenorzes BE2 ON BE.BerbeAdasID=BE2.BerbeAdasID
 	                        AND BE.EsedekesDatum<BE2.EsedekesDatum
                        LEFT OUTER JOIN BerLakLakasok BL ON BA.LakasID=BL.ID
                        LEFT OUTER JOIN CimTelepules CT ON BL.TelepulesID = CT.TelepulesID 
                        LEFT OUTER JOIN CimUtca CU ON BL.UtcaID = CU.UtcaID
                        LEFT OUTER JOIN SzeUgyfel U ON BA.UgyfelID=U.UgyfelID
                        LEFT OUTER JOIN Dolgozo DO ON DO.DolgozoID=BA.UgyintezoID
                        LEFT OUTER JOIN BerLakEnergetikaiOsztalyok EO ON EO.ID=BL.EnergetikaiOsztalyID
                        LEFT OUTER JOIN BerLakFutesiMod FM ON FM.ID=BL.FutesiModID
                        LEFT OUTER JOIN BerLakMelegvizVetelezesMod MV ON MV.ID=BL.MelegvizVetelezesiModID";

                pluswhereC = "BE2.ID IS NULL AND (BE.ID IS NULL OR BE.EllenorzesDatuma IS NOT NULL) AND BA.LeadasDatuma IS NULL";        //Csak lezárt ellenőrzés vagy egy se
                // UtolsoEllenorzes is returned as the raw date column, not formatted with style
                // 102 like the other branches.
                selectPlusz = ",DO.DolgozoNev AS Ugyintezo,EO.Megnevezes AS EnergetikaiOsztaly,FM.Megnevezes AS FutesiMod,MV.Megnevezes AS MelegvizVetelezesiMod\r\n" +
                        "                        ,BE.EllenorzesDatuma AS UtolsoEllenorzes";
            }
            else if (InputDropDownSimpleEllenorzesTipusa.Value.Equals("3"))
            {
                from = @"BerLakBerlemenyEllenorzes BE
                        LEFT OUTER JOIN BerLakBerlemenyEllenorzes BE2 ON BE.BerbeAdasID=BE2.BerbeAdasID
 	                        AND BE.EsedekesDatum<BE2.EsedekesDatum
                        LEFT OUTER JOIN BerLakBerbeAdas BA ON BA.ID=BE.BerbeAdasID    
                        LEFT OUTER JOIN BerLakLakasok BL ON BA.LakasID=BL.ID
                        LEFT OUTER JOIN CimTelepules as CT ON BL.TelepulesID = CT.TelepulesID 
                        LEFT OUTER JOIN CimUtca as CU ON BL.UtcaID = CU.UtcaID
                        LEFT OUTER JOIN SzeUgyfel U ON BA.UgyfelID=U.UgyfelID
                        LEFT OUTER JOIN Dolgozo DO ON DO.DolgozoID=BE.VegezteID";

                // Keeps the latest inspection of each active rental whose decision type is 'U'.
                pluswhereC = "BE.Dontes_tipusa='U' AND BE2.ID IS NULL AND BA.LeadasDatuma IS NULL";

                selectPlusz = ",ISNULL(CONVERT(VARCHAR(12),BE.EllenorzesDatuma,102),'') AS EllenorzesDatuma\r\n" +
                           "                    ,DO.DolgozoNev AS Vegezte,BE.Megjegyzes AS Feljegyzesek,dbo.getberlakHianyossagok(BE.MainID) AS Hianyossagok";
            }

            // {1} is used twice: once between the common and the type-specific columns, and once
            // before FROM. For example, type 2 yields select, a newline, selectPlusz, a newline,
            // then " FROM BerLakBerbeAdas BA …".
            sql = string.Format("{0}{1}{2}{1} FROM {3}", select, Environment.NewLine, selectPlusz, from);

            pluswhere = pluswhereC;
            return sql;
        }

        /// <summary>
        /// Converts value with Convert.ToString, which turns null into an empty string, and doubles
        /// every single quote so the text can sit inside a quoted SQL string. For example, O'X
        /// becomes O''X.
        /// </summary>
        private static string EscapeSqlLiteral(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

    }

}
