/*
 * Drives the list-building page's controls: which filter panels, tabs and buttons appear for the
 * list type chosen in InputDropDownSimpleListType, and the paired field grids whose rows move
 * between an available grid and a selected grid. onChangeListType sets the visibility, then calls
 * OnChangeEllenorzesTipusa, SetVisibleBerlemenyControl and setDownOkaOkaLabelAndVisible in that
 * order; the last two take their flag from the visibility it just gave
 * PanelBerlemenyEllenorzesAdatok. Every grid-selection and arrow-button handler takes one path:
 * reshow ModalPopupExtenderComplement, change the shared adatok object, store it under "Tablazat"
 * and the module id, then call refresh(null).
 */
using kozszolgalati.pages.WinIKSZ_BerLak.Listazas;
using static kozszolgalati.Classes.ServerVariables;
using kozszolgalati.pages.UserControls;
using System.Web.UI.WebControls;
using kozszolgalati.pages.Common;
using System.Linq;
using System;
namespace kozszolgalati.pages.WinIKSZ_BerLak.Listazas
{
    public partial class Listak : System.Web.UI.Page
    {
        /// <summary>
        /// Puts the four graphical checkboxes into the Checked state; no other control is touched,
        /// so panel visibility is left to onChangeListType.
        /// </summary>
        private void setControlDefault()
        {
            GraphicalCheckBoxElbiralt.CheckState = BelneDex.CheckState.Checked;
            GraphicalCheckBoxNyertes.CheckState = BelneDex.CheckState.Checked;
            GraphicalCheckBoxOvadekHatralek.CheckState = BelneDex.CheckState.Checked;
            GraphicalCheckBoxJogcimNelkuli.CheckState = BelneDex.CheckState.Checked;
        }

        /// <summary>
        /// Shows the Oka dropdown and the Jogero date picker only when par is true and
        /// InputDropDownSimpleEljarasAllapot holds "N" or "M", then picks labels to match. For
        /// example, value "N" with par false hides both, still sets the Oka label to the "N" text,
        /// and gives the number and date fields the contract wording.
        /// </summary>
        private void setDownOkaOkaLabelAndVisible(bool par)
        {
            // Chained assignment, so the dropdown and the date picker always share one visibility
            // value.
            InputDropDownSimpleOka.Visible =
            DatumValasztoControlJogero.Visible = (new string[] { "N", "M" }).Contains(InputDropDownSimpleEljarasAllapot.Value) && par;
            // The Oka label is set from the value even when the dropdown ends up hidden. Any value
            // other than "N" or "M" leaves whatever label was set before.
            if (InputDropDownSimpleEljarasAllapot.Value == "N")
            {
                InputDropDownSimpleOka.Label = "Elutasítás oka:";
            }
            else if (InputDropDownSimpleEljarasAllapot.Value == "M")
            {
                InputDropDownSimpleOka.Label = "Megszüntetés oka:";
            }
            // This branch reads the visibility just computed, not the state value, so par false
            // yields the contract labels even for "N" or "M".
            if (InputDropDownSimpleOka.Visible)
            {
                InputTextSimpleHatarozatSzam.Label = "Határozatszám";
                DatumValasztoControlKelte.LabelDateFrom = "Határozat kelte:";
            }
            else
            {
                InputTextSimpleHatarozatSzam.Label = "Szerződés iktatószáma";
                DatumValasztoControlKelte.LabelDateFrom = "Szerződéskötés dátuma:";
            }
        }

        /// <summary>
        /// Maps the dropdown's Text to a ListType by comparing it with column 0 of ListaTipus rows
        /// 0 to 8 in order. The first row that matches wins, so each row's position must line up
        /// with the enum member returned for it.
        /// </summary>
        private ListType SelectedListType
        {
            get
            {
                if (ListaTipus[0, 0].Equals(InputDropDownSimpleListType.Text))
                {
                    return ListType.Lakas;
                }
                else if (ListaTipus[1, 0].Equals(InputDropDownSimpleListType.Text))
                {
                    return ListType.Palyazat;
                }
                else if (ListaTipus[2, 0].Equals(InputDropDownSimpleListType.Text))
                {
                    return ListType.Palyazo;
                }
                else if (ListaTipus[3, 0].Equals(InputDropDownSimpleListType.Text))
                {
                    return ListType.Berles;
                }
                else if (ListaTipus[4, 0].Equals(InputDropDownSimpleListType.Text))
                {
                    return ListType.BerletiDij;
                }
                else if (ListaTipus[5, 0].Equals(InputDropDownSimpleListType.Text))
                {
                    return ListType.Egyeb;
                }
                else if (ListaTipus[6, 0].Equals(InputDropDownSimpleListType.Text))
                {
                    return ListType.BerlemenyEllenorzes;
                }
                else if (ListaTipus[7, 0].Equals(InputDropDownSimpleListType.Text))
                {
                    return ListType.HibaBejelento;
                }
                else if (ListaTipus[8, 0].Equals(InputDropDownSimpleListType.Text))
                {
                    return ListType.Kesedelmek;
                }
                else
                {
                    // Reached when the Text equals none of the nine rows, for example an empty
                    // selection; onChangeListType reads this property without catching, so the
                    // exception ends that call.
                    throw new Exception("Nincs ilyen lista típus!");
                }
            }
        }

        /// <summary>
        /// Recomputes the page layout from the chosen list type, mostly by testing whether the
        /// dropdown Text is one of a given set of ListaTipus rows. For example, row 1 shows the
        /// Lakas, Palyazat and Berlo panels, enables the Palyazat and Person tabs, and hides the
        /// Berlemeny and BerletiDij sections.
        /// </summary>
        private void onChangeListType()
        {
            // Hidden first; only the row 5 branch below shows the radio list again.
            RadioButtonListListType.Visible = false;
            // The flat lists of Lakas fields are shown for rows 0, 1, 2, 3, 6 and 7; rows 4, 5 and
            // 8 hide them unless the row 5 branch turns them back on.
            BreakLineLakas.Visible =
            PanelLakasAdatok.Visible = (new string[] { ListaTipus[0, 0], ListaTipus[1, 0], ListaTipus[2, 0], ListaTipus[3, 0], ListaTipus[6, 0], ListaTipus[7, 0] }).Contains(InputDropDownSimpleListType.Text);

            BreakLinePalyazat.Visible =
            PanelPalyazatAdatok.Visible =
            TabPanelPalyazat.Enabled = (new string[] { ListaTipus[1, 0], ListaTipus[2, 0] }).Contains(InputDropDownSimpleListType.Text);

            BreakLineBerlo.Visible =
            PanelBerloAdatok.Visible = (new string[] { ListaTipus[1, 0], ListaTipus[2, 0] }).Contains(InputDropDownSimpleListType.Text);

            // Only the tab is switched for the Person group; there is no matching panel or break
            // line here.
            TabPanelPerson.Enabled = (new string[] { ListaTipus[1, 0], ListaTipus[2, 0], ListaTipus[3, 0], ListaTipus[4, 0] }).Contains(InputDropDownSimpleListType.Text);

            BreakLineBerlemeny.Visible =
            PanelBerlemenyAdatok.Visible =
            TabPanelBerlemeny.Enabled = (new string[] { ListaTipus[3, 0], ListaTipus[6, 0] }).Contains(InputDropDownSimpleListType.Text);

            // InputDateEloiras becomes required only for row 4 and is released again for every
            // other type, so validation follows the list type.
            BreakLineBerletiDij.Visible =
            PanelPanelBerletiDijAdatok.Visible =
            TabPanelBerletiDij.Enabled =
            InputDateEloiras.Required = (new string[] { ListaTipus[4, 0] }).Contains(InputDropDownSimpleListType.Text);

            BreakLineKesedelmek.Visible =
            PanelKesedelmek.Visible = (new string[] { ListaTipus[8, 0] }).Contains(InputDropDownSimpleListType.Text);

            // The Egyenleg section starts hidden on every change; only two of the row 5 radio
            // choices reopen parts of it.
            BreakLineEgyenleg.Visible =
            PanelEgyenleg.Visible = false;

            // These three groups use SelectedListType instead of a row lookup, so an unknown Text
            // throws here, after the earlier panels have already been set.
            BreakLineBerlemenyEllenorzes.Visible =
            PanelBerlemenyEllenorzesAdatok.Visible =
            TabPanelBerlemenyEllenorzes.Enabled = SelectedListType.Equals(ListType.BerlemenyEllenorzes);

            BreakLineHibaBejelento.Visible =
            PanelHibaBejelento.Visible =
            TabPanelHibaBejelento.Enabled = SelectedListType.Equals(ListType.HibaBejelento);

            // Sets the Kesedelmek panel and break line again, this time together with their tab,
            // from the enum comparison.
            BreakLineKesedelmek.Visible =
            PanelKesedelmek.Visible =
            TabPanelKesedelmek.Enabled = SelectedListType.Equals(ListType.Kesedelmek);

            // The Lakas tab stays enabled for every list type except Kesedelmek.
            TabPanelLakas.Enabled = !SelectedListType.Equals(ListType.Kesedelmek);

            // Row 5 chooses its sub-list through RadioButtonListListType: the print and table
            // buttons are hidden first and then reopened per choice. A SelectedValue matching none
            // of the four strings leaves printing hidden.
            if ((new string[] { ListaTipus[5, 0] }).Contains(InputDropDownSimpleListType.Text))
            {
                RadioButtonListListType.Visible = true;
                Btn_Nyomtat.Visible = LabelBtn_Nyomtat.Visible = ImageButtonTablazat.Visible = LabelTablazat.Visible = false;
                // The comparisons use exact display strings, so these must equal the radio list's
                // item values character for character.
                if (RadioButtonListListType.SelectedValue.Equals("Lakásleltár"))
                {
                    Btn_Nyomtat.Visible = LabelBtn_Nyomtat.Visible =
                    BreakLineLakas.Visible =
                    PanelLakasAdatok.Visible = true;
                }
                else if (RadioButtonListListType.SelectedValue.Equals("Bérlőtársi szerződéssel nem rendelkező tagok"))
                {
                    Btn_Nyomtat.Visible = LabelBtn_Nyomtat.Visible = true;
                }
                else if (RadioButtonListListType.SelectedValue.Equals("Számla egyenleg lekérdezése"))
                {
                    BreakLineEgyenleg.Visible =
                    PanelEgyenleg.Visible =
                    Btn_Nyomtat.Visible = LabelBtn_Nyomtat.Visible = true;
                }
                else if (RadioButtonListListType.SelectedValue.Equals("Korábbi bérlők tartozásai"))
                {
                    // This choice turns on the Egyenleg break line and the print button but leaves
                    // PanelEgyenleg hidden as set above.
                    BreakLineEgyenleg.Visible =
                    Btn_Nyomtat.Visible = LabelBtn_Nyomtat.Visible = true;
                }
            }
            // Resetting to the first item before calling its change handler makes the check-type
            // dependent controls start from the same state on every list-type change.
            InputDropDownSimpleEllenorzesTipusa.SelectedIndex = 0;
            OnChangeEllenorzesTipusa();
            // Both calls get the negation of the check panel's visibility, so for the
            // BerlemenyEllenorzes type the Berlemeny state controls and the Oka dropdown are
            // hidden. SetVisibleBerlemenyControl runs first because, when hiding, it resets the
            // state dropdown that setDownOkaOkaLabelAndVisible then reads.
            SetVisibleBerlemenyControl(!PanelBerlemenyEllenorzesAdatok.Visible);
            setDownOkaOkaLabelAndVisible(!PanelBerlemenyEllenorzesAdatok.Visible);
        }

        /// <summary>
        /// Shows or hides the procedure state dropdown, the number field and the date picker
        /// together. DateFelulv additionally stays hidden whenever
        /// MyMasterPage.IsBerlemenyEllenorzes is true.
        /// </summary>
        private void SetVisibleBerlemenyControl(bool par)
        {
            InputDropDownSimpleEljarasAllapot.Visible =
            InputTextSimpleHatarozatSzam.Visible =
            DatumValasztoControlKelte.Visible = par;

            DateFelulv.Visible = par && !MyMasterPage.IsBerlemenyEllenorzes;

            // When hiding, the state dropdown goes back to its first item, so the value read next
            // does not come from an earlier choice.
            if (!par)
            {
                InputDropDownSimpleEljarasAllapot.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Prepares the sixteen field grids, one available and one selected grid for each of eight
        /// groups. It colors them, adds a command column where one is missing, then wires their
        /// selection events. The handlers are added with +=, so each extra call on the same page
        /// instance adds another subscription and the handler would run more than once.
        /// </summary>
        private void initGridView()
        {
            WinIKSZ_Szoc.UserControls.MasterControl.ControlFunctions.DesignFunctions.setGridColorFull(
                        GridViewFieldsLakas,
                        GridViewSelectedFieldsLakas,

                        GridViewFieldsPalyazat,
                        GridViewSelectedFieldsPalyazat,

                        GridViewFieldsPerson,
                        GridViewSelectedFieldsPerson,

                        GridViewFieldsBerletiDij,
                        GridViewSelectedFieldsBerletiDij,

                        GridViewFieldsBerlemeny,
                        GridViewSelectedFieldsBerlemeny,

                        GridViewFieldsBerlemenyEllenorzes,
                        GridViewSelectedFieldsBerlemenyEllenorzes,

                        GridViewFieldsHibaBejelento,
                        GridViewSelectedFieldsHibaBejelento,

                        GridViewFieldsKesedelmek,
                        GridViewSelectedFieldsKesedelmek);

            // The check keeps a grid that already has a command column from getting a second one.
            // Available grids pass true to insertGridView and selected grids pass false.
            if (!WinIKSZ_Szoc.UserControls.MasterControl.isCommandFieldFromGrid(GridViewFieldsLakas))
            {
                Common.Tablazat.insertGridView(GridViewFieldsLakas, true);
            }

            if (!WinIKSZ_Szoc.UserControls.MasterControl.isCommandFieldFromGrid(GridViewSelectedFieldsLakas))
            {
                Common.Tablazat.insertGridView(GridViewSelectedFieldsLakas, false);
            }

            if (!WinIKSZ_Szoc.UserControls.MasterControl.isCommandFieldFromGrid(GridViewFieldsPalyazat))
            {
                Common.Tablazat.insertGridView(GridViewFieldsPalyazat, true);
            }

            if (!WinIKSZ_Szoc.UserControls.MasterControl.isCommandFieldFromGrid(GridViewSelectedFieldsPalyazat))
            {
                Common.Tablazat.insertGridView(GridViewSelectedFieldsPalyazat, false);
            }

            if (!WinIKSZ_Szoc.UserControls.MasterControl.isCommandFieldFromGrid(GridViewFieldsPerson))
            {
                Common.Tablazat.insertGridView(GridViewFieldsPerson, true);
            }

            if (!WinIKSZ_Szoc.UserControls.MasterControl.isCommandFieldFromGrid(GridViewSelectedFieldsPerson))
            {
                Common.Tablazat.insertGridView(GridViewSelectedFieldsPerson, false);
            }

            if (!WinIKSZ_Szoc.UserControls.MasterControl.isCommandFieldFromGrid(GridViewFieldsBerletiDij))
            {
                Common.Tablazat.insertGridView(GridViewFieldsBerletiDij, true);
            }

            if (!WinIKSZ_Szoc.UserControls.MasterControl.isCommandFieldFromGrid(GridViewSelectedFieldsBerletiDij))
            {
                Common.Tablazat.insertGridView(GridViewSelectedFieldsBerletiDij, false);
            }

            if (!WinIKSZ_Szoc.UserControls.MasterControl.isCommandFieldFromGrid(GridViewFieldsBerlemeny))
            {
                Common.Tablazat.insertGridView(GridViewFieldsBerlemeny, true);
            }

            if (!WinIKSZ_Szoc.UserControls.MasterControl.isCommandFieldFromGrid(GridViewSelectedFieldsBerlemeny))
            {
                Common.Tablazat.insertGridView(GridViewSelectedFieldsBerlemeny, false);
            }

            if (!WinIKSZ_Szoc.UserControls.MasterControl.isCommandFieldFromGrid(GridViewFieldsBerlemenyEllenorzes))
            {
                Common.Tablazat.insertGridView(GridViewFieldsBerlemenyEllenorzes, true);
            }

            if (!WinIKSZ_Szoc.UserControls.MasterControl.isCommandFieldFromGrid(GridViewSelectedFieldsBerlemenyEllenorzes))
            {
                Common.Tablazat.insertGridView(GridViewSelectedFieldsBerlemenyEllenorzes, false);
            }

            if (!WinIKSZ_Szoc.UserControls.MasterControl.isCommandFieldFromGrid(GridViewFieldsHibaBejelento))
            {
                Common.Tablazat.insertGridView(GridViewFieldsHibaBejelento, true);
            }

            if (!WinIKSZ_Szoc.UserControls.MasterControl.isCommandFieldFromGrid(GridViewSelectedFieldsHibaBejelento))
            {
                Common.Tablazat.insertGridView(GridViewSelectedFieldsHibaBejelento, false);
            }

            if (!WinIKSZ_Szoc.UserControls.MasterControl.isCommandFieldFromGrid(GridViewFieldsKesedelmek))
            {
                Common.Tablazat.insertGridView(GridViewFieldsKesedelmek, true);
            }

            if (!WinIKSZ_Szoc.UserControls.MasterControl.isCommandFieldFromGrid(GridViewSelectedFieldsKesedelmek))
            {
                Common.Tablazat.insertGridView(GridViewSelectedFieldsKesedelmek, false);
            }

            // Every available grid is wired to a handler that calls a move method, and every
            // selected grid to one that calls the matching move_undo method.
            GridViewFieldsLakas.SelectedIndexChanged += new EventHandler(GridView_SelectedIndexChanged);
            GridViewSelectedFieldsLakas.SelectedIndexChanged += new EventHandler(GridViewSelected_SelectedIndexChanged);

            GridViewFieldsPalyazat.SelectedIndexChanged += new EventHandler(GridView_SelectedIndexChangedPalyazat);
            GridViewSelectedFieldsPalyazat.SelectedIndexChanged += new EventHandler(GridViewSelected_SelectedIndexChangedPalyazat);

            GridViewFieldsPerson.SelectedIndexChanged += new EventHandler(GridView_SelectedIndexChangedPerson);
            GridViewSelectedFieldsPerson.SelectedIndexChanged += new EventHandler(GridViewSelected_SelectedIndexChangedPerson);

            GridViewFieldsBerletiDij.SelectedIndexChanged += new EventHandler(GridView_SelectedIndexChangedBerletiDij);
            GridViewSelectedFieldsBerletiDij.SelectedIndexChanged += new EventHandler(GridViewSelected_SelectedIndexChangedBerletiDij);

            GridViewFieldsBerlemeny.SelectedIndexChanged += new EventHandler(GridView_SelectedIndexChangedBerlemeny);
            GridViewSelectedFieldsBerlemeny.SelectedIndexChanged += new EventHandler(GridViewSelected_SelectedIndexChangedBerlemeny);

            GridViewFieldsBerlemenyEllenorzes.SelectedIndexChanged += new EventHandler(GridView_SelectedIndexChangedBerlemenyEllenorzes);
            GridViewSelectedFieldsBerlemenyEllenorzes.SelectedIndexChanged += new EventHandler(GridViewSelected_SelectedIndexChangedBerlemenyEllenorzes);

            GridViewFieldsHibaBejelento.SelectedIndexChanged += new EventHandler(GridView_SelectedIndexChangedHibaBejelento);
            GridViewSelectedFieldsHibaBejelento.SelectedIndexChanged += new EventHandler(GridViewSelected_SelectedIndexChangedHibaBejelento);

            GridViewFieldsKesedelmek.SelectedIndexChanged += new EventHandler(GridView_SelectedIndexChangedKesedelmek);
            GridViewSelectedFieldsKesedelmek.SelectedIndexChanged += new EventHandler(GridViewSelected_SelectedIndexChangedKesedelmek);
        }

        /// <summary>
        /// Colors the sixteen field panels with setPanelColor, passed in the same group order and
        /// pairing as the grids in initGridView.
        /// </summary>
        private void initPanel()
        {
            WinIKSZ_Szoc.UserControls.MasterControl.ControlFunctions.DesignFunctions.setPanelColor(
                        PanelFieldsLakas,
                        PanelSelectedFieldsLakas,

                        PanelFieldsPalyazat,
                        PanelSelectedFieldsPalyazat,

                        PanelFieldsPerson,
                        PanelSelectedFieldsPerson,

                        PanelFieldsBerletiDij,
                        PanelSelectedFieldsBerletiDij,

                        PanelFieldsBerlemeny,
                        PanelSelectedFieldsBerlemeny,

                        PanelFieldsBerlemenyEllenorzes,
                        PanelSelectedFieldsBerlemenyEllenorzes,

                        PanelFieldsHibaBejelento,
                        PanelSelectedFieldsHibaBejelento,

                        PanelFieldsKesedelmek,
                        PanelSelectedFieldsKesedelmek);
        }

        /// <summary>
        /// Moves the clicked Lakas field from the available grid to the selected set. The popup is
        /// shown first so the dialog stays open after this postback; the row's SelectedValue is the
        /// key that adatok moves.
        /// </summary>
        private void GridView_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModalPopupExtenderComplement.Show();
            string selectedValue = GridViewFieldsLakas.SelectedValue.ToString();
            adatok.moveLakas(selectedValue);
            // Stores adatok right after the change so later requests see the moved field; the
            // storage key combines "Tablazat" with the current module id.
            Store.storeLocalParams(Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok);
            // Called last, after the store, so it works from the updated adatok.
            refresh(null);
        }
        /// <summary>
        /// Reverse of the handler above: the clicked row of the selected Lakas grid goes back
        /// through move_undoLakas.
        /// </summary>
        private void GridViewSelected_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModalPopupExtenderComplement.Show();
            string selectedValue = GridViewSelectedFieldsLakas.SelectedValue.ToString();
            adatok.move_undoLakas(selectedValue);
            Store.storeLocalParams(Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok);
            refresh(null);
        }

        /// <summary>
        /// The two Palyazat handlers also focus TextBoxPosition, which the other grid handlers
        /// shown here do not.
        /// </summary>
        private void GridView_SelectedIndexChangedPalyazat(object sender, EventArgs e)
        {
            ModalPopupExtenderComplement.Show();
            TextBoxPosition.Focus();
            string selectedValue = GridViewFieldsPalyazat.SelectedValue.ToString();
            adatok.movePalyazat(selectedValue);
            Store.storeLocalParams(Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok);
            refresh(null);
        }
        /// <summary>
        /// Returns the clicked selected Palyazat field through move_undoPalyazat, with the same
        /// focus, store and refresh steps.
        /// </summary>
        private void GridViewSelected_SelectedIndexChangedPalyazat(object sender, EventArgs e)
        {
            ModalPopupExtenderComplement.Show();
            TextBoxPosition.Focus();
            string selectedValue = GridViewSelectedFieldsPalyazat.SelectedValue.ToString();
            adatok.move_undoPalyazat(selectedValue);
            Store.storeLocalParams(Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok);
            refresh(null);
        }
        /// <summary>
        /// Person pair: the available grid calls movePerson with the clicked row's value, then
        /// stores and refreshes.
        /// </summary>
        private void GridView_SelectedIndexChangedPerson(object sender, EventArgs e)
        {
            ModalPopupExtenderComplement.Show();
            string selectedValue = GridViewFieldsPerson.SelectedValue.ToString();
            adatok.movePerson(selectedValue);
            Store.storeLocalParams(Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok);
            refresh(null);
        }
        /// <summary>
        /// Takes a Person field back out of the selection through move_undoPerson.
        /// </summary>
        private void GridViewSelected_SelectedIndexChangedPerson(object sender, EventArgs e)
        {
            ModalPopupExtenderComplement.Show();
            string selectedValue = GridViewSelectedFieldsPerson.SelectedValue.ToString();
            adatok.move_undoPerson(selectedValue);
            Store.storeLocalParams(Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok);
            refresh(null);
        }

        /// <summary>
        /// BerletiDij pair, following the same show, move, store, refresh order.
        /// </summary>
        private void GridView_SelectedIndexChangedBerletiDij(object sender, EventArgs e)
        {
            ModalPopupExtenderComplement.Show();
            string selectedValue = GridViewFieldsBerletiDij.SelectedValue.ToString();
            adatok.moveBerletiDij(selectedValue);
            Store.storeLocalParams(Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok);
            refresh(null);
        }
        /// <summary>
        /// Undo direction for BerletiDij, via move_undoBerletiDij.
        /// </summary>
        private void GridViewSelected_SelectedIndexChangedBerletiDij(object sender, EventArgs e)
        {
            ModalPopupExtenderComplement.Show();
            string selectedValue = GridViewSelectedFieldsBerletiDij.SelectedValue.ToString();
            adatok.move_undoBerletiDij(selectedValue);
            Store.storeLocalParams(Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok);
            refresh(null);
        }

        /// <summary>
        /// Berlemeny pair: moves the clicked available field into the selection.
        /// </summary>
        private void GridView_SelectedIndexChangedBerlemeny(object sender, EventArgs e)
        {
            ModalPopupExtenderComplement.Show();
            string selectedValue = GridViewFieldsBerlemeny.SelectedValue.ToString();
            adatok.moveBerlemeny(selectedValue);
            Store.storeLocalParams(Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok);
            refresh(null);
        }

        /// <summary>
        /// Returns a selected Berlemeny field through move_undoBerlemeny.
        /// </summary>
        private void GridViewSelected_SelectedIndexChangedBerlemeny(object sender, EventArgs e)
        {
            ModalPopupExtenderComplement.Show();
            string selectedValue = GridViewSelectedFieldsBerlemeny.SelectedValue.ToString();

            adatok.move_undoBerlemeny(selectedValue);
            Store.storeLocalParams(Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok);
            refresh(null);
        }

        /// <summary>
        /// BerlemenyEllenorzes pair, available side.
        /// </summary>
        private void GridView_SelectedIndexChangedBerlemenyEllenorzes(object sender, EventArgs e)
        {
            ModalPopupExtenderComplement.Show();
            string selectedValue = GridViewFieldsBerlemenyEllenorzes.SelectedValue.ToString();
            adatok.moveBerlemenyEllenorzes(selectedValue);
            Store.storeLocalParams(Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok);
            refresh(null);
        }

        /// <summary>
        /// BerlemenyEllenorzes pair, selected side, via move_undoBerlemenyEllenorzes.
        /// </summary>
        private void GridViewSelected_SelectedIndexChangedBerlemenyEllenorzes(object sender, EventArgs e)
        {
            ModalPopupExtenderComplement.Show();
            string selectedValue = GridViewSelectedFieldsBerlemenyEllenorzes.SelectedValue.ToString();

            adatok.move_undoBerlemenyEllenorzes(selectedValue);
            Store.storeLocalParams(Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok);
            refresh(null);
        }

        /// <summary>
        /// HibaBejelento pair, available side.
        /// </summary>
        private void GridView_SelectedIndexChangedHibaBejelento(object sender, EventArgs e)
        {
            ModalPopupExtenderComplement.Show();
            string selectedValue = GridViewFieldsHibaBejelento.SelectedValue.ToString();
            adatok.moveHibaBejelento(selectedValue);
            Store.storeLocalParams(Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok);
            refresh(null);
        }

        /// <summary>
        /// HibaBejelento pair, selected side.
        /// </summary>
        private void GridViewSelected_SelectedIndexChangedHibaBejelento(object sender, EventArgs e)
        {
            ModalPopupExtenderComplement.Show();
            string selectedValue = GridViewSelectedFieldsHibaBejelento.SelectedValue.ToString();

            adatok.move_undoHibaBejelento(selectedValue);
            Store.storeLocalParams(Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok);
            refresh(null);
        }

        /// <summary>
        /// Kesedelmek pair, available side, calling moveKesedelmek.
        /// </summary>
        private void GridView_SelectedIndexChangedKesedelmek(object sender, EventArgs e)
        {
            ModalPopupExtenderComplement.Show();
            string selectedValue = GridViewFieldsKesedelmek.SelectedValue.ToString();
            adatok.moveKesedelmek(selectedValue);
            Store.storeLocalParams(Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok);
            refresh(null);
        }

        /// <summary>
        /// Kesedelmek pair, selected side; the last of the eight grid pairs.
        /// </summary>
        private void GridViewSelected_SelectedIndexChangedKesedelmek(object sender, EventArgs e)
        {
            ModalPopupExtenderComplement.Show();
            string selectedValue = GridViewSelectedFieldsKesedelmek.SelectedValue.ToString();

            adatok.move_undoKesedelmek(selectedValue);
            Store.storeLocalParams(Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok);
            refresh(null);
        }

        /// <summary>
        /// The arrow buttons act on a whole group through a union method instead of a single row.
        /// The Right buttons pass false and the Left buttons pass true, then store and refresh like
        /// the row handlers.
        /// </summary>
        protected void Right_Click(object sender, EventArgs e)
        {
            ModalPopupExtenderComplement.Show();
            adatok.unionLakas(false);
            Store.storeLocalParams(Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok);
            refresh(null);
        }

        /// <summary>
        /// Left counterpart for Lakas, calling unionLakas with true.
        /// </summary>
        protected void Left_Click(object sender, EventArgs e)
        {
            ModalPopupExtenderComplement.Show();
            adatok.unionLakas(true);
            Store.storeLocalParams(Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok);
            refresh(null);
        }

        /// <summary>
        /// Palyazat arrows, Right side passing false.
        /// </summary>
        protected void Right_Click_Palyazat(object sender, EventArgs e)
        {
            ModalPopupExtenderComplement.Show();
            adatok.unionPalyazat(false);
            Store.storeLocalParams(Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok);
            refresh(null);
        }

        /// <summary>
        /// Palyazat arrows, Left side passing true.
        /// </summary>
        protected void Left_Click_Palyazat(object sender, EventArgs e)
        {
            ModalPopupExtenderComplement.Show();
            adatok.unionPalyazat(true);
            Store.storeLocalParams(Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok);
            refresh(null);
        }

        /// <summary>
        /// Person arrows, Right side.
        /// </summary>
        protected void Right_Click_Person(object sender, EventArgs e)
        {
            ModalPopupExtenderComplement.Show();
            adatok.unionPerson(false);
            Store.storeLocalParams(Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok);
            refresh(null);
        }

        /// <summary>
        /// Person arrows, Left side.
        /// </summary>
        protected void Left_Click_Person(object sender, EventArgs e)
        {
            ModalPopupExtenderComplement.Show();
            adatok.unionPerson(true);
            Store.storeLocalParams(Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok);
            refresh(null);
        }

        /// <summary>
        /// BerletiDij arrows, Right side.
        /// </summary>
        protected void Right_Click_BerletiDij(object sender, EventArgs e)
        {
            ModalPopupExtenderComplement.Show();
            adatok.unionBerletiDij(false);
            Store.storeLocalParams(Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok);
            refresh(null);
        }

        /// <summary>
        /// BerletiDij arrows, Left side.
        /// </summary>
        protected void Left_Click_BerletiDij(object sender, EventArgs e)
        {
            ModalPopupExtenderComplement.Show();
            adatok.unionBerletiDij(true);
            Store.storeLocalParams(Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok);
            refresh(null);
        }

        /// <summary>
        /// Berlemeny arrows, Right side.
        /// </summary>
        protected void Right_Click_Berlemeny(object sender, EventArgs e)
        {
            ModalPopupExtenderComplement.Show();
            adatok.unionBerlemeny(false);
            Store.storeLocalParams(Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok);
            refresh(null);
        }

        /// <summary>
        /// Berlemeny arrows, Left side.
        /// </summary>
        protected void Left_Click_Berlemeny(object sender, EventArgs e)
        {
            ModalPopupExtenderComplement.Show();
            adatok.unionBerlemeny(true);
            Store.storeLocalParams(Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok);
            refresh(null);
        }

        /// <summary>
        /// BerlemenyEllenorzes Right arrow, calling unionBerlemenyEllenorzes with false, then the
        /// same store and refresh steps as the other handlers.
        /// </summary>
        protected void Right_Click_BerlemenyEllenorzes(object sender, EventArgs e)
        {
            ModalPopupExtenderComplement.Show();
            adatok.unionBerlemenyEllenorzes(false);
            Store.storeLocalParams(Page, "Tablazat", WebIKSZ.getModulIDStat().ToString(), adatok);
            refresh(null);
        }
    }
}
