/*
 * Holds fixed lookup tables for the pages and two helpers that reshape them. Each table is a
 * static readonly string[,] whose rows put a display label in column 0 and a short code in column
 * 1; some tables add a third column holding "1" or "0". The tables sit in nested static classes,
 * one per topic, and are built once when the type initializes, so every caller shares the same
 * array instances. toView turns any table into parenthesised SQL text for a derived table of code
 * and label pairs. ToArray3List copies the rows of a three-column table into a list of arrays.
 */
using System;
using System.Collections.Generic;

namespace kozszolgalati.pages.GyamHivatal.Common
{
    /// <summary>
    /// Has no instance state; everything is reached through the type name. Several nested classes
    /// declare fields with the same name, such as MegszOka and Intezkedes, so references must name
    /// the enclosing class to pick the right table.
    /// </summary>
    public static class ListaData
    {
        /// <summary>
        /// Builds text of the form "(select ... union ALL select ...)" with one select per table
        /// row. Column 1 (the code) goes into the idfield column and column 0 (the label) into
        /// namefield. Only the first two columns are read, so three-column tables work too and
        /// their third column is dropped. idfield and namefield are copied into the SQL as raw
        /// text.
        /// </summary>
        public static string toView(string[,] view, string idfield = "id", string namefield = "nev")
        {
            // The opening parenthesis and the closing one added after the loop let the caller
            // place the result directly after FROM or JOIN as a subquery.
            string ret = "(\r";
            // GetLength(0) is the row count. With zero rows the loop is skipped and the result is
            // just "(\r) \r" with no select inside.
            for (int i = 0; i < view.GetLength(0); i++)
            {
                // Only the first select names its columns, because a UNION takes its column names
                // from its first branch. Example with Common.InditasTipusok: row 0 gives "select
                // 'K' id, 'Kérelemből megindítva' nev", and row 1 gives "union ALL select 'H',
                // 'Hivatal által megindítva'". UNION ALL keeps every row, including rows with a
                // repeated label.
                if (i==0)
                    ret += String.Format("select '{0}' {2}, '{1}' {3} \r", view[i, 1], view[i, 0], idfield, namefield);
                else
                    ret += String.Format("union ALL select '{0}', '{1}' \r", view[i, 1], view[i, 0]);
            }
            // Each piece ends in "\r", so the produced statement spans several lines when logged.
            ret += ") \r";
            return ret;
        }

        /// <summary>
        /// Turns each table row into its own string[3] of label, code and third-column value,
        /// keeping the row order. An empty table gives an empty list.
        /// </summary>
        public static List<string[]> ToArray3List(string[,] mit)
        {
            List<string[]> ret = new List<string[]>();
            // The loop runs over the rows only; the column count is never checked, so the loop
            // body assumes at least three columns.
            for (int i=0;i<mit.GetLength(0);i++)
            {
                // A fresh array per row means that changing one list item leaves the source table
                // and the other items untouched. The strings themselves are shared with the table.
                string[] item = new string[3];
                item[0] = mit[i, 0];
                item[1] = mit[i, 1];
                // Reading column 2 of a two-column table such as Common.BirosagiDontes throws
                // IndexOutOfRangeException on the first row. Only tables declared with three
                // values per row can be passed here.
                item[2] = mit[i, 2];
                ret.Add(item);
            }
            // The list holds one entry per table row, at the same index as in the table.
            return ret;
        }

        #region Common
        /// <summary>
        /// Groups tables used across several case types, plus nested classes for representatives,
        /// requests and reviews. It is reached as ListaData.Common, separate from the namespace
        /// segment of the same name.
        /// </summary>
        public static class Common
        {
            /// <summary>
            /// Follows the layout most tables here share: a blank leading row with a one-space
            /// label and an empty code, then the real choices, here H and E.
            /// </summary>
            public static readonly string[,] BirosagiDontes = {
               { " ","" }
               , { "helyt ad", "H" }
               , { "elutasít", "E" } 
            };
            /// <summary>
            /// Has no blank leading row, only K and H. toView on it gives exactly two selects, as
            /// traced in toView.
            /// </summary>
            public static readonly string[,] InditasTipusok = {
               { "Kérelemből megindítva","K" }
               , { "Hivatal által megindítva","H" }
            };
            /// <summary>
            /// Blank leading row followed by codes F, L and I.
            /// </summary>
            public static readonly string[,] EljarasAllapot = {
               { " ","" }
               , { "Folyamatban", "F" }
               , { "Lezárva", "L" }
               , { "Illetékességből áthelyezve", "I" }
            };
            /// <summary>
            /// Starts with a "---" label and "-" code instead of the blank row, followed by the K
            /// row from InditasTipusok alone.
            /// </summary>
            public static readonly string[,] InditasTipusok_Kerelem = {
               { "---","-" }
               , { "Kérelemből megindítva","K" }
            };
            /// <summary>
            /// Has the same "---"/"-" leading row as InditasTipusok_Kerelem, followed only by the H
            /// row from InditasTipusok.
            /// </summary>
            public static readonly string[,] InditasTipusok_Hivatal = {
               { "---","-" }
               , { "Hivatal által megindítva","H" }
            };
            /// <summary>
            /// Blank row plus five codes: H, E, V, N and I. Both V and N labels start with the same
            /// word, so the code, not the label prefix, tells them apart.
            /// </summary>
            public static readonly string[,] HatarozatVegzes = {
               { " ","" }
               , {"Határozat", "H"}
               , {"Egyezséget jóváhagyó határozat", "E"}
               , {"Végzés: jogorvoslattal megtámadható", "V"}
               , {"Végzés: jogorvoslattal nem megtámadható", "N"}
               , {"Közbenső intézkedés", "I"}
            };
            /// <summary>
            /// Blank row followed by codes A to D in order.
            /// </summary>
            public static readonly string[,] GondnokJogviszonya = {
               { " ","" }
               , {"közszolgálati jogviszonyban álló","A"}
               , {"munkaviszonyban álló","B"}
               , {"egyéb jogviszonyban álló","C"}
               , {"nem hivatásos","D"}
            };
            /// <summary>
            /// Holds only the blank leading row. toView turns it into a single select with no union
            /// branch.
            /// </summary>
            public static readonly string[,] EmptyList = {
               { " ","" } 
            };

            #region Kepviselo
            /// <summary>
            /// Holds two representative tables with different layouts: two columns in
            /// KepviseloTitulusok and three in KepviseloTitulusokExt.
            /// </summary>
            public static class Kepviselo
            {
                /// <summary>
                /// Two columns only, so it can go to toView but not to ToArray3List. Its codes are
                /// O, K, M and V after the blank row.
                /// </summary>
                public static readonly string[,] KepviseloTitulusok = {
                    { " ","" }
                    ,{ "Szülő","O"}
                    ,{ "Gondnok","K"}
                    ,{ "Gyám","M"}
                    ,{ "Vagyonkezelő eseti gondnok", "V"}
                };
                /// <summary>
                /// Three columns: 22 rows after the blank row, with "0" in the third column for
                /// codes B, C, G, H, K and L and "1" everywhere else. It has both lowercase g and e
                /// and uppercase G and E as separate codes, so any comparison of codes must be
                /// case-sensitive, or two rows would match.
                /// </summary>
                public static readonly string[,] KepviseloTitulusokExt = { 
                    { " ","", "1" }
                    ,{ "Szülő","A", "1"}
                    ,{ "Hivatásos gyám","B", "0"}
                    ,{ "Gyermekvédelmi gyám","Q", "1"}
                    ,{ "Nem hivatásos Gyám","C", "0"}
                    ,{ "Vagyonkezelő eseti gondnok", "D", "1"}
                    ,{ "Ügygondnok", "E", "1"}
                    ,{ "Eseti gondnok", "F", "1"}
                    ,{ "Ideiglenes gondnok", "G", "0"}
                    ,{ "Méhmagzat gondnoka", "H", "0"}
                    ,{ "Méhmagzat gyámja", "R", "1"}
                    ,{ "Nevezett gyám", "S", "1"}
                    ,{ "Rendelt gyám", "T", "1"}
                    ,{ "Családba fogadó gyám", "V", "1"}
                    ,{ "Ügyei vitelében akadályozott személy gondnoka", "I", "1"}
                    ,{ "Zárgondnok", "J", "1"}
                    ,{ "Kizáró gondnokság", "K", "0"}
                    ,{ "Korlátozó gondnokság", "L", "0"}
                    ,{ "Helyettes gondnok", "N", "1"}
                    ,{ "Többes gondnok", "O", "1"}
                    ,{ "Gondnok", "g", "1"}
                    ,{ "Eseti gyám", "e", "1"}
                    ,{ "Egyéb", "P", "1"}
                };
            }
            #endregion

            #region Kerelem
            /// <summary>
            /// Holds only the request decision table.
            /// </summary>
            public static class Kerelem
            {
                /// <summary>
                /// Blank row plus codes A and B.
                /// </summary>
                public static readonly string[,] Dontes = {
                    { " ","" }
                    ,{ "elutasító","A"}
                    ,{ "engedélyező","B"}
                };
            }
            #endregion

            #region Felulvizsgalat
            public static class Felulvizsgalat
            { 
                /// <summary>
                /// Blank row and codes A, B and C. Gondnoksag.IteletEredmenye repeats the same
                /// labels and codes as a separate array.
                /// </summary>
                public static readonly string[,] FelulvEredmeny = {
                      { " ","" }
                    , { "fenntart", "A" }
                    , { "megváltoztat", "B" }
                    , { "megszüntet", "C" }
                };
                /// <summary>
                /// Blank row plus codes A and B.
                /// </summary>
                public static readonly string[,] FelulvVegzoSzerv = {
                      { " ","" }
                    , { "Gyámhivatal", "A" }
                    , { "Bíróság", "B" }
                };
            }
            #endregion
        }
        #endregion

        #region VedelembeVetel
        /// <summary>
        /// Groups the tables for the case type named by this class.
        /// </summary>
        public static class VedelembeVetel
        {
            /// <summary>
            /// Codes are not in alphabetical order: A, C, then B. Row order, not code order,
            /// decides the order toView and ToArray3List produce.
            /// </summary>
            public static readonly string[,] DontesTipusok = {
                { " ","" }
                ,{ "kérelmet elutasít","A"}
                ,{ "hivatalból indított eljárást megszüntet","C"}
                ,{ "gyermeket védelembe vesz","B"}
             };
            /// <summary>
            /// Blank row followed by codes A, B and C.
            /// </summary>
            public static readonly string[,] KoznevelesiTipusok = {
                { " ","" }
                ,{ "iskola","A"}
                ,{ "óvoda","B"}
                ,{ "kollégium","C"}
            };
            /// <summary>
            /// Three columns with "1" in every row, including the blank one. It fits ToArray3List.
            /// Gyamsag.MegszOka and Gondnoksag.MegszOka are different two-column arrays with the
            /// same field name.
            /// </summary>
            public static readonly string[,] MegszOka = {
                { " ","", "1" }
                ,{ "a gyermek nagykorúvá válása","A", "1"}
                ,{ "a gyermek családban történő nevelkedése védelembe vétel nélkül is biztosítható","B", "1"}
                ,{ "a gyermek ideiglenes hatályú elhelyezését vagy nevelésbe vételét rendelték el","C", "1"}
                ,{ "a fiatalkorú szabadságvesztését vagy javítóintézeti nevelését tölti","D", "1"}
                ,{ "a fiatalkorú kérelmére","E", "1"}
                ,{ "ha a védelembe vétel a nevelésbe vétel elrendelésével, a megelőző pártfogás fenntartása mellett szűnt meg","F", "1"}
                ,{ "testvérek külön élnek","G", "1"}
            };

        
        }
        #endregion

        #region CsaladiJogallas
        public static class CsaladiJogallas
        {
            /// <summary>
            /// Blank row followed by codes K, T and B. The letters are not sequential.
            /// </summary>
            public static readonly string[,] AzApaJogallasa = {
                { " ","" }
                ,{ "képzelt személy","K"}
                ,{ "teljes hatályú apai elismerő nyilatkozatot tett","T"}
                ,{ "bírósági döntéssel megáll","B"}
            };
            /// <summary>
            /// Blank row followed by codes A to D.
            /// </summary>
            public static readonly string[,] RendezesMod = {
                { " ","" }
                ,{ "Teljes hatályú apai elismerés","A"}
                ,{ "Képzelt apa, anya megállapítása","B"}
                ,{ "Apaság (anyaság) bíróság általi megállapítása","C"}
                ,{ "Apaság (anyaság) vélelmének megdöntése iránti per","D"}
            };
        }
        #endregion

        #region IdeigElh
        public static class IdeigElh
        {
            /// <summary>
            /// Blank row followed by codes A, B and C.
            /// </summary>
            public static readonly string[,] KireVonatkozik = {    
                { " ","" }
                ,{ "apa","A"}
                ,{ "anya","B"}
                ,{ "anya és apa","C"}
            };
            /// <summary>
            /// Eight codes after the blank row, one of them the digit "3". Code consumers must
            /// treat codes as strings, not assume letters.
            /// </summary>
            public static readonly string[,] GondozasTipusok = {    
                { " ","" }
                ,{ "különélő szülő","H"}
                ,{ "egyéb személy","3"}
                ,{ "nevelőszülő","N"}
                ,{ "gyermekotthon","O"}
                ,{ "Szt. hatálya alá tartozó fogyatékosok és pszichiátriai betegek otthonában","M"}
                ,{ "leendő örökbefogadó szülő","L"}
                ,{"büntetés végrehajtási intézet", "B"}
                ,{"javítóintézet", "J"}
            };
            /// <summary>
            /// Blank row followed by codes A, B and C. The labels of A and B match those in
            /// KireVonatkozik.
            /// </summary>
            public static readonly string[,] BirosagiElhelyezes = {
                { " ","" }
                ,{ "apa","A"}
                ,{ "anya","B"}
                ,{ "harmadik személy","C"}
            };
            /// <summary>
            /// Three columns, all "1". The codes are A, C, F, V and M, not a continuous run of
            /// letters.
            /// </summary>
            public static readonly string[,] FelulvUtanEredmeny2 = {
                { " ","", "1" }
                ,{ "nevelésbe vétel fenntartása","A", "1"}
                ,{ "családba fogadás","C", "1"}
                ,{ "örökbefogadás","F", "1"}
                ,{ "családba visszahelyezés","V", "1"}
                ,{ "gondozási hely megváltoztatása","M", "1"}
            };
            /// <summary>
            /// Blank row followed by codes A and B.
            /// </summary>
            public static readonly string[,] StatEljMegszunt = {
                { " ","" }
                ,{ "intézkedés nélkül (hazaadással)","A"}
                ,{ "intézkedéssel","B"}
            };
            /// <summary>
            /// Three columns, all "1". Code E comes before D in the row order.
            /// </summary>
            public static readonly string[,] StatEljMegszuntIntezkedessel = {
                { " ","", "1" }
                ,{ "hazaadással","A", "1"}
                ,{ "családbafogadással","B", "1"}
                ,{ "harmadik személynél történő elhelyezéssel","C", "1"}
                ,{ "nevelésbe vétellel","E", "1"}
                ,{ "örökbefogadással","D", "1"}
            };
        }
        
        #endregion

        #region NevelesbeVetel
        /// <summary>
        /// Groups the tables for the case type named by this class, including placement subtypes.
        /// </summary>
        public static class NevelesbeVetel
        { 
            /// <summary>
            /// Three columns. Only code H has "0" in the third column; the blank row and the other
            /// four codes have "1".
            /// </summary>
            public static readonly string[,] KepvJelleg = {
                { " ","", "1"}
                ,{ "nevelőszülő","N", "1"}
                ,{ "vagyonkezelésre is jogosult nevelőszülő","V", "1"}
                ,{ "gyermekotthon vezetője","G", "1"}
                ,{ "hivatásos gyám","H", "0"}
                ,{ "gyermekvédelmi gyám","A", "1"}
            };

            /// <summary>
            /// Blank row followed by codes N, K, S and X.
            /// </summary>
            public static readonly string[,] GondSzuks = {
                { " ","" }
                ,{ "általános","N"}
                ,{ "különleges","K"}
                ,{ "speciális","S"}
                ,{ "kettős szükségletű","X"}
            };
            /// <summary>
            /// Blank row followed by codes S, O and F. Utogondozas.ELhelyezes reuses these three
            /// codes and adds U and L.
            /// </summary>
            public static readonly string[,] ELhelyezes = {
                { " ","" }
                ,{ "nevelőszülőnél","S"}
                ,{ "gyermekotthonban, lakásotthonban ","O"}
                ,{ "fogyatékosok és pszichiátriai betegek otthonában","F"}
            };
            /// <summary>
            /// Blank row followed by codes A to D. The codes restart at A, so they only have
            /// meaning together with this table, not with ELhelyezes.
            /// </summary>
            public static readonly string[,] ELhelyezes_NSZ = {
                { " ","" }
                ,{ "nevelőszülő","A" }
                ,{ "különleges nevelőszülő","B" }
                ,{ "lakásottohon","C" }
                ,{ "speciális nevelőszülő","D" }
            };
            /// <summary>
            /// Blank row followed by codes A to H, eight entries. Two labels end in a trailing
            /// space that toView copies into the SQL literal.
            /// </summary>
            public static readonly string[,] ELhelyezes_GYO = {
                { " ","" }
                ,{ "gyermekotthon","A" }
                ,{ "központi speciális gyermekotthon","B" }
                ,{ "központi speciális gyermekotthonnak nem minősülő speciális gyermekotthon ","C" }
                ,{ "különleges gyermekotthon","D" }
                ,{ "speciális lakásotthon","E" }
                ,{ "különleges lakásotthon","F" }
                ,{ "kizárólag kísérő nélküli kiskorúakat ellátó gyermekotthon","G" }
                ,{ "lakásotthon","H" }
            };

            /// <summary>
            /// Blank row followed by codes A and B.
            /// </summary>
            public static readonly string[,] SzuloiFelJog = {
                { " ","" }
                ,{ "Szünetel","A" }
                ,{ "Megszűnt","B" }
            };

            /// <summary>
            /// Has no blank leading row: eleven codes, A to K, start at the first row.
            /// </summary>
            public static readonly string[,] SzuloKapcs_GyermJogallas_Stat = {
                { "a vér szerinti szülei házastársként együtt élnek","A" }
                ,{ "a vér szerinti szülei élettársként együtt élnek","B" }
                ,{ "a vér szerinti anya nem az apával él házasságban","C" }
                ,{ "a vér szerinti anya nem az apával él élettársként","D" }
                ,{ "a vér szerinti apa nem az anyával él házasságban","E" }
                ,{ "a vér szerinti apa nem az anyával él élettársként","F" }
                ,{ "anya egyedül neveli","G" }
                ,{ "apa egyedül neveli","H"}
                ,{ "teljesen árva gyermek","I" }
                ,{ "gyámság alatt áll","J" }
                ,{ "más személy gondozásában áll, aki nem volt gyámja","K" }
            };
        }
        #endregion

        #region Gyamsag
        /// <summary>
        /// Groups the guardianship tables.
        /// </summary>
        public static class Gyamsag
        {
            /// <summary>
            /// Marked with ObsoleteAttribute, so every reference to it is flagged with the
            /// attribute's message. The data itself stays readable.
            /// </summary>
            [Obsolete("2014-től")]
            public static readonly string[,] Gyamok = { 
                { " ","" }
                , { "Gyám","A" }
                , { "Hivatásos gyám","H" }
                , { "Családba fogadó gyám","B" }
            };
            /// <summary>
            /// Blank row followed by codes A to D.
            /// </summary>
            public static readonly string[,] GyamFoTipus = { 
                 { " ","" } 
                , { "nevezett gyám","A" } 
                , { "rendelt gyám","B" } 
                , { "gyermekvédelmi gyám","C" }
                , { "helyettes gyermekvédelmi gyám","D" }
            };
            /// <summary>
            /// Blank row followed by codes A, B and C.
            /// </summary>
            public static readonly string[,] GyamTipus = { 
                 { " ","" } 
                , { "harmadik személy","A" } 
                , { "nevelőszülő","B" } 
                , { "gyermekotthon vezetője","C" }
            };
            /// <summary>
            /// Has no blank leading row: nine codes, A to I.
            /// </summary>
            public static readonly string[,] GyamrendelesOka = {
                { "a szülő cselekvőképtelen vagy korlátozottan cselekvőképes","A"}
                ,{"a szülő ismeretlen helyen távol van, vagy ténylegesen akadályozva van","B"}
                ,{"a bíróság a gyermeket harmadik személynél helyezte el","C"}
                ,{"a gyermeket nevelésbe vették","D"}
                ,{"a gyermeket családba fogadták","E"}
                ,{"a bíróság megszüntette a szülő felügyeleti jogát","F"}
                ,{"a szülő hozzájárult gyermeke örökbefogadásához","G"}
                ,{"a gyermeket az anyával büntetés végrehajtási intézetben helyezték el","H"}
                ,{"a gyermeket az anyával javítóintézetben helyezték el","I"}
            };
            /// <summary>
            /// Blank row followed by codes A, B and C.
            /// </summary>
            public static readonly string[,] MegszOka = {
                { " ","" }
                , { "A gyámság alatt álló meghal","A"}
                , { "A gyámság alatt álló szülői felügyelet alá kerül","B"}
                , { "A gyámság alatt álló nagykorúságát eléri","C"}
            };
            /// <summary>
            /// Has no blank row and uses the same K and H codes as Common.InditasTipusok, but with
            /// a different first label.
            /// </summary>
            public static readonly string[,] Meginditva = {
                { "Bejelentésre megindítva","K" }
                ,{ "Hivatal által megindítva","H" }
            };

        }
        #endregion

        #region Gondnoksag
        /// <summary>
        /// Groups the tables for the case type named by this class.
        /// </summary>
        public static class Gondnoksag
        {
            /// <summary>
            /// Blank row followed by codes C, G, D and Z, not in alphabetical order.
            /// </summary>
            public static readonly string[,] Gondnokok = {
                 { " ","" } 
                , { "Ideiglenes gondnok","C" } 
                , { "Gondnok","G" } 
                , { "Hivatásos gondnok","D" } 
                , { "Zárgondnok","Z" } 
            };
            /// <summary>
            /// Blank row followed by codes A and B.
            /// </summary>
            public static readonly string[,] GondnTipusa = {
                 { " ","" } 
                , { "kizáró", "A" } 
                , { "korlátozó", "B" } 
            };
            /// <summary>
            /// Blank row followed by codes A and B. The codes repeat those of GondnTipusa, so the
            /// table in use decides what a stored A or B refers to.
            /// </summary>
            public static readonly string[,] GondnTipusaKorlatozo = {
                 { " ","" } 
                , { "általánosan korlátozó", "A" } 
                , { "ügycsoportos korlátozó", "B" } 
            };
            /// <summary>
            /// Three columns, "1" in all eleven rows. The codes run from A to J.
            /// </summary>
            public static readonly string[,] GondnEllato = {
                { " ","", "1" }
                , { "ideiglenes gondnok","A", "1" }
                , { "eseti gondnok","B", "1" }
                , { "vagyonkezelő eseti gondnok","C", "1" }
                , { "ügygondnok","D", "1" }
                , { "zárgondnok","E", "1" }
                , { "ügyei vitelében akadályozott személy gondnoka","F", "1" }
                , { "helyettes gondnok","G", "1" }
                , { "többes gondnok","H", "1" }
                , { "méhmagzat gondnoka", "I", "1" }
                , { "hivatásos gondnok", "J", "1" }
            };
            /// <summary>
            /// Has no blank leading row: four codes, A to D.
            /// </summary>
            public static readonly string[,] LelVagyon = {
                  { "ingatlan", "A" }
                , { "ingóság", "B" }
                , { "betétkönyv", "C" }
                , { "egyéb", "D" }
            };
            /// <summary>
            /// Blank row followed by codes A and B.
            /// </summary>
            public static readonly string[,] MegszOka = {
                 { " ","" }
                , { "Gondnokság alá helyezett halála","A" }
                , { "Bírósági döntés alapján","B" }
            };
            /// <summary>
            /// Blank row followed by codes A, B and C.
            /// </summary>
            public static readonly string[,] GondnsModositas = {
                 { " ","" }
                , { "Ügycsoportok módosítása","A" }
                , { "Korlátozó gondnokság kizáró gondnoksággá változtatása","B" }
                , { "Kizáró gondnokság korlátozó gondnoksággá változtatása","C" }
            };
            /// <summary>
            /// Same labels and codes as Common.Felulvizsgalat.FelulvEredmeny, held as its own
            /// array.
            /// </summary>
            public static readonly string[,] IteletEredmenye = {
                 { " ","" }
                , { "fenntart","A" }
                , { "megváltoztat","B" }
                , { "megszüntet","C" }
            };
            /// <summary>
            /// Blank row followed by codes A and B.
            /// </summary>
            public static readonly string[,] VJogKizaras = {
                 { " ","" }
                , { "a gyámhivatal kérte a választójogból kizárást","A" }
                , { "a bíróság kizárta a gondnokoltat a választójogból","B" }
            };
        }
        #endregion

        #region CsalBelEroszak
        public static class CsalBelEroszak
        {
            /// <summary>
            /// Blank row followed by codes A, B and C.
            /// </summary>
            public static readonly string[,] Intezkedes = {
                { " ","" }
                , {"figyelmeztetés", "A"}
                , {"feljelentés", "B"}
                , {"távoltartás iránt per megindítása", "C"}
            };
            /// <summary>
            /// Blank row followed by codes N, U and B.
            /// </summary>
            public static readonly string[,] HatForras = {
                  { " ","" }
                , { "nyomozó hatósági","N" }
                , { "ügyészségi","U" }
                , { "bírósági","B" }
            };
        }
        #endregion

        #region SzuloiFelugyelet
        public static class SzuloiFelugyelet
        {
            /// <summary>
            /// The longest two-column table: seventeen codes, A to Q, after the blank row.
            /// </summary>
            public static readonly string[,] Intezkedes = {
                { " ","" }
                ,{"per indítás szülői felügyelet megszüntetése iránt", "A"}
                ,{"per indítása szülői felügyelet visszaállítása", "B"}
                ,{"per indítása gyermek elhelyezésé iránt", "C"}
                ,{"per indítása gyermek kiadása iránt", "D"}
                ,{"döntés meghozatala szülők  ellentétes álláspontja miatt", "E"}
                ,{"szülők felügyeleti joggal kapcsolatos döntésének jegyzőkönyvi rögzítése", "F"}
                ,{"szülői felügyeleti jog feléledésének megállapítása", "G"}
                ,{"kötelezés a gyermek kiadására", "H"}
                ,{"döntés meghozatala szülők egyetértése hiányában", "I"}
                ,{"döntés szülői jognyilatkozat érvényességének jóváhagyásáról", "J"}
                ,{"hozzájárulás a gyermek családba fogadásához", "K"}
                ,{"a gyermek végleges külföldre távozására vonatkozó nyilatkozat jóváhagyása", "L"}
                ,{"a gyermek tartózkodási helyének elhagyására vonatkozó engedély kiadása", "M"}
                ,{"a tartózkodási hely elhagyására vonatkozó engedély visszavonása", "N"}
                ,{"16 évet betöltött gyermek házasságkötésének engedélyezése", "O"}
                ,{"tartásdíj külföldön való behajtásában eljárás", "P"}
                ,{"gyermek művészeti, sport -, modell – vagy hirdetési tevékenység keretében történő foglalkoztatás engedélyezése", "Q"}
            };
            /// <summary>
            /// Blank row followed by codes A to D.
            /// </summary>
            public static readonly string[,] MegszOka = {
                { " ","" }
                ,{"a gyermek súlyos elhanyagolása, veszélyeztetése", "A"}
                ,{"a gyermek ellen elkövetett szándékos bűncselekmény", "B"}
                ,{"gyermekével nem tartott kapcsolatot, nem változtatott körülményein", "C"}
                ,{"együtt él a szülői felügyelettől megfosztott másik szülővel", "D"}
            };
        }
        #endregion

        #region SzuloiKapcsolattartas
        public static class SzuloiKapcsolattartas
        {
            /// <summary>
            /// Blank row followed by codes A to E.
            /// </summary>
            public static readonly string[,] GyermekHelye = {
                { " ","" }
                ,{"szülővel élő","A"}
                ,{"átmeneti gondozásban részesülő","B"}
                ,{"ideiglenes hatállyal nevelőszülőnél","C"}
                ,{"gyermekotthonban elhelyezett","D"}
                ,{"nevelésbe vett","E"}
            };
            /// <summary>
            /// Codes after the blank row run A, B, D, E, F, C. The row for C comes last.
            /// </summary>
            public static readonly string[,] KapcstJogosult = {
                 { " ","" } 
                , { "apa", "A"} 
                , { "anya", "B"} 
                , { "apai nagyszülő", "D"} 
                , { "anyai nagyszülő", "E"} 
                , { "testvér", "F"} 
                , { "más", "C"} 
            };
            /// <summary>
            /// Blank row followed by codes H and B.
            /// </summary>
            public static readonly string[,] KapcstSzabalyoz = {
                 { " ","" } 
                , { "gyámhivatal", "H"} 
                , { "bíróság", "B"} 
            };
            /// <summary>
            /// Blank row followed by codes A to F.
            /// </summary>
            public static readonly string[,] Intezkedes = {
                 { " ","" } 
                , { "elrendelés", "A"} 
                , { "szüneteltetés", "B"} 
                , { "korlátozás", "C"} 
                , { "megvonás", "D"} 
                , { "elutasítás", "E"} 
                , { "egyezség jóváhagyása", "F"}  
            };
            /// <summary>
            /// Ten codes after the blank row. F is skipped, and the label at E and J is the same,
            /// so only the code separates those two rows.
            /// </summary>
            public static readonly string[,] Intezkedes2 = {
                  { " ","" } 
                , { "végrehajtás elrendelése", "A" } 
                , { "gyermekjóléti szolgálathoz irányítás", "B" } 
                , { "mediáció elrendelése", "C" } 
                , { "perindítás gyermek elhelyezésének megváltoztatására", "D" } 
                , { "feljelentés", "E" } 
                , { "figyelmeztetés", "G" } 
                , { "védelembe vétel elrendelése", "H" } 
                , { "szülői felügyelet rendezése iránti perindítás", "I" } 
                , { "feljelentés", "J" } 
                , { "végrehajtási bírságok", "K" } 
            };
            /// <summary>
            /// Three columns, all "1". Its codes A to C are the same as in NemGondozasiHelyenSz,
            /// but the labels differ.
            /// </summary>
            public static readonly string[,] GondozasiHelyenSz = {              
                  { " ","", "1" }
                , { "nevelőszülőnél", "A", "1" }
                , { "gyermekotthonban", "B", "1" }
                , { "egyéb helyen", "C", "1" }
            };
            /// <summary>
            /// Three columns, all "1". It is a separate array from GondozasiHelyenSz, even though
            /// the codes match.
            /// </summary>
            public static readonly string[,] NemGondozasiHelyenSz = {               
                  { " ","", "1" }
                , { "nevelőszülőnél elhelyezett gyermek esetén", "A", "1" }
                , { "gyermekotthonban elhelyezett gyermek esetén", "B", "1" }
                , { "egyéb helyen elhelyezett gyermek esetén", "C", "1" }
            };
        }
        #endregion

        #region KkVagyoniAdatok
        public static class KkVagyoniAdatok
        {
            /// <summary>
            /// Its leading row is reversed compared with the other tables: an empty label and a
            /// one-space code. toView therefore gives that row a single space as its id. The codes
            /// after it run A, D, B, C.
            /// </summary>
            public static readonly string[,] KiskoruGondnokoltOnjogu = {
                {"", " "},
                {"Kiskorú szülői felügyelettel", "A"},
                {"Kiskorú gyámság alatt", "D"},
                {"Gondnokolt", "B"},
                {"Önjogú", "C"}
            };
            /// <summary>
            /// Three columns. Code A has "0", and every other row, including the blank one, has
            /// "1". The codes are not in alphabetical order.
            /// </summary>
            public static readonly string[,] VagyonKezeloJogallas = {
                  { " ","", "1" }
                , {"szülő", "C", "1"}
                , {"gyám", "A", "0"}
                , {"családba fogadó gyám", "E", "1"}
                , {"gyermekvédelmi gyám", "F", "1"}
                , {"vagyonkezelő gyám", "G", "1"}
                , {"vagyonkezelő eseti gyám", "H", "1"}
                , {"gondnok", "B", "1"}
                , {"vagyonkezelő eseti gondnok", "D", "1"}
            };
            /// <summary>
            /// Blank row followed by codes A and B.
            /// </summary>
            public static readonly string[,] MegszunesOka = {
                {" ", ""},
                {"Nagykorúvá válással", "A"},
                {"Önjogúvá válással", "B"}
            };


            /// <summary>
            /// Blank row followed by codes A, B and C.
            /// </summary>
            public static readonly string[,] FSzamlaTipus = {
                {" ", ""},
                {"Gyámi fenntartásos betétkönyv", "A"},
                {"Gyámi fenntartásos folyószámla", "B"},
                {"Gyámi fenntartásos devizaszámla", "C"}
            };

            /// <summary>
            /// Blank row followed by codes A and B.
            /// </summary>
            public static readonly string[,] ErtekpTipus = {
                {" ", ""},
                {"Államilag garantált értékpapír", "A"},
                {"Biztosítási kötvény", "B"}
            };

            /// <summary>
            /// Blank row followed by codes A, B and C.
            /// </summary>
            public static readonly string[,] SzamadasTip = {
                {" ", ""},
                {"éves számadás", "A"},
                {"eseti számadás", "B"},
                {"végszámadás", "C"}
            };



            /// <summary>
            /// Nested one level deeper, so it is reached as
            /// ListaData.KkVagyoniAdatok.Jognyilatkozat.
            /// </summary>
            public static class Jognyilatkozat
            {
                /// <summary>
                /// Blank row followed by codes A and B.
                /// </summary>
                public static readonly string[,] GyamhivJovahagyas = {
                    { " ","" }
                    ,{ "jóváhagyja","A"}
                    ,{ "elutasítja","B"}
                };

                /// <summary>
                /// Blank row followed by codes A, B and C.
                /// </summary>
                public static readonly string[,] JogNyAdo = {
                     { " ","" }
                    ,{ "Törvényes képviselő","A"}
                    ,{ "Vagyonkezelő","B"}
                    ,{ "Érdekellentét miatt kirendelt eseti gondok","C"}
                 };


                /// <summary>
                /// Blank row followed by codes A and B.
                /// </summary>
                public static readonly string[,] TulJogKezd = {
                     { " ","" }
                    ,{ "elidegenítés","A"}
                    ,{ "megterhelés","B"}
                     };
            }



            /// <summary>
            /// Nested like Jognyilatkozat: ListaData.KkVagyoniAdatok.VagyoniErtekuJog.
            /// </summary>
            public static class VagyoniErtekuJog
            {
                /// <summary>
                /// Blank row followed by codes A to E.
                /// </summary>
                public static readonly string[,] Tipusa = {
                         { " ","" }
                        ,{ "haszonélvezeti jog","A"}
                        ,{ "özvegyi haszonélvezeti jog","B"}
                        ,{ "zálogjog","C"}
                        ,{ "bérleti jog","D"}
                        ,{ "üzembentartói jog","E"}
            };
                /// <summary>
                /// Blank row followed by codes A and B.
                /// </summary>
                public static readonly string[,] Targya = {
                         { " ","" }
                        ,{ "ingatlan","A"}
                        ,{ "ingóság","B"}

            };
            }
        }
        #endregion

        #region NevFelugy
        public static class NevFelugy
        {
            /// <summary>
            /// Has no blank row. It adds a third code, E, to the K and H codes of
            /// Common.InditasTipusok. The @ prefix changes nothing here, since the labels contain
            /// no escape sequences.
            /// </summary>
            public static readonly string[,] InditasTipusok = {
                { @"Kérelemből megindítva", "K" }
                ,{ @"Hivatal által megindítva", "H" }
                ,{ @"Kezdeményezés", "E" }
            };

            /// <summary>
            /// Three columns, "1" throughout, and no blank leading row, so ToArray3List returns
            /// exactly five items, A to E.
            /// </summary>
            public static readonly string[,] Intezkedes = {
                { @"a speciális gyermekotthon meghatározott helyiségeiben tartózkodjék", "A", "1" }
                ,{ @"meghatározott ideig hozzátartozóival a kapcsolattartását csak korlátozott módon gyakorolhatja", "B", "1" }
                ,{ @"a gyám (hivatásos gyám) egyetértésével meghatározott gyógykezelésnek vagy gyógyító eljárásnak vesse alá magát", "C", "1" }
                ,{ @"a speciális lakásotthon meghatározott helyiségeiben tartózkodjék", "D", "1" }
                ,{ @"speciális csoporttal rendelkező gyermekotthon helyiségeiben tartózkodjék", "E", "1" }
            };

            /// <summary>
            /// Blank row followed by codes A and B.
            /// </summary>
            public static readonly string[,] BirDontes = {
                { " ","" }
                ,{ @"fenntartás", "A" }
                ,{ @"megszüntetés", "B" }
            };

            /// <summary>
            /// Three columns, all "1", with codes A to E after the blank row.
            /// </summary>
            public static readonly string[,] MegszOk = {
                { " ","", "1" }
                ,{ @"bíróság döntése", "A", "1"}
                ,{ @"meghatározott idő eltelte", "B", "1"}
                ,{ @"hivatalból", "C", "1"}
                ,{ @"kérelemre", "D", "1"}
                ,{ @"testvérek külön élnek", "E", "1"}
            };
        }
        #endregion

        #region SzemSzabKorl
        public static class SzemSzabKorl
        {
            /// <summary>
            /// Three columns, all "1", with codes A, B and C after the blank row.
            /// </summary>
            public static readonly string[,] Intezkedes = {
                { " ","", "1" }
                ,{ @"a területet nem hagyhatja el", "A", "1" }
                ,{ @"speciális gyermekotthon biztonsági elkülönítőjében tartózkodjék", "B", "1" }
                ,{ @"vezetője által kijelölt helyiségben tartózkodjék", "C", "1" }
            };

            /// <summary>
            /// Three columns, all "1", with codes A, B and C after the blank row.
            /// </summary>
            public static readonly string[,] PanaszBenyujto = {
                { " ","", "1" }
                , { @"Gyermek", "A", "1" }
                , { @"Gyermekvédelmi gyám", "B", "1" }
                , { @"Gyermekjogi képviselő", "C", "1" }
            };
        }
        #endregion

        #region IskolaztSzun
        public static class IskolaztSzun
        {
            /// <summary>
            /// Blank row followed by codes A and B.
            /// </summary>
            public static readonly string[,] Kezd = {
                 { " ","" }
                , { @"Kezdeményezés szüneteltetésre", "A" }
                , { @"Kezdeményezés szüneteltetés megszüntetésére", "B" }
            };

            /// <summary>
            /// Blank row followed by codes A and B.
            /// </summary>
            public static readonly string[,] Jogosult = {
                 { " ","" }
                , { @"Képviselő", "A" }
                , { @"Felnőtt gyermek", "B" }

            };

            /// <summary>
            /// Blank row followed by codes A, B and C.
            /// </summary>
            public static readonly string[,] FennallSzunetOka = {
                 { " ","" }
                , { @"Fennáll a szüneteltetés oka", "A" }
                , { @"Nem áll fenn a szüneteltetés oka", "B" }
                , { @"Megszűnt", "C" }
            };

            /// <summary>
            /// Blank row followed by codes A and B.
            /// </summary>
            public static readonly string[,] RGYK = {
                 { " ","" }
                , { @"nem RGYK-s gyermek tekintetében", "A" }
                , { @"RGYK-s gyermek tekintetében", "B" }
            };

            /// <summary>
            /// Blank row followed by codes A to E. Labels are stored in full, so the long D label
            /// goes unchanged into toView output.
            /// </summary>
            public static readonly string[,] FelulvEredmenyStat = {
                 { " ","" }
                , { @"felfüggesztés fenntartása", "A" }
                , { @"szüneteltetés fenntartása", "B" }
                , { @"szüneteltetés kezdeményezése", "C" }
                , { @"szüneteltetés vagy felfügg. megszüntetése magántanulóvá válás, utólagos igazolás vagy ismeretlen helyen tartózkodás miatt, illetve egyéb ok miatt", "D" }
                , { @"szüneteltetés vagy felfüggesztés megszüntetése tanulmányi kötelezettség teljesítése miatt", "E" }
            };

            /// <summary>
            /// Blank row followed by codes A to G.
            /// </summary>
            public static readonly string[,] EsetiGondnSzemelye = {
                { " ","" }
                , { @"hozzátartozó", "A" }
                , { @"gyermekjóléti/családsegítő szolgálat családgondozója", "B" }
                , { @"iskola gyermekvédelmi felelőse", "C" }
                , { @"védőnő", "D" }
                , { @"polgármesteri hivatal munkatársa", "E" }
                , { @"átmeneti gondozást nyújtó intézmény alkalmazottja", "F" }
                , { @"egyéb személy", "G" }
            };
        }
        #endregion

        #region GyermekFogl
        public static class GyermekFogl
        {
            /// <summary>
            /// Blank row followed by codes A to D.
            /// </summary>
            public static readonly string[,] FoglalkModja = {
                { " ","" }
                , { @"művészeti", "A" }
                , { @"sport", "B" }
                , { @"modell", "C" }
                , { @"hirdetési tevékenység", "D" }
            };
        }
        #endregion

        #region Utogondozas
        public static class Utogondozas
        {
            /// <summary>
            /// Extends NevelesbeVetel.ELhelyezes: the same S, O and F codes plus U and L. The O
            /// label here is shorter than in that table.
            /// </summary>
            public static readonly string[,] ELhelyezes = {
                { " ","" }
                ,{ "nevelőszülőnél","S"}
                ,{ "gyermekotthonban","O"}
                ,{ "fogyatékosok és pszichiátriai betegek otthonában","F"}
                ,{ "utógondozói otthonban","U"}
                ,{ "lakhatást nyújtó külső férőhelyen","L"}
            };

            /// <summary>
            /// Blank row followed by codes A, B and C.
            /// </summary>
            public static readonly string[,] Jogcime = {
                { " ","" }
                ,{ @"nappali tagozaton tanulmányokat folytat", "A"}
                ,{ @"létfenntartását biztosítani nem tudja", "B"}
                ,{ @"szociális bentlakásos intézményben felvételre vár", "C"}
            };

            /// <summary>
            /// Blank row followed by codes A and B.
            /// </summary>
            public static readonly string[,] StatMegszoka = {
                { " ","" }
                ,{ @"fiatal felnőtt magatartása miatt", "A"}
                ,{ @"fiatal felnőtt kérelmére", "B"}
            };
        }
        #endregion

        #region UtoGGondozas
        public static class UtoGGondozas
        {
            /// <summary>
            /// Three columns, all "1", with codes A, B and C after the blank row.
            /// </summary>
            public static readonly string[,] Jogcim = {
                 { " ","", "1" }
               , { @"a nevelésbe vétele megszűnt - kivéve ha a gyermeket örökbe fogadták", "A", "1" }
               , { @"az otthonteremtési támogatás igénylésének, felhasználásának és elszámolásának időtartamára", "B", "1" }
               , { @"a nevelésbe vétel megszűnését követően a fiatal felnőtt kérelmére legfeljebb egy év időtartamra", "C", "1" }
            };

            /// <summary>
            /// Blank row followed by codes A and B. Two-column, unlike the MegszunesOka and
            /// MegszuntetesOka tables next to it.
            /// </summary>
            public static readonly string[,] MegszunesOpcio = {
                { " ","" }
                ,{ @"megszűnik az utógondozás", "A"}
                ,{ @"a gyámhatóság az utógondozást megszünteti", "B"}
            };

            /// <summary>
            /// Three columns, all "1", with codes A, B and C after the blank row.
            /// </summary>
            public static readonly string[,] MegszunesOka = {
                { " ","", "1" }
                ,{ @"a határozatban megjelölt időtartam eltelik", "A", "1"}
                ,{ @"a fiatal felnőtt 24. életévének betöltése", "B", "1"}
                ,{ @"az otthonteremtési támogatással való elszámolással", "C", "1"}
            };

            /// <summary>
            /// Three columns, all "1". It uses the same codes, A to C, as MegszunesOka, but it is a
            /// separate table.
            /// </summary>
            public static readonly string[,] MegszuntetesOka = {
                { " ","", "1" }
                ,{ @"egyéb gyermekvédelmi intézkedést rendeltek el", "A", "1"}
                ,{ @"a fiatal felnőtt kéri", "B", "1"}
                ,{ @"a fiatal felnőtt az utógondozó intézménnyel önhibájából legalább három hónapja nem működik együtt", "C", "1"}
            };
            /// <summary>
            /// Blank row followed by codes A and B.
            /// </summary>
            public static readonly string[,] Jogallas = {
                  { " ","" }
                , { @"Gyermek", "A" }
                , { @"Fiatal felnőtt", "B" }
            };

            /// <summary>
            /// Three columns, all "1", with codes A, B and C after the blank row.
            /// </summary>
            public static readonly string[,] Mukodteto = {

                   { " ","", "1" }
                 , { @"Gyermekotthon", "A", "1" }
                 , { @"Utógondozó otthon", "B", "1" }
                 , { @"Külső férőhely működtetője", "C", "1" }
            };
        }
        #endregion

        #region IgazolatlanJelzesek
        public static class IgazolatlanJelzesek
        {
            /// <summary>
            /// Blank row followed by codes A and B.
            /// </summary>
            public static readonly string[,] Jelzes = {
                { " ","" }
                ,{ @"10 órás jelzés", "A"}
                ,{ @"50 órás jelzés", "B"}
            };

            /// <summary>
            /// Blank row followed by codes A and B.
            /// </summary>
            public static readonly string[,] IntezkedestIgenyel = {
                { " ","" }
                ,{ @"Intézkedést igényel", "A"}
                ,{ @"Intézkedést nem igényel", "B"}
            };
        }
        #endregion

        #region Buncselekmeny
        public static class Buncselekmeny
        {
            /// <summary>
            /// Blank row followed by codes A to D.
            /// </summary>
            public static readonly string[,] Eljaras = {
                { " ","" }
                , { @"a kiskorú elhelyezésének megváltoztatása", "A" }
                , { @"a kiskorú veszélyeztetése", "B" }
                , { @"tartás elmulasztása", "C" }
                , { @"egyéb, a kiskorú sérelmére elkövetett bűncselekmény", "D" }
            };
            
            /// <summary>
            /// Blank row followed by codes A to D.
            /// </summary>
            public static readonly string[,] Eredmeny = {
                  { " ","" }
                , { @"megszüntették a nyomozást", "A" }
                , { @"elmarasztaló ítélet született", "B" }
                , { @"felmentő ítélet született", "C" }
                , { @"az eljárás folyamatban van", "D" }
            };
        }
        #endregion

        #region OrokbefogadhatonakNyilv
        public static class OrokbefogadhatonakNyilv
        {
            /// <summary>
            /// Blank row followed by codes A, B and C. The C label ends in a period that is carried
            /// into any output.
            /// </summary>
            public static readonly string[,] Tartalma = {
                  { " ","" }
                , { @"örökbefogadhatónak nyilvánította", "A" }
                , { @"elutasította az örökbefogadhatónak nyilvánítást", "B" }
                , { @"eljárást megszüntette.", "C" }
            };

            /// <summary>
            /// Blank row followed by codes A to E. It differs in codes and layout from the Gyamsag
            /// field of the same name, which has no blank row and uses K and H.
            /// </summary>
            public static readonly string[,] Meginditva = {
                  { " ","" }
                , { @"gyám", "A" }
                , { @"szakszolgálat", "B" }
                , { @"nev. szülői hálózat műk.", "C" }
                , { @"gyermekotthon", "D" }
                , { @"gyermekjogi képviselő", "E" }
            };

            /// <summary>
            /// Blank row followed by codes A and B.
            /// </summary>
            public static readonly string[,] GondozastVegzi = {
                  { " ","" }
                , { @"gondozó személy", "A" }
                , { @"intézmény", "B" }
            };

            /// <summary>
            /// Nested class, reached as ListaData.OrokbefogadhatonakNyilv.SzunetelesVKorlatozas.
            /// </summary>
            public static class SzunetelesVKorlatozas
            {
                /// <summary>
                /// Blank row followed by codes A and B.
                /// </summary>
                public static readonly string[,] Tipusa = {
                      { " ","" }
                    , { @"szünetelés", "A" }
                    , { @"korlátozás", "B" }
                };

                /// <summary>
                /// Blank row followed by codes A and B.
                /// </summary>
                public static readonly string[,] SzunModja = {
                      { " ","" }
                    , { @"örökbefogadási eljárás végleges befejezéséig", "A" }
                    , { @"a szünetelés hónapokban történő megadása", "B" }
                };
            }
        }
        #endregion

        #region OrokbefFelbontasa
        public static class OrokbefFelbontasa
        {
            /// <summary>
            /// Blank row followed by codes A and B.
            /// </summary>
            public static readonly string[,] Kerelmezo = {
                  { " ","" }
                , { @"örökbefogadó", "A" }
                , { @"örökbefogadott", "B" }
            };
        }
        #endregion

        #region TamogatottDonteshozatal
        public static class TamogatottDonteshozatal
        {
            /// <summary>
            /// Three columns, all "1", with codes A and B after the blank row.
            /// </summary>
            public static readonly string[,] SegitoTipus = {
                { " ","", "1" }
                , { @"támogatott személy által megjelölt támogató", "A", "1" }
                , { @"hivatásos támogató", "B", "1" }
            };

            /// <summary>
            /// Three columns, all "1", with codes A and B after the blank row.
            /// </summary>
            public static readonly string[,] Jellege = {
                 { " ","", "1" }
                 ,{ @"általános", "A", "1"}
                 ,{ @"meghatározott ügycsoportra szóló", "B", "1"}
            };

            /// <summary>
            /// Three columns, all "1", with codes A to E after the blank row. The labels of B to E
            /// differ only in their second half.
            /// </summary>
            public static readonly string[,] FelulvEredmeny = {
                 { " ","", "1" }
                 ,{ @"a támogató kirendelésének fenntartása", "A", "1"}
                 ,{ @"a támogató felmentése és új támogató kirendelése", "B", "1"}
                 ,{ @"a támogató felmentése és a támogatott döntéshozatal megszüntetése", "C", "1"}
                 ,{ @"a támogató elmozdítása és új támogató kirendelése", "D", "1"}
                 ,{ @"a támogató elmozdítása és a támogatott döntéshozatal megszüntetése", "E", "1"}
            };
        }
        #endregion

        #region KozvetitoiEljaras
        public static class KozvetitoiEljaras
        {
            /// <summary>
            /// Three columns, all "1", with codes A and B after the blank row.
            /// </summary>
            public static readonly string[,] Elrendeles = {
                  { " ","", "1" }
                , { @"hivatalból elrendelt", "A", "1" }
                , { @"kérelemre elrendelt", "B", "1" }
            };

            /// <summary>
            /// Three columns, all "1", with codes A and B after the blank row.
            /// </summary>
            public static readonly string[,] Tipus = {
                  { " ","", "1" }
                , { @"gyermekvédelmi közvetítői eljárás", "A", "1" }
                , { @"támogatott közvetítői eljárás", "B", "1" }
            };

            /// <summary>
            /// Three columns, all "1", with codes A to E after the blank row. It is the last table
            /// in the class.
            /// </summary>
            public static readonly string[,] Kozvetitok = {
                  { " ","", "1" }
                , { @"területi gyermekvédelmi szakszolgálat közvetítője", "A", "1" }
                , { @"gyermekjóléti központ közvetítője", "B", "1" }
                , { @"gyermekjóléti szolgálat közvetítője", "C", "1" }
                , { @"gyámhatóság", "D", "1" }
                , { @"más felkért közvetítő", "E", "1" }
            };
        }
        #endregion

    }
}
