/*
 * Keeps, for each of eight data categories, a pair of DataTables: the items still available and
 * the items chosen for a list. The move methods pass one item id between the two tables of a pair,
 * and the union methods merge a whole pair onto one side. The getters then read only the chosen
 * tables. They build one comma-joined field string and a matching caption array, always walking
 * the categories in the same fixed order. checkRows tells whether anything is chosen at all, and
 * ListType enumerates the kinds of list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Web;
using System.Web.UI;
using IO = System.IO;

namespace kozszolgalati.pages.WinIKSZ_BerLak.Listazas
{
    public partial class Listak : System.Web.UI.Page
    {
        public partial class Datas
        {
            /// <summary>
            /// Merges two tables into a new table sorted by the integer FieldID column and hands it
            /// back through result. Rows are matched with the default DataRow equality, which is
            /// reference equality, so only the same row object is dropped as a duplicate; equal
            /// values in different tables are both kept.
            /// </summary>
            private void union(out DataTable result, DataTable source, DataTable target)
            {
                // CopyToDataTable builds a fresh table with copied rows and throws
                // InvalidOperationException when the merged sequence is empty, so a pair with no
                // rows on either side fails here; Field<int> also throws if a FieldID is DBNull.
                result = source.AsEnumerable()
           .Union(target.AsEnumerable())
           .OrderBy(d => d.Field<int>("FieldID"))
           .CopyToDataTable();
            }

            /// <summary>
            /// Every move method passes the available table first and the chosen table second, and
            /// each move_undo method passes the same pair in reverse order; the item is identified
            /// only by the selected_id string.
            /// </summary>
            public void moveLakas(string selected_id)
            {
                move(selected_id, lakas, selected_lakas);
            }

            /// <summary>
            /// Reverse of moveLakas: the chosen table is passed first and the available table
            /// second.
            /// </summary>
            public void move_undoLakas(string selected_id)
            {
                move(selected_id, selected_lakas, lakas);
            }

            public void movePalyazat(string selected_id)
            {
                move(selected_id, palyazat, selected_palyazat);
            }

            public void move_undoPalyazat(string selected_id)
            {
                move(selected_id, selected_palyazat, palyazat);
            }

            public void movePerson(string selected_id)
            {
                move(selected_id, person, selected_person);
            }

            public void move_undoPerson(string selected_id)
            {
                move(selected_id, selected_person, person);
            }

            public void moveBerletiDij(string selected_id)
            {
                move(selected_id, berletidij, selected_berletidij);
            }

            public void move_undoBerletiDij(string selected_id)
            {
                move(selected_id, selected_berletidij, berletidij);
            }

            public void moveBerlemeny(string selected_id)
            {
                move(selected_id, berlemeny, selected_berlemeny);
            }

            public void move_undoBerlemeny(string selected_id)
            {
                move(selected_id, selected_berlemeny, berlemeny);
            }

            public void moveBerlemenyEllenorzes(string selected_id)
            {
                move(selected_id, berlemenyEllenorzes, selected_berlemenyEllenorzes);
            }

            public void move_undoBerlemenyEllenorzes(string selected_id)
            {
                move(selected_id, selected_berlemenyEllenorzes, berlemenyEllenorzes);
            }

            public void moveHibaBejelento(string selected_id)
            {
                move(selected_id, hibaBejelento, selected_hibaBejelento);
            }

            public void move_undoHibaBejelento(string selected_id)
            {
                move(selected_id, selected_hibaBejelento, hibaBejelento);
            }

            public void moveKesedelmek(string selected_id)
            {
                move(selected_id, kesedelmek, selected_kesedelmek);
            }

            public void move_undoKesedelmek(string selected_id)
            {
                move(selected_id, selected_kesedelmek, kesedelmek);
            }

            /// <summary>
            /// With left true, everything in the pair ends up in the available table lakas; with
            /// left false, it ends up in selected_lakas. In both cases the other table is emptied.
            /// The union source is always lakas and the target always selected_lakas, whichever
            /// side receives the result.
            /// </summary>
            public void unionLakas(bool left = true)
            {
                if (left)
                {
                    // The union must run before the Clear: it reads selected_lakas, and clearing
                    // first would lose those rows. Afterwards lakas refers to a new table object,
                    // so an earlier reference to the old table no longer sees the merged rows.
                    union(out lakas, lakas, selected_lakas);
                    selected_lakas.Rows.Clear();
                    // AcceptChanges after Clear leaves the emptied table with no pending changes.
                    selected_lakas.AcceptChanges();
                }
                else
                {
                    // Here selected_lakas is replaced by the new merged table, and the old
                    // available table is emptied in place.
                    union(out selected_lakas, lakas, selected_lakas);
                    lakas.Rows.Clear();
                    lakas.AcceptChanges();
                }
            }

            /// <summary>
            /// Same left/right rule as unionLakas, applied to the palyazat pair.
            /// </summary>
            public void unionPalyazat(bool left = true)
            {
                if (left)
                {
                    union(out palyazat, palyazat, selected_palyazat);
                    selected_palyazat.Rows.Clear();
                    selected_palyazat.AcceptChanges();
                }
                else
                {
                    union(out selected_palyazat, palyazat, selected_palyazat);
                    palyazat.Rows.Clear();
                    palyazat.AcceptChanges();
                }
            }

            /// <summary>
            /// Same pattern for the person pair; union throws if both person tables are empty.
            /// </summary>
            public void unionPerson(bool left = true)
            {
                if (left)
                {
                    union(out person, person, selected_person);
                    selected_person.Rows.Clear();
                    selected_person.AcceptChanges();
                }
                else
                {
                    union(out selected_person, person, selected_person);
                    person.Rows.Clear();
                    person.AcceptChanges();
                }
            }

            /// <summary>
            /// Same pattern for the berletidij pair.
            /// </summary>
            public void unionBerletiDij(bool left = true)
            {
                if (left)
                {
                    union(out berletidij, berletidij, selected_berletidij);
                    selected_berletidij.Rows.Clear();
                    selected_berletidij.AcceptChanges();
                }
                else
                {
                    union(out selected_berletidij, berletidij, selected_berletidij);
                    berletidij.Rows.Clear();
                    berletidij.AcceptChanges();
                }
            }

            /// <summary>
            /// Same pattern for the berlemeny pair.
            /// </summary>
            public void unionBerlemeny(bool left = true)
            {
                if (left)
                {
                    union(out berlemeny, berlemeny, selected_berlemeny);
                    selected_berlemeny.Rows.Clear();
                    selected_berlemeny.AcceptChanges();
                }
                else
                {
                    union(out selected_berlemeny, berlemeny, selected_berlemeny);
                    berlemeny.Rows.Clear();
                    berlemeny.AcceptChanges();
                }
            }

            /// <summary>
            /// Same pattern for the berlemenyEllenorzes pair.
            /// </summary>
            public void unionBerlemenyEllenorzes(bool left = true)
            {
                if (left)
                {
                    union(out berlemenyEllenorzes, berlemenyEllenorzes, selected_berlemenyEllenorzes);
                    selected_berlemenyEllenorzes.Rows.Clear();
                    selected_berlemenyEllenorzes.AcceptChanges();
                }
                else
                {
                    union(out selected_berlemenyEllenorzes, berlemenyEllenorzes, selected_berlemenyEllenorzes);
                    berlemenyEllenorzes.Rows.Clear();
                    berlemenyEllenorzes.AcceptChanges();
                }
            }

            /// <summary>
            /// Same pattern for the hibaBejelento pair.
            /// </summary>
            public void unionHibaBejelento(bool left = true)
            {
                if (left)
                {
                    union(out hibaBejelento, hibaBejelento, selected_hibaBejelento);
                    selected_hibaBejelento.Rows.Clear();
                    selected_hibaBejelento.AcceptChanges();
                }
                else
                {
                    union(out selected_hibaBejelento, hibaBejelento, selected_hibaBejelento);
                    hibaBejelento.Rows.Clear();
                    hibaBejelento.AcceptChanges();
                }
            }

            /// <summary>
            /// Same pattern for the kesedelmek pair; as everywhere, the table that receives the
            /// result is a new object.
            /// </summary>
            public void unionKesedelmek(bool left = true)
            {
                if (left)
                {
                    union(out kesedelmek, kesedelmek, selected_kesedelmek);
                    selected_kesedelmek.Rows.Clear();
                    selected_kesedelmek.AcceptChanges();
                }
                else
                {
                    union(out selected_kesedelmek, kesedelmek, selected_kesedelmek);
                    kesedelmek.Rows.Clear();
                    kesedelmek.AcceptChanges();
                }
            }

            /// <summary>
            /// Concatenates column 3 of every row with no separator and then drops the first
            /// character. For example, rows holding ",A" and ",B" give ",A,B", which becomes "A,B".
            /// A null or empty table gives "".
            /// </summary>
            private string getField(DataTable dt)
            {
                string result = "";
                if (dt == null)
                    return "";
                foreach (DataRow r in dt.Rows)
                {
                    result += r[3].ToString();
                }
                // The first character is cut only when the string is longer than one character, so
                // a lone one-character value is returned unchanged.
                if (result.Length > 1)
                    return result.Substring(1);
                return result;
            }

            /// <summary>
            /// Builds one caption entry per row from column 1, followed by blank entries so that a
            /// row contributes column 2's count of entries. For example, a row with "Name" and 3
            /// yields "Name", "", "". A value of 0 or 1 yields just the caption. A null table gives
            /// an empty array.
            /// </summary>
            private string[] getCaption(DataTable dt)
            {
                List<string> result = new List<string>();
                if (dt == null)
                    return result.ToArray();
                foreach (DataRow r in dt.Rows)
                {
                    result.Add(r[1].ToString());
                    // Column 2 must convert to an int; DBNull or non-numeric text makes
                    // Convert.ToInt32 throw.
                    if (Convert.ToInt32(r[2]) > 1)
                    {
                        for (int i = 1; i < Convert.ToInt32(r[2]); i++)
                        {
                            result.Add("");
                        }
                    }
                }
                return result.ToArray();
            }

            /// <summary>
            /// Read-only access to the current table objects; because the union methods replace
            /// these fields with new tables, callers should read the property again after a union
            /// rather than keep an old reference.
            /// </summary>
            public DataTable Lakas { get { return lakas; } }
            public DataTable Selected_lakas { get { return selected_lakas; } }
            public DataTable Palyazat { get { return palyazat; } }
            public DataTable Selected_palyazat { get { return selected_palyazat; } }
            public DataTable Person { get { return person; } }
            public DataTable Selected_person { get { return selected_person; } }
            public DataTable BerletiDij { get { return berletidij; } }
            public DataTable Selected_berletidij { get { return selected_berletidij; } }
            public DataTable Berlemeny { get { return berlemeny; } }
            public DataTable Selected_berlemeny { get { return selected_berlemeny; } }
            public DataTable BerlemenyEllenorzes { get { return berlemenyEllenorzes; } }
            public DataTable Selected_berlemenyEllenorzes { get { return selected_berlemenyEllenorzes; } }
            public DataTable HibaBejelento { get { return hibaBejelento; } }
            public DataTable Selected_hibaBejelento { get { return selected_hibaBejelento; } }
            public DataTable Kesedelmek { get { return kesedelmek; } }
            public DataTable Selected_kesedelmek { get { return selected_kesedelmek; } }

            /// <summary>
            /// Each per-category getter applies getField to that category's chosen table only; the
            /// available tables never contribute.
            /// </summary>
            public string getLakasField()
            {
                return getField(selected_lakas);
            }

            public string getPalyazatField()
            {
                return getField(selected_palyazat);
            }

            public string getPersonField()
            {
                return getField(selected_person);
            }

            public string getBerletiDijField()
            {
                return getField(selected_berletidij);
            }

            public string getBerlemenyField()
            {
                return getField(selected_berlemeny);
            }

            public string getBerlemenyEllenorzesField()
            {
                return getField(selected_berlemenyEllenorzes);
            }

            public string getHibaBejelentoField()
            {
                return getField(selected_hibaBejelento);
            }

            /// <summary>
            /// Same as the other per-category field getters, despite the missing Field suffix in
            /// its name.
            /// </summary>
            public string getKesedelmek()
            {
                return getField(selected_kesedelmek);
            }

            /// <summary>
            /// Joins the non-empty category strings with commas in the fixed order lakas, palyazat,
            /// person, berletidij, berlemeny, berlemenyEllenorzes, hibaBejelento, kesedelmek. For
            /// example, "A,B" from lakas, nothing from palyazat and "C" from person give "A,B,C".
            /// No leading or doubled comma appears, and an empty selection everywhere gives "".
            /// </summary>
            public string getField()
            {
                string result = getLakasField();

                string label = getPalyazatField();
                if (label.Length > 0)
                {
                    result += (result.Length > 0 ? "," : "") + label;
                }
                label = getPersonField();
                if (label.Length > 0)
                {
                    result += (result.Length > 0 ? "," : "") + label;
                }
                label = getBerletiDijField();
                if (label.Length > 0)
                {
                    result += (result.Length > 0 ? "," : "") + label;
                }
                label = getBerlemenyField();
                if (label.Length > 0)
                {
                    result += (result.Length > 0 ? "," : "") + label;
                }
                label = getBerlemenyEllenorzesField();
                if (label.Length > 0)
                {
                    result += (result.Length > 0 ? "," : "") + label;
                }
                label = getHibaBejelentoField();
                if (label.Length > 0)
                {
                    result += (result.Length > 0 ? "," : "") + label;
                }
                label = getKesedelmek();
                if (label.Length > 0)
                {
                    result += (result.Length > 0 ? "," : "") + label;
                }
                return result;
            }
            /// <summary>
            /// Each per-category caption getter applies getCaption to that category's chosen table.
            /// </summary>
            public string[] getLakasCaption()
            {
                return getCaption(selected_lakas);
            }

            public string[] getPalyazatCaption()
            {
                return getCaption(selected_palyazat);
            }

            public string[] getPersonCaption()
            {
                return getCaption(selected_person);
            }

            public string[] getBerletiDijCaption()
            {
                return getCaption(selected_berletidij);
            }

            public string[] getBerlemenyCaption()
            {
                return getCaption(selected_berlemeny);
            }

            public string[] getBerlemenyEllenorzesCaption()
            {
                return getCaption(selected_berlemenyEllenorzes);
            }

            public string[] getHibaBejelentoCaption()
            {
                return getCaption(selected_hibaBejelento);
            }

            public string[] getKesedelmekCaption()
            {
                return getCaption(selected_kesedelmek);
            }

            /// <summary>
            /// Concatenates the caption arrays in the same category order that getField uses, so
            /// captions and fields follow the same category sequence.
            /// </summary>
            public string[] getCaption()
            {
                string[] label = getLakasCaption();
                // Each if/else pair has the same effect as a plain concatenation: an empty running
                // array is replaced by the next array, and an empty next array is skipped.
                if (label.Length == 0)
                    label = getPalyazatCaption();
                else
                {
                    string[] label2 = getPalyazatCaption();
                    if (label2.Length > 0)
                        label = label.Concat(label2).ToArray();
                }
                if (label.Length == 0)
                    label = getPersonCaption();
                else
                {
                    string[] label2 = getPersonCaption();
                    if (label2.Length > 0)
                        label = label.Concat(label2).ToArray();
                }
                if (label.Length == 0)
                    label = getBerletiDijCaption();
                else
                {
                    string[] label2 = getBerletiDijCaption();
                    if (label2.Length > 0)
                        label = label.Concat(label2).ToArray();
                }
                if (label.Length == 0)
                    label = getBerlemenyCaption();
                else
                {
                    string[] label2 = getBerlemenyCaption();
                    if (label2.Length > 0)
                        label = label.Concat(label2).ToArray();
                }
                if (label.Length == 0)
                    label = getBerlemenyEllenorzesCaption();
                else
                {
                    string[] label2 = getBerlemenyEllenorzesCaption();
                    if (label2.Length > 0)
                        label = label.Concat(label2).ToArray();
                }
                if (label.Length == 0)
                    label = getHibaBejelentoCaption();
                else
                {
                    string[] label2 = getHibaBejelentoCaption();
                    if (label2.Length > 0)
                        label = label.Concat(label2).ToArray();
                }
                if (label.Length == 0)
                    label = getKesedelmekCaption();
                else
                {
                    string[] label2 = getKesedelmekCaption();
                    if (label2.Length > 0)
                        label = label.Concat(label2).ToArray();
                }
                return label;
            }

            /// <summary>
            /// Returns true as soon as any of the eight chosen tables has a row. Unlike getField
            /// and getCaption, this reads every chosen table through its property without a null
            /// check, so all eight must be non-null here.
            /// </summary>
            public bool checkRows()
            {
                if (Selected_berlemeny.Rows.Count > 0 ||
                    Selected_berlemenyEllenorzes.Rows.Count > 0 ||
                    Selected_berletidij.Rows.Count > 0 ||
                    Selected_hibaBejelento.Rows.Count > 0 ||
                    Selected_kesedelmek.Rows.Count > 0 ||
                    Selected_lakas.Rows.Count > 0 ||
                    Selected_palyazat.Rows.Count > 0 ||
                    Selected_person.Rows.Count > 0)
                    return true;
                return false;
            }
        }
        /// <summary>
        /// Private list kinds with the default underlying values 0 to 8 in declaration order, so
        /// inserting or reordering members changes the number of every member after that point.
        /// </summary>
        private enum ListType 
        { 
            Lakas, 
            Palyazo, 
            Palyazat, 
            Berles, 
            BerletiDij, 
            Egyeb, 
            HibaBejelento, 
            BerlemenyEllenorzes,
            Kesedelmek
        }
    }
}
