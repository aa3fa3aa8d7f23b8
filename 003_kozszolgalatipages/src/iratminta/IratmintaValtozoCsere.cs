/*
 * Fills an RTF template with one case's data and saves it as a temporary .rtf file whose URL is
 * returned. A private constructor loads the template from the Iratminta table, from a template
 * file or from a fixed register-sheet RTF, and swaps every backslash for TXT_REPLACE_ESCAPE_CHARS.
 * fill then dispatches on the module to one fill* method, or fillSql uses a caller's query, and
 * both swap the backslashes back before saveContent writes the file. Values reach ContentSave as
 * $NAME placeholders or as $START…$END blocks repeated once per row. Each replacement consumes the
 * placeholders it matches, so the first call that supplies a name wins.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Web.UI;
using kozszolgalati.pages.GyamHivatal;
using kozszolgalati.pages.GyamHivatal.Common;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc;

namespace kozszolgalati.pages.iratminta
{
    /// <summary>
    /// One instance handles one template, through a constructor, one fill path and saveContent.
    /// Both constructors are private, so only the static entry points below create instances. Each
    /// of them builds a new instance and runs that sequence once.
    /// </summary>
    public class IratmintaValtozoCsere
    {
        /// <summary>
        /// Request context, used for the session connection name, the application's physical path,
        /// the admin checks and the file popup.
        /// </summary>
        Page page;
        /// <summary>
        /// Working template text. From the end of a constructor until fill or fillSql finishes,
        /// every backslash in it is held as TXT_REPLACE_ESCAPE_CHARS. All replacements rewrite this
        /// string, and saveContent writes it out as it stands.
        /// </summary>
        String ContentSave;

        /// <summary>
        /// Module code compared with IratmintaModulok values. It selects the fill* method in fill,
        /// the register-sheet file in the second constructor, and several conditional queries in
        /// fillCommonEgyszavasValtozok.
        /// </summary>
        int modul;
        /// <summary>
        /// Stored file name returned by FileStoreTemp.store in saveContent. getOutputFile returns
        /// this bare name, while saveContent itself returns a mapped URL.
        /// </summary>
        String OutputFile;
        /// <summary>
        /// Base of the output file name. It is read from the Iratminta row, or set to a fixed
        /// prefix for the register sheet.
        /// </summary>
        String IratmintaNev;

        /// <summary>
        /// Connection shared by every resource query run through
        /// replaceEgyszavasValtozokWithoutPars and by the block queries. Both constructors build it
        /// from Fuggvenyek.ConnS_Func_Ret and do not open it. fillSql uses its own connection
        /// instead.
        /// </summary>
        SqlConnection conns;
        /// <summary>
        /// Reader for SzovSzerkSqlResources.xml, created lazily by readSzovSzerkSqlResources. Every
        /// fill* method that calls ResourceReader.read first calls that loader, because reading
        /// through the reader while it is still null throws.
        /// </summary>
        private XmlResourceReader ResourceReader;
        /// <summary>
        /// Reader for SzovSzerkSqlResourcesGyHiv.xml. Only fillGyamHivatal loads it, and only the
        /// replace*Vars methods it dispatches to read from it.
        /// </summary>
        private XmlResourceReader ResourceReaderGyHiv;
        private const char irvchar = '$';

        /// <summary>
        /// When true, ContentReplace uppercases the variable name before matching. fillGyV turns it
        /// off around the 2H/3H queries, so their column names are matched with their own casing.
        /// </summary>
        bool UpperMode = true;

        /// <summary>
        /// Character held in ContentSave in place of each backslash while values are substituted.
        /// ContentReplace also uses it to build paragraph breaks and to match a variable that runs
        /// straight into an RTF control word.
        /// </summary>
        public static readonly string TXT_REPLACE_ESCAPE_CHARS = "Ł";

        /// <summary>
        /// Column-name suffix that marks a value to be written out in words; see isAlphaBeticalVar
        /// and extractABCFromColumn.
        /// </summary>
        private static readonly string SIGN_ALPHABETIAL = "ABC";
        /// <summary>
        /// Number of characters extractABCFromColumn cuts from the end of such a column name, one
        /// more than the suffix length. A column named OSSZEG_ABC therefore maps to the placeholder
        /// OSSZEG.
        /// </summary>
        private static readonly int SIGN_ALPHABETIAL_N = 4;

        int IratmintaID;
        int ugyfelid;
        int kerelemid;
        /// <summary>
        /// Aliases: GondozasID reads felvetelid, EloGondozasID reads kerelemid, and SegelyHivID and
        /// EsetNaploID both read IntezkedesID. The HSNy and GYJ queries thus receive the same
        /// values under their own names.
        /// </summary>
        int GondozasID { get { return felvetelid; } }
        int felvetelid;
        int EloGondozasID { get { return kerelemid; } }
        int DolgozoID;
        int SegelyHivID { get { return IntezkedesID; } }
        int IntezkedesID;
        int EsetNaploID { get { return IntezkedesID; } }
        int PostazoID;
        int MetaadatID;
        String IntezkedesMain;
        /// <summary>
        /// Representative ids looked up by the guardianship-office replace*Vars methods.
        /// kepviselo2id is set to -2 in the methods that do not look it up from a table.
        /// </summary>
        int kepviselo1id;
        int kepviselo2id;
        int EllFormaID;
        int LakasID;
        int PalyazatID;
        int BerlesID;
        int EllenorzesID;
        int HibabejelentoID;

        /// <summary>
        /// Semicolon-separated task ids for fillTask, e.g. "5;7". Only the task entry point sets
        /// it.
        /// </summary>
        private string TaskIds;

        /// <summary>
        /// Current working text, at whatever stage the fill has reached.
        /// </summary>
        public string getContentSave()
        {
            return ContentSave;
        }
        /// <summary>
        /// Returns null until saveContent has run.
        /// </summary>
        public string getOutputFile()
        {
            return OutputFile;
        }
        /// <summary>
        /// Searches the working text, so before fill finishes backslashes appear as
        /// TXT_REPLACE_ESCAPE_CHARS, and after it they appear as backslashes.
        /// </summary>
        public bool isContainsRTF(String s)
        {
            return ContentSave.Contains(s);
        }

        /// <summary>
        /// Runs a caller-supplied query through fillSql, saves the result, opens it with
        /// popupNewStoredFile, and returns the mapped URL of the stored file.
        /// </summary>
        public static string IratmintaValtozoCsereAndOpenFileStatic(Page page, int IratmintaID, String sql, int modul)
        {
            String OutputFile = IratmintaValtozoCsereStatic(page, IratmintaID, sql, modul);
            Fuggvenyek.FileFunctions.popupNewStoredFile(page, OutputFile);
            return OutputFile;
        }

        /// <summary>
        /// Fills the fixed register-sheet template chosen by modul (see the second constructor),
        /// passing ellatasId as the care-form id. It then saves and opens the file.
        /// </summary>
        public static string IratmintaValtozoCsereAndOpenFileStaticNyilvantartoLap(Page page, int modul, int felvetelId, int ugyfelId, int ellatasId)
        {
            String OutputFile = IratmintaValtozoCsereNyilvatartoLap(page, modul, felvetelId, ugyfelId, ellatasId);
            Fuggvenyek.FileFunctions.popupNewStoredFile(page, OutputFile);
            return OutputFile;
        }

        /// <summary>
        /// Loads the template from the Iratminta table (file is false) with ugyfelid -1. The values
        /// then come from the first row of sql, not from resource queries.
        /// </summary>
        private static String IratmintaValtozoCsereStatic(Page page, int IratmintaID, String sql, int modul)
        {
            IratmintaValtozoCsere irat = new IratmintaValtozoCsere(page, IratmintaID, modul, -1, false);
            irat.fillSql(sql);
            return irat.saveContent();
        }

        /// <summary>
        /// Main id-based entry point. Ids left null become 0 in the constructor, and 0 makes the
        /// fill* methods skip every query keyed on that id.
        /// </summary>
        public static string IratmintaValtozoCsereAndOpenFileStatic(Page page, int IratmintaID, int modul, int ugyfelid, bool file, int? kerelemid = null, int? felvetelid = null, int? Dolgozoid = null, int? IntezkedesID = null, int? PostazoID = null, int? MetaadatID = null, string IntezkedesMain = null, int? EllFormaID = null)
        {
            String OutputFile = IratmintaValtozoCsereStatic(page, IratmintaID, modul, ugyfelid, file, kerelemid, felvetelid, Dolgozoid, IntezkedesID, PostazoID, MetaadatID, IntezkedesMain, EllFormaID);
            Fuggvenyek.FileFunctions.popupNewStoredFile(page, OutputFile);
            return OutputFile;
        }

        /// <summary>
        /// Task-list printout with the template read from file. fill routes to fillTask only when
        /// ModulID equals IratmintaModulok.Task, and taskIds is the semicolon-separated id list.
        /// </summary>
        public static String IratmintaValtozoCsereAndOpenFileTaskStatic(Page page, int IratmintaID, int ModulID, String taskIds)
        {
            String OutputFile = IratmintaValtozoCsereStatic(page, IratmintaID, ModulID, -1, true, IntezkedesMain: null, EllFormaID: null, taskIDs: taskIds);
            Fuggvenyek.FileFunctions.popupNewStoredFile(page, OutputFile);
            return OutputFile;

        }

        /// <summary>
        /// Shared worker for the id-based entry points. It constructs the instance, runs fill and
        /// returns saveContent's URL without opening the file.
        /// </summary>
        private static string IratmintaValtozoCsereStatic(Page page, int IratmintaID, int modul, int ugyfelid, bool file, int? kerelemid = null,
            int? felvetelid = null, int? Dolgozoid = null, int? IntezkedesID = null, int? PostazoID = null, int? MetaadatID = null, string IntezkedesMain = null, int? EllFormaID = null, string taskIDs = null)
        {
            var irat = new IratmintaValtozoCsere(page, IratmintaID, modul, ugyfelid, file, kerelemid, felvetelid, Dolgozoid, IntezkedesID, PostazoID, MetaadatID, IntezkedesMain, EllFormaID, null, null, null, null, null, taskIDs);
            irat.fill();
            return irat.saveContent();
        }

        /// <summary>
        /// Rental-housing variant: modul is fixed to BERLAK, so fill runs fillBerLak with the
        /// housing ids given here.
        /// </summary>
        public static string IratmintaValtozoCsereAndOpenFileBERLAKStatic(Page page, int IratmintaID, int ugyfelid, bool file, int? PalyazatID = null, int? BerlesID = null, int? LakasID = null, int? EllenorzesID = null, int? HibabejelentoID = null)
        {
            IratmintaValtozoCsere irat = new IratmintaValtozoCsere(page, IratmintaID, (int)IratmintaModulok.BERLAK, ugyfelid, file, LakasID: LakasID, PalyazatID: PalyazatID, BerlesID: BerlesID, EllenorzesID: EllenorzesID, HibabejelentoID: HibabejelentoID);
            irat.fill();
            String OutputFile = irat.saveContent();
            // Any exception from opening the popup is discarded, so the URL is still returned once
            // saveContent has succeeded.
            try
            { Fuggvenyek.FileFunctions.popupNewStoredFile(page, OutputFile); }
            catch (Exception) { }

            return OutputFile;
        }

        /// <summary>
        /// Selects the second constructor, which takes no IratmintaID or file flag and reads a
        /// fixed RTF from disk.
        /// </summary>
        private static String IratmintaValtozoCsereNyilvatartoLap(Page page, int modul, int felvetelId, int ugyfelId, int ellatasId)
        {
            var irat = new IratmintaValtozoCsere(page, modul, felvetelId, ugyfelId, EllFormaID: ellatasId);
            irat.fill();
            return irat.saveContent();
        }

        /// <summary>
        /// Copies the ids, turning each null into 0, then loads the template. The name always comes
        /// from the Iratminta row for IratmintaID, read through the connection string whose name is
        /// stored in the session.
        /// </summary>
        private IratmintaValtozoCsere(Page page, int IratmintaID, int modul, int ugyfelid, bool file, int? kerelemid = null,
            int? felvetelid = null, int? DolgozoID = null, int? IntezkedesID = null, int? PostazoID = null, int? MetaadatID = null, string IntezkedesMain = null, int? EllFormaID = null, int? LakasID = null, int? PalyazatID = null, int? BerlesID = null, int? EllenorzesID = null, int? HibabejelentoID = null, string taskIds = null)
        {
            string Iratminta = "";

            this.page = page;
            this.IratmintaID = IratmintaID;
            this.modul = modul;
            this.ugyfelid = ugyfelid;
            this.kerelemid = kerelemid.HasValue ? kerelemid.Value : 0;
            this.felvetelid = felvetelid.HasValue ? felvetelid.Value : 0;
            this.DolgozoID = DolgozoID.HasValue ? DolgozoID.Value : 0;
            this.IntezkedesID = IntezkedesID.HasValue ? IntezkedesID.Value : 0;
            this.PostazoID = PostazoID.HasValue ? PostazoID.Value : 0;
            this.MetaadatID = MetaadatID.HasValue ? MetaadatID.Value : 0;
            this.IntezkedesMain = IntezkedesMain;
            this.EllFormaID = EllFormaID.HasValue ? EllFormaID.Value : 0;

            this.LakasID = LakasID ?? 0;
            this.PalyazatID = PalyazatID ?? 0;
            this.BerlesID = BerlesID ?? 0;

            this.EllenorzesID = EllenorzesID ?? 0;
            this.HibabejelentoID = HibabejelentoID ?? 0;
            this.TaskIds = taskIds;

            conns = new SqlConnection(Fuggvenyek.ConnS_Func_Ret());
            // The first selected column is a literal null, so the template body is not fetched
            // here; only IratmintaNev, at index 1, is used.
            DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(
                new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings[page.Session[KSZH_Future.SESSION_IRATCONNECTION].ToString()].ConnectionString),
                    string.Format("SELECT null Iratminta, IratmintaNev, IratmintaFileName FROM Iratminta WHERE IratmintaID = {0}", 
                    IratmintaID));
            // Rows[0] throws when IratmintaID matches no row, so construction fails before any
            // template text is read.
            IratmintaNev = dt.Rows[0][1].ToString();
            // When file is false, the template text comes from the database row. When file is
            // true, it is read from the file that IratmintaIntezo.GetIratmintaFile resolves for
            // this id.
            if (!file)
            {
                DataTable dtempty = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(
                    new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings[page.Session[KSZH_Future.SESSION_IRATCONNECTION].ToString()].ConnectionString),
                        string.Format("SELECT Iratminta FROM Iratminta WHERE IratmintaID = {0}", IratmintaID));
                Iratminta = dtempty.Rows[0][0].ToString();
            }
            else
            {
                String path = IratmintaIntezo.GetIratmintaFile(page, IratmintaID.ToString());
                // The file is decoded as ASCII, so every byte above 127 becomes '?'. Characters
                // outside ASCII survive only if the RTF stores them in escaped form.
                Iratminta = System.IO.File.ReadAllText(path, Encoding.ASCII);
            }
            dt = null;
            // From here until fill or fillSql finishes, backslashes are held as
            // TXT_REPLACE_ESCAPE_CHARS. ContentReplace matches on that character, and inserted
            // line breaks become it followed by par. When the text is turned back, every such
            // character, including any inside inserted data, becomes a backslash.
            ContentSave = Iratminta.Replace(@"\", TXT_REPLACE_ESCAPE_CHARS);
        }



        /// <summary>
        /// Register-sheet constructor. IratmintaID, the ids not passed in and both resource readers
        /// stay at their defaults, and the template is a fixed RTF under pages\iratminta.
        /// </summary>
        private IratmintaValtozoCsere(Page page, int modul, int felvetelid, int ugyfelId, int? kerelemid = null, int? DolgozoID = null, int? IntezkedesID = null, int? EllFormaID = null)
        {
            this.page = page;
            this.modul = modul;
            this.ugyfelid = ugyfelId;
            this.kerelemid = kerelemid.HasValue ? kerelemid.Value : 0;
            this.felvetelid = felvetelid;
            this.DolgozoID = DolgozoID.HasValue ? DolgozoID.Value : 0;
            this.IntezkedesID = IntezkedesID.HasValue ? IntezkedesID.Value : 0;
            this.EllFormaID = EllFormaID.HasValue ? EllFormaID.Value : 0;

            conns = new SqlConnection(Fuggvenyek.ConnS_Func_Ret());
            string Iratminta = "";
            string path = "";

            // Only the GY module gets the GyV sheet; any other modul value, not only SZOC, gets
            // the Szoc sheet.
            if (modul == (int)IratmintaModulok.GY)
                path = page.Request.PhysicalApplicationPath + "pages\\iratminta\\NyilvantartolapGyV.rtf";
            else
                path = page.Request.PhysicalApplicationPath + "pages\\iratminta\\NyilvantartolapSzoc.rtf";

            // Fixed prefix. saveContent passes it through buildCorrectFileName before
            // FileStoreTemp.store names the file.
            IratmintaNev = "Nyilvantartolap_";
            Iratminta = System.IO.File.ReadAllText(path, Encoding.ASCII);
            ContentSave = Iratminta.Replace(@"\", TXT_REPLACE_ESCAPE_CHARS);
        }

        /// <summary>
        /// Dispatches on modul to exactly one fill method. A value matching none of them fills
        /// nothing, but the backslashes are still restored below.
        /// </summary>
        private void fill()
        {
            if (modul == (int)IratmintaModulok.SZOC)
                fillSzoc();
            else if (modul == (int)IratmintaModulok.GY)
                fillGyV();
            else if (modul == (int)IratmintaModulok.GYAMHIVATAL)
                fillGyamHivatal();
            else if (modul == (int)IratmintaModulok.JEGYZOIGYAM)
                fillGyam();
            else if (modul == (int)IratmintaModulok.Iratkezelo)
                fillIratkezelo();
            else if (modul == (int)IratmintaModulok.Hsny)
                fillHsny();
            else if (modul == (int)IratmintaModulok.GYJ)
                fillGYJ();
            else if (modul == (int)IratmintaModulok.BERLAK)
            {
                fillBerLak();
            }
            else if (modul == (int)IratmintaModulok.Task)
            {
                fillTask();
            }

            // Turns every TXT_REPLACE_ESCAPE_CHARS character back into a backslash so the text is
            // RTF again. Without this step, saveContent would write the escape characters into the
            // file.
            ContentSave = ContentSave.Replace(TXT_REPLACE_ESCAPE_CHARS, @"\");
        }

        /// <summary>
        /// Lists up to 20 tasks from myTaskManager into one $StartTask…$EndTask block, writing one
        /// copy of the block per task row.
        /// </summary>
        private void fillTask()
        {
            // TaskIds must be set at this point. Split on ';' keeps empty entries, and the parse
            // below turns each of those into -1.
            String[] IDs = TaskIds.Split(new char[] { ';' });
            // TOP 20 caps the rows, so at most 20 copies of the block are produced. The dates are
            // converted with style 102, giving yyyy.mm.dd text.
            String sql =
                        @"SELECT TOP 20
                            T.IID
                            , T.UserName
                            , T.Tittle
                            , T.Description
                            , T.Accepter
                            , convert(VARCHAR(10), T.BeiginDate, 102) AS BeiginDate
                            , convert(VARCHAR(10), T.EndDate, 102) AS EndDate
                        FROM myTaskManager T
                        WHERE 1=1 ";
            // Builds the WHERE clause: for "5;7" it becomes WHERE 1=1 AND T.ID =5 OR T.ID =7. AND
            // binds tighter than OR, so this reads (1=1 AND ID=5) OR ID=7, which matches any
            // listed id.
            for (int i = 0; i < IDs.Length; i++)
            {
                int id;
                // A token that is not an integer becomes -1, so the clause stays valid SQL.
                if (!int.TryParse(IDs[i].Trim(), out id))
                    id = -1;
                if (i == 0)
                {
                    sql += string.Format("AND T.ID ={0}", id);
                }
                else
                {
                    sql += string.Format(" OR T.ID ={0}", id);
                }
            }
            DataTable select = Fuggvenyek.DBFuncs.getValueFromSql<DataTable>(sql);
            // Called once, not through replaceBlokkValtozokRecursive; when rows exist, the
            // method's own recursive call handles later occurrences of the markers.
            replaceBlokkValtozok(select, "$StartTask", "$EndTask");
        }

        /// <summary>
        /// Block lists shared by several modules. Each fill* method runs this before
        /// fillCommonEgyszavasValtozok, so the block templates still hold their placeholders when
        /// the rows are written into them.
        /// </summary>
        private void fillCommonBlokkValtozok()
        {
            // Jövedelmek 
            if (felvetelid != 0 && !new int[] { 2210, 1201, 1211 }.Contains(EllFormaID))
            {
                // Deductions block keyed on felvetelid; it is skipped for the three listed
                // care-form codes.
                replaceBlokkValtozokRecursive(Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conns, string.Format(ResourceReader.read("Penzugy", "LEVONASOK"), felvetelid)), "&LEVONAS:", "&LEVONAS_VEGE");
            }
            // Co-resident block for the client; it is skipped for care form 2210 and when ugyfelid
            // is 0.
            if (ugyfelid != 0 && EllFormaID != 2210)
            {
                replaceBlokkValtozokRecursive(Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conns, string.Format(ResourceReader.read("Ugyfel/Haztartas", "Egyuttlakok"), ugyfelid)), "&EGYUTTLAKOK:", "&EGYUTTLAKOK_VEGE");
            }
        }

        /// <summary>
        /// Single-word variables shared by every module except BERLAK and Task. Each call replaces
        /// every matching placeholder, so for a name that several queries return, the earlier call
        /// here supplies the value. Most steps are gated on an id being non-zero, on modul, or on
        /// EllFormaID.
        /// </summary>
        private void fillCommonEgyszavasValtozok()
        {
            // The logged-in user is always filled; when there is no user, "-1" is passed into the
            // query.
            replaceEgyszavasValtozok(ResourceReader.read("Common", "BEJELENTKEZETT_DOLGOZO"), (WinIKSZ.getUserStatic() == null ? "-1" : WinIKSZ.getUserStatic()));

            // Adatlap ugyfelId-val
            if (ugyfelid != 0)
            {
                replaceEgyszavasValtozok(ResourceReader.read("Ugyfel", "UGYFEL"), this.ugyfelid);
            }

            // intezmeny paraméterek
            var reg = new kozszolgalati.pages.reg.Reg();
            // Institution details are read from the registry for the current connection index. In
            // the INTEZMENY query, format items {0}…{17} refer to the arguments below in order,
            // and {2} is the postal code, settlement and street joined by spaces.
            reg.ReadAdatok(page, Fuggvenyek.ConfigAndConnectionFunctions.getConnectionIndexByName());
            replaceEgyszavasValtozok(ResourceReader.read("Common", "INTEZMENY"),
                reg.getSzervezetNev(),
                reg.getTelepules(),
                string.Format("{0} {1} {2}", reg.getIrsz(), reg.getTelepules(), reg.getUtca()),
                reg.getTelepules(),
                reg.getIrsz(),
                reg.getUtca(),
                reg.getTelefon(),
                reg.getFax(),
                reg.getJarasEmail(),
                reg.getKirendeltseg(),
                reg.getJarasVezeto(),
                reg.getFejlec(),
                reg.getJarasIrsz(),
                reg.getJarasCim(),
                reg.getJarasTelefon(),
                reg.getJarasFax(),
                reg.getJarasTelepules(),
                reg.getJarasKozterulet());
            reg = null;

            // Címzés - Címek
            if (
                new int[] {
                    2221,
                    2116,
                    2102,
                    2222,
                    2103,
                    2201 }.Contains(EllFormaID) || modul == (int)IratmintaModulok.GY || modul == (int)IratmintaModulok.JEGYZOIGYAM)
            {
                // The household-member query runs only for the listed care forms or for the GY and
                // JEGYZOIGYAM modules, and only with a client id.
                if (this.ugyfelid != 0)
                {
                    replaceEgyszavasValtozok(ResourceReader.read("Ugyfel/Haztartas", "SZETAG"), this.ugyfelid);
                }
            }

            // Temporary, permanent and postal address variables for the client.
            if (this.ugyfelid != 0)
            {
                replaceEgyszavasValtozok(ResourceReader.read("Ugyfel/UGYFELCIM", "TARTH"), this.ugyfelid);
                replaceEgyszavasValtozok(ResourceReader.read("Ugyfel/UGYFELCIM", "LAKCIM"), this.ugyfelid);
                replaceEgyszavasValtozok(ResourceReader.read("Ugyfel/UGYFELCIM", "POSTACIM"), this.ugyfelid);
            }

            // Ugyfel jovedelem SZOC 
            if (modul == (int)IratmintaModulok.SZOC && !new int[] { 2210, 2104, 2117 }.Contains(EllFormaID))
            {
                if (this.ugyfelid != 0)
                {
                    // The income query receives the current time as {1}; it is skipped for the
                    // three listed care forms.
                    replaceEgyszavasValtozok(ResourceReader.read("Ugyfel", "JOVEDELEM"), this.ugyfelid, DateTime.Now);
                }
            }
            
            // Dolgozo 
            if (DolgozoID != 0)
            {
                replaceEgyszavasValtozok(ResourceReader.read("Common", "SQL_DOLGOZO"), DolgozoID);
            }

            // Tamogatas
            if (felvetelid != 0)
            {
                // The second argument is "--" when the text of WebIKSZ.getDBTipusStatic() starts
                // with "0", and empty otherwise; it is inserted into the query text at {1}.
                replaceEgyszavasValtozok(ResourceReader.read("SzocGyv", "TAMOGATAS"), felvetelid, WebIKSZ.getDBTipusStatic().ToString().StartsWith("0") ? "--" : string.Empty);
            }

            // JEGYZOIGYAM reads the application from its own resource query; every other module
            // uses the shared one.
            if (kerelemid != 0)
            {
                if (modul != (int)IratmintaModulok.JEGYZOIGYAM)
                    replaceEgyszavasValtozok(ResourceReader.read("SzocGyv", "KERELEM"), kerelemid);
                else
                    replaceEgyszavasValtozok(ResourceReader.read("JegyzoiGyam", "KERELEM_GYAM"), kerelemid);
            }

            // For SZOC and GY, the id variable comes from the admission when there is one, and
            // otherwise from the application.
            if ((new int[] { (int)IratmintaModulok.GY, (int)IratmintaModulok.SZOC }).Contains(modul))
            {
                // Ptell. azonosito SZOC, GY 
                if (felvetelid != 0)
                {
                    replaceEgyszavasValtozok(ResourceReader.read("SzocGyv", "PTellAzon"), felvetelid);
                }
                else if (kerelemid != 0)
                {
                    replaceEgyszavasValtozok(ResourceReader.read("SzocGyv", "PTellAzonKerelem"), kerelemid);
                }
            }

            //  Megallapitaskori osszeg -SOCC
            if (modul == (int)IratmintaModulok.SZOC && felvetelid != 0 && !new int[] { 2210, 2104, 1201 }.Contains(EllFormaID))
            {
                replaceEgyszavasValtozok(ResourceReader.read("SzocGyv", "MEGALLAPITASKORI_OSSZEG"), felvetelid);
            }
            // Felülvizsgálat
            if (felvetelid != 0)
            {
                replaceEgyszavasValtozok(ResourceReader.read("SzocGyv", "FELULVIZSGALAT"), felvetelid);
            }


            // Előírás
            if (felvetelid != 0 && !new int[] { 1201, 2210 }.Contains(EllFormaID))
            {
                replaceEgyszavasValtozok(ResourceReader.read("SzocGyv", "ELOIRAS"), felvetelid);
            }

            // OSSZ_01B-... -SOCC
            if (modul == (int)IratmintaModulok.SZOC && EllFormaID != 2210)
            {
                // One query per month: i.ToString("D2") passes "01"…"12" as {1}, with an empty
                // {2}. When a row comes back, OSSZ_01B…OSSZ_12B receive the amount from column 0
                // in words, followed by the denomination from column 1.
                for (int i = 1; i <= 12; i++)
                {
                    // The returned table may be null or empty for a month, hence the check before
                    // parsing.
                    DataTable dt = replaceEgyszavasValtozok(ResourceReader.read("Penzugy", "HAVIOSSZEG"), felvetelid, i.ToString("D2"), string.Empty);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        try
                        {
                            // The amount is normalised first: '.' becomes ',' and spaces are
                            // removed, then double.Parse uses the current culture. Under a culture
                            // with a comma decimal separator, "12 500.50" becomes "12500,50" and
                            // parses as 12500.5. Any failure leaves that month's variable
                            // unfilled.
                            var osszegS = dt.Rows[0][0].ToString().Replace('.', ',');
                            var cimletS = dt.Rows[0][1].ToString();

                            var osszeg = double.Parse(osszegS.Replace(" ", string.Empty));
                            replaceEgyszavasValtozokDirekt(string.Format("OSSZ_{0}B", i.ToString("D2")), Fuggvenyek.StringFunctions.NumberFunctions.getOsszegBetuvelKiirva(osszeg) + " " + cimletS);
                        }
                        catch (Exception) { }
                    }
                }
                // The latest transfer amount is written in words into KARAKHKV. A missing table or
                // row, or a value that does not parse, throws inside the try and leaves KARAKHKV
                // untouched.
                DataTable dt2 = replaceEgyszavasValtozok(ResourceReader.read("Penzugy", "UTALASOSSZEGUtolso"), felvetelid);
                try
                {
                    var osszegS = dt2.Rows[0][0].ToString().Replace('.', ',');
                    var osszeg = double.Parse(osszegS.Replace(" ", string.Empty));
                    replaceEgyszavasValtozokDirekt("KARAKHKV", Fuggvenyek.StringFunctions.NumberFunctions.getOsszegBetuvelKiirva(osszeg));
                }
                catch (Exception) { }
            }

            // Szunet - SOCC
            if (modul == (int)IratmintaModulok.SZOC && new int[] { 2222, 2102, 2116, 2221, 2200 }.Contains(EllFormaID) && felvetelid != 0)
            {
                replaceEgyszavasValtozok(ResourceReader.read("SzocGyv/Szuneteles", "SZUNETELES"), felvetelid);
            }

            // Aktualis datum
            replaceEgyszavasValtozokDirekt("DATEH", Fuggvenyek.StringFunctions.DateAndAgeFunctions.formatDateNow(true));

            // DATEH and DATEHB take today's date unconditionally, DATEHB in the long form produced
            // by GetLongDateHU.
            replaceEgyszavasValtozokDirekt("DATEHB", DateTime.Now.GetLongDateHU());

            //Önkéntes munka
            if (modul == (int)IratmintaModulok.SZOC && felvetelid != 0 && new int[] { 2221, 2116 }.Contains(EllFormaID))
            {
                replaceEgyszavasValtozok(ResourceReader.read("SzocGyv", "ONKENTESMUNKA"), felvetelid);
            }

            // Gyam intezkedes
            if (modul == (int)IratmintaModulok.JEGYZOIGYAM && IntezkedesID != 0)
            {
                replaceEgyszavasValtozok(ResourceReader.read("JegyzoiGyam", "INTEZKEDES"), IntezkedesID);
            }

            //Gyermek közösségi ellátásokhoz
            if (felvetelid != 0 && EllFormaID == 2210)
            {
                replaceEgyszavasValtozok(ResourceReader.read("SzocGyv", "ELLKOZGYOGY"), felvetelid);
            }

            if (ugyfelid != 0)
            {
                // The card-number query runs for any non-zero client id, with the current time as
                // {1}.
                replaceEgyszavasValtozok(ResourceReader.read("TelepulesKartya", "KartyaSzam"), ugyfelid, DateTime.Now);
            }

            // Gyermekintézményi elhelyezés 
            if (felvetelid != 0)
            {
                replaceEgyszavasValtozok(ResourceReader.read("SzocGyv", "GYERMEK_INTEZMENY"), felvetelid);
            }

            // Mail-room variables are filled only in the Iratkezelo module. These queries come
            // from SzovSzerkSqlResources members, not from the XML reader, and each is formatted
            // with the single id.
            if (modul == (int)IratmintaModulok.Iratkezelo)
            {
                // postázó
                if (PostazoID != 0)
                {
                    replaceEgyszavasValtozok(SzovSzerkSqlResources.SQL_POSTAZO, new object[] { PostazoID });
                    replaceEgyszavasValtozok(SzovSzerkSqlResources.SQL_HIVATALADATOK, new object[] { PostazoID });
                    replaceEgyszavasValtozok(SzovSzerkSqlResources.SQL_BEJOVOKISEROLAP_POSTAZO, new object[] { PostazoID });
                    replaceEgyszavasValtozok(SzovSzerkSqlResources.SQL_BEJOVOKISEROLAP_TETELEK, new object[] { PostazoID });
                }
                // metaadat
                if (MetaadatID != 0)
                {
                    replaceEgyszavasValtozok(SzovSzerkSqlResources.SQL_MEATADAT, new object[] { MetaadatID });
                }
            }
        }

        /// <summary>
        /// GYJ fills its case-log variables first, then the shared blocks and the shared single
        /// words.
        /// </summary>
        private void fillGYJ()
        {
            readSzovSzerkSqlResources();

            fillGYJValtozok();

            fillCommonBlokkValtozok();
            fillCommonEgyszavasValtozok();
        }

        /// <summary>
        /// EsetNaploID is IntezkedesID under another name, so this query runs whenever an
        /// IntezkedesID was passed.
        /// </summary>
        private void fillGYJValtozok()
        {
            if (EsetNaploID != 0)
            {
                replaceEgyszavasValtozok(ResourceReader.read("Gyermekjolet", "ESETN"), EsetNaploID);
            }
        }

        private void fillIratkezelo()
        {
            readSzovSzerkSqlResources();

            fillCommonBlokkValtozok();
            fillCommonEgyszavasValtozok();
        }

        /// <summary>
        /// GY runs the shared blocks, then the minor-children blocks, then the 2H/3H variables, and
        /// finally the shared single words. Each children block is keyed on felvetelid when it is
        /// set and on kerelemid otherwise.
        /// </summary>
        private void fillGyV()
        {
            readSzovSzerkSqlResources();

            fillCommonBlokkValtozok();

            // Kiskorú követeléshez - GY  
            if (felvetelid != 0)
            {
                replaceBlokkValtozokRecursive(Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conns, string.Format(ResourceReader.read("SzocGyv/Kiskoru", "OSSZKISKORU"), felvetelid)), "&OSSZKISKORU:", "&OSSZKISKORU_VEGE");
            }
            else if (kerelemid != 0)
            {
                replaceBlokkValtozokRecursive(Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conns, string.Format(ResourceReader.read("SzocGyv/Kiskoru", "OSSZKISKORU_Kerelem"), kerelemid)), "&OSSZKISKORU:", "&OSSZKISKORU_VEGE");
            }

            if (felvetelid != 0)
            {
                replaceBlokkValtozokRecursive(Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conns, string.Format(ResourceReader.read("SzocGyv/Kiskoru", "KISKORUAK"), felvetelid)), "&KISKORUAK:", "&KISKORUAK_VEGE");
            }
            else if (kerelemid != 0)
            {
                replaceBlokkValtozokRecursive(Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conns, string.Format(ResourceReader.read("SzocGyv/Kiskoru", "OSSZKISKORU_Kerelem"), kerelemid)), "&KISKORUAK:", "&KISKORUAK_VEGE");
            }

            if (felvetelid != 0)
            {
                replaceBlokkValtozokRecursive(Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conns, string.Format(ResourceReader.read("SzocGyv/Kiskoru", "KISKORU"), felvetelid)), "&KISKORU:", "&KISKORU_VEGE");
            }
            else if (kerelemid != 0)
            {
                replaceBlokkValtozokRecursive(Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conns, string.Format(ResourceReader.read("SzocGyv/Kiskoru", "KISKORU_KERELEM"), kerelemid)), "&KISKORU:", "&KISKORU_VEGE");
            }

            if (felvetelid != 0 || kerelemid != 0)
            {
                // The 2H and 3H queries receive felvetelid as {0} and kerelemid as {1}. UpperMode
                // is off only for these two calls, so their placeholders are matched with the
                // column names' own casing, and it is restored before the shared variables.
                UpperMode = false; 
                replaceEgyszavasValtozok(ResourceReader.read("Ugyfel/2H_3H", "3H"), felvetelid, kerelemid);
                replaceEgyszavasValtozok(ResourceReader.read("Ugyfel/2H_3H", "2H"), felvetelid, kerelemid);
                UpperMode = true;
            }

            // Shared single words come last here, so GY-specific values already written take
            // precedence over them.
            fillCommonEgyszavasValtozok();
        }

        /// <summary>
        /// SZOC runs the children block, the shared blocks and the care-form-specific blocks, then
        /// the shared single words, then the care-form parameter variables. The later queries can
        /// fill only placeholders that the shared step left in place.
        /// </summary>
        private void fillSzoc()
        {
            readSzovSzerkSqlResources();

            if (felvetelid != 0)
            {
                replaceBlokkValtozokRecursive(Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conns, string.Format(ResourceReader.read("Ugyfel/Kiskoru", "OSSZKISKORU_SZOC"), felvetelid)), "&OSSZKISKORU:", "&OSSZKISKORU_VEGE");
            }

            fillCommonBlokkValtozok();

            // Adatai info - SOCC
            if (EllFormaID == 2104)
            {
                if (felvetelid != 0)
                {
                    replaceBlokkValtozokRecursive(Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conns, string.Format(ResourceReader.read("SzocGyv", "APOLT"), felvetelid)), "&APOLT:", "&APOLT_VEGE");
                }
                else if (kerelemid != 0)
                {
                    replaceBlokkValtozokRecursive(Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conns, string.Format(ResourceReader.read("SzocGyv", "APOLT_KERELEM"), kerelemid)), "&APOLT:", "&APOLT_VEGE");
                }
            }

            // Gondozott1-...
            if (EllFormaID == 2117)
            {
                if (felvetelid != 0)
                {
                    replaceBlokkValtozokRecursive(Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conns, string.Format(ResourceReader.read("SzocGyv", "GONDOZOTT1"), felvetelid)), "&GONDOZOTT1:", "&GONDOZOTT1_VEGE");
                }
                else if (kerelemid != 0)
                {
                    replaceBlokkValtozokRecursive(Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conns, string.Format(ResourceReader.read("SzocGyv", "GONDOZOTT1_KERELEM"), kerelemid)), "&GONDOZOTT1:", "&GONDOZOTT1_VEGE");
                }

                if (felvetelid != 0)
                {
                    replaceBlokkValtozokRecursive(Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conns, string.Format(ResourceReader.read("SzocGyv", "GONDOZOTT2"), felvetelid)), "&GONDOZOTT2:", "&GONDOZOTT2_VEGE");
                }
                else if (kerelemid != 0)
                {
                    replaceBlokkValtozokRecursive(Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conns, string.Format(ResourceReader.read("SzocGyv", "GONDOZOTT2_KERELEM"), kerelemid)), "&GONDOZOTT2:", "&GONDOZOTT2_VEGE");
                }

                if (felvetelid != 0)
                {
                    replaceBlokkValtozokRecursive(Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conns, string.Format(ResourceReader.read("SzocGyv", "GONDOZOTT3"), felvetelid)), "&GONDOZOTT3:", "&GONDOZOTT3_VEGE");
                }
                else if (kerelemid != 0)
                {
                    replaceBlokkValtozokRecursive(Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conns, string.Format(ResourceReader.read("SzocGyv", "GONDOZOTT3_KERELEM"), kerelemid)), "&GONDOZOTT3:", "&GONDOZOTT3_VEGE");
                }
            }
            fillCommonEgyszavasValtozok();

            // Ellatas egyeb - SOCC
            string sql = string.Empty;
            string param = string.Empty;

            // Chooses a parameter query by care form: LFT forms use LFT_Param and FHT/EGYT forms
            // use FHT_Param. For an admission, the id column name is FelvetelID or EllFelvetelID;
            // for an application it is always KerelemID.
            if (felvetelid != 0)
            {
                if (new int[] { EllformaConst.ID_LFT_P, EllformaConst.ID_LFT_T, EllformaConst.ID_TTLFT_P, EllformaConst.ID_TTLFT_T }.Contains(EllFormaID))
                {
                    sql = "LFT_Param";
                    param = "FelvetelID";
                }
                else if (new int[] { EllformaConst.ID_FHT_P, EllformaConst.ID_FHT_T, EllformaConst.ID_EGYT_P }.Contains(EllFormaID))
                {
                    sql = "FHT_Param";
                    param = "EllFelvetelID";
                }
            }
            else if (kerelemid != 0)
            {
                if (new int[] { EllformaConst.ID_LFT_P, EllformaConst.ID_LFT_T, EllformaConst.ID_TTLFT_P, EllformaConst.ID_TTLFT_T }.Contains(EllFormaID))
                {
                    sql = "LFT_Param";
                }
                else if (new int[] { EllformaConst.ID_FHT_P, EllformaConst.ID_FHT_T, EllformaConst.ID_EGYT_P }.Contains(EllFormaID))
                {
                    sql = "FHT_Param";
                }
            }

            // sql stays empty for every other care form, and then no parameter query runs.
            if (!string.IsNullOrEmpty(sql))
            {
                if (felvetelid != 0)
                {
                    // The resource query takes the column name as {0} and the id as {1}, e.g.
                    // FelvetelID and 123.
                    replaceEgyszavasValtozok(ResourceReader.read("SzocGyv", sql), param, felvetelid);
                }
                else if (kerelemid != 0)
                {
                    replaceEgyszavasValtozok(ResourceReader.read("SzocGyv", sql), "KerelemID", kerelemid);
                }
            }

            // Service deductions for the four listed care forms, keyed on the admission.
            if (felvetelid != 0 && new int[] { 2103, 2201, 5001, 5002 }.Contains(EllFormaID))
            {
                replaceEgyszavasValtozok(ResourceReader.read("SzocGyv", "LFT_SZOLGLEVONAS"), felvetelid);
            }
        }

        /// <summary>
        /// JEGYZOIGYAM fills the measure-keyed blocks, then the application-keyed representatives
        /// block, then the shared blocks, and finally the single words.
        /// </summary>
        private void fillGyam()
        {
            readSzovSzerkSqlResources();

            if (modul == (int)IratmintaModulok.JEGYZOIGYAM && IntezkedesID != 0)
            {
                replaceBlokkValtozokRecursive(Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conns, string.Format(ResourceReader.read("JegyzoiGyam", "GYAM_GYERMEKEK"), IntezkedesID)), "&GYAMUGY_GYERMEKEK:", "&GYAMUGY_GYERMEKEK_VEGE");
                // The same marker pair is filled again below from GYAM_KEPVISELOK_KEZD when
                // kerelemid is set. Whichever call runs first consumes the first block, so this
                // measure query takes precedence.
                replaceBlokkValtozokRecursive(Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conns, string.Format(ResourceReader.read("JegyzoiGyam", "GYAM_KEPVISELOK"), IntezkedesID)), "&GYAMUGY_KEPVISELOK:", "&GYAMUGY_KEPVISELOK_VEGE");
                replaceBlokkValtozokRecursive(Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conns, string.Format(ResourceReader.read("JegyzoiGyam", "GYAM_CSALADG"), IntezkedesID)), "&GYAM_CSALADGONDOZO:", "&GYAM_CSALADGONDOZO_VEGE");
                // The father and mother blocks share one query: ugyfelid is {0}, and "1" or "2" as
                // {1} selects the parent.
                replaceBlokkValtozokRecursive(Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conns, string.Format(ResourceReader.read("JegyzoiGyam", "GYAM_APAANYA"), ugyfelid, "1")), "&GYAM_APA:", "&GYAM_APA_VEGE");
                replaceBlokkValtozokRecursive(Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conns, string.Format(ResourceReader.read("JegyzoiGyam", "GYAM_APAANYA"), ugyfelid, "2")), "&GYAM_ANYA:", "&GYAM_ANYA_VEGE");
                replaceBlokkValtozokRecursive(Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conns, string.Format(ResourceReader.read("JegyzoiGyam", "GYAM_ELHELYEZES"), IntezkedesID)), "&GYAM_ELHELYEZES_HELYE:", "&GYAM_ELHELYEZES_HELYE_VEGE");
                replaceBlokkValtozokRecursive(Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conns, string.Format(ResourceReader.read("JegyzoiGyam", "GYAM_EGYEBSZEMELYEK"), IntezkedesID)), "&EGYEB_RESZTVEVOK:", "&EGYEB_RESZTVEVOK_VEGE");
            }

            // Gated on kerelemid, and the query is formatted with kerelemid.
            if (modul == (int)IratmintaModulok.JEGYZOIGYAM &&  kerelemid != 0)
                replaceBlokkValtozokRecursive(Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conns, string.Format(ResourceReader.read("JegyzoiGyam", "GYAM_KEPVISELOK_KEZD"), kerelemid)), "&GYAMUGY_KEPVISELOK:", "&GYAMUGY_KEPVISELOK_VEGE");

            fillCommonBlokkValtozok();

            if (modul == (int)IratmintaModulok.JEGYZOIGYAM && IntezkedesID != 0)
            {
                replaceEgyszavasValtozok(ResourceReader.read("JegyzoiGyam", "GYAM_GYERMEKJ"), IntezkedesID);
            }

            fillCommonEgyszavasValtozok();
        }

        /// <summary>
        /// The guardianship office loads both resource files and fills the shared single words
        /// first. IntezkedesMain then picks one measure handler by exact, case-sensitive comparison
        /// with a type's simple name. A null, empty or unmatched name adds nothing.
        /// </summary>
        private void fillGyamHivatal()
        {
            readSzovSzerkSqlResources();
            readSzovSzerkSqlResourcesGyHiv();
            fillCommonEgyszavasValtozok();
            if (!String.IsNullOrEmpty(IntezkedesMain))
            {
                if (IntezkedesMain.Equals(typeof(CsaladiJogallas).Name))
                    replaceCsaladiJogallasVars();
                else if (IntezkedesMain.Equals(typeof(VedelembeVet).Name))
                    replaceVedelembeVetelVars();
                else if (IntezkedesMain.Equals(typeof(IdeiglHatElh).Name))
                    replaceIdeiglElhVars();
                else if (IntezkedesMain.Equals(typeof(NevelesbeVett).Name))
                    replaceNevelesbeVettVars();
                else if (IntezkedesMain.Equals(typeof(NevFelugyelet).Name))
                    replaceNevFelugyeletVars();
                else if (IntezkedesMain.Equals(typeof(GyHivKkVagyoniMain).Name))
                    replaceVagyoniVars();
                else if (IntezkedesMain.Equals(typeof(NevezettGyam).Name))
                    replaceNevezettGyamVars();
                else if (IntezkedesMain.Equals(typeof(GyamsagGond).Name))
                    replaceGyamsagVars();
                else if (IntezkedesMain.Equals(typeof(Gondnoksag).Name))
                    replaceGondnoksagVars();
                else if (IntezkedesMain.Equals(typeof(CselKepNemEriTamttDonHozl).Name))
                    replaceTamogatottDonteshozatal();
                else if (IntezkedesMain.Equals(typeof(HazKotEng).Name))
                    replaceHazKotEngVars();
                
            }
        }

        /// <summary>
        /// BERLAK runs no shared fill methods. It fills the co-tenant block, then the client,
        /// address, flat, application, lease, inspection and fault-report variables, each gated on
        /// its own id.
        /// </summary>
        private void fillBerLak()
        {
            readSzovSzerkSqlResources();

            if (BerlesID != 0)
            {
                // These markers already use '$', so the '&' conversion in the block methods leaves
                // them unchanged.
                replaceBlokkValtozokRecursive(Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conns, string.Format(ResourceReader.read("BerLakas", "BERLOTARS"), BerlesID)), "$BERLOTARS:", "$BERLOTARS_VEGE");
            }

            if (ugyfelid != 0)
            {
                replaceEgyszavasValtozok(ResourceReader.read("BerLakas", "UGYFEL"), ugyfelid);
                replaceEgyszavasValtozok(ResourceReader.read("Ugyfel/UGYFELCIM", "TARTH"), ugyfelid);
                replaceEgyszavasValtozok(ResourceReader.read("Ugyfel/UGYFELCIM", "LAKCIM"), ugyfelid);
                replaceEgyszavasValtozok(ResourceReader.read("Ugyfel/UGYFELCIM", "POSTACIM"), ugyfelid);
            }

            if (LakasID != 0)
            {
                replaceEgyszavasValtozok(ResourceReader.read("BerLakas", "LAKAS"), LakasID);
            }

            if (PalyazatID != 0)
            {
                replaceEgyszavasValtozok(ResourceReader.read("BerLakas", "PALYAZAT"), PalyazatID);
            }

            if (BerlesID != 0)
            {
                replaceEgyszavasValtozok(ResourceReader.read("BerLakas", "BERBEADAS"), BerlesID);
                replaceEgyszavasValtozok(ResourceReader.read("BerLakas", "ELOIRAS"), BerlesID);
                replaceEgyszavasValtozok(ResourceReader.read("BerLakas", "FELULVIZSGALAT"), BerlesID);
            }

            if (EllenorzesID != 0)
            {
                // The inspection query must return at least one row, because its ELOZOVIZSGALATID
                // keys the deficiencies block.
                DataTable blocks = replaceEgyszavasValtozok(ResourceReader.read("BerLakas", "BERLEMENYELLENORZES"), EllenorzesID);
                // ToString of a DBNull gives an empty string, hence the -1 fallback that keeps the
                // next query numeric.
                string id = blocks.Rows[0]["ELOZOVIZSGALATID"].ToString();
                if (id == "")
                    id = "-1";
                replaceBlokkValtozokRecursive(Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conns, string.Format(ResourceReader.read("BerLakas", "BERLAKHIANYOSSAGOK"), id)), "&HIANYOSSAGOK:", "&HIANYOSSAGOK_VEGE");
            }
            if (HibabejelentoID != 0)
            {
                DataTable blockss = replaceEgyszavasValtozok(ResourceReader.read("BerLakas", "BERLAKHIBABEJELENTO"), HibabejelentoID);
            }
        }

        /// <summary>
        /// Family status overwrites ugyfelid with the child stored for the measure and sets
        /// kepviselo2id to -2. With a child, the child and parent queries are keyed on ugyfelid;
        /// when ugyfelid is 0, the MehMagzat queries are keyed on IntezkedesID.
        /// </summary>
        private void replaceCsaladiJogallasVars()
        {
            if (IntezkedesID == 0)
                return;
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("CsaladiJogallas", "Alap"), IntezkedesID);
            string tableName = "GyHivCsalJogallasMain";
            this.ugyfelid = GyHivCommon.GetUgyfelFromTable(tableName, IntezkedesID);
            this.kepviselo1id = GyHivCommon.GetKepviseloFromTable(1, tableName, IntezkedesID);
            this.kepviselo2id = -2;
            if (ugyfelid != 0)
            {
                replaceEgyszavasValtozok(ResourceReaderGyHiv.read("Common", "GyermekAdatok"), ugyfelid);
                replaceEgyszavasValtozok(ResourceReaderGyHiv.read("Common", "AnyaAdatok"), ugyfelid);
                replaceEgyszavasValtozok(ResourceReaderGyHiv.read("Common", "ApaAdatok"), ugyfelid);
            }
            else
            {
                replaceEgyszavasValtozok(ResourceReaderGyHiv.read("Common", "MehMagzat"), IntezkedesID);
                replaceEgyszavasValtozok(ResourceReaderGyHiv.read("Common", "MehMagzatAnyaAdatok"), IntezkedesID);
                replaceEgyszavasValtozok(ResourceReaderGyHiv.read("Common", "MehMagzatApaAdatok"), IntezkedesID);
            }
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("Common", "Kepviselo1Adatai"), kepviselo1id);
        }

        /// <summary>
        /// Protection measure: base data first, then the child, both parents and both
        /// representatives looked up from GyHivVedelembeVetelMain. Last comes the review block,
        /// whose shared Felulvizsg query takes the review id column name as {0} and the measure id
        /// as {1}.
        /// </summary>
        private void replaceVedelembeVetelVars()
        {
            if (IntezkedesID == 0)
                return;
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("VedelembeVetel", "Alap"), IntezkedesID);
            string tableName = "GyHivVedelembeVetelMain";
            this.ugyfelid = GyHivCommon.GetUgyfelFromTable(tableName, IntezkedesID);
            this.kepviselo1id = GyHivCommon.GetKepviseloFromTable(1, tableName, IntezkedesID);
            this.kepviselo2id = GyHivCommon.GetKepviseloFromTable(2, tableName, IntezkedesID);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("Common", "GyermekAdatok"), ugyfelid);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("Common", "AnyaAdatok"), ugyfelid);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("Common", "ApaAdatok"), ugyfelid);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("Common", "Kepviselo1Adatai"), kepviselo1id);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("Common", "Kepviselo2Adatai"), kepviselo2id);
            replaceBlokkValtozokRecursive(Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conns, string.Format(ResourceReaderGyHiv.read("Common", "Felulvizsg"), "FVedelembeVetelID", IntezkedesID)), "&GYH_FVA:", "&GYH_FVA_VEGE");
        }

        /// <summary>
        /// Foster care fills the people data first, then eight measure-level queries, then the
        /// review block keyed by the FNevelesbeVettID column.
        /// </summary>
        private void replaceNevelesbeVettVars()
        {
            if (IntezkedesID == 0)
                return;
            string tableName = "GyHivNevelesbeVettMain";
            this.ugyfelid = GyHivCommon.GetUgyfelFromTable(tableName, IntezkedesID);
            this.kepviselo1id = GyHivCommon.GetKepviseloFromTable(1, tableName, IntezkedesID);
            this.kepviselo2id = -2;
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("Common", "GyermekAdatok"), ugyfelid);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("Common", "AnyaAdatok"), ugyfelid);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("Common", "ApaAdatok"), ugyfelid);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("Common", "Kepviselo1Adatai"), kepviselo1id);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("Common", "Kepviselo2Adatai"), kepviselo2id);

            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("NevelesbeVett", "Alap"), IntezkedesID);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("NevelesbeVett", "GyvGyam"), IntezkedesID);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("NevelesbeVett", "NeveloSzulo"), IntezkedesID);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("NevelesbeVett", "Szamadas"), IntezkedesID);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("NevelesbeVett", "GondDijakAnya"), IntezkedesID);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("NevelesbeVett", "GondDijakApa"), IntezkedesID);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("NevelesbeVett", "Maradek"), IntezkedesID);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("NevelesbeVett", "MegelozoPartfogo"), IntezkedesID);
            replaceBlokkValtozokRecursive(Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conns, string.Format(ResourceReaderGyHiv.read("Common", "Felulvizsg"), "FNevelesbeVettID", IntezkedesID)), "&GYH_FVA:", "&GYH_FVA_VEGE");
        }

        /// <summary>
        /// Temporary placement runs two measure queries before the people looked up from
        /// GyHivIdeiglHatElhMain.
        /// </summary>
        private void replaceIdeiglElhVars()
        {
            if (IntezkedesID == 0)
                return;
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("IdeiglHatElh", "Alap"), IntezkedesID);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("IdeiglHatElh", "FelvKovHatarozat"), IntezkedesID);
            string tableName = "GyHivIdeiglHatElhMain";
            this.ugyfelid = GyHivCommon.GetUgyfelFromTable(tableName, IntezkedesID);
            this.kepviselo1id = GyHivCommon.GetKepviseloFromTable(1, tableName, IntezkedesID);
            this.kepviselo2id = GyHivCommon.GetKepviseloFromTable(2, tableName, IntezkedesID);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("Common", "GyermekAdatok"), ugyfelid);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("Common", "AnyaAdatok"), ugyfelid);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("Common", "ApaAdatok"), ugyfelid);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("Common", "Kepviselo1Adatai"), kepviselo1id);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("Common", "Kepviselo2Adatai"), kepviselo2id);
        }

        /// <summary>
        /// Property records: people data and base data, then five blocks. The first block uses
        /// '&amp;' markers and the rest use '$', and both reach the same '$' form. The Plus query
        /// runs last, keyed on the child id.
        /// </summary>
        private void replaceVagyoniVars()
        {
            if (IntezkedesID == 0)
                return;
            string tableName = "GyHivKkVagyoniMain";
            this.ugyfelid = GyHivCommon.GetUgyfelFromTable(tableName, IntezkedesID);
            this.kepviselo1id = GyHivCommon.GetKepviseloFromTable(1, tableName, IntezkedesID);
            this.kepviselo2id = GyHivCommon.GetKepviseloFromTable(2, tableName, IntezkedesID);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("Common", "GyermekAdatok"), ugyfelid);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("Common", "AnyaAdatok"), ugyfelid);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("Common", "ApaAdatok"), ugyfelid);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("Common", "Kepviselo1Adatai"), kepviselo1id);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("Common", "Kepviselo2Adatai"), kepviselo2id);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("VagyoniAdatok", "Alap"), IntezkedesID);
            replaceBlokkValtozokRecursive(Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conns, string.Format(ResourceReaderGyHiv.read("VagyoniAdatok", "Ingatlanok"), IntezkedesID)), "&VRGYG_VAI:", "&VRGYG_VAI_VEGE");
            replaceBlokkValtozokRecursive(Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conns, string.Format(ResourceReaderGyHiv.read("VagyoniAdatok", "Ingosagok"), IntezkedesID)), "$VRGYG_SZTI:", "$VRGYG_SZTI_VEGE");
            replaceBlokkValtozokRecursive(Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conns, string.Format(ResourceReaderGyHiv.read("VagyoniAdatok", "Folyoszamla"), IntezkedesID)), "$VRGYG_FFD:", "$VRGYG_FFD_VEGE");
            replaceBlokkValtozokRecursive(Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conns, string.Format(ResourceReaderGyHiv.read("VagyoniAdatok", "Egyeb"), IntezkedesID)), "$VRGYG_EGY:", "$VRGYG_EGY_VEGE");
            replaceBlokkValtozokRecursive(Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conns, string.Format(ResourceReaderGyHiv.read("VagyoniAdatok", "Valtozasok"), IntezkedesID)), "$VRGYG_VA:", "$VRGYG_VA_VEGE");
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("VagyoniAdatok", "Plus"), ugyfelid);
        }
        /// <summary>
        /// Guardianship fills the people data from GyHivGyamGondAlattMain. Before the base query
        /// runs, $1$ and $2$ in its text are replaced with the text ListaData.toView builds for the
        /// two lists.
        /// </summary>
        private void replaceGyamsagVars()
        {
            if (IntezkedesID == 0)
                return;
            string tableName = "GyHivGyamGondAlattMain";
            this.ugyfelid = GyHivCommon.GetUgyfelFromTable(tableName, IntezkedesID);
            this.kepviselo1id = GyHivCommon.GetKepviseloFromTable(1, tableName, IntezkedesID);
            this.kepviselo2id = GyHivCommon.GetKepviseloFromTable(2, tableName, IntezkedesID);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("Common", "GyermekAdatok"), ugyfelid);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("Common", "AnyaAdatok"), ugyfelid);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("Common", "ApaAdatok"), ugyfelid);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("Common", "Kepviselo1Adatai"), kepviselo1id);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("Common", "Kepviselo2Adatai"), kepviselo2id);
            string query = ResourceReaderGyHiv.read("Gyamsag", "Alap");
            query = query.Replace("$1$", ListaData.toView(ListaData.Gyamsag.GyamrendelesOka, "id", "nev"));
            query = query.Replace("$2$", ListaData.toView(ListaData.Gyamsag.GyamFoTipus, "id", "nev"));
            replaceEgyszavasValtozok(query, IntezkedesID);
        }

        /// <summary>
        /// Conservatorship looks up only one representative, and $1$ in the base query receives the
        /// text built from the Gondnokok list.
        /// </summary>
        private void replaceGondnoksagVars()
        {
            if (IntezkedesID == 0)
                return;
            string tableName = "GyHivGondnoksagMain";
            this.ugyfelid = GyHivCommon.GetUgyfelFromTable(tableName, IntezkedesID);
            this.kepviselo1id = GyHivCommon.GetKepviseloFromTable(1, tableName, IntezkedesID);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("Common", "GyermekAdatok"), ugyfelid);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("Common", "AnyaAdatok"), ugyfelid);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("Common", "ApaAdatok"), ugyfelid);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("Common", "Kepviselo1Adatai"), kepviselo1id);

            string query = ResourceReaderGyHiv.read("Gondnoksag", "Alap");
            query = query.Replace("$1$", ListaData.toView(ListaData.Gondnoksag.Gondnokok, "id", "nev"));
            replaceEgyszavasValtozok(query, IntezkedesID);
        }

        /// <summary>
        /// Named guardian: reads one measure row, which must exist, and fills five people through
        /// the shared Valaki query, then GYH_BEIDOP from the Datum column.
        /// </summary>
        private void replaceNevezettGyamVars()
        {
            if (IntezkedesID == 0)
                return;
            DataRowCollection rows = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataRowCollection>(conns, string.Format(ResourceReaderGyHiv.read("NevezettGyam", "Row"), IntezkedesID), null, null, true);
            // Valaki takes the person id as {0}, five variable names as {1}…{5}, then "--" and an
            // empty string as {6} and {7}. There is one call per id column of the row: UgyfelID,
            // GyamsKizartID, ApaID, AnyaID and GyermekID.
            replaceEgyszavasValtozokWithoutPars(string.Format(ResourceReaderGyHiv.read("Common", "Valaki"), rows[0]["UgyfelID"].ToString(), "GYH_KEPVNEV", "GYH_KEPVSZULHIDO", "GYH_KEPVANYJAN", "GYH_KEPVLH", "GYH_KEPVTH", "--", string.Empty));
            replaceEgyszavasValtozokWithoutPars(string.Format(ResourceReaderGyHiv.read("Common", "Valaki"), rows[0]["GyamsKizartID"].ToString(), "GYK_NEV", "GYK_SZUL", "GYK_AN", "GYK_LH", "GYK_TH", "--", string.Empty));
            replaceEgyszavasValtozokWithoutPars(string.Format(ResourceReaderGyHiv.read("Common", "Valaki"), rows[0]["ApaID"].ToString(), "GYH_APANEV", "GYH_APASZULHIDO", "GYH_APAANYJAN", "GYH_APALH", "GYH_APATH", "--", string.Empty));
            replaceEgyszavasValtozokWithoutPars(string.Format(ResourceReaderGyHiv.read("Common", "Valaki"), rows[0]["AnyaID"].ToString(), "GYH_ANYANEV", "GYH_ANYASZULHIDO", "GYH_ANYAANYJAN", "GYH_ANYALH", "GYH_ANYATH", "--", string.Empty));
            replaceEgyszavasValtozokWithoutPars(string.Format(ResourceReaderGyHiv.read("Common", "Valaki"), rows[0]["GyermekID"].ToString(), "GYH_GYNEV", "GYH_GYSZULHIDO", "GYH_GYANYJAN", "GYH_GYLH", "GYH_GYTH", "--", string.Empty));
            replaceEgyszavasValtozokDirekt("GYH_BEIDOP", rows[0]["Datum"].ToString());
        }

        private void replaceNevFelugyeletVars()
        {
            if (IntezkedesID == 0)
                return;
            string tableName = "GyHivNevFelugyeletMain";
            this.ugyfelid = GyHivCommon.GetUgyfelFromTable(tableName, IntezkedesID);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("Common", "GyermekAdatok"), ugyfelid);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("Common", "AnyaAdatok"), ugyfelid);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("Common", "ApaAdatok"), ugyfelid);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("NevFelugyelet", "Alap"), IntezkedesID);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("NevFelugyelet", "GyvGyam"), IntezkedesID);
            replaceBlokkValtozokRecursive(Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conns, string.Format(ResourceReaderGyHiv.read("Common", "Felulvizsg"), "FNevFelugyeletID", IntezkedesID)), "&GYH_FVA:", "&GYH_FVA_VEGE");
        }

        /// <summary>
        /// Supported decision-making reads SegitsegreSzoruloID and SegitoID from the measure row
        /// (the query must return a row), then fills them into the child and second-representative
        /// variables.
        /// </summary>
        private void replaceTamogatottDonteshozatal()
        {
            DataRow row = Fuggvenyek.DBFuncs.getValueFromSql<DataRowCollection>("select top 1 SegitsegreSzoruloID, SegitoID /*, Kepviselo1ID */ from GyHivCselKepNemEriTamttDonHozlMain where ID = " + IntezkedesID, null, null, true)[0];
            // A database null becomes a null int?, and string.Format writes a null argument as an
            // empty string, so the query text then has nothing where the id goes.
            int? SegitsegreSzoruloID = DBO.IntNull(row["SegitsegreSzoruloID"]);
            int? SegitoID = DBO.IntNull(row["SegitoID"]);

            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("Common", "GyermekAdatok"), SegitsegreSzoruloID);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("Common", "Kepviselo2Adatai"), SegitoID);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("TamogatottDonteshoz", "Alap"), IntezkedesID);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("TamogatottDonteshoz", "Felulv"), IntezkedesID);
        }

        /// <summary>
        /// Marriage permission fills the child and parents from GyHivHazKotEng, then runs the base
        /// query keyed on the measure.
        /// </summary>
        private void replaceHazKotEngVars()
        {
            string tableName = "GyHivHazKotEng";
            this.ugyfelid = GyHivCommon.GetUgyfelFromTable(tableName, IntezkedesID);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("Common", "GyermekAdatok"), ugyfelid);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("Common", "AnyaAdatok"), ugyfelid);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("Common", "ApaAdatok"), ugyfelid);
            replaceEgyszavasValtozok(ResourceReaderGyHiv.read("HazKotEng", "Alap"), IntezkedesID);
        }

        /// <summary>
        /// HSNy runs the shared blocks and single words before its own variables, so a name that
        /// both return takes the shared value.
        /// </summary>
        private void fillHsny()
        {
            readSzovSzerkSqlResources();
            fillCommonBlokkValtozok();
            fillCommonEgyszavasValtozok();
            fillHsnyValtozok();
        }

        /// <summary>
        /// Each id gates its own query. HSNY_UGYFELTSZAM runs first with GondozasID and again with
        /// ugyfelid, and the second call fills only placeholders the first left in place, for
        /// example when felvetelid is 0.
        /// </summary>
        private void fillHsnyValtozok()
        {
            if (kerelemid != 0)
            {
                replaceEgyszavasValtozok(ResourceReader.read("HSNy", "HSNY_ELOGONDOZAS"), EloGondozasID);
            }

            if (felvetelid != 0)
            {
                replaceEgyszavasValtozok(ResourceReader.read("HSNy", "HSNY_GONDOZAS"), GondozasID);
                replaceEgyszavasValtozok(ResourceReader.read("HSNy", "HSNY_KEPVISELO"), GondozasID);
                replaceEgyszavasValtozok(ResourceReader.read("HSNy", "HSNY_HOZZATARTOZO"), GondozasID);
                replaceEgyszavasValtozok(ResourceReader.read("HSNy", "HSNY_UGYFELTSZAM"), GondozasID);
            }

            if (SegelyHivID != 0)
            {
                replaceEgyszavasValtozok(ResourceReader.read("HSNy", "HSNY_SEGELYHIVASOK"), SegelyHivID);
            }

            if (ugyfelid != 0)
            {
                replaceEgyszavasValtozok(ResourceReader.read("HSNy", "HSNY_UGYFELTSZAM"), ugyfelid);
            }
        }

        /// <summary>
        /// Fills from an arbitrary SQL statement on a connection opened and disposed here. Only the
        /// first row drives the extra GYAMHIVATAL/GY lookups. Every row goes to the single-word
        /// replacer, where the first row's values win.
        /// </summary>
        private void fillSql(string sql)
        {
            try
            {
                // The using block disposes this connection once the row and its related lookups
                // are replaced; conns plays no part on this path.
                using (SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
                {
                    conn.Open();
                    DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conn, sql, null, null, null, WinIKSZ.TextAdminStatic(page));
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        DataRow row = dt.Rows[0];
                        // Related-person, address and property lookups run before the row's own
                        // columns are written.
                        if (modul == (int)IratmintaModulok.GYAMHIVATAL || modul == (int)IratmintaModulok.GY)
                            fillGyamHivCon(conn, row);
                        replaceEgyszavasValtozok(dt);
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are rethrown only for admins. For anyone else they are discarded, and the
                // method goes on to the restore, keeping whatever replacements had already
                // happened.
                if (WinIKSZ.IsAdminStatic(page)) throw e;
            }
            // Same restore as at the end of fill; this path never calls fill.
            ContentSave = ContentSave.Replace(TXT_REPLACE_ESCAPE_CHARS, @"\");
        }

        /// <summary>
        /// Blocks are filled before single words, so the block templates still hold their
        /// placeholders when the rows are written into them.
        /// </summary>
        private void fillGyamHivCon(SqlConnection con, DataRow aktual_row)
        {
            fillCommonBlokkValtCon(con, aktual_row);
            fillGyamHivBlokkValtCon(con, aktual_row);
            fillCommonEgyszavasValtCon(con, aktual_row);
            fillGyamHivBEgyszavasValtCon(con, aktual_row);
        }

        /// <summary>
        /// For each of UGYFEL, GYERMEK and KOTELEZETT that has an _ID column in the row, four
        /// person queries are built for that prefix. GONDOZO, property and
        /// care-interruption/prescription lookups follow when their columns are present.
        /// </summary>
        private void fillCommonEgyszavasValtCon(SqlConnection con, DataRow aktual_row)
        {
            foreach (String param in new String[] { "UGYFEL", "GYERMEK", "KOTELEZETT" })
            {
                string paramId = string.Format("{0}_ID", param);
                if (aktual_row.Table.Columns.Contains(paramId))
                {
                    // An empty id becomes "-1". With UGYFEL and UGYFEL_ID = 42, every query is
                    // built for prefix UGYFEL and id "42".
                    var ugyfelId = !string.IsNullOrEmpty(aktual_row[paramId].ToString()) ? aktual_row[paramId].ToString() : "-1";
                    replaceEgyszavasValtozok(con, SzovSzerkSqlResources.Ugyfel.getSQL_UGYFEL_SHORT(param, ugyfelId));
                    replaceEgyszavasValtozok(con, SzovSzerkSqlResources.Ugyfel.getSQL_UGYFELLAKCIM(param, ugyfelId));
                    replaceEgyszavasValtozok(con, SzovSzerkSqlResources.Ugyfel.getSQL_UGYFELTARTCIM(param, ugyfelId));
                    replaceEgyszavasValtozok(con, SzovSzerkSqlResources.Ugyfel.getSQL_ALLAMPOLGARSAG(param, ugyfelId));
                }
            }

            if (aktual_row.Table.Columns.Contains("GONDOZO_ID"))
            {
                var gondozoId = !string.IsNullOrEmpty(aktual_row["GONDOZO_ID"].ToString()) ? aktual_row["GONDOZO_ID"].ToString() : "-1";
                replaceEgyszavasValtozok(con, SzovSzerkSqlResources.Ugyfel.getSQL_UGYFEL_SHORT("GONDOZO", gondozoId));
                replaceEgyszavasValtozok(con, SzovSzerkSqlResources.Ugyfel.getSQL_UGYFELSZEKHELY("GONDOZO", gondozoId));
            }
            // The property lookup with true feeds the single-word replacer;
            // fillGyamHivBlokkValtCon calls the same lookup with false to fill the block.
            if (aktual_row.Table.Columns.Contains("UGYFEL_ID") && aktual_row.Table.Columns.Contains("INGATLAN_CIM"))
            {
                var ugyfelId = !string.IsNullOrEmpty(aktual_row["UGYFEL_ID"].ToString()) ? aktual_row["UGYFEL_ID"].ToString() : "-1";
                replaceEgyszavasValtozok(SzovSzerkSqlResources.GyamHivatal.OtthonTeremtesi.getDataTableIngatlan(con, ugyfelId, true));
            }
            if (aktual_row.Table.Columns.Contains("FelvetelID"))
            {
                var felvetelId = !string.IsNullOrEmpty(aktual_row["FelvetelID"].ToString()) ? aktual_row["FelvetelID"].ToString() : "-1";
                replaceEgyszavasValtozok(con, SzovSzerkSqlResources.SzocGyv.getSQL_SZUNETELES2(felvetelId));
            }
            if (aktual_row.Table.Columns.Contains("FelvetelID") && aktual_row.Table.Columns.Contains("ELOIRAS_EMEL"))
            {
                var felvetelId = !string.IsNullOrEmpty(aktual_row["FelvetelID"].ToString()) ? aktual_row["FelvetelID"].ToString() : "-1";
                replaceEgyszavasValtozok(SzovSzerkSqlResources.SzocGyv.getEloirasPlus(con, felvetelId, true));
            }
        }

        /// <summary>
        /// Uses the same column checks as the property and prescription lookups in
        /// fillCommonEgyszavasValtCon, but passes false and repeats the results between their BLOKK
        /// begin/end markers.
        /// </summary>
        private void fillGyamHivBlokkValtCon(SqlConnection con, DataRow aktual_row)
        {
            if (aktual_row.Table.Columns.Contains("UGYFEL_ID") && aktual_row.Table.Columns.Contains("INGATLAN_CIM"))
            {
                var ugyfelId = !string.IsNullOrEmpty(aktual_row["UGYFEL_ID"].ToString()) ? aktual_row["UGYFEL_ID"].ToString() : "-1";
                replaceBlokkValtozok(SzovSzerkSqlResources.GyamHivatal.OtthonTeremtesi.getDataTableIngatlan(con, ugyfelId, false), "&BLOKK_UJINGATLAN_CIMEK_BEGIN", "&BLOKK_UJINGATLAN_CIMEK_END");
            }
            if (aktual_row.Table.Columns.Contains("FelvetelID") && aktual_row.Table.Columns.Contains("ELOIRAS_EMEL"))
            {
                var felvetelId = !string.IsNullOrEmpty(aktual_row["FelvetelID"].ToString()) ? aktual_row["FelvetelID"].ToString() : "-1";
                replaceBlokkValtozok(SzovSzerkSqlResources.SzocGyv.getEloirasPlus(con, felvetelId, false), "&BLOKK_UJELOIRAS_EMEL_BEGIN", "&BLOKK_UJELOIRAS_EMEL_END");
            }
        }

        private void fillCommonBlokkValtCon(SqlConnection con, DataRow aktual_row)
        {

        }

        private void fillGyamHivBEgyszavasValtCon(SqlConnection con, DataRow aktual_row)
        {

        }

        /// <summary>
        /// Formats sql with pars before running it, so literal braces in a resource query must be
        /// doubled, and its {n} items must match pars.
        /// </summary>
        private DataTable replaceEgyszavasValtozok(string sql, params object[] pars)
        {
            return replaceEgyszavasValtozokWithoutPars(string.Format(sql, pars));
        }

        /// <summary>
        /// Prefixing SELECT 1 makes that result table 0, so Tables[1] is the first result set of
        /// the resource query. A query that returns no result set makes the index throw.
        /// </summary>
        private DataTable replaceEgyszavasValtozokWithoutPars(string sql)
        {
            try
            {
                return replaceEgyszavasValtozok(Fuggvenyek.DBFuncs.getValueFromSqlCon<DataSet>(conns, "SELECT 1; " + sql).Tables[1]);
            }
            catch (Exception ex)
            {
                // Every error is rethrown as a new exception whose message is the SQL text, a
                // newline and the original message.
                throw new Exception(sql + "\n" + ex.Message);
            }
        }

        /// <summary>
        /// Writes each column of the result into ContentSave under the column's name. Rows are
        /// processed in order, but the first row supplying a name consumes its placeholders. An
        /// empty table with columns blanks every named placeholder, and null leaves the text
        /// unchanged. Returns the table so callers can read other columns.
        /// </summary>
        private DataTable replaceEgyszavasValtozok(DataTable select)
        {
            if (select != null && select.Rows.Count > 0)
            {
                foreach (DataRow row in select.Rows)
                {
                    for (int i = 0; i < select.Columns.Count; i++)
                    {
                        // A null value blanks the placeholder, or, for a name ending in ABC, the
                        // base placeholder.
                        if (row[i] == DBNull.Value)
                        {
                            if (!isAlphaBeticalVar(select.Columns[i].ColumnName))
                                ContentReplace(select.Columns[i].ColumnName, string.Empty);
                            else
                                ContentReplace(extractABCFromColumn(select.Columns[i].ColumnName), string.Empty);
                        }
                        else
                        {
                            string par = row[i].ToString();
                            string name = select.Columns[i].ColumnName;
                            // Strings and integers go in as text. With the ABC suffix, the value
                            // is converted to int and written in words, so a non-numeric string
                            // throws here.
                            if (select.Columns[i].DataType == typeof(string) || select.Columns[i].DataType == typeof(int) || select.Columns[i].DataType == typeof(System.Int16))
                            {
                                if (!isAlphaBeticalVar(select.Columns[i].ColumnName))
                                    ContentReplace(select.Columns[i].ColumnName, row[i].ToString());
                                else
                                    ContentReplace(extractABCFromColumn(select.Columns[i].ColumnName), !string.IsNullOrWhiteSpace(row[i].ToString()) ? Fuggvenyek.StringFunctions.NumberFunctions.getOsszegBetuvelKiirva(Convert.ToInt32(row[i].ToString())) : string.Empty);
                            }
                            else if (select.Columns[i].DataType == typeof(decimal))
                            {
                                // Decimals are rounded to a whole number with Math.Round's default
                                // to-even rule, so 2.5 gives 2 and 3.5 gives 4.
                                if (!isAlphaBeticalVar(select.Columns[i].ColumnName))
                                    ContentReplace(select.Columns[i].ColumnName, !string.IsNullOrWhiteSpace(row[i].ToString()) ? Math.Round((decimal)row[i]).ToString() : string.Empty);
                                else
                                    ContentReplace(extractABCFromColumn(select.Columns[i].ColumnName), !string.IsNullOrWhiteSpace(row[i].ToString()) ? Fuggvenyek.StringFunctions.NumberFunctions.getOsszegBetuvelKiirva(Convert.ToInt32(Math.Round((decimal)row[i]).ToString())) : string.Empty);
                            }
                            else if (select.Columns[i].DataType == typeof(DateTime))
                            {
                                // Dates go through the ToStr(true, false) extension; the ABC
                                // suffix is not considered for them.
                                ContentReplace(select.Columns[i].ColumnName, !string.IsNullOrWhiteSpace(row[i].ToString()) ? ((DateTime)row[i]).ToStr(true, false) : string.Empty);
                            }
                            else if (select.Columns[i].DataType == typeof(double))
                            {
                                // Doubles go through getMoneyForm, or are rounded to int and
                                // written in words. Non-null values of any other column type, such
                                // as bool or long, are skipped and their placeholders stay.
                                if (!isAlphaBeticalVar(select.Columns[i].ColumnName))
                                    ContentReplace(select.Columns[i].ColumnName, !string.IsNullOrWhiteSpace(row[i].ToString()) ? Fuggvenyek.StringFunctions.NumberFunctions.getMoneyForm((double)row[i]) : string.Empty);
                                else
                                    ContentReplace(extractABCFromColumn(select.Columns[i].ColumnName), !string.IsNullOrWhiteSpace(row[i].ToString()) ? Fuggvenyek.StringFunctions.NumberFunctions.getOsszegBetuvelKiirva(Convert.ToInt32(Math.Round((double)row[i]))) : string.Empty);
                            }
                        }
                    }
                }
            }
            else 
                if (select != null && select.Columns != null && select.Columns.Count > 0 )
                {
                    // With no rows, each column's placeholder is replaced with an empty string.
                    foreach (DataColumn column in select.Columns) 
                    {
                        ContentReplace(column.ColumnName, string.Empty);
                    }
                }
            return select;
        }

        /// <summary>
        /// Wraps one name/value pair in a one-row string table, so it goes through the same
        /// replacement as query results.
        /// </summary>
        private void replaceEgyszavasValtozokDirekt(string valtozo, string ertek)
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            dt.Columns.Add(new DataColumn(valtozo));
            System.Data.DataRow row = dt.NewRow();
            row[0] = ertek;
            dt.Rows.Add(row);
            replaceEgyszavasValtozok(dt);
        }

        /// <summary>
        /// Used with the caller's own connection on the fillSql path, and only table 0 is used. An
        /// empty first table is swapped for a one-row blank copy, so all its placeholders are
        /// cleared. Returns null when the call yields no tables.
        /// </summary>
        private DataTable replaceEgyszavasValtozok(SqlConnection con, string sql, params object[] pars)
        {
            DataSet dataset = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataSet>(con, string.Format(sql, pars));
            if (dataset != null && dataset.Tables.Count > 0)
            {
                if (dataset.Tables[0].Rows.Count == 0)
                    return replaceEgyszavasValtozok(copyEmptyTable(dataset.Tables[0]));
                else
                    return replaceEgyszavasValtozok(dataset.Tables[0]);
            }
            else
                return null;
        }

        /// <summary>
        /// Returns dt unchanged when it has rows. Otherwise it builds a new table with the same
        /// column names, all typed string, holding one row of empty strings; AcceptChanges leaves
        /// that row in the Unchanged state.
        /// </summary>
        public static DataTable copyEmptyTable (System.Data.DataTable dt) {
            if (dt.Rows.Count == 0)
            {
                System.Data.DataTable ret = new DataTable();
                foreach (DataColumn col in dt.Columns)
                {
                    ret.Columns.Add(new DataColumn() { ColumnName = col.ColumnName, DataType = Type.GetType("System.String") });
                }
                var newrow = ret.NewRow();
                for(int i = 0; i < ret.Columns.Count; i++)
                {
                    newrow[i] = "";
                }
                ret.Rows.Add(newrow);
                ret.AcceptChanges();
                return ret;
            }
            else
            {
                return dt;
            }
        }

        /// <summary>
        /// Replaces $PAR inside one block copy, always uppercasing the name regardless of
        /// UpperMode. The Contains check skips names that are not present in the block.
        /// </summary>
        private string replaceValtozoInBlokk(string blokk, string par, string val)
        {
            if (blokk.Contains("$" + par.ToUpper()))
            {
                blokk = ContentReplace(blokk, par.ToUpper(), val);
            }
            return blokk;
        }

        /// <summary>
        /// Fills one occurrence of a start…end block. If either marker is missing, it returns false
        /// with no change. With no rows, or only nulls, the template is removed and false is
        /// returned. Otherwise the inner text is repeated once per row, replaces the template, and
        /// true is returned when that output is non-empty.
        /// </summary>
        private bool replaceBlokkValtozok(DataTable select, string start, string end, int? startIndex = 0)
        {
            // Accepts markers written with '&' in code; the template itself uses '$'.
            start = start.Replace('&', '$');
            end = end.Replace('&', '$');
            // Only the first start marker at or after startIndex is considered.
            int index = ContentSave.IndexOf(start, startIndex.GetValueOrDefault());
            if (index == -1)
                return false;
            // The end marker is searched from the start position, so a block is the span from this
            // start to the next end marker after it.
            int endIndex = ContentSave.IndexOf(end, index);
            if (endIndex == -1)
                return false;

            // blokkSablon runs from the start marker through the end marker. The
            // ContentSave.Replace calls below swap every identical copy of it, not only the one at
            // index.
            string blokkSablon = ContentSave.Substring(index, endIndex + end.Length - index);
            // Inner template without the markers; each row gets its own copy of this.
            string blokkSablon2 = blokkSablon.Replace(start, string.Empty).Replace(end, string.Empty);
            string blokk = "";
            // No rows: the template, markers included, is deleted.
            if (select == null || select.Rows.Count == 0)
            {
                ContentSave = ContentSave.Replace(blokkSablon, blokk);
                return false;
            }
            else
            {
                // dataNull stays true only if every cell of every row is DBNull.
                var dataNull = true;
                foreach (System.Data.DataRow dataRow in select.Rows)
                {
                    for (int j = 0; j < select.Columns.Count; j++)
                    {
                        if (dataRow[j] != System.DBNull.Value)
                        {
                            dataNull = false;
                            break;
                        }
                    }
                }

                if (dataNull)
                {
                    ContentSave = ContentSave.Replace(blokkSablon, blokk);
                    return false;
                }
                else
                {
                    // The generated rows replace the template, markers included, so later searches
                    // cannot find this block again.
                    blokk = replaceBlokkValtozok(select, blokkSablon2);
                    ContentSave = ContentSave.Replace(blokkSablon, blokk);
                    // An empty inner template gives empty output even when rows exist, and so
                    // yields false.
                    bool ret = !string.IsNullOrEmpty(blokk) ? true : false;
                    // The recursive call searches from an offset equal to the replaced template's
                    // length. For example, a 300-character template restarts the search at offset
                    // 300 from the start of ContentSave, and its result is ORed into ret.
                    if (ContentSave.Length > endIndex - index + end.Length)
                    {
                        ret = ret || replaceBlokkValtozok(select, start, end, endIndex - index + end.Length);
                    }
                    return ret;
                }
            }
        }

        /// <summary>
        /// Concatenates one copy of the template per row, in row order. Unlike the single-word
        /// path, decimals here go through getMoneyForm rather than being rounded, the ABC suffix is
        /// not handled, and other column types leave their placeholders.
        /// </summary>
        private string replaceBlokkValtozok(DataTable select, string blokk_sablon)
        {
            string blokk = "";
            if (select != null)
            {
                foreach (DataRow dataRow in select.Rows)
                {
                    // Each row starts from the untouched template, so one row's values never carry
                    // over into the next copy.
                    string akt_blokk_sablon = blokk_sablon;
                    for (int j = 0; j < select.Columns.Count; j++)
                    {
                        // A null blanks the variable in this copy only.
                        if (dataRow[j] == DBNull.Value)
                        {
                            akt_blokk_sablon = replaceValtozoInBlokk(akt_blokk_sablon, select.Columns[j].ColumnName, string.Empty);
                        }
                        else if (select.Columns[j].DataType == typeof(string) || select.Columns[j].DataType == typeof(int) || select.Columns[j].DataType == typeof(System.Int16))
                        {
                            akt_blokk_sablon = replaceValtozoInBlokk(akt_blokk_sablon, select.Columns[j].ColumnName, dataRow[j].ToString());
                        }
                        else if (select.Columns[j].DataType == typeof(DateTime))
                        {
                            akt_blokk_sablon = replaceValtozoInBlokk(akt_blokk_sablon, select.Columns[j].ColumnName, ((DateTime)dataRow[j]).ToStr(true, false));
                        }
                        else if (select.Columns[j].DataType == typeof(double))
                        {
                            akt_blokk_sablon = replaceValtozoInBlokk(akt_blokk_sablon, select.Columns[j].ColumnName, Fuggvenyek.StringFunctions.NumberFunctions.getMoneyForm((double)dataRow[j]));
                        }
                        else if (select.Columns[j].DataType == typeof(decimal))
                        {
                            akt_blokk_sablon = replaceValtozoInBlokk(akt_blokk_sablon, select.Columns[j].ColumnName, Fuggvenyek.StringFunctions.NumberFunctions.getMoneyForm((decimal)dataRow[j]));
                        }
                    }
                    // Copies are joined with nothing between them; any separator must be part of
                    // the template.
                    blokk = blokk + akt_blokk_sablon;
                }
            }
            return blokk;
        }

        /// <summary>
        /// Calls the block filler for as long as it reports success. Each pass searches from the
        /// start of ContentSave again, so successive passes take successive occurrences of the
        /// markers. A call that finds no rows removes one template and returns false, which ends
        /// the loop.
        /// </summary>
        private void replaceBlokkValtozokRecursive(DataTable select, string start, string end)
        {
            start = start.Replace('&', '$');
            end = end.Replace('&', '$');
            int i = 0;
            // i is checked only after a successful call, so the filler runs at most 101 times; the
            // loop body is empty.
            while (replaceBlokkValtozok(select, start, end) && i++ < 100)
                ;
        }

        /// <summary>
        /// Stores the text as a temporary .rtf named from IratmintaNev. On failure it throws with
        /// the file name and the original message. It returns the HTTP URL of the file, while
        /// OutputFile keeps the bare name.
        /// </summary>
        public string saveContent()
        {
            // FileStoreTemp.store gives the stored name from the cleaned template name and the
            // .rtf extension.
            OutputFile = kozszolgalati.Classes.FileStoreTemp.store(page, Fuggvenyek.StringFunctions.buildCorrectFileName(IratmintaNev, "_"), ".rtf");
            try
            {
                // The file is written under PhysicalApplicationPath plus DIR_TEMP in the
                // windows-1250 code page.
                Fuggvenyek.StringFunctions.SaveCorrectFile(page.Request.PhysicalApplicationPath + kozszolgalati.Classes.FileStoreTemp.DIR_TEMP+"\\" + OutputFile, ContentSave, Fuggvenyek.Constants.CodePage.windows_1250);
            }
            catch (Exception e)
            {
                throw new Exception("Nem sikerült az iratminta fájlt létrehozni: "  + OutputFile + "<br/>"  + e.Message);
            }
            // The URL is built with '/' from the same DIR_TEMP and file name.
            return Fuggvenyek.PageAndBrowserFunctions.mapServerHttp(page, Fuggvenyek.PageAndBrowserFunctions.Map(kozszolgalati.Classes.FileStoreTemp.DIR_TEMP + "/" + OutputFile));
        }

        /// <summary>
        /// Maps an OursID to an IratmintaID on the session's template connection. It returns the
        /// first match as text, or null when the table is missing or empty.
        /// </summary>
        public static string getIratmintaID(Page page, int iratminta_OursID)
        {
            SqlConnection conn = new
                SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings[page.Session[KSZH_Future.SESSION_IRATCONNECTION].ToString()].ConnectionString);
            string sql = String.Format("SELECT IratmintaID FROM iratminta WHERE OursID={0}", iratminta_OursID.ToString());

            DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(conn, sql);
            if (dt != null && dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                return row[0].ToString();
            }
            else
                return null;
        }

        /// <summary>
        /// Cuts SIGN_ALPHABETIAL_N characters off the end: OSSZEG_ABC (10 characters) gives OSSZEG.
        /// </summary>
        private string extractABCFromColumn(string s)
        {
            return s.Substring(0, s.Length - SIGN_ALPHABETIAL_N);
        }

        /// <summary>
        /// The single-word replacer writes any column whose name ends in ABC out in words.
        /// </summary>
        private bool isAlphaBeticalVar(string s)
        {
            return s.EndsWith(SIGN_ALPHABETIAL);
        }

        /// <summary>
        /// Replaces $par with val throughout ContentSave. Line breaks in both become
        /// TXT_REPLACE_ESCAPE_CHARS plus "par ", which the backslash restore turns into an RTF
        /// paragraph break. The replace matches the uppercased name unless UpperMode is off.
        /// </summary>
        private void ContentReplace(string par, string val)
        {
            // \r\n is handled before a lone \r, so a CRLF yields one break, not two.
            par = par.Replace("\r\n", " " + TXT_REPLACE_ESCAPE_CHARS + "par ");
            par = par.Replace("\r", " " + TXT_REPLACE_ESCAPE_CHARS + "par ");
            val = val.Replace("\r\n", " " + TXT_REPLACE_ESCAPE_CHARS + "par ");
            val = val.Replace("\r", " " + TXT_REPLACE_ESCAPE_CHARS + "par ");
            // The check ignores case but leaves out '$' and the delimiter, so a hit does not
            // guarantee that anything is replaced.
            if (ContentSave.IndexOf(par, 0, StringComparison.CurrentCultureIgnoreCase) != -1)
                ContentSave = ContentReplace(ContentSave, (UpperMode ? par.ToUpper() : par), val);
        }

        /// <summary>
        /// Replaces $par only when a listed delimiter follows it, and keeps the delimiter. With par
        /// OSSZEG and val 500, "$OSSZEG." becomes "500." and "$OSSZEG}" becomes "500}", but
        /// "$OSSZEGX" stays, so a shorter name never consumes a longer one.
        /// </summary>
        private string ContentReplace(string szoveg, String par, String val)
        {
            char irvcharNew = '$';
            String strResult = szoveg;
            // String.Replace compares ordinally and case-sensitively, and each pattern ends in a
            // different character, so the order of these calls does not change the result.
            strResult = strResult.Replace(string.Format("{1}{0} ", par, irvcharNew), val + " ");
            strResult = strResult.Replace(string.Format("{1}{0}:", par, irvcharNew), val + ":");
            strResult = strResult.Replace(string.Format("{1}{0}/", par, irvcharNew), val + "/");
            strResult = strResult.Replace(string.Format("{1}{0}.", par, irvcharNew), val + ".");
            strResult = strResult.Replace(string.Format("{1}{0},", par, irvcharNew), val + ",");
            strResult = strResult.Replace(string.Format("{1}{0};", par, irvcharNew), val + ";");
            strResult = strResult.Replace(string.Format("{1}{0}(", par, irvcharNew), val + "(");
            strResult = strResult.Replace(string.Format("{1}{0})", par, irvcharNew), val + ")");
            // The braces cover a variable that sits directly against an RTF group boundary.
            strResult = strResult.Replace("$" + par + "}", val + "}");
            strResult = strResult.Replace("$" + par + "{", val + "{");
            // Matches a name immediately followed by TXT_REPLACE_ESCAPE_CHARS, that is, a
            // placeholder running straight into an RTF control word.
            strResult = strResult.Replace(string.Format("{2}{0}{1}", par, TXT_REPLACE_ESCAPE_CHARS, irvcharNew), val + TXT_REPLACE_ESCAPE_CHARS);
            strResult = strResult.Replace(string.Format("{1}{0}\r", par, irvcharNew), val + "\r");
            strResult = strResult.Replace(string.Format("{1}{0}]", par, irvcharNew), val + "]");
            return strResult;
        }

        /// <summary>
        /// Loads the XML resource file once; later calls return at once.
        /// </summary>
        public void readSzovSzerkSqlResources()
        {
            if (ResourceReader != null)
                return;
            ResourceReader = new XmlResourceReader(page.Request.PhysicalApplicationPath + "\\pages\\iratminta\\SzovSzerkSqlResources.xml", "regions", "region", "sql", "select");
        }

        /// <summary>
        /// Same one-time load, for the guardianship-office resource file.
        /// </summary>
        public void readSzovSzerkSqlResourcesGyHiv()
        {
            if (ResourceReaderGyHiv != null)
                return;
            ResourceReaderGyHiv = new XmlResourceReader(page.Request.PhysicalApplicationPath + "\\pages\\iratminta\\SzovSzerkSqlResourcesGyHiv.xml", "regions", "region", "sql", "select");
        }

    }
}
