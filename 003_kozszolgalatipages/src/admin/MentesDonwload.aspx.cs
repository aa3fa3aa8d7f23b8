/*
 * Backs up the application's own database on demand, lets the user download the backup file, and
 * shows a password for this installation taken from an encrypted table. On first load the database
 * name is kept in ViewState, and a connection string to the master catalog of the same server is
 * kept in Session. The backup and download handlers both read these values. OnEgyediMentes writes
 * the backup into the application's temp folder and reveals the download controls;
 * OnDownloadEgyediMentes streams that same file. The password button decrypts the table with
 * Decrypt and toggles whether the password is shown.
 */
namespace kozszolgalati.pages.admin
{
    using System;
    using System.Linq;
    using System.Text;
    using System.Data; 
    using System.Data.SqlClient;
    using kozszolgalati.pages.Szoc;
    using System.IO;
    using System.Security.Cryptography;

    public partial class MentesDonwload : System.Web.UI.Page
    {

        private WinIKSZ MyMasterPage;

        /// <summary>
        /// {0} is replaced by the database name in both the BACKUP target and the file name. INIT
        /// overwrites any backup sets already in the file, so each run replaces the previous copy.
        /// </summary>
        private string SQLBackup = @"
            BACKUP DATABASE [{0}] TO
            DISK = 'c:\BACKUP\EgyediMentes\{0}.dat'
             WITH
             NOFORMAT,
             INIT,
             NAME = 'Backup',
             NOREWIND,
             NOUNLOAD,
             SKIP
            ";
        
        private bool IsWebOnk
        {
            get
            {
                return 
                    Request.Url.AbsoluteUri.Contains("203.0.113.45") ||
                    Request.Url.AbsoluteUri.Contains("portal.example") ||
                    Request.Url.AbsoluteUri.Contains("localhost");
            }
        }

        /// <summary>
        /// Set only on first load and kept in Session; the getter throws if the session no longer
        /// holds the value.
        /// </summary>
        private string MasterConnection
        {
            set 
            { 
                this.Session["SESSION_MASTERCONN"] = value; 
            }
            get 
            {
                return this.Session["SESSION_MASTERCONN"].ToString(); 
            }
        }
        
        /// <summary>
        /// Kept in ViewState, so it survives only the postbacks of this page; the getter throws if
        /// the first load never set it.
        /// </summary>
        private string DataBase
        {
            set 
            { 
                this.ViewState["SESSION_BAKDB"] = value; 
            }
            get 
            { 
                return this.ViewState["SESSION_BAKDB"].ToString(); 
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            MyMasterPage = ((WinIKSZ)(this.Page.Master));
            MyMasterPage.initLeszarmazottData(true);
            MyMasterPage.getMasterControl().showButtons(false);

            if (!IsPostBack)
            {
                SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder(Fuggvenyek.ConnS_Func_Ret());
                DataBase = csb.InitialCatalog;
                csb.InitialCatalog = "master";
                MasterConnection  = csb.ConnectionString;
            }
            // Events are attached on every request so that clicks arriving on postback reach their
            // handlers.
            ILBMentes.setEvent(OnEgyediMentes);
            ILBEgyediSave.setEvent(OnDownloadEgyediMentes);
            ButtonShowPassword.Click += ButtonShowPassword_Click;
            
            PanelHetiMentes.Visible = false;
        }

        private bool PassShow
        {
            set { this.ViewState["PassShow"] = value; }
            // An unset value counts as true, so the first click shows the password.
            get { return this.ViewState["PassShow"] != null ? (bool) this.ViewState["PassShow"] : true;}
        }

        private void ButtonShowPassword_Click(object sender, EventArgs e)
        {
            if (PassShow)
            {
                // Removing the prefix leaves "8", which is compared with the decrypted first
                // column of each row.
                string ThisOffice = "webiksz8".Replace("webiksz", String.Empty);
                TextBoxPass.Text = String.Empty;
                // The loop does not stop at a match, so if several rows decrypt to the same
                // office, the last row's password is shown. Only the first and third columns are
                // decrypted.
                for (int i = 0; i < telepulesek.GetLength(0); i++)
                {
                    string GetOffice = MentesDonwload.Decrypt(telepulesek[i, 0]);
                    string GetPass = MentesDonwload.Decrypt(telepulesek[i, 2]);
                    if (GetOffice.Equals(ThisOffice))
                    {
                        TextBoxPass.Text = GetPass;
                    }
                }
                // An empty box here means no row matched, or the matching password decrypted to an
                // empty string; a notice is shown instead.
                if (String.IsNullOrEmpty(TextBoxPass.Text))
                {
                    TextBoxPass.Text = "Ehhez a településhez nincs megadva jelszó, kérje munkatársunktól a hozzáférést.";
                }
                ButtonShowPassword.Text = "A jelszó elrejtése";
            }
            else
            {
                ButtonShowPassword.Text = "A jelszó megjelenítése";
            }
            // Visibility uses the value before it is flipped: true shows the box, false hides it.
            // The flag is then inverted for the next click.
            TextBoxPass.Visible = PassShow;
            PassShow = !PassShow;
        }

        private void OnEgyediMentes(object sender, EventArgs e)
        {
            String sql = SQLBackup;
            // The default folder is replaced by the application's temp folder, the same folder
            // OnDownloadEgyediMentes reads from, so these two paths must change together.
            sql = sql.Replace("c:\\BACKUP\\EgyediMentes\\", Request.PhysicalApplicationPath + @"temp\");
            try
            {
                using (SqlConnection con = new SqlConnection(MasterConnection)) 
                {
                    con.Open();

                    SqlCommand cmd = new SqlCommand(String.Format(sql, DataBase), con);
                    cmd.ExecuteNonQuery();

                    con.Close();
                }
            }
            catch (Exception)
            {
                // Any failure shows the error text and returns early, leaving the download button
                // and panel hidden.
                LabelMentesKesz.Text = "A mentés során hiba történt!";
                LabelMentesKesz.Visible = true;
                return;
            }
            LabelMentesKesz.Text = "A mentés elkészült.";
            LabelMentesKesz.Visible = true;
            ILBEgyediSave.Visible = true;
            PanelDatDownl.Visible = true;
        }

        private void OnDownloadEgyediMentes(object sender, EventArgs e)
        {
            // The file name is rebuilt from DataBase, so it matches the backup file only while
            // both use the same value. Response.End stops page processing once the file has been
            // sent.
            string fileName = DataBase + ".dat";
            string filePath = Request.PhysicalApplicationPath + @"temp\";
            Response.ContentType = "text/plain";
            Response.AppendHeader("Content-Disposition", "attachment; filename=" + fileName);
            Response.TransmitFile(filePath + fileName);
            Response.End();
        }


        #region Dekódolás
        private static string PasswordHash = "PASSWORD_HASH_PLACEHOLDER";
        private static string SaltKey = "SALT_KEY_PLACEHOLDER";
        private static string VIKey = "IV_PLACEHOLDER16";
        
        /// <summary>
        /// Encrypts UTF-8 text with Rijndael in CBC mode and returns Base64. The 32-byte key is
        /// derived by Rfc2898DeriveBytes from PasswordHash and SaltKey, and the IV is the ASCII
        /// bytes of VIKey. Zero padding fills the last block with 0 bytes, so 5 bytes of text
        /// become one 16-byte block and a 24-character Base64 string.
        /// </summary>
        public static string Encrypt(string plainText)
        {
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);
            byte[] keyBytes = new Rfc2898DeriveBytes(PasswordHash, Encoding.ASCII.GetBytes(SaltKey)).GetBytes(32);
            var symmetricKey = new RijndaelManaged { Mode = CipherMode.CBC, Padding = PaddingMode.Zeros };
            var encryptor = symmetricKey.CreateEncryptor(keyBytes, Encoding.ASCII.GetBytes(VIKey));
            byte[] cipherTextBytes;
            using (var memoryStream = new MemoryStream())
            {
                using (var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                {
                    cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
                    cryptoStream.FlushFinalBlock();
                    // ToArray is taken after FlushFinalBlock so the padded last block is included;
                    // reading it earlier would leave that block out.
                    cipherTextBytes = memoryStream.ToArray();
                    cryptoStream.Close();
                }
                memoryStream.Close();
            }
            return Convert.ToBase64String(cipherTextBytes);
        }

        /// <summary>
        /// Reverses Encrypt with the same key and IV but with no padding removal, then strips the
        /// trailing NUL characters added by zero padding. Text that really ended in NUL loses those
        /// characters too. Input that is not Base64 throws in FromBase64String.
        /// </summary>
        public static string Decrypt(string encryptedText)
        {
            byte[] cipherTextBytes = Convert.FromBase64String(encryptedText);
            byte[] keyBytes = new Rfc2898DeriveBytes(PasswordHash, Encoding.ASCII.GetBytes(SaltKey)).GetBytes(32);
            var symmetricKey = new RijndaelManaged() { Mode = CipherMode.CBC, Padding = PaddingMode.None };

            var decryptor = symmetricKey.CreateDecryptor(keyBytes, Encoding.ASCII.GetBytes(VIKey));
            var memoryStream = new MemoryStream(cipherTextBytes);
            var cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read);
            // With no padding removed, the plaintext is never longer than the ciphertext, so a
            // buffer of that length is enough; decryptedByteCount limits the bytes that are
            // decoded.
            byte[] plainTextBytes = new byte[cipherTextBytes.Length];

            int decryptedByteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);
            memoryStream.Close();
            cryptoStream.Close();
            return Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount).TrimEnd("\0".ToCharArray());
        }

        /// <summary>
        /// Each row holds three Base64 strings in the form Decrypt expects.
        /// ButtonShowPassword_Click reads only the first and third columns.
        /// </summary>
        private string[,] telepulesek = new string[,] { 
        // Helység, Login, Jelszó
        { "WJLX+I4qfaa7wJyupM+7yA==", "8VvkGsq91Et4l9ym+S4MKA==", "CBPKhN81Qs2jYUDHCk2Ytw==" },
        { "kwsyIiGrITRrZqvh3ScqSA==", "547AYaoBAcM0eALjwuHPUA==", "ubPwuESldpG5CPnqvkGweg==" },
        { "mLnCRHxxUpP/HxRXau45ZA==", "I5vR0oSEeTho7pkdOWZ1Xw==", "tt4ZiWZ18mx7SP6AQGywOg==" },
        { "6aXWA2BK0+msEst5eXs11w==", "7mi4kRqtMydviHIEhTlZUw==", "aHYxxVLU9KYcm8iMYtnmDQ==" },
        { "MrTtI8HNVL4X+SS5kILS4A==", "KYcAn+/y30pE0+7jekdUMQ==", "ZikU9H+qoaKePpS5SQE7Zg==" },
        { "fssAZIbiJY4gvna0rAsZeA==", "REXwfiVktsaPVB1F52ExQg==", "Crd1rJsu4iKHJRaHf72Z+g==" },
        { "OrxGBQCPqi/5G/AFAVnDWA==", "xrok6cxNJQpcmMtwbu4sCA==", "qherZggUFd+yE8vtsY7CsA==" },
        { "6KZ7TL0G7140BkzcftUHNQ==", "9vwZIfgMawC7C/Yn0ZMMSw==", "flrQZmqk/xtlXJJW+ovAsg==" },
        { "q2wGhuqI48kqAREH2J+qug==", "cIjHFlB7NHtzpCUNMk2Dbg==", "vpkaP5x5WoBREFSHBDEpIA==" },
        { "hkrNfTYhG2ZxoMA5s2j8Zw==", "P1ezSQCFm8uC4bl7y9GGXw==", "7lb9zxKoIOzHefhHyGDD7w==" },
        { "cdNW5j+K0D0VJzB5X8x7uw==", "LrhrGfcjaW0MWeLym/byZZDqnhkPIOzSaCxVYTJ3I9U=", "7lb9zxKoIOzHefhHyGDD7w==" },
        { "pIh94WlxL2k0Cr9HNpshbA==", "R0hS/PlXX5aUa+nKZWJ8rg==", "2hQLooMOUUlLDOtBN5o8iA==" },
        { "SrXvKBFyvHZwuBDf+P1Ogw==", "UfIcijA5G1DKeDKZUpdACw==", "bjQIgASQfyskND39lYCeLA==" },
        { "5l2OwyCnBr/I0B2Tvghw2A==", "bcnzdVEGqjT+b8jE51Rt/w==", "yGOUAaW9oC/ZAe2gYNRLVA==" },
        { "ZZozn5qyeobA4x3DBd/+mA==", "iw3Kg5zzxXnT69KPvmG1kw==", "yGOUAaW9oC/ZAe2gYNRLVA==" },
        { "SEuE/5+kvZEXTMqL6asyuQ==", "gPphHT4ndEPyrM6Dp9rmDg==", "yGOUAaW9oC/ZAe2gYNRLVA==" },
        { "yOGkYJmzReLN51Ur2IW8Pg==", "xAe9qvRiV41/hBIXI5hrtw==", "/RP2MSVF1nfkfXMB8QN3yw==" },
        { "d1PDRZrVjYSRArrN2rd3zQ==", "NiusZTMdH0CSNVuYKg6tDQ==", "TQ0LB4wgMUz+uZ/cUXRI6Q==" },
        { "Jb+F8hBGpUxZgiEf+h64zg==", "EIHEna8X/FRsNh6x10nNkw==", "mdteMTN5Rq2tiHZq58p6lg==" },
        { "tO4vuc3vGoV42ob8RuhY7g==", "lxmin5PpcNwU4zAlkol9KA==", "sZWWAQxCPjIxsQSlrFE6iA==" },
        { "b9yZtZAENQ/7A7Mx8gLvqA==", "gkD+UJUmam3yZDFOFjax0g==", "Sm+Bd5g9LfWjniq791r9Wg==" },
        { "5ip+giinhPRF+BGXtUwzbA==", "lvAluanRy+H897nVoeM/Cg==", "N0SR11i6xOJpvEmOAzkL3A==" },
        { "upfZT6b8ZryMjXISSugnGA==", "A+1izBZo/AnmWxViPkUanQ==", "W1pEhDjZa1OZdVkOeieZFg==" },
        { "IgthaFmCoCs1vbeMMwSbew==", "rjteent8jnt2Sgqd7Z4BCg==", "X1ogMYUYaAKp8tsRAS+ASQ==" },
        { "mcl/bc6za4FZQK8k4YmObg==", "OCa7qjJS9ZlpLsp7zl+85g==", "xq9RhTjVnqR0O6nV1LTBxQ==" },
        { "G32QmwPcPfYHy8PEP+gLuw==", "+M6odUO61mAoJIAtBJ1h9w==", "cvHeS7TewiXNB33jvYAABg==" },
        { "BMGeFjntHxvqkY9pl/qe5w==", "aO7jtqEzGLbN55tyj2F2WA==", "Ba/ENTZknpCt1YqMiMRV1A==" },
        { "pi716i8Fex9jRXbFFbW3VQ==", "NktmlVeSl3UVnz5MDWhCbQ==", "2sB3mWqHvAR11FloE6Mx2w==" },
        { "+ej85CVUOgUB+cLeH/a9pA==", "JymMKDT056aKBYlaTSuNUQ==", "PO5f8VtYlPdpaQkbBO+arw==" },
        { "QCviGqpCnlJhfBxy3P3AVA==", "p/ZifyvvYVae7uCjisrvcQ==", "TIkY8XoF5j5YsoDkerCAkg==" },
        { "ceSwEI557nWnpzU6ih9gxg==", "kCA3ZImCHmzYD+qWxwrrMg==", "TIkY8XoF5j5YsoDkerCAkg==" },
        { "hqik7CzuLcCDoW+DvAzEXQ==", "eeR4Nc+l/I92b3oy2rM4Tg==", "TIkY8XoF5j5YsoDkerCAkg==" },

        };

        #endregion
    }
}
