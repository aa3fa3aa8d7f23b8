using System;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using kozszolgalati.pages;

namespace kozszolgalati
{
    /// <summary>
    /// Turns the errors of the database and of the controls into messages for the user.
    /// </summary>
    public static class Exceptions
    {
        /// <summary>
        /// The text that SQL Server adds to an error when a trigger rolled the statement back
        /// (error 3609): a message that carries it comes from a trigger, whose own message stands
        /// before it.
        /// </summary>
        public static readonly string trigger_key = "The transaction ended in the trigger";

        private const int SQL_TRIGGER_ENDED = 3609;
        private const int SQL_CONSTRAINT = 547;
        private const int SQL_UNIQUE_INDEX = 2601;
        private const int SQL_UNIQUE_CONSTRAINT = 2627;
        private const int SQL_NULL_INSERT = 515;
        private const int SQL_TRUNCATED = 8152;
        private const int SQL_TRUNCATED_2019 = 2628;
        private const int SQL_DEADLOCK = 1205;
        private const int SQL_TIMEOUT = -2;

        /// <summary>
        /// The user's message of the error: for a trigger its own message, for the usual SQL
        /// Server errors (reference, duplicate, missing value, too long text, deadlock, timeout) a
        /// message in words, otherwise the error's message. With toPage the message also goes to
        /// the message label of the current page's master (plus: after the message already there).
        /// </summary>
        public static string ExceptionMessageTranslate(bool toPage, Exception ex, bool plus)
        {
            string message = translate(ex);
            if (toPage)
            {
                InterfaceMaster master = currentMaster();
                if (master != null)
                    master.setLBLMessage(message, plus);
            }
            return message;
        }

        private static string translate(Exception ex)
        {
            SqlException sql = ex as SqlException ?? ex.InnerException as SqlException;
            if (sql == null)
            {
                if (ex is ArgumentOutOfRangeException && ex.Message.Contains("SelectedValue"))
                    return "A kiválasztott érték nem szerepel a listában!";
                return ex.Message;
            }

            SqlError[] errors = sql.Errors.Cast<SqlError>().ToArray();
            if (errors.Any(e => e.Number == SQL_TRIGGER_ENDED) || sql.Message.Contains(trigger_key))
            {
                string own = string.Join("<br/>", errors.Where(e => e.Number != SQL_TRIGGER_ENDED && !e.Message.Contains(trigger_key)).Select(e => e.Message));
                return own.Length > 0 ? own : "A műveletet az adatbázis nem engedte!";
            }

            switch (sql.Number)
            {
                case SQL_CONSTRAINT:
                    return sql.Message.Contains("DELETE") ? "Olyan adatot, melyre hivatkozás van, nem lehet törölni!"
                        : "A megadott érték nem felel meg az adatbázis feltételeinek (hivatkozott adat nincs, vagy érvénytelen érték)!";
                case SQL_UNIQUE_INDEX:
                case SQL_UNIQUE_CONSTRAINT:
                    return "Már van ilyen adat rögzítve!";
                case SQL_NULL_INSERT:
                    return "Kötelező adat nincs kitöltve!";
                case SQL_TRUNCATED:
                case SQL_TRUNCATED_2019:
                    return "A megadott szöveg túl hosszú!";
                case SQL_DEADLOCK:
                    return "Az adatbázis foglalt, próbálja újra!";
                case SQL_TIMEOUT:
                    return "Az adatbázis nem válaszolt időben, próbálja újra!";
            }
            // The errors' own messages (Mono's SqlException.Message repeats them).
            return string.Join("\n", errors.Select(e => e.Message).Distinct());
        }

        /// <summary>The master of the current request's page that shows messages, if any.</summary>
        private static InterfaceMaster currentMaster()
        {
            Page page = HttpContext.Current == null ? null : HttpContext.Current.Handler as Page;
            for (MasterPage m = page == null ? null : page.Master; m != null; m = m.Master)
            {
                if (m is InterfaceMaster)
                    return (InterfaceMaster)m;
            }
            return null;
        }
    }
}
