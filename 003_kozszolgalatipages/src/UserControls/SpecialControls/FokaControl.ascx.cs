/*
 * Turns the user's decision choice and the send/withdraw checkboxes into queued rows in the FOKA
 * table, and reads that table and its result and error tables back to show status. The host page
 * sets Tipus first (1 passive, 2 request, 3 support/suspension/termination). Tipus sets the row
 * height, the choices Page_Load puts in the decision list on the first request, and which blocks
 * init shows. The host then sets Aktiv, the record IDs and UserID and calls DoPost, which picks a
 * SendType and upserts the matching FOKA row. OnFokaAllapot calls GetFokaAdatok, which reads the
 * stored FOKA and FokaResult rows and overwrites the IDs with the values it finds.
 */
using Fuggvenyek;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using kozszolgalati;
using BelneDex;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;

namespace kozszolgalati.pages.UserControls.SpecialControls
{
    public partial class FokaControl : System.Web.UI.UserControl
    {
        /// <summary>
        /// Backing field for Tipus. It stays 0 until the host sets it; 1, 2 and 3 pick the passive,
        /// request and support modes used in every branch below.
        /// </summary>
        private int Tipus_ = 0;
        public int Tipus { get
            {
                return Tipus_;
            }
            set
            {
                Tipus_ = value;
                // Besides storing the value, the setter resizes the FokaTR row. For example
                // Tipus=2 gives height "200", and 0 or any value outside 1..3 gives "300". It
                // touches a child control, so it can only be set once the controls exist.
                switch (Tipus_)
                {
                    case 1://Passzív
                        FokaTR.Height = "80";
                        break;
                    case 2://Kérelem
                        FokaTR.Height = "200";
                        break;
                    case 3://Tam/Felf
                        FokaTR.Height = "160";
                        break;
                    default:
                        FokaTR.Height = "300";
                        break;
                }
            }
        }
        /// <summary>
        /// DoPost and GetFokaAdatok return at once while this is false, and false is the default,
        /// so the host must switch it on before either call does anything.
        /// </summary>
        private bool MyAktiv = false;
        public bool Aktiv
        {
            get { return MyAktiv; }
            set { MyAktiv = value; }
        }

        /// <summary>
        /// Reads the selected list item's value as an int. If the list has no items, SelectedItem
        /// is null and the getter throws; a non-numeric value makes int.Parse throw. The setter
        /// picks the item by its value string, so init's DontesTipus = Tipus needs an item whose
        /// value equals Tipus.
        /// </summary>
        public int DontesTipus { 
            get{
                return int.Parse(ListDontesTip.SelectedItem.Value);
            }
            set{
                ListDontesTip.SelectedValue = value.ToString();
            }
        }

      

        /// <summary>
        /// DoPost resets both to 0 and then fills SendType with the code it writes to
        /// FOKA.SendType; NotincsKerelem also writes this value.
        /// </summary>
        public int SendType { get; set; }
        public int NextState { get; set; }

        /// <summary>
        /// Filled by GetFokaAdatok from FOKA.ID and then used as the FokaXml.FokaID key when
        /// reading error text.
        /// </summary>
        public long? FokaTableID { get; set; }

        /// <summary>
        /// Supplied by the host before DoPost. GetFokaAdatok replaces them with the columns of the
        /// FOKA row it finds, so a null column clears the property.
        /// </summary>
        public int? UgyfelID { get; set; }
        public int? KerelemID { get; set; }
        public int? FelvetelID { get; set; }
        /// <summary>
        /// Read from FOKA.ResultID in GetFokaAdatok.
        /// </summary>
        public long? ResultID { get; set; }

        /// <summary>
        /// FokaFelvetelID, FokaKerelemID and FokaMegszunID come from the FokaResult row in
        /// GetFokaAdatok. FokaUgyfelID comes from SzeUgyfel.FSZH_ID, in DoPost's suspension and
        /// review branches and in GetFokaAdatok. init clears all five.
        /// </summary>
        public long? FokaFelvetelID { get; set; }
        public long? FokaKerelemID { get; set; }
        public long? FokaUgyfelID { get; set; }
        public long? FokaMegszunID { get; set; }
        public long? FokaSzunetID { get; set; }

        /// <summary>
        /// Set by DoPost to the fszh_id of the chosen passive client. Null means that client has no
        /// such id, which sends DoPost's passive branch into its error path.
        /// </summary>
        public long? PasszivID { get; set; }
        /// <summary>
        /// Has no backing field: the value lives in TextBoxInPairsPassziv. The getter converts its
        /// TextId with DBO.StrIntNull; setting null calls resetData, and any other value is written
        /// as text.
        /// </summary>
        public int? PasszivUgyfelID
        {
            get
            {
                return DBO.StrIntNull(TextBoxInPairsPassziv.TextId);
            }
            set
            {
                if (!value.HasValue) TextBoxInPairsPassziv.resetData();
                else TextBoxInPairsPassziv.TextId = value.ToString();
            }
        }

        /// <summary>
        /// Mirrors CheckDebug and is written to FOKA.Debug as 1 or 0. Page_Load shows the box only
        /// to admins and unchecks it on the first request.
        /// </summary>
        public bool Debug
        {
            get { return CheckDebug.Checked; }
            set { CheckDebug.Checked = value; }
        }

        /// <summary>
        /// The setter stores the text with a "&lt;br/&gt;Hibák: " prefix and hides the label for
        /// null or empty input. So after setting "X" the getter returns "&lt;br/&gt;Hibák: X", not
        /// "X".
        /// </summary>
        public string FokaError
        {
            get
            {
                return FokaHiba.Text;
            }
            set
            {
                FokaHiba.Text = string.IsNullOrEmpty(value) ? string.Empty : "<br/>Hibák: " + value;
                FokaHiba.Visible = !string.IsNullOrEmpty(value);
            }
        }

        /// <summary>
        /// Gives the host page access to the status-query button.
        /// </summary>
        public ImageLinkButton GetFokaAllapotButton
        {
            get
            {
                return FokaAllapotLeker;
            }
        }

        /// <summary>
        /// DolgozoID is looked up from Dolgozo by UserID in DoPost's suspension and review
        /// branches. UserID is stored as FOKA.RogzitoID in most upserts.
        /// </summary>
        public int? DolgozoID { get; set; }
        public int? UserID { get; set; }

        /// <summary>
        /// Builds the client scripts on every request at init time, from the controls' UniqueIDs.
        /// </summary>
        protected void Page_Init(object sender, EventArgs e)
        {
            SetFokaChecked();
        }

        /// <summary>
        /// Ha felveszik a pipát, akkor kivesszük a silent-ből
        /// </summary>
        protected void SetFokaChecked()
        {
            // Makes the send and withdraw boxes exclusive on the client. When the send box's value
            // is 1, the withdraw box is set to value 0 and unchecked, and its image (the element
            // id plus "_img") is swapped to its unchecked image. $0, $1 and $2 are replaced; $3
            // appears only in a commented-out line and is left as it is.
            CheckFokaPost.JavaScriptText = @"var chkStatus1 = document.getElementById('$0');
                    if (chkStatus1.value==1) {
                        // visszavonás
                        var chk = document.getElementById('$1');
                        var chkImg = document.getElementById('$1_img');
                        chk.value=0;
                        chk.checked=false;
                        chkImg.src='$2';
                        // Nem illetékes visible
                        //document.getElementById('$3').style.visibility = 'visible';
                    }".Replace("$0", CheckFokaPost.UniqueID)
                        .Replace("$1", CheckFokaDel.UniqueID)
                        .Replace("$2", CheckFokaDel.UncheckedImg)
                        ;

            // Mirror of the send script: checking withdraw clears the send box the same way.
            // DoPost still tests send first, so if both arrive checked, send wins.
            CheckFokaDel.JavaScriptText = @"var chkStatus1 = document.getElementById('$0');
                    if (chkStatus1.value==1) {
                        var chk = document.getElementById('$1');
                        var chkImg = document.getElementById('$1_img');
                        chk.value=0;
                        chk.checked=false;
                        chkImg.src='$2';
                        // Nem illetékes visible
                        //document.getElementById('$3').style.visibility = 'hidden';
                    }".Replace("$0", CheckFokaDel.UniqueID)
                        .Replace("$1", CheckFokaPost.UniqueID)
                        .Replace("$2", CheckFokaPost.UncheckedImg)
                        ;
        }

        /// <summary>
        /// These Enabled pass-throughs let the host lock individual inputs without reaching the
        /// child controls.
        /// </summary>
        public bool CheckFokaPostEnabled
        {
            get
            {
                return CheckFokaPost.Enabled;
            }
            set
            {
                CheckFokaPost.Enabled = value;
            }
        }
        public bool ListDontesTipEnabled
        {
            get
            {
                return ListDontesTip.Enabled;
            }
            set
            {
                ListDontesTip.Enabled = value;
            }
        }
        public bool CBNemIlletekesEnabled
        {
            get
            {
                return CBNemIlletekes.Enabled;
            }
            set
            {
                CBNemIlletekes.Enabled = value;
            }
        }
        public bool CheckFokaDelEnabled
        {
            get
            {
                return CheckFokaDel.Enabled;
            }
            set
            {
                CheckFokaDel.Enabled = value;
            }
        }
        public bool FOKADTKerelemIKTSZEnabled
        {
            get
            {
                return FOKADTKerelemIKTSZ.Enabled;
            }
            set
            {
                FOKADTKerelemIKTSZ.Enabled = value;
            }
        }
        public bool FOKADTFelvetelHSZEnabled
        {
            get
            {
                return FOKADTFelvetelHSZ.Enabled;
            }
            set
            {
                FOKADTFelvetelHSZ.Enabled = value;
            }
        }
        public bool FOKADTSzunetHSZEnabled
        {
            get
            {
                return FOKADTSzunetHSZ.Enabled;
            }
            set
            {
                FOKADTSzunetHSZ.Enabled = value;
            }
        }

        /// <summary>
        /// Fills the list only on the first request, so later postbacks keep the existing items and
        /// selection. For a Tipus outside 1..3 this method adds no items.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Only admins see the debug box, and it starts unchecked each time the page is
                // first loaded.
                CheckDebug.Visible = pages.Szoc.WinIKSZ.IsAdminStatic(this.Page);
                CheckDebug.Checked = false;

                if (Tipus == 1) // Passzív
                {
                    // Each pair is display text and value; the blank "0" entry leads every list.
                    // The values are the codes DoPost turns into SendType, e.g. "Megszüntetés" is
                    // 5 and "FOKA azonosítás" is 51, so the passive list can only yield 0 or 1.
                    Control_Functions.fillControlWithArray2(ListDontesTip, new string[,]{
                    {"","0"},{"Ügyfél","1"}
                    },false,false);

                }
                else if (Tipus == 2) // Kérelem
                {
                    Control_Functions.fillControlWithArray2(ListDontesTip, new string[,]{
                    {"","0"},{"Ügyfél","1"},{"Kérelem","2"}
                    },false,false);
                }
                else if (Tipus == 3) // Tam/Felf/Megsz
                {
                    Control_Functions.fillControlWithArray2(ListDontesTip, new string[,]{
                    {"","0"},{"Ügyfél","1"},{"Kérelem","2"},{"Támogatás","3"},{"Szünetelés/Felfüggesztés","4"},
                    {"Felülvizsgálat","6"},{"Megszüntetés","5"},{"FOKA azonosítás","51"}
                    },false,false);
                }
            }

            // Runs on every request, postbacks included. It binds the browse button and the
            // SzeUgyfel lookup popup to the passive client selector.
            this.PopupPassziv.myInit(BrowseButtonPassziv,"SzeUgyfel",TextBoxInPairsPassziv);
        }

        /// <summary>
        /// Ures FOKA adatok visszadasa
        /// </summary>
        public void init(bool Modosit = true)
        {
            // All status blocks are hidden first; Modosit then shows only DivFokaAllapot1. DivTam
            // copies the negation of DivPassziv's new value, so the DivPassziv line must come
            // first.
            DivFokaAllapot1.Visible = false;
            DivFokaAllapot2.Visible = false;
            DivFokaAllapot3.Visible = false;

            DivPassziv.Visible = (Tipus == 1);
            DivTam.Visible = !DivPassziv.Visible;
            DivFokaAllapot1.Visible = Modosit;
            // The document-number block appears only in Tipus 3, and the CBKerHatBizt checkbox
            // only in Tipus 2.
            DivFokaAdatok.Visible = (Tipus == 3);

            CBKerHatBizt.Visible = (Tipus == 2);

            FokaError = string.Empty;
            // Preselects the list item whose value equals Tipus, e.g. Tipus 3 selects "Támogatás",
            // so the list must already be filled.
            DontesTipus = Tipus;
            Debug = false;
            // The chained assignment unchecks all three decision boxes.
            CheckFokaDel.Checked = CheckFokaPost.Checked = CBNemIlletekes.Checked = false;
            DivFokaAllapot4.Visible = false;
            // Clears every record and result ID. UserID and DolgozoID are not reset here.
            UgyfelID = KerelemID = FelvetelID = null;
            FokaFelvetelID = FokaKerelemID
                = FokaUgyfelID = FokaMegszunID = FokaSzunetID = PasszivID = null;
            // Goes through the property setter, which calls resetData on the selector.
            PasszivUgyfelID = null;
        }
        /// <summary>
        /// FOKA adatok betöltése az ablakra
        /// </summary>
        public void loadPlusszAdatok(GraphicalCheckBox KerHatBizt)
        {
            // Copies one flag from the caller's checkbox. Any state other than Checked loads as
            // unchecked; savePlusszAdatok writes it back as Checked or Unchecked only.
            CBKerHatBizt.Checked = KerHatBizt.CheckState == CheckState.Checked;
        }
        /// <summary>
        /// FOKA adatok visszatöltése a adatrekordra
        /// </summary>
        public void savePlusszAdatok(GraphicalCheckBox KerHatBizt)
        {
           KerHatBizt.CheckState = CBKerHatBizt.Checked ? CheckState.Checked : CheckState.Unchecked;
        }


        /// <summary>
        /// Uses the caller's connection as given, without opening or closing it, or else opens its
        /// own. When a connection is passed, ownCon is null, and using on a null resource simply
        /// skips Dispose.
        /// </summary>
        public void DoPost(SqlConnection YourConnection = null)
        {
            if (!Aktiv) return;
            using (SqlConnection ownCon = YourConnection == null ? new SqlConnection(Fuggvenyek.ConnS_Func_Ret()) : null)
            {
                SqlConnection con = YourConnection ?? ownCon;
                if(YourConnection == null) con.Open();
                // The three document numbers are saved whenever FelvetelID is set, before any
                // checks, so they are stored even when the method later returns without queuing
                // anything.
                if (FelvetelID != null)
                {
                    SaveFokaAzonositok(con, FelvetelID.Value);
                }

                // FOKA küldési állapotok érétkeinek beállítása
                SendType = 0; NextState = 0;
                if (CheckFokaPost.Checked)
                {// (Küldés pipa).
                    SendType = DontesTipus;
                }
                else if (CheckFokaDel.Checked)
                {// (Visszavonás pipa)
                    if (DontesTipus == 2)
                    {// Kérelem visszavonás
                        SendType = 22;
                    }
                    else if (DontesTipus == 3)
                    {// Támogatás visszavonás
                        SendType = 23;
                    }
                    else if (DontesTipus == 4)
                    {// Szünetelés/Felfüggesztés visszavonás
                        SendType = 4;
                    }
                    else if (DontesTipus == 5)
                    {// Megszüntetés visszavonás
                        SendType = 25;
                    }
                    else if (DontesTipus == 6)
                    {// Felülvizsgálat visszavonás
                        SendType = 6;
                    }
                    else if (DontesTipus == 51)
                    {// FOKA azonosítás visszavonás
                        SendType = 51;
                    }
                }
                else
                {// Pipa nélkül
                    // With neither box checked, only passive mode with a passive client selected
                    // sends anything. The fszh_id lookup indexes the first row directly, so it
                    // needs that SzeUgyfel row to exist.
                    if (Tipus == 1 && PasszivUgyfelID != null)
                    {// Passzív állapot
                        PasszivID = DBO.LongNull(DBFuncs.getValueFromSqlCon<DataRowCollection>(con,
                            "select fszh_id from SzeUgyfel where UgyfelID=" + PasszivUgyfelID.ToString())[0][0]);
                        SendType = 1;
                    }
                    else
                    {
                        // Returning inside the using still disposes the connection this method
                        // opened.
                        return; // nincs FOKA adat, nincs ki/visszavonás, invalid tipus - nincs mit küldeni
                    }
                }

                // SendType 1 comes either from this no-box passive path or from the send box with
                // "Ügyfél" chosen.
                if (SendType == 1)
                {// Passzív FOKA
                    // The plain upsert, keyed by UgyfelID with State 0, runs when no passive
                    // client is picked, or when the picked one has an fszh_id and is a different
                    // client. PasszivID is then written as its value or SQL null.
                    if (UgyfelID == null)
                    {
                        throw new Exception("A FokaControl.DoPost() kivételt váltott ki. SubType: 1, Nincs megadva az UgyfelID!");
                    }

                    // FOKA küldési állapotok beállítása a passzív FOKA kijelölése esetén
                    if (PasszivUgyfelID == null || (PasszivID.HasValue && PasszivUgyfelID != UgyfelID))
                    {
                        // FOKA küldési állapotok beállítása a passzív FOKA kijelölése esetén
                        DBFuncs.execSqlcon(con, @"
                            if not exists (select 1 from FOKA where UgyfelID = {0}) begin
                              insert into FOKA(SendType,State,SubType,IsError,UgyfelID,Debug,PasszivID,RogzitoID)
                              select 1,0,1,0,{0},{1},{2},{3}
                            end
                            else begin
                              update FOKA set SendType=1, State=0, SubType=1, IsError=0, Debug={1}, PasszivID={2}, RogzitoID={3} where UgyfelID = {0}
                            end;
                            ".FormatStr(UgyfelID,Debug?"1":"0",PasszivID!=null ? PasszivID.ToString() : "null",UserID));
                    }
                    else if (PasszivUgyfelID.HasValue && (!PasszivID.HasValue || PasszivUgyfelID == UgyfelID))
                    {// Azonositott ugyfel passzivalasa nem lehetseges
                        // Reached when a passive client is picked and either it is the client
                        // itself or it has no fszh_id. The row is then stored with State 101 and
                        // PasszivID null. Its ID comes from @@identity after an insert, or from a
                        // lookup by UgyfelID, SendType 1 and State 101 after an update, and it
                        // keys the FokaXml row that receives errorText.
                        string errorText = string.Empty;
                        if (PasszivUgyfelID == UgyfelID)
                        {
                            errorText = "(WebIKSZ) Nem lehet azonos az ügyfél és a passzívként hozzárendelt ügyfél.";
                        }
                        else
                        {
                            errorText = "(WebIKSZ) A kiválasztott ügyfél nem állítható passzívra, mert nem FOKA azonosított.";
                        }
                        // FOKA küldési állapotok beállítása a passzív FOKA kijelölése esetén
                        DBFuncs.execSqlcon(con, @"
                            declare @postid int; set @postid = null;
                            if not exists (select 1 from FOKA where UgyfelID = {0}) begin
                              insert into FOKA(SendType,State,SubType,IsError,UgyfelID,Debug,PasszivID,RogzitoID)
                              select 1,101,1,0,{0},{1},null,{3};
                              set @postid = @@identity;
                            end
                            else begin
                              update FOKA set SendType=1, State=101, SubType=1, IsError=0, Debug={1}, PasszivID=null, RogzitoID={3} where UgyfelID = {0};
                              set @postid = (select top 1 ID from FOKA where UgyfelID = {0} and SendType=1 and State=101);
                            end;
                            if not exists (select 1 from FokaXML where FokaID=@postid) begin
                                insert into FokaXML(FokaID,ServiceXml,LastErrorXml,Errors) select @postid,'','','{2}'
                            end
                            else begin
                                update FokaXML set Errors='{2}' where FokaID=@postid;
                            end;
                            "
                            .FormatStr(UgyfelID, Debug ? "1" : "0", errorText, UserID));
                    }
                }
                else if (new int[] { 2, 22 }.Contains(SendType))
                {// Kérelem és Kérelem visszavonás
                    // Request codes 2 and 22 need both UgyfelID and KerelemID. In Tipus 3 with a
                    // client but no request, NincsKerelem records an error row instead of
                    // throwing. The upsert is keyed by KerelemID, and NemIlletekes is 1 when
                    // checked and SQL null otherwise.
                    if (UgyfelID == null || KerelemID == null)
                    {
                        if (UgyfelID != null && KerelemID == null && Tipus == 3)
                        {
                            NincsKerelem();
                            return;
                        }
                        else
                            throw new Exception("A FokaControl.DoPost() kivételt váltott ki. SubType: 2, Nincs megadva az UgyfelID,KerelemID!");
                    }
                    // FOKA küldési állapotok beállítása a támogatási kérelem esetén
                    DBFuncs.execSqlcon(con, @"
                        if not exists (select 1 from FOKA where KerelemID = {1}) begin
                          insert into FOKA(SendType,State,SubType,IsError,UgyfelID,KerelemID,Debug,NemIlletekes,RogzitoID)
                          select {3},0,0,0,{0},{1},{2},{4},{5}
                        end
                        else begin
                          update FOKA set SendType={3}, State=0, SubType=0, IsError=0, UgyfelID = {0}, Debug={2}, NemIlletekes={4}, RogzitoID={5} where KerelemID = {1}
                        end;
                        ".FormatStr(UgyfelID, KerelemID != null ? KerelemID.ToString() : "null", Debug ? "1" : "0", SendType, CBNemIlletekes.Checked ? "1" : "null", UserID));

                }
                else if (new int[] { 3, 23, 5, 25 }.Contains(SendType))
                {// Támogatás és Támogatás visszavonás
                    // Support and termination codes (3, 23, 5, 25) need all three IDs. A missing
                    // request with an admission present goes to NincsKerelem; any other gap
                    // throws. The upsert is keyed by FelvetelID and also rewrites UgyfelID and
                    // KerelemID on existing rows.
                    if (UgyfelID == null || KerelemID == null || FelvetelID == null)
                    {
                        if (KerelemID == null && FelvetelID != null)
                        {
                            NincsKerelem();
                            return;
                        }
                        else
                            throw new Exception("A FokaControl.DoPost() kivételt váltott ki. SubType: 3, Nincs megadva az UgyfelID,KerelemID,FelvetelID!");
                    }
                    // FOKA küldési állapotok beállítása a támogatási kérelem esetén
                    DBFuncs.execSqlcon(con, @"
                        if not exists (select 1 from FOKA where FelvetelID = {2}) begin
                          insert into FOKA(SendType,State,SubType,IsError,UgyfelID,KerelemID,FelvetelID,Debug,NemIlletekes,RogzitoID)
                          select {4},0,0,0,{0},{1},{2},{3},{5},{6}
                        end
                        else begin
                          update FOKA set SendType={4}, State=0, SubType=0, IsError=0, UgyfelID = {0}, KerelemID = {1}, Debug = {3}, NemIlletekes={5}, RogzitoID={6} where FelvetelID={2}
                        end;
                        ".FormatStr(UgyfelID,KerelemID != null ? KerelemID.ToString() : "null", FelvetelID, Debug ? "1" : "0", SendType, CBNemIlletekes.Checked ? "1" : "null", UserID));

                }
                else if (SendType == 4)
                {// Szünetelés/Felfüggesztés
                    // Send and withdraw both use code 4 here. Which one it was is recorded in
                    // EllSzunet: FszhPostID gets DolgozoID when only send is checked, and
                    // FszhDelID gets it when only withdraw is checked; the other column becomes
                    // null.
                    if (FelvetelID == null || UgyfelID == null)
                    {
                        throw new Exception("A FokaControl.DoPost() kivételt váltott ki. SubType: 4, Nincs megadva az FelvetelID,UgyfelID!");
                    }
                    // DolgozoID is looked up only when UserID is set. A missing row or DBNull
                    // leaves its earlier value in place.
                    if (UserID != null)
                    {
                        var values = DBFuncs.getValueFromSqlCon<DataRowCollection>(con,
                            "select top 1 DolgozoID from Dolgozo where UserID = " + UserID.ToString());

                        if (values != null && values.Count > 0
                            && values[0][0] != DBNull.Value)
                        {
                            DolgozoID = DBO.IntNull(values[0][0]);
                        }
                    }
                    // FokaUgyfelID likewise keeps its earlier value when the client has no
                    // FSZH_ID.
                    var values2 = DBFuncs.getValueFromSqlCon<DataRowCollection>(con,
                        "select top 1 FSZH_ID from SzeUgyfel where UgyfelID = " + UgyfelID.ToString());

                    if (values2 != null && values2.Count > 0
                        && values2[0][0] != DBNull.Value)
                    {
                        FokaUgyfelID = DBO.LongNull(values2[0][0]);
                    }
                    // FOKA azonosítók mentése hátha a leérkező válasz elveszett
                    DBFuncs.execSqlcon(con, @"
                             declare @FokaSzunetID int; set @FokaSzunetID = null;
                             declare @LastID int; set @LastID = null;
                             select top 1 @FokaSzunetID = FokaSzunetID, @LastID = SzunetID from EllSzunet where FelvetelID = {0} order by Kezdete DESC;
                             if /* (@FokaSzunetID is null) and */ (@LastID is not null)
                             update EllSzunet set FszhPostID={1}, FszhDelID={3}, FokaUgyfelID = {2}, FokaErr=0 where SzunetID = @LastID;
                            ".FormatStr(FelvetelID, CheckFokaPost.Checked && !CheckFokaDel.Checked ? DolgozoID.ToString() : "null", FokaUgyfelID != null ? FokaUgyfelID.ToString() : "null", CheckFokaDel.Checked && !CheckFokaPost.Checked ? DolgozoID.ToString() : "null"));

                    // FOKA küldési állapotok beállítása a szüneteltetés/felfüggesztés esetén
                    DBFuncs.execSqlcon(con, @"
                            if not exists (select 1 from FOKA where FelvetelID = {2}) begin
                              insert into FOKA(SendType,State,SubType,IsError,UgyfelID,KerelemID,FelvetelID,Debug,RogzitoID)
                              select 4,0,0,0,{0},{1},{2},{3},{4}
                            end
                            else begin
                              update FOKA set SendType=4, State=0, SubType=0, IsError=0, UgyfelID = {0}, KerelemID = {1}, Debug = {3}, RogzitoID={4} where FelvetelID={2}
                            end;
                            ".FormatStr(UgyfelID,KerelemID != null ? KerelemID.ToString() : "null", FelvetelID, Debug ? "1" : "0", UserID));
                }
                else if (SendType == 6)
                {// Felülvizsgálat + visszavonás
                    // Review (code 6) mirrors the suspension branch, but targets
                    // EllFelulvizsgalat, picking the newest row by Datum and updating it by
                    // FVizsgID.
                    if (FelvetelID == null || UgyfelID == null)
                    {
                        throw new Exception("A FokaControl.DoPost() kivételt váltott ki. SubType: 6, Nincs megadva az FelvetelID,UgyfelID!");
                    }
                    if (UserID != null)
                    {
                        var values = DBFuncs.getValueFromSqlCon<DataRowCollection>(con,
                            "select top 1 DolgozoID from Dolgozo where UserID = " + UserID.ToString());

                        if (values != null && values.Count > 0
                            && values[0][0] != DBNull.Value)
                        {
                            DolgozoID = DBO.IntNull(values[0][0]);
                        }
                    }
                    var values2 = DBFuncs.getValueFromSqlCon<DataRowCollection>(con,
                        "select top 1 FSZH_ID from SzeUgyfel where UgyfelID = " + UgyfelID.ToString());

                    if (values2 != null && values2.Count > 0
                        && values2[0][0] != DBNull.Value)
                    {
                        FokaUgyfelID = DBO.LongNull(values2[0][0]);
                    }
                    // FOKA azonosítók mentése hátha a leérkező válasz elveszett
                    DBFuncs.execSqlcon(con, @"
                            declare @FokaFVID int; set @FokaFVID = null;
                            declare @LastID int; set @LastID = null;
                            select top 1 @FokaFVID = FokaFelulvID, @LastID = FVizsgID from EllFelulvizsgalat where FelvetelID = {0} order by Datum DESC;
                            if /* (@FokaFVID is null) and */ (@LastID is not null)
                            update EllFelulvizsgalat set FszhPostID={1}, FszhDelID={3}, FokaUgyfelID = {2}, FokaErr=0 where FVizsgID = @LastID;
                        ".FormatStr(FelvetelID, CheckFokaPost.Checked && !CheckFokaDel.Checked ? DolgozoID.ToString() : "null", FokaUgyfelID != null ? FokaUgyfelID.ToString() : "null",CheckFokaDel.Checked && !CheckFokaPost.Checked ? DolgozoID.ToString() : "null"));

                    // FOKA küldési állapotok beállítása a felülvizsgálat esetén
                    DBFuncs.execSqlcon(con, @"
                            if not exists (select 1 from FOKA where FelvetelID = {2}) begin
                              insert into FOKA(SendType,State,SubType,IsError,UgyfelID,KerelemID,FelvetelID,Debug,RogzitoID)
                              select 6,0,0,0,{0},{1},{2},{3},{4}
                            end
                            else begin
                              update FOKA set SendType=6, State=0, SubType=0, IsError=0, UgyfelID = {0}, KerelemID = {1}, Debug = {3}, RogzitoID={4} where FelvetelID={2}
                            end;
                            ".FormatStr(UgyfelID, KerelemID != null ? KerelemID.ToString() : "null", FelvetelID, Debug ? "1" : "0", UserID));

                }
                else if (SendType == 51)
                {// FOKA azonositás pipa
                    // Identification (51) has no ID checks and does not set SubType, Debug or
                    // NemIlletekes. It matches an existing FOKA row by either FelvetelID or
                    // KerelemID, so the update can touch every row that matches either key.
                    DBFuncs.execSqlcon(con,@"
                        if not exists (select 1 from FOKA where FelvetelID={2} or KerelemID={1})
                          insert into FOKA(SendType, State, IsError, UgyfelID, KerelemID, FelvetelID, RogzitoID) select 51, 0, 0, {0}, {1}, {2}, {3}
                        else
                          update FOKA set SendType = 51, IsError=0, State = 0, UgyfelID = {0}, KerelemID = {1}, FelvetelID = {2}, RogzitoID={3} where FelvetelID={2} or KerelemID={1};"
                        .FormatStr(UgyfelID,KerelemID!=null?KerelemID.ToString():"null",FelvetelID, UserID));
                }

                // Closes only a connection this method opened; a connection passed in by the
                // caller stays open.
                if (YourConnection == null) con.Close();
            }
        }


        /// <summary>
        /// DivFokaAllapot4 is shown first, but GetFokaAdatok resets it to Tipus 2 or 3. It stays
        /// visible only if GetFokaAdatok returns early because Aktiv is false. Blocks 1–3 are shown
        /// either way.
        /// </summary>
        public void OnFokaAllapot()
        {
            DivFokaAllapot4.Visible = true;
            GetFokaAdatok();
            DivFokaAllapot1.Visible = true;
            DivFokaAllapot2.Visible = true;
            DivFokaAllapot3.Visible = true;
        }

        #region PrivateFunctions
        /// <summary>
        /// FOKA adatok visszaadása
        /// </summary>
        private void GetFokaAdatok()
        {
            if (!Aktiv) return;

            // The client status box appears for Tipus 1–3, the request box and block 4 for 2–3,
            // and the support, suspension, termination and review boxes only for 3.
            CheckUgyfelPosted.Visible = (new int[]{ 1, 2, 3 }).Contains(Tipus);
            DivFokaAllapot4.Visible = CheckKerelemPosted.Visible = (new int[]{ 2, 3 }).Contains(Tipus);

            CheckTamogatasPosted.Visible = CheckMegszuntPosted.Visible =
                CheckFVPosted.Visible = (Tipus == 3);
            CheckSzunetPosted.Visible = CheckMegszuntPosted.Visible;

            // Every status field is cleared before querying, so fields with no matching data stay
            // empty.
            FokaError = string.Empty;
            CheckKerelemPosted.Checked = CheckTamogatasPosted.Checked
                        = CheckSzunetPosted.Checked = CheckMegszuntPosted.Checked = CheckFVPosted.Checked = false;
            TBLastSuccessMethod.Text = TBLastSuccessTime.Text = TBCurrent.Text = string.Empty;


            // Always opens its own connection, unlike DoPost.
            using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret()))
            {
                con.Open();

                DataRowCollection values = null;

                // The FOKA row is looked up by UgyfelID for Tipus 1 and by KerelemID for Tipus 2.
                // Otherwise FelvetelID or KerelemID is used, with a null KerelemID turned into 0.
                // Only the first row returned is used.
                if (Tipus == 1)
                {// Passzív
                    values = DBFuncs.getValueFromSqlCon<DataRowCollection>(con,
                        "select top 1 * from FOKA where UgyfelID = " + UgyfelID.ToString());
                }
                else if (Tipus == 2)
                {// Kérelem
                    values = DBFuncs.getValueFromSqlCon<DataRowCollection>(con,
                        "select top 1 * from FOKA where KerelemID = " + KerelemID.ToString());
                }
                else
                {// Tám/Felf/Megsz
                    values = DBFuncs.getValueFromSqlCon<DataRowCollection>(con,
                        "select top 1 * from FOKA where FelvetelID = " + FelvetelID.ToString() + " OR KerelemID = " + (KerelemID ?? 0).ToString());
                }

                if (values != null && values.Count > 0)
                {
                    DataRow row = values[0];
                    #region get FOKA table values
                    // These lines overwrite the host's IDs with the stored row's values, and the
                    // queries below use the overwritten values.
                    FokaTableID = DBO.LongNull(row["ID"]);
                    UgyfelID = DBO.IntNull(row["UgyfelID"]);
                    KerelemID = DBO.IntNull(row["KerelemID"]);
                    FelvetelID = DBO.IntNull(row["FelvetelID"]);
                    ResultID = DBO.LongNull(row["ResultID"]);

                    int? sendType = DBO.IntNull(row["SendType"]);

                    // hibaüzenetek
                    var values2 = DBFuncs.getValueFromSqlCon<DataRowCollection>(con,
                        "select top 1 Errors from FokaXml where FokaID = " + FokaTableID.ToString());

                    // Error text comes from the FokaXml row of this FOKA row; an empty text clears
                    // FokaError and hides the label.
                    if (values2 != null && values2.Count > 0
                        && !string.IsNullOrEmpty(DBO.StringNull(values2[0]["Errors"])))
                    {
                        FokaError = DBO.StringNull(values2[0]["Errors"]);
                    }
                    else
                    {
                        FokaError = null;
                    }

                    // Shows the queued action's text. Codes with no text (1, 24, 25, null) give an
                    // empty box.
                    TBCurrent.Text = GetMethodStr(sendType);
                    #endregion
                }

                // FokaResult is matched on FelvetelID or KerelemID, with a missing ID replaced by
                // 0.
                if (FelvetelID.HasValue || KerelemID.HasValue)
                {
                    // FOKA válasz státuszok frissítése
                    var results = DBFuncs.getValueFromSqlCon<DataRowCollection>(con, string.Format(
                        @"select top 1 * from FokaResult where FelvetelID = {0} OR KerelemID = {1}", FelvetelID.HasValue ? FelvetelID.ToString() : "0", KerelemID.HasValue ? KerelemID.ToString() : "0"));

                    if (results != null && results.Count > 0)
                    {
                        DataRow row = results[0];
                        #region get FOKA table values

                        // Each posted box is ticked when its matching result ID column is not
                        // null.
                        FokaFelvetelID = DBO.LongNull(row["FokaFelvetelID"]);
                        FokaKerelemID = DBO.LongNull(row["FokaKerelemID"]);
                        FokaMegszunID = DBO.LongNull(row["FokaMegszunID"]);

                        CheckKerelemPosted.Checked = FokaKerelemID.HasValue;
                        CheckTamogatasPosted.Checked = FokaFelvetelID.HasValue;
                        CheckMegszuntPosted.Checked = FokaMegszunID.HasValue;

                        int? postType = DBO.IntNull(row["PostType"]);
                        DateTime? postDate = DBO.DateNull(row["PostDate"]);

                        // PostType and PostDate of the result row show the last successful action
                        // and its time.
                        TBLastSuccessMethod.Text = GetMethodStr(postType);

                        if (postDate.HasValue)
                        {
                            // Pattern "yyyy.MM.dd HH:mm.ss", with minutes and seconds separated by
                            // a dot.
                            TBLastSuccessTime.Text = $"{postDate:yyyy.MM.dd HH:mm.ss}";
                        }
                        else
                        {
                            TBLastSuccessTime.Text = string.Empty;
                        }
                        #endregion
                    }
                    else
                    {
                        // With no result row, the four posted boxes are cleared; the review box is
                        // handled below.
                        CheckKerelemPosted.Checked
                            = CheckTamogatasPosted.Checked
                            = CheckSzunetPosted.Checked
                            = CheckMegszuntPosted.Checked
                            = false;
                    }
                }
                else if (KerelemID.HasValue)
                {
                    // FOKA válasz státuszok frissítése
                    var results = DBFuncs.getValueFromSqlCon<DataRowCollection>(con,
                        @"select top 1 * from FokaResult where KerelemID = " + KerelemID.ToString());

                    if (results != null && results.Count > 0)
                    {
                        DataRow row = results[0];
                        #region get FOKA table values

                        FokaKerelemID = DBO.LongNull(row["FokaKerelemID"]);

                        CheckKerelemPosted.Checked = FokaKerelemID.HasValue;
                        #endregion
                    }
                    else
                    {
                        CheckKerelemPosted.Checked = false;
                    }
                    // Nincs még támogatás azonosító, a pipát nem lehet kiszedni
                    CheckTamogatasPosted.Checked
                        = CheckSzunetPosted.Checked
                        = CheckMegszuntPosted.Checked
                        = false;

                }


                // Szünetelés/Felfüggesztés státuszok frissítése
                if (FelvetelID.HasValue)
                {
                    // Takes the newest suspension row of the admission by Kezdete and ticks the
                    // box when its FokaSzunetID is set. This overrides the value set above.
                    var values3 = DBFuncs.getValueFromSqlCon<DataRowCollection>(con,
                        string.Format(@"select FokaSzunetID from EllSzunet where SzunetID in (select top 1 Z.SzunetID from EllSzunet Z WHERE Z.FelvetelID = {0} order by Z.Kezdete DESC)", FelvetelID));

                    CheckSzunetPosted.Checked = (values3 != null && values3.Count > 0
                        && values3[0][0] != DBNull.Value);
                }

                // FOKA felülvizsgálat státuszok frissítése
                if (FelvetelID.HasValue)
                {
                    // Same for the newest review row by Datum, using FokaFelulvID.
                    var values4 = DBFuncs.getValueFromSqlCon<DataRowCollection>(con,
                         string.Format(@"select FokaFelulvID from EllFelulvizsgalat where FVizsgID in (select top 1 Z.FVizsgID from EllFelulvizsgalat Z WHERE Z.FelvetelID = {0} order by Z.Datum DESC)", FelvetelID));

                    CheckFVPosted.Checked = (values4 != null && values4.Count > 0
                        && values4[0][0] != DBNull.Value);
                }

                // FOKA egyeztetés státuszok frissítése
                var values5 = DBFuncs.getValueFromSqlCon<DataRowCollection>(con,
                    "select FSZH_ID from SzeUgyfel where UgyfelID=" + UgyfelID.ToString());

                // Applies only when the client row exists with a null FSZH_ID. The errors of that
                // client's newest FOKA row (highest ID) then replace FokaError, or clear it when
                // empty.
                if (values5 != null
                    && values5.Count > 0 && values5[0][0] == DBNull.Value)
                {// Itt úgy tűnhet, hogy nincs FOKA azonosítva, de ez nem igaz. Ha nincs FOKA_ID akkor elvileg ezt
                 // a hibaüzenetet generálja. De van, hogy ez ellenére azonosítva van. Ilyenkor is lehet ez a hibaüzenet.

                    #region get FOKA table values
                    var values3 = DBFuncs.getValueFromSqlCon<DataRowCollection>(con,
                        "select top 1 Errors from FokaXml where FokaID = (select top 1 ID from FOKA where UgyfelID ="
                        + UgyfelID.ToString() + " order by ID DESC)");

                    if (values3 != null && values3.Count > 0
                        && !string.IsNullOrEmpty(DBO.StringNull(values3[0]["Errors"])))
                    {
                        FokaError = DBO.StringNull(values3[0]["Errors"]);
                    }
                    else
                    {
                        FokaError = null;
                    }

                    #endregion
                }



                // A missing client row and a null FSZH_ID both give null, which unticks the client
                // box.
                FokaUgyfelID = (values5 != null && values5.Count > 0) ? DBO.LongNull(values5[0][0]) : null;
                CheckUgyfelPosted.Checked = FokaUgyfelID.HasValue;
            }
        }

        private void NincsKerelem()
        {
            DBFuncs.execSql(
                @"
                            declare @postid int; set @postid = null;
                            if not exists (select 1 from FOKA where FelvetelID = {0}) begin
                                insert into FOKA(SendType,State,SubType,IsError,UgyfelID,KerelemID,FelvetelID)
                                select {1},0,0,1,{2},null,{0};
                                set @postid=@@identity;
                            end
                            else begin
                                update FOKA set SendType = {1},State = 0,IsError=1 where FelvetelID={0};
                                select @postid = ID from FOKA where FelvetelID={0};
                            end;
                            if not exists (select 1 from FokaXML where FokaID=@postid) begin
                                insert into FokaXML(FokaID,ServiceXml,LastErrorXml,Errors) select @postid,'','','{3}'
                            end
                            else begin
                                update FokaXML set Errors='{3}' where FokaID=@postid;
                            end;
                            ".FormatStr(FelvetelID,SendType,UgyfelID,"(WebIKSZ) Nincs megadva kérelem."));
        }
        /// <summary>
        /// Maps a send or post code to its display text. 24, 25 and any code not listed, including
        /// 1 and null, return the empty string.
        /// </summary>
        private string GetMethodStr(int? Method)
        {
            string MethodStr = string.Empty;
            switch (Method)
            {
                case 2: MethodStr = "Kérelem adatok küldése"; break;
                case 3: MethodStr = "Támogatás adatok küldése"; break;
                case 4: MethodStr = "Szünetelés/Felfüggesztés adatok"; break;
                case 5: MethodStr = "Megszüntetés adatok küldése"; break;
                case 6: MethodStr = "Felülvizsgálat adatok"; break;
                case 51: MethodStr = "FOKA azonosítás"; break;
                case 22: MethodStr = "Kérelem adatok visszavonása"; break;
                case 23: MethodStr = "Támogatás adatok visszavonása"; break;
                case 24: case 25: break;
                case 26: MethodStr = "Megszüntetés adatok visszavonása"; break;
            }

            return MethodStr;
        }


        /// <summary>
        /// Fills the three document-number inputs from the FokaHatarozat row of the admission:
        /// KerSzam into the request input, HatSzam into the admission input and SzunetSzam into the
        /// suspension input.
        /// </summary>
        public void LoadFokaAzonositok(SqlConnection con, int FelvetelID)
        {
            Common.SqlViews.fillSqlFieldsToControl(con, "select * from FokaHatarozat where FelvetelID = {0}", FelvetelID.ToString(), new Common.FieldControlPeer[]{
                new Common.FieldControlPeer(FOKADTKerelemIKTSZ,"KerSzam"),
                new Common.FieldControlPeer(FOKADTFelvetelHSZ,"HatSzam"),
                new Common.FieldControlPeer(FOKADTSzunetHSZ,"SzunetSzam")});
        }

        /// <summary>
        /// Upserts that same FokaHatarozat row keyed by FelvetelID. The input texts go in as
        /// SqlParameters, and a null text is stored as the empty string.
        /// </summary>
        public void SaveFokaAzonositok(SqlConnection con,int FelvetelID)
        {
            DBFuncs.execSqlcon(con, @"
                    if not exists (select 1 from FokaHatarozat where FelvetelID={0})
                        insert into FokaHatarozat(FelvetelID, HatSzam, KerSzam, SzunetSzam)
                        values( {0},@HatSzam,@KerSzam,@SzunetSzam)
                    else
                        update FokaHatarozat set HatSzam=@HatSzam, KerSzam=@KerSzam, SzunetSzam=@SzunetSzam where FelvetelID={0}
                "
                .FormatStr(FelvetelID), new SqlParameter[]{
                    new SqlParameter("@HatSzam", FOKADTFelvetelHSZ.Text ?? string.Empty),
                    new SqlParameter("@KerSzam", FOKADTKerelemIKTSZ.Text ?? string.Empty),
                    new SqlParameter("@SzunetSzam", FOKADTSzunetHSZ.Text ?? string.Empty)});
        }
        #endregion

        /// <summary>
        /// true: a felhasználó jogosult a FOKA azonosítás használatára
        /// false: a felhasználó nem jogosult a FOKA azonosítás használatára
        /// </summary>
        public static bool IsFOKAJogosult(System.Web.UI.Page page)
        {
            // Any non-null session value counts as permitted. SetFOKAJogosult stores "1" to grant
            // and null to revoke.
            return page.Session["FOKA"] != null;
        }
        public static void SetFOKAJogosult(System.Web.UI.Page page,bool b)
        {
            page.Session["FOKA"] = b ? "1" : null;
        }
    }
}
