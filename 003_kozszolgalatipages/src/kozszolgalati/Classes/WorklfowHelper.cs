/*
 * Moves a page on to the next step of a document-handling workflow, which is tracked in the
 * iktAtadasAtvetel handover table by a postazo ID kept in session. setKuldemenyWorkflow stores
 * that ID, and the Page overload of Atiranyitas reads it back. Atiranyitas looks up the newest
 * handover row for the ID and redirects in one of two ways. If the receiving user still has a
 * handover not taken over, it goes to the menu entry with Tag 18034; otherwise it goes to the menu
 * URL for that row's Tag. Relog stores the ID, signs the user out and sends them to the login
 * page.
 */
using System;
using System.Linq;
using System.Web;
using Fuggvenyek;

using System.Web.UI;
using kozszolgalati.pages;


namespace kozszolgalati.Classes
{
    // azért hoztam létre, hogy a nem létező workflowhoz is tudjunk bemenni 
    public class WorklfowHelper
    {
        public static readonly String SESSION_POSTAZO_ID = "SESSION_POSTAZO_ID";

        public const int ERKEZTETES = 1;
        public const int BONTAS = 2;
        public const int IRAT_ELOKESZITES = 3;
        public const int ELOSZIGNALAS = 4;
        public const int IKTATAS = 5;
        public const int UGYINTEZES = 6;

        public const int UTOSZIGNALAS = 21;

        public const int SKBONTAS = 20;

        //Forgalmi modul
        public const int GYORSIKTATAS = 36;
        public const int TEVESIKTATAS = 26;

        public static void Atiranyitas(Page page)
        {
            String PostazoID = page.Session[SESSION_POSTAZO_ID].ToString();

            // ha nincs postazo id akkor ez egy saját iktatás/iratképzés iktatóvilla nélkül
            if (PostazoID.Equals("")) { return; }

            int postazoidSzam = int.Parse(PostazoID);
            String strsql = "select top 1 workflownextid from iktAtadasAtvetel where postazoid = " + postazoidSzam.ToString() + " order by workflownextid desc";
            int nextTag = DBFuncs.getValueFromSql<int>(strsql, null, "workflownextid", false, null, 300000);

            strsql = "select atvevouserid from iktAtadasAtvetel where postazoid = " + postazoidSzam.ToString();
            int useridatado = DBFuncs.getValueFromSql<int>(strsql, null, "atvevouserid", false, null, 300000);

            // Delegates to the int overload, which repeats the lookup of the newest handover row
            // by itself.
            Atiranyitas(postazoidSzam, page);
        }

        public static void Atiranyitas(int postazoid, Page page)
        {
            // The row with the highest workflownextid counts as the current handover, and its
            // AtadasID keys the next two lookups.
            string strsql = "select top 1 AtadasID from iktAtadasAtvetel where postazoid = " + postazoid.ToString() + "  order by workflownextid desc";
            int AtadasID = DBFuncs.getValueFromSql<int>(strsql, null, "AtadasID", false, null, 300000);
            strsql = "select AtvevoUserID from iktAtadasAtvetel where AtadasID  = " + AtadasID.ToString();
            int Useridatado = DBFuncs.getValueFromSql<int>(strsql, null, "AtvevoUserID", false, null, 300000);

            // Takes the fixed-menu branch while the receiving user still has an untaken handover
            // for this postazo.
            if (GetIratAtadasalattbyAtvevoUserID(postazoid.ToString(), Useridatado.ToString()))
            {
                // Builds the target from the trimmed Url plus ?ID= and the MenuID; for example,
                // Url 'x.aspx ' with MenuID 12 gives 'x.aspx?ID=12'.
                strsql = "SELECT rtrim(Ltrim(Url))+'?ID='+CONVERT(VARCHAR(4), MenuID) as url  From MenuIKSZ  Where Tag=18034";
                string UrlCimforgalmiIrat = DBFuncs.getValueFromSql<String>(strsql, null, "url", false, null, 300000);
                // A missing menu row gives null, so Redirect receives an empty string instead.
                page.Response.Redirect(UrlCimforgalmiIrat ?? "");
            }
            else
            {
                // isnull turns a NULL Tag into 0, which the check below treats as no next step, so
                // the page stays where it is.
                strsql = "select isnull(Tag,0) as Tag from iktAtadasAtvetel where AtadasID = " + AtadasID.ToString();
                int Tag = DBFuncs.getValueFromSql<int>(strsql, null, "Tag", false, null, 300000);

                if (Tag > 0)
                {
                    redirect(Tag, page);
                }
            }
        }

        //Átirányitás a következő munka fázisra pl: (erkeztetésből tovább csak Iktatáshoz , ) 
        private static void redirect(int? NextTag, Page page)
        {
            // Null or 0 means there is no next step, so no redirect is issued.
            if ((NextTag == null) || (NextTag == 0)) return;

            string strsql = "SELECT rtrim(Ltrim(Url))+'?ID='+CONVERT(VARCHAR(4), MenuID) as url  From MenuIKSZ  Where Tag=" + NextTag.ToString();
            string UrlCimforgalmiIrat = DBFuncs.getValueFromSql<String>(strsql, null, "url", false, null, 300000);
            page.Response.Redirect(UrlCimforgalmiIrat ?? "");
        }


        private static bool GetIratAtadasalattbyAtvevoUserID(string PostazoID, string Userid)
        {
            // Empty IDs are treated as still under handover.
            if (PostazoID == "") { return true; }
            if (Userid == "") { return true; }


            // Counts rows with Atvette = 0, meaning not yet taken over, for this postazo and
            // receiving user; one or more gives true.
            string strsql = string.Format("select count(A.PostazoID) as db from IKtatadasatvetel as A  where A.PostazoID={0}  and ( A.Atvette = 0) and A.AtvevoUserID ={1}", PostazoID, Userid);
            int db = DBFuncs.getValueFromSql<int>(strsql, null, "db", false, null, 300000);
            return (db > 0);
        }

        public static void setKuldemenyWorkflow(string postazoid, Page page)
        {
            // An empty string stored here makes the Page overload of Atiranyitas return without
            // redirecting.
            page.Session[SESSION_POSTAZO_ID] = postazoid;
        }

        public static void Relog(int postazoid, Page page)
        {
            // Requires the page's master to be WinIKSZ nested inside KSZH_Future, otherwise the
            // casts throw.
            kozszolgalati.pages.Szoc.WinIKSZ MyMaster = (kozszolgalati.pages.Szoc.WinIKSZ)page.Master;
            KSZH_Future Master = (KSZH_Future)MyMaster.Master;

            try
            {
                // Any failure while removing the online-user entry is swallowed, so the finally
                // block still signs the user out.
                UserOnline.clearItem(Master.Page.User.Identity.Name, int.Parse(Master.Session[KSZH_Future.SESSION_MODULID].ToString()));
            }
            catch (Exception)
            {
            }
            finally
            {
                // Set before signing out, so the postazo ID stays in session across the login
                // redirect.
                Master.Session[SESSION_POSTAZO_ID] = postazoid;
                System.Web.Security.FormsAuthentication.SignOut();
                System.Web.Security.FormsAuthentication.RedirectToLoginPage("~/Default.aspx");
                page.Response.Redirect("~/Default.aspx");
            }
        }
    }


}
