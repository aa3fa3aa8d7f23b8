using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using kozszolgalati.Classes;
using System.Data;
using kozszolgalati.pages.reg;
using System.Data.SqlClient;
using Fuggvenyek;
using System.Linq;
using System.Data.Common;

namespace kozszolgalati.pages.Common
{
    public partial class TamogatasMaster
    {
        /**
         * Ezeknek mindegyikének kell egy databesource
         * 
         **/

        public void init(Panel[] eloirasPanels, Panel[] MainPanels)
        {
            // Declared null so that either branch below, or the reload fallback, can fill it;
            // every line after the fallback reads it as non-null.
            kozszolgalati.pages.WinIKSZ_Admin.UsersAndPermissions.UsersPermission UsersPermissions = null;
            // Stored on the instance before the postback split, so it is set on every request and
            // not only on the first load.
            this.MainPanels = MainPanels;
            // Only the first request reloads lookup lists and reads permissions from the database;
            // postbacks skip this block and go to the stored settings.
            if (!IsPostBack)
            {
                // The array-based dropdowns are filled first because they need no connection.
                dataSourceCharge();
                // This one connection serves the permission read, the SQL-backed dropdown fill and
                // PtellVisible in that order, and it is disposed when the block ends.
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    // A newly constructed SqlConnection is closed, so on this path the check
                    // always leads to Open.
                    if (!con.State.Equals(ConnectionState.Open))
                    {
                        con.Open();
                    }                    
                  // Must run before the next call: the comma-separated EllformaIDVesszovel it
                  // produces is what limits the benefit-type dropdown to the forms this user may
                  // handle.
                  UsersPermissions = new kozszolgalati.pages.WinIKSZ_Admin.UsersAndPermissions().setPermissionSettings(con, MyMasterPage);
                    // Runs the SQL-backed overload on the connection opened above, so every lookup
                    // query of the first load goes through it.
                    dataSourceCharge(con, UsersPermissions.EllformaIDVesszovel);
                    PtellVisible(con);
                }

                // The plugin hook runs only when a delegate is attached. It gets its own
                // connection, whose name comes from the registry object's document-template
                // connection setting and is then looked up among the configured connection
                // strings.
                if (OnPlusDataSourceMainCharge != null)
                {
                    string pluginConn = Reg.getCurrentReg(Page).getIratmintaConnection();

                    using (SqlConnection conPlugin = new SqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings[pluginConn].ConnectionString))
                    {
                        if (!conPlugin.State.Equals(ConnectionState.Open))
                        {
                            conPlugin.Open();
                        }
                        // The hook receives an already open connection that is disposed as soon as
                        // the hook returns, so it must finish its database work inside the call.
                        OnPlusDataSourceMainCharge(conPlugin);
                    }

                }
            }
            else 
            {
                // On postbacks the settings come from the per-module store written at the end of
                // the first load; the result can be null, which the block below handles.
                UsersPermissions = new kozszolgalati.pages.WinIKSZ_Admin.UsersAndPermissions().getPermissionSettings(MyMasterPage.getModulID().ToString());
            }

            // Settings no longer stored for the module (a lost session) are read from the database
            // again, so the page never goes on without its benefit-type filter.
            if (UsersPermissions == null)
            {
                using (SqlConnection con = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
                {
                    con.Open();
                    // Only the permission settings are rebuilt here; the dropdowns are not
                    // refilled. On a postback the rebuilt settings are not stored again, because
                    // the store call at the end of init runs only on the first request, so every
                    // later postback without stored settings queries the database again.
                    UsersPermissions = new kozszolgalati.pages.WinIKSZ_Admin.UsersAndPermissions().setPermissionSettings(con, MyMasterPage);
                }
            }
            // EllformaIDs is the array form of the allowed benefit forms; null or empty means no
            // entries to join below.
            string[] ellforma = UsersPermissions.EllformaIDs;
            bool onlyOwnEllatas = UsersPermissions.OnlyOwnEllatas;


            // Each ID gets a leading comma, so {"3","7"} becomes ",3,7" and a null or empty array
            // leaves the string empty.
            string ellformaVesszovel = "";
            /*Meghívások bekapcsolása jogosultságból*/
            if (ellforma != null && ellforma.Length != 0)
            {
                foreach (string paramEllforma in ellforma)
                {
                    ellformaVesszovel += "," + paramEllforma;
                }
            }


            if (onlyOwnEllatas) { }

            /*Szukítő controll init*/

            if (Page.Request.Params.Get("MODAL") != "1" && !MasterControl.isCommandFieldFromGrid(SzukitoControlMaster.Grid)) 
            {
                // This block runs only when the request's MODAL parameter is not "1" and the grid
                // has no command field yet. Because init runs on every request, the command-field
                // check keeps the two columns from being inserted a second time.
                MyMasterControl.insertFieldToGrid(false, SzukitoControlMaster.Grid, false, "");
                // Adds a further grid column showing the money icon, in addition to the field
                // inserted just above.
                MasterControl.insertFieldToGrid(SzukitoControlMaster.Grid, "", "~/images_elemek/money_papir_png_32x20.png", 1);
            }


            // plusWhere supplies an extra filter for the master grid; an empty string means no
            // filter, and setWhere_plus is then not called at all.
            string where = plusWhere();
            if (where.Length > 0)
            {
                MyMasterControl.setWhere_plus(where, "");
            }


            // Links the filter grid, its control, the tab container and the data panel to the
            // Ellkerelem table keyed by K.KerelemID; passing IsPostBack lets the master page tell
            // a first load from a postback.
            MyMasterPage.InitLeszarmazottDataSzukito(this.SzukitoControlMaster.Grid, SzukitoControlMaster, TabContainer2, PanelAdatok, "Ellkerelem", "K.KerelemID", SzukitoControlMaster.DsMaster, IsPostBack, ImageButtonReturn);
            // Delegates are server-side state that is rebuilt on each request, so these hooks for
            // benefit-form and legal-title changes are assigned again on every call of init.
            this.EllatasJogcim1.OnEllatasChangePlus = OnChangedEllformaExt;
            this.EllatasJogcim1.OnJogcimChangePlus = OnChangedJogcim;



            // Read once so that every editor's initPage call and every TempOperation below receive
            // the same modal flag.
            bool IsModal = MyMasterControl.isModal();

            // Each editor is bound to its own content panel; only the prescription editor also
            // receives the eloirasPanels array passed into init.
            TempControlEloiras.initPage(TempControlokEloiras, MyMasterPage, IsModal, null, null, false, eloirasPanels);
            TempControlPenzugy.initPage(PugyControlBase.Penzugy, MyMasterPage, IsModal, null, null, false, null);
            TempControlSzunet.initPage(TempControlokSzunet, MyMasterPage, IsModal, null, null, false, null);
            TempControlPugyLevonas.initPage(LevonasControlBase.PugyLevonas, MyMasterPage, IsModal, null, null, false, null);
            TempControlEllFelulvizsgalat.initPage(FelulvizsgFrameBase.AdatPanel, MyMasterPage, IsModal, null, null, false, null);

            //inicializáljuk a tempcontrolokat
            LevonasControlBase.myInit(this.TempControlPugyLevonas, MyMasterPage);
            // The finance editor is given both the finance and the deduction tab IDs, so it can
            // refer to either tab.
            PugyControlBase.myInit(this.TempControlPenzugy, MyMasterPage, TabPanelTempControlPugyPenzugy.ID, TabPanelTempControlPugyLevonas.ID);
            // The review frame receives the currently selected benefit form, or null when
            // EllatasJogcim1 is absent, together with the client ID text and a false flag.
            FelulvizsgFrameBase.myInit(this.TempControlEllFelulvizsgalat, MyMasterPage, EllatasJogcim1 == null ? null : EllatasJogcim1.getEllFormaID(), InputPairsButtonUgyfelID.TextId, false);

            //bind-oljuk a tempcontrolok alap gombjait.
            TempControlEloiras.ButtonAdd.Click += OnNewEloiras;
            // Selecting a row in the prescription grid is routed to OnSelectEloiras.
            TempControlEloiras.GridViewtemp.SelectedIndexChanged += OnSelectEloiras;
            // The editor's own delete handling is switched off before OnDeleteEloiras is attached,
            // so only this class's handler acts on the Delete button.
            TempControlEloiras.disableDeleteHandler(); //eloirás mentéséhez nem kell a delete gomb
            TempControlEloiras.ButtonDelete.Click += OnDeleteEloiras;
            TempControlEloiras.ButtonCancel.Click += OnCancelEloiras;
            // In the same way, the built-in save handling is turned off so that OnSaveEloiras is
            // the only code that runs on Save.
            TempControlEloiras.disableSaveHandler();
            TempControlEloiras.ButtonSave.Click += OnSaveEloiras;  //benne van hogy a tempcontrol milyen mezőn van

            // For the finance editor only the save default is switched off; the delete default is
            // not disabled here, unlike for prescriptions and deductions.
            TempControlPenzugy.ButtonDelete.Click += OnDeletePenzugy;
            TempControlPenzugy.ButtonCancel.Click += OnCancelPenzugy;
            TempControlPenzugy.ButtonAdd.Click += OnNewPenzugy;
            TempControlPenzugy.disableSaveHandler();
            TempControlPenzugy.ButtonSave.Click += OnPostPenzugy;
            TempControlPenzugy.GridViewtemp.SelectedIndexChanged += OnSelectPenzugy;

            //Szünetelés tempcontrol kezelése
            TempControlSzunet.disableSaveHandler();
            // The pause editor gets save, add and select handlers only; no delete or cancel
            // handler is attached to it here.
            TempControlSzunet.ButtonSave.Click += OnSavePause;
            TempControlSzunet.ButtonAdd.Click += OnNewPause;
            TempControlSzunet.GridViewtemp.SelectedIndexChanged += OnSelectPause;
            //end szünetelés rész 

            //JAVAS3362
            GraphicalCheckBoxLezaras.AutoPostBack= true;
            // AutoPostBack makes ticking the closing checkbox post back at once, where
            // GraphicalCheckBoxLezaras_CheckedChanged runs; the handler is attached again on every
            // request.
            GraphicalCheckBoxLezaras.CheckedChanged += GraphicalCheckBoxLezaras_CheckedChanged;
            // A missing session entry becomes an empty string, which matches none of the names
            // below, so the checkbox stays visible in that case.
            string session_connected_telepules = (Session[KSZH_Future.SESSION_CONNECTEDTELEPULES] ?? "").ToString();
            // The settlement check applies only when the database type is 1; for every other type
            // the checkbox is left as it is.
            if (MyMasterPage.getDBTipus() == 1)
            {
                // Each comparison is an exact, case-sensitive string match against the connected
                // settlement's name, so a name that differs in case or has extra spaces falls
                // through and keeps the checkbox.
                if ("Csenger" == session_connected_telepules || "Csengersima" == session_connected_telepules
                    || "Csengerújfalu" == session_connected_telepules || "Komlódtótfalu" == session_connected_telepules
                    || "Pátyod" == session_connected_telepules || "Porcsalma" == session_connected_telepules
                    || "Szamosangyalos" == session_connected_telepules || "Szamosbecs" == session_connected_telepules
                    || "Szamostatárfalva" == session_connected_telepules || "Tyukod" == session_connected_telepules
                    || "Ura" == session_connected_telepules || "Szorgalmatos" == session_connected_telepules
                    || "Tiszadada" == session_connected_telepules || "Tiszadob" == session_connected_telepules
                    || "Tiszaeszlár" == session_connected_telepules || "Tiszalök" == session_connected_telepules
                    || "Tiszavasvári" == session_connected_telepules || "Balsa" == session_connected_telepules
                    || "Buj" == session_connected_telepules || "Gávavencsellő" == session_connected_telepules
                    || "Ibrány" == session_connected_telepules || "Nagyhalász" == session_connected_telepules
                    || "Paszab" == session_connected_telepules || "Tiszabercel" == session_connected_telepules
                    || "Tiszatelek" == session_connected_telepules || "Baktalórántháza" == session_connected_telepules
                    || "Besenyőd" == session_connected_telepules || "Laskod" == session_connected_telepules
                    || "Levelek" == session_connected_telepules || "Magy" == session_connected_telepules
                    || "Nyíribrony" == session_connected_telepules || "Nyírjákó" == session_connected_telepules
                    || "Nyírkércs" == session_connected_telepules || "Ófehértó" == session_connected_telepules
                    || "Petneháza" == session_connected_telepules || "Ramocsaháza" == session_connected_telepules
                    || "Rohod" == session_connected_telepules || "Botpalád" == session_connected_telepules
                    || "Cégénydányád" == session_connected_telepules || "Csaholc" == session_connected_telepules
                    || "Császló" == session_connected_telepules || "Csegöld" == session_connected_telepules
                    || "Darnó" == session_connected_telepules || "Fehérgyarmat" == session_connected_telepules
                    || "Fülesd" == session_connected_telepules || "Gacsály" == session_connected_telepules
                    || "Garbolc" == session_connected_telepules || "Gyügye" == session_connected_telepules
                    || "Hermánszeg" == session_connected_telepules || "Jánkmajtis" == session_connected_telepules
                    || "Kérsemjén" == session_connected_telepules || "Kisar" == session_connected_telepules
                    || "Kishódos" == session_connected_telepules || "Kisnamény" == session_connected_telepules
                    || "Kispalád" == session_connected_telepules || "Kisszekeres" == session_connected_telepules
                    || "Kölcse" == session_connected_telepules || "Kömörő" == session_connected_telepules
                    || "Magosliget" == session_connected_telepules || "Mánd" == session_connected_telepules
                    || "Méhtelek" == session_connected_telepules || "Milota" == session_connected_telepules
                    || "Nábrád" == session_connected_telepules || "Nagyar" == session_connected_telepules
                    || "Nagyhódos" == session_connected_telepules || "Nagyszekeres" == session_connected_telepules
                    || "Nemesborzova" == session_connected_telepules || "Olcsvaapáti" == session_connected_telepules
                    || "Panyola" == session_connected_telepules || "Penyige" == session_connected_telepules
                    || "Rozsály" == session_connected_telepules || "Sonkád" == session_connected_telepules
                    || "Szamossályi" == session_connected_telepules || "Szamosújlak" == session_connected_telepules
                    || "Szatmárcseke" == session_connected_telepules || "Tiszabecs" == session_connected_telepules
                    || "Tiszakóród" == session_connected_telepules || "Tisztaberek" == session_connected_telepules
                    || "Tivadar" == session_connected_telepules || "Tunyogmatolcs" == session_connected_telepules
                    || "Túristvándi" == session_connected_telepules || "Túrricse" == session_connected_telepules
                    || "Uszka" == session_connected_telepules || "Vámosoroszi" == session_connected_telepules
                    || "Zajta" == session_connected_telepules || "Zsarolyán" == session_connected_telepules
                    || "Apagy" == session_connected_telepules || "Kálmánháza" == session_connected_telepules
                    || "Kótaj" == session_connected_telepules || "Nagycserkesz" == session_connected_telepules
                    || "Napkor" == session_connected_telepules || "Nyíregyháza" == session_connected_telepules
                    || "Nyírpazony" == session_connected_telepules || "Nyírtelek" == session_connected_telepules
                    || "Nyírtura" == session_connected_telepules || "Rakamaz" == session_connected_telepules
                    || "Sényő" == session_connected_telepules || "Szabolcs" == session_connected_telepules
                    || "Timár" == session_connected_telepules || "Tiszanagyfalu" == session_connected_telepules
                    || "Újfehértó" == session_connected_telepules || "Berkesz" == session_connected_telepules
                    || "Beszterec" == session_connected_telepules || "Demecser" == session_connected_telepules
                    || "Kék" == session_connected_telepules || "Nyírbogdány" == session_connected_telepules
                    || "Nyírtét" == session_connected_telepules || "Székely" == session_connected_telepules
                    || "Tiszarád" == session_connected_telepules || "Vasmegyer" == session_connected_telepules
                    || "Gégény" == session_connected_telepules || "Kemecse" == session_connected_telepules
                    || "Benk" == session_connected_telepules || "Eperjeske" == session_connected_telepules
                    || "Győröcske" == session_connected_telepules || "Komoró" == session_connected_telepules
                    || "Mándok" == session_connected_telepules || "Tiszabezdéd" == session_connected_telepules
                    || "Tiszamogyorós" == session_connected_telepules || "Tiszaszentmárton" == session_connected_telepules
                    || "Tuzsér" == session_connected_telepules || "Záhony" == session_connected_telepules
                    || "Zsurk" == session_connected_telepules || "Aranyosapáti" == session_connected_telepules
                    || "Barabás" == session_connected_telepules || "Beregdaróc" == session_connected_telepules
                    || "Beregsurány" == session_connected_telepules || "Csaroda" == session_connected_telepules
                    || "Gelénes" == session_connected_telepules || "Gemzse" == session_connected_telepules
                    || "Gulács" == session_connected_telepules || "Gyüre" == session_connected_telepules
                    || "Hetefejércse" == session_connected_telepules || "Ilk" == session_connected_telepules
                    || "Jánd" == session_connected_telepules || "Kisvarsány" == session_connected_telepules
                    || "Lónya" == session_connected_telepules || "Márokpapi" == session_connected_telepules
                    || "Mátyus" == session_connected_telepules || "Nagyvarsány" == session_connected_telepules
                    || "Nyírmada" == session_connected_telepules || "Olcsva" == session_connected_telepules
                    || "Pusztadobos" == session_connected_telepules || "Tarpa" == session_connected_telepules
                    || "Tákos" == session_connected_telepules || "Tiszaadony" == session_connected_telepules
                    || "Tiszakerecseny" == session_connected_telepules || "Tiszaszalka" == session_connected_telepules
                    || "Tiszavid" == session_connected_telepules || "Vámosatya" == session_connected_telepules
                    || "Vásárosnamény" == session_connected_telepules || "Ajak" == session_connected_telepules
                    || "Anarcs" == session_connected_telepules || "Dombrád" == session_connected_telepules
                    || "Döge" == session_connected_telepules || "Fényeslitke" == session_connected_telepules
                    || "Gyulaháza" == session_connected_telepules || "Jéke" == session_connected_telepules
                    || "Kékcse" == session_connected_telepules || "Lövőpetri" == session_connected_telepules
                    || "Mezőladány" == session_connected_telepules || "Nyírkarász" == session_connected_telepules
                    || "Nyírlövő" == session_connected_telepules || "Nyírtass" == session_connected_telepules
                    || "Pap" == session_connected_telepules || "Pátroha" == session_connected_telepules
                    || "Rétközberencs" == session_connected_telepules || "Szabolcsbáka" == session_connected_telepules
                    || "Szabolcsveresmart" == session_connected_telepules || "Tiszakanyár" == session_connected_telepules
                    || "Tornyospálca" == session_connected_telepules || "Újdombrád" == session_connected_telepules
                    || "Újkenéz" == session_connected_telepules || "Mátészalka" == session_connected_telepules
                    || "Fábiánháza" == session_connected_telepules || "Fülpösdaróc" == session_connected_telepules
                    || "Győrtelek" == session_connected_telepules || "Hodász" == session_connected_telepules
                    || "Jármi" == session_connected_telepules || "Kántorjánosi" == session_connected_telepules
                    || "Kocsord" == session_connected_telepules || "Mérk" == session_connected_telepules
                    || "Nagydobos" == session_connected_telepules || "Nagyecsed" == session_connected_telepules
                    || "Nyírcsaholy" == session_connected_telepules || "Nyírkáta" == session_connected_telepules
                    || "Nyírmeggyes" == session_connected_telepules || "Nyírparasznya" == session_connected_telepules
                    || "Ópályi" == session_connected_telepules || "Ököritófülpös" == session_connected_telepules
                    || "Őr" == session_connected_telepules || "Papos" == session_connected_telepules
                    || "Rápolt" == session_connected_telepules || "Szamoskér" == session_connected_telepules
                    || "Szamosszeg" == session_connected_telepules || "Tiborszállás" == session_connected_telepules
                    || "Vaja" == session_connected_telepules || "Vállaj" == session_connected_telepules
                    || "Balkány" == session_connected_telepules || "Biri" == session_connected_telepules
                    || "Bököny" == session_connected_telepules || "Érpatak" == session_connected_telepules
                    || "Geszteréd" == session_connected_telepules || "Kállósemjén" == session_connected_telepules
                    || "Nagykálló" == session_connected_telepules || "Szakoly" == session_connected_telepules
                    || "Bátorliget" == session_connected_telepules || "Encsencs" == session_connected_telepules
                    || "Kisléta" == session_connected_telepules || "Máriapócs" == session_connected_telepules
                    || "Nyírbátor" == session_connected_telepules || "Nyírbéltek" == session_connected_telepules
                    || "Nyírbogát" == session_connected_telepules || "Nyírcsászári" == session_connected_telepules
                    || "Nyírderzs" == session_connected_telepules || "Nyírgelse" == session_connected_telepules
                    || "Nyírgyulaj" == session_connected_telepules || "Nyírlugos" == session_connected_telepules
                    || "Nyírmihálydi" == session_connected_telepules || "Nyírpilis" == session_connected_telepules
                    || "Nyírvasvári" == session_connected_telepules || "Ömböly" == session_connected_telepules
                    || "Penészlek" == session_connected_telepules || "Piricse" == session_connected_telepules
                    || "Pócspetri" == session_connected_telepules || "Terem" == session_connected_telepules
                    || "Hajdúböszörmény" == session_connected_telepules || "Hajdúdorog" == session_connected_telepules
                    || "Balmazújváros" == session_connected_telepules || "Egyek" == session_connected_telepules
                    || "Hortobágy" == session_connected_telepules || "Tiszacsege" == session_connected_telepules
                    || "Újszentmargita" == session_connected_telepules || "Álmosd" == session_connected_telepules
                    || "Bagamér" == session_connected_telepules || "Fülöp" == session_connected_telepules
                    || "Nyíracsád" == session_connected_telepules || "Nyíradony" == session_connected_telepules
                    || "Nyírábrány" == session_connected_telepules || "Nyírmártonfalva" == session_connected_telepules
                    || "Újléta" == session_connected_telepules || "Vámospércs" == session_connected_telepules
                    || "Tamásipuszta" == session_connected_telepules || "Aradványpuszta" == session_connected_telepules
                    || "Derecske" == session_connected_telepules || "Esztár" == session_connected_telepules
                    || "Hajdúbagos" == session_connected_telepules || "Hosszúpályi" == session_connected_telepules
                    || "Kokad" == session_connected_telepules || "Konyár" == session_connected_telepules
                    || "Létavértes" == session_connected_telepules || "Mikepércs" == session_connected_telepules
                    || "Monostorpályi" == session_connected_telepules || "Pocsaj" == session_connected_telepules
                    || "Sáránd" == session_connected_telepules || "Tépe" == session_connected_telepules
                    || "Kismarja" == session_connected_telepules || "Hajdúböszörmény" == session_connected_telepules
                    || "Hajdúdorog" == session_connected_telepules || "Folyás" == session_connected_telepules
                    || "Görbeháza" == session_connected_telepules || "Hajdúnánás" == session_connected_telepules
                    || "Polgár" == session_connected_telepules || "Tiszagyulaháza" == session_connected_telepules
                    || "Újtikos" == session_connected_telepules || "Bocskaikert" == session_connected_telepules
                    || "Hajdúhadház" == session_connected_telepules || "Téglás" == session_connected_telepules
                    || "Báránd" == session_connected_telepules || "Bihardancsháza" == session_connected_telepules
                    || "Biharnagybajom1" == session_connected_telepules || "Bihartorda" == session_connected_telepules
                    || "Földes" == session_connected_telepules || "Kaba" == session_connected_telepules
                    || "Nagyrábé" == session_connected_telepules || "Püspökladány" == session_connected_telepules
                    || "Sáp" == session_connected_telepules || "Sárrétudvari" == session_connected_telepules
                    || "Szerep" == session_connected_telepules || "Tetétlen" == session_connected_telepules
                    || "Biharnagybajom2" == session_connected_telepules || "Biharnagybajom3" == session_connected_telepules
                    || "Biharnagybajom4" == session_connected_telepules || "Biharnagybajom5" == session_connected_telepules
                    || "Ebes" == session_connected_telepules || "Hajdúszoboszló" == session_connected_telepules
                    || "Hajdúszovát" == session_connected_telepules || "Nagyhegyes" == session_connected_telepules
                    || "Nádudvar1" == session_connected_telepules || "Nádudvar2" == session_connected_telepules
                    || "Nádudvar3" == session_connected_telepules || "Nádudvar" == session_connected_telepules
                    || "Hajdubihar46" == session_connected_telepules || "Hajdubihar10" == session_connected_telepules
                    || "Ártánd" == session_connected_telepules || "Bakonszeg" == session_connected_telepules
                    || "Bedő" == session_connected_telepules || "Berekböszörmény" == session_connected_telepules
                    || "Berettyóújfalu" == session_connected_telepules || "Biharkeresztes" == session_connected_telepules
                    || "Bojt" == session_connected_telepules || "Csökmő" == session_connected_telepules
                    || "Darvas" == session_connected_telepules || "Furta" == session_connected_telepules
                    || "Gáborján" == session_connected_telepules || "Hencida" == session_connected_telepules
                    || "Komádi" == session_connected_telepules || "Körösszakál" == session_connected_telepules
                    || "Körösszegapáti" == session_connected_telepules || "Magyarhomorog" == session_connected_telepules
                    || "Mezőpeterd" == session_connected_telepules || "Mezősas" == session_connected_telepules
                    || "Nagykereki1" == session_connected_telepules || "Szentpéterszeg" == session_connected_telepules
                    || "Told" == session_connected_telepules || "Újiráz" == session_connected_telepules
                    || "Váncsod" == session_connected_telepules || "Vekerd" == session_connected_telepules
                    || "Zsáka" == session_connected_telepules)
                {
                    // Clearing Checked as well as hiding the box means a value the user cannot see
                    // is also never set.
                    GraphicalCheckBoxLezaras.Visible = false;
                    GraphicalCheckBoxLezaras.Checked = false;
                }
            }
            //END JAVAS3362
            TempControlPugyLevonas.ButtonAdd.Click += OnNewLevonas;
            TempControlPugyLevonas.GridViewtemp.SelectedIndexChanged += OnSelectLevonas;
            // As with prescriptions, the deduction editor's default delete and save handling is
            // disabled before this class's handlers are attached, so only OnDeleteLevonas and
            // OnSaveLevonas act.
            TempControlPugyLevonas.disableDeleteHandler();

            TempControlPugyLevonas.ButtonDelete.Click += OnDeleteLevonas;
            TempControlPugyLevonas.disableSaveHandler();
            TempControlPugyLevonas.ButtonSave.Click += OnSaveLevonas;

            //Felülvizsgálat
            TempControlEllFelulvizsgalat.ButtonDelete.Click += OnPostFelulVizsg;
            // Delete and Save of the review editor both go to the same handler, which receives the
            // clicked button as its sender.
            TempControlEllFelulvizsgalat.ButtonSave.Click += OnPostFelulVizsg;


            //Beregisztráljuk őket
            MyMasterControl.putListTempTable(new Classes.TempOperation("TabPanelTempControlEllEloiras", TempControlEloiras, dsEloiras, "EllEloiras", "FelvetelID", "EloirasID", MyMasterPage, IsModal, null));
            MyMasterControl.putListTempTable(new Classes.TempOperation("TabPanelTempControlPugyPenzugy", TempControlPenzugy, dspenzugy, "PugyPenzugy", "FelvetelID", "PugyID", MyMasterPage, IsModal, null));
            MyMasterControl.putListTempTable(new Classes.TempOperation("TabPanelTempControlEllSzunet", TempControlSzunet, dsSzunet, "EllSzunet", "FelvetelID", "SzunetID", MyMasterPage, IsModal, null));
            MyMasterControl.putListTempTable(new Classes.TempOperation("TabPanelTempControlPugyLevonas", TempControlPugyLevonas, dsLevonas, "pugylevonas", "FelvetelID", "LevonasID", MyMasterPage, IsModal, null));
            MyMasterControl.putListTempTable(new Classes.TempOperation("TabPanelTempControlEllFelulvizsgalat", TempControlEllFelulvizsgalat, dsfelulvizsg, "EllFelulvizsgalat", "FelvetelID", "FVizsgID", MyMasterPage, IsModal, null));

            //nyomogatua kell legördülőt ha 1. alkalommal érkezünk az oldalra
            if (!IsPostBack)
                new kozszolgalati.pages.WinIKSZ_Admin.UsersAndPermissions().setPermissionSettings(UsersPermissions, MyMasterPage.getModulID().ToString());
        }

        /**
         * Minden master controllnak legördülők kitöltése. 
         *
         * ezzel bind oljuk a dataSourceokat
         **/

        private void dataSourceCharge()
        {
            // Fills the dropdowns whose items come from in-memory arrays; init calls this only on
            // the first request, before the SQL-backed overload.
            InputDropDownAllapot.loadFromArray(EljarasAllapot);
            InputDropDownSimpleAllapotFind.loadFromArray(EljarasAllapotKereso, true);
            InputDropDownSimpleIntezkedesFind.loadFromArray(IntezkedesKereso, true);
            InputDropDownKeresotevekenysegetFolytat.loadFromArray(ApoloKeresoTevekenyseg);
            InputDropDownSzunetelesVagyFelFuggesztes.loadFromArray(SzunetelesVagyFelFuggesztes, true);
            InputDropDownJogallas.loadFromArray(Jogallas, true);
        }

        /// <summary>
        /// The SQL-backed overload: every query runs on the connection that init has already
        /// opened, and ellforma is the comma-separated list of benefit-form IDs allowed by the
        /// user's permissions.
        /// </summary>
        private void dataSourceCharge(SqlConnection con, string ellforma)
        {
            DataTable dsEljCsm = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, $"SELECT Megnevezes,ID FROM EllKerelemEljarasiCselekmeny ORDER BY MEGNEVEZES");
            InputDropDownEljarasiCselekmenyID.loadFromDataTable(dsEljCsm, true);

            // Lists active employees with TipusID 1. For an admin the generated text is 1=1, so
            // everyone is listed; otherwise an employee is kept when it has no user or its user's
            // Modul bitmask contains this module's bit. For example, with bit 4, Modul 6 gives
            // 6&4=4 and is kept, while Modul 3 gives 0 and is dropped.
            DataTable dsUgyIntez = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, $@"SELECT DolgozoNev,DolgozoID FROM Dolgozo WHERE Aktiv=1 AND TipusID=1
                        AND (1={(MyMasterPage.IsAdmin ? "1" : "0")} OR UserID IS NULL OR UserID IN (SELECT UserID FROM AdmUser WHERE Modul&{WebIKSZ.GetModulBit()}={WebIKSZ.GetModulBit()})) ORDER BY DolgozoNev");
            InputDropDownUgyintezoID.loadFromDataTable(dsUgyIntez, true);
            //beállitjuk az ügyintézőt a legutóbb kiválasztottra
            string ugyintezo = ServerVariables.Store.getUgyintezo<string>(Page, null, MyMasterPage.getModulID().ToString());
            if (string.IsNullOrEmpty(ugyintezo))
            {
                //ha nem volt kiválasztva lekérjük az aktuálisan beléptet
                using (SqlCommand cmdUgyintezo = new SqlCommand("SELECT DolgozoID from DOLGOZO WHERE UserID=@UserID", con))
                {
                    // A null user is sent as DBNull, so the query matches no row instead of
                    // failing on a null parameter.
                    cmdUgyintezo.Parameters.AddWithValue("@UserID", (object)MyMasterPage.getUser() ?? DBNull.Value);
                    dsUgyIntez = new DataTable();
                    new SqlDataAdapter(cmdUgyintezo).Fill(dsUgyIntez);
                }
                // Only the first matching row is used. When nothing is found nothing is stored, so
                // the lookup runs again on the next first load.
                if (dsUgyIntez != null && dsUgyIntez.Rows.Count > 0)
                {
                    ugyintezo = dsUgyIntez.Rows[0][0].ToString();
                    ServerVariables.Store.storeUgyintezo(Page, null, MyMasterPage.getModulID().ToString(), ugyintezo);
                }
            }

            // For example, "3, x,7" splits into "3", " x" and "7"; the trimmed numbers 3 and 7
            // parse, giving " AND EllFormaID IN (3,7)". When no token parses, the result is IN
            // (NULL), which matches no row, so the dropdown stays empty. A null or empty list adds
            // no filter, and every form is offered.
            string Ellpluswhere = "";
            if (!string.IsNullOrEmpty(ellforma))
            {
                List<string> ellformaIds = new List<string>();
                foreach (string ellformaItem in ellforma.Split(','))
                {
                    int ellformaId;
                    // Parsing each token to int and writing it back as a number means only digit
                    // strings reach the SQL text.
                    if (int.TryParse(ellformaItem.Trim(), out ellformaId))
                        ellformaIds.Add(ellformaId.ToString());
                }
                Ellpluswhere = $" AND EllFormaID IN ({(ellformaIds.Count > 0 ? string.Join(",", ellformaIds) : "NULL")})";
            }

            // Forms belonging to the page's module are listed, or forms of every module when
            // ModulID is 15; rows with DBTipus 2 appear for every database type, alongside those
            // matching the page's own type.
            string EllatasJogcimStr = $@"
                    SELECT F.EllFormaTeljesNev,F.EllFormaID 
                    FROM EllForma F 
                    WHERE (F.ModulID={ModulID} OR {ModulID}=15) AND F.Aktiv=1 AND (DBTipus IN (2,{DBTipus})){Ellpluswhere} ORDER BY F.EllFormaTeljesNev";
            DataTable dsEllJogCsm = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, EllatasJogcimStr);
            // The flag is cleared only while the list is replaced and set again right after, so
            // whatever EllatasJogcim1 does when the flag is true is held off during the fill.
            EllatasJogcim1.IsJogcimRefresh = false;
            Fuggvenyek.Control_Functions.fillControl(new ListControl[] { EllatasJogcim1.DropDownEllforma }, dsEllJogCsm, null, false); //Ellatásjogcim del
            EllatasJogcim1.IsJogcimRefresh = true;

            // One result table feeds both the deduction editor's and the page's transfer-type
            // dropdowns.
            string sqlStrUtalasTipus = $"SELECT PugyUtalasTipus,PugyUtalasTipusID FROM PugyUtalasTipus WHERE Aktiv=1 ORDER BY PugyUtalasTipus";
            DataTable UtalasTipus = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, sqlStrUtalasTipus);
            LevonasControlBase.DropDownPugyUtalasTipusID.loadFromDataTable(UtalasTipus, true);
            InputDropDownUtalasTipusID.loadFromDataTable(UtalasTipus, true);

            // Kinship branches are listed except 'Egyedülálló'; without wildcards, NOT LIKE acts
            // as an inequality test. The same table also fills three further dropdowns and is
            // passed to the optional hook.
            DataTable rokoniag = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, $"SELECT Megnevezes,ID FROM SzeRokoniAg WHERE MEGNEVEZES NOT LIKE 'Egyedülálló' ORDER BY Megnevezes");
            InputDropDownRokoniAgID.loadFromDataTable(rokoniag, true);
            Control_Functions.fillControl(new ListControl[] { FelulvizsgFrameBase.EgyFoJovExtendedControlFelulvizsg.DropDownEgyFoRokoniAgID.GetControl,
                                                              FelulvizsgFrameBase.EgyFoJovExtendedControlFelulvizsg.DropDownSzamolRokoniAgID.GetControl,
                                                              EgyFoJovControlMegall.DropDownRokoniAgID.GetControl},rokoniag,null,true);

            // The optional hook receives the same kinship table that filled the dropdowns, so it
            // can fill further controls of its own from it.
            if (OnPlusEventRokoniAgCharge != null)
                OnPlusEventRokoniAgCharge(rokoniag);

            string pensorsql = "SELECT TOP 1 penznemid FROM penznem WHERE [default]=1";
            // The currency is read from the per-module store, and the default is fetched only when
            // the store is empty; the value is stored as text, and no dropdown is set from it
            // here.
            string penznem = ServerVariables.Store.getPenznem<string>(Page, null, MyMasterPage.getModulID().ToString());
            if (string.IsNullOrEmpty(penznem))
            {
                //ha nem volt kiválasztva lekérjük az alapértelmezettet
                int pensor = Fuggvenyek.DBFuncs.getValueFromSqlCon<int>(con, pensorsql, null, "penznemid", false);
                ServerVariables.Store.storePenznem<string>(Page, null, MyMasterPage.getModulID().ToString(), pensor.ToString());
            }


            // This query filters by the database-side DBTipus parameter through dbo.getIntDBParam,
            // while the benefit-form query above uses the page's DBTipus value.
            string JogcimCsmA = $@"SELECT LevonasJogcim,LevonasJogcimID FROM LevonasJogcim 
                  WHERE Aktiv=1 AND (DBTipus = 2 OR DBTipus=dbo.getIntDBParam('DBTipus') ) ORDER BY LevonasJogcim";
            DataTable dsLevonasJog = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(con, JogcimCsmA);
            LevonasControlBase.DropDownLevonasJogcimID.loadFromDataTable(dsLevonasJog, true);
        }

        /**
         * Eljárási állapot változásakor bekövetkező esemény lefutása
         **/

        private void OnChangedInputDropDownAllapot()
        {

            // The rejection panel follows IsElutasitva; when the state is not a rejection, the
            // three rejection fields are cleared so stale entries are not kept.
            PanelElutKerelem.Visible = IsElutasitva;
            if (!IsElutasitva)
            {
                InputTextSimpleElutindok.Text = InputDateJogeroreEmelkedesDatuma.Text = InputTextElutIktatoSzam.Text = "";
            }

            // Only the value "F" shows the procedural-act dropdown.
            bool isFolyamatban = InputDropDownAllapot.Value.Equals("F");

            InputDropDownEljarasiCselekmenyID.Visible = isFolyamatban;

            // The chained assignment gives all three establishing panels the same visibility.
            PanelMegallapito3.Visible = PanelMegallapito2.Visible = PanelMegallapito.Visible = IsMegallapitva;

            InputDropDownKeresotevekenysegetFolytat.Visible = IsMegallapitva;
            PanelMegszunteto.Visible = IsVisiblePanelMegszunt;

            // These panels appear for either a rejection or an established decision.
            PanelPtellDataMegjelenito.Visible = PanelEgyfoJov.Visible = IsElutasitva || IsMegallapitva;
            // The amount panel also needs the master control's post button to be visible, so it
            // stays hidden whenever posting is hidden.
            PanelOsszeg.Visible = IsMegallapitva && MyMasterControl.getPostButton().Visible;

            // Runs the shared benefit-form and state logic after this method's own visibility
            // changes, so any change it makes takes precedence.
            OnChangedEllformaOrAllapot();

            //A mentési validator allapot szerint rakja ki
            InputPairsButtonPFelvUgyfelID.Required
                           = InputPairsButtonPFelvJogiSzemelyID.Required
                           = InputDropDownUtalasTipusID.Required
                           = InputDateFolyositasDatum.Required
                           = InputDateFelvetelDatuma.Required
                           = InputTextFelvUgyiratszam.Required = IsMegallapitva;

            // The optional state-change hook runs last, so subscribers see the final visibility
            // and the validator settings.
            if (OnAllapotChange != null)
                OnAllapotChange();
        }
    }
}
