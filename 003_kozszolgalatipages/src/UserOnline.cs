/*
 * Keeps an in-memory, process-wide registry of users. Each entry carries a per-module counter
 * table and a per-module table of allowed actions. NewItem creates or increments a user's counter
 * for a module, getItem reads it, and the clearItem overloads remove either one module's counter
 * or the whole user. addItemPermAct attaches an action table only to a user that is already
 * listed, so NewItem has to run first; the IsInHash overloads then query that table by module tag
 * and action text. findXmlAction is a separate helper that finds an XmlDataSource inside a
 * TabContainer.
 */
using System.Collections;
using System.Collections.Generic;
using AjaxControlToolkit;
using System.Web.UI;
using System.Web.UI.WebControls;
using kozszolgalati.pages.WinIKSZ_Admin;
using System.Linq;

namespace kozszolgalati.pages
{
    public class UserOnline
    {
        /// <summary>
        /// Shared by every request in the process. clearItem(username) replaces the list instance,
        /// so code should read the field each time rather than hold on to an old reference.
        /// </summary>
        public static List<UserOnline> userlist = new List<UserOnline>();
        /// <summary>
        /// NewItem, getItem, both clearItem overloads and addItemPermAct take this lock before
        /// touching userlist.
        /// </summary>
        private static readonly object userlistLock = new object();
        public string username;
        public int modul;  //csak része
        public int value; //csak része
        /// <summary>
        /// Keyed by module tag; each value is a Hashtable keyed by action text. It is set by
        /// addItemPermAct and read by the IsInHash overloads.
        /// </summary>
        public Hashtable useractions;
        /// <summary>
        /// Maps a module code to a per-user counter that NewItem increments.
        /// </summary>
        public Hashtable modulAndValue = null;

        public enum MainCommand
        {
            CanInsert,
            CanModify,
            CanDelete,
            CanChangeRows
        }

        /// <summary>
        /// Only the counter table receives modul and value; it starts with that single entry.
        /// </summary>
        public UserOnline(string username, int modul, int value)
        {
            this.username = username;
            modulAndValue = new Hashtable();
            modulAndValue.Add(modul, value);
        }
        /// <summary>
        /// Expects the key to be present, because unboxing a missing entry fails; NewItem checks
        /// Contains before calling it.
        /// </summary>
        private void IncreaseItemValue(int modul)
        {
            int currentVal = (int)modulAndValue[modul];
            modulAndValue[modul] = currentVal+1;
        }
        /// <summary>
        /// Example: the first call for "anna" with module 14 adds a new entry and returns 1, and a
        /// second call returns 2. A later call with module 13 adds 13→1 to the same entry and
        /// returns 1.
        /// </summary>
        public static int NewItem(string username, int modul)
        {
            lock (userlistLock)
            {
                // The match is case-sensitive, and the first entry with that name wins.
                foreach (UserOnline item in userlist)
                    if (item.username.Equals(username))
                    {
                        if (item.modulAndValue.Contains(modul))
                            item.IncreaseItemValue(modul);
                        else
                            item.modulAndValue.Add(modul,1);
                        return (int)item.modulAndValue[modul];
                    }

                userlist.Add(new UserOnline(username, modul, 1));
                return 1;
            }
        }
        /// <summary>
        /// Returns the current counter, or -1 when the user or the module is not registered.
        /// </summary>
        public static int getItem(string username, int modul)
        {
            lock (userlistLock)
            {
                foreach (UserOnline item in userlist)
                    if (item.username.Equals(username))
                        return item.modulAndValue.Contains(modul) ? (int)item.modulAndValue[modul] : -1;
                return -1;
            }
        }

        /// <summary>
        /// Removes the module's counter from the first matching user that has it. The user's entry
        /// stays in the list even if its counter table becomes empty.
        /// </summary>
        public static void clearItem(string username, int modul)
        {
            lock (userlistLock)
            {
                foreach (UserOnline item in userlist)
                    if (item.username.Equals(username))
                    {
                        if (item.modulAndValue.Contains(modul))
                        {
                            item.modulAndValue.Remove(modul);
                            return;
                        }
                    }
            }
        }
        /// <summary>
        /// Builds a new list without any entry for this user, which drops all of that user's
        /// counters and the action table at once.
        /// </summary>
        public static void clearItem(string username)
        {
            lock (userlistLock)
            {
                userlist = userlist.Where(item => !item.username.Equals(username)).ToList();
            }
        }

        /// <summary>
        /// <param name="username">Felhasználó azonosítója</param>
        /// <param name="tag">Modul azonosítója, ahonnan a kérdés érkezett</param>
        /// <param name="key">Actions.Text= combobox érték (pl.Modositás)</param>
        /// </summary>
        /// <returns>Null: nincs XmlDataSource, true: van benne érték</returns>
        public static bool? IsInHash(string username, int tag, string key)
        {
            // A tag of 0 returns null before any lookup.
            if (tag == 0)
                return null;
            foreach (UserOnline item in userlist)
                if (item.username.Equals(username))
                {
                    if (item.useractions == null) //mégne legyen NullReferenceException a null-t visszaadó Hashtable végén
                        return null;

                    // Each stored value is cast to Hashtable, so any other type stored under a tag
                    // would throw here.
                    Hashtable values = (Hashtable)item.useractions[tag];
                    if (values == null)
                        return null;

                    object o = values[key];
                    if (o == null)
                        return null;

                    return true;
                }

            // False comes back only when no user matches. A matching user without the table, the
            // tag or the key gives null, and a present key gives true.
            return false;
        }

        /// <summary>
        /// <param name="username">Felhasználó azonosítója</param>
        /// <param name="tag">Modul azonosítója, ahonnan a kérdés érkezett</param>
        /// </summary>
        /// <returns>Null: nincs XmlDataSource, egyébként visszaadja a (Actions.Text,false/true) elemeket</returns>
        public static Hashtable IsInHash(string username, int tag)
        {
            // Returns the action table for the tag. It returns null for tag 0, for an unknown
            // user, or when the user has no table or no entry for that tag.
            if (tag == 0)
                return null;
            foreach (UserOnline item in userlist)
                if (item.username.Equals(username))
                {
                    if (item.useractions == null) //mégne legyen NullReferenceException a null-t visszaadó Hashtable végén
                        return null;
                    object values = item.useractions[tag];
                    if (values == null)
                        return null;
                    return (Hashtable)values;
                }
            return null;
        }
        /// <summary>
        /// True only when the first matching user has a non-empty action table.
        /// </summary>
        public static bool IsInHash(string username)
        {
            foreach (UserOnline item in userlist)
                if (item.username.Equals(username))
                {
                    if (item.useractions != null && item.useractions.Count > 0)
                        return true;
                    else
                        return false;
                }

            return false;
        }

        /// <summary>
        /// Replaces the user's whole action table with the given reference. For an unknown user
        /// nothing is stored.
        /// </summary>
        public static void addItemPermAct(string username, Hashtable perm_act)
        {
            lock (userlistLock)
            {
                foreach (UserOnline item in userlist)
                    if (item.username.Equals(username))
                    {
                        item.useractions = perm_act;
                        return;
                    }
            }
        }

        /// <summary>
        /// Searches only two levels under each tab (the tab's controls and their direct children)
        /// and returns the first XmlDataSource found, or null.
        /// </summary>
        public static XmlDataSource findXmlAction(TabContainer tc)
        {
            foreach (TabPanel tp in tc.Tabs)
                foreach (var item in tp.Controls)
                    foreach (var subitem in ((Control)item).Controls)
                        if (subitem is XmlDataSource)
                            return (XmlDataSource)subitem;

            return null;
        }
    }
}
