/*
 * Handles the money-amount calculator button on the benefit page, which works as a two-step
 * toggle. When the button is in browse mode, a click gathers the page's inputs into session state
 * and opens a calculator popup. When it is not, a click switches the button back and reads the
 * popup's result from session. Form IDs from 5001 to 5999 use the FogyEgyseg popup and the
 * base-amount calculation. Other IDs pick an LFT or FHT popup and write the returned amount into
 * the amount field.
 */
using System;
using System.Web.UI;
using AjaxControlToolkit;
using BelneDex;
using Fuggvenyek;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc.kodtarak;
using kozszolgalati.pages.WinIKSZ_Szoc.szoc_pages;
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System.Web.UI.WebControls;
using System.Web;

namespace kozszolgalati.pages.WinIKSZ_Szoc.szoc_page_onk
{
    public partial class Tamogatasok_onk : Page
    {
        #region control events

        protected void BTNPenzOsszegBrowse_Click(object sender, EventArgs e)
        {
            // The settings must be loaded here, because the JovSzamolas lookup below reads from
            // them.
            EllatasJogcim1.readEllformaBeallitasok(null);
            bool meghivtuk_mar = true;
            // int.Parse throws if the form ID text is not numeric. For example, "5003" takes the
            // first branch and "7001" takes the else branch.
            int EllatasTipus = int.Parse(EllatasJogcim1.getEllFormaID());

            //lfClaim osszegezes
            if (EllatasTipus >= 5001 && EllatasTipus <= 5999)
            {
                {
                    string SelectedID = String.Empty;
                    // The cast throws if the setting is missing or is not a boxed int.
                    if ((int)EllatasJogcim1.GetEllformaBeallitasok["JovSzamolas"] == 1)
                    {
                        // This is the first click, while the button is in browse mode. The inputs
                        // are packed into a Hashtable for the popup.
                        if (BrowseControlPenzOsszeg.isBrowseMode(sender, WinIKSZ.Img_CALC))
                        {
                            System.Collections.Hashtable MyHashTable = new System.Collections.Hashtable();
                            // Appending ".01" turns a year.month entry into the first day of that
                            // month.
                            MyHashTable.Add("BEADASDATUM", TextBoxDBEloirasDatum.Text + ".01");
                            if (TextBoxInPairsUgyfelID.Text.Length == 0)
                            {
                                // If no client is chosen, "-1" and an empty name are sent instead
                                // of an ID.
                                MyHashTable.Add("ELLATOTT", "-1");
                                MyHashTable.Add("ELLATOTT_NAME", "");
                            }
                            else
                            {
                                MyHashTable.Add("ELLATOTT", TextBoxInPairsUgyfelID.TextId);
                                MyHashTable.Add("ELLATOTT_NAME", TextBoxInPairsUgyfelID.Text);
                            }
                            MyHashTable.Add("ELLATAS", EllatasJogcim1.getEllFormaID());
                            // Falls back to an empty string when the master control has no
                            // selected row.
                            MyHashTable.Add("FELVETELID", MyMasterControl.getSelectedID() ?? "");
                            MyHashTable.Add("KERELEMBOL", "1");
                            MyHashTable.Add("KERELEMID", TextBoxInPairsKerelem.TextId);
                            // The popup finds its parameters under the "SzamolLFT" key, so this
                            // key must be set before the popup opens.
                            SessionFunctions.setStaticSessionByID(Page, "SzamolLFT", MyHashTable);
                            PageAndBrowserFunctions.popupNewPage(this, "../../../../pages/WinIKSZ_Szoc/szoc_page_onk/FogyEgyseg.aspx?MODAL=1", 1000, 670, '1', '0', '0', true);

                        }
                        else
                        {
                            // This is the return click. It restores the button, clears the
                            // parameter session entry and looks for a value the popup left under
                            // the suffixed key.
                            BrowseControlPenzOsszeg.setBrowseMode(sender, PanelAdatok, MyMasterControl.getPanelBTN(), WinIKSZ.Img_CALC, true);
                            string parameterNameSuffix = "SzamolLFT_VALUE";
                            Session["SzamolLFT"] = null;
                            if (!SessionFunctions.isSelectedIDNull(Page, MasterControl.getRowSelectedIdNameStat(parameterNameSuffix)))
                            {
                                SelectedID = SessionFunctions.popSelectedID(Page, MasterControl.getRowSelectedIdNameStat(parameterNameSuffix));
                            }

                            // An empty or missing returned value leaves SelectedID empty.
                            if (!String.IsNullOrEmpty(SelectedID))
                            {
                                meghivtuk_mar = false;
                                calcAlapOsszegByJovSavok(EllatasTipus);
                            }
                            calcAlapOsszegByJovSavok(EllatasTipus);
                        }
                    }
                    else
                    {
                        // With JovSzamolas off, no popup is used and the amount is calculated
                        // directly.
                        meghivtuk_mar = false;
                        calcAlapOsszegByJovSavok(EllatasTipus);
                    }
                }
            }
            else
            {
                // Outside the 5001 to 5999 range, the base amount is calculated on every click,
                // before the toggle is checked.
                calcAlapOsszegByJovSavok(EllatasTipus);
                if (BrowseControlPenzOsszeg.isBrowseMode(sender, WinIKSZ.Img_CALC))
                {
                    GetEllatasParams MyParameterSettings = new GetEllatasParams(EllatasJogcim1.getEllFormaID());

                    if (MyParameterSettings.GetJovSzamolas == 1)
                    {
                        // Form IDs in EllFormaIDWithLft get the LFT popup. Every other ID gets the
                        // FHT popup. Both receive the client ID through Session["SzamolUgyfelID"].
                        if (Kerelem.EllFormaIDWithLft.Contains(EllatasJogcim1.getEllFormaID()))
                        {
                            Session["SzamolUgyfelID"] = TextBoxInPairsUgyfelID.TextId;
                            callPupup(sender, "SzamolLFT");
                        }
                        else
                        {
                            Session["SzamolUgyfelID"] = TextBoxInPairsUgyfelID.TextId;
                            callPupup(sender, "SzamolFHT");
                        }
                    }
                    else
                    {
                        // Shows a message that no calculator window belongs to this screen.
                        MessageControlSzamol.myInitPage(false, "Ehhez a felülethez nem tartozik számoló ablak!");
                    }
                }
                else
                {
                    // showSzamolOsszeg_value
                    BrowseControlPenzOsszeg.setBrowseMode(sender, PanelAdatok, MyMasterControl.getPanelBTN(), WinIKSZ.Img_CALC, true);
                    // This stays empty when JovSzamolas is not 1, so the lookup below uses the
                    // bare row-selection name.
                    string parameterNameSuffix = "";
                    GetEllatasParams MyParameterSettings = new GetEllatasParams(EllatasJogcim1.getEllFormaID());

                    if (MyParameterSettings.GetJovSzamolas == 1)
                    {
                        if (Kerelem.EllFormaIDWithLft.Contains(EllatasJogcim1.getEllFormaID()))
                        {
                            parameterNameSuffix = "SzamolLFT_VALUE";
                            Session["SzamolLFT"] = null;
                            // For LFT forms, the parameter data from the popup is appended to the
                            // notes field.
                            TextBoxmegjegyzes.Text += SzamolLFT.getParData(Page);
                        }
                        else
                        {
                            parameterNameSuffix = "SzamolFHT_VALUE";
                            Session["SzamolFHT"] = null;
                        }
                    }

                    if (!SessionFunctions.isSelectedIDNull(Page, MasterControl.getRowSelectedIdNameStat(parameterNameSuffix)))
                    {
                        // The popup's result becomes the amount.
                        String Osszeg = SessionFunctions.popSelectedID(Page, MasterControl.getRowSelectedIdNameStat(parameterNameSuffix));
                        TextBoxDBPenzOsszeg.Text = Osszeg;
                    }
                    else
                    {
                        // If no result came back, the requested amount is copied in, but only when
                        // it is not empty.
                        if (TextBoxDBKerelemosszeg.Text != "")
                        {
                            TextBoxDBPenzOsszeg.Text = TextBoxDBKerelemosszeg.Text;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
