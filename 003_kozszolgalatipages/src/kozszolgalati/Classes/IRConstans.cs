/*
 * Holds the shared names this web application uses: string keys, image paths, one placeholder XML
 * document and integer identifiers, all as static readonly fields so every page reads the same
 * values. The fields whose names begin with VIEWSTATE or SESSION hold keys. Any two fields holding
 * the same text select the same entry in whichever store they are used with. Image fields hold
 * either paths relative to the requesting page or application-rooted "~/" paths. The one method,
 * ServerValidation, has the ServerValidate handler signature and keeps no state, so it can serve
 * any number of validators.
 */
using System;

namespace kozszolgalati.Classes
{
    /// <summary>
    /// Every member is static, so callers reach them through the type name. No constructor is
    /// declared, so the implicit public one exists, but an instance has nothing of its own to use.
    /// </summary>
    public class IRConstans
    {

        /// <summary>
        /// Each field is static readonly rather than const. Its value is read from this assembly at
        /// run time instead of being copied into callers at compile time, and it cannot appear as a
        /// switch case label or an attribute argument.
        /// </summary>
        public static readonly string ViewState_A2_pont = "EljarasJellege";
        public static readonly string ViewState_Peloado = "Peloado";

        /// <summary>
        /// Only the string value reaches the store, not the field name. Changing a value here moves
        /// every reader and writer of the field to a new entry, so data already stored under the
        /// old text is no longer found.
        /// </summary>
        public static readonly string VIEWSTATE_ERKEZTETOCSOPORT = "erkeztetocsoport";
        public static readonly string VIEWSTATE_IKTATOCSOPORT = "iktatocsoport";
        public static readonly string VIEWSTATE_IKATATHATO = "iktathato";

        public static readonly string VIEWSTATE_PALSZAMID = "PAlszamID";

        public static readonly string VIEWSTATE_TEVESIKTATAS = "Tevesiktatas";
        public static readonly string VIEWSTATE_CANMASTERATADHATO = "CANMASTERATADHATO";
        public static readonly string VIEWSTATE_TEVESENIKTATATOTT = "TEVESENIKTATATOTT";

        public static readonly string VIEWSTATE_POSTAZOID = "POSTAZOID";
        public static readonly string VIEWSTATE_IKTFOSZAMID = "IKTFOSZAMID";
        public static readonly string VIEWSTATE_ELOZMUJFOSZAM = "ELOZMUJFOSZAM";
        public static readonly string VIEWSTATE_ELOZMUJALSZAM = "ELOZMUJALSZAM";

        public static readonly string VIEWSTATE_IRANY = "IRANY";
        public static readonly string VIEWSTATE_CAPTION = "CAPTION";

        public static readonly string VIEWSTATE_POSTAZOUSERID = "POSTAZOUserID";
        public static readonly string VIEWSTATE_POSTAZOSZERVID = "POSTAZOSzervID";

        public static readonly string VIEWSTATE_TEVESIKTATOCSOPORT = "TEVESIKTATOCSOPORT";


        /// <summary>
        /// The SESSION__ fields, with a double underscore, and the unprefixed fields after them are
        /// keys like the ones above.
        /// </summary>
        public static readonly string SESSION__WORKFLOWNEXT = "WORKFLOWNEXT";
        /// <summary>
        /// This is the same text as VIEWSTATE_SORSZAM2TH below. Used against one store, the two
        /// fields address one entry, and they stay apart only while one is used with Session and
        /// the other with ViewState.
        /// </summary>
        public static readonly string SESSION__SORSZAM2TH = "SORSZAM2TH";
        public static readonly string SESSION__TAGNEXT = "TAGNEXT";
        public static readonly string SESSION__TAG2TH = "TAG2TH";
        public static readonly string ATADOUSERID1 = "ATADOUSERID1";
        public static readonly string ATADOUSERID = "ATADOUSERID";
        public static readonly string SELECTIDATVEVOUSERID = "SELECTIDATVEVOUSERID";
        public static readonly string SELECTIDATVEVOSZERVID = "SELECTIDATVEVOSZERVID";
        public static readonly string SELECTIDWORKFLOWNEXTID = "SELECTIDWORKFLOWNEXTID";
        public static readonly string SELECTIDATVEVO2THUSERID = "SELECTIDATVEVO2THUSERID";
        public static readonly string SELECTIDWORKFLOW2THNEXTID = "SELECTIDWORKFLOW2THNEXTID";
        public static readonly string SELECTIDUGYIRAT = "SELECTIDUGYIRAT";
        public static readonly string FIGYELMEZTETESPAPIRA = "FIGYELMEZTETESPAPIRA";
        public static readonly string WORKFLOWID = "WORKFLOWID";
        public static readonly string SAJATUSERID ="SAJATUSERID";

        public static readonly string VIEWSTATE_ATADOTTWORKFLOWNEXTID = "ATADOTTWORKFLOWNEXTID";
        public static readonly string VIEWSTATE_AKTWORKFLOWID = "AKTWORKFLOWID";
        public static readonly string VIEWSTATE_SORSZAM2TH = "SORSZAM2TH";
        public static readonly string VIEWSTATE_ATVEVOUSERID = "ATVEVOUSERID";
        public static readonly string VIEWSTATE_ATVEVOSZERVID = "ATVEVOSZERVID";
        public static readonly string VIEWSTATE_UGYIRAT = "UGYIRAT";
        public static readonly string VIEWSTATE_ATADASID = "ATADASID";
        public static readonly string VIEWSTATE_EDHANDLE = "EDHANDLE";

        public static readonly string VIEWSTATE_IKTFELADOTETELID = "IKTFELADOTETELID";

        public static readonly string VIEWSTATE_FLATVEVE = "FLATVEVE";


        /// <summary>
        /// Relative paths resolve against the URL of the page that renders them, so they reach the
        /// images only from a page two directory levels below the folder holding images_elemek.
        /// This directory value ends in a slash, so a file name can be appended directly.
        /// </summary>
        public static readonly string CheckImagedir = "../../images_elemek/";

        /// <summary>
        /// The three check-image paths repeat the directory above as a literal rather than building
        /// on CheckImagedir, so moving the folder means editing all four fields.
        /// </summary>
        public static readonly string CheckedImagedirX = "../../images_elemek/KSZH_CHK_YES.png";
        public static readonly string CheckedImagedir0 = "../../images_elemek/KSZH_CHK_MAYBE.png";
        public static readonly string CheckedImagedirN = "../../images_elemek/KSZH_CHK_NO.png";
        /// <summary>
        /// Parses args.Value as a 32-bit integer and accepts it only when it is even. "4" gives 4 %
        /// 2 = 0 and is valid, "7" gives 1 and is not, and "-4" gives 0 and is valid, while "-3"
        /// gives -1 under C# remainder rules and is rejected. The result goes into args.IsValid,
        /// and source is never read.
        /// </summary>
        public static void ServerValidation(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
        {
            try
            {
                // int.Parse throws on null, on non-numeric text such as "abc", and on values
                // outside the int range such as "3000000000". All three cases land in the catch
                // below.
                int i = int.Parse(args.Value);
                args.IsValid = (i % 2) == 0;
            }
            catch (Exception)
            {
                // Catching every Exception turns each parse failure into an invalid result instead
                // of letting it escape the validation event.
                args.IsValid = false;
            }
        }

        /// <summary>
        /// These values are mixed-case text rather than the upper-case keys above, and the store
        /// sees only the value.
        /// </summary>
        public static readonly string SESSION_TREESELECTEDIktagazatID = "TreeSelectedIktagazatID";
        public static readonly string SESSION_TREESELECTEDAgazatCsoportID = "TreeSelectedAgazatCsoportID";

        //-----------------Iratokhoz ---------------------------------//
        public static readonly string SESSION_TREESELECTEDIrattaritetelekID = "IrattaritetelekID";
        public static readonly string SESSION_TREESELECTEDText = "TreeSelectedText";
        public static readonly string SESSION_TREESELECTEDJogRecordID = "TreeSelectedJogRecordID";
        public static readonly string SESSION_TREESELECTEDJogTableID = "TreeSelectedJogTableID";

        //-----------------Szakmai Szerepkör jogosultsági tábla -------//
        public static readonly string SESSION_TreeSelectedSzervezetID = "TreeSelectedSzervezetID";
        public static readonly string SESSION_TreeSelectedCsoportID = "TreeSelectedCsoportID";
        public static readonly string SESSION_TreeSelectedUserID = "TreeSelectedUserID";
        /// <summary>
        /// A single string built by concatenating literals with no line breaks, so the leading
        /// spaces of each piece remain as whitespace between elements. It nests one IktszervEgyseg
        /// holding one IktSzervDolgozo holding one AdmSzerepkor. Every ID is -1 except SzervprnID,
        /// which is 0. XML names are case-sensitive, so code reading the innermost element must ask
        /// for SZervID, not SzervID.
        /// </summary>
        public static readonly string URESSZERVEZETUSERSZEREPKORXML = " <Szervezetek>" +
                                                                        "   <IktszervEgyseg>" +
                                                                        "     <SzervID>-1</SzervID>" +
                                                                        "     <SzervprnID>0</SzervprnID>" +
                                                                        "     <SzervNev>Nem lehet kiválasztani</SzervNev>" +
                                                                        "   <IktSzervDolgozo>" +
                                                                        "       <SzervID>-1</SzervID>" +
                                                                        "       <UserID>-1</UserID>" +
                                                                        "       <TeljesNev>Nem lehet kiválasztani</TeljesNev>" +
                                                                        "       <AdmSzerepkor>" +
                                                                        "         <SZervID>-1</SZervID>" +
                                                                        "         <UserID>-1</UserID>" +
                                                                        "         <CsoportID>-1</CsoportID>" +
                                                                        "         <csoportnev>Nem lehet kiválasztani</csoportnev>" +
                                                                        "       </AdmSzerepkor>" +
                                                                        "     </IktSzervDolgozo>" +
                                                                        "   </IktszervEgyseg>" +
                                                                        "  </Szervezetek>";

        //-----------------Felhasználók és Csoportok jogosultsági tábla -------//
        public static readonly string SESSION_TreeSelectedfaSzervezetID = "TreeSelectedfaSzervezetID";
        /// <summary>
        /// The fa fields hold different text from the three fields above, for example
        /// "TreeSelectedfaSzervezetID" against "TreeSelectedSzervezetID", so the two groups keep
        /// separate entries.
        /// </summary>
        public static readonly string SESSION_TreeSelectedfaCsoportID = "TreeSelectedfaCsoportID";
        public static readonly string SESSION_TreeSelectedfaUserID = "TreeSelectedfaUserID";
        /// <summary>
        /// These are plain names with no store prefix, and default string equality against them is
        /// ordinal and case-sensitive.
        /// </summary>
        public static readonly string TreeTetelTBAdmusername = "AdmUser";
        public static readonly string TreeTetelTBAdmUserHelyettUser = "AdmUserHelyettUser"; 

        public static readonly string SESSION_MASTERGRIDVISIBLE = "IRMASTERGRIDVISIBLE";
        public static readonly string SESSION_SELECTEDSZERVID = "SelectedSzervID";

        public static readonly string TreechieldTBAdmTableJogname = "AdmTableJog";
        public static readonly string TreerootTBAdmRecordJogname = "AdmRecordJog";
        public static readonly string TreechieldTBAgazatname = "IktAgazatok";
        public static readonly string TreerootTBAgazatCsoportname = "IktAgazatCsoport";

        public static readonly string TreeTetelTBIktIrattariJelname = "IktIrattariJel";
        public static readonly string USERSZEREPKOR = "USERSZEREPKOR";
        public static readonly string USERSZERVEZET = "USERSZERVEZET";
        public static readonly string USERONLYNOTUSER = "USERONLYNOTUSER";
        public static readonly string SELECTIDUGYTIPUSID = "SELECTIDUGYTIPUSID";

        
        //----------------Administrációs jogok összemelletéséhez ------------//

        public static readonly string ZARASIMAGEURL = "~/images_elemek/lockikon.jpeg";
        /// <summary>
        /// Paths starting with "~/" are application-rooted, and ASP.NET server controls resolve
        /// them against the application root. Unlike the "../../" paths above, they work from a
        /// page at any depth, but only when they pass through that resolution; a browser does not
        /// understand a raw "~".
        /// </summary>
        public static readonly string NYITASImageUrl = "~/images_elemek/icon_unlock.jpg";
        //----------------Gombok Imagei

        public static readonly string Img_OK = "~/images_elemek/KSZH_POPUP_OK_28_28.png";
        public static readonly string Img_CANLE = "~/images_elemek/KSZH_CANCEL_28_28.png";
        public static readonly string Img_IKTATAS = "~/images_elemek/Iratkezelo_image/iktatas.jpg";
        public static readonly string Img_SZERELES = "~/images_elemek/Iratkezelo_image/iktatas.jpg";
        public static readonly string Img_TEVESIKTATAS = "~/images_elemek/Iratkezelo_image/tevesiktatas.jpg";
        public static readonly string Img_PAPIRATVETEL = "~/images_elemek/Iratkezelo_image/atvetel_button.jpg";
        public static readonly string Img_ATADAS = "~/images_elemek/Iratkezelo_image/Atadas.jpg";
        public static readonly string Img_ATVETEL = "~/images_elemek/Iratkezelo_image/Atvetel.jpg";

        public static readonly string SELECTIDELEKTRONIKUS = "SELECTIDELEKTRONIKUS";

        public static readonly string SELECTERKEZTETOKONYVID = "SELECTERKEZTETOKONYVID";

        public static readonly string SELECTIDUGYFELNEVE = "SELECTIDUGYFELNEVE";
        public static readonly string SELECTIDUGYFELCIME = "SELECTIDUGYFELCIME";
        public static readonly string SELECTIDKOZOSID = "SELECTKOZOSID";
        public static readonly string SELECTIDWHERE = "SELECTIDWHERE";
        public static readonly string SELECTIDALLWHERE = "SELECTIDALLWHERE";

        public static readonly string SELECTIDSQL = "SELECTIDSQL";

        /// <summary>
        /// Twelve distinct int values between 18014 and 18175, neither contiguous nor in
        /// declaration order, so code must compare against the named field rather than a range or
        /// an offset. Being readonly, they cannot be case labels, so branching on them needs an if
        /// chain.
        /// </summary>
        public static readonly int ERKEZTETESTTAG = 18014;
        public static readonly int BONTASTAGTTAG = 18017;
        public static readonly int SKBONTASTAGTTAG = 18075;
        public static readonly int GYORSIKTATASTTAG = 18145;
        public static readonly int IKTATASTAG = 18066;
        public static readonly int ELOZMENYEZTAG = 18023;
        public static readonly int ELOSZIGNALTAG = 18021;
        public static readonly int UTOSZIGNALTAG = 18110;
        public static readonly int TERTIVEVENYTAG = 18175;
        public static readonly int BENEMIKTATOTTTAG = 18104;
        public static readonly int PAPIRALAPUPOSTAZASTAG = 18105;
        public static readonly int TEVESIKTATASTAG = 18020;

        /// <summary>
        /// Twenty-nine identifiers: 11000001 to 11000005, then 11000015 to 11000018, then 11000020
        /// to 11000039. The gaps at 06 to 14 and at 19 mean no value can be computed by adding to
        /// another.
        /// </summary>
        public static readonly int IDN_IRATMINTACSOPORT_ERTESITOLEVEL =  11000001;
        public static readonly int IDN_IRATMINTACSOPORT_ADATLAP  = 11000002;
        public static readonly int IDN_IRATMINTACSOPORT_ELOADOIV =  11000003;
        public static readonly int IDN_IRATMINTACSOPORT_EVZARAS  = 11000004;
        public static readonly int IDN_IRATMINTACSOPORT_BORITEK  = 11000005;
        public static readonly int IDN_IRATMINTACSOPORT_ELOADOMUNKANAPLO  = 11000015;
        public static readonly int IDN_IRATMINTACSOPORT_SELEJTEZESJEGYZOKONYV  = 11000016;
        public static readonly int IDN_IRATMINTACSOPORT_IRATATADASATVETEL  = 11000017;
        public static readonly int IDN_IRATMINTACSOPORT_TETELSZINTUIRATJEGYZEK  = 11000018;
        /// <summary>
        /// The value skips 11000019, so this field and the one above it differ by 2, not 1.
        /// </summary>
        public static readonly int IDN_IRATMINTACSOPORT_DARABSZINTUIRATJEGYZEK  = 11000020;
        public static readonly int IDN_IRATMINTACSOPORT_IRATPOTLOLAP  = 11000021;
        public static readonly int IDN_IRATMINTACSOPORT_KOLCSONZESINAPLO  = 11000022;
        public static readonly int IDN_IRATMINTACSOPORT_ERKEZTETOKONYV  = 11000023;
        public static readonly int IDN_IRATMINTACSOPORT_HOZZAFERES  = 11000024;
        public static readonly int IDN_IRATMINTACSOPORT_KISEROLAPBEJOVO  = 11000025;
        public static readonly int IDN_IRATMINTACSOPORT_KISEROLAPKIMENO  = 11000026;
        public static readonly int IDN_IRATMINTACSOPORT_METADATOK  = 11000027;
        public static readonly int IDN_IRATMINTACSOPORT_ATADOKONYV  = 11000028;
        public static readonly int IDN_IRATMINTACSOPORT_ERKEZTETOERTESITOJE  = 11000029;
        public static readonly int IDN_IRATMINTACSOPORT_BONTOERTESITOJE  = 11000030;
        public static readonly int IDN_IRATMINTACSOPORT_TEVESBONTAS  = 11000031;
        public static readonly int IDN_IRATMINTACSOPORT_TALATILISTA  = 11000032;
        public static readonly int IDN_IRATMINTACSOPORT_IRATKEZELOMETAADATOK  = 11000033;
        public static readonly int IDN_IRATMINTACSOPORT_ELSZAMOLTATASIJEGYZOKONYV  = 11000034;
        public static readonly int IDN_IRATMINTACSOPORT_ATADASI_JEGYZOKONYV_KOZPONTIBA  = 11000035;
        public static readonly int IDN_IRATMINTACSOPORT_IKTATOERTESITOJE  = 11000036;
        public static readonly int IDN_IRATMINTACSOPORT_UGYINTEZOERTESITOJE  = 11000037;
        public static readonly int IDN_IRATMINTACSOPORT_KEZBESITOKONYV  = 11000038;
        /// <summary>
        /// The last and highest value, 11000039. A new identifier must not reuse any value already
        /// in this group, because code receiving equal ints cannot tell them apart.
        /// </summary>
        public static readonly int IDN_IRATMINTACSOPORT_SZERVEZETATADASIJEGYZOKONYV = 11000039;
        
}
}
