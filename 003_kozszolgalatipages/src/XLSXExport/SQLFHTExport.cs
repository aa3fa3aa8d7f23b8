/*
 * Holds the SQL Server query text for an XLSX export of benefit records of two kinds, keyed "FHT"
 * and "RSZS", plus one helper that tailors shared text to a kind. A caller joins a select string,
 * a from/join string and a where string in that order, then passes the result through getSQL so
 * that only the chosen kind's optional column blocks become live SQL. Separate query sets cover
 * records paid on a fixed day, closed records, family members tied to a record, pause periods and
 * rejected requests. Each main result set ends with a key column, FelvetelID or KerelemID, that
 * identifies the source row. Nothing here opens a connection or runs a query.
 */
namespace XLSXExport
{
    /// <summary>
    /// Static container whose only state is the public static string fields below, shared
    /// process-wide. getSQL reads none of them, so the caller chooses which fragments to combine
    /// and in what order.
    /// </summary>
    public static class SQLFHTExport
    {
        public static string getSQL(string sql, string tipus)
        {
            // string.Equals here is ordinal and case-sensitive, so "fht" or " FHT" falls through
            // to the unchanged branch. A null tipus throws NullReferenceException before any
            // comparison, and a null sql throws on Replace in either matched branch.
            if (tipus.Equals("FHT"))
            {
                return sql.Replace("/*FHT", string.Empty).Replace("FHT*/", string.Empty);
            }
            else if (tipus.Equals("RSZS"))
            {
                // In the select strings each FHT block sits next to an RSZS block that adds the
                // same number of columns. Either choice therefore gives the same column count and
                // positions; only what those columns contain differs.
                return sql.Replace("/*RSZS", string.Empty).Replace("RSZS*/", string.Empty);
            }
            else return sql;
        }

        /// <summary>
        /// Column list for records paid on the fixed day. Its aliases come from SQL_JOIN, and a
        /// where string must follow. Identifiers lose '-' and ' ' ("123-456 789" gives
        /// "123456789"), and dates use style 102, yyyy.mm.dd, in exactly ten characters. The
        /// requester columns take KU values whenever the request has a requester and fall back to U
        /// otherwise. A payment type matching neither pattern, or missing, yields 'banki utalás'.
        /// FelulvFoly is 1 only when the latest review in the fixed window has a null HatJogero;
        /// with no review at all the comparison is null, giving 0.
        /// </summary>
        public static string SQL_SELECT = @"
select
 isnull( REPLACE(REPLACE(U.TAJSzam,'-',''),' ',''),'')
 ,isnull(SzeTitulus.MEGNEVEZES,'')
 ,isnull(U.Vez_Nev,'')
 ,isnull(U.Uto_Nev,'')
 ,isnull(U.LeanyKoriVezNev,'')
 ,isnull(U.LeanykoriUtoNev,'')
 ,isnull(SzulHely.TelepulesNev,'')
 ,isnull(convert(VARCHAR(10), U.SzulIdo, 102),'')
 ,isnull(U.AnyjaVezNev,'')
 ,isnull(U.AnyjaUtoNev,'')
 ,case U.Neme 
   when '1' then 'férfi'
   when '2' then 'nő'
   else ''
  END
 ,isnull( REPLACE(REPLACE(U.Adoszam,'-',''),' ',''),'')
 ,isnull(SzeAllampolgarsag.MEGNEVEZES,'')
 ,isnull(SzeMoTartozkodasJogcim.MEGNEVEZES,'')
 ,isnull(replace(replace(U.Szamlaszam,'-',''),' ',''),'')   
 ,isnull(LHOrszag.OrszagNev,'')
 ,isnull(LHTelep.IrSzam,'')
 ,isnull(LHTelep.TelepulesNev,'')
 ,isnull(LHUtca.KozteruletNev,'')
 ,isnull(LHJelleg.Megnevezes,'')
 ,isnull(LH.HazSz,'')
 ,isnull(LH.Epulet,'')
 ,isnull(LH.LepcsoHaz,'')
 ,isnull(LH.Emelet,'')
 ,isnull(LH.Ajto,'') 
 ,isnull(LH.Helyrajziszam,'')
 ,case LH.Elsodleges when 1 then 'igen' else 'nem' end
 
 ,isnull(THOrszag.OrszagNev,'')
 ,isnull(THTelep.IrSzam,'')
 ,isnull(THTelep.TelepulesNev,'')
 ,isnull(THUtca.UtcaNev,'')
 ,isnull(THJelleg.Megnevezes,'')
 ,isnull(TH.HazSz,'')
 ,isnull(TH.Epulet,'')
 ,isnull(TH.LepcsoHaz,'')
 ,isnull(TH.Emelet,'')
 ,isnull(TH.Ajto,'') 
 ,isnull(TH.Helyrajziszam,'')
 ,case TH.Elsodleges when 1 then 'igen' else 'nem' end
 
 ,isnull(U.Telefon,'')
 ,isnull(U.Mobil,'')
 ,isnull(U.EMail,'')
 
 ,
 case 
   when KU.UgyfelID is not null then isnull(KU.TAJSzam,'')
   else ISNULL(U.TajSzam,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KSzeTitulus.MEGNEVEZES,'')
   else ISNULL(SzeTitulus.MEGNEVEZES,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KU.Vez_Nev,'')
   else ISNULL(U.Vez_Nev,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KU.Uto_Nev,'')
   else ISNULL(U.Uto_Nev,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KU.LeanyKoriVezNev,'')
   else ISNULL(U.LeanyKoriVezNev,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KU.LeanykoriUtoNev,'')
   else ISNULL(U.LeanykoriUtoNev,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KSzulHely.TelepulesNev,'')
   else ISNULL(SzulHely.TelepulesNev,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(convert(VARCHAR(10), KU.SzulIdo, 102),'')
   else ISNULL(convert(VARCHAR(10), U.SzulIdo, 102),'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KU.AnyjaVezNev,'')
   else ISNULL(U.AnyjaVezNev,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KU.AnyjaUtoNev,'')
   else ISNULL(U.AnyjaUtoNev,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull((case KU.Neme  when '1' then 'férfi' when '2' then 'nő' else '' END),'')
   else ISNULL((case U.Neme  when '1' then 'férfi' when '2' then 'nő' else '' END),'')
 end  
 ,
 case 
   when KU.UgyfelID is not null then isnull(KLHOrszag.OrszagNev,'')
   else ISNULL(LHOrszag.OrszagNev,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KLHTelep.IrSzam,'')
   else ISNULL(LHTelep.IrSzam,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KLHTelep.TelepulesNev,'')
   else ISNULL(LHTelep.TelepulesNev,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KLHUtca.KozteruletNev,'')
   else ISNULL(LHUtca.KozteruletNev,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KLHJelleg.Megnevezes,'')
   else ISNULL(LHJelleg.Megnevezes,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KLH.HazSz,'')
   else ISNULL(LH.HazSz,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KLH.Epulet,'')
   else ISNULL(LH.Epulet,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KLH.LepcsoHaz,'')
   else ISNULL(LH.LepcsoHaz,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KLH.Emelet,'')
   else ISNULL(LH.Emelet,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KLH.Ajto,'')
   else ISNULL(LH.Ajto,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KLH.Helyrajziszam,'')
   else ISNULL(LH.Helyrajziszam,'')
end 
/*RSZS
 , 
 case
    (
     select top 1 Z.FelulvizsgOka from EllFelulvizsgalat Z
     where 
       Z.FelvetelID = F.FelvetelID
       and Z.Datum between '2015.01.01' and '2015.02.28'
       and (Z.FelulvizsgOka is not null)
     order by Z.Datum DESC
    )  
 when 1 then 'Egészségkárosodás'
 when 2 then 'Gyermekfelügyelet'
 when 3 then 'Önkormányzati rendelet alapján'
 when 4 then '5 éven belüli nyugdíj'
 else ''
 end
RSZS*/
/*FHT ,'' FHT*/
,ISNULL(PTELL.EllatasAzon,'')
, 
case when K.KerelemID is not null
  then isnull(convert(VARCHAR(10), K.BeadasDatuma, 102),'')
  else isnull(convert(VARCHAR(10), F.FolyositasDatum, 102),'')  
end
,'' ElutKelte
,'' ElutJogero
,'' ElutElbAzon
,isnull(convert(VARCHAR(10), F.FolyositasDatum, 102),'') FolyositasDatum
,isnull(convert(VARCHAR(10), F.MegszunesDatuma, 102),'')
,isnull(convert(VARCHAR(10), F.Kiadmanyozasdatuma, 102),'')
,isnull(convert(VARCHAR(10), F.HatJogero, 102),'') HatJogero
,isnull(PTELL.MegallapitAzon,'')
,isnull(F.FelvUgyiratszam,'')
,case 
  when PugyUtalasTipus.PugyUtalasTipus like '%készpénz%' then 'postai utalás'
  when PugyUtalasTipus.PugyUtalasTipus like '%posta%' then 'postai utalás'
  else 'banki utalás'
end
,isnull(convert(VARCHAR(10), F.KovFelulVizsg, 102),'')
,isnull(
(
  select top 1 convert(varchar(10), convert(INT, EllEloiras.PenzOsszeg))
  from EllEloiras 
  where 
    EllEloiras.FelvetelID = F.FelvetelID
    and EllEloiras.EloirasDatum <= '2015.03.31'
  order by EllEloiras.EloirasDatum desc
) , '')
,isnull( REPLACE(REPLACE(JU.TAJSzam,'-',''),' ',''),'')
,isnull( REPLACE(REPLACE(JU.Adoszam,'-',''),' ',''),'')
,isnull( (select Z.MEGNEVEZES from SzeTitulus  Z where Z.ID = JU.TitulusID)  ,'')

,isnull(JU.Vez_Nev,'')
,isnull(JU.Uto_Nev,'')
,isnull(JU.LeanyKoriVezNev,'')
,isnull(JU.LeanykoriUtoNev,'')
,isnull(JSzulHely.TelepulesNev,'')
,isnull(convert(VARCHAR(10), JU.SzulIdo, 102),'')
,isnull(JU.AnyjaVezNev,'')
,isnull(JU.AnyjaUtoNev,'')
,case JU.Neme 
    when '1' then 'férfi'
    when '2' then 'nő'
    else ''
   END
,isnull(JLHOrszag.OrszagNev,'')
,isnull(JLHTelep.IrSzam,'')
,isnull(JLHTelep.TelepulesNev,'')
,isnull(JLHUtca.KozteruletNev,'')
,isnull(JLHJelleg.Megnevezes,'')
,isnull(JLH.HazSz,'')
,isnull(JLH.Epulet,'')
,isnull(JLH.LepcsoHaz,'')
,isnull(JLH.Emelet,'')
,isnull(JLH.Ajto,'')
,isnull(JLH.Helyrajziszam,'')
,isnull(replace(replace(JU.Szamlaszam,'-',''),' ',''),'')
,''
,''
,''
,''
,ISNULL(
  (
    select top 1 convert(varchar(9), convert(INT, EllRSZSUgyfelParam.Jovedelem) )
    from EllRSZSUgyfelParam
    where 
      EllRSZSUgyfelParam.FelvetelID = F.FelvetelID
      and EllRSZSUgyfelParam.UgyfelID = F.UgyfelID 
    order by  
      EllRSZSUgyfelParam.EloirasDatum desc
  ) ,  ''
)
/*RSZS 
,''
RSZS*/
/*FHT
,
isnull(
(
  select top 1 
    PSZOK.Ertek
  from EllSzunet ESZ
  inner join EllSzunetOka SZOK on SZOK.SzunetOkaID = ESZ.SzunetOkaID
  inner join PTell_Kodtabla PSZOK on PSZOK.ID = SZOK.PTellKodID    
  where ESZ.FelvetelID = F.FelvetelID 
  order by ESZ.Kezdete desc    
),''
)
FHT*/
,''
,''

/* innnen már nem kell */
,
case when
(
  select top 1 
    isnull(ZF.HatJogero,'9900.01.01')
  from EllFelulVizsgalat ZF where 
    ZF.FelvetelID = F.FelvetelID
    and ZF.Datum between '2015.01.01' and '2015.02.28'
  order by ZF.Datum desc
) = '9900.01.01' then 1 else 0 END FelulvFoly
,F.FelvetelID 
";

        /// <summary>
        /// Variant of SQL_SELECT for closed records, to be paired with SQL_JOIN and a LEZART where
        /// string. Its markers form three FHT/RSZS pairs of one column each. Together with the
        /// trailing empty column, these fill the same positions that SQL_SELECT fills with two
        /// pairs and two empty columns, so both selects return the same column count. The FHT-only
        /// third block gives the Ertek of the PTell_Kodtabla row linked through EllMegszuntetesOka
        /// to MegszOkaID. It does so only when both MegszUgyiratszam and MegszOkaID are set,
        /// otherwise ''. FelulvFoly is the constant 0 here.
        /// </summary>
        public static string SQL_SELECTLEZART = @"
select
 isnull( REPLACE(REPLACE(U.TAJSzam,'-',''),' ',''),'')
 ,isnull(SzeTitulus.MEGNEVEZES,'')
 ,isnull(U.Vez_Nev,'')
 ,isnull(U.Uto_Nev,'')
 ,isnull(U.LeanyKoriVezNev,'')
 ,isnull(U.LeanykoriUtoNev,'')
 ,isnull(SzulHely.TelepulesNev,'')
 ,isnull(convert(VARCHAR(10), U.SzulIdo, 102),'')
 ,isnull(U.AnyjaVezNev,'')
 ,isnull(U.AnyjaUtoNev,'')
 ,case U.Neme 
   when '1' then 'férfi'
   when '2' then 'nő'
   else ''
  END
 ,isnull( REPLACE(REPLACE(U.Adoszam,'-',''),' ',''),'')
 ,isnull(SzeAllampolgarsag.MEGNEVEZES,'')
 ,isnull(SzeMoTartozkodasJogcim.MEGNEVEZES,'')
 ,isnull(replace(replace(U.Szamlaszam,'-',''),' ',''),'')   
 ,isnull(LHOrszag.OrszagNev,'')
 ,isnull(LHTelep.IrSzam,'')
 ,isnull(LHTelep.TelepulesNev,'')
 ,isnull(LHUtca.KozteruletNev,'')
 ,isnull(LHJelleg.Megnevezes,'')
 ,isnull(LH.HazSz,'')
 ,isnull(LH.Epulet,'')
 ,isnull(LH.LepcsoHaz,'')
 ,isnull(LH.Emelet,'')
 ,isnull(LH.Ajto,'') 
 ,isnull(LH.Helyrajziszam,'')
 ,case LH.Elsodleges when 1 then 'igen' else 'nem' end
 
 ,isnull(THOrszag.OrszagNev,'')
 ,isnull(THTelep.IrSzam,'')
 ,isnull(THTelep.TelepulesNev,'')
 ,isnull(THUtca.UtcaNev,'')
 ,isnull(THJelleg.Megnevezes,'')
 ,isnull(TH.HazSz,'')
 ,isnull(TH.Epulet,'')
 ,isnull(TH.LepcsoHaz,'')
 ,isnull(TH.Emelet,'')
 ,isnull(TH.Ajto,'') 
 ,isnull(TH.Helyrajziszam,'')
 ,case TH.Elsodleges when 1 then 'igen' else 'nem' end
 
 ,isnull(U.Telefon,'')
 ,isnull(U.Mobil,'')
 ,isnull(U.EMail,'')
 
 ,
 case 
   when KU.UgyfelID is not null then isnull(KU.TAJSzam,'')
   else ISNULL(U.TajSzam,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KSzeTitulus.MEGNEVEZES,'')
   else ISNULL(SzeTitulus.MEGNEVEZES,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KU.Vez_Nev,'')
   else ISNULL(U.Vez_Nev,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KU.Uto_Nev,'')
   else ISNULL(U.Uto_Nev,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KU.LeanyKoriVezNev,'')
   else ISNULL(U.LeanyKoriVezNev,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KU.LeanykoriUtoNev,'')
   else ISNULL(U.LeanykoriUtoNev,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KSzulHely.TelepulesNev,'')
   else ISNULL(SzulHely.TelepulesNev,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(convert(VARCHAR(10), KU.SzulIdo, 102),'')
   else ISNULL(convert(VARCHAR(10), U.SzulIdo, 102),'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KU.AnyjaVezNev,'')
   else ISNULL(U.AnyjaVezNev,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KU.AnyjaUtoNev,'')
   else ISNULL(U.AnyjaUtoNev,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull((case KU.Neme  when '1' then 'férfi' when '2' then 'nő' else '' END),'')
   else ISNULL((case U.Neme  when '1' then 'férfi' when '2' then 'nő' else '' END),'')
 end  
 ,
 case 
   when KU.UgyfelID is not null then isnull(KLHOrszag.OrszagNev,'')
   else ISNULL(LHOrszag.OrszagNev,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KLHTelep.IrSzam,'')
   else ISNULL(LHTelep.IrSzam,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KLHTelep.TelepulesNev,'')
   else ISNULL(LHTelep.TelepulesNev,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KLHUtca.KozteruletNev,'')
   else ISNULL(LHUtca.KozteruletNev,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KLHJelleg.Megnevezes,'')
   else ISNULL(LHJelleg.Megnevezes,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KLH.HazSz,'')
   else ISNULL(LH.HazSz,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KLH.Epulet,'')
   else ISNULL(LH.Epulet,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KLH.LepcsoHaz,'')
   else ISNULL(LH.LepcsoHaz,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KLH.Emelet,'')
   else ISNULL(LH.Emelet,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KLH.Ajto,'')
   else ISNULL(LH.Ajto,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KLH.Helyrajziszam,'')
   else ISNULL(LH.Helyrajziszam,'')
end 
/*RSZS
 , 
 case
    (
     select top 1 Z.Datum from EllFelulvizsgalat Z
     where 
       Z.FelvetelID = F.FelvetelID
       and Z.Datum between '2015.01.01' and '2015.02.28'
       and (Z.FelulvizsgOka is not null)
    )  
 when 1 then 'Egészségkárosodás'
 when 2 then 'Gyermekfelügyelet'
 when 3 then 'Önkormányzati rendelet alapján'
 when 4 then '5 éven belüli nyugdíj'
 else ''
 end
RSZS*/
/*FHT ,'' FHT*/
,ISNULL(PTELL.EllatasAzon,'')
, 
case when K.KerelemID is not null
  then isnull(convert(VARCHAR(10), K.BeadasDatuma, 102),'')
  else isnull(convert(VARCHAR(10), F.FolyositasDatum, 102),'')  
end
,'' ElutKelte
,'' ElutJogero
,'' ElutElbAzon
,isnull(convert(VARCHAR(10), F.FolyositasDatum, 102),'') FolyositasDatum
,isnull(convert(VARCHAR(10), F.MegszunesDatuma, 102),'')
,isnull(convert(VARCHAR(10), F.Kiadmanyozasdatuma, 102),'')
,isnull(convert(VARCHAR(10), F.HatJogero, 102),'') HatJogero
,isnull(convert(VARCHAR(10), PTELL.MegallapitAzon, 102),'')
,isnull(F.FelvUgyiratszam,'')

,case 
  when PugyUtalasTipus.PugyUtalasTipus like '%készpénz%' then 'postai utalás'
  when PugyUtalasTipus.PugyUtalasTipus like '%posta%' then 'postai utalás'
  else 'banki utalás'
end
,isnull(convert(VARCHAR(10), F.KovFelulVizsg, 102),'')
,isnull(
(
  select top 1 convert(varchar(10), convert(INT, EllEloiras.PenzOsszeg))
  from EllEloiras 
  where 
    EllEloiras.FelvetelID = F.FelvetelID
    and EllEloiras.EloirasDatum <= '2015.03.31'
  order by EllEloiras.EloirasDatum desc
) , '')
,isnull( REPLACE(REPLACE(JU.TAJSzam,'-',''),' ',''),'')
,isnull( REPLACE(REPLACE(JU.Adoszam,'-',''),' ',''),'')
,isnull( (select Z.MEGNEVEZES from SzeTitulus  Z where Z.ID = JU.TitulusID)  ,'')

,isnull(JU.Vez_Nev,'')
,isnull(JU.Uto_Nev,'')
,isnull(JU.LeanyKoriVezNev,'')
,isnull(JU.LeanykoriUtoNev,'')
,isnull(JSzulHely.TelepulesNev,'')
,isnull(convert(VARCHAR(10), JU.SzulIdo, 102),'')
,isnull(JU.AnyjaVezNev,'')
,isnull(JU.AnyjaUtoNev,'')
,case JU.Neme 
    when '1' then 'férfi'
    when '2' then 'nő'
    else ''
   END
,isnull(JLHOrszag.OrszagNev,'')
,isnull(JLHTelep.IrSzam,'')
,isnull(JLHTelep.TelepulesNev,'')
,isnull(JLHUtca.KozteruletNev,'')
,isnull(JLHJelleg.Megnevezes,'')
,isnull(JLH.HazSz,'')
,isnull(JLH.Epulet,'')
,isnull(JLH.LepcsoHaz,'')
,isnull(JLH.Emelet,'')
,isnull(JLH.Ajto,'')
,isnull(JLH.Helyrajziszam,'')
,isnull(replace(replace(JU.Szamlaszam,'-',''),' ',''),'')
,''
,''
,''
,''
,ISNULL(
  (
    select top 1 convert(varchar(9), convert(INT, EllRSZSUgyfelParam.Jovedelem) )
    from EllRSZSUgyfelParam
    where 
      EllRSZSUgyfelParam.FelvetelID = F.FelvetelID
      and EllRSZSUgyfelParam.UgyfelID = F.UgyfelID 
    order by  
      EllRSZSUgyfelParam.EloirasDatum desc
  ) ,  ''
)
/*RSZS ,'' RSZS*/
/*FHT
,
isnull(
(
  select top 1 
    PSZOK.Ertek
  from EllSzunet ESZ
  inner join EllSzunetOka SZOK on SZOK.SzunetOkaID = ESZ.SzunetOkaID
  inner join PTell_Kodtabla PSZOK on PSZOK.ID = SZOK.PTellKodID    
  where ESZ.FelvetelID = F.FelvetelID 
  order by ESZ.Kezdete desc    
),''
)
FHT*/

/*FHT
,case when (F.MegszUgyiratszam is not null) and (F.MegszOkaID is not null) then   
    ISNULL(
    (select top 1 KT.Ertek      
     from EllMegszuntetesOka WW
     inner join PTell_Kodtabla KT on KT.ID = WW.PTellKodID
     where WW.MegszOkaID = F.MegszOkaID
        ), '')
    else ''
   end
FHT*/
/*RSZS ,'' RSZS*/

,''
,0 FelulvFoly
,F.FelvetelID 
";
        /// <summary>
        /// FROM clause shared by SQL_SELECT and SQL_SELECTLEZART. It starts from EllFelvetel F with
        /// an inner join to its client U, so records without a matching client are dropped. Every
        /// other join is a left join, so a missing lookup only nulls columns, which the select
        /// turns into ''. Address joins filter on CimTipusID 1 or 2, yet a client with several
        /// addresses of one type yields one row per address, and several PTELL rows for a record
        /// multiply rows the same way. JU is joined only when PFelvUgyfelID differs from UgyfelID;
        /// when they are equal or PFelvUgyfelID is null, the JU and JLH columns come out empty.
        /// </summary>
        public static string SQL_JOIN = @"
from
  EllFelvetel F
  inner join SzeUgyfel U on U.UgyfelID = F.UgyfelID
  left outer join SzeTitulus on SzeTitulus.ID = U.TitulusID
  left outer join CimTelepules SzulHely on SzulHely.TelepulesID = U.SzulHely
  left outer join SzeAllampolgarsag on SzeAllampolgarsag.ID = U.AllampolgarsagID
  left outer join SzeMoTartozkodasJogcim on SzeMoTartozkodasJogcim.ID = U.MoTartozkodasJogcimID
  
  left outer join SzeUgyfelCim LH on LH.UgyfelID = U.UgyfelID and LH.CimTipusID=1
  left outer join CimTelepules LHTelep on LHTelep.TelepulesID = LH.TelepulesID
  left outer join CimOrszag LHOrszag on LHOrszag.OrszagID = LHTelep.OrszagID  
  left outer join CimUtca LHUtca on LHUtca.UtcaID = LH.UtcaID
  left outer join CimKozterJellege LHJelleg on LHJelleg.KozJellegID = LHUtca.JellegID
  
  left outer join SzeUgyfelCim TH on TH.UgyfelID = U.UgyfelID and TH.CimTipusID=2
  left outer join CimTelepules THTelep on THTelep.TelepulesID = TH.TelepulesID
  left outer join CimOrszag THOrszag on THOrszag.OrszagID = THTelep.OrszagID  
  left outer join CimUtca THUtca on THUtca.UtcaID = TH.UtcaID
  left outer join CimKozterJellege THJelleg on THJelleg.KozJellegID = THUtca.JellegID
  
  left outer join EllKerelem K on K.KerelemID = F.KerelemID
  left outer join SzeUgyfel KU on KU.UgyfelID = K.KerelmezoID
  left outer join SzeTitulus KSzeTitulus on KSzeTitulus.ID = KU.TitulusID
  left outer join CimTelepules KSzulHely on KSzulHely.TelepulesID = KU.SzulHely

  left outer join SzeUgyfelCim KLH on KLH.UgyfelID = KU.UgyfelID and KLH.CimTipusID=1
  left outer join CimTelepules KLHTelep on KLHTelep.TelepulesID = KLH.TelepulesID
  left outer join CimOrszag KLHOrszag on KLHOrszag.OrszagID = KLHTelep.OrszagID  
  left outer join CimUtca KLHUtca on KLHUtca.UtcaID = KLH.UtcaID
  left outer join CimKozterJellege KLHJelleg on KLHJelleg.KozJellegID = KLHUtca.JellegID
  
  left outer join PTELL on PTELL.FelvetelID = F.FelvetelID
  left outer join PugyUtalasTipus on PugyUtalasTipus.PugyUtalasTipusID = F.UtalasTipusID

  left outer join SzeUgyfel JU on JU.UgyfelID = F.PFelvUgyfelID and  F.PFelvUgyfelID <> F.UgyfelID
  left outer join SzeUgyfelCim JLH on JLH.UgyfelID = JU.UgyfelID and JLH.CimTipusID=1
  left outer join CimTelepules JLHTelep on JLHTelep.TelepulesID = JLH.TelepulesID
  left outer join CimOrszag JLHOrszag on JLHOrszag.OrszagID = JLHTelep.OrszagID  
  left outer join CimUtca JLHUtca on JLHUtca.UtcaID = JLH.UtcaID
  left outer join CimKozterJellege JLHJelleg on JLHJelleg.KozJellegID = JLHUtca.JellegID
  left outer join CimTelepules JSzulHely on JSzulHely.TelepulesID = JU.SzulHely  
";

        /// <summary>
        /// Standalone query for EllSzunet periods covering a fixed day. A null Vege is replaced by
        /// a far-future sentinel, so an open-ended pause that started on or before that day counts.
        /// Rows are ordered by FelvetelID and then newest Kezdete first, so the first row for each
        /// FelvetelID is its latest qualifying pause. The trailing FelvetelID matches the key that
        /// ends the main selects. A row with a null Kezdete never matches, since BETWEEN with a
        /// null bound is not true.
        /// </summary>
        public static string SQL_SZUNETTABLA = @"
select 
  isnull(convert(VARCHAR(10), Kezdete, 102),'') Kezdete
  ,isnull(convert(VARCHAR(10), VarhatoVege, 102),'')
  ,isnull(convert(VARCHAR(10), Vege, 102),'')
  ,isnull(ElbirAzon,'')
  ,isnull(convert(VARCHAR(10), Jogero, 102),'') Jogero
  ,FelvetelID
from EllSzunet
where
  '2015.02.28' between Kezdete and isnull(Vege,'9900.01.01')
order by FelvetelID, Kezdete desc
";

        /// <summary>
        /// Filter for FHT records: EllFormaID must be in a fixed pair of IDs, the record must be
        /// paid on the fixed day, and the client must be active. The day has to fall between
        /// FolyositasDatum and MegszunesDatuma inclusive, with a null end read as open-ended. A
        /// null FolyositasDatum makes the test unknown and drops the row.
        /// </summary>
        public static string SQL_FHT_WHERE = @"
where
  F.EllFormaID in (2116, 2221)
  and '2015.03.01' between F.FolyositasDatum and isnull(F.MegszunesDatuma,'9900.01.01')
  and U.Aktiv = 1
";

        /// <summary>
        /// Filter for RSZS records in their own EllFormaID pair with an active client. A record is
        /// kept only if at least one of two things exists: a review in the fixed window that has a
        /// FelulvizsgOka, or a pause covering the fixed day, where an open end is allowed. The top
        /// 1 inside each EXISTS does not change the outcome, because EXISTS only tests whether any
        /// row exists.
        /// </summary>
        public static string SQL_RSZS_WHERE = @"
where
  F.EllFormaID in (2102,2222)
  /* and isnull(F.MegszunesDatuma,'9900.01.01') between '2015.01.01' and '2015.02.28' */
  and 
  (
    /* létezik felülvizsgálat */
    (exists 
        (
         select top 1 Z.Datum from EllFelulvizsgalat Z
         where 
           Z.FelvetelID = F.FelvetelID
           and Z.Datum between '2015.01.01' and '2015.02.28'
           and (Z.FelulvizsgOka is not null)
        )  
    )
    /* vagy létezik szünetelése */
    or
    (exists
        (
       select top 1 ZZ.Kezdete from EllSzunet ZZ
       where ZZ.FelvetelID = F.FelvetelID 
       and '2015.03.01' between ZZ.Kezdete and isnull(ZZ.Vege,'9900.01.01')
        )
    )
  )
  and U.Aktiv = 1
";

        /// <summary>
        /// Filter for closed FHT records: same EllFormaID pair, not paid on the fixed day, and a
        /// MegszunesDatuma inside a fixed range. Because MegszunesDatuma must fall in that range,
        /// open-ended records are excluded. A null FolyositasDatum makes the NOT test unknown, so
        /// such rows drop as well.
        /// </summary>
        public static string SQL_FHT_LEZART_WHERE = @"
where
  F.EllFormaID in (2116, 2221)
  and not ('2015.03.01' between F.FolyositasDatum and isnull(F.MegszunesDatuma,'9900.01.01'))
  and F.MegszunesDatuma between '2012.01.01' and '2015.02.28'
  and U.Aktiv = 1
";

        /// <summary>
        /// Filter for closed RSZS records: MegszunesDatuma must lie within the fixed range, so a
        /// null end excludes the row, and the client must be active. There must also be no review
        /// in the window with a FelulvizsgOka. Any record that has such a review is therefore
        /// picked up only by the review branch of SQL_RSZS_WHERE.
        /// </summary>
        public static string SQL_RSZS_LEZART_WHERE = @"
where
  F.EllFormaID in (2102,2222)
  /* and not ( isnull(F.MegszunesDatuma,'9900.01.01') between '2015.01.01' and '2015.02.28') */
  and F.MegszunesDatuma between '2012.01.01' and '2015.02.28'
  and not exists 
    (
     select top 1 Z.Datum from EllFelulvizsgalat Z
     where 
       Z.FelvetelID = F.FelvetelID
       and Z.Datum between '2015.01.01' and '2015.02.28'
       and (Z.FelulvizsgOka is not null)
    )  
  and U.Aktiv = 1
";

        /// <summary>
        /// Column list for family members, meant for SQL_CSALADJOIN and one of the CSALAD where
        /// strings; those end in ORDER BY and so must come last. The first column is the holder's
        /// identifier from FU, and the rest describe the member U and the member's type-1 address.
        /// The SzeRokoniAg name sets two columns: any name containing 'gyermek' gives 'gyermek' and
        /// everything else 'felnőtt', while names matching any of five patterns give 'igen' and
        /// others 'nem'. Either disability flag equal to 1 yields 'igen'. P.FelvetelID ends the
        /// row.
        /// </summary>
        public static string SQL_CSALADSELECT = @"
SELECT 
 isnull( REPLACE(REPLACE(FU.TAJSzam,'-',''),' ',''),'')
 ,isnull( REPLACE(REPLACE(U.TAJSzam,'-',''),' ',''),'')
 ,isnull(SzeTitulus.MEGNEVEZES,'')
 ,isnull(U.Vez_Nev,'')
 ,isnull(U.Uto_Nev,'')
 ,isnull(U.LeanyKoriVezNev,'')
 ,isnull(U.LeanykoriUtoNev,'')
 ,isnull(SzulHely.TelepulesNev,'')
 ,isnull(convert(VARCHAR(10), U.SzulIdo, 102),'')
 ,isnull(U.AnyjaVezNev,'')
 ,isnull(U.AnyjaUtoNev,'')
 ,case U.Neme 
   when '1' then 'férfi'
   when '2' then 'nő'
   else ''
  END
/* ,isnull( REPLACE(REPLACE(U.Adoszam,'-',''),' ',''),'') */
 ,isnull(SzeAllampolgarsag.MEGNEVEZES,'')
/* ,isnull(SzeMoTartozkodasJogcim.MEGNEVEZES,'') */
/* ,isnull(replace(replace(U.Szamlaszam,'-',''),' ',''),'') */
 ,isnull(LHOrszag.OrszagNev,'')
 ,isnull(LHTelep.IrSzam,'')
 ,isnull(LHTelep.TelepulesNev,'')
 ,isnull(LHUtca.KozteruletNev,'')
 ,isnull(LHJelleg.Megnevezes,'')
 ,isnull(LH.HazSz,'')
 ,isnull(LH.Epulet,'')
 ,isnull(LH.LepcsoHaz,'')
 ,isnull(LH.Emelet,'')
 ,isnull(LH.Ajto,'') 
 ,isnull(LH.Helyrajziszam,'')
 
 ,case 
    when SzeRokoniAg.MEGNEVEZES like '%gyermek%' then 'gyermek'
    else 'felnőtt'
  end 
 ,isnull( convert(int, P.Jovedelem), '')  
 ,case when
   SzeRokoniAg.MEGNEVEZES like '%családfő%'
   or SzeRokoniAg.MEGNEVEZES like '%házastárs%'
   or SzeRokoniAg.MEGNEVEZES like '%élettárs%'
   or SzeRokoniAg.MEGNEVEZES like '%gyermek%'
   or SzeRokoniAg.MEGNEVEZES like '%szülő%'
  then 'igen'
  else 'nem'
 end
,case when Fogyatekos = 1 or Fogytam = 1 then 'igen' else 'nem' end     
,P.FelvetelID
";
        /// <summary>
        /// FROM clause for the family query, starting at EllRSZSUgyfelParam P. Each parameter entry
        /// yields a row, so a member with several entries appears several times. EllFelvetel Q, its
        /// client FU and SzeRokoniAg are inner joins, so entries without a record, a holder or a
        /// kinship row are dropped. The member's lookups and address are left joins.
        /// </summary>
        public static string SQL_CSALADJOIN = @"
FROM EllRSZSUgyfelParam P
  inner join SzeUgyfel U on U.UgyfelID = P.UgyfelID
  left outer join SzeTitulus on SzeTitulus.ID = U.TitulusID
  left outer join CimTelepules SzulHely on SzulHely.TelepulesID = U.SzulHely
  left outer join SzeAllampolgarsag on SzeAllampolgarsag.ID = U.AllampolgarsagID
  left outer join SzeMoTartozkodasJogcim on SzeMoTartozkodasJogcim.ID = U.MoTartozkodasJogcimID
  
  left outer join SzeUgyfelCim LH on LH.UgyfelID = U.UgyfelID and LH.CimTipusID=1
  left outer join CimTelepules LHTelep on LHTelep.TelepulesID = LH.TelepulesID
  left outer join CimOrszag LHOrszag on LHOrszag.OrszagID = LHTelep.OrszagID  
  left outer join CimUtca LHUtca on LHUtca.UtcaID = LH.UtcaID
  left outer join CimKozterJellege LHJelleg on LHJelleg.KozJellegID = LHUtca.JellegID

  inner join EllFelvetel Q on Q.FelvetelID = P.FelvetelID
  inner join SzeUgyfel FU on FU.UgyfelID = Q.UgyfelID  
  inner join SzeRokoniAg on SzeRokoniAg.ID = P.RokoniagID  
";

        /// <summary>
        /// Family filter for FHT: keeps entries whose FelvetelID belongs to a record in the FHT
        /// EllFormaID pair that is paid on the fixed day, and requires the member U to be active.
        /// The holder FU's Aktiv flag is not tested here. Rows come out newest EloirasDatum first.
        /// </summary>
        public static string SQL_FHTCSALAD_WHERE = @"
where 
P.FelvetelID in
  (
  select Z.FelvetelID from EllFelvetel Z
  where 
    Z.EllFormaID in (2116, 2221)
    and '2015.03.01' between Z.FolyositasDatum and isnull(Z.MegszunesDatuma,'9900.01.01')
  )
and U.Aktiv=1
order by P.EloirasDatum desc
";
        /// <summary>
        /// Family filter for RSZS: the record must have ended inside the fixed window, where a null
        /// end becomes the far-future sentinel and is excluded. It must also have a review in the
        /// window with a FelulvizsgOka. The alias F here is local to the subquery and unrelated to
        /// the F of SQL_JOIN.
        /// </summary>
        public static string SQL_RSZSCSALAD_WHERE = @"
where 
P.FelvetelID in
  (
  select F.FelvetelID from EllFelvetel F
  where 
      F.EllFormaID in (2102,2222)
      and isnull(F.MegszunesDatuma,'9900.01.01') between '2015.01.01' and '2015.02.28'
      and exists 
        (
         select top 1 Z.Datum from EllFelulvizsgalat Z
         where 
           Z.FelvetelID = F.FelvetelID
           and Z.Datum between '2015.01.01' and '2015.02.28'
           and (Z.FelulvizsgOka is not null)
        )
  ) 
and U.Aktiv=1
order by P.EloirasDatum desc
";

        /// <summary>
        /// Family filter for closed FHT records: EllFormaID must be in the FHT pair and the record
        /// must not be paid on the fixed day. Unlike SQL_FHT_LEZART_WHERE, no end-date range is
        /// applied. A record with a null FolyositasDatum leaves the NOT test unknown and is
        /// excluded.
        /// </summary>
        public static string SQL_FHTCSALADLEZART_WHERE = @"
where 
P.FelvetelID in
  (
  select Z.FelvetelID from EllFelvetel Z
  where 
    Z.EllFormaID in (2116, 2221)
    and not ( '2015.03.01' between Z.FolyositasDatum and isnull(Z.MegszunesDatuma,'9900.01.01') )
  )
and U.Aktiv=1
order by P.EloirasDatum desc
";
        /// <summary>
        /// Family filter for closed RSZS records: the record's end date, with an open end read as
        /// the sentinel, must lie outside the fixed window, and there must be no review in the
        /// window with a FelulvizsgOka. Example: an open-ended record without such a review
        /// qualifies, because the sentinel lies outside the window.
        /// </summary>
        public static string SQL_RSZSCSALADLEZART_WHERE = @"
where 
P.FelvetelID in
  (
  select F.FelvetelID from EllFelvetel F
  where 
      F.EllFormaID in (2102,2222)
      and not ( isnull(F.MegszunesDatuma,'9900.01.01') between '2015.01.01' and '2015.02.28')
      and not exists 
        (
         select top 1 Z.Datum from EllFelulvizsgalat Z
         where 
           Z.FelvetelID = F.FelvetelID
           and Z.Datum between '2015.01.01' and '2015.02.28'
           and (Z.FelulvizsgOka is not null)
        )
  ) 
and U.Aktiv=1
order by P.EloirasDatum desc
";


        /// <summary>
        /// Column list for requests, paired with SQL_ELUTASITAS_JOIN. Personal, address and
        /// requester columns repeat the pattern of SQL_SELECT, including the KU-or-U fallback. The
        /// request columns carry BeadasDatuma, AllapotDatum, JogeroreEmelkedesDatuma,
        /// PTELL.ElutasitasAzon and ElutIktatoSzam, and empty strings fill positions that have no
        /// request data. The tail returns '' aliased as FolyositasDatum and HatJogero and 0 as
        /// FelulvFoly, names also used in SQL_SELECT. It ends with K.KerelemID instead of
        /// FelvetelID. It contains no FHT/RSZS markers, so getSQL leaves it unchanged.
        /// </summary>
        public static string SQL_ELUTASITAS_SELECT = @"
select
 isnull( REPLACE(REPLACE(U.TAJSzam,'-',''),' ',''),'')
 ,isnull(SzeTitulus.MEGNEVEZES,'')
 ,isnull(U.Vez_Nev,'')
 ,isnull(U.Uto_Nev,'')
 ,isnull(U.LeanyKoriVezNev,'')
 ,isnull(U.LeanykoriUtoNev,'')
 ,isnull(SzulHely.TelepulesNev,'')
 ,isnull(convert(VARCHAR(10), U.SzulIdo, 102),'')
 ,isnull(U.AnyjaVezNev,'')
 ,isnull(U.AnyjaUtoNev,'')
 ,case U.Neme 
   when '1' then 'férfi'
   when '2' then 'nő'
   else ''
  END
 ,isnull( REPLACE(REPLACE(U.Adoszam,'-',''),' ',''),'')
 ,isnull(SzeAllampolgarsag.MEGNEVEZES,'')
 ,isnull(SzeMoTartozkodasJogcim.MEGNEVEZES,'')
 ,isnull(replace(replace(U.Szamlaszam,'-',''),' ',''),'')   
 ,isnull(LHOrszag.OrszagNev,'')
 ,isnull(LHTelep.IrSzam,'')
 ,isnull(LHTelep.TelepulesNev,'')
 ,isnull(LHUtca.KozteruletNev,'')
 ,isnull(LHJelleg.Megnevezes,'')
 ,isnull(LH.HazSz,'')
 ,isnull(LH.Epulet,'')
 ,isnull(LH.LepcsoHaz,'')
 ,isnull(LH.Emelet,'')
 ,isnull(LH.Ajto,'') 
 ,isnull(LH.Helyrajziszam,'')
 ,case LH.Elsodleges when 1 then 'igen' else 'nem' end
 
 ,isnull(THOrszag.OrszagNev,'')
 ,isnull(THTelep.IrSzam,'')
 ,isnull(THTelep.TelepulesNev,'')
 ,isnull(THUtca.UtcaNev,'')
 ,isnull(THJelleg.Megnevezes,'')
 ,isnull(TH.HazSz,'')
 ,isnull(TH.Epulet,'')
 ,isnull(TH.LepcsoHaz,'')
 ,isnull(TH.Emelet,'')
 ,isnull(TH.Ajto,'') 
 ,isnull(TH.Helyrajziszam,'')
 ,case TH.Elsodleges when 1 then 'igen' else 'nem' end
 
 ,isnull(U.Telefon,'')
 ,isnull(U.Mobil,'')
 ,isnull(U.EMail,'')
 
 ,
 case 
   when KU.UgyfelID is not null then isnull(KU.TAJSzam,'')
   else ISNULL(U.TajSzam,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KSzeTitulus.MEGNEVEZES,'')
   else ISNULL(SzeTitulus.MEGNEVEZES,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KU.Vez_Nev,'')
   else ISNULL(U.Vez_Nev,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KU.Uto_Nev,'')
   else ISNULL(U.Uto_Nev,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KU.LeanyKoriVezNev,'')
   else ISNULL(U.LeanyKoriVezNev,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KU.LeanykoriUtoNev,'')
   else ISNULL(U.LeanykoriUtoNev,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KSzulHely.TelepulesNev,'')
   else ISNULL(SzulHely.TelepulesNev,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(convert(VARCHAR(10), KU.SzulIdo, 102),'')
   else ISNULL(convert(VARCHAR(10), U.SzulIdo, 102),'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KU.AnyjaVezNev,'')
   else ISNULL(U.AnyjaVezNev,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KU.AnyjaUtoNev,'')
   else ISNULL(U.AnyjaUtoNev,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull((case KU.Neme  when '1' then 'férfi' when '2' then 'nő' else '' END),'')
   else ISNULL((case U.Neme  when '1' then 'férfi' when '2' then 'nő' else '' END),'')
 end  
 ,
 case 
   when KU.UgyfelID is not null then isnull(KLHOrszag.OrszagNev,'')
   else ISNULL(LHOrszag.OrszagNev,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KLHTelep.IrSzam,'')
   else ISNULL(LHTelep.IrSzam,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KLHTelep.TelepulesNev,'')
   else ISNULL(LHTelep.TelepulesNev,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KLHUtca.KozteruletNev,'')
   else ISNULL(LHUtca.KozteruletNev,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KLHJelleg.Megnevezes,'')
   else ISNULL(LHJelleg.Megnevezes,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KLH.HazSz,'')
   else ISNULL(LH.HazSz,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KLH.Epulet,'')
   else ISNULL(LH.Epulet,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KLH.LepcsoHaz,'')
   else ISNULL(LH.LepcsoHaz,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KLH.Emelet,'')
   else ISNULL(LH.Emelet,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KLH.Ajto,'')
   else ISNULL(LH.Ajto,'')
end
 ,
 case 
   when KU.UgyfelID is not null then isnull(KLH.Helyrajziszam,'')
   else ISNULL(LH.Helyrajziszam,'')
end 
,''
,ISNULL(PTELL.EllatasAzon,'')
,isnull(convert(VARCHAR(10), K.BeadasDatuma, 102),'')
,isnull(convert(VARCHAR(10), K.AllapotDatum, 102),'') ElutKelte
,isnull(convert(VARCHAR(10), K.JogeroreEmelkedesDatuma, 102),'') JogeroreEmelkedesDatuma
,PTELL.ElutasitasAzon
,''
,''
,''
,''
,''
,isnull(K.ElutIktatoSzam,'') ElutIktatoSzam
,''
,''
,''
,''
,''
,''
,''
,'' 
,''
,''
,''
,''
,''
,''
,''
,''
,''
,''
,''
,''
,''
,''
,''
,''
,''
,''

,'','' FolyositasDatum,'' HatJogero, 0 FelulvFoly
,K.KerelemID
";

        /// <summary>
        /// FROM clause for requests, starting at EllKerelem K with an inner join to its client U;
        /// addresses and the requester KU are left joins, as in SQL_JOIN. PTELL is matched on
        /// KerelemID here, not FelvetelID. Several matching PTELL rows, or several addresses of one
        /// type, multiply the row.
        /// </summary>
        public static string SQL_ELUTASITAS_JOIN = @"
from
  EllKerelem K
  inner join SzeUgyfel U on U.UgyfelID = K.UgyfelID
  left outer join SzeTitulus on SzeTitulus.ID = U.TitulusID
  left outer join CimTelepules SzulHely on SzulHely.TelepulesID = U.SzulHely
  left outer join SzeAllampolgarsag on SzeAllampolgarsag.ID = U.AllampolgarsagID
  left outer join SzeMoTartozkodasJogcim on SzeMoTartozkodasJogcim.ID = U.MoTartozkodasJogcimID
  
  left outer join SzeUgyfelCim LH on LH.UgyfelID = U.UgyfelID and LH.CimTipusID=1
  left outer join CimTelepules LHTelep on LHTelep.TelepulesID = LH.TelepulesID
  left outer join CimOrszag LHOrszag on LHOrszag.OrszagID = LHTelep.OrszagID  
  left outer join CimUtca LHUtca on LHUtca.UtcaID = LH.UtcaID
  left outer join CimKozterJellege LHJelleg on LHJelleg.KozJellegID = LHUtca.JellegID
  
  left outer join SzeUgyfelCim TH on TH.UgyfelID = U.UgyfelID and TH.CimTipusID=2
  left outer join CimTelepules THTelep on THTelep.TelepulesID = TH.TelepulesID
  left outer join CimOrszag THOrszag on THOrszag.OrszagID = THTelep.OrszagID  
  left outer join CimUtca THUtca on THUtca.UtcaID = TH.UtcaID
  left outer join CimKozterJellege THJelleg on THJelleg.KozJellegID = THUtca.JellegID
  
  left outer join SzeUgyfel KU on KU.UgyfelID = K.KerelmezoID
  left outer join SzeTitulus KSzeTitulus on KSzeTitulus.ID = KU.TitulusID
  left outer join CimTelepules KSzulHely on KSzulHely.TelepulesID = KU.SzulHely

  left outer join SzeUgyfelCim KLH on KLH.UgyfelID = KU.UgyfelID and KLH.CimTipusID=1
  left outer join CimTelepules KLHTelep on KLHTelep.TelepulesID = KLH.TelepulesID
  left outer join CimOrszag KLHOrszag on KLHOrszag.OrszagID = KLHTelep.OrszagID  
  left outer join CimUtca KLHUtca on KLHUtca.UtcaID = KLH.UtcaID
  left outer join CimKozterJellege KLHJelleg on KLHJelleg.KozJellegID = KLHUtca.JellegID
  
  left outer join PTELL on PTELL.KerelemID = K.KerelemID
";

        /// <summary>
        /// Requests in the FHT EllFormaID pair whose Allapot is 'N' or 'M', with an active client.
        /// No date bound is applied, so every such request on file is returned.
        /// </summary>
        public static string SQL_ELUTASITAS_FHT_WHERE = @"
where
  K.EllFormaID in (2116, 2221)
  and K.Allapot in ('N','M')
  and U.Aktiv = 1
";

        /// <summary>
        /// Same filter for the RSZS EllFormaID pair, with the same Allapot codes and no date bound.
        /// </summary>
        public static string SQL_ELUTASITAS_RSZS_WHERE = @"
where
  K.EllFormaID in (2102,2222)
  and K.Allapot in ('N','M')
  and U.Aktiv = 1
";

        /// <summary>
        /// Workbook file name with no directory part; how the file is located is up to the caller.
        /// </summary>
        public static string SablonFile = "ImportFHT.xlsx";
    }
}
