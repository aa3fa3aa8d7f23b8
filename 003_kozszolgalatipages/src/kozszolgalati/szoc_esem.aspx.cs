/*
 * Static helpers for two separate jobs. The first pair creates and drops the session temp table
 * #EsemenyTmp on a caller-supplied connection, so the caller must use the same open connection for
 * both calls. The creator can also seed the table through the InsertEventTable procedure. The
 * second group works out from a birth-date string when a client reaches the old-age pension age,
 * and writes that as a notice into a Panel or a Literal, only for module "14".
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using Fuggvenyek;
using static Fuggvenyek.StringFunctions.OtherTransformFunctions;

namespace kozszolgalati
{
    public class Szoc_esem : System.Web.UI.Page
	{
		/// <param name="szTitle">esemeny.Title</param>
		public static void CreateEventTable(SqlConnection con, string szTitle)
		{
			string cmd =
			@"CREATE TABLE #EsemenyTmp (Datum datetime default GetDate(), Esemeny varchar(255), nType int default 0 )";

			DBFuncs.execSqlcon(con, cmd);

			// A null title passes this check and is sent as DBNull; only an empty string skips the
			// insert.
			if(szTitle!="") 
				DBFuncs.execSqlcon(con, "exec InsertEventTable @title, 1", new SqlParameter[] { new SqlParameter("@title", (object)szTitle ?? DBNull.Value) });
		}


		public static void DropEventTable(SqlConnection con)
		{
			try
			{
				DBFuncs.execSqlcon(con, "DROP TABLE #EsemenyTmp");
			}
			catch(Exception)
			{
				throw;	//Majd a hívó function fogalja kezelni
			}
			finally
			{

			}

		}


 #region Nyugdíjkorhatár
        public static string oregsegiNyugdMin(string birthDate, bool is_messsage = true) 
        {
            if (String.IsNullOrEmpty(birthDate))
            {
                return "";
            }
            // A year prefix of "1900" is treated as no real birth date, so no date is produced.
            if (birthDate.Length > 4 && birthDate.Substring(0, 4) == "1900")
            {
                return "";
            }
            DateTime oregsegiNyugdij;
            DateTime szuletesIdeje = birthDate.ToDate();
            string uzenet = "Ez az ügyfél {0} napon éri el az öregségi nyugdíjkorhatárt.";
            string kor;

            // Birth year picks the age: up to 1951 it is 62, then it rises half a year per year up
            // to 65 from 1957 on. For example, 1954-03-10 plus 63 years is 2017-03-10, and plus
            // 183 days is 2017-09-09.
            if (szuletesIdeje.Year < 1952)
            {
                oregsegiNyugdij = szuletesIdeje.AddYears(62);
            }
            else if (szuletesIdeje.Year == 1952)
            {
                oregsegiNyugdij = szuletesIdeje.AddYears(62);
                oregsegiNyugdij = oregsegiNyugdij.AddDays(183);
            }
            else if (szuletesIdeje.Year == 1953)
            {
                oregsegiNyugdij = szuletesIdeje.AddYears(63);
            }
            else if (szuletesIdeje.Year == 1954)
            {
                oregsegiNyugdij = szuletesIdeje.AddYears(63);
                oregsegiNyugdij = oregsegiNyugdij.AddDays(183);
            }
            else if (szuletesIdeje.Year == 1955)
            {
                oregsegiNyugdij = szuletesIdeje.AddYears(64);
            }
            else if (szuletesIdeje.Year == 1956)
            {
                oregsegiNyugdij = szuletesIdeje.AddYears(64);
                oregsegiNyugdij = oregsegiNyugdij.AddDays(183);
            }
            else
            {
                oregsegiNyugdij = szuletesIdeje.AddYears(65);
            }

            kor = oregsegiNyugdij.ToStr();
            // With is_messsage false, only the formatted date is returned.
            return is_messsage ? string.Format(uzenet,kor) : kor;
        }
        public static void oregsegiNyugdMin(Panel panel, string birthDate, string ModulID)
        {
            if (ModulID != "14") return;

            // Clearing first makes repeated calls replace the notice. The surrounding div is still
            // added when the result is empty.
            panel.Controls.Clear();
            string kor = oregsegiNyugdMin(birthDate);
            panel.Controls.Add(new LiteralControl("<div class='comment_style'>"));
            panel.Controls.Add(new LiteralControl(String.IsNullOrEmpty(kor) ? "" : "Információ:<br/>"));
            Label lblNyugdij = new Label();
            lblNyugdij.Text = kor;
            panel.Controls.Add(lblNyugdij);
            panel.Controls.Add(new LiteralControl("</div>"));
        }

        public static void oregsegiNyugdMin(Literal literal, string birthDate, string ModulID)
        {
            if (ModulID != "14") return;

            // Text is appended rather than replaced, so each call adds another div to whatever the
            // literal already holds.
            literal.Text += "<div class='comment_style'>";
            string kor = oregsegiNyugdMin(birthDate);
            literal.Text += String.IsNullOrEmpty(kor) ? "" : "Információ:<br/>";
            literal.Text += kor;
            literal.Text += "</div>";
        }
 #endregion Nyugdíjkorhatár
    }

}
