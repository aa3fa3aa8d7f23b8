/*
 * Holds static read-only display values: a few System.Drawing colors created by name, one color
 * kept as plain text, and many Hungarian captions, labels, tab-sheet titles, action names and
 * messages, grouped into regions by screen area. Nothing is computed. Callers read the fields
 * through the class name, and every field is static, so no instance is needed. The type
 * initializer sets each field once before its first use, so there is no call order to respect. A
 * few messages contain composite-format placeholders and must be filled with string.Format using
 * at least as many arguments as the highest placeholder index needs.
 */
using System.Drawing;

namespace kozszolgalati.Classes
{
    /// <summary>
    /// Works only as a holder of named values. Every field is static readonly, and both string and
    /// Color are immutable, so one shared copy serves all callers and threads without locking.
    /// </summary>
    public class IREgyebLabelcaption
    {
        /// <summary>
        /// The public parameterless constructor has an empty body. An instance exposes nothing
        /// beyond the class name, because the class declares no instance members.
        /// </summary>
        public IREgyebLabelcaption()
        {
        }

        #region colors
        /// <summary>
        /// Built with Color.FromName from hex-style text rather than from numeric components, and
        /// the resulting Color keeps that text as its Name. Create any new color the same way so
        /// that all entries here are built alike.
        /// </summary>
        public static readonly Color ROW_COLOR = Color.FromName("#EFE6C5");
        public static readonly Color ALTERNATE_ROW_COLOR = Color.FromName("#FFFFFA");
        public static readonly Color SELECT_ROW_COLOR = Color.FromName("#FBE1AE");
        /// <summary>
        /// Built from the same text as ROW_COLOR, so the two compare equal. They are still separate
        /// fields, and editing one leaves the other unchanged.
        /// </summary>
        public static readonly Color BLACK_COLOR = Color.FromName("#EFE6C5");
        public static readonly Color HeaderStyle_BLACK_COLOR = Color.FromName("#5D7B9D");
        public static readonly Color Fore_Color = Color.FromName("#333333");
        public static readonly Color AdatPanel_BackColor = Color.FromName("#FEFEE0");

        /// <summary>
        /// Unlike the fields above, this is a plain string rather than a Color, so a caller that
        /// needs a Color has to convert it. Its text also differs from ROW_COLOR's.
        /// </summary>
        public static readonly string ROW_COLOR_S = "#D0DFEE";
        #endregion

        #region Adminsztrátor
        //Általános tábla
        public static readonly string AKTIVNEV = "Aktív ";
        /// <summary>
        /// Like most labels in this region, the text ends in a space that is part of the value.
        /// Anything concatenated after it, or any comparison against it, sees that space, so
        /// trimming it changes what callers produce.
        /// </summary>
        public static readonly string ALAPERTELMEZETT = "Alapértelmezett ";
        public static readonly string MEGNEVEZES = "Megnevezés ";
        //Adminisztatív tervezés
        public static readonly string USERID_BEOSZTAS = "Beosztás ";
        public static readonly string IKTATASEVE = "Év ";
        //Felhasználokt helyettesítése
        public static readonly string FELHASZNALONEVE = "Felhasználó neve ";
        public static readonly string FELHASZNALOHELYETTESNEVE = "Helyettesítő neve ";
        public static readonly string SZEREPKORNEVE = "Szerepkör ";
        //Workflow
        public static readonly string IRANY = "Irány ";
        /// <summary>
        /// WORKFLOWID and the two captions after it have no trailing space, unlike their
        /// neighbours, so text appended to them joins without a gap.
        /// </summary>
        public static readonly string WORKFLOWID = "Munkafolyamat";
        //Önkormányzati léta
        public static readonly string ONKORMANYZATI = "Önkormányzati";
        //Állapot 
        public static readonly string ALLAPOT = "Állapot";
        //SzolCodKodTabla
        public static readonly string SzolgKodTabla_KOD = "Kód ";
        /// <summary>
        /// Has the same text as MEGNEVEZES but is a separate field. The caption for this code table
        /// can change without touching the general-table caption.
        /// </summary>
        public static readonly string SzolgKodTabla_MEGNEVEZES = "Megnevezés ";
        public static readonly string SzolgKodTabla_PostaKod = "Posta kód ";
        public static readonly string SzolgKodTabla_Dij = "Szolgáltatás díja ";
        /// <summary>
        /// This caption has no trailing space, unlike the other three SzolgKodTabla labels above
        /// it.
        /// </summary>
        public static readonly string SzolgKodTabla_KULONKULONLEGES = "Külön- és különleges szolgáltastások";
        //ExpKodTablak
        public static readonly string ExpKodTablak_KOD = "Kód ";
        /// <summary>
        /// ExpKodTablak_KOD and this field repeat the SzolgKodTabla code and name captions in
        /// separate fields, so each code table keeps its own copy.
        /// </summary>
        public static readonly string ExpKodTablak_MEGNEVEZES = "Megnevezés ";
        //Elintezes

        public static readonly string EMAILKERESZTULERKEZETT = "Emailen keresztűl érkezett ";
        public static readonly string WEBKERESZTULERKEZETT = "Weben keresztűl érkezett ";
        public static readonly string Elintezes_idomegnevezes = "Elintézés idő megnevezése ";
        /// <summary>
        /// Together with the next field, this label separates a count of calendar days from a count
        /// of working days. Elintezes_EGYEDI labels the custom-time option and has no trailing
        /// space.
        /// </summary>
        public static readonly string Elintezes_NapokSzama = "Naptári napok ";
        public static readonly string Elintezes_Munkanapokszama = "Munka napok";
        public static readonly string Elintezes_EGYEDI = "Egyedi elintézési idő";
        //Kuldaemenyadahordozo
        public static readonly string Kuldaemenyadahordozo_Iktatni = "Iktatni kell ";
        /// <summary>
        /// Like the other Kuldaemenyadahordozo labels, this caption names a yes/no style property
        /// of a data-carrier entry: whether to register, whether it is email or web, whether a
        /// cover letter is needed, whether it links to an existing document, and whether it must be
        /// uploaded.
        /// </summary>
        public static readonly string Kuldaemenyadahordozo_EMAIL = "Email adathordozója ";
        public static readonly string Kuldaemenyadahordozo_WEB = "Web-es adathordozó";
        public static readonly string Kuldaemenyadahordozo_KISEROLEVEL = "Ki kell tölteni a kisérő levelet";
        public static readonly string Kuldaemenyadahordozo_Kapcsolodik = "Meglévő irathoz kapcsolódik";
        public static readonly string Kuldaemenyadahordozo_Feltolteni = "Fel kell tölteni";
        //Levártar
        public static readonly string LEVELTARKOD = "Levéltári átadás kódja ";
        public static readonly string LEVELTARMEGNEVEZES = "Levéltári átadás megnevezése ";
        /// <summary>
        /// The retention period is split into years, months and days across this field and the next
        /// two. The SELEJTEZES set below uses identical texts under its own names.
        /// </summary>
        public static readonly string LEVELTAREV = "Megörzési idő években ";
        public static readonly string LEVELTARHONAP = "Megörzési idő hónap ";
        public static readonly string LEVELTARNAP = "Megörzési idő nap ";
        //Selejtezés_kodja
        public static readonly string SELEJTEZESKOD = "Selejtezés kódja ";
        public static readonly string SELEJTEZESMEGNEVEZES = "Selejtezés megnevezése ";
        /// <summary>
        /// The texts are the same as LEVELTAREV, LEVELTARHONAP and LEVELTARNAP, but kept separate,
        /// so the discard-code screen can diverge from the archive-transfer screen.
        /// </summary>
        public static readonly string SELEJTEZESEV = "Megörzési idő években ";
        public static readonly string SELEJTEZESHONAP = "Megörzési idő hónap ";
        public static readonly string SELEJTEZESNAP = "Megörzési idő nap ";

        /// <summary>
        /// Has the same text as Elintezes_NapokSzama, yet it is an independent field.
        /// Hataridobe_EGYEDI is a shorter wording than Elintezes_EGYEDI.
        /// </summary>
        public static readonly string Hataridobe_napok = "Naptári napok ";
        public static readonly string Hataridobe_EGYEDI = "Egyedi idő ";

        /// <summary>
        /// These four labels describe one delivery-priority entry: a signal color, whether to apply
        /// coloring, whether fast handling is needed, and an icon. Each ends in a space.
        /// </summary>
        public static readonly string Kezbesitesprioritasa_ColorCode = "Jelzőszín ";
        public static readonly string Kezbesitesprioritasa_ColorSwitch = "Színezzen ";
        public static readonly string Kezbesitesprioritasa_Gyorselintezes = "Gyors elintézést igényel ";
        public static readonly string Kezbesitesprioritasa_ImageURL = "Jelző ikon ";
        //Iratcsoportok
        public static readonly string Iratcsoportok_Iktatni = "Iktatni kell ";
        //Selejtezes_allapota
        public static readonly string Selejtezes_allapota_Megnevezes = "Állapot megnevezése ";
        /// <summary>
        /// The Selejtezes_allapota and Leveltar_allapota sets use the same suffixes. For
        /// Megnevezes, CanModify, CanDelete, CanInsert and CanReplay the two sets hold identical
        /// text. The Detail and CanClose labels differ by naming a discard item or an archive item.
        /// </summary>
        public static readonly string Selejtezes_allapota_CanModify = "Módosítható ";
        public static readonly string Selejtezes_allapota_CanInsertDetail = "Új selejtezési tétel felvihető ";
        public static readonly string Selejtezes_allapota_CanClose = "Selejtezés végrehajtása ";
        public static readonly string Selejtezes_allapota_CanDelete = "Törölhető ";
        public static readonly string Selejtezes_allapota_CanInsert = "Új felvihető ";
        public static readonly string Selejtezes_allapota_CanModifyDetail = "A selejtezési tétel módosítható ";
        public static readonly string Selejtezes_allapota_CanDeleteDetail = "A selejtezési tétel törölhető ";
        public static readonly string Selejtezes_allapota_CanReplay = "Levéltár válasza ";
        //Leveltar_allapota
        public static readonly string Leveltar_allapota_Megnevezes = "Állapot megnevezése ";
        /// <summary>
        /// Mirrors Selejtezes_allapota_CanModify word for word. The two are separate fields, so
        /// changing one status screen's caption does not affect the other.
        /// </summary>
        public static readonly string Leveltar_allapota_CanModify = "Módosítható ";
        public static readonly string Leveltar_allapota_CanInsertDetail = "Új levéltári tétel felvihető ";
        public static readonly string Leveltar_allapota_CanClose = "Levéltárba adás lezárása ";
        public static readonly string Leveltar_allapota_CanDelete = "Törölhető ";
        public static readonly string Leveltar_allapota_CanInsert = "Új felvihető ";
        public static readonly string Leveltar_allapota_CanModifyDetail = "A levéltári tétel módosítható ";
        public static readonly string Leveltar_allapota_CanDeleteDetail = "A levéltári tétel törölhető ";
        public static readonly string Leveltar_allapota_CanReplay = "Levéltár válasza ";

        //Önkormányzati adónemek 
        public static readonly string ONKADO_Megnevezes = "Adónem megnevezése ";
        /// <summary>
        /// This short tax-type caption pairs with ONKADO_Megnevezes, which holds the longer name
        /// caption.
        /// </summary>
        public static readonly string ONKADO_AN_KOD = "Adónem ";
        //Ország és viszonylat
        public static readonly string ORSZAGVISZONYLAG_OrszagID = "Ország ";
        /// <summary>
        /// The country and relation captions end in a space, matching the administrator region's
        /// style rather than the colon style used further down.
        /// </summary>
        public static readonly string ORSZAGVISZONYLAG_KOD = "Ország kódja ";
        public static readonly string ORSZAGVISZONYLAG_Viszonylatmegnevezes = "Viszonylat kód ";

        //Szervezetek
        public static readonly string SZERVEZET_USERID = "Felhasznaló ";
        public static readonly string SZERVEZET_Vezeto = "Szervezeti egységen vezető ";
        /// <summary>
        /// The organisation labels cover the user, the unit leader, the unit name, an external
        /// organisation, and the unit under which this one sits. SZERVEZET_SzervprnID carries that
        /// last caption.
        /// </summary>
        public static readonly string SZERVEZET_Megnevezese = "Szervezeti egység megnevezése ";
        public static readonly string SZERVEZET_KULSOMEGNEVEZESE = "Külső szervezet ";
        public static readonly string SZERVEZET_SzervprnID = "Szervezeti egység alá tartozik ";

        //Jogosultsági objektumok:
        public static readonly string JOGOBJ_TABLE_NAME = "Objektumtipus  ";
        /// <summary>
        /// This label and JOGOBJ_TABLE_NAME end in two spaces, while the three permission labels
        /// that follow end in one. The spacing is part of each value.
        /// </summary>
        public static readonly string JOGOBJ_REKORD_NAME = "Objektum  ";
        public static readonly string JOGOBJ_CANINSERT = "Új adatot vihet fel ";
        public static readonly string JOGOBJ_VISIBLE = "Adatokat megtekinthet ";
        /// <summary>
        /// The three permission captions read as "may add new data", "may view data" and "may
        /// modify data", one per permission flag.
        /// </summary>
        public static readonly string JOGOBJ_MODIFY = "Adatot módosíthat ";

        //Iktatókönyvek
        public static readonly string Actnyitas = "Iktatókönyv nyitása";
        /// <summary>
        /// The Act captions come in open/close pairs for the registry book, the arrival book, the
        /// lending book and the dispatch book. Only the registry book also has a save caption.
        /// </summary>
        public static readonly string ActZaras = "Iktatókönyv zárása";
        public static readonly string ActIktatokonyvmentese = "Iktatókönyv mentése";
        public static readonly string Actnyitaserk = "Érkeztető könyv nyitása";
        public static readonly string ActZaraserk = "Érkeztető könyv zárása";
        public static readonly string Actnyitaskolcson = "Kölcsönzési könyv nyitása";
        public static readonly string ActZaraskolcson = "Kölcsönzési könyv zárása";
        public static readonly string Actnyitasfelado = "Feladókönyv nyitása";
        public static readonly string ActZarasfelado = "Feladókönyv zárása";


        //Agazat es Agazatok
        public static readonly string IDS_OnkormanyzatFormcaption = "Ágazatcsoportok és ágazatok";
        public static readonly string IDS_AltalanosFormcaption = "Főcsoportok és Csoportok";
        /// <summary>
        /// The IDS_ON_/IDS_ONK_ and IDS_ALT_ fields form pairs with the same role and different
        /// wording. The ON side speaks of sectors and sector groups, the ALT side of main groups
        /// and groups.
        /// </summary>
        public static readonly string IDS_ON_agazatcsopotbetujel = "Betűjel";
        public static readonly string IDS_ALT_agazatcsopotbetujel = "Azonosító";
        public static readonly string IDS_ON_agazatFocsopot = "Ágazat";
        public static readonly string IDS_ALT_agazatFocsopot = "Aznosító";

        public static readonly string IDS_ON_tsAgazat_caption = "Ágazat adatok";
        public static readonly string IDS_ALT_tsAgazat_caption = "Csoport adatok";
        public static readonly string IDS_ONK_AGSzam = "Ágazat";
        public static readonly string IDS_ALT_AGSzam = "Azonosító";

        /// <summary>
        /// The text "Csoport adatok" appears both here and in IDS_ALT_tsAgazat_caption, in
        /// different roles, so a search by text will find both.
        /// </summary>
        public static readonly string IDS_ON_tsAgazatCsop_caption = "Csoport adatok";
        public static readonly string IDS_ALT_tsAgazatCsop_caption = "Főcsoport adatok";
        public static readonly string IDS_ON_agazatcsopot = "Ágazat betüjele";
        public static readonly string IDS_ON_agazatMegnevezes = "Ágazat megnevezése";
        public static readonly string IDS_ALT_agazatcsopot = "Csoport jele";
        public static readonly string IDS_ALT_agazatMegnevezes = "Csoport megnevezése";
        public static readonly string IDS_ON_agazatFocsopotbetujele = "Ágazatcsoport betüjele";
        public static readonly string IDS_ALT_agazatFocsopotbetujele = "Főcsoport jele";
        public static readonly string IDS_ON_agazatFocsopotMegnevezes = "Ágazatcsoport megnevezése";
        public static readonly string IDS_ALT_agazatFocsopotMegnevezes = "Főcsoport megnevezése";

        /// <summary>
        /// Ends in a colon with no trailing space, unlike most captions in this region.
        /// </summary>
        public static readonly string ACSajat = "Saját:";


        //MNBCim
        public static readonly string KozpontiCsoportID = "Központiágazat csoport azonosító";
        /// <summary>
        /// The two central-sector captions have no trailing punctuation.
        /// </summary>
        public static readonly string KozpontiAgazatID = "Központiágazat azonosító";
        #endregion

        #region [Irategyeb]

        #region [Traget.ascx]
        //Irat target
        public static readonly string ERRORNotNullLDateNotNullSDATE = "A levéltári átadás határideje vagy a selejtezés határideje legyen beállítani !";
        /// <summary>
        /// This field and the next are opposite instructions about setting a case handler on case
        /// types of a filing item. Like the other messages in this block, they end in " !" as whole
        /// sentences rather than captions.
        /// </summary>
        public static readonly string IRATTARITETELUGYTIPUS = "Irattári tételhez tartozó ügytipusoknál állítson be ügyintézőt !";
        public static readonly string IRATTARITETELUGYTIPUSNOT = "Irattári tételhez tartozó ügytipusoknál ne állítson be ügyintézőt !";
        /// <summary>
        /// This message is about adding to an organisational leader when post-signing is not
        /// required. It ends in " !" like the other messages around it.
        /// </summary>
        public static readonly string ERRORNotSzervezetivezetoNotuto = "Nem lehet szervezeti vezetőhöz adni, ha nem kell utószignálni !";
        public static readonly string Ugytipus_elektronikuserkeztetes = "Elektronikus érkeztetés";
        public static readonly string Emailfiokbeallitasa_POP3SERVER = "POP3 Szerver";
        /// <summary>
        /// The mail-account labels cover the POP3 server, account name, sender organisation,
        /// keeping copies on the server, sender address, IMAP and SMTP servers, SMTP account name,
        /// and SMTP authentication. Most end in a colon.
        /// </summary>
        public static readonly string Emailfiokbeallitasa_POP3_name = "Fiók név:";
        public static readonly string Emailfiokbeallitasa_From_name = "Szervezet neve:";
        //Emailfiokbeallitas
        public static readonly string Emailfiokbeallitasa_Leave_message_on_server = "A levelek másolata maradjon meg a POP3 kiszolgálón:";
        public static readonly string Emailfiokbeallitasa_From_mail = "Szervezet e-mail címe:";
        public static readonly string Emailfiokbeallitasa_IMAP = "IMAP szerver:";
        public static readonly string Emailfiokbeallitasa_SMTP = "SMTP Szerver:";
        public static readonly string Emailfiokbeallitasa_SMTP_name = "Fióknév:";
        public static readonly string Emailfiokbeallitasa_SMTP_need_authentication = "Az SMTP hitelesítést igényel";

        /// <summary>
        /// The caption for the account-setup action has no colon because it names an action, not a
        /// field.
        /// </summary>
        public static readonly string Emailfiokbeallitasa_Actfiokbeallitas = "Fiók beállítása";

        /// <summary>
        /// This field and Atmenetiirattar_tarolasiido label the name and the storage time of a
        /// temporary archive.
        /// </summary>
        public static readonly string Atmenetiirattar_megnevezese = "Átmeneti irattár megnevezése";

        public static readonly string Atmenetiirattar_tarolasiido = "Tárolási idő";



        #endregion

        #region [Sablonok]

        public static readonly string SABLONFOASZAMSablonFoszamNev = "Ügyirat sablon neve:";
        /// <summary>
        /// The data-carrier caption has no colon, while the two other template labels around it end
        /// in one.
        /// </summary>
        public static readonly string SABLONFOASZAMPElektronikus = "Adathordozó típusa";


        public static readonly string SABLONMellekletekszama = "Mellékletek száma:";



        #endregion

        #region [Logs]
        //AdminLOGSALL
        public static readonly string ADMLOGEventDate = "Időpont:";
        /// <summary>
        /// The log labels name the event time, the event type and the event text, each with a
        /// trailing colon.
        /// </summary>
        public static readonly string ADMLOGEventTypeID = "Esemény tipusa:";
        public static readonly string ADMLOGEventStr = "Esemény:";
        #endregion


        #region [Atadas]
        /// <summary>
        /// The two handover choices are: hand over to someone inside the organisation, or to anyone
        /// who holds the role.
        /// </summary>
        public static readonly string ACTSZERVEZETUSER_LABEL = "Átadás a szervezeten belülinek";
        public static readonly string ACTSZEREPKOR_LABEL = "Átadás aki benne van a szerepkörben";
        #endregion

        #region [Munkafolyamatok]
        //frmWorkflowAddMezok.aspx
        public static readonly string ERKEZTETOSORSZAM_LABEL = "Érkeztető sorszám:";
        /// <summary>
        /// "(következő)" marks this as the next sequence number to be issued, not the last one
        /// used.
        /// </summary>
        public static readonly string IKTATOKONYVSORSZAM_LABEL = "Iktatókönyv sorszám (következő):";
        public static readonly string ALSZAMKEZDOSORSZAMA_LABEL = "Alszám kezdő sorszáma:";
        public static readonly string IKTELSOALSZAMLETAKAR_LABEL = "Első alszám letakarása:";
        public static readonly string IRATKEZELES_LABEL = "Iratkezelés típusa:";
        public static readonly string KOZPONTIERKEZTETOSORSZAM_LABEL = "Központi érkeztető sorszám képzés:";
        /// <summary>
        /// A full sentence about allowing documents from different years in the same case to be
        /// kept together. It has no trailing colon.
        /// </summary>
        public static readonly string EVKEZEDESIFLEZART_LABEL = "Különböző években, de ugyanazon ügyben keletkezett iratokat nyilvántartásának a lehetősége.";
        #endregion
        #region [EREC_BarkodSav]
        //frmEREC_BarkodSav.aspx
        public static readonly string ERKKONYVAZMASZK_LABEL = "Érkeztetőkönyv azonosító maszk:";
        /// <summary>
        /// The mask labels cover the arrival-book identifier, the arrival identifier, the arrival
        /// number, the registration number, the filing item number and the registry book name.
        /// </summary>
        public static readonly string ERKEZTETOSORSZAMMASZK_LABEL = "Érkeztetési azonosító maszk:";
        public static readonly string ERKEZTETOSZAMMASZK_LABEL = "Érkeztetőszám maszk:";
        public static readonly string IKTATOSZAMMASZK_LABEL = "Iktatószám maszk:";
        public static readonly string IRATTARITETELSZAMMASZK_LABEL = "Irattári tételszám maszk:";
        public static readonly string IKTATOKONYVMASZK_LABEL = "Iktatókönyv megnevezés maszk:";
        //frmErkeztetokonyvFelvitel.aspx, frmErkeztetoKonyvModositasa.aspx
        public static readonly string EGYEDI_AZONOSITO_LABEL = "Egyedi azonosító:";
        #endregion

        #region [EREC_IraIktatoKonyvek]
        //frmIraIktatoKonyvekForList.aspx
        public static readonly string KIMENOSORSZAM_LABEL = "Kimenőirat sorszám:";
        /// <summary>
        /// The outgoing-document labels cover the sequence number, the identifier mask, the case
        /// subject mask and the keyword mask.
        /// </summary>
        public static readonly string KIMENOIRATAZONMASZK_LABEL = "Kimenő irat azonosító maszk:";
        public static readonly string UGYTARGYMASZK_LABEL = "Ügyirat tárgy megnevezés maszk:";
        public static readonly string TARGYSZAVAKMASZK_LABEL = "Tárgy szavak maszk:";
        #endregion


        #region [ForSearch]
        /// <summary>
        /// This closing-date label is grouped for search screens and ends in a colon.
        /// </summary>
        public static readonly string ZARASDATUMA = "Zárás dátuma:";

        #endregion
        #endregion


        #region IRATOK ÉS ÜGYIRATOK
        public static readonly string IDS_IRATKIMENOTSED = "Irat tartalma";
        /// <summary>
        /// Has the same text as IDS_IRATKIMENOTSED. The incoming and outgoing content captions are
        /// kept apart so each can change on its own.
        /// </summary>
        public static readonly string IDS_IRATBEJOVOTSED = "Irat tartalma";
        public static readonly string IDS_MUNKAPELDANYTSED = "Munkapéldány tartalma";

        /// <summary>
        /// The TBSHEET_FOSZAM* texts title tab sheets for a case file: main data, details, handling
        /// notes, attachments, joined case, deadlines, local government, contract, case part,
        /// assignment, issuing and recipients.
        /// </summary>
        public static readonly string TBSHEET_FOSZAMFOADAT = "Ügyirat főadatai";
        public static readonly string TBSHEET_FOSZAMADATAI = "Ügyirat adatai";
        public static readonly string TBSHEET_FOSZAMMEGJEGYZESE = "Kezelési feljegyzések";
        public static readonly string TBSHEET_FOSZAMCsatolmanyok = "Csatolások";
        public static readonly string TBSHEET_FOSZAMSZERELES = "Szerelt ügyirat";
        public static readonly string TBSHEET_FOSZAMHATARIDOK = "Határidők";
        public static readonly string TBSHEET_FOSZAMONKORMANYZAT = "Önkormányzati";
        public static readonly string TBSHEET_FOSZAMSZERZODES = "Szerződés";
        public static readonly string TBSHEET_FOSZAMUGYIRATDARAB = "Ügyiratdarab";
        public static readonly string TBSHEET_FOSZAMSZIGNALAS = "Szignálás";
        public static readonly string TBSHEET_FOSZAMKIADMANYOZAS = "Kiadmányozás";
        public static readonly string TBSHEET_FOSZAMCIMZETT = "Címzettek";
        /// <summary>
        /// The incoming and outgoing captions share the same text in separate fields. The same
        /// holds for the two handling-note captions below.
        /// </summary>
        public static readonly string TBSHEET_ALSZAMBEJOVOFOADAT = "Irat főadatai";
        public static readonly string TBSHEET_ALSZAMKIMENOFOADAT = "Irat főadatai";
        public static readonly string TBSHEET_ALSZAMKISEROLAP = "Kísérőlap";
        public static readonly string TBSHEET_ALSZAMMEGJEGYZESE = "Kezelési feljegyzések";
        /// <summary>
        /// Has the same text as TBSHEET_ALSZAMMEGJEGYZESE and TBSHEET_FOSZAMMEGJEGYZESE. There are
        /// three fields with one wording.
        /// </summary>
        public static readonly string TBSHEET_ALSZAMMUNKAPELDANYMEGJEGYZESE = "Kezelési feljegyzések";
        public static readonly string TBSHEET_ALSZAMCSATOLMANYOK = "Csatolások";
        public static readonly string TBSHEET_MUNKAPELDANYFOADATA = "Munkapéldány fő adatai";
        public static readonly string TBSHEET_BEJOVOKULDEMENYED = "Küldemény tartalma";


        public static readonly string IDS_ED_CAPTION_IRAT = "Dokumentum";
        public static readonly string IDS_ED_CAPTION_MUNKAPELDANY = "Munkapéldány";
        /// <summary>
        /// Has the same text as IDS_ED_CAPTION_MUNKAPELDANY, so the version caption and the draft
        /// caption currently read alike.
        /// </summary>
        public static readonly string IDS_ED_CAPTION_MUNKAPELDANYVERZIO = "Munkapéldány";

        public static readonly string IDS_MUNKAPELDANYADATHORDOZOJA = "Leendő irat adathordozója:";
        public static readonly string IDS_MUNKAPELDANYADATHORDOZOTIPUS = "Leendő irat adathordozó típusa";
        public static readonly string ELINTEZESIIDOTSZAMOLCAPTION_BEJOVO = "Elintézési időszámolása";
        /// <summary>
        /// The incoming caption refers to time counting, while the outgoing one says not to count
        /// the handling time. The two are opposite in meaning despite the parallel names.
        /// </summary>
        public static readonly string ELINTEZESIIDOTSZAMOLCAPTION_KIMENO = "Elintézési időt ne számoljon";

        public static readonly string IDS_HATOSAGISTATISZTIKAKESZUL = "Statisztika adatlap készül";
        //IDS
        public static readonly string IDS_LABEL_IFIRATARIDATUM_PAPIR = "Irattárba helyezés időpontja";
        /// <summary>
        /// Paper uses the wording for placing into the archive. Electronic and mixed share the
        /// wording for taking into the archive.
        /// </summary>
        public static readonly string IDS_LABEL_IFIRATARIDATUM_ELEKTRONIKUS = "Irattárba vétel időpontja";
        public static readonly string IDS_LABEL_IFIRATARIDATUM_VEGYES = "Irattárba vétel időpontja";

        /// <summary>
        /// The captions come in pairs of notes and instructions for pre-signing, post-signing and
        /// the issuer, each ending in a colon.
        /// </summary>
        public static readonly string IDS_ELOSZIGNALASIMEGJEGYZES = "Előszignálási kezelési feljegyzések:";
        public static readonly string IDS_ELOSZIGNALASIUTASITASOK = "Előszignálói utasítások:";
        public static readonly string IDS_UTOSZIGNALASIMEGJEGYZES = "Utószignálási kezelési feljegyzések:";
        public static readonly string IDS_UTOSZIGNALASIUTASITASOK = "Utószignálói utasítások:";
        public static readonly string IDS_KIADMANYOZOMEGJEGYZES = "Kiadmányozó kezelési feljegyzése:";
        public static readonly string IDS_KIADMANYOZOUTASITASOK = "Kiadmányozó kezelési utasitások:";

        public static readonly string ELOZMUJFOSZAM = "Új főszámra kell iktatni";
        /// <summary>
        /// This field and ELOZMUJFOSZAM are the two registration options: register under a new main
        /// number, or under the next sub-number of the precedent.
        /// </summary>
        public static readonly string ELOZMUJALSZAM = "Előzmény következő alszámára kell iktatni";
        #endregion
        /// <summary>
        /// The cover-sheet labels sit outside any region. They name the subject, file name, file
        /// type, and the checks signed, openable, readable, interpretable and virus-free.
        /// BEJOVOKISEROLAP_ACTBEJOVOKISEROLAP is the print action.
        /// </summary>
        public static readonly string BEJOVOKISEROLAP_TARGY = "Tárgy";
        public static readonly string BEJOVOKISEROLAP_FAJLNEVE = "Fájlnév";
        public static readonly string BEJOVOKISEROLAP_FAJLTIPUS = "Fájl típusa";
        public static readonly string BEJOVOKISEROLAP_ALAIRAS = "Aláírt";
        public static readonly string BEJOVOKISEROLAP_MEGNYITHATO = "Megnyítható";
        public static readonly string BEJOVOKISEROLAP_OLVASHATO = "Olvasható";
        public static readonly string BEJOVOKISEROLAP_ERTELMEZHETO = "Értelmezhető";
        public static readonly string BEJOVOKISEROLAP_VIRUSMENTES = "Vírusmentes";
        public static readonly string BEJOVOKISEROLAP_ACTBEJOVOKISEROLAP = "Kísérőlap nyomtatás";

        /// <summary>
        /// A composite format string with one placeholder. For example, string.Format with the
        /// argument "Tárgy" yields "A 'Tárgy' mező kitöltése kötelező". The single quotes around
        /// {0} are literal text.
        /// </summary>
        public static readonly string REQUIREDFIELDVALIDATOR_ERRORMESSAGE = "A '{0}' mező kitöltése kötelező";


        #region Nyomtatások
        public static readonly string FLUGYIRATSZAMA = "Azonosító";
        public static readonly string FLTETELSORSZAM = "Sorszám";
        /// <summary>
        /// The delivery-receipt labels cover the item identifier, recipient, posting date, receipt
        /// time, receiver, delivery, and return after signing. FLUGYIRATSZAMA and FLTETELSORSZAM
        /// have no colon.
        /// </summary>
        public static readonly string FLKULDEMENYAZONOSITO = "Küldemény azonosítója:";
        public static readonly string FLCIMZETTNEV = "Cimzett neve:";
        public static readonly string FLKULDESIIDO = "Postára adás dátuma:";
        public static readonly string FLATVETELIDO = "Átvétel ideje:";
        public static readonly string FLATVEVO = "Átvevő neve:";
        public static readonly string FLKEZBESITVEID = "Kézbesítve:";
        public static readonly string FLVISSZKULDESIDEJE = "Aláírva visszaküldve:";


        /// <summary>
        /// The handover labels name the receiving unit and person and the handing-over person and
        /// unit.
        /// </summary>
        public static readonly string ATADAS_ATVEVOSZERVEZET = "Átvevő szervezeti egység:";
        public static readonly string ATADAS_ATVEVOSZEMELY = "Átvevő személy:";
        public static readonly string ATADAS_ATADOSZEMELY = "Átadó személy:";
        public static readonly string ATADAS_ATADOSZERVEZET = "Átadó szervezeti egység:";
        public static readonly string ATADAS_WORKFLOWNEXTID = "Következő állapot:";
        /// <summary>
        /// Has the same text as ATADAS_WORKFLOWNEXTID in a separate field.
        /// </summary>
        public static readonly string ATADAS_SORSZAM2TH = "Következő állapot:";



        /// <summary>
        /// Needs two format arguments. Passing "A" and "B" gives "A A ügyirat B . Ebben az ablakban
        /// van kérem előbb azt adja át !". With fewer than two arguments, string.Format throws a
        /// FormatException. The space before the period is part of the template.
        /// </summary>
        public static readonly string IDS_RI_UGYIRUGYANABBANAZABLAKBAN = "A {0} ügyirat {1} . Ebben az ablakban van kérem előbb azt adja át !";
        /// <summary>
        /// Uses the same two placeholders as the previous message, with a different closing
        /// request, so the same argument pair fits both.
        /// </summary>
        public static readonly string IDS_RI_UGYIRHELYEROSSZ = "A {0} ügyirat {1} . Kérem gondoskodjon az ügyirat megfelelő helyre történő átadásról !";

        public static readonly string ATADAS_IDO = "Átadás időpontja:";
        public static readonly string ATVETEL_IDO = "Átvétel időpontja:";
        /// <summary>
        /// The handover labels cover the handover time, receipt time, current state, starting state
        /// and target state, each ending in a colon.
        /// </summary>
        public static readonly string ATADAS_ALLAPOTA = "Átadás/átv. állapota:";
        public static readonly string ATADAS_START = "Induló állapot:";
        public static readonly string ATADAS_FINISH = "Cél állapot:";

        #endregion
    }
}
