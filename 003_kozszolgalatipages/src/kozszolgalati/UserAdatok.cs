/*
 * Matches the logged-in user to the AdmUser table and to the membership and role providers of the
 * session's connection. setModulAndUser uses bit masks to check whether the user covers the
 * requested module, and for modules where WinIKSZ.IsIratkezelo is true, also whether one of the
 * user's role groups does. It stores the granted code in the session or, when roles were found but
 * none grants the module, leaves the reason in a short-lived cookie. getAdmUser reads the user and
 * the linked DOLGOZO record into UserData. The static helpers find the provider that belongs to
 * the session's connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web.Security;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Script.Serialization;
using kozszolgalati.pages.Szoc;
using Microsoft.SqlServer.Server;
using kozszolgalati.pages;




namespace kozszolgalati
{
    /// <summary>
    /// Summary description for UserAdatok
    /// </summary>
    public class UserAdatok : System.Web.UI.Page, UA_InterFace
    {

        /// <summary>
        /// Returns true when access to module ModulId is granted. The name "admin", in any case,
        /// passes at once and sets no session code. ModulId must hold an integer, otherwise
        /// Int32.Parse throws.
        /// </summary>
        public bool setModulAndUser(String UserName, string ModulId, HttpResponse response)
        {

            if (UserName.ToLower().Equals("admin"))
                return true;

            SqlParameter[] Parameters = new SqlParameter[1];
            Parameters[0] = new SqlParameter("@username", SqlDbType.NVarChar, -1);
            Parameters[0].Value = UserName;



            // The name is compared with LIKE against the trimmed FelhNev, so % or _ in UserName
            // act as wildcards. An unknown user gives a null row and false.
            DataRow temp_Adm_User = Fuggvenyek.DBFuncs.getValueFromSql<DataRow>(
                "SELECT " +
                    "UserID,Modul " +
                "FROM AdmUser " +
                    "WHERE Rtrim(ltrim(FelhNev)) like @username", Parameters, null, false);

            if (temp_Adm_User == null)
                return false;

            String userId = temp_Adm_User["UserID"].ToString();

            int sessionAdminModulId;

            // A user without a Modul value counts as holding only bit 1.
            if (temp_Adm_User["Modul"] != System.DBNull.Value)
                sessionAdminModulId = Int32.Parse(temp_Adm_User["Modul"].ToString());
            else
                sessionAdminModulId = 1;

            SqlParameter[] Roleparameter = new SqlParameter[1];
            Roleparameter[0] = new SqlParameter("@user", SqlDbType.NVarChar, -1);
            Roleparameter[0].Value = userId;

            DataTable roles = null;

            if (WinIKSZ.IsIratkezelo(ModulId))
            {
                // getValueFromSql returns null for an empty result, so a user with no role groups
                // skips the role loop and is checked by the else branch on the user's Modul alone.
                roles = Fuggvenyek.DBFuncs.getValueFromSql<DataTable>(
                    "SELECT * FROM (" +
                       "SELECT CsoportID FROM AdmSzerepkor WHERE UserID=@user" +
                    ") szerepkor LEFT OUTER JOIN AdmCsoport ON szerepkor.CsoportID=AdmCsoport.CsoportID", Roleparameter);
            }


            if (roles != null)
            {
                foreach (DataRow row in roles.Rows)
                {
                    if (row["Modul"] != System.DBNull.Value)
                    {
                        int rolesId = Int32.Parse(row["Modul"].ToString());

                        // The AND keeps only the bits shared by the user's mask, the group's mask
                        // and the requested module. Equality with ModulId means every bit of the
                        // module is present. Example: user 7, group 6, module 2 gives 7 & 6 & 2 =
                        // 2, which is granted.
                        int csoportModulEred = sessionAdminModulId & rolesId & Int32.Parse(ModulId);

                        if (csoportModulEred == Int32.Parse(ModulId))
                        {



                            // Bit 1 is always added to the stored code. In the example above the
                            // session gets 2 | 1 = 3.
                            Session[KSZH_Future.SESSION_MODUL_CODE] = csoportModulEred | 1;


                            return true;
                        }

                    }
                }

                // When no group grants access, the message tells a user missing from the module
                // apart from one whose role is not enough. The cookie expires after 20 seconds.
                if ((sessionAdminModulId & Int32.Parse(ModulId)) != Int32.Parse(ModulId))
                {
                    response.Cookies[Default.COOCKIE_WEBIKSZERRORMESSAGE][Default.COOCKIE_NINCSMODUL] = "A felhasználó nincs benne az adott modulban!";
                }
                else
                {
                    response.Cookies[Default.COOCKIE_WEBIKSZERRORMESSAGE][Default.COOCKIE_NINCSMODUL] = "A felhasználó szerepköre az adott modulhoz nem elegendő!";
                }
                response.Cookies[Default.COOCKIE_WEBIKSZERRORMESSAGE].Expires = DateTime.Now.AddSeconds(20);

            }
            else
            {
                // Outside the role check, only the user's own mask must contain every bit of
                // ModulId.
                int WinIKSZSzemalyugyModul = sessionAdminModulId & Int32.Parse(ModulId);

                if (WinIKSZSzemalyugyModul == Int32.Parse(ModulId))
                {
                    Session[KSZH_Future.SESSION_MODUL_CODE] = WinIKSZSzemalyugyModul | 1;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The UserID of the user whose trimmed FelhNev matches the LIKE pattern. When there is no
        /// match, default(int) gives 0.
        /// </summary>
        public int Ret_AdmUserID(String UserName) {

            SqlParameter[] Parameters = new SqlParameter[1];
            Parameters[0] = new SqlParameter("@username", SqlDbType.NVarChar, -1);
            Parameters[0].Value = UserName;

            int Adm_UserId = Fuggvenyek.DBFuncs.getValueFromSql<int>(
                    "SELECT UserID FROM AdmUser " +
                    "WHERE Rtrim(Ltrim(FelhNev)) LIKE @username", Parameters, "UserID", false);


            return Adm_UserId;

        }

        /// <summary>
        /// Both queries share one connection opened here. An unknown name leaves the first table
        /// null, and reading its Rows then throws.
        /// </summary>
        public UserData getAdmUser(String UserName)
        {
            SqlParameter[] Parameters = new SqlParameter[1];
            Parameters[0] = new SqlParameter("@username", SqlDbType.NVarChar, -1);
            Parameters[0].Value = UserName;

            // [[ideiglenes kapcsolat készítése
            using (SqlConnection connection = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
            {
                // ha nem nyílott volna meg a kapcsolat, akkor így is menjen végbe a dolog
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }

                DataTable temp_Adm_User = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(connection,
                        "SELECT UserID,TeljesNev FROM AdmUser " +
                        "WHERE Rtrim(Ltrim(FelhNev)) LIKE @username", Parameters);

                SqlParameter[] UgyintezoParameters = new SqlParameter[1];
                UgyintezoParameters[0] = new SqlParameter("@userid", SqlDbType.Int);
                UgyintezoParameters[0].Value = Convert.ToInt32(temp_Adm_User.Rows[0]["UserID"]);

                // The employee (DOLGOZO) linked to the user's UserID. With no such row,
                // UgyintezoID becomes 0.
                DataTable temp_ugyintezoTable = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(connection,
                    "SELECT DolgozoID,DolgozoNev FROM DOLGOZO WHERE UserID=@userid", UgyintezoParameters);

                // ]]

                return new UserData(Convert.ToInt32(temp_Adm_User.Rows[0]["UserID"]),
                                          temp_Adm_User.Rows[0]["TeljesNev"].ToString(),
                                          temp_ugyintezoTable != null && temp_ugyintezoTable.Rows.Count > 0 ? Convert.ToInt32(temp_ugyintezoTable.Rows[0]["DolgozoID"]) : 0);
            }


        }

        /// <summary>
        /// Holds the user's ID, full name and linked DolgozoID, where 0 means no employee record.
        /// </summary>
        public class UserData
        {
            int usercode;
            string userfullname;
            int ugyintezoID;

            public UserData(int usercode, string userfullname, int ugyintezoID)
            {
                this.usercode = usercode;
                this.userfullname = userfullname;
                this.ugyintezoID = ugyintezoID;
            }
            public int UserCode
            {
                get
                {
                    return usercode;
                }
                set
                {
                    this.usercode = value;
                }
            }
            public string UserFullName
            {
                get
                {
                    return userfullname;
                }
                set
                {
                    this.userfullname = value;
                }
            }

            public int UgyintezoID
            {
                get
                {
                    return ugyintezoID;
                }
                set
                {
                    this.ugyintezoID = value;
                }
            }
        }

        private Fuggvenyek F_Base_User = new Fuggvenyek();

        /// <summary>
        /// az aktuális user nevet adja vissza
        /// </summary>
        /// <returns></returns>
        public static String getUserName()
        {
            // Any exception, such as a missing request context or user, is turned into null.
            try
            {
                return HttpContext.Current.User.Identity.Name;
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// az aktuális MembershipUser objektummal tér vissza
        /// </summary>
        /// <param name="page">Page objektum, aminek az oldalon lennie kell, hogy tudjuk használni ezt a függvényt, pl. szerver oldalon így: UserAdatok.getUser(this);</param>
        /// <returns></returns>
        public static MembershipUser getUser(Page page, string usname = null, bool userIsOnline = true)
        {
            // Falls back to the logged-in user's name when none is given. A missing name gives
            // null before any provider is asked.
            object username = (usname == null) ? getUserName() : usname;
            if (username == null)
            {
                return null;
            }
            try
            {
                // Uses the membership provider of the session's connection, or the default
                // provider when no match is found. With userIsOnline true, GetUser also updates
                // the user's last-activity time. Any exception gives null.
                return Fuggvenyek.ConfigAndConnectionFunctions.getCurrentMembershipProvider(page).GetUser(username.ToString(), userIsOnline);
            }
            catch (Exception)
            {
                return null;
            }
        }
        /// <summary>
        /// a Membership.Provider objektummal tér vissza az aktuális felhasználó kapcsolatának megfelelő adatforrással
        /// </summary>
        /// <returns></returns>
        [Obsolete("Kiszedni és helyette használni a fenn lévőt")]
        public static MembershipProvider getProvider(string connection = null)
        {
            // The connection name comes from the session unless one is passed. A missing
            // connection or a connection without a membership provider gives null.
            object conns = (connection == null) ? Fuggvenyek.SessionFunctions.getStaticSessionByID(KSZH_Future.SESSION_CONNS) : connection;
            if (conns == null)
            {
                return null;
            }

            object mpname = Fuggvenyek.ConfigAndConnectionFunctions.getMembershipProviderName(conns.ToString());
            if (mpname == null)
            {
                return null;
            }

            try
            {
                return Membership.Providers[mpname.ToString()];
            }
            catch (Exception)
            {
                return null;
            }

        }
        /// <summary>
        /// a Roles Providerre hivatkozással adja hozzá a felhasználót a megfelelő adatforrásho szerepkörhöz
        /// </summary>
        /// <param name="user_names">Felhasználói kódok stringekben</param>
        /// <param name="role_names">Szerepkörök nevei</param>
        public static void addRoles(string[] user_names, string[] role_names, object connection = null)
        {
            // Returns without doing anything when there is no connection name, no logged-in user
            // or no role provider. The current user's name only gates the call and is not itself
            // added to roles.
            object conns = (connection == null) ? Fuggvenyek.SessionFunctions.getStaticSessionByID(KSZH_Future.SESSION_CONNS) : connection;
            object username = getUserName();

            object rpname = (conns == null) ? null : Fuggvenyek.ConfigAndConnectionFunctions.getRoleProviderName(conns.ToString());
            if (conns == null || username == null || rpname == null || rpname.ToString().Length == 0)
            {
                return;
            }

            Roles.Providers[rpname.ToString()].AddUsersToRoles(user_names, role_names);

        }
        /// <summary>
        /// a Roles Providerre hivatkozással adja hozzá a felhasználót a megfelelő adatforrásho szerepkörhöz
        /// CSAK EGY FELHASZNÁLRÓT TUD FELÉPÍTENI
        /// </summary>
        /// <param name="user_names">Felhasználói kód stringben</param>
        /// <param name="role_names">Szerepkör neve stringben</param>
        public static void addRoles(string user_names, string role_names)
        {
            // Wraps the single user and role in one-element arrays and uses the session's
            // connection.
            addRoles(new string[] { user_names }, new string[] { role_names });
        }
    }


}
