/*
 * Reads the application's reg.xml and Szervezet.xml files and turns them into objects the pages
 * use. Reg.readReg and readRegByModulJarasID scan reg.xml db entries and return ConnectionPeer
 * records for a module. toSession fills a Reg from one db entry plus its matching szervezet entry
 * and stores it in the session, and getCurrentReg reads it back. Szervezetek lists the szervezet
 * entries that are not marked deleted. Every file read goes through OpenDecodedFileText, which
 * returns the file text unchanged.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Web.UI;
using System.Xml; 

namespace kozszolgalati.pages.reg
{
    public class Reg
    {

        /// <summary>
        /// Session key under which toSession stores the current Reg and getCurrentReg looks it up.
        /// </summary>
        private static readonly String SESSION_REG = "SESSION_REG";
        /// <summary>
        /// Module id that readReg and readRegByModulJarasID treat as matching every module, so any
        /// request for module 1 returns all module children.
        /// </summary>
        public static readonly int WINALL = 1;

        /// <summary>
        /// File names are appended directly to the application's physical path, which therefore
        /// must end with a directory separator.
        /// </summary>
        public static readonly String FILE_REG = "reg.xml";
        public static readonly String FILE_SZERV = "Szervezet.xml";

        /// <summary>
        /// Contact and heading values copied from the selected reg.xml db element by ReadAdatok;
        /// optional ones become empty strings when their attribute is absent.
        /// </summary>
        private String FullNev;
        private String Irsz;
        private String Telepules;
        private String Utca;
        private String Telkod;
        private String Telefon;
        private String Fax;
        private String Kirendeltseg;
        private String Vezeto;
        private String Email;
        private String Fejlec;

        /// <summary>
        /// Set only by the five-argument constructor; for a session Reg these stay null, while the
        /// ones built into Locations_data carry them.
        /// </summary>
        private String database_name;
        private String conn;

        /// <summary>
        /// The name attribute of the parent element of the matching szervezet in Szervezet.xml.
        /// </summary>
        private String location_name;

        private int SzervezetID;
        private String SzervezetNev;
        /// <summary>
        /// Every db entry in reg.xml with the same szervezetid as this one, including this entry
        /// itself, each built with the five-argument constructor.
        /// </summary>
        private List<Reg> Locations_data;
        private String IratmintaConnection;

        private String jarasconnection;
        private String mainconnection;

        private String jaras_irsz;
        private String jaras_telep;
        private String jaras_kozterulet;
        private String jaras_telefon;
        private String jaras_fax;
        

        /**
         * Konstruktor az adatbázishoz kapcsolódáshoz ( csak a szükséges paraméterek )
         * */
        public Reg(String FullNev, String database_name, String conn, String jarasconnection, String mainconnection)

        {
            this.FullNev = FullNev;
            this.database_name = database_name;
            this.conn = conn;

            this.jarasconnection = jarasconnection;
            this.mainconnection = mainconnection;
        }

        /**
         * Konstruktor a Kliens felületen található elérhetőségek és a Szervezetek megadásához
         * */
        public Reg()
        {
        }

        public String getJarasConnection()
        {
            return jarasconnection;
        }

        public String getMainConnection()
        {
            return mainconnection;
        }
 
        public String getFullNev()
        {
            return FullNev;
        }

        public String getIrsz()
        {
            return Irsz;
        }

        public String getTelepules()
        {
            return Telepules;
        }

        public String getUtca()
        {
            return Utca;
        }

        /// <summary>
        /// Joins postcode, settlement and street with single spaces, e.g. "1011", "Budapest", "Fő
        /// utca 1" gives "1011 Budapest Fő utca 1"; null parts appear as empty text.
        /// </summary>
        public String getCim()
        {
            return String.Format("{0} {1} {2}", getIrsz(), getTelepules(), getUtca());
        }

        public String getTelKod()
        {
            return Telkod;
        }

        public String getdatabase_name()
        {
            return database_name;
        }

        public String getConnection()
        {
            return conn;
        }

        public String getLocation_name()
        {
            return location_name;
        }

        public String getSzervezetNev()
        {
            return SzervezetNev;
        }
        public String getTelefon()
        {
            return Telefon;
        }

        public String getFax()
        {
            return Fax;
        }

        public String getKirendeltseg()
        {
            return Kirendeltseg;
        }

        public String getJarasVezeto()
        {
            return Vezeto;
        }

        public String getJarasEmail()
        {
            return Email;
        }

        public String getFejlec()
        {
            return Fejlec;
        }

        public String getJarasIrsz()
        {
            return jaras_irsz;
        }
 
        public String getJarasTelepules()
        {
            return jaras_telep;
        }  
        public String getJarasKozterulet()
        {
            return jaras_kozterulet;
        }  
        public String getJarasTelefon()
        {
            return jaras_telefon;
        }  
        public String getJarasFax()
        {
            return jaras_fax;
        }
        /// <summary>
        /// Same joining as getCim, but over the values read from Szervezet.xml instead of reg.xml.
        /// </summary>
        public String getJarasCim()
        {
            return getJarasIrsz() + " " + getJarasTelepules() + " " + getJarasKozterulet();
        } 
 
        public int getSzervezetID()
        {
            return SzervezetID;
        }

        public List<Reg> getLocations_data()
        {
            return Locations_data;
        }

        public String getIratmintaConnection()
        {
            return IratmintaConnection;
        }
        
        /// <summary>
        /// Returns null when toSession has not run for this session, since a missing session key
        /// yields null and casting null succeeds.
        /// </summary>
        public static Reg getCurrentReg(Page page)
        {
            return (Reg)page.Session[SESSION_REG];
        }

        public static List<ConnectionPeer> readReg(Page page, int smodul)
        {
            List<ConnectionPeer> ret = readReg(page.Request.PhysicalApplicationPath, smodul);
            return ret;
        }


        /*
         * Lekérdezi a smodul(modulazonosító) -hoz társított összes connconfigot
         * */
        public static List<ConnectionPeer> readReg(String serverpath, int smodul)
        {
            // Builds one peer per matching module child, not per db element, so a db entry can
            // appear several times in a row; callers skip consecutive repeats by index.
            List<ConnectionPeer> ret = new List<ConnectionPeer>();
            String fullfilename = serverpath + FILE_REG;
            var xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(OpenDecodedFileText(fullfilename));
            bool isIt = true;
            // Probes conn values 0 through 599 one at a time with XPath, so entries with a conn
            // value outside this range are not returned, and results come out in ascending conn
            // order.
            for (int EntityConn = 0; EntityConn < 600; EntityConn++)
            {
                XmlNode node = xmlDoc.SelectSingleNode(String.Format("//db[@conn={0}]", EntityConn));
                isIt = (node != null);
                if (isIt)
                {
                    String EntityName = node.Attributes["name"].Value;
                    int EntitySzervezet_ID = Int32.Parse(node.Attributes["szervezetid"].Value);

                    foreach (XmlNode children in node)
                    {
                        String modul = children.Attributes["id"].Value;
                        // Example: db conn=3 with children id=2 and id=5; smodul 5 adds one peer
                        // with index 3, while smodul WINALL adds two peers both with index 3.
                        if (modul == smodul.ToString() || smodul == WINALL)
                        {
                            ret.Add(new ConnectionPeer(EntityConn, EntityName, EntitySzervezet_ID));
                        }
                    }
                }

            }
            return ret;
        }

        public static List<ConnectionPeer> readRegByModulSzervID(Page page, int smodul, int SzervID)
        {
            // Delegates to readRegByModulJarasID with the application path, passing the
            // organization id through.
            return readRegByModulJarasID(page.Request.PhysicalApplicationPath, smodul, SzervID);
        }

        /*
         * Lekérdezi a smodul(modulazonosító) -hoz társított összes connconfigot
         * */
        public static List<ConnectionPeer> readRegByModulJarasID(String serverpath, int smodul, int SzervID)
        {
            List<ConnectionPeer> ret = new List<ConnectionPeer>();
            String fullfilename = serverpath + FILE_REG;
            var xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(OpenDecodedFileText(fullfilename));
            bool isIt = true;
            for (int EntityConn = 0; EntityConn < 600; EntityConn++)
            {
                XmlNode node = xmlDoc.SelectSingleNode(String.Format("//db[@conn={0}]", EntityConn));
                isIt = (node != null);
                if (isIt)
                {
                    String EntityName = node.Attributes["name"].Value;
                    int EntitySzervezet_ID = Int32.Parse(node.Attributes["szervezetid"].Value);

                    // A SzervID of -1 disables the organization filter, making this behave like
                    // readReg.
                    if (SzervID == EntitySzervezet_ID || SzervID == -1)
                    {
                        foreach (XmlNode children in node)
                        {
                            String modul = children.Attributes["id"].Value;
                            if (modul == smodul.ToString() || smodul == WINALL)
                            {
                                ret.Add(new ConnectionPeer(EntityConn, EntityName, EntitySzervezet_ID));
                            }
                        }
                    }
                }

            }
            return ret;
        }

        public void ReadAdatok(Page page, int index)
        {
            ReadAdatok(page.Request.PhysicalApplicationPath, index); 
        }

        /// <summary>
        /// Fills this instance from the db element whose conn equals index, then from the szervezet
        /// element whose id equals that entry's szervezetid. Required attributes such as fullnev,
        /// irsz, telepules, utca, telkod, conn, iratconnection and szervezetid throw when missing;
        /// optional ones are read in try blocks, where a missing attribute gives a null reference
        /// whose Value access throws and the catch stores an empty string.
        /// </summary>
        private void ReadAdatok(String serverpath, int index)
        {
            //Integrációhoz adatok
			var xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(OpenDecodedFileText(serverpath + FILE_REG));
            XmlNode node = xmlDoc.SelectSingleNode(String.Format("//db[@conn={0}]", index));

           
            this.FullNev = node.Attributes["fullnev"].Value;
            this.Irsz = node.Attributes["irsz"].Value;
            this.Telepules = node.Attributes["telepules"].Value;
            this.Utca = node.Attributes["utca"].Value;
            this.Telkod = node.Attributes["telkod"].Value;
            this.conn = node.Attributes["conn"].Value;
            try
            {
                this.Telefon = node.Attributes["telefon"].Value;
            }
            catch (Exception)
            {
                this.Telefon = string.Empty;
            }

            try
            {
                this.Fax = node.Attributes["fax"].Value;
            }
            catch (Exception) { this.Fax = string.Empty; };

            try
            {
                // Each asterisk in the kir attribute is replaced by the word Kirendeltség, so a
                // value like "Budai *" becomes "Budai Kirendeltség".
                this.Kirendeltseg = node.Attributes["kir"].Value.Replace("*", "Kirendeltség"); ;
            }
            catch (Exception) { this.Kirendeltseg = string.Empty; };

            try
            {
                // Same substitution for the heading, where an asterisk expands to "Járási
                // Gyámhivatala".
                this.Fejlec = node.Attributes["fejlec"].Value.Replace("*", "Járási Gyámhivatala"); ;
            }
            catch (Exception) { this.Fejlec = string.Empty; };

            
            this.IratmintaConnection = node.Attributes["iratconnection"].Value;

            // Szervezet azonosító
            this.SzervezetID = Int32.Parse(node.Attributes["szervezetid"].Value);

            // These two use an explicit null test, so a missing attribute leaves null rather than
            // an empty string.
            jarasconnection = node.Attributes["jarasconnection"] == null ? null : node.Attributes["jarasconnection"].Value;
            mainconnection = node.Attributes["mainconnection"] == null ? null : node.Attributes["mainconnection"].Value;

            // Lekérdezzük a többi kliens adatbázist is, ha az lehetséges
            this.Locations_data = new List<Reg>();
            // The sibling walk starts from the db element with conn 0, or conn 1 if there is none;
            // only that element and the siblings after it are visited.
            XmlNode node1 = xmlDoc.SelectSingleNode(String.Format("//db[@conn={0}]", 0));
            if (node1 == null)
            {
                node1 = xmlDoc.SelectSingleNode(String.Format("//db[@conn={0}]", 1));
            }

            for (; node1 != null; node1 = node1.NextSibling) {
                // Non-db siblings are skipped by name; a db sibling is kept only when its
                // szervezetid text equals this entry's id.
                if (node1 != null && node1.Name.Equals("db") && node1.Attributes["szervezetid"].Value.Equals(SzervezetID.ToString()))
                {
                    var bd = new SqlConnectionStringBuilder();
                    // The conn attribute is used as a position in the configured connection
                    // strings collection, and the database name is taken from that string's
                    // Initial Catalog.
                    bd.ConnectionString = ConfigurationManager.ConnectionStrings[Int32.Parse(node1.Attributes["conn"].Value)].ConnectionString;
                    Locations_data.Add(new Reg(
                        node1.Attributes["fullnev"].Value,
                        bd.InitialCatalog,
                        bd.ConnectionString,
                        node1.Attributes["jarasconnection"] == null ? null : node1.Attributes["jarasconnection"].Value,
                        node1.Attributes["mainconnection"] == null ? null : node1.Attributes["mainconnection"].Value)
                        );
                        
                }
            }

            //Szervezet xml-ből
            XmlDocument xmlDoc1 = new XmlDocument();
            xmlDoc1.LoadXml(OpenDecodedFileText(serverpath + FILE_SZERV));
            // Looks up the organization by id in Szervezet.xml; a missing id makes node2 null and
            // the next line throws.
            XmlNode node2 = xmlDoc1.SelectSingleNode(string.Format("//szervezet[@id={0}]",SzervezetID));  
            location_name = node2.ParentNode.Attributes["name"].Value; 
    
            SzervezetNev =  node2.Attributes["nev"].Value; 
            try
            {
                Vezeto = node2.Attributes["vezeto"].Value;
            }
            catch (Exception) { this.Vezeto = string.Empty; };
            try
            {
                Email = node2.Attributes["email"].Value;
            }
            catch (Exception) { this.Email = string.Empty; };

            try
            {
                jaras_irsz = node2.Attributes["irsz"].Value;
            }
            catch (Exception) { this.jaras_irsz = string.Empty; };

            try
            {
                jaras_telep = node2.Attributes["telepules"].Value;
            }
            catch (Exception) { this.jaras_telep = string.Empty; };
            try
            {
                jaras_kozterulet = node2.Attributes["kozterulet"].Value;
            }
            catch (Exception) { this.jaras_kozterulet = string.Empty; };
            try
            {
                jaras_telefon = node2.Attributes["telefon"].Value;
            }
            catch (Exception) { this.jaras_telefon = string.Empty; };
            try
            {
                jaras_fax = node2.Attributes["fax"].Value;
            }
            catch (Exception) { this.jaras_fax = string.Empty; };
        }

        /// <summary>
        /// Reads the whole file as text and passes it through DecodeText before it is parsed as
        /// XML.
        /// </summary>
        public static String OpenDecodedFileText(String xmlfile)
        {
            String text;
            using (StreamReader sr = new StreamReader(xmlfile))
            {
                text = sr.ReadToEnd();
                sr.Close();
            }
            return DecodeText(text);
        }
  
        /// <summary>
        /// Returns its argument unchanged, as does CodeText below.
        /// </summary>
        public static String DecodeText(String s)
        {
            return s;
        }


        public static String CodeText(String s)
        {
            return s;
        } 

        /// <summary>
        /// Creates a fresh Reg for the given conn index, loads it through ReadAdatok and replaces
        /// any Reg already in the session.
        /// </summary>
        public static void toSession(Page page, int conn_idx)
        {
            Reg reg = new Reg();
            reg.ReadAdatok(page, conn_idx);
            page.Session[SESSION_REG] = reg;
        }


    }

    /// <summary>
    /// One reg.xml db entry as returned by the readReg methods: its conn value, name and
    /// szervezetid.
    /// </summary>
    public class ConnectionPeer
    {
        public int index;
        public String name;
        public int SzervezetID;
        public ConnectionPeer(int index, String name, int SzervezetID)
        {
            this.index = index;
            this.name = name;
            this.SzervezetID = SzervezetID;
        }
 

        /// <summary>
        /// Returns the first peer with the given index; if none matches, indexing the empty array
        /// throws IndexOutOfRangeException.
        /// </summary>
        public static ConnectionPeer getByIndex(List<ConnectionPeer> peers, int index)
        {
            var ret = peers.Where(peer => peer.index == index).ToArray()[0];
            return ret;
        }
    }
     
    /// <summary>
    /// Loaded from Szervezet.xml at construction: the root szervezetek attributes plus one
    /// SzervezetElem per szervezet entry that is not marked deleted.
    /// </summary>
    public class Szervezetek
    {
        
        private List<SzervezetElem> elemek;
        public List<SzervezetElem> getElemek()
        {
            return elemek;
        }
        private String name;
        public String getName()
        {
            return name;
        }
        private String web;
        public String getWeb()
        {
            return web;
        }
        public String getDBTipus()
        {
            return dbtipus;
        }
        /// <summary>
        /// True only when the root log attribute equals "1"; log stays null, so this returns false,
        /// when no entry survives the loop that assigns it.
        /// </summary>
        public bool IsLog()
        {
            return log == "1";
        }
        
        private String dbtipus;
        private String log;

        public Szervezetek(Page page = null)
        {
            elemek = new List<SzervezetElem>();
            var xmlDoc = new XmlDocument();
            // Uses the hosting environment's physical path, so it works without a page.
            xmlDoc.LoadXml(Reg.OpenDecodedFileText(System.Web.Hosting.HostingEnvironment.ApplicationPhysicalPath + Reg.FILE_SZERV));
            XmlNode node = xmlDoc.SelectSingleNode("//szervezetek");
            name = node.Attributes["name"].Value;

            // dbtipus defaults to "0" and web to an empty string when their root attributes are
            // missing, because reading Value of a missing attribute throws and the catch supplies
            // the default.
            try
            {
                dbtipus = node.Attributes["dbtipus"].Value;
            }
            catch (Exception)
            {
                dbtipus = "0";
            }
            try
            {
                web = node.Attributes["web"].Value;
            }
            catch (Exception)
            {
                web = string.Empty;
            }
            // Starts at the first szervezet element and walks its following siblings, so all
            // entries are expected to sit under one parent.
            XmlNode snode = xmlDoc.SelectSingleNode("//szervezet");
            while (snode != null)
            {
                // Entries with del="1" are skipped entirely and never reach elemek.
                if (snode.Attributes["del"] != null && snode.Attributes["del"].Value == "1")
                {
                    snode = snode.NextSibling;
                    continue;
                }
                var e = new SzervezetElem();
                e.id = snode.Attributes["id"].Value;
                e.nev = snode.Attributes["nev"].Value;
                // vezeto and email are required here and throw when absent, unlike ReadAdatok,
                // which defaults them to empty strings.
                e.vezeto = snode.Attributes["vezeto"].Value;
                e.email = snode.Attributes["email"].Value;
                try
                {
                    e.telefon = snode.Attributes["telefon"].Value;
                }
                catch (Exception)
                {
                    // A missing telefon becomes a single space rather than an empty string.
                    e.telefon = " ";
                }
                try
                {
                    // Reads log from the root szervezetek element, not the current entry, so every
                    // kept entry assigns the same value.
                    log = node.Attributes["log"].Value;
                }
                catch (Exception)
                {
                    log = "0";
                }
                elemek.Add(e);
                snode = snode.NextSibling;
            }

        }
    }

    /// <summary>
    /// Plain data holder for one szervezet entry, filled field by field by the Szervezetek
    /// constructor.
    /// </summary>
    public class SzervezetElem
    {
        public String id;
        public String nev;
        public String vezeto;
        public String email;
        public String telefon;
    }
}
