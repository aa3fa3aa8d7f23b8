/*
 * Holds the PtrExport page's control references, plus a static helper class of SQL templates and
 * loaders that copy query results into web controls. Each SqlViews template is a composite format
 * string whose {0}, {1} and {2} slots are filled by string.Format before it runs.
 * fillSqlFieldsToControl runs such a query, takes the first returned row and writes the column
 * named by each FieldControlPeer into that peer's control, clearing every peer when nothing comes
 * back. FieldControlPeer pairs a column name with a control and routes Text reads and writes to
 * the six control types it recognises.
 */
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.UserControls.SpecialControls;

using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web.UI;

namespace kozszolgalati.pages.Common
{
    public partial class PtrExport : Page
    {
        /// <summary>
        /// Control references for the page; ASP.NET assigns them from the markup elements with
        /// matching IDs, and the class declares no members beyond them.
        /// </summary>
        protected UserControls.InputDate InputDateFelvetelDatuma;
        protected System.Web.UI.WebControls.Label LabelSelectType;
        protected System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidatorSelectType;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderSelectType;
        protected System.Web.UI.WebControls.DropDownList DropDownListSelectType;
        protected System.Web.UI.WebControls.Label LabelUgyint;
        protected BelneDex.DropDownListDB DropDownListValue;
        protected System.Web.UI.WebControls.SqlDataSource dsDolgozo;
        protected UserControls.BreakLine BreakLine2;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.Panel PanelFizetesiFeltetelek;
        protected System.Web.UI.WebControls.SqlDataSource dsUPDATEPTRUgyfel;
        protected System.Web.UI.WebControls.SqlDataSource dsUPDATEPTREllatas;
        protected UserControls.ChangeDatabase Databases;
        protected System.Web.UI.UpdateProgress UpdateProgress1;
        protected BelneDex.GraphicalCheckBox GraphicalCheckBoxCheck;
        protected System.Web.UI.WebControls.ImageButton ImageButtonSelect;
        protected System.Web.UI.WebControls.Label LabelSelect;
        protected System.Web.UI.WebControls.ImageButton ImageButtonSelect2;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.WebControls.ImageButton ImageButtonDelete;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.WebControls.Label LabelMessage;
        protected System.Web.UI.WebControls.Label LabelErrorLabel;
        protected System.Web.UI.WebControls.Panel PanelKodtarUpdate;
        protected System.Web.UI.WebControls.ImageButton ImageButtonSzotarFrissit;
        protected System.Web.UI.WebControls.Label LabelSzotarFrissit;
        protected System.Web.UI.WebControls.Label LBLSzotarFrissitResult;
        protected UserControls.BreakLine BreakLine1;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected PtrExportControl ButtonPtrExportControl;
        protected System.Web.UI.WebControls.Panel PanelImport;
        protected PtrImportControl ButtonPtrImportControl;
    }

    /// <summary>
    /// String.Format templates for client, parent, legal-person and address lookups, plus loaders
    /// that run them. Most templates select top 1, so callers read only the first row, and many
    /// string columns are wrapped in isnull so that a missing joined row yields an empty string
    /// rather than NULL.
    /// </summary>
    public static class SqlViews
    {
        /// <summary>
        /// {0} is the client's UgyfelID. Birthplace and birth date are merged by
        /// dbo.VesszovelOsszerak into SzulHelyIdo. The citizenship column merges the
        /// SzeAllampolgarsag name with the residence title after 'Magyar állampolgár' is removed
        /// from that title. All lookups are left joins, so a client lacking any of them still
        /// returns one row.
        /// </summary>
        public static readonly string SQL_UGYFEL_PLUSALAP = @"
                    select top 1 U.UgyfelID,                         
                        dbo.VesszovelOsszerak(S.TelepulesNev, dbo.LongYearMonthDay2(U.SzulIdo)) SzulHelyIdo
                        ,isnull(U.AnyjaNeve,'') AnyjaNeve
                        ,dbo.VesszovelOsszerak(A.MEGNEVEZES, replace( isnull(ltrim(rtrim(MT.MEGNEVEZES)),'') , 'Magyar állampolgár','')  ) Allampolgarsag
                    from 
                    SzeUgyfel U
                        left outer join CimTelepules S on (S.TelepulesID = U.SzulHely)
                        left outer join SzeAllampolgarsag A on (A.ID = U.AllampolgarsagID)
                        left outer join SzeMoTartozkodasJogcim MT on (MT.ID = U.MoTartozkodasJogcimID)
                    where ugyfelid={0} -- SQL_UGYFEL_PLUSDATA
            ";

        /// <summary>
        /// Same key and citizenship logic as SQL_UGYFEL_PLUSALAP, adding the previous name and
        /// SzulIdo in style 102 (yyyy.mm.dd). Because '+' with a NULL part yields NULL, a missing
        /// previous first or last name makes the whole ElozoNev an empty string rather than half a
        /// name.
        /// </summary>
        public static readonly string SQL_UGYFEL_ADATOK_1 = @"
                    select top 1 U.UgyfelID, 
                    isnull(U.ElozoVezNev+' '+U.ElozoUtoNev,'') ElozoNev,
                    isnull(convert(varchar(10),U.SzulIdo,102),'') SzulIdo,
                    isnull(S.TelepulesNev,'') SzulHely,
                    dbo.VesszovelOsszerak(S.TelepulesNev, dbo.LongYearMonthDay2(U.SzulIdo)) SzulHelyIdo,
                    dbo.VesszovelOsszerak(A.MEGNEVEZES, replace( isnull(ltrim(rtrim(MT.MEGNEVEZES)),'') , 'Magyar állampolgár','')  ) Allampolgarsag
                    from 
                    SzeUgyfel U
                    left outer join CimTelepules S on (S.TelepulesID = U.SzulHely)
                    left outer join SzeAllampolgarsag A on (A.ID = U.AllampolgarsagID)
                    left outer join SzeMoTartozkodasJogcim MT on (MT.ID = U.MoTartozkodasJogcimID)
                where ugyfelid={0} -- SQL_UGYFEL_ADATOK_1
            ";

        /// <summary>
        /// Broadest single-client record. Neme maps '1' to 'férfi' and '2' to 'nő'; any other
        /// value, including NULL, also maps to 'férfi'. The two address blocks join SzeUgyfelCim
        /// with CimTipusID 1 (AllandoCim) and 2 (THely), and a NULL postcode, town, street or house
        /// number turns that whole address into ''. Tel adds two spaces after Telefon only when
        /// Telefon exists: '1234' and '5678' give '1234  5678', while NULL and '5678' give '5678'.
        /// </summary>
        public static readonly string SQL_UGYFEL_ADATOK_2 = @" 
            select top 1 U.UgyfelID, 
                isnull(U.Vez_Nev+' '+U.Uto_Nev,'') Neve, 
                isnull(U.LeanyKoriVezNev+' '+U.LeanykoriUtoNev, '') SzulNev,
                (case Neme when '1' then 'férfi' when '2' then 'nő' else 'férfi' end) Neme, 
                isnull(U.ElozoVezNev+' '+U.ElozoUtoNev,'') ElozoNev,
                isnull( convert(varchar(10),U.SzulIdo,102),'' ) SzulIdo,
                isnull(S.TelepulesNev,'') SzulHely,
                dbo.VesszovelOsszerak(S.TelepulesNev, dbo.LongYearMonthDay2(U.SzulIdo)) SzulHelyIdo,
                dbo.VesszovelOsszerak(A.MEGNEVEZES, replace( isnull(ltrim(rtrim(MT.MEGNEVEZES)),'') , 'Magyar állampolgár','')  ) Allampolgarsag,
                isnull(A.MEGNEVEZES,'') Allamp2,
                replace(isnull( ltrim(rtrim(MT.MEGNEVEZES)),''),'Magyar állampolgár','') TartJogcim,
                isnull(U.AnyjaNeve,'') AnyjaNeve,
                isnull( CT1.IrSzam+' '+CT1.TelepulesNev+' '+CU1.UtcaNev+' '+UC1.Hazszam , '') AllandoCim,
                isnull( CT2.IrSzam+' '+CT2.TelepulesNev+' '+CU2.UtcaNev+' '+UC2.Hazszam , '') THely,
                (isnull(U.Telefon + '  ','') + isnull(U.Mobil,'')) Tel,
                isnull( dbo.LongYearMonthDay2(U.NagykoruvaValas), '') NagyK,
                dbo.VesszovelOsszerak( dbo.VesszovelOsszerak(U.Telefon,U.Mobil), U.EMail) Elerhetoseg,
                NeveloszuloiHalozat
            from 
                SzeUgyfel U
                left outer join CimTelepules S on (S.TelepulesID = U.SzulHely)
                left outer join SzeAllampolgarsag A on (A.ID = U.AllampolgarsagID)
                left outer join SzeMoTartozkodasJogcim MT on (MT.ID = U.MoTartozkodasJogcimID)

                left outer join SzeUgyfelCim UC1 on (UC1.UgyfelID = U.UgyfelID and UC1.CimTipusID = 1)
                left outer join CimTelepules CT1 on (CT1.TelepulesID = UC1.TelepulesID)
                left outer join CimUtca CU1 on (CU1.UtcaID = UC1.UtcaID)
                          
                left outer join SzeUgyfelCim UC2 on (UC2.UgyfelID = U.UgyfelID and UC2.CimTipusID = 2)
                left outer join CimTelepules CT2 on (CT2.TelepulesID = UC2.TelepulesID)
                left outer join CimUtca CU2 on (CU2.UtcaID = UC2.UtcaID)

            where U.ugyfelid={0} -- SQL_UGYFEL_ADATOK_2
            ";

        /// <summary>
        /// Minimal identity block: name, birth date in style 102, and the mother's name built from
        /// AnyjaVezNev and AnyjaUtoNev, whereas the other templates read the single AnyjaNeve
        /// column. None of the joined tables contributes a selected column.
        /// </summary>
        public static readonly string SQL_UGYFEL_ADATOK_3 = @"
                    select top 1 U.UgyfelID, 
                        isnull(U.Vez_Nev+' '+U.Uto_Nev,'') Neve, 
                        isnull(convert(varchar(10),U.SzulIdo,102),'') SzulIdo,
                        isnull(U.AnyjaVezNev+' '+U.AnyjaUtoNev,'') AnyjaNeve 
                    from 
                    SzeUgyfel U
                     left outer join CimTelepules S on (S.TelepulesID = U.SzulHely)
                     left outer join SzeAllampolgarsag A on (A.ID = U.AllampolgarsagID)
                     left outer join SzeMoTartozkodasJogcim MT on (MT.ID = U.MoTartozkodasJogcimID)
                    where ugyfelid={0} -- SQL_UGYFEL_ADATOK_3
                ";

        /// <summary>
        /// Name, merged birthplace and date, AnyjaNeve, the CimTipusID 1 and 2 addresses and the
        /// telephone string, each built as in SQL_UGYFEL_ADATOK_2.
        /// </summary>
        public static readonly string SQL_UGYFEL_ADATOK_4 = @" 
            select top 1 U.UgyfelID, 
                isnull(U.Vez_Nev+' '+U.Uto_Nev,'') Neve, 
                dbo.VesszovelOsszerak(S.TelepulesNev, dbo.LongYearMonthDay2(U.SzulIdo)) SzulHelyIdo,
                isnull(U.AnyjaNeve,'') AnyjaNeve,
                isnull( CT1.IrSzam+' '+CT1.TelepulesNev+' '+CU1.UtcaNev+' '+UC1.Hazszam , '') AllandoCim,
                isnull( CT2.IrSzam+' '+CT2.TelepulesNev+' '+CU2.UtcaNev+' '+UC2.Hazszam , '') THely,
                (isnull(U.Telefon + '  ','') + isnull(U.Mobil,'')) Tel
            from 
                SzeUgyfel U
                left outer join CimTelepules S on (S.TelepulesID = U.SzulHely)
                
                left outer join SzeUgyfelCim UC1 on (UC1.UgyfelID = U.UgyfelID and UC1.CimTipusID = 1)
                left outer join CimTelepules CT1 on (CT1.TelepulesID = UC1.TelepulesID)
                left outer join CimUtca CU1 on (CU1.UtcaID = UC1.UtcaID)
                          
                left outer join SzeUgyfelCim UC2 on (UC2.UgyfelID = U.UgyfelID and UC2.CimTipusID = 2)
                left outer join CimTelepules CT2 on (CT2.TelepulesID = UC2.TelepulesID)
                left outer join CimUtca CU2 on (CU2.UtcaID = UC2.UtcaID)

            where U.ugyfelid={0} -- SQL_UGYFEL_ADATOK_4
            ";

        /// <summary>
        /// Picks the address flagged Elsodleges = 1 instead of filtering by address type; top 1
        /// applies when several are flagged. A client without such an address still returns a row,
        /// with an empty AlapCim.
        /// </summary>
        public static readonly string SQL_UGYFEL_ALAPCIM = @"
                        select top 1 isnull( CT1.IrSzam+' '+CT1.TelepulesNev+' '+CU1.UtcaNev+' '+UC1.Hazszam , '') AlapCim, 
                        (isnull(U.Telefon+'  ','') + isnull(U.Mobil,'')) Telefon 
                        from 
                        SzeUgyfel U
                        left outer join SzeUgyfelCim UC1 on (UC1.UgyfelID = U.UgyfelID and UC1.Elsodleges = 1)
                        left outer join CimTelepules CT1 on (CT1.TelepulesID = UC1.TelepulesID)
                        left outer join CimUtca CU1 on (CU1.UtcaID = UC1.UtcaID)
                        where U.ugyfelid={0} -- SQL_UGYFEL_ALAPCIM
                ";

        /// <summary>
        /// Finds a parent of client {0}: GyHivCsaladTag rows in any family the client belongs to,
        /// whose kinship is 'Anya' or 'Apa', whose gender equals {1} and whose UgyfelID differs
        /// from {2}. {1} is inserted unquoted, so it must already be a valid SQL literal. SzulNev
        /// falls back to the current name when either maiden-name part is NULL. HH_HHH is 1 when a
        /// SzeUgyfelHHH row is valid today, with an open end date read as '9900.01.01', and 0
        /// otherwise.
        /// </summary>
        public static readonly string SQL_SZULO_ADATOK_1 = @"
                        select top 1 U.UgyfelID, 
                          isnull( isnull(Q.MEGNEVEZES,'') + ' ' + U.Vez_Nev + ' ' + U.Uto_Nev,'') Nev,
                          isnull(U.ElozoVezNev+ ' ' + U.ElozoUtoNev,'') ElozoNev,
                          isnull(U.AnyjaNeve,'') AnyjaNeve,
                          ISNULL(C.TelepulesNev,'') SzulHely,
                          isnull( dbo.LongYearMonthDay2(U.SzulIdo),'') SzulIdo,

                          dbo.VesszovelOsszerak(A.MEGNEVEZES, replace( isnull(ltrim(rtrim(MT.MEGNEVEZES)),'') , 'Magyar állampolgár','')  ) Allamp,

                          isnull(U.LeanyKoriVezNev + ' ' + U.LeanykoriUtoNev, U.Vez_Nev + ' ' + U.Uto_Nev) SzulNev,
                          isnull( CT1.IrSzam+' '+CT1.TelepulesNev+' '+CU1.UtcaNev+' '+UC1.Hazszam , '') AllandoCim,
                          isnull( CT2.IrSzam+' '+CT2.TelepulesNev+' '+CU2.UtcaNev+' '+UC2.Hazszam , '') THely,
                          (case when
                            exists (select '0' from SzeUgyfelHHH HH where HH.UgyfelID = U.UgyfelID 
                                       and getDate() between (HH.ErvenyessegKezdete) and isnull(HH.ErvenyessegVege,'9900.01.01')  ) 
                               then 1
                               else 0
                          end) HH_HHH
                        from GyHivCsaladTag T
                          left outer join SzeUgyfel U on (U.UgyfelID = T.UgyfelID)
                          left outer join SzeTitulus Q on (Q.ID = U.TitulusID) 
                          left outer join SzeRokoniAg R on (R.ID = T.RokoniAgID)
                          left outer join CimTelepules C on (C.TelepulesID = U.SzulHely)
                          left outer join SzeAllampolgarsag A on (A.ID = U.AllampolgarsagID)
                          left outer join SzeMoTartozkodasJogcim MT on (MT.ID = U.MoTartozkodasJogcimID)
                          left outer join SzeUgyfelCim UC1 on (UC1.UgyfelID = U.UgyfelID and UC1.CimTipusID = 1)
                          left outer join CimTelepules CT1 on (CT1.TelepulesID = UC1.TelepulesID)
                          left outer join CimUtca CU1 on (CU1.UtcaID = UC1.UtcaID)
                          left outer join SzeUgyfelCim UC2 on (UC2.UgyfelID = U.UgyfelID and UC2.CimTipusID = 2)
                          left outer join CimTelepules CT2 on (CT2.TelepulesID = UC2.TelepulesID)
                          left outer join CimUtca CU2 on (CU2.UtcaID = UC2.UtcaID)                           
                        where
                          (T.CsaladID in (select W.CsaladID from GyHivCsaladTag W where (W.UgyfelID = {0}) )) and
                          ((R.MEGNEVEZES = 'Anya') or (R.MEGNEVEZES = 'Apa')) and (U.Neme = {1})
                          and (U.UgyfelID <> {2}) -- SQL_SZULO_ADATOK_1
                    ";

        /// <summary>
        /// Shorter parent lookup returning only UgyfelNev and a formatted birth date. {0} serves
        /// both as the family-membership key and as the excluded client, so callers pass two
        /// arguments, not three. The inner joins drop members that lack a client or kinship row.
        /// </summary>
        public static readonly string SQL_SZULOADATOK_MINIMAL = @"
                        select
                        top 1 U.UgyfelNev, dbo.LongYearMonthDay2(U.Szulido) Szulido 
                        from
                        dbo.GyHivCsaladTag T
                        inner join SzeUgyfel U on (U.UgyfelID = T.UgyfelID)
                        inner join SzeRokoniAg A on (A.ID = T.RokoniAgID)
                        where
                        T.CsaladID in (select X.CsaladID from GyHivCsaladTag X where X.UgyfelID = {0}) and
                        ( (A.MEGNEVEZES = 'Anya') or (A.MEGNEVEZES = 'Apa') ) and
                        (U.Neme = {1}) and (U.UgyfelID <> {0})
                    ";

        /// <summary>
        /// Returns the client's two representative IDs, each -1 when unset, together with their
        /// title columns, which stay NULL when missing.
        /// </summary>
        public static readonly string SQL_KEPVISELO1ID = "SELECT isnull(KepviseloID,-1) Kepviselo1, isnull(Kepviselo2,-1) Kepviselo2, Kepviselo1Titulus , Kepviselo2Titulus from SzeUgyfel where UgyfelID = {0}";

        /// <summary>
        /// Primary (Elsodleges = 1) site address of legal person {0}. The inner joins skip a site
        /// without a matching town or street row, and a NULL part makes Cim NULL rather than ''.
        /// </summary>
        public static readonly string SQL_JOGISZ_CIM = @"
                         select top 1
                           T.IrSzam + ' ' + T.TelepulesNev + ' ' + U.UtcaNev + ' ' + J.Hazszam Cim
                         from
                           JSzTelephely J
                           inner join CimTelepules T on (T.TelepulesID = J.TelepulesID)
                           inner join CimUtca U on (U.UtcaID = J.UtcaID)
                         where J.JogiSzemelyID={0} and Elsodleges=1
                    ";
        /// <summary>
        /// Like SQL_JOGISZ_CIM, but also returns the legal person's type name. {1} is a table name
        /// inserted into the left join, so the caller chooses the type lookup table; a type with no
        /// match leaves Tipus NULL.
        /// </summary>
        public static readonly string SQL_GYO_TIPUS_ES_CIM = @"
                         select top 1
                           T.IrSzam + ' ' + T.TelepulesNev + ' ' + U.UtcaNev + ' ' + J.Hazszam Cim,
                           P.NEV Tipus
                         from                           
                           JSzTelephely J
                           inner join JogiSzemely JO on (JO.JogiszemelyID = J.JogiSzemelyID)
                           inner join CimTelepules T on (T.TelepulesID = J.TelepulesID)
                           inner join CimUtca U on (U.UtcaID = J.UtcaID)
                           left outer join {1} P on (P.ID = JO.Tipus)
                         where J.JogiSzemelyID={0} and Elsodleges=1
                    ";

        /// <summary>
        /// Address of client {0} with address type {1}. Nothing is wrapped in isnull, so an
        /// incomplete address returns NULL and a missing one returns no row.
        /// </summary>
        public static readonly string SQL_UGYFEL_CIM = @"
                         select top 1
                           T.IrSzam + ' ' + T.TelepulesNev + ' ' + U.UtcaNev + ' ' + J.Hazszam Cim
                         from
                           SzeUgyfelCim J
                           inner join CimTelepules T on (T.TelepulesID = J.TelepulesID)
                           inner join CimUtca U on (U.UtcaID = J.UtcaID)
                         where J.UgyfelID={0} and J.CimTipusID={1}
                    ";

        /// <summary>
        /// Primary address of client {0}, under the same NULL rules as SQL_UGYFEL_CIM.
        /// </summary>
        public static readonly string SQL_UGYFEL_ELSODLEGES = @"
                         select top 1
                           T.IrSzam + ' ' + T.TelepulesNev + ' ' + U.UtcaNev + ' ' + J.Hazszam Cim
                         from
                           SzeUgyfelCim J
                           inner join CimTelepules T on (T.TelepulesID = J.TelepulesID)
                           inner join CimUtca U on (U.UtcaID = J.UtcaID)
                         where J.UgyfelID={0} and J.Elsodleges=1
                    ";

        /// <summary>
        /// Address of client {0} whose CimTipus has MainID 12. An address type missing from
        /// CimTipus is counted as 0 and therefore never matches.
        /// </summary>
        public static readonly string SQL_UGYFEL_SZEKHELY = @"
                         select top 1
                           T.IrSzam + ' ' + T.TelepulesNev + ' ' + U.UtcaNev + ' ' + J.Hazszam Cim
                         from
                           SzeUgyfelCim J
                           inner join CimTelepules T on (T.TelepulesID = J.TelepulesID)
                           inner join CimUtca U on (U.UtcaID = J.UtcaID)                           
                         where J.UgyfelID={0} and 
                            isnull( (select top 1 Z.MainID from CimTipus Z where (Z.ID = J.CimTipusID)), 0) = 12
                    ";

        /// <summary>
        /// Maps a GyHivCsaladTag row ID {0} to its family ID.
        /// </summary>
        public static readonly string SQL_CSALAD_BY_ID = @"
                           select top 1 T.CsaladID 
                           from 
                             GyHivCsaladTag T
                           where (T.ID = {0})
                    ";

        /// <summary>
        /// Returns one member's UgyfelID from family {0}; with no ORDER BY, which member comes back
        /// is not fixed.
        /// </summary>
        public static readonly string SQL_1UGYFEL_BY_CSALADID = @"
                           select top 1 T.UgyfelID 
                           from 
                             GyHivCsaladTag T
                           where (T.CSALADID = {0})
                        ";

        /// <summary>
        /// Lists every member of family {0} whose kinship is 'Gyermek' and whose membership covers
        /// date {1}. The template already wraps {1} in quotes, so the caller passes a bare date
        /// string that SQL Server can convert; an open TagsagVege counts as '9900.01.01'. Unlike
        /// most templates, it can return many rows.
        /// </summary>
        public static readonly string SQL_GYERMEKEK_BY_CSALADID = @"
                         select 
                           T.ugyfelID  
                         from GyHivCsaladTag T
                         inner join SzeRokoniAg A on (A.ID = T.RokoniAgID)
                         where
                           T.CsaladID = {0} and
                           A.MEGNEVEZES like 'Gyermek' and
                           '{1}' between T.TagsagKezdete and isnull(T.TagsagVege,'9900.01.01') 
                        ";

        /// <summary>
        /// Currently valid disadvantage record of client {0}. OKAI joins the two reason
        /// abbreviations with CR LF: 'A' and 'B' give 'A', line break, 'B'; 'A' and NULL give 'A'
        /// followed by a line break; NULL and 'B' give 'B'. HH_v_HHH 0 yields 'Hátrányos helyzetű',
        /// and any other value, NULL included, yields 'Halmozottan hátrányos helyzetű'.
        /// </summary>
        public static readonly string SQL_2H3H_DATA = @"
                        select top 1
                         convert(varchar(10),ErvenyessegKezdete,102) ErvenyessegKezdete
                         ,I.Nev Iskola
                         ,isnull(Ok1.Rovidites + CHAR(13) + CHAR(10),'') + isnull(Ok2.Rovidites,'') OKAI
                         ,case 
                           when U.HH_v_HHH=0 then 'Hátrányos helyzetű'
                           else 'Halmozottan hátrányos helyzetű'
                         end HHvHHH
                        from SzeUgyfelHHH U
                          left outer join JogiSzemely I on (I.JogiSzemelyID = U.JogiszemelyID)
                          left outer join SzeHalomozottanHatranyoshelyzetOk OK1 on (OK1.HHHOKID = U.HHHOKID1)
                          left outer join SzeHalomozottanHatranyoshelyzetOk OK2 on (OK2.HHHOKID = U.HHHOKID2)
                        where
                          U.UgyfelID = {0} and
                          getDate() between ErvenyessegKezdete and isnull(ErvenyessegVege,'9900.01.01')
                        ";

        /// <summary>
        /// Opens its own connection from Fuggvenyek.ConnS_Func_Ret(), delegates to the
        /// connection-taking overload and returns its rows; the using block disposes the connection
        /// even when the query throws. The attribute directs callers to fillSqlFieldsToControl with
        /// a connection they supply.
        /// </summary>
        [Obsolete("fillSqlFieldsToControl-t használd helyette")]
        public static System.Data.DataRowCollection fillSqlFieldsToControl2(string sql, string param, params FieldControlPeer[] controls)
        {
            DataRowCollection rows = null;
            using (var conn = new System.Data.SqlClient.SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                conn.Open();
                rows = fillSqlFieldsToControl(conn, sql, param, controls);
                conn.Close();
            }

            return rows;
        }

        /// <summary>
        /// Formats sql with the single argument param, runs it on conn and copies the first row
        /// into every peer. param must not be null, because Equals is called on it; an empty param
        /// skips the query and clears all peers, just as when no row comes back. Returns the full
        /// row collection, or null on empty input or no result, so callers can read further rows or
        /// columns.
        /// </summary>
        public static System.Data.DataRowCollection fillSqlFieldsToControl(System.Data.SqlClient.SqlConnection conn, string sql, string param, params FieldControlPeer[] controls)
        {
            DataRowCollection rows = null;

            if (param.Equals(string.Empty))
            {
                rows = null;
            }
            else
            {
                rows = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(conn, string.Format(sql, param), null, null, true);
            }

            // Clearing here ensures no peer keeps text from an earlier fill when this query finds
            // nothing.
            if (rows == null || rows.Count == 0)
            {
                foreach (FieldControlPeer peer in controls)
                {
                    peer.Text = string.Empty;
                }
                return null;
            }

            // Only row 0 is used. A DBNull value becomes ''. A FieldName missing from the result
            // makes the DataRow indexer throw ArgumentException, while peers handled before it
            // keep their new text.
            foreach (FieldControlPeer peer in controls)
            {
                peer.Text = rows[0][peer.FieldName].ToString();
            }
            return rows;
        }

        /// <summary>
        /// Same as the overload above, except sql runs exactly as given, with no formatting and no
        /// empty-parameter check.
        /// </summary>
        public static System.Data.DataRowCollection fillSqlFieldsToControl(System.Data.SqlClient.SqlConnection conn, string sql, params FieldControlPeer[] controls)
        {
            DataRowCollection rows = null;
            rows = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(conn, sql, null, null, true);
            if (rows == null || rows.Count == 0)
            {
                foreach (FieldControlPeer peer in controls)
                {
                    peer.Text = string.Empty;
                }
                return null;
            }

            foreach (FieldControlPeer peer in controls)
            {
                peer.Text = rows[0][peer.FieldName].ToString();
            }

            return rows;
        }

        /// <summary>
        /// Returns the JogiSzemelyID of a legal person whose DefaultJSZ has the 65536 bit set, or
        /// '' when none does. With a null connection the query goes through getValueFromSql;
        /// otherwise con is opened if it is not already open and is then left open for the caller.
        /// </summary>
        public static String getSajatSzervezetunk(System.Data.SqlClient.SqlConnection con)
        {
            System.Data.DataRowCollection rows_szervpeldany;
            string sql_Szervezet = @"SELECT TOP 1 JogiSzemelyID FROM JogiSzemely WHERE (DefaultJSZ & 65536) > 0";
            if (con == null)
            {
                rows_szervpeldany = Fuggvenyek.DBFuncs.getValueFromSql<DataRowCollection>(string.Format(sql_Szervezet, Szoc.WinIKSZ.GetModulBit()), null, null, true);
            }
            else
            {
                if (!con.State.Equals(System.Data.ConnectionState.Open)) con.Open();
                rows_szervpeldany = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(con, string.Format(sql_Szervezet, Szoc.WinIKSZ.GetModulBit()), null, null, true);
            }


            if (rows_szervpeldany != null && rows_szervpeldany.Count > 0)
            {
                return rows_szervpeldany[0][0].ToString();
            }

            return string.Empty;
        }
    }

    /// <summary>
    /// Binds a result column name to a web control so the loaders above can write values by name.
    /// It holds references only, and the control must be one of the supported types whenever Text
    /// is accessed.
    /// </summary>
    public class FieldControlPeer
    {
        private string FieldName_;
        private System.Web.UI.Control control_;

        /// <summary>
        /// Tests types in a fixed order and uses the first match, so a subclass of TextBox, for
        /// example, takes the TextBox branch. A control of any other type throws an exception
        /// naming its type, and a null control throws NullReferenceException from GetType while
        /// that message is being built.
        /// </summary>
        public string Text
        {
            get
            {
                if (control_ is System.Web.UI.WebControls.TextBox)
                {
                    return (control_ as System.Web.UI.WebControls.TextBox).Text;
                }
                else if (control_ is kozszolgalati.pages.UserControls.InputText)
                {
                    return (control_ as kozszolgalati.pages.UserControls.InputText).Text;
                }
                else if (control_ is kozszolgalati.pages.UserControls.InputTextSimple)
                {
                    return (control_ as kozszolgalati.pages.UserControls.InputTextSimple).Text;
                }
                else if (control_ is kozszolgalati.pages.UserControls.InputDate)
                {
                    return (control_ as kozszolgalati.pages.UserControls.InputDate).Text;
                }
                else if (control_ is System.Web.UI.WebControls.Label)
                {
                    return (control_ as System.Web.UI.WebControls.Label).Text;
                }
                else if (control_ is BelneDex.TextBoxDB)
                {
                    return (control_ as BelneDex.TextBoxDB).Text;
                }
                else
                {
                    throw new Exception("FieldControlPeer betöltésre nem használható Control: " + control_.GetType().ToString());
                }
            }

            // Mirrors the getter's type order, so reads and writes always reach the same property
            // of the same control.
            set
            {
                if (control_ is System.Web.UI.WebControls.TextBox)
                {
                    (control_ as System.Web.UI.WebControls.TextBox).Text = value;
                }
                else if (control_ is kozszolgalati.pages.UserControls.InputText)
                {
                    (control_ as kozszolgalati.pages.UserControls.InputText).Text = value;
                }
                else if (control_ is kozszolgalati.pages.UserControls.InputTextSimple)
                {
                    (control_ as kozszolgalati.pages.UserControls.InputTextSimple).Text = value;
                }
                else if (control_ is kozszolgalati.pages.UserControls.InputDate)
                {
                    (control_ as kozszolgalati.pages.UserControls.InputDate).Text = value;
                }
                else if (control_ is System.Web.UI.WebControls.Label)
                {
                    (control_ as System.Web.UI.WebControls.Label).Text = value;
                }
                else if (control_ is BelneDex.TextBoxDB)
                {
                    (control_ as BelneDex.TextBoxDB).Text = value;
                }
                else
                {
                    throw new Exception("FieldControlPeer betöltésre nem használható Control: " + control_.GetType().ToString());
                }
            }
        }

        /// <summary>
        /// The two constructors take the same pair in opposite orders, so both new
        /// FieldControlPeer("Neve", box) and new FieldControlPeer(box, "Neve") compile. Neither
        /// constructor checks for null.
        /// </summary>
        public FieldControlPeer(string FieldName_, System.Web.UI.Control control_)
        {
            this.control_ = control_;
            this.FieldName_ = FieldName_;
        }

        public FieldControlPeer(System.Web.UI.Control control_, string FieldName_)
        {
            this.control_ = control_;
            this.FieldName_ = FieldName_;
        }

        public string FieldName
        {
            get { return FieldName_; }
        }

        public System.Web.UI.Control control
        {
            get
            {
                return control_;
            }
        }
    }
}
