/*
 * Reads every entry of the Lookups table from one of two XML resource files under the site's
 * pages/iratminta folder. It then formats each text with as many dummy arguments as the entry
 * gives. A failure in either step is recorded with its file, region and id instead of stopping the
 * loop, so one run lists every broken entry. The single assertion at the end fails if any were
 * found.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using kozszolgalati.pages.iratminta;
using Xunit;

namespace Enterprise.Tests.Iratminta
{
    /// <summary>
    /// The SQL resources that IratmintaValtozoCsere reads, as the build lays them out in the site: each region and id
    /// that the code names is found in its file exactly once (XmlResourceReader.read throws on none or on more than one),
    /// and its text takes as many string.Format arguments as the code passes.
    /// </summary>
    public class SzovSzerkResourcesTests
    {
        /// <summary>
        /// These constants are the keys of the readers dictionary and the first element of each
        /// Lookups entry. An entry naming any other file fails with a missing key, which is caught
        /// and listed like any other failure.
        /// </summary>
        private const string Main = "SzovSzerkSqlResources.xml";
        private const string GyHiv = "SzovSzerkSqlResourcesGyHiv.xml";

        /// <summary>File, region, id and the number of arguments that the code formats the text with.</summary>
        private static readonly object[][] Lookups =
        {
            new object[] { Main, "Common", "BEJELENTKEZETT_DOLGOZO", 1 }, new object[] { Main, "Common", "INTEZMENY", 18 },
            new object[] { Main, "Common", "SQL_DOLGOZO", 1 },
            new object[] { Main, "Ugyfel", "UGYFEL", 1 }, new object[] { Main, "Ugyfel", "JOVEDELEM", 2 },
            new object[] { Main, "Ugyfel/UGYFELCIM", "TARTH", 1 }, new object[] { Main, "Ugyfel/UGYFELCIM", "LAKCIM", 1 },
            new object[] { Main, "Ugyfel/UGYFELCIM", "POSTACIM", 1 },
            new object[] { Main, "Ugyfel/Haztartas", "Egyuttlakok", 1 }, new object[] { Main, "Ugyfel/Haztartas", "SZETAG", 1 },
            new object[] { Main, "Ugyfel/Kiskoru", "OSSZKISKORU_SZOC", 1 },
            new object[] { Main, "Ugyfel/2H_3H", "3H", 2 }, new object[] { Main, "Ugyfel/2H_3H", "2H", 2 },
            new object[] { Main, "Penzugy", "LEVONASOK", 1 }, new object[] { Main, "Penzugy", "HAVIOSSZEG", 3 },
            new object[] { Main, "Penzugy", "UTALASOSSZEGUtolso", 1 },
            new object[] { Main, "SzocGyv", "TAMOGATAS", 2 }, new object[] { Main, "SzocGyv", "KERELEM", 1 },
            new object[] { Main, "SzocGyv", "PTellAzon", 1 }, new object[] { Main, "SzocGyv", "PTellAzonKerelem", 1 },
            new object[] { Main, "SzocGyv", "MEGALLAPITASKORI_OSSZEG", 1 }, new object[] { Main, "SzocGyv", "FELULVIZSGALAT", 1 },
            new object[] { Main, "SzocGyv", "ELOIRAS", 1 }, new object[] { Main, "SzocGyv", "ONKENTESMUNKA", 1 },
            new object[] { Main, "SzocGyv", "ELLKOZGYOGY", 1 }, new object[] { Main, "SzocGyv", "GYERMEK_INTEZMENY", 1 },
            new object[] { Main, "SzocGyv", "APOLT", 1 }, new object[] { Main, "SzocGyv", "APOLT_KERELEM", 1 },
            new object[] { Main, "SzocGyv", "GONDOZOTT1", 1 }, new object[] { Main, "SzocGyv", "GONDOZOTT1_KERELEM", 1 },
            new object[] { Main, "SzocGyv", "GONDOZOTT2", 1 }, new object[] { Main, "SzocGyv", "GONDOZOTT2_KERELEM", 1 },
            new object[] { Main, "SzocGyv", "GONDOZOTT3", 1 }, new object[] { Main, "SzocGyv", "GONDOZOTT3_KERELEM", 1 },
            new object[] { Main, "SzocGyv", "LFT_Param", 2 }, new object[] { Main, "SzocGyv", "FHT_Param", 2 },
            new object[] { Main, "SzocGyv", "LFT_SZOLGLEVONAS", 1 },
            new object[] { Main, "SzocGyv/Kiskoru", "OSSZKISKORU", 1 }, new object[] { Main, "SzocGyv/Kiskoru", "OSSZKISKORU_Kerelem", 1 },
            new object[] { Main, "SzocGyv/Kiskoru", "KISKORUAK", 1 }, new object[] { Main, "SzocGyv/Kiskoru", "KISKORU", 1 },
            new object[] { Main, "SzocGyv/Kiskoru", "KISKORU_KERELEM", 1 },
            new object[] { Main, "SzocGyv/Szuneteles", "SZUNETELES", 1 },
            new object[] { Main, "JegyzoiGyam", "KERELEM_GYAM", 1 }, new object[] { Main, "JegyzoiGyam", "INTEZKEDES", 1 },
            new object[] { Main, "JegyzoiGyam", "GYAM_GYERMEKEK", 1 }, new object[] { Main, "JegyzoiGyam", "GYAM_KEPVISELOK", 1 },
            new object[] { Main, "JegyzoiGyam", "GYAM_KEPVISELOK_KEZD", 1 }, new object[] { Main, "JegyzoiGyam", "GYAM_CSALADG", 1 },
            new object[] { Main, "JegyzoiGyam", "GYAM_APAANYA", 2 }, new object[] { Main, "JegyzoiGyam", "GYAM_ELHELYEZES", 1 },
            new object[] { Main, "JegyzoiGyam", "GYAM_EGYEBSZEMELYEK", 1 }, new object[] { Main, "JegyzoiGyam", "GYAM_GYERMEKJ", 1 },
            new object[] { Main, "TelepulesKartya", "KartyaSzam", 2 },
            new object[] { Main, "Gyermekjolet", "ESETN", 1 },
            new object[] { Main, "HSNy", "HSNY_ELOGONDOZAS", 1 }, new object[] { Main, "HSNy", "HSNY_GONDOZAS", 1 },
            new object[] { Main, "HSNy", "HSNY_KEPVISELO", 1 }, new object[] { Main, "HSNy", "HSNY_HOZZATARTOZO", 1 },
            new object[] { Main, "HSNy", "HSNY_UGYFELTSZAM", 1 }, new object[] { Main, "HSNy", "HSNY_SEGELYHIVASOK", 1 },
            new object[] { Main, "BerLakas", "BERLOTARS", 1 }, new object[] { Main, "BerLakas", "UGYFEL", 1 },
            new object[] { Main, "BerLakas", "LAKAS", 1 }, new object[] { Main, "BerLakas", "PALYAZAT", 1 },
            new object[] { Main, "BerLakas", "BERBEADAS", 1 }, new object[] { Main, "BerLakas", "ELOIRAS", 1 },
            new object[] { Main, "BerLakas", "FELULVIZSGALAT", 1 }, new object[] { Main, "BerLakas", "BERLEMENYELLENORZES", 1 },
            new object[] { Main, "BerLakas", "BERLAKHIANYOSSAGOK", 1 }, new object[] { Main, "BerLakas", "BERLAKHIBABEJELENTO", 1 },

            new object[] { GyHiv, "Common", "GyermekAdatok", 1 }, new object[] { GyHiv, "Common", "AnyaAdatok", 1 },
            new object[] { GyHiv, "Common", "ApaAdatok", 1 }, new object[] { GyHiv, "Common", "MehMagzat", 1 },
            new object[] { GyHiv, "Common", "MehMagzatAnyaAdatok", 1 }, new object[] { GyHiv, "Common", "MehMagzatApaAdatok", 1 },
            new object[] { GyHiv, "Common", "Kepviselo1Adatai", 1 }, new object[] { GyHiv, "Common", "Kepviselo2Adatai", 1 },
            new object[] { GyHiv, "Common", "Felulvizsg", 2 }, new object[] { GyHiv, "Common", "Valaki", 8 },
            new object[] { GyHiv, "CsaladiJogallas", "Alap", 1 }, new object[] { GyHiv, "VedelembeVetel", "Alap", 1 },
            new object[] { GyHiv, "IdeiglHatElh", "Alap", 1 }, new object[] { GyHiv, "IdeiglHatElh", "FelvKovHatarozat", 1 },
            new object[] { GyHiv, "NevelesbeVett", "Alap", 1 }, new object[] { GyHiv, "NevelesbeVett", "GyvGyam", 1 },
            new object[] { GyHiv, "NevelesbeVett", "NeveloSzulo", 1 }, new object[] { GyHiv, "NevelesbeVett", "Szamadas", 1 },
            new object[] { GyHiv, "NevelesbeVett", "GondDijakAnya", 1 }, new object[] { GyHiv, "NevelesbeVett", "GondDijakApa", 1 },
            new object[] { GyHiv, "NevelesbeVett", "Maradek", 1 }, new object[] { GyHiv, "NevelesbeVett", "MegelozoPartfogo", 1 },
            new object[] { GyHiv, "NevFelugyelet", "Alap", 1 }, new object[] { GyHiv, "NevFelugyelet", "GyvGyam", 1 },
            new object[] { GyHiv, "VagyoniAdatok", "Alap", 1 }, new object[] { GyHiv, "VagyoniAdatok", "Ingatlanok", 1 },
            new object[] { GyHiv, "VagyoniAdatok", "Ingosagok", 1 }, new object[] { GyHiv, "VagyoniAdatok", "Folyoszamla", 1 },
            new object[] { GyHiv, "VagyoniAdatok", "Egyeb", 1 }, new object[] { GyHiv, "VagyoniAdatok", "Valtozasok", 1 },
            new object[] { GyHiv, "VagyoniAdatok", "Plus", 1 },
            new object[] { GyHiv, "Gyamsag", "Alap", 1 }, new object[] { GyHiv, "Gondnoksag", "Alap", 1 },
            new object[] { GyHiv, "TamogatottDonteshoz", "Alap", 1 }, new object[] { GyHiv, "TamogatottDonteshoz", "Felulv", 1 },
            new object[] { GyHiv, "HazKotEng", "Alap", 1 }, new object[] { GyHiv, "NevezettGyam", "Row", 1 },
        };

        [Fact]
        public void EachLookupOfTheCodeIsFoundOnceAndTakesItsArguments()
        {
            // The folder where the build places the site, under the repository root.
            string dir = Path.Combine(SiteHost.RepositoryRoot(), "site", "pages", "iratminta");
            // One reader per file is built once and reused for all its entries. Both are opened
            // with the same four names: regions, region, sql and select.
            var readers = new Dictionary<string, XmlResourceReader>
            {
                { Main, new XmlResourceReader(Path.Combine(dir, Main), "regions", "region", "sql", "select") },
                { GyHiv, new XmlResourceReader(Path.Combine(dir, GyHiv), "regions", "region", "sql", "select") },
            };
            // Messages are collected so that a broken entry does not hide the ones after it.
            var failures = new List<string>();
            foreach (object[] l in Lookups)
            {
                try
                {
                    // A region path containing a slash, such as Ugyfel/UGYFELCIM, is passed as it
                    // stands.
                    string sql = readers[(string)l[0]].read((string)l[1], (string)l[2]);
                    // string.Format throws a FormatException when the text refers to an index at
                    // or beyond the argument count, or holds a lone brace. Fewer placeholders than
                    // arguments pass, so this only catches texts that need more arguments than the
                    // code gives. For example, with INTEZMENY's 18, {0} to {17} are allowed and a
                    // {18} fails. DateTime.Now serves for every argument since only the formatting
                    // is checked, and the result is discarded.
                    string.Format(sql, Enumerable.Range(0, (int)l[3]).Select(i => (object)DateTime.Now).ToArray());
                }
                catch (Exception e)
                {
                    // For example, a message starts with the file name and Common/INTEZMENY,
                    // followed by the exception's text.
                    failures.Add(string.Format("{0} {1}/{2}: {3}", l[0], l[1], l[2], e.Message));
                }
            }
            // The list is empty unless some lookup threw; on failure, xUnit prints the collected
            // messages.
            Assert.Empty(failures);
        }
    }
}
