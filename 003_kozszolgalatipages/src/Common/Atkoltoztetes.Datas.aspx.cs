/*
 * Keeps the working data of a transfer page and adds page helpers around it. A nested container
 * holds paired DataTables: an available table and a selected table for family members, household
 * members and extract data. It moves single rows between each pair by FieldID, or merges a whole
 * pair into one side, and it builds comma-joined field lists, caption arrays and ID lists from the
 * selected tables. The same container collects KeyAndTableName entries and named key tables, which
 * callers later look up by table name to read or overwrite values. The page-level methods count a
 * chain of representatives, set up grid command columns and panel colours, fill an address form
 * with sample values and write errors to a label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Security.Cryptography;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using Fuggvenyek;
using System.Data.SqlClient;
using System.Web.Configuration;
using static kozszolgalati.pages.WinIKSZ_Szoc.UserControls.MasterControl.ControlFunctions;
using kozszolgalati.pages.Szoc;

namespace kozszolgalati.pages.Common
{
    public partial class Atkoltoztetes : System.Web.UI.Page
    {




        /// <summary>
        /// Holds the tables the page works on. Moves and unions change the very DataTable objects
        /// given to the constructor, because only references are stored. A union instead points a
        /// field at a new table, so a reference read earlier from a property still points to the
        /// old table after a union.
        /// </summary>
        public class Datas
        {
            DataTable family;
            DataTable selected_family;
            DataTable household;
            DataTable selected_household;
            DataTable erintett;
            DataTable jaras_varosai;

            DataTable kerelem;
            DataTable ellatas;

            /// <summary>
            /// The key list, key tables and GyhivkerelemIDs start as null and are created on their
            /// first add. Read methods that check for null return null or skip the work until
            /// something has been added.
            /// </summary>
            List<KeyAndTableName> keyAndTableNames;
            List<DataTable> keyTables;
            List<string> GyhivkerelemIDs;

            DataTable extractdat;
            DataTable selected_extractdat;

            public DataTable Family { get => family; set => family = value; }
            public DataTable Selected_Family { get => selected_family; set => selected_family = value; }
            public DataTable HouseHold { get => household; set => household = value; }
            public DataTable Selected_HouseHold { get => selected_household; set => selected_household = value; }
            public DataTable Erintett { get => erintett; set => erintett = value; }
            public DataTable JarasVarosai { get => jaras_varosai; }
            public DataTable Kerelem { get => kerelem; set => kerelem = value; }
            public DataTable Ellatas { get => ellatas; set => ellatas = value; }

            public DataTable Extractdat { get => extractdat; }
            public DataTable Selected_extractdat { get => selected_extractdat; }

            public List<KeyAndTableName> KeyAndTableNames { get => keyAndTableNames; }
            public List<DataTable> KeyTables { get => keyTables; }

            /// <summary>
            /// Stores each argument by reference, with no copy and no null check. The move and
            /// union methods later dereference family, household, extractdat and their selected
            /// pairs directly, so these must not be null when those methods are called.
            /// </summary>
            public Datas(DataTable family, DataTable selected_family,
                DataTable household, DataTable selected_household,
                DataTable erintett, DataTable jaras_varosai, DataTable kerelem, DataTable ellatas,
                DataTable extractdat, DataTable selected_extractdat)
            {
                this.family = family;
                this.selected_family = selected_family;

                this.household = household;
                this.selected_household = selected_household;

                this.erintett = erintett;
                this.jaras_varosai = jaras_varosai;

                this.kerelem = kerelem;
                this.ellatas = ellatas;

                this.extractdat = extractdat;
                this.selected_extractdat = selected_extractdat;
            }
            /// <summary>
            /// Moves at most one row, the first one whose FieldID matches selected_id, from source
            /// to target. selected_id is placed unquoted into the Select filter, so it has to be a
            /// valid numeric literal for the filter to parse. If nothing matches, both tables stay
            /// unchanged.
            /// </summary>
            void move(string selected_id, DataTable source, DataTable target)
            {
                DataRow[] row = source.Select($"FieldID={selected_id}");

                if (row.Length != 0)
                {
                    DataRow nrow = target.NewRow();

                    // Column 0 is copied as an Int32 and column 1 as a string. union sorts on
                    // FieldID with Field<int>, so the table it reads needs an int-typed FieldID
                    // column.
                    nrow[0] = Convert.ToInt32(row[0][0]);
                    nrow[1] = row[0][1].ToString();

                    ///egyéb a fieldszám
                    if (target.Columns.Count > 2)
                    {
                        // Further columns are copied by position, so source must have at least as
                        // many columns as target. An empty value is left unset, so that cell of
                        // the new row stays at its column default, usually DBNull. For example, a
                        // target with 4 columns copies source columns 2 and 3 only when they are
                        // non-empty.
                        for (int i = 2; i < target.Columns.Count; i++)
                        {
                            if (row[0][i].ToString().Length > 0)
                                nrow[i] = row[0][i].ToString();
                        }
                    }

                    target.Rows.Add(nrow);
                    // Delete only marks an unchanged row as deleted. AcceptChanges then removes it
                    // physically from source and commits the added row in target, so neither table
                    // is left with pending row states.
                    row[0].Delete();
                    source.AcceptChanges();
                    target.AcceptChanges();
                }

            }

            /// <summary>
            /// Collects the rows of both tables into a new table ordered by FieldID. With the
            /// default comparer, Enumerable.Union compares DataRow objects by reference, and rows
            /// of two different tables are always different objects, so every row is kept. For
            /// example, source FieldIDs 3 and 1 with target FieldID 2 give a new table ordered 1,
            /// 2, 3.
            /// </summary>
            void union(out DataTable result, DataTable source, DataTable target)
            {
                // CopyToDataTable throws on an empty sequence, so when both tables are empty a
                // schema-only clone of source is returned instead.
                if (source.Rows.Count == 0 && target.Rows.Count == 0)
                {
                    result = source.Clone();
                    return;
                }
                result = (from d in source.AsEnumerable().Union(target.AsEnumerable())
                          orderby d.Field<int>("FieldID")
                          select d).CopyToDataTable();
            }

            /// <summary>
            /// Concatenates two arrays into a new one: the elements of array1 followed by the
            /// elements of array2. When array1 is null, array2 is returned as is, so getErintettIDS
            /// can start from a null array.
            /// </summary>
            TIP[] arrayMerge<TIP>(TIP[] array1, TIP[] array2)
            {
                if (array1 == null) return array2;
                if (array1 == null) return array1;

                TIP[] newArray = new TIP[array1.Length + array2.Length];

                Array.Copy(array1, newArray, array1.Length);
                Array.Copy(array2, 0, newArray, array1.Length, array2.Length);

                return newArray;
            }

            #region Move

            public void moveFamily(string selected_id)
            {
                move(selected_id, family, selected_family);
            }

            public void move_undoFamily(string selected_id)
            {
                move(selected_id, selected_family, family);
            }
            public void moveHouseHold(string selected_id)
            {
                move(selected_id, household, selected_household);
            }
            public void move_undoHouseHold(string selected_id)
            {
                move(selected_id, selected_household, household);
            }
            public void moveExtractDat(string selected_id)
            {
                move(selected_id, extractdat, selected_extractdat);
            }
            public void move_undoExtractDat(string selected_id)
            {
                move(selected_id, selected_extractdat, extractdat);
            }

            #endregion


            #region Union

            /// <summary>
            /// left=true gathers all rows of the pair into the available table and empties the
            /// selected one; left=false does the opposite. Because union's result is a new table,
            /// the receiving field is reassigned, while the emptied table keeps its identity.
            /// </summary>
            public void unionFamily(bool left = true)
            {
                if (left)
                {
                    union(out family, family, selected_family);
                    selected_family.Rows.Clear();
                    selected_family.AcceptChanges();
                }
                else
                {
                    union(out selected_family, family, selected_family);
                    family.Rows.Clear();
                    family.AcceptChanges();
                }
            }

            public void unionHouseHold(bool left = true)
            {
                if (left)
                {
                    union(out household, household, selected_household);
                    selected_household.Rows.Clear();
                    selected_household.AcceptChanges();
                }
                else
                {
                    union(out selected_household, household, selected_household);
                    household.Rows.Clear();
                    household.AcceptChanges();
                }
            }
            public void unionExtractDat(bool left = true)
            {
                if (left)
                {
                    union(out extractdat, extractdat, selected_extractdat);
                    selected_extractdat.Rows.Clear();
                    selected_extractdat.AcceptChanges();
                }
                else
                {
                    union(out selected_extractdat, extractdat, selected_extractdat);
                    extractdat.Rows.Clear();
                    extractdat.AcceptChanges();
                }
            }

            #endregion

            #region Field

            /// <summary>
            /// Appends column 3 of every row with no separator, then removes the first character of
            /// the whole string when it is longer than one character. A result of length 0 or 1 is
            /// returned unchanged, so an empty table gives an empty string.
            /// </summary>
            string getField(DataTable dt)
            {
                string result = "";

                foreach (DataRow val in dt.Rows)
                {
                    result += val[3].ToString();
                }

                if (result.Length > 1)
                    return result.Substring(1);

                return result;
            }
            /// <summary>
            /// Adds one caption from column 1 for each row, then one blank entry less than the
            /// count in column 2. For example, a row with caption "Név" and count 3 yields "Név",
            /// "", "", so each row takes as many slots as its count. A count of 0 or 1 adds no
            /// blanks. Column 2 must convert to Int32, or Convert throws.
            /// </summary>
            string[] getCaption(DataTable dt)
            {
                List<string> values = new List<string>();

                foreach (DataRow val in dt.Rows)
                {
                    values.Add(val[1].ToString());
                    if (Convert.ToInt32(val[2]) > 1)
                    {
                        for (int i = 1; i < Convert.ToInt32(val[2]); i++)
                        {
                            values.Add("");
                        }
                    }
                }

                return values.ToArray();
            }
            /// <summary>
            /// Puts a comma before each item, so {"5","7"} becomes ",5,7". A null or empty array
            /// returns null rather than an empty string.
            /// </summary>
            string separateArray(string[] IDs)
            {
                string result = "";
                if ((IDs != null) && !(IDs.Length == 0))
                {

                    foreach (string item in IDs)
                    {
                        result += "," + item;

                    }

                }
                else
                {
                    return null;
                }
                return result;

            }

            /// <summary>
            /// Starts from the represented person's ID; an empty ID returns null at once. When the
            /// transport type is positive, it appends the FieldIDs of the selected family rows and
            /// then of the selected household rows. For example, ID "10", type 1, selected family
            /// 11 and 12, and household 20 give {"10","11","12","20"}. With erintett set, the
            /// FieldIDs of the erintett table are appended as well. Duplicates are not removed.
            /// </summary>
            string[] getUgyfelIDS(bool erintett, string InputPairsButtonKepviseltID, int InputDropDownTrasportType)
            {
                if (InputPairsButtonKepviseltID.Length == 0) return null;
                string[] result = new string[] { InputPairsButtonKepviseltID };

                if (InputDropDownTrasportType > 0)
                {
                    if (selected_family != null && selected_family.Rows.Count > 0)
                    {
                        string[] other = selected_family.AsEnumerable().Select(item => item["FieldID"].ToString()).ToArray();

                        result = arrayMerge(new string[] { InputPairsButtonKepviseltID }, other);
                    }

                    if (selected_household != null && selected_household.Rows.Count > 0)
                    {
                        string[] other = selected_household.AsEnumerable().Select(item => item["FieldID"].ToString()).ToArray();

                        result = arrayMerge<string>(result, other);
                    }


                }


                if (erintett)
                    result = getErintettIDS(result);



                return result;
            }
            /// <summary>
            /// Appends the erintett FieldIDs to plus. With the default null plus, arrayMerge
            /// returns only those IDs. When erintett is null or has no rows, plus comes back
            /// unchanged, which can be null.
            /// </summary>
            string[] getErintettIDS(string[] plus = null)
            {
                string[] result = plus;
                if (erintett != null && erintett.Rows.Count > 0)
                {
                    string[] other = erintett.AsEnumerable().Select(item => item["FieldID"].ToString()).ToArray();

                    result = arrayMerge<string>(result, other);
                }

                return result;
            }
            #region field

            public string getUgyfelField()
            {
                return getField(selected_family);
            }
            public string getEllatasField()
            {
                return getField(selected_household);
            }
            public string getSzunetelesField()
            {
                return getField(jaras_varosai);
            }

            public string getPenzugyField()
            {
                return getField(ellatas);
            }


            public string getExtractDatField()
            {
                return getField(selected_extractdat);
            }

            /// <summary>
            /// Joins the non-empty field strings in a fixed order: selected family, selected
            /// household, jaras_varosai, ellatas, selected extract data. A comma goes only between
            /// parts, so empty parts leave no stray separators, and the result is empty when every
            /// part is empty.
            /// </summary>
            public string getField()
            {
                string result = getUgyfelField();
                string other = getEllatasField();

                if (other.Length > 0)
                    result = result + (result.Length > 0 ? "," : "") + other;
                other = getSzunetelesField();
                if (other.Length > 0)
                    result = result + (result.Length > 0 ? "," : "") + other;
                other = getPenzugyField();
                if (other.Length > 0)
                    result = result + (result.Length > 0 ? "," : "") + other;
                other = getExtractDatField();
                if (other.Length > 0)
                    result = result + (result.Length > 0 ? "," : "") + other;

                return result;
            }

            #endregion

            #region  caption
            public string[] getUgyfelCaption()
            {
                return getCaption(selected_family);
            }
            public string[] getEllatasCaption()
            {
                return getCaption(selected_household);
            }
            public string[] getSzunetelesCaption()
            {
                return getCaption(jaras_varosai);
            }
            public string[] getPenzugyCaption()
            {
                return getCaption(ellatas);
            }
            public string[] getExtractDatCaption()
            {
                return getCaption(selected_extractdat);
            }
            /// <summary>
            /// Concatenates the caption arrays in the same order as getField(). Each step either
            /// takes the next array when nothing has been collected yet or appends it when it is
            /// non-empty, so empty parts add nothing.
            /// </summary>
            public string[] getCaption()
            {
                string[] result;

                result = getUgyfelCaption();

                if (result.Length == 0)
                    result = getEllatasCaption();
                else
                {
                    string[] other = getEllatasCaption();

                    if (other.Length != 0)
                        result = result.Concat(other).ToArray();
                }

                if (result.Length == 0)
                    result = getSzunetelesCaption();
                else
                {
                    string[] other = getSzunetelesCaption();

                    if (other.Length != 0)
                        result = result.Concat(other).ToArray();
                }

                if (result.Length == 0)
                    result = getPenzugyCaption();
                else
                {
                    string[] other = getPenzugyCaption();

                    if (other.Length != 0)
                        result = result.Concat(other).ToArray();
                }
                if (result.Length == 0)
                    result = getExtractDatCaption();
                else
                {
                    string[] other = getExtractDatCaption();

                    if (other.Length != 0)
                        result = result.Concat(other).ToArray();
                }

                return result;
            }


            #endregion



            /// <summary>
            /// Creates the list on its first use and appends a new entry on every call, even when
            /// an entry with the same table name and key already exists. The four extra-field
            /// arrays are passed on through setAnotherField.
            /// </summary>
            public void addKeyAndTableNames(string itemKey, string tableName, string value, string tableNameHun, bool onlyInsert, string fieldName, string oldID, string showPlus = null, string plusWhere = null, string[] anotherFieldNum = null, string[] anotherFieldNumValue = null, string[] anotherFieldStr = null, string[] anotherFieldStrValue = null)
            {
                if (keyAndTableNames == null)
                    keyAndTableNames = new List<KeyAndTableName>();

                KeyAndTableName key = new KeyAndTableName(itemKey, tableName, value, tableNameHun, onlyInsert, fieldName, oldID, showPlus, plusWhere);
                key.setAnotherField(anotherFieldNum, anotherFieldNumValue, anotherFieldStr, anotherFieldStrValue);

                keyAndTableNames.Add(key);
            }

            /// <summary>
            /// Hozzáteszek egy datatable-t
            /// TCSAK AKKOR HAZNÁLD, HA SZÜKSÉG VAN A TÁBLÁRA; ÁLTALÁBAN ÚJ ELEM LÉTREHOZÁSA ESETÉBEN
            /// FELESLEGES; VAN MÉG ERRE...
            /// </summary>
            public void addKeyTables(DataTable table, string table_name)
            {
                // A null table or name is ignored without any message. Otherwise the passed
                // table's own TableName is overwritten, because getkeyTable later finds tables
                // only by that name.
                if (table == null || table_name == null) return;
                table.TableName = table_name;

                if (keyTables == null)
                    keyTables = new List<DataTable>();

                keyTables.Add(table);
            }
            /// <summary>
            /// Overwrites Value on every entry whose TableName and OldID both match, so duplicates
            /// all get the new value. It enumerates KeyAndTableNames directly, so
            /// addKeyAndTableNames must have run at least once before this is called.
            /// </summary>
            public void setkeyValue(string tableName, string oldid, string value)
            {
                foreach (var item in KeyAndTableNames)
                {
                    if (item.TableName.Equals(tableName) && item.OldID.Equals(oldid))
                        item.Value = value;
                }
            }
            public void addGyhivkerelemIDs(string val)
            {
                if (GyhivkerelemIDs == null) GyhivkerelemIDs = new List<string>();
                GyhivkerelemIDs.Add(val);

            }
            /// <summary>
            /// ugyfel selects between the client ID set from getUgyfelIDS and the erintett IDs
            /// alone. The IDs are joined as ",a,b", with a leading comma, and null is returned when
            /// no ID is found.
            /// </summary>
            public string getUgyfelIDsSEparate(bool ugyfel, bool erintett, string InputPairsButtonKepviseltID, int InputDropDownTrasportType)
            {
                string[] ookids = null;
                if (ugyfel)
                    ookids = getUgyfelIDS(erintett, InputPairsButtonKepviseltID, InputDropDownTrasportType);
                else ookids = getErintettIDS();

                string result = "";
                if (ookids != null && ookids.Length != 0)
                {

                    foreach (string item in ookids)
                    {
                        result += "," + item;

                    }

                }
                else
                {
                    return null;
                }
                return result;

            }

            /// <summary>
            /// A plus-where azt a sémát követi: AND mmm='aaa' AND sss='cc'
            /// </summary>
            public DataTable getkeyTable(string tableName, string pluswhere = null)
            {
                // Returns the first registered table with that name. Without pluswhere, the stored
                // table itself is returned, so changes made through it reach the stored copy. With
                // pluswhere, the clause goes through cutFirst(" AND") and then to Select, and the
                // matching rows come back as a new table, or null when no row matches.
                if (keyTables == null) return null;

                foreach (var item in keyTables)
                {
                    if (item.TableName.Equals(tableName))
                    {
                        if (pluswhere == null || pluswhere.Length == 0)
                            return item;
                        else
                        {
                            DataRow[] row = item.Select(pluswhere.cutFirst(" AND"));

                            if (row == null || row.Count() == 0) return null;

                            return row.CopyToDataTable();
                        }
                    }
                }
                return null;

            }

            /// <summary>
            /// Compares the oldid argument with each entry's ItemKey, not with OldID as setkeyValue
            /// does, and returns the Value of the first match or null. The list must exist, because
            /// Where is called on it directly.
            /// </summary>
            public string getkeyValue(string tableName, string oldid)
            {
                IEnumerable<string> result = keyAndTableNames.Where(item => item.TableName.Equals(tableName) && item.ItemKey.Equals(oldid)).Select(item => item.Value);

                if (result == null || result.Count() == 0) return null;

                return result.ToArray()[0];

            }
            /// <summary>
            /// Returns the Values of all entries with the table name, in the order they were added,
            /// or null when there are none.
            /// </summary>
            public string[] getkeyValues(string tableName)
            {
                IEnumerable<string> result = keyAndTableNames.Where(item => item.TableName.Equals(tableName)).Select(item => item.Value);

                if (result == null || result.Count() == 0) return null;

                return result.ToArray();

            }
            /// <summary>
            /// Returns those values as ",v1,v2", or null when the table name has no entries.
            /// </summary>
            public string getkeyValuesSeparate(string tableName)
            {


                string[] ids = getkeyValues(tableName);
                return separateArray(ids);

            }

            /// <summary>
            /// Returns the collected IDs in the same ",id1,id2" form, and null when none were
            /// added.
            /// </summary>
            public string getGyhivkerelemIDs()
            {

                if (GyhivkerelemIDs != null && GyhivkerelemIDs.Count > 0)
                {

                    return separateArray(GyhivkerelemIDs.ToArray());


                }
                else
                {
                    return null;
                }

            }

            #endregion

        }

        public partial class KeyAndTableName
        {
            /// <summary>
            /// Holds one table and key pair plus optional extra numeric and string columns. Each
            /// name array is stored together with its value array of equal length.
            /// </summary>
            string itemKey;
            string fieldName;

            string tableName;
            string value;

            string tableNameHun;
            string oldID;
            string showPlus;

            string plusWhere;

            string[] anotherFieldNum;
            string[] anotherFieldStr;

            string[] anotherFieldNumValue;
            string[] anotherFieldStrValue;

            bool onlyInsert;




            public string ItemKey { get => itemKey; }
            public string TableName { get => tableName; }
            public string FieldName { get => fieldName; }
            public string PlusWhere { get => plusWhere; }
            public string OldID { get => oldID; }
            public string Value { get => value; set => this.value = value; }
            public string ShowPlus { get => showPlus; }
            public string TableNameHun { get => tableNameHun; }
            public bool OnlyInsert { get => onlyInsert; }

            /// <summary>
            /// Builds the extra column names with a comma before each: numeric names first, then
            /// string names, skipping nulls. For example, numeric {"Kor"} and string {"Nev"} give
            /// ",Kor,Nev".
            /// </summary>
            public string AnotherFieldName
            {
                get
                {
                    string strFields1 = "";
                    string strFields2 = "";

                    if (anotherFieldNum != null)
                        foreach (string field in anotherFieldNum)
                        {
                            if (field != null)
                            {

                                strFields1 += string.Format(",{0}", field);
                            }
                        }

                    if (anotherFieldStr != null)
                        foreach (string field in anotherFieldStr)
                        {
                            if (field != null)
                            {

                                strFields2 += string.Format(",{0}", field);
                            }
                        }

                    return strFields1 + strFields2;
                }
            }
            /// <summary>
            /// Builds the values in the same order as AnotherFieldName: numeric values as they are,
            /// string values inside single quotes. For the example above with values 5 and x, this
            /// gives ",5,'x'". The null check is on the name array, but the loop runs over the
            /// value array; the setters store both arrays together, so they are set or unset as a
            /// pair.
            /// </summary>
            public string AnotherFieldValue
            {
                get
                {
                    string Field1 = "";
                    string Field2 = "";

                    if (anotherFieldNum != null)
                        foreach (string field in anotherFieldNumValue)
                        {
                            if (field != null)
                            {
                                Field1 += string.Format(",{0}", field);
                            }
                        }

                    if (anotherFieldStr != null)
                        foreach (string field in anotherFieldStrValue)
                        {
                            if (field != null)
                            {
                                Field2 += string.Format(",'{0}'", field);
                            }
                        }

                    return Field1 + Field2;
                }
            }


            /// <summary>
            /// Leaves the fields untouched when either array is null, and throws when the lengths
            /// differ. This keeps every name paired with one value by index.
            /// </summary>
            public void setAnotherFieldNum(string[] anotherFieldNum, string[] anotherFieldNumValue)
            {
                if (anotherFieldNum == null || anotherFieldNumValue == null) return;
                if (!(anotherFieldNum.Length == anotherFieldNumValue.Length))
                    throw new Exception("Egyforma méretű tömbnek kell lennie");
                this.anotherFieldNum = anotherFieldNum;
                this.anotherFieldNumValue = anotherFieldNumValue;
            }
            /// <summary>
            /// Applies the same rules as setAnotherFieldNum to the string columns: both arrays or
            /// neither, and equal lengths.
            /// </summary>
            public void setAnotherFieldStr(string[] anotherFieldStr, string[] anotherFieldStrValue)
            {
                if (anotherFieldStr == null || anotherFieldStrValue == null) return;
                if (!(anotherFieldStr.Length == anotherFieldStrValue.Length))
                    throw new Exception("Egyforma méretű tömbnek kell lennie");
                this.anotherFieldStr = anotherFieldStr;
                this.anotherFieldStrValue = anotherFieldStrValue;
            }
        }

        /// <summary>
        /// Counts the people in a chain of representatives, starting at the row whose ID column
        /// equals target. It returns 0 when no row matches; otherwise it counts 1 for that row and
        /// adds the counts for its KepviseloID and its Kepviselo2. Each recursive call gets a copy
        /// of the table without the rows already visited, so the table shrinks and a loop back to
        /// an earlier person finds nothing. For example, A represented by B, where B has no
        /// representative, gives 1 + 1 = 2.
        /// </summary>
        int personsOsrderID(DataTable table, string tableIDFiledName, string target)
        {
            int result = 1;
            EnumerableRowCollection<DataRow> td = table.AsEnumerable().Where(item => item[tableIDFiledName].ToString().Equals(target));

            if (td != null && td.Count() > 0)
            {
                // Only the first matching row is used. The table must have KepviseloID and
                // Kepviselo2 columns, or the indexer throws.
                string foreignID = td.ToArray()[0]["KepviseloID"].ToString();
                string MainID = td.ToArray()[0][tableIDFiledName].ToString();

                if (foreignID.Length > 0)
                {
                    EnumerableRowCollection<DataRow> foreign = table.AsEnumerable().Where(item => !item[tableIDFiledName].ToString().Equals(MainID));

                    if (foreign != null && foreign.Count() > 0)
                    {
                        result += personsOsrderID(foreign.CopyToDataTable(), tableIDFiledName, foreignID);
                    }

                }

                string kepv2 = td.ToArray()[0]["Kepviselo2"].ToString();

                if (kepv2.Length > 0)
                {
                    // Excludes both the current row and the first representative's row, so that
                    // person is not counted a second time through Kepviselo2.
                    EnumerableRowCollection<DataRow> foreign = table.AsEnumerable().Where(item => !item[tableIDFiledName].ToString().Equals(MainID) &&
                    !item[tableIDFiledName].ToString().Equals(foreignID));

                    if (foreign != null && foreign.Count() > 0)
                    {
                        result += personsOsrderID(foreign.CopyToDataTable(), tableIDFiledName, kepv2);
                    }

                }






            }
            else
            {
                return 0;
            }
            return result;
        }


        /// <summary>
        /// Sets both whether the transfer button works and which image it shows, so the grey image
        /// always appears together with the disabled state.
        /// </summary>
        void setImageTransferVisible(bool par)
        {
            ImageButtonTransfer.Enabled = par;
            if (par)
            {
                ImageButtonTransfer.ImageUrl = "~/images_elemek/KSZH_START_36x36.png";
            }
            else
            {
                ImageButtonTransfer.ImageUrl = "~/images_elemek/KSZH_START_COLORLESS_36x36.png";
            }
        }
        private void ImageButtonTesztPopup_Click(object sender, ImageClickEventArgs e)
        {
            // Sets each row's DropDownListWhereOF to its second item. Any exception, such as a
            // missing control or a list with fewer than two items, is swallowed so the remaining
            // rows are still processed and the popup still opens.
            foreach (GridViewRow bc in GridViewBeChanged.Rows)
            {
                DropDownList td = (DropDownList)bc.FindControl("DropDownListWhereOF");

                try
                {
                    td.SelectedIndex = 1;
                }
                catch (Exception)
                {

                }
            }


            ModalPopupExtenderChangeNewDatabase.Show();
        }
        /// <summary>
        /// Fills the address inputs with sample data. If the first town entry is selected, the
        /// second is chosen instead. If the selected town is found by name, its ID, postal code and
        /// name fill the pickers; otherwise a random row is taken from up to 100 active towns.
        /// </summary>
        public void getRandomCim()
        {
            if (InputDropDownSimpleTowns.SelectedIndex == 0)
                InputDropDownSimpleTowns.SelectedIndex = 1;

            // Single quotes in the town name are doubled so the name stays inside the SQL string
            // literal.
            DataTable TwTable = DBFuncs.getValueFromSql<DataTable>(string.Format("SELECT TOP 100 TelepulesID,TelepulesNev,IrSzam FROM CimTelepules WHERE TelepulesNev='{0}'", InputDropDownSimpleTowns.Text.Replace("'", "''")));

            DataRowCollection table; DataRow row; Random rnd = new Random();

            if (TwTable != null && TwTable.Rows.Count > 0)
            {
                InputPairsSimpleIrSzam.TextId = TwTable.Rows[0]["TelepulesID"].ToString();
                InputPairsSimpleIrSzam.Text = TwTable.Rows[0]["IrSzam"].ToString();

                InputPairsButtonTelepulesNev.TextId = TwTable.Rows[0]["TelepulesID"].ToString();
                InputPairsButtonTelepulesNev.Text = TwTable.Rows[0]["TelepulesNev"].ToString();

            }
            else
            {
                table = DBFuncs.getValueFromSql<DataRowCollection>("SELECT TOP 100 TelepulesID,TelepulesNev,IrSzam FROM CimTelepules WHERE aktiv=1", null, null, true);
                // rnd.Next(1, table.Count) returns an index from 1 to Count - 1, so the first
                // returned row is never picked. For example, with 100 rows the index lies between
                // 1 and 99.
                row = table[rnd.Next(1, table.Count)];

                InputPairsSimpleIrSzam.TextId = row["TelepulesID"].ToString();
                InputPairsSimpleIrSzam.Text = row["IrSzam"].ToString();

                InputPairsButtonTelepulesNev.TextId = row["TelepulesID"].ToString();
                InputPairsButtonTelepulesNev.Text = row["TelepulesNev"].ToString();
            }



            // The street is always random, drawn the same way from up to 100 active streets. The
            // house number, building, staircase, floor and door are fixed literals.
            table = DBFuncs.getValueFromSql<DataRowCollection>("SELECT TOP 100 UtcaID,UtcaNev FROM CimUtca WHERE aktiv=1", null, null, true);
            row = table[rnd.Next(1, table.Count)];

            InputPairsButtonUtcaNev.TextId = row["UtcaID"].ToString();
            InputPairsButtonUtcaNev.Text = row["UtcaNev"].ToString();

            InputTextSimpleHazSz.Text = "3";
            InputTextSimpleEpulet.Text = "II./a";
            InputTextSimpleLepcsoHaz.Text = "1";
            InputTextSimpleEmelet.Text = "3";
            InputTextSimpleAjto.Text = "23";





        }
        private void ImageButtonTeszt2_Click(object sender, ImageClickEventArgs e)
        {
            getRandomCim();
        }

        /// <summary>
        /// Colours all the grids. The select-button columns are added only when the grid has no
        /// command field yet, so a repeated call does not add a second button column. The selection
        /// handlers are then attached to the available and selected grids.
        /// </summary>
        void initGridView()
        {
            DesignFunctions.setGridColorFull(GridViewFamily, GridViewSelectedFamily, GridViewHouseHold, GridViewSelectedHouseHold, GridViewErintett, GridViewKerelem, GridViewEllatas, GridViewGyhivEllatas, GridViewBeChanged, GridViewInsertedData);

            if (!MasterControl.isCommandFieldFromGrid(GridViewFamily))
                insertGridView(GridViewFamily);
            if (!MasterControl.isCommandFieldFromGrid(GridViewSelectedFamily))
                insertSelectedGridView(GridViewSelectedFamily);

            if (!MasterControl.isCommandFieldFromGrid(GridViewHouseHold))
                insertGridView(GridViewHouseHold);
            if (!MasterControl.isCommandFieldFromGrid(GridViewSelectedHouseHold))
                insertSelectedGridView(GridViewSelectedHouseHold);

            GridViewFamily.SelectedIndexChanged += GridViewFamily_SelectedIndexChanged;
            GridViewSelectedFamily.SelectedIndexChanged += GridViewSelectedFamily_SelectedIndexChanged;

            GridViewHouseHold.SelectedIndexChanged += GridViewHouseHold_SelectedIndexChanged;
            GridViewSelectedHouseHold.SelectedIndexChanged += GridViewSelectedHouseHold_SelectedIndexChanged;
        }
        /// <summary>
        /// Appends the "Hozzáadás" select column with a right-arrow image at the end of the grid.
        /// </summary>
        static private void insertGridView(GridView grid)
        {
            CommandField comm = new CommandField();
            comm.ShowSelectButton = true;
            comm.ButtonType = ButtonType.Image;
            comm.SelectImageUrl = WinIKSZ.IMG_MOVE_RIGHT_24;
            comm.HeaderText = "Hozzáadás";
            comm.ItemStyle.HorizontalAlign = HorizontalAlign.Center;
            comm.UpdateText = "";
            comm.CancelText = "";
            comm.Visible = true;
            comm.ItemStyle.Width = Unit.Pixel(30);

            grid.Columns.Add(comm);
        }
        /// <summary>
        /// Inserts the "Visszavonás" select column with a left-arrow image at position 0, so it is
        /// the first column of the selected grids.
        /// </summary>
        private void insertSelectedGridView(GridView grid)
        {
            CommandField comm = new CommandField();
            comm.ShowSelectButton = true;
            comm.ButtonType = ButtonType.Image;
            comm.SelectImageUrl = WinIKSZ.IMG_MOVE_LEFT_24;
            comm.HeaderText = "Visszavonás";
            comm.ItemStyle.HorizontalAlign = HorizontalAlign.Center;
            comm.UpdateText = "";
            comm.CancelText = "";
            comm.Visible = true;
            comm.ItemStyle.Width = Unit.Pixel(30);

            grid.Columns.Insert(0, comm);
        }
        void initPanel()
        {
            DesignFunctions.setPanelColor(PanelFamily, PanelSelectedFamily, PanelHouseHold, PanelSelectedHouseHold, PanelErintett, PanelKerelem, PanelEllatas, PanelGyhivEllatas, PanelBeChanged, PanelInsertedData, PanelNewAdress);
        }

        /// <summary>
        /// Appends to the label instead of replacing its text, so several errors in one request add
        /// up. Admins also see the exception message, the stack trace and MessageOriginal in small
        /// green text; other users see only the message, or the default Hungarian error text when
        /// message is null.
        /// </summary>
        public void SetLabelException(Exception ex, string message = null)
        {
            string MessageBase = MyMasterPage.IsAdmin ?
                string.Format("</br><font style='color:Green;font-size: small;font-family: Trebuchet MS;'>{1}</br>{2}</br>{3}</br></font>",
                    Environment.NewLine, ex.Message, ex.StackTrace, Fuggvenyek.Extensions.MessageOriginal(ex)) : "";

            LabelTransferError.Text += string.Format("{0}{1}", message ?? "A művelet közben hiba történt!", MessageBase);

        }


    }
}
