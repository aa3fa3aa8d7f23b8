/*
 * Manages a multi-file upload box whose file list is kept in a per-page store between postbacks
 * and saved as one text value. Initialize must run first: it checks the table name (and, for TEMP,
 * the session name and TempIdName) and records the ids. It then either rebuilds the list from the
 * saved text or clears it. The upload button saves each accepted file under a generated name and
 * stores the list; selecting a grid row marks that entry deleted, and editing a row sends its file
 * as a download. Before saving, UploadBeforeSave writes 'name=storedName;' pairs back into the
 * text and removes files marked deleted from disk, while Cancel removes every listed file if
 * nothing has been saved yet.
 */
using BelneDex;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;

namespace kozszolgalati.pages.UserControls
{
    public partial class FileMultipleUpload : UserControl, IInputControls
    {
        /// <summary>
        /// Name of the current database, read on each Page_Load; every file of this control is
        /// stored in and looked up from this subfolder under the upload directory.
        /// </summary>
        private string Telepules;
        private int maxElement = 10;
        /// <summary>
        /// Megabytes, converted to bytes when checked, so the default of 20 allows uploads up to 20
        /// * 1024 * 1024 = 20971520 bytes.
        /// </summary>
        private int sizeLimit = 20;
        private string dataTableName = null;
        private string tempIdName = null;
        private ParentType controlType = ParentType.BASIC;
        private bool gridVisible = false;
        private bool readOnly = false;
        /// <summary>
        /// Working copy of the file list; each handler reloads it from the page store instead of
        /// relying on this field, because a new control instance is created on each request.
        /// </summary>
        private List<UploadedFile> uploaded_file = null;
        /// <summary>
        /// Compared against the lower-cased text after the last dot of the posted name, as
        /// extracted by IsBlockedExtension.
        /// </summary>
        private static readonly string[] blockedExtensions = { "asp", "aspx", "asa", "asax", "ascx", "ashx", "asmx", "axd", "cer", "config", "cshtml", "vbhtml", "master", "svc", "soap", "rem", "xamlx", "cs", "vb", "dll", "exe", "bat", "cmd", "ps1", "php", "shtml", "shtm", "stm", "idc", "htr" };

        /// <summary>
        /// Visszatéríti az alapértelmezett kulcsot a feltöltött fileokhoz
        /// </summary>
        public string PARAMS_FILEMULTIPLEUPLOAD_DATAS
        {
            // The control ID is part of the key, so several upload controls on one page keep
            // separate lists in the store.
            get { return String.Format("PARAMS_FILEMULTIPLEUPLOAD_DATA_{0}", this.ID); }
        }

        /// <summary>
        /// Beállítható a maximálisan feltölthető fileok száma.<br/>
        /// Alapszám: 10
        /// </summary>
        public int MaxElement
        {
            get { return maxElement; }
            // Values above 10 are clamped, e.g. 25 becomes 10 while 5 stays 5; values at or below
            // 10, including zero and negatives, pass through unchanged.
            set { if (value > 10) { maxElement = 10; } else { maxElement = value; } }
        }

        /// <summary>
        /// Beállítható a feltöltött fileok méret limitje MegaByteban.<br/>
        /// Alapértelmezett értéke: 20
        /// </summary>
        public int SizeLimit
        {
            get { return sizeLimit; }
            set { sizeLimit = value; }
        }

        /// <summary>
        /// A feltöltött fileok táblájának neve
        /// </summary>
        public string DataTableName
        {
            get { return dataTableName; }
            set { dataTableName = value; }
        }

        /// <summary>
        /// Temp feltöltő esetén beállítható a változó neve a feltöltött file nevéhez.<br/>
        /// Ez alapján áll elő a 'file_key' a feltöltött fileoknál, tehát azok egyedi, ütközésmentes lesz
        /// </summary>
        /// <exception cref="Exception">Ha nem temp feltöltőt állítanánk be ezt a propertyt, hozzunk egy hibát és jelezzük vissza</exception>
        public string TempIdName
        {
            get { return tempIdName; }
            set
            {
                // Because of this check, ControlType must be set to TEMP before TempIdName is
                // assigned; with the default BASIC the assignment throws.
                if (controlType.Equals(ParentType.BASIC))
                {
                    throw new Exception("Nem Temp táblához tartozik a feltöltő kontrol!");
                }
                tempIdName = value;
            }
        }

        /// <summary>
        /// Beállítható a feltöltő kontroltípusa, ehhez képest van eltérés a feature-ökben
        /// </summary>
        public ParentType ControlType
        {
            get { return controlType; }
            set { controlType = value; }
        }

        #region IInputControl properties

        public TextBoxDB GetTextBoxDB
        {
            // TBText holds the saved 'name=storedName;' text, so Kotelezo and Field below forward
            // to it.
            get { return TBText; }
        }

        public int Kotelezo
        {
            get { return GetTextBoxDB.Kotelezo; }
            set { GetTextBoxDB.Kotelezo = value; }
        }

        public string Field
        {
            get { return GetTextBoxDB.Field; }
            set { GetTextBoxDB.Field = value; }
        }
        public string Label
        {
            get { return LabelUploadItems.Text; }
            set { LabelUploadItems.Text = value; }
        }

        public bool GridVisible
        {
            get { return gridVisible; }
            set { gridVisible = value; }
        }

        /// <summary>
        /// Beállítható, hogy csak megjelenítő legyen a kontrol a felhasználók számára
        /// </summary>
        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                readOnly = value;
                // Only hiding is handled: setting the value back to false does not show the remove
                // column again.
                if (value)
                {
                    this.GridViewFiles.SetColumnHidden("Eltávolít");
                }
            }
        }

        #endregion

        /// <summary>
        /// A feltöltött fileok típusai, ami alapján azok feltöltési struktúrája<br/>
        /// BASIC - Simán csak tölt és létrehoz egy stringbe a hozzá tartozó fileok nevével egy 'key-value' kombinációt (base)<br/>
        /// TEMP -  Változó alapján hozza létre a feltöltési stringet, fejlesztők számára a cél Temp feltöltések minél praktikusabb használata
        /// </summary>
        public enum ParentType
        {
            BASIC,
            TEMP
        };

        /// <summary>
        /// Egy feltöltött file;
        /// - tárolt ID
        /// - file név
        /// - file méret
        /// - eltárolt file név, egyedi azonosító
        /// </summary>
        public class UploadedFile
        {
            /// <summary>
            /// Position index assigned at upload or reload; it is matched against the grid's
            /// selected value by OnDelete and OnSave.
            /// </summary>
            private int id;
            private string fileName;
            /// <summary>
            /// Size in bytes, kept as text; a reloaded entry whose file cannot be read shows "0".
            /// </summary>
            private string fileSize;
            /// <summary>
            /// Name under which the file is stored on disk, built by BuildCorrectFileName or its
            /// TEMP variant.
            /// </summary>
            private string correctFileName;
            /// <summary>
            /// Soft-delete flag set by OnDelete; the file itself is removed only when
            /// GetUploadedFileText runs during UploadBeforeSave.
            /// </summary>
            private bool isDeleted = false;

            public int ID
            {
                get { return id; }
                set { id = value; }
            }

            public string FileName
            {
                get { return fileName; }

                set { fileName = value; }
            }

            public string FileSize
            {
                get { return fileSize; }

                set { fileSize = value; }
            }

            public string CorrectFileName
            {
                get { return correctFileName; }

                set { correctFileName = value; }
            }
            public bool IsDeleted
            {
                get { return isDeleted; }

                set { isDeleted = value; }
            }

            /// <summary>
            /// Alap konstruktor
            /// </summary>
            /// <param name="id">ID</param>
            /// <param name="fileName">File neve</param>
            /// <param name="fileSize">File mérete</param>
            /// <param name="correctFileName">Tárolt file neve</param>
            public UploadedFile(int id, string fileName, string fileSize, string correctFileName)
            {
                this.id = id;
                this.fileName = fileName;
                this.fileSize = fileSize;
                this.correctFileName = correctFileName;
            }
        };

        protected void Page_Load(object sender, EventArgs e)
        {
            // Read on every request because the field is not kept between postbacks; all path
            // building below depends on it.
            Telepules = Fuggvenyek.getCurrentDatabase();

            // Handlers are attached in code on each load so that this request's postback events
            // reach them.
            this.BTNUploadItems.Click += BTNUploadItems_Click; ;
            this.GridViewFiles.SelectedIndexChanged += OnDelete;
            // The grid's edit event is reused as a download action; see OnSave.
            this.GridViewFiles.RowEditing += OnSave;

        }

        /// <summary>
        /// Kezdeti betöltés
        /// </summary>
        /// <param name="SelectID">Id, alapul szolgál</param>
        /// <param name="MainID">Id, temp, ebben tárolódik a temp azonosítása</param>
        /// <param name="session_name">Session név, tempnél szükséges, ebben tárolódik a temp tábla</param>
        /// <exception cref="Exception">Ha hiányoznak paraméterek, hiba</exception>
        public void Initialize(string SelectID, string MainID = null, string session_name = null)
        {
            // DataTableName is required because it is both the table queried for ids and a part of
            // every stored file name.
            if (this.dataTableName == null)
            {
                throw new Exception("Hiányos paraméterek!");
            }

            if (controlType.Equals(ParentType.TEMP))
            {
                if (session_name == null || this.TempIdName == null)
                    throw new Exception("Temp táblához hiányos paraméterek!");
            }

            // The ids are kept in text boxes so that later postbacks (upload, name building) can
            // read them back.
            this.TextBoxDBSelectID.Text = SelectID != null ? SelectID : "";
            this.TextBoxDBMainSelectID.Text = MainID != null ? MainID : "";
            this.TextBoxDBSessionName.Text = session_name != null ? session_name : "";

            // With a record id, the list is rebuilt from the saved text; without one, any stored
            // list from an earlier use of this page is dropped and the grid is emptied.
            if (this.TextBoxDBSelectID.Text.Length > 0)
            {
                LoadUploadedGridAndList();
            }
            else
            {
                kozszolgalati.Classes.ServerVariables.Store.clearLocalParams(this.Page, this.PARAMS_FILEMULTIPLEUPLOAD_DATAS, WebIKSZ.getModulIDStat().ToString());
                this.GridViewFiles.DataSource = null;
                this.GridViewFiles.DataBind();
            }

            // New uploads are offered only while no file list has been saved into the text and the
            // control is editable.
            this.PanelUpload.Visible = this.TBText.Text.Length == 0 && !this.ReadOnly;
        }



        /// <summary>
        /// Minden mentés gombnál ezt kell hívni; elmentés előtt küldi át a file infókat a TextBox-ba, text alapján lesznek elmentve
        /// </summary>
        public void UploadBeforeSave()
        {
            // Must run before the record's own save, since that save takes its value from TBText.
            uploaded_file = kozszolgalati.Classes.ServerVariables.Store.getLocalParams<List<UploadedFile>>(this.Page, this.PARAMS_FILEMULTIPLEUPLOAD_DATAS, WebIKSZ.getModulIDStat().ToString());
            if (uploaded_file != null && uploaded_file.Count > 0)
            {
                try
                {
                    // On failure the text keeps its previous value and no error is reported.
                    this.TBText.Text = GetUploadedFileText();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Minden 'mégse' gombnál ezt kell hívni, mentés nélkül törli a feltöltött fileokat a szerverről
        /// </summary>
        public void Cancel()
        {
            // Non-empty text means the files belong to a saved record, so they are kept; only
            // uploads that were never saved are removed.
            if (this.TBText.Text.Length == 0)
            {
                this.Delete();
            }
        }

        public void Delete()
        {
            // Every listed file is removed, including those already marked deleted; files that
            // cannot be deleted are skipped silently.
            uploaded_file = kozszolgalati.Classes.ServerVariables.Store.getLocalParams<List<UploadedFile>>(this.Page, this.PARAMS_FILEMULTIPLEUPLOAD_DATAS, WebIKSZ.getModulIDStat().ToString());
            if (uploaded_file != null && uploaded_file.Count > 0)
            {
                foreach (var item in uploaded_file)
                {
                    if (!String.IsNullOrEmpty(item.CorrectFileName))
                    {
                        var filepl = String.Format(@"{0}{1}\{2}\{3}", this.Page.Request.PhysicalApplicationPath, kozszolgalati.pages.WinIKSZ_BerLak.kodtarak.BerLakasok.FILEDIR, Telepules, item.CorrectFileName);
                        try
                        {
                            File.Delete(filepl);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
        }

        private void OnSave(Object sender, GridViewEditEventArgs e)
        {
            // Editing is cancelled so the grid stays in display mode; the edit index only selects
            // the row whose file is sent.
            e.Cancel = true;
            GridViewFiles.SelectedIndex = e.NewEditIndex;

            if (GridViewFiles.SelectedValue != null)
            {
                try
                {
                    uploaded_file = kozszolgalati.Classes.ServerVariables.Store.getLocalParams<List<UploadedFile>>(this.Page, this.PARAMS_FILEMULTIPLEUPLOAD_DATAS, WebIKSZ.getModulIDStat().ToString());
                    if (uploaded_file != null && GridViewFiles.SelectedValue != null)
                    {
                        foreach (var item in uploaded_file)
                        {
                            // The selected key is compared with UploadedFile.ID, the upload index,
                            // to find the entry.
                            if (item.ID.Equals(Convert.ToInt32(GridViewFiles.SelectedValue)))
                            {
                                Response.ContentType = "text/plain";
                                // The stored name, not the original upload name, is offered as the
                                // download file name.
                                Response.AppendHeader("Content-Disposition", "attachment; filename=" + item.CorrectFileName);
                                string path = Server.MapPath(String.Format("~/{0}/{1}/{2}", kozszolgalati.pages.WinIKSZ_BerLak.kodtarak.BerLakasok.FILEDIR, Telepules, item.CorrectFileName));
                                Response.TransmitFile(path);
                                // Response.End ends the request after the file is transmitted, so
                                // the page itself is not rendered.
                                Response.End();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors are swallowed; the message is captured but never shown.
                    string s_ex = ex.Message;
                }
            }
        }


        /// <summary>
        /// Segédfunkciók, csak eseményeket tartalmaz a UC kezeléshez
        /// </summary>
        #region Segédfunkció/EVENTS

        private void BTNUploadItems_Click(object sender, EventArgs e)
        {
            HttpFileCollection uploadedFiles = Request.Files;
            LabelError.Text = string.Empty;

            // Each upload starts a new list, so a second upload replaces the stored list instead
            // of adding to it.
            uploaded_file = new List<UploadedFile>();

            try
            {
                // Create the directory if it does not exists
                String dirpl_upl = this.Page.Request.PhysicalApplicationPath +
                   String.Format(@"{0}\{1}\", kozszolgalati.pages.WinIKSZ_BerLak.kodtarak.BerLakasok.FILEDIR, Telepules);
                // The folder FILEDIR\Telepules is created on first use so that SaveAs has a
                // target.
                if (!Directory.Exists(dirpl_upl))
                {
                    Directory.CreateDirectory(dirpl_upl);
                }

                if (uploadedFiles.Count > 0)
                {
                    // One connection serves all id queries of this batch.
                    using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                    {
                        if (!con.State.Equals(ConnectionState.Open))
                        {
                            con.Open();
                        }

                        for (int i = 0; i < uploadedFiles.Count; i++)
                        {
                            HttpPostedFile upload = uploadedFiles[i];
                            // File inputs left empty post zero-length entries, and these are
                            // ignored.
                            if (upload.ContentLength > 0)
                            {
                                //size limit control
                                if ((this.SizeLimit * 1024 * 1024) < upload.ContentLength)
                                {
                                    // A later error overwrites an earlier one, so only the last
                                    // rejected file's message is shown.
                                    LabelError.Text = String.Format("A feltöltött egy elem mérete meghaladja a maximális limitet({0} MegaByte)!", this.SizeLimit);
                                    continue;
                                }

                                // For example, "page.aspx" or "page.ASPX:x" is rejected, and the
                                // loop continues with the next file.
                                if (IsBlockedExtension(upload.FileName))
                                {
                                    LabelError.Text = "A feltöltött elem típusa nem engedélyezett!";
                                    continue;
                                }

                                // Mentés a megadott helyre
                                String filename = UploadFile(this.Page, con, this.DataTableName, upload,
                                    (this.TextBoxDBSelectID.Text.Length > 0) ? this.TextBoxDBSelectID.Text : null, Telepules, i.ToString());
                                // The loop index i becomes both the ID and the file_index in the
                                // stored name, so skipped files leave gaps, e.g. IDs 0 and 2 when
                                // file 1 was too big.
                                uploaded_file.Add(new UploadedFile(i, upload.FileName, upload.ContentLength.ToString(), filename));
                            }
                        }
                    }

                    // The count is checked only after all accepted files were written to disk; on
                    // overflow the list is not stored, so the store and grid keep their earlier
                    // state.
                    if (uploaded_file.Count > this.MaxElement)
                    {
                        LabelError.Text = String.Format("A feltöltött elemek száma meghaladja a maximális elemek számát({0})!", this.MaxElement);
                        uploaded_file = null;
                        return;
                    }
                    // Stored per page, module and control key so that later postbacks (delete,
                    // download, save) find the same list.
                    kozszolgalati.Classes.ServerVariables.Store.storeLocalParams<List<UploadedFile>>(this.Page, this.PARAMS_FILEMULTIPLEUPLOAD_DATAS, WebIKSZ.getModulIDStat().ToString(), uploaded_file);
                    this.GridViewFiles.DataSource = uploaded_file;
                    this.GridViewFiles.DataBind();
                }
            }
            catch (Exception ex)
            {
                // Covers directory, connection and query failures; files written before the error
                // stay on disk, and the list is not stored.
                LabelError.Text = "Error: <br>" + ex.Message;
            }
        }

        private void OnDelete(Object sender, EventArgs e)
        {
            LabelError.Text = string.Empty;
            uploaded_file = kozszolgalati.Classes.ServerVariables.Store.getLocalParams<List<UploadedFile>>(this.Page, this.PARAMS_FILEMULTIPLEUPLOAD_DATAS, WebIKSZ.getModulIDStat().ToString());

            try
            {
                if (uploaded_file != null && GridViewFiles.SelectedValue != null)
                {

                    foreach (var item in uploaded_file)
                    {
                        // IDs are unique within one list, so the loop stops at the first match.
                        if (item.ID.Equals(Convert.ToInt32(GridViewFiles.SelectedValue)))
                        {
                            item.IsDeleted = true;
                            break;
                        }
                    }
                    // The flag is written back to the store so that UploadBeforeSave later deletes
                    // the file and leaves it out of the text.
                    kozszolgalati.Classes.ServerVariables.Store.storeLocalParams<List<UploadedFile>>(this.Page, this.PARAMS_FILEMULTIPLEUPLOAD_DATAS, WebIKSZ.getModulIDStat().ToString(), uploaded_file);

                    // Only entries not marked deleted are shown, while the stored list keeps all
                    // of them.
                    var not_del = from item in uploaded_file where false.Equals(item.IsDeleted) select item;
                    if (not_del != null && not_del.Count() > 0)
                    {
                        GridViewFiles.DataSource = not_del.ToList();
                    }
                    else
                    {
                        GridViewFiles.DataSource = null;
                    }
                    GridViewFiles.DataBind();
                }
            }
            catch (Exception ex)
            {
                LabelError.Text += "Error: <br>" + ex.Message;
            }
            // The upload panel reappears once no active entry remains, e.g. after the last of two
            // files is removed.
            this.PanelUpload.Visible = uploaded_file == null || !uploaded_file.Any(f => !f.IsDeleted);
        }

        private void LoadUploadedGridAndList()
        {

            // IDs start at 0 in text order, matching how OnDelete and OnSave look entries up.
            uploaded_file = new List<UploadedFile>();
            int id = 0;
            if (this.TBText.Text.Length > 0)
            {
                // Parses the saved text, e.g. "a.pdf=14_T_0.pdf;b.doc=14_T_1.doc;" gives two
                // entries; the trailing ';' leaves an empty part, which is skipped.
                string[] split_list = this.TBText.Text.Split(new char[] { ';' });
                foreach (string item in split_list)
                {
                    if (string.IsNullOrWhiteSpace(item))
                    {
                        continue;
                    }
                    int this_fileSize = 0;
                    string[] list = item.Split(new char[] { '=' });
                    string this_filename = "";
                    string this_correct_filename = "";
                    // Only the first two parts are used, so anything after a second '=' is
                    // ignored; an entry without '=' uses the same name for display and storage.
                    if (list.Length > 1)
                    {
                        this_filename = list[0];
                        this_correct_filename = list[1];
                    }
                    else if (list.Length == 1)
                    {
                        this_filename = list[0];
                        this_correct_filename = list[0];

                    }
                    else
                    {
                        continue;
                    }
                    //File méret
                    try
                    {
                        String filepl = String.Format(@"{0}{1}\{2}\{3}", this.Page.Request.PhysicalApplicationPath, kozszolgalati.pages.WinIKSZ_BerLak.kodtarak.BerLakasok.FILEDIR, Telepules, this_correct_filename);
                        FileInfo fl = new FileInfo(filepl);
                        // A missing or unreadable file leaves the size at 0 instead of stopping
                        // the reload.
                        this_fileSize = Convert.ToInt32(fl.Length);
                    }
                    catch (Exception)
                    {

                    }
                    uploaded_file.Add(new UploadedFile(id++, this_filename, this_fileSize.ToString(), this_correct_filename));
                }
                // The list is stored only when there was text; with empty text an empty grid is
                // bound and the store is left as it was.
                kozszolgalati.Classes.ServerVariables.Store.storeLocalParams<List<UploadedFile>>(this.Page, this.PARAMS_FILEMULTIPLEUPLOAD_DATAS, WebIKSZ.getModulIDStat().ToString(), uploaded_file);
            }
            this.GridViewFiles.DataSource = uploaded_file;
            this.GridViewFiles.DataBind();
        }

        private string GetUploadedFileText()
        {
            string retVal = "";
            if (uploaded_file != null && uploaded_file.Count > 0)
            {
                foreach (var item in uploaded_file)
                {
                    // Deleted entries have their file removed from disk here, so calling this
                    // method commits the soft deletes made by OnDelete.
                    if (item.IsDeleted)
                    {
                        if (!String.IsNullOrEmpty(item.CorrectFileName))
                        {
                            var filepl = String.Format(@"{0}{1}\{2}\{3}", this.Page.Request.PhysicalApplicationPath, kozszolgalati.pages.WinIKSZ_BerLak.kodtarak.BerLakasok.FILEDIR, Telepules, item.CorrectFileName);
                            try
                            {
                                File.Delete(filepl);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                    else
                    {
                        // For example, entries a.pdf (kept) and b.doc (deleted) give
                        // "a.pdf=14_T_0.pdf;".
                        retVal += String.Format("{0}={1};", item.FileName, item.CorrectFileName);
                    }
                }
            }
            return retVal;
        }

        #endregion

        /// <summary>
        /// Segédfunkciók, a funkcionalitásra lesznek meghívva
        /// </summary>
        #region Bent elérhető funkciók

        private static bool IsBlockedExtension(string fileName)
        {
            // Takes the text after the last dot, cuts it at the first colon, trims it and
            // lower-cases it; "x.aspx::$DATA" gives "aspx", and a name without a dot is checked
            // whole.
            string ext = fileName.Split('.').Last().Split(':')[0].Trim().ToLowerInvariant();
            return blockedExtensions.Contains(ext);
        }

        private String UploadFile(Page page, SqlConnection con, string FileKey,
            System.Web.HttpPostedFile upload, String selectID, String Telepules, string file_index)
        {
            // The extension is taken after the last dot without the colon or case handling of
            // IsBlockedExtension; a name without a dot yields the whole name.
            string ext = upload.FileName.Split('.').Last();
            String filename = "";
            if (controlType.Equals(ParentType.BASIC))
            {
                // FileKey receives DataTableName from the click handler, so the table name appears
                // in the stored name.
                filename = BuildCorrectFileName(con, FileKey, ext, selectID, file_index);
            }
            else
            {
                filename = BuildCorrectFileNameTEMP(con, FileKey, ext, selectID, file_index);
            }

            var filepl = String.Format(@"{0}{1}\{2}\{3}", page.Request.PhysicalApplicationPath, kozszolgalati.pages.WinIKSZ_BerLak.kodtarak.BerLakasok.FILEDIR, Telepules, filename);
            try
            {
                // Any existing file with the same generated name is removed first, and a failed
                // delete is ignored.
                File.Delete(filepl);
            }
            catch (Exception)
            {
            }
            upload.SaveAs(filepl);
            return filename;
        }

        /// <summary>
        /// A táblában a selectID előtti legnagyobb ID alapján állítja elő a tárolt file nevét
        /// </summary>
        /// <param name="con">Adatbáziskapcsolat</param>
        /// <param name="FileKey">Fájl-kulcs neve</param>
        /// <param name="ext">Fájl kiterjesztése</param>
        /// <param name="selectID">ID, aminél kisebb azonosítót keres</param>
        /// <returns>Új azonosítót ad egy kiterjesztéssel</returns>
        private string BuildCorrectFileName(SqlConnection con, string FileKey, string ext, string selectID, string file_index)
        {
            long select_id_num;
            // With a numeric selectID the query finds the largest ID below it; otherwise the
            // condition becomes ID<ID+1, which holds for every row, so it returns the table's
            // overall maximum, and ISNULL turns an empty table into 0.
            string save_id_sql = String.Format("SELECT ISNULL(MAX(ID),0) AS MID FROM {1} WHERE ID<{0}", selectID != null && long.TryParse(selectID, out select_id_num) ? select_id_num.ToString() : "ID+1", this.DataTableName);
            var dt_save_id = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, String.Format("{0};", save_id_sql), null);

            if (dt_save_id != null && dt_save_id.Rows.Count > 0)
            {
                // Pattern maxId_FileKey_index.ext, e.g. table IDs 3, 9, 14, 20 with selectID "15",
                // key "Tabla", index 2 and ext "pdf" give "14_Tabla_2.pdf".
                return String.Format("{0}_{1}_{3}.{2}", dt_save_id.Rows[0][0].ToString(), FileKey, ext, file_index);
            }
            // Fallback when no result table comes back, e.g. "0_Tabla_2.pdf".
            return String.Format("0_{1}_{3}.{2}", FileKey, ext, file_index);
        }

        /// <summary>
        /// Temp feltöltőnél a fő ID és a session-ben tárolt temp tábla TempIdName oszlopa alapján állítja elő a tárolt file nevét
        /// </summary>
        /// <param name="con">Kapcsolat</param>
        /// <param name="FileKey">Kulcs</param>
        /// <param name="extension">Fájl kiterjesztése</param>
        /// <param name="selectID">Temp azonosító</param>
        /// <returns>Kiterjesztett file-névvel tegye vissza</returns>
        private string BuildCorrectFileNameTEMP(SqlConnection con, string FileKey, string extension, string selectID, string file_index)
        {
            int id = 0;
            String save_id = "0";
            string mainID = null;
            if (this.TextBoxDBMainSelectID.Text.Length > 0)
            {
                mainID = this.TextBoxDBMainSelectID.Text;
            }
            long main_id_num;
            // Same largest-ID-below lookup as BuildCorrectFileName, but bounded by the main id,
            // and falling back to the table maximum when that id is empty or not numeric.
            string max_id = String.Format("SELECT ISNULL(MAX(ID),0) AS MID FROM {1} WHERE ID<{0}", mainID != null && long.TryParse(mainID, out main_id_num) ? main_id_num.ToString() : "ID+1", this.DataTableName);
            var dt_save_id = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, String.Format("{0};", max_id), null);

            if (dt_save_id != null && dt_save_id.Rows.Count > 0)
            {
                save_id = dt_save_id.Rows[0][0].ToString();
            }
            // The session table named at Initialize holds the temp rows; rows marked deleted are
            // ignored below.
            var dt = kozszolgalati.Classes.ServerVariables.getStatServerVariables<DataTable>(this.Page, this.TextBoxDBSessionName.Text);
            if (dt != null && dt.Rows.Count > 0)
            {
                // Picks the largest TempIdName value below selectID, or the overall largest when
                // selectID is empty (x < x+1 always holds); FirstOrDefault gives 0 when nothing
                // matches, and a non-numeric selectID makes int.Parse throw, which the click
                // handler reports.
                id = (from item in dt.AsEnumerable() where !item.RowState.Equals(DataRowState.Deleted) && item.Field<int>(this.TempIdName) < (String.IsNullOrEmpty(selectID) ? (item.Field<int>(this.TempIdName) + 1) : int.Parse(selectID)) orderby item.Field<int>(this.TempIdName) descending select item.Field<int>(this.TempIdName)).FirstOrDefault<int>();

            }
            // Pattern saveId_tempId_FileKey_index.ext, e.g. save id 14 and temp values 1, 2, 5
            // with selectID "5", key "Tabla", index 0 and "jpg" give "14_2_Tabla_0.jpg".
            return String.Format("{0}_{1}_{3}_{4}.{2}", save_id, id.ToString(), extension, FileKey, file_index);
        }

        #endregion

    }


}
