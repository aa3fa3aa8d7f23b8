/*
 * Holds the Hungarian display labels for a records-management system's metadata views. They cover
 * registration books (lending, dispatch, arrival and filing), archive schedule items, case types,
 * incoming consignments and their opening, case files and documents, loans, archive transfer,
 * cover sheets, document copies, paper mailing and chronological history entries. Every member is
 * a public static readonly string with an initializer, so its text is fixed once the type
 * initializes and is read through the class name without creating an instance. The nested #region
 * blocks only group the fields and have no runtime effect. Several labels carry identical text
 * under different field names, so editing one never changes the others.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.Classes
{
    /// <summary>
    /// Derives from System.Web.UI.Page, but every member declared here is static, so the base class
    /// plays no part in reading a label. For example, IrMetaadat.META_IKTATO can be read from any
    /// code that can reach this type. Because the fields are static readonly rather than const,
    /// other assemblies read the current text at run time instead of keeping an embedded copy.
    /// </summary>
    public class IrMetaadat : System.Web.UI.Page
    {

        #region METAADAT_RESZLETEK

        #region METAADAT_RESZLETEK_META

        /// <summary>
        /// Label for a metadata count. Like most labels here it ends in a colon and a space, so a
        /// value appended directly after it is already separated from the text.
        /// </summary>
        public static readonly string META_ADATOK_SZAMA = "Metaadatok száma: ";
        /// <summary>
        /// The name says AKTIV, but the text labels the deleted state ("Törölve: "). Whatever value
        /// follows it therefore reads as whether the record is deleted. Go by the text, not the
        /// name, when reusing it.
        /// </summary>
        public static readonly string META_ADATOK_AKTIV = "Törölve: ";

        #endregion

        #region METAADAT_RESZLETEK_KOLCSONZESIKONYV

        /// <summary>
        /// Lending-book labels: next serial number, name, opening date and closed flag. The
        /// dispatch-book group below uses the same four parts, and the arrival-book group has all
        /// four among its wider set.
        /// </summary>
        public static readonly string Meta_KOLCSONZESIKONYVKOVETKEZOSORSZAM = "Kölcsönzési könyv a következő sorszám: ";
        public static readonly string Meta_KOLCSONZESIKONYVMEGNEVEZES = "Kölcsönzési könyv megnevezése: ";
        /// <summary>
        /// Holds the same "Megnyitás dátum: " text as Meta_FELADOKONYVMEGNYITASDATUMA and
        /// Meta_ERKEZTETOKONYVMEGNYITASDATUMA. They are three separate fields, so rewording one
        /// book's opening-date label leaves the other two untouched.
        /// </summary>
        public static readonly string Meta_KOLCSONZESIKONYVMEGNYITASDATUMA = "Megnyitás dátum: ";
        public static readonly string Meta_KOLCSONZESIKONYVLEZART = "Kölcsönzési könyv lezárt: ";
        #endregion

        #region METAADAT_RESZLETEK_FELADOKONYV

        /// <summary>
        /// Dispatch-book labels, one for one with the lending-book set above. Only the book name
        /// inside the text differs.
        /// </summary>
        public static readonly string Meta_FELADOKONYVKOVETKEZOSORSZAM = "Feladókönyv a következő sorszám: ";
        public static readonly string Meta_FELADOKONYVMEGNEVEZES = "Feladókönyv megnevezése: ";
        public static readonly string Meta_FELADOKONYVMEGNYITASDATUMA = "Megnyitás dátum: ";
        public static readonly string Meta_FELADOKONYVLEZART = "Feladókönyv lezárt: ";
        #endregion

        #region METAADAT_RESZLETEK_ERKEZTETOKONYV

        /// <summary>
        /// Heading label for an arrival book. The fields that follow label its year, organization,
        /// next serial number, name, published identifier, opening date, short name and closed
        /// flag.
        /// </summary>
        public static readonly string Meta_ERKEZTETOKONYV = "Érkeztető könyv: ";
        /// <summary>
        /// "Év: " and the "Szervezet: " on the next line reappear in META_IKTATOKONYVEV and
        /// META_IKTATOKONYVSZERVEZET as independent copies.
        /// </summary>
        public static readonly string Meta_ERKEZTETOKONYVEV = "Év: ";
        public static readonly string Meta_ERKEZTETOKONYVSZERVEZET = "Szervezet: ";
        public static readonly string Meta_ERKEZTETOKONYVSORSZAM = "Érkeztető könyvben a következő sorszám: ";
        public static readonly string Meta_ERKEZTETOKONYVMEGNEVEZES = "Érkeztető könyv megnevezés: ";
        /// <summary>
        /// Labels the book's identifier as published by the Hungarian State Treasury. It is the
        /// only label in this group that refers to an outside register.
        /// </summary>
        public static readonly string Meta_ERKEZTETOKONYVKINCSTARIAZONOSITO = "Magyar Államkincstár által közzétett azonosítója: ";
        public static readonly string Meta_ERKEZTETOKONYVMEGNYITASDATUMA = "Megnyitás dátum: ";
        /// <summary>
        /// Ends in a bare colon with no trailing space, unlike its neighbours. A value appended
        /// directly therefore sits against the colon. META_IKTATOKONYVROVIDMEGNEVEZES and both
        /// filing-location labels end the same way.
        /// </summary>
        public static readonly string Meta_ERKEZTETOKONYVAzonosito = "Érkeztető köny rövid megnevezése:";
        public static readonly string Meta_ERKEZTETOKONYVLEZART = "Érkeztető köny lezárt: ";
        #endregion

        #region METAADAT_RESZLETEK_IKTATOKONYV

        /// <summary>
        /// Filing-register labels. This is the largest book group and adds filing location, reason
        /// for closing, and the units the register was taken over from or handed over to.
        /// </summary>
        public static readonly string META_IKTATOKONYV = "Iktatókönyv: ";
        public static readonly string META_IKTATOKONYVEV = "Év: ";
        public static readonly string META_IKTATOKONYVSZERVEZET = "Szervezet: ";
        public static readonly string META_IKTATOKONYVSORSZAM = "Iktatókönyv sorszáma: ";
        public static readonly string META_IKTATOKONYVMEGNEVEZES = "Iktatókönyv megnevezés: ";
        public static readonly string META_IKTATOKONYVROVIDMEGNEVEZES = "Iktatóköny rövid megnevezése:";
        public static readonly string META_IKTATOKONYVIKTATOHELYAZONOSITO = "Iktatóhely azonosító:";
        public static readonly string META_IKTATOKONYVIKTATOHELYMEGNEVEZES = "Iktatóhely megnevezése:";
        public static readonly string META_IKTATOKONYVLEZARASOKA = "Lezárás oka: ";
        /// <summary>
        /// Paired with the next field: this one labels the unit the register came from, and the
        /// next labels the unit it went to.
        /// </summary>
        public static readonly string META_IKTATOKONYVATADOSZERVEZET = "Szervezeti egységtől átvéve: ";
        public static readonly string META_IKTATOKONYVATVEVOSZERVEZET = "Szervezeti egységnek átadva: ";
        public static readonly string META_IKTATOKONYVAZONOSITO = "Iktatókönyv azonosító: ";
        public static readonly string META_IKTATOKONYVLEZART = "Iktatókönyv lezárt: ";
        /// <summary>
        /// Labels the next case number to be issued from the register. It also ends in a bare
        /// colon.
        /// </summary>
        public static readonly string META_IKTATOKONYVFOSZAMSAVKOVFOSZAM = "A következő ügyiratszám:";
        #endregion

        #region METAADAT_RESZLETEK_IRATTARITETEL

        /// <summary>
        /// Archive schedule item labels. They name the levels of the classification (sector group,
        /// main group, group, subgroup, case-area number) followed by the item's own number, name,
        /// signing roles, deadlines and issuer.
        /// </summary>
        public static readonly string META_IRATTARITETELEV = "Irattári tétel éve: ";
        /// <summary>
        /// Holds the same "Iktatókönyv azonosító: " text as META_IKTATOKONYVAZONOSITO, as a
        /// separate field.
        /// </summary>
        public static readonly string META_IRATTARITETELIKTATOKONYVAZONOSITO = "Iktatókönyv azonosító: ";        
        public static readonly string META_IRATTARITETELSZERVEZETIEGYSEG = "Szervezeti egység: ";
        /// <summary>
        /// The ONK_/ALT_ field names do not line up with their texts. This field labels the sector
        /// name, the next labels a group name, and the following two label the sector group and
        /// main group. Choose by the text.
        /// </summary>
        public static readonly string META_IRATTARITETELONK_AGAZATCSOPOT = "Ágazat megnevezése: ";
        public static readonly string META_IRATTARITETELALT_AGAZATMEGNEVEZES = "Csoport megnevezése: ";
        public static readonly string META_IRATTARITETELONK_AGAZATFOCSOPOTMEGNEVEZES = "Ágazatcsoport megnevezése: ";
        public static readonly string META_IRATTARITETELALT_AGAZATFOCSOPOTMEGNEVEZES = "Főcsoport megnevezése: ";
        /// <summary>
        /// The ONK_ and ALT_ variants split the lowest level into a case-area number and a
        /// subgroup. Each has its own label for the item that belongs to it.
        /// </summary>
        public static readonly string META_IRATTARITETELONK_ALCSOPORT = "Ügykörszám: ";
        public static readonly string META_IRATTARITETELONK_ALCSOPORTIRATTARITETEL = "Ügykörszámhoz tartozó tétel: ";
        public static readonly string META_IRATTARITETELALT_ALCSOPORTIRATTARITETEL = "Alcsoporthoz tartozó tétel: ";
        public static readonly string META_IRATTARITETELALT_ALCSOPORT = "Alcsoport: ";       
        public static readonly string META_IRATTARITETEL = "Irattári tétel: ";
        /// <summary>
        /// Same "Irattári tételszám: " text as META_IRATTARJEL further down. Changing either leaves
        /// the other as it is.
        /// </summary>
        public static readonly string META_IRATTARITETELTETELSZAM = "Irattári tételszám: ";
        public static readonly string META_IRATTARITETELMEGNEVEZESE = "Irattári tétel megnevezése: ";
        public static readonly string META_IRATTARITETELELOSZIGNALAS = "Előszignálás: ";
        public static readonly string META_IRATTARITETELUTOSZIGNALAS = "Utószignálás: ";
        /// <summary>
        /// Deadline labels: this one is for transfer to the historical archive, and the next one is
        /// for disposal.
        /// </summary>
        public static readonly string META_IRATTARITETELLEVELTARI = "Levéltári átadás határideje: ";
        public static readonly string META_IRATTARITETELSELEJTEZES = "Selejtezés határideje: ";
        public static readonly string META_IRATTARITETELIKTATASIDEJE = "Iktatás ideje: ";
        public static readonly string META_IRATTARITETELKIADMANYOZO = "Irattári tételhez tartozó kiadmányozó: ";
        public static readonly string META_IRATTARITETELSORSZAM = "Irattári tétel sorszáma: ";
        /// <summary>
        /// Ends with neither a colon nor a space, so it reads as a standalone phrase rather than a
        /// prefix for a value.
        /// </summary>
        public static readonly string META_IRATTARITETELSZERVEZETIEGYSEGVEZETOHOZ = "Szervezeti egység vezetőhöz";



        #endregion

        #region METAADAT_RESZLETEK_UGYTIPUS

        /// <summary>
        /// Case-type labels: year, linked archive item number, name, processing time, local tax
        /// type code, handler, service and legal title.
        /// </summary>
        public static readonly string META_UGYTIPUSEV = "Ügytipus éve: ";
        public static readonly string META_UGYTIPUSIRATTARITETELTETELSZAM = "Ügytípushoz kapcsolódó irattári tételszám: ";
        public static readonly string META_UGYTIPUSMEGNEVEZES = "Ügytípus megnevezése: ";
        public static readonly string META_UGYTIPUSELINTEZESIIDO = "Ügytípus elintezési ideje: ";
        public static readonly string META_UGYTIPUSONKADOADONEMKODJA = "Ügytípus önkadó adónemkódja: ";
        public static readonly string META_UGYTIPUSUGYINTEZO = "Ügytípushoz tartozó ügyintéző: ";
        public static readonly string META_UGYTIPUSELLATAS = "Ügytípushoz tartozó ellátás: ";
        public static readonly string META_UGYTIPUSJOGCIM = "Ügytípushoz tartozó jogcím: ";
        /// <summary>
        /// Labels the handler name that appears automatically during assignment. It ends in a bare
        /// colon, unlike the other case-type labels.
        /// </summary>
        public static readonly string META_UGYTIPUSUGYINTEZO2 = "Szignálásnál automatikusan megjelenő ügyintéző neve:";
        #endregion


        #region METAADAT_RESZLETEK_ADATHORDOZO

        /// <summary>
        /// Ends in a space with no colon. IDS_KULDEMENYADATHORDOZOTIPUS and
        /// IDS_IRATADATHORDOZOTIPUS hold the same words without the trailing space.
        /// </summary>
        public static readonly string META_ADATHORDOZO_TIPUSA = "Adathordozó típusa ";
        #endregion

        #region METAADAT_RESZLETEK_KULDEMENY

        /// <summary>
        /// Labels the type of a consignment's data carrier. The recipient label that follows is the
        /// only other field in this region outside the nested sub-regions.
        /// </summary>
        public static readonly string META_KULDEMENYADATHORDOZO_TIPUSA = "Küldemény adathordozójának a tipusa: ";

        public static readonly string META_KULDEMENYSK_CIMZETTJE = "Címzett: ";

        /// <summary>
        /// Same text as IDS_KULDEMENYADATHORDOZOJA, and the next field matches
        /// IDS_IRATADATHORDOZOJA. The consignment and document carrier labels exist twice, once for
        /// metadata and once for history views.
        /// </summary>
        public static readonly string META_KULDEMENYADATHORDOZO = "Küldemény adathordozója:";
        public static readonly string META_IRATADATHORDOZO = "Irat adathordozója:";

        #region METAADAT_RESZLETEK_KULDEMENY_BOLT

        /// <summary>
        /// Generic identifier label. It is not tied to any one object in its text.
        /// </summary>
        public static readonly string META_AZONOSITO = "Azonosító: ";

        #endregion

        #region METAADAT_RESZLETEK_KULDEMENY_BOLT_CIMZETT

        /// <summary>
        /// Heading for the recipient block. It ends in ":" without a space, while the sender
        /// heading META_KULDOADATAI ends in ": ".
        /// </summary>
        public static readonly string META_CIMZETT = "Címzett adatai:";
        /// <summary>
        /// "Név: " and "Cím: " here repeat in META_KULDONEV and META_KULDOCIM, so recipient and
        /// sender blocks show the same captions under their own headings.
        /// </summary>
        public static readonly string META_CIMZETTNEV = "Név: ";
        public static readonly string META_CIMZETTCIM = "Cím: ";
        #endregion

        #region METAADAT_RESZLETEK_KULDEMENY_BOLT_KULDO

        public static readonly string META_KULDOADATAI = "Küldő adatai: ";
        public static readonly string META_KULDONEV = "Név: ";
        public static readonly string META_KULDOCIM = "Cím: ";
        #endregion

        #region METAADAT_RESZLETEK_KULDEMENY_BOLT_ERKEZTETO

        /// <summary>
        /// Arrival labels: who registered the item, remarks on registration, time and manner of
        /// arrival, registration identifier and registration number.
        /// </summary>
        public static readonly string META_ERKEZTETO = "Érkeztető: ";
        public static readonly string META_ERKEZTETESMEGJEGYZESE = "Érkeztetéssel kapcsolatos megjegyzések:";
        public static readonly string META_BEERKEZES_IDOPONTJA = "Beérkezés időpontja: ";
        /// <summary>
        /// Has a trailing space but no colon, unlike the other arrival labels.
        /// </summary>
        public static readonly string META_BEERKEZES_MODJA = "Beérkezés módja ";
        /// <summary>
        /// Two distinct captions: this one labels the registration identifier, and the next labels
        /// the registration number.
        /// </summary>
        public static readonly string META_ERKEZETESIAZONOSITO = "Érkeztetési azonosító: ";
        public static readonly string META_ERKEZETESISZAM = "Érkeztető szám: ";
        #endregion

        #region METAADAT_RESZLETEK_KULDEMENY_BOLT_BONTO

        /// <summary>
        /// Opening-time label. It is followed by a bare-colon heading for further signatures and
        /// three per-signature labels for signer, date and status.
        /// </summary>
        public static readonly string META_BONTAS_IDOPONTJA = "Bontás időpontja: ";
        public static readonly string META_EGYEBALAIRASOK= "Egyéb aláírások:";
        public static readonly string META_EGYEBALAIRO = "Egyéb aláíró: ";
        public static readonly string META_EGYEBALAIRODATUM = "Egyéb aláírás dátum: ";
        public static readonly string META_EGYEBALAIROSTATUS = "Egyéb aláírás státusza: ";
        #endregion

        #region METAADAT_RESZLETEK_KULDEMENY_BOLT_IKTATO
        /// <summary>
        /// Settlement-time labels. The next field restricts the caption to a document's settlement
        /// time, and META_ELINTEZES_IDO_ID ends in a bare colon, unlike META_ELINTEZES_IDOID with
        /// ": ".
        /// </summary>
        public static readonly string META_ELINTEZESIDOPONTJA = "Elintézés időpontja: ";
        public static readonly string Meta_iratElintezesidopontja = "Irat elintézés időpontja: ";
        public static readonly string META_ELINTEZES_IDO_ID = "Elintézés idő:";
        #endregion

        /// <summary>
        /// Same text as Meta_Elintezesfelfuggestesztinditoirat: both label the filing number of the
        /// document that started a suspension.
        /// </summary>
        public static readonly string Meta_Elintezesfelfugginditoirat = "Felfüggesztést indító irat iktatószáma: ";

        /// <summary>
        /// Start and end of a suspension. The next field labels its end.
        /// </summary>
        public static readonly string Meta_Elintezesfelfuggeszteskezdete = "Felfüggesztés kezdete: ";

        public static readonly string Meta_Elintezesfelfuggesztesvege = "Felfüggesztés vége: ";

        /// <summary>
        /// Labels the number of days still remaining.
        /// </summary>
        public static readonly string Meta_Elintezesbolhatralevonapok = "Hátralévő napok száma: ";

        /// <summary>
        /// Same "Ügyintézés kezdete: " as META_UGYIRATKEZDETEIDOPONTJA, and the next field matches
        /// META_UGYIRATELINTEZESIIDEJENAPOKBAN. Each pair consists of separate fields.
        /// </summary>
        public static readonly string Meta_Ugyiratkezdeteidopontja = "Ügyintézés kezdete: ";

        public static readonly string Meta_Ugyiratelintezesiidejenapokban = "Ügyintézés időtartama: ";

        public static readonly string Meta_Elintezesfelfuggestesztinditoirat = "Felfüggesztést indító irat iktatószáma: ";

        /// <summary>
        /// Labels the filing number that closed a suspension. It is the counterpart of the
        /// suspension-starting label two fields above.
        /// </summary>
        public static readonly string Meta_Elintezesfelfuggestesztlezartairat = "Felfüggesztést lezáró iktatószáma: ";

        /// <summary>
        /// Labels the count of working days not counted. It ends in a bare colon.
        /// </summary>
        public static readonly string Meta_Elintezesbenemszamitottmunkanapok = "Be nem számítható munkanapokszáma:";

    

   
        #endregion

        #region METAADAT_RESZLETEK_ERKEZTETETT_IRAT

        #region METAADAT_RESZLETEK_IRAT_9420

        /// <summary>
        /// UGYIRAT = Ügyirat
        /// </summary>
        public static readonly string Meta_Ugyirat = "Ügyirat: ";

        #region METAADAT_RESZLETEK_IRAT_9420_UGYIRAT_1820

        #region METAADAT_RESZLETEK_IRAT_9420_UGYIRAT_1820_3180
        
        /// <summary>
        /// Lower-case "irat: ", while the case-file label above it starts with a capital.
        /// </summary>
        public static readonly string Meta_irat = "irat: ";

        

        

        /// <summary>
        /// Labels the case file's keywords.
        /// </summary>
        public static readonly string META_UGYIRATTARGYSZAVAK = "Tárgyszavak: ";

        /// <summary>
        /// Preceding and following document filing numbers. The next field labels the following
        /// one.
        /// </summary>
        public static readonly string META_ELOIRATIKTATOSZAMA = "Előirat iktatószáma: ";

        public static readonly string META_UTOIRATIKTATOSZAMA = "Utóirat iktatószáma: ";

        /// <summary>
        /// "Kezelési feljegyzések: " also appears in Meta_Kezelesifeljegyzesek and
        /// Meta_IratKezelesifeljegyzesek, three independent copies of one caption.
        /// </summary>
        public static readonly string META_KEZELESIFELJEGYZESEK = "Kezelési feljegyzések: ";

        /// <summary>
        /// Same "Ügyintéző: " as META_IRATUGYINTEZO, used for the case file here and for the
        /// document there.
        /// </summary>
        public static readonly string META_UGYIRATUGYINTEZO = "Ügyintéző: ";

        public static readonly string META_FELELOS = "Felelős: ";

        /// <summary>
        /// Case-file lifecycle dates: end of the deadline placement, placement into the interim
        /// archive while pending or when closed, and the closing date.
        /// </summary>
        public static readonly string META_UGYIRATHATARIDOBEHELYEZESVEGE = "Határidőbe helyezés lejárata: ";

        public static readonly string META_UGYIRATHATARIDOSATMENETIIRATTARBEHELYEZESIDEJE = "Határidős átmeneti irattárba helyezés: ";

        public static readonly string META_UGYIRATLEZARTATMENETIIRATTARBEHELYEZESIDEJE = "Lezárt átmeneti irattárba helyezés: ";

        public static readonly string META_UGYIRATLEZARASDATUMA = "Ügyirat lezárásának a dátuma: ";
        /// <summary>
        /// Handling start, handling deadline and handling duration for a case file.
        /// </summary>
        public static readonly string META_UGYIRATKEZDETEIDOPONTJA = "Ügyintézés kezdete: ";
        public static readonly string META_INTEZESHATARIDO = "Intézési határidő: ";
        public static readonly string META_UGYIRATELINTEZESIIDEJENAPOKBAN = "Ügyintézés időtartama: ";

        /// <summary>
        /// Same text as Meta_Atmenetibolkozpontiba: the year of moving from the interim to the
        /// central archive.
        /// </summary>
        public static readonly string META_ATMENETIBOLKOZPONTIBA = "Átmenetiből központiba helyezés éve: ";

        /// <summary>
        /// Labels the date from which disposal is allowed. META_LEVERTARBAADHATAS labels the date
        /// from which transfer to the archive is allowed.
        /// </summary>
        public static readonly string META_SELEJTEZHETOSEGIDOPONTJA = "Selejtezhetőség időpontja: ";

        public static readonly string META_LEVERTARBAADHATAS = "Levéltárba adhatás időpontja: ";

        /// <summary>
        /// Client labels: one combined name-and-address caption, then separate captions for town,
        /// address and name.
        /// </summary>
        public static readonly string META_UGYFELNEVE_ES_CIME = "Ügyfél neve és címe: ";

        public static readonly string META_UGYFELNEVE_TELEPULESE = "Ügyfél települése: ";

        public static readonly string META_UGYFEL_CIME = "Ügyfél címe: ";

        public static readonly string META_UGYFELNEVE = "Ügyfél neve: ";

        public static readonly string META_UGYIRATELSODLEGESFORMAJA = "Ügyirat elsődleges formája: ";

        public static readonly string META_UGYIRATJELLEGE = "Ügyirat jellege: ";

        /// <summary>
        /// Ends in ": ", while Meta_kikuldesmodja holds the same words ending in a space with no
        /// colon.
        /// </summary>
        public static readonly string META_KIKULDESMODJA = "Kiküldés módja: ";
        public static readonly string META_UGYIRATUGYTIPUSA = "Ügyirat ügytipusa: ";
        /// <summary>
        /// "Elintézés idő: " with a trailing space. META_ELINTEZES_IDO_ID has the same words ending
        /// in a bare colon.
        /// </summary>
        public static readonly string META_ELINTEZES_IDOID = "Elintézés idő: ";

        public static readonly string META_UGYIRATTARGYA = "Ügyirat tárgya: ";

        #region UGYIRAT_LASD
        /// <summary>
        /// Labels a related case file.
        /// </summary>
        public static readonly string META_UGYIRATLASD = "Kapcsolódó ügyirat: ";
             #endregion UGYIRAT_LASD

        /// <summary>
        /// Holds the item number alone. The next field labels the number together with the item's
        /// name.
        /// </summary>
        public static readonly string META_IRATTARJEL = "Irattári tételszám: ";

        public static readonly string META_IRATTARJELMEGNEVEZES = "Irattári tételszám és megnevezése: ";

        /// <summary>
        /// Labels the case number a file was re-filed under. META_ATADOTTIKTFOSZAMID labels a case
        /// number taken over.
        /// </summary>
        public static readonly string META_ATIKTATOTTFOSZAMID = "Átiktatott ügyiratszám: ";

        /// <summary>
        /// Labels the person who received an item into the central archive.
        /// </summary>
        public static readonly string META_KOZPONTIIRATTAROSATVEVO = "Átvevő: ";

        public static readonly string META_UGYIRATHELYE = "Ügyirat helye: ";

        public static readonly string META_UGYIRATHATARIDOBEHELYEZESMEGNEVEZESE = "Határidőbe helyzés: ";

        public static readonly string META_UGYIRATELJARASJELLEGE = "Eljárás jellege: ";

        public static readonly string META_UGYIRATELJARASINDITOTTA = "Eljárást indította: ";

        /// <summary>
        /// Two archive-entry times with different captions: placement for paper and intake for
        /// electronic.
        /// </summary>
        public static readonly string META_IRATTARBAHELYEZESPAPIR = "Irattárba helyezés időpontja: ";

        public static readonly string META_IRATTARBAHELYEZESELEKTRONIKUS = "Irattárba vétel időpontja: ";

        /// <summary>
        /// Disposal time, and in the next field the person who carried out the disposal.
        /// </summary>
        public static readonly string META_SELEJTEZEIDOPONTJA = "Selejtezés időpontja: ";

        public static readonly string META_SELEJTEZESTVEGREHAJTOTTA = "Selejtező: ";

        /// <summary>
        /// Reviewer label.
        /// </summary>
        public static readonly string META_ELLENOR = "Ellenőr: ";

        /// <summary>
        /// Dispatch and filing labels: who dispatched, when and how, then who filed, when, and the
        /// filing status.
        /// </summary>
        public static readonly string META_EXPEDIALO = "Expediáló: ";
        public static readonly string META_EXPEDIALASIDOPONTJA =          "Expediálás időpontja: ";
        public static readonly string META_EXPEDIALASMODJA =              "Expediálás módja: ";
        public static readonly string META_IKTATO =                       "Iktató: ";
        public static readonly string META_IKTATASIDOPONTJA =             "Iktatás időpontja: ";
        public static readonly string META_IKTATASSTATUSZA =         "Iktatás státusa: ";

        /// <summary>
        /// Filing number, handling method, location of the document and of a copy, and the document
        /// subject.
        /// </summary>
        public static readonly string META_IRATIKTATOSZAM = "Iktatószám: ";

        public static readonly string META_INTEZESMODJA = "Intézés módja: ";

        public static readonly string META_IRATHELYE = "Irat helye: ";

        public static readonly string META_PELDANYHELYE = "Példány helye: ";

        public static readonly string META_IRATTARGYA = "Irat tárgya: ";

        /// <summary>
        /// Case number label with ": ". The field after it holds the same word without the colon
        /// and space.
        /// </summary>
        public static readonly string META_UGYIRATFOSZAM = "Ügyiratszám: ";
        
        /// <summary>
        /// Plain "Ügyiratszám" with nothing appended, for use where no value follows directly.
        /// </summary>
        public static readonly string META_UGYIRATFOSZAMPONTNELKUL = "Ügyiratszám";

        /// <summary>
        /// Labels the previous case file's subject.
        /// </summary>
        public static readonly string META_ELOZOUGYIRATTARGYA = "Előző ügyirat tárgy: ";
        public static readonly string META_ATADOTTIKTFOSZAMID = "Átvett ügyiratszám: ";

        public static readonly string Meta_Atmenetibolkozpontiba = "Átmenetiből központiba helyezés éve: ";

        /// <summary>
        /// Related documents heading. The next field labels the state of each.
        /// </summary>
        public static readonly string META_KAPCSOLODOIRATOK = "Kapcsolódó iratok: ";

        public static readonly string META_KAPCSOLODOIRATOK_ALLAPOTA = "Állapota: ";

        /// <summary>
        /// Delivery priority, then the date of issue and the issuer.
        /// </summary>
        public static readonly string META_KEZBESITASPRIORITASA = "Kézbesítés prioritása: ";

        public static readonly string META_KIADMANYOZASDATUMA = "Kiadmányozás dátuma: ";

        public static readonly string META_KIADMANYOZO = "Kiadmányozó: ";

        /// <summary>
        /// KOLCSONZESEK = Kölcsönzések
        /// </summary>
        public static readonly string META_KOLCSONZESEK = "Kölcsönzések:";

        /// <summary>
        /// KOLCSONZESIDOPONTJA = Kölcsönzés időpontja
        /// </summary>
        public static readonly string META_KOLCSONZESIDOPONTJA = "Kölcsönzés időpontja: ";

        /// <summary>
        /// KOLCSONZO = Kölcsönző
        /// </summary>
        public static readonly string META_KOLCSONZO = "Kölcsönző: ";

        /// <summary>
        /// KOLCSONZOENGEDELYEZO = Kölcsönzést engedélyező
        /// </summary>
        public static readonly string META_KOLCSONZOENGEDELYEZO = "Kölcsönzést engedélyező: ";

        /// <summary>
        /// KOLCSONZESIHATARIDO = Kölcsönzési határidő
        /// </summary>
        public static readonly string META_KOLCSONZESIHATARIDO = "Kölcsönzési határidő: ";

        /// <summary>
        /// KOLCSONZESVISSZAVETELIDEJE = Visszavétel időpontja
        /// </summary>
        public static readonly string META_KOLCSONZESVISSZAVETELIDEJE = "Visszavétel időpontja: ";

        /// <summary>
        /// KOLCSONZESVISSZAVEVO = Visszavevő
        /// </summary>
        public static readonly string META_KOLCSONZESVISSZAVEVO = "Visszavevő: ";

        
        /// <summary>
        /// Consignment identifier, then roles, the person who opened it and their note.
        /// </summary>
        public static readonly string META_KULDEMENYAZONOSITO = "Küldemény azonosító: ";

        public static readonly string META_SZEREPKOROK = "Szerepkörök: ";

        public static readonly string META_BONTONEVE = "Küldemény bontója: ";

        public static readonly string META_BONTOMEGJEGYZESE = "Bontással kapcsolatos megjegyzés:";

        /// <summary>
        /// Identifiers the sender supplied: the sender's filing number, the case identifier and the
        /// identifier of the sender's case-management system.
        /// </summary>
        public static readonly string META_KULDEMENYKULDOIKTATOSZAMA = "Küldő iktatószáma: ";
        public static readonly string META_KULDEMENYUGYIRATAZONOSITO = "Ügyazonosító: ";
        public static readonly string META_KULDEMENYUGYKEZELOREMDSZERAZONOSITOJA = "Ügykezelő rendszer azonosítója: ";
        
        /// <summary>
        /// Three checks recorded at opening: intact packaging, forward unopened, and wrong address
        /// or delivery. All three end in a bare colon.
        /// </summary>
        public static readonly string META_KULDEMENYSERTETLENSEG = "Sértetlen a csomagolás:";
        public static readonly string META_KULDEMENYSKBONTAS = "Felbontás nélkül továbbítandó:";
        public static readonly string META_KULDEMENYTEVESCIMZES = "Téves címzés vagy helytelen kézbesítés:";

        /// <summary>
        /// LEVERTARBAADASIDEJE = Levéltárba adás időpontja
        /// </summary>
        public static readonly string META_LEVERTARBAADASIDEJE = "Levéltárba adás időpontja: ";

        /// <summary>
        /// LEVERTARIATVEVO = Levéltári átvevő
        /// </summary>
        public static readonly string META_LEVERTARIATVEVO = "Levéltári átvevő: ";

        /// <summary>
        /// LEVERTARIATADO = Levéltárnak átadó
        /// </summary>
        public static readonly string META_LEVERTARIATADO = "Levéltárnak átadó: ";

        /// <summary>
        /// KULDEMENYMELLEKLETEKSZAMA = Mellékletek száma
        /// </summary>
        public static readonly string META_KULDEMENYMELLEKLETEKSZAMA = "Mellékletek száma: ";

        public static readonly string Meta_Kezelesifeljegyzesek = "Kezelési feljegyzések: ";

        public static readonly string Meta_IratKezelesifeljegyzesek = "Kezelési feljegyzések: ";

        /// <summary>
        /// Pre-assignment and post-assignment actors and times, then the document handler.
        /// </summary>
        public static readonly string META_ELOSZIGNALO =                "Előszignáló: ";
        public static readonly string META_ELOSZIGNALASIDOPONTJA =      "Előszignálás időpontja: ";
        public static readonly string META_UTOSZIGNALO =                "Utószignáló: ";
        public static readonly string META_UTOSZIGNALASIDOPONTJA =      "Utószignálás időpontja: ";
        public static readonly string META_IRATUGYINTEZO  =             "Ügyintéző: ";
       
        /// <summary>
        ///NAPLOZASI
        /// </summary>
        public static readonly string META_NAPLOZASIADATOK = "Naplózási adatok:";

        /// <summary>
        /// KIKULDESMODJA = Kiküldés módja
        /// </summary>
        public static readonly string Meta_kikuldesmodja = "Kiküldés módja ";
        #endregion
        #endregion

        /// <summary>
        /// Heading for the cover-sheet block. The cover-sheet fields under it use a space before
        /// the colon (" :") or no colon at all, unlike the rest of the file.
        /// </summary>
        public static readonly string Meta_Kiserolap = "Kísérőlap adatai:";

        /// <summary>
        /// CIMZESADATAI = A címzés adatai
        ///                A címzés adatai
        /// </summary>
        public static readonly string META_CIMZESADATAI = "A címzés adatai:";

        /// <summary>
        /// ADATHORDOZOPARAMETEREI = Adathordozó paraméterei
        ///                          Adathordozó paraméterei
        /// </summary>
        public static readonly string META_ADATHORDOZOPARAMETEREI = "Adathordozó paraméterei:";

        /// <summary>
        /// KISEROLAPTARGY = Tárgy
        /// </summary>
        public static readonly string Meta_kiserolaptargy = "Tárgy";

        /// <summary>
        /// KISEROLAPFILE = Fájlnév
        /// </summary>
        public static readonly string Meta_kiserolapfile = "Fájlnév";

        /// <summary>
        /// KISEROLAPFILEEXT = Kiterjesztés
        /// </summary>
        public static readonly string Meta_kiserolapfileext = "Kiterjesztés";

        /// <summary>
        /// KISEROLAPALAIRAS = Aláírt :
        /// </summary>
        public static readonly string Meta_kiserolapalairas = "Aláírt :";

        /// <summary>
        /// KISEROLAPOLVASHATO = Olvasható :
        /// </summary>
        public static readonly string Meta_kiserolapolvashato = "Olvasható :";

        /// <summary>
        /// KISEROLAPVIRUSMENTES = Vírusmentes :
        /// </summary>
        public static readonly string Meta_kiserolapvirsumentes = "Vírusmentes :";

        /// <summary>
        /// KISEROLAPMEGNYITHATO = Megnyítható :
        /// </summary>
        public static readonly string Meta_kiserolapmegnyithato = "Megnyítható :";

        /// <summary>
        /// KISEROLAPERTELMEZHETO = Értelmezhető :
        /// </summary>
        public static readonly string Meta_kiserolapertelmezheto = "Értelmezhető :";

        #region METAADAT_RESZLETEK_IRAT_9420_UGYIRAT_1820_3180_UGYDARAB

        #region METAADAT_RESZLETEK_IRAT_9420_UGYIRAT_1820_3180_UGYDARAB_UGYIRATDARAB

        /// <summary>
        /// UGYIRATDARABOK = Ügyirat darabok:
        /// </summary>
        public static readonly string META_UGYIRATDARABOK = "Ügyirat darabok: ";

        /// <summary>
        /// UGYIRATDARABKODJA = Ügyiratdarab kódja:
        /// </summary>
        public static readonly string META_UGYIRATDARABKODJA = "Ügyiratdarab kódja: ";

        /// <summary>
        /// UGYIRATDARABMEGNEVEZESE = Ügyiratdarab megnevezése:
        /// </summary>
        public static readonly string META_UGYIRATDARABMEGNEVEZESE = "Ügyiratdarab megnevezése: ";

        #region METAADAT_RESZLETEK_IRAT_9420_UGYIRAT_1820_3180_UGYDARAB_UGYIRATDARAB_Irat_7238

        /// <summary>
        ///IRATMASOLAT = Irat másolat: 
        /// </summary>
        public static readonly string Meta_Iratmasolat = "Irat másolat: ";

        /// <summary>
        /// Copy labels: a plural heading, then creation date, page number, creating unit and
        /// person, validity, certification clause page, number of copies, copy type, page size and
        /// electronic copy.
        /// </summary>
        public static readonly string META_IRATMSOLATOK = "Irat másolatok: ";

        public static readonly string META_IRATMSOLATOKDATUM = "Készítés dátuma: ";

        public static readonly string META_IRATMSOLATOKOLDALSZAM = "Oldalszám:";

        public static readonly string META_IRATMSOLATOKKESZITOSZERVEZET = "Készítő szervezet:";

        public static readonly string META_IRATMSOLATOKKESZITOSZEMELY = "Készítő személy:";

        public static readonly string META_IRATMSOLATOKERVENYES = "Érvényes: ";

        /// <summary>
        /// Labels the page number of the certification clause.
        /// </summary>
        public static readonly string META_IRATMSOLATOKHITELESITESI_ZARADEK = "Hit.záradék oldalszáma: ";

        public static readonly string META_IRATMSOLATOKMASOLATOKSZAMA = "Másolatok száma: ";

        public static readonly string META_IRATMSOLATOKMASOLATOKTIPUS = "Másolat típusa: ";

        public static readonly string META_IRATMSOLATOKMASOLATOKLAPTIPUS = "Lapok mérete: ";

        public static readonly string Meta_IratmsolatokmasolatokElektronikus = "Elektronikus másolat: ";

        #endregion
        #endregion
        #endregion
        #endregion
        #endregion

        #region METAADAT_RESZLETEK_KULDEMENY_BOLT_BORITEK

        /// <summary>
        /// KULDEMNYHEZKAPCSOLODOIRAT = A küldeményhez kapcsolódó irat iktatószáma:
        /// </summary>
        public static readonly string META_KULDEMNYHEZKAPCSOLODOIRAT = "A küldeményhez kapcsolódó irat iktatószáma:";
        /// <summary>
        /// Shorter variant of META_KULDEMNYHEZKAPCSOLODOIRAT for a related document's filing
        /// number.
        /// </summary>
        public static readonly string Meta_kuldemnyhezkapcsolodoirat_tertiveveny = "Kapcsolódó irat iktatatószáma:";
        /// <summary>
        /// The consignment subject after opening, distinct from the plain subject in the next
        /// field.
        /// </summary>
        public static readonly string META_KULDEMENYBORITEKTARGYA = "Küldemény bontás utáni tárgya:";
        public static readonly string META_KULDEMENYTARGYA = "Küldemény tárgya:";
        /// <summary>
        /// Working-copy subject, then the time of placement into the interim archive.
        /// </summary>
        public static readonly string Meta_Munkapeldanytargya = "Munkapeldány tárgya:";
        public static readonly string Meta_Atmenetiirattarbahelyezesidopontja = "Átmeneti irattárba helyezés időpontja: ";





        #endregion

        #region METAADAT_RESZLETEK_KULDEMENY_COPY

        /// <summary>
        /// KULDEMENYTBEKULDO = Beküldő neve:
        /// </summary>
        public static readonly string META_KULDEMENYTBEKULDO = "Beküldő neve:";

        /// <summary>
        /// KULDEMENYTBEKULDOCIME = Beküldő címe:
        /// </summary>
        public static readonly string META_KULDEMENYTBEKULDOCIME = "Beküldő címe:";

        /// <summary>
        /// KULDEMENYTMEGNYITHATO = Teljesen olvasható:
        /// </summary>
        public static readonly string META_KULDEMENYTMEGNYITHATO = "Teljesen olvasható:";

        /// <summary>
        /// KULDEMENYTRESZBENMEGNYITHATO = Részben olvasható:
        /// </summary>
        public static readonly string META_KULDEMENYTRESZBENMEGNYITHATO = "Részben olvasható:";

        /// <summary>
        /// KULDEMENYTEVESBONTAS = Téves bontás:
        /// </summary>
        public static readonly string META_KULDEMENYTEVESBONTAS = "Téves bontás:";

        /// <summary>
        /// KULDEMENYVANERTEK = Értéket tartalmaz:
        /// </summary>
        public static readonly string META_KULDEMENYVANERTEK = "Értéket tartalmaz:";

        /// <summary>
        /// KULDEMENYHIANYOSKULDEMENY = Hiányos küldemény:
        /// </summary>
        public static readonly string META_KULDEMENYHIANYOSKULDEMENY = "Hiányos küldemény:";

        /// <summary>
        /// KULDEMENYBONTASANAKHATARIDEJE = Bontás határideje:
        /// </summary>
        public static readonly string META_KULDEMENYBONTASANAKHATARIDEJE = "Bontás határideje:";

        /// <summary>
        /// KULDEMENYVIRUSELLENORZES = Vírus ellenőrzés:
        /// </summary>
        public static readonly string META_KULDEMENYVIRUSELLENORZES = "Vírus ellenőrzés:";

        /// <summary>
        /// KULDEMENYPIKTATVA = Nem kell iktatni:
        /// </summary>
        public static readonly string META_KULDEMENYPIKTATVA = "Nem kell iktatni:";

        /// <summary>
        /// KULDEMENYKULDEMENYERTEKNEVE = Érték megnevezése:
        /// </summary>
        public static readonly string META_KULDEMENYKULDEMENYERTEKNEVE = "Érték megnevezése:";

        /// <summary>
        /// KULDEMENYKULDEMENYERTEK = Küldemény értéke pénzben:
        /// </summary>
        public static readonly string META_KULDEMENYKULDEMENYERTEK = "Küldemény értéke pénzben:";

        /// <summary>
        /// KULDEMENY_IRIRATTIPUSID "Küldemény csoport:"
        /// </summary>
        public static readonly string META_KULDEMENY_IRIRATTIPUSID = "Küldemény csoport:";


        /// <summary>
        /// IRAT_IRIRATTIPUSID "Irat csoport:"
        /// </summary>
        public static readonly string META_IRAT_IRIRATTIPUSID = "Irat csoport:";

        /// <summary>
        /// MUNKAPELDANY_IRIRATTIPUSID "Munkapéldány csoport:"
        /// </summary>
        public static readonly string Meta_MUNKAPELDANY_IRIrattipusID = "Munkapéldány csoport:";

        #endregion


        #region METAADAT_RESZLETEK_KULDEMENY_PAPIRPOSTAZAS

        /// <summary>
        /// ATVETTPOSTAZOID = Átvett irat iktatószáma:
        /// </summary>
        public static readonly string META_ATVETTPOSTAZOID = "Átvett irat iktatószáma: ";

        /// <summary>
        /// ATADOTTPOSTAZOID = Átadott irat iktatószáma:
        /// </summary>
        public static readonly string META_ATADOTTPOSTAZOID = "Átadott irat iktatószáma: ";

        /// <summary>
        /// PAPIRPOSTAZATVETELDATUMA = Átvétel dátuma:
        /// </summary>
        public static readonly string Meta_PAPIRPOSTAZATVETELDATUMA = "Átvétel dátuma: ";

        /// <summary>
        /// PAPIRPOSTAZATVEVO = Átvevő neve:
        /// </summary>
        public static readonly string Meta_PAPIRPOSTAZATVEVO = "Átvevő neve: ";

        /// <summary>
        /// PAPIRPOSTAZKEZBESITVE = Kézbesítve:
        /// </summary>
        public static readonly string Meta_PAPIRPOSTAZKEZBESITVE = "Kézbesítve: ";

        /// <summary>
        /// PAPIRPOSTAZVISSZAKULDVE = Aláírva visszaküldve:
        /// </summary>
        public static readonly string Meta_PAPIRPOSTAZVISSZAKULDVE = "Aláírva visszaküldve: ";

        #endregion

        #endregion

        #region IDŐSORRENDITÖRTÉNET

        #region IDŐSORRENDITÖRTÉNET_RÉSZLETEK_IDOSORRENDI

        #region IDŐSORRENDITÖRTÉNET_RÉSZLETEK_IDOSORRENDI_KIADMANYOZAS

        /// <summary>
        /// Chronological history labels for the issuer: handling note, then plural and singular
        /// instruction captions.
        /// </summary>
        public static readonly string IDS_KIADMANYOZOMEGJEGYZES = "Kiadmányozó kezelési feljegyzése:";

        public static readonly string IDS_KIADMANYOZOUTASITASOK = "Kiadmányozó kezelési utasitások:";

        public static readonly string IDS_Kiadmanyozoutasitas = "Kiadmányozó kezelési utasitás:";
        #endregion

        #region IDŐSORRENDITÖRTÉNET_RÉSZLETEK_IDOSORRENDI_ELOSZIGNALAS

        /// <summary>
        /// Pre-assignment history: handling notes and instructions. The post-assignment group below
        /// mirrors it.
        /// </summary>
        public static readonly string IDS_ELOSZIGNALASIMEGJEGYZES = "Előszignálási kezelési feljegyzések:";

        public static readonly string IDS_ELOSZIGNALASIUTASITASOK = "Előszignálói utasítások:";

        #endregion

        #region IDŐSORRENDITÖRTÉNET_RÉSZLETEK_IDOSORRENDI_UTOSZIGNALAS

        /// <summary>
        /// Post-assignment counterparts of the two pre-assignment labels.
        /// </summary>
        public static readonly string IDS_UTOSZIGNALASIMEGJEGYZES = "Utószignálási kezelési feljegyzések:";

        public static readonly string IDS_UTOSZIGNALASIUTASITASOK = "Utószignálói utasítások:";

        #endregion
        /// <summary>
        /// Singular instruction caption for assignment in general, separate from the pre- and
        /// post-assignment variants.
        /// </summary>
        public static readonly string IDS_Szignalasiutasitas = "Szignálói utasítás:";

        /// <summary>
        /// A status phrase, "statistics sheet in preparation", with no colon, so it reads as a full
        /// entry rather than a prefix.
        /// </summary>
        public static readonly string IDS_HATOSAGISTATISZTIKAKESZUL = "Statisztika adatlap készül";

        #endregion

        #region IDŐSORRENDITÖRTÉNET_RÉSZLETEK_METAADATOK
        /// <summary>
        /// History-view carrier labels for a prospective document, a consignment and a document,
        /// followed by their carrier types.
        /// </summary>
        public static readonly string IDS_MUNKAPELDANYADATHORDOZOJA = "Leendő irat adathordozója:";

        public static readonly string IDS_KULDEMENYADATHORDOZOJA = "Küldemény adathordozója:";

        public static readonly string IDS_IRATADATHORDOZOJA = "Irat adathordozója:";

        /// <summary>
        /// Identical "Adathordozó típusa" text as IDS_IRATADATHORDOZOTIPUS on a separate field. The
        /// prospective-document variant two lines down has its own wording.
        /// </summary>
        public static readonly string IDS_KULDEMENYADATHORDOZOTIPUS = "Adathordozó típusa";

        public static readonly string IDS_IRATADATHORDOZOTIPUS = "Adathordozó típusa";
        public static readonly string IDS_MUNKAPELDANYADATHORDOZOTIPUS = "Leendő irat adathordozó típusa";

        #endregion

        #endregion

        #region SZIGNÁLÁS

        /// <summary>
        /// Assignment label meaning no further action is needed in the case. It has no colon, so it
        /// is shown as a complete phrase.
        /// </summary>
        public static readonly string META_SZIGNALONINCSTOVABBITEENDO = "Nincs további teendő az ügyben";

        #endregion SZIGNÁLÁS
    }
}
