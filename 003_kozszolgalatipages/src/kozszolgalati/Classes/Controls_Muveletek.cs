/*
 * Resets form input controls to their empty or default state, either a single control or the
 * children of a container. The public entry points pick a mode (0 for the control itself, 1 for
 * its children) and hand each control to ControlAllit. ControlAllit chooses a reset action by the
 * control's runtime type. The connection, recording id, page and tag are passed down unchanged and
 * matter only for some control types.
 */
using BelneDex;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using kozszolgalati.pages;
using kozszolgalati.pages.UserControls;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls.classes;
using TextBox = System.Web.UI.WebControls.TextBox;

namespace kozszolgalati.Classes
{
    /// <summary>
    /// Every member is static, so the Page base class is never used through an instance here.
    /// </summary>
    public class Controls_Muveletek : System.Web.UI.Page
    {
        #region Control Defaults

        /// <summary>
        /// Mode 0 resets C itself and mode 1 walks its children; any other value does nothing.
        /// </summary>
        public static void ControlDefaultRecursive(Control C, int Csoportos_vagy_sem)
        {
            switch (Csoportos_vagy_sem)
            {
                case 0:
                    ControlAllit(null, C, null, null, null);
                    break;
                case 1:
                    for (int i = 0; i < C.Controls.Count; i++)
                    {
                        Control C1 = C.Controls[i];
                        string id = C1.ID;

                        // A child rejected by the filter is skipped together with all of its
                        // descendants.
                        if (Fuggvenyek.Control_Functions.megfeleloVizsgaltControl(C.Controls[i]))
                        {

                            // A child that has its own children is descended into and is not reset
                            // itself; only leaf controls reach ControlAllit.
                            if (C1.Controls != null && C1.Controls.Count > 0)
                            {
                                ControlDefaultRecursive(C1, Csoportos_vagy_sem);
                            }
                            else
                            {
                                ControlAllit(null, (C1), null, null, null);
                            }

                        }
                    }

                    break;
            }

        }
        public static void ControlDefault(params Panel[] cont)
        {
            foreach (Panel item in cont)
            {
                // Passing no connection, page, recording id or tag means an InterfaceBrowse is
                // left untouched and a recording-id TextBoxDB gets null text.
                ControlDefault(null, item, 1, null, null, null);
            }
        }

        public static void ControlDefault(SqlConnection con, InterfaceMaster page, params Panel[] cont)
        {
            foreach (Panel item in cont)
            {
                ControlDefault(con, item, 1, null, page, null);
            }
        }
        [Obsolete("mustObjectPerm már nincs használval, kiszedni")]
        public static string ControlDefault(SqlConnection con, Control C, int Csoportos_vagy_sem, string rogz_id, InterfaceMaster page, string tag)
        {
            switch (Csoportos_vagy_sem)
            {
                case 0:
                    ControlAllit(con, C, rogz_id, page, tag);
                    break;
                case 1:
                    // Only direct children are handed to ControlAllit here, and nothing below them
                    // is visited, unlike in ControlDefaultRecursive.
                    for (int i = 0; i < C.Controls.Count; i++)
                    {
                        if ((object)C.Controls[i] != (object)typeof(System.Web.UI.LiteralControl) &&
                            (object)C.Controls[i] != (object)typeof(System.Web.UI.WebControls.Label))
                        {
                            ControlAllit(con, C.Controls[i], rogz_id, page, tag);
                        }
                    }
                    break;
            }
            // The same message is returned in every case, because no branch produces a failure
            // result.
            return "A rögzítés sikeresen megtörtént!";
        }
        /// <summary>
        /// The type checks run in order and only the first match acts, so TextBoxDB and CheckBoxDB
        /// must be tested before TextBox and CheckBox, the types they are cast to.
        /// </summary>
        private static void ControlAllit(SqlConnection con, Control C, string rogz_id, InterfaceMaster page, string tag)
        {
            if (C is InputDropDown)
            {
                // A list with fewer than two items is re-bound before the first entry is selected.
                if (((InputDropDown)C).GetControl.Items.Count < 2)
                {
                    ((InputDropDown)C).GetControl.DataBind();
                }
                // Setting SelectedIndex to 0 can throw when the list is still empty after binding;
                // the exception is swallowed and the control is left as it is.
                try
                {
                    ((InputDropDown)C).GetControl.SelectedIndex = 0;
                    // The NoneActiveItem entry is removed only when other items remain, so a list
                    // never loses its only entry.
                    if (((InputDropDown)C).GetControl.Items.Count > 1)
                        ((InputDropDown)C).Remove(TempTables.NoneActiveItem);

                }
                catch (Exception e)
                {
                    e.ToString();
                }


            }
            else if (C is InputDropDownSimple)
            {
                // Same steps as the InputDropDown branch: re-bind short lists, select the first
                // entry, then drop NoneActiveItem.
                if (((InputDropDownSimple)C).GetControl.Items.Count < 2)
                {
                    ((InputDropDownSimple)C).GetControl.DataBind();
                }
                try
                {
                    ((InputDropDownSimple)C).GetControl.SelectedIndex = 0;
                    if (((InputDropDownSimple)C).GetControl.Items.Count > 1)
                        ((InputDropDownSimple)C).Remove(TempTables.NoneActiveItem);
                }
                catch (Exception e)
                {
                    e.ToString();
                }

            }
            else if (C is IInputControls)
            {
                ((IInputControls)C).GetTextBoxDB.Text = string.Empty;
            }
            else if (C is BelneDex.TextBoxDB)
            {
                ((TextBoxDB)C).Text = "";
                // A field flagged as the recording id is refilled with rogz_id right after being
                // cleared, so it never stays empty when an id is supplied.
                if (((TextBoxDB)C).RogzitoID)
                {
                    ((TextBox)(TextBoxDB)C).Text = rogz_id;
                }
            }
            else if (C is BelneDex.TextBoxInPairs)
            {
                ((TextBox)(TextBoxInPairs)C).Text = "";
                ((TextBoxInPairs)C).TextId = "";
            }
            else if (C is System.Web.UI.WebControls.TextBox)
            {
                ((TextBox)C).Text = "";
            }
            else if (C is BelneDex.CheckBoxDB)
            {
                ((System.Web.UI.WebControls.CheckBox)(CheckBoxDB)C).Checked = false;
            }
            else if (C is BelneDex.GraphicalCheckBox)
            {
                ((BelneDex.GraphicalCheckBox)C).CheckState = BelneDex.CheckState.Unchecked;
            }
            else if (C is System.Web.UI.WebControls.CheckBox)
            {
                ((System.Web.UI.WebControls.CheckBox)C).Checked = false;
            }
            else if (C is BelneDex.DropDownListDB)
            {
                // A short list is re-bound before the first entry is selected, and a failed
                // selection is ignored.
                if (((DropDownListDB)C).Items.Count < 2)
                {
                    ((DropDownListDB)C).DataBind();
                }
                try
                {
                    ((DropDownListDB)C).SelectedIndex = 0;
                }
                catch (Exception e)
                {
                    string str = e.Message;
                }
            }
            else if (C is DropDownList)
            {
                string id = ((DropDownList)C).ID;
                try
                {
                    // Here the binding is inside the try as well, so a failure while binding is
                    // also swallowed.
                    if (((DropDownList)C).Items.Count < 2)
                    {

                        ((DropDownList)C).DataBind();
                    }

                    ((DropDownList)C).SelectedIndex = 0;
                }
                catch (Exception e)
                {
                    string str = e.Message;
                }

            }
            else if (C is AjaxControlToolkit.HTMLEditor.Editor)
            {
                ((AjaxControlToolkit.HTMLEditor.Editor)C).Content = "";
            }
            else if (C is kozszolgalati.pages.WinIKSZ_Szoc.UserControls.classes.InterfaceBrowse)
            {
                // The browse control is re-initialised only when a page is supplied, using that
                // page's database type and module id as strings.
                if (page != null)
                {
                    ((InterfaceBrowse)C).myInit(con, page.getDBTipus().ToString(), page.getModulID().ToString(), null, null, false);
                }
            }
            else if (C is IInputPairsControl)
            {
                ((IInputPairsControl)C).GetPairs.resetData();
            }
        }
        #endregion
    }
}
