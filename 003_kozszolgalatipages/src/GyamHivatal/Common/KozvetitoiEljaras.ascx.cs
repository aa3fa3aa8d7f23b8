/*
 * Shows the mediation procedure section. A checkbox reveals its sub-panel, a type value of B
 * reveals the cost panel, and a mediator value of E reveals a client picker for another mediator.
 * Page_Load fills the three dropdowns on the first request and attaches the change handlers and
 * popup on every request; each handler recomputes one panel's visibility from its control's
 * current value. Select applies all three rules at once, Clear resets the inputs and hides the
 * panels, and SetRontott locks the section.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BelneDex;
using kozszolgalati.pages.UserControls;

using kozszolgalati.pages.Szoc;
using static kozszolgalati.Fuggvenyek;

using KozvEList = kozszolgalati.pages.GyamHivatal.Common.ListaData.KozvetitoiEljaras;  //Csak hogy rövidebb legyen

namespace kozszolgalati.pages.GyamHivatal.Common
{
	public class KozvetitoiEljaras : System.Web.UI.UserControl
	{
		protected UpdatePanel UpdatePanelKozvetitoiEljaras;
		protected Panel PanelKozvetitoiEljaras;
		protected CheckBox CheckBoxKozvEljaras;
		protected AjaxControlToolkit.ToggleButtonExtender ToggleButtonExtenderKozvEljaras;
		protected Panel PanelKozvetitoiEljarasSub;
		protected InputDropDown InputDropDownKozvEElrendeles;
		protected InputDropDown InputDropDownKozvETipus;
		protected Panel PanelKozvetitoiEljarasKltsg;
		protected GraphicalCheckBox GraphicalCheckBoxKozvEKoltsegMentesitett;
		protected GraphicalCheckBox GraphicalCheckBoxKozvEDijKotEredmenytelen;
		protected UpdatePanel upKozvetitok;
		protected Panel PanelKozvetitok;
		protected InputDropDown InputDropDownKozvEKozvetitok;
		protected Label LabelKozvEKozvID;
		protected TextBoxInPairs TextBoxInPairsKozvEKozvID;
		protected BrowseButton BrowseButtonUgyfelIDBrowse;
		protected Popup PopupUgyfel;

		public Panel GetPanelKozvetitoiEljaras
		{
			get { return this.PanelKozvetitoiEljaras; }
		}

		public Panel GetPanelKozvetitoiEljarasSub
		{
			get { return this.PanelKozvetitoiEljarasSub; }
		}

		public Panel GetPanelKozvetitoiEljarasKltsg
		{
			get { return this.PanelKozvetitoiEljarasKltsg; }
		}

		public Control GetCheckBoxKozvEljaras
		{
			get { return this.CheckBoxKozvEljaras; }
		}

		public Control GetInputDropDownKozvEElrendeles
		{
			get { return this.InputDropDownKozvEElrendeles; }
			
		}

		public Control GetGraphicalCheckBoxKozvEKoltsegMentesitett
		{
			get { return this.GraphicalCheckBoxKozvEKoltsegMentesitett; }
		}

		public Control GetGraphicalCheckBoxKozvEDijKotEredmenytelen
		{
			get { return this.GraphicalCheckBoxKozvEDijKotEredmenytelen; }
		}
		public Control GetInputDropDownKozvEKozvetitok
		{
			get { return this.InputDropDownKozvEKozvetitok; }
		}
		public Control GetInputDropDownKozvETipus
		{
			get { return this.InputDropDownKozvETipus; }
		}
		
		public Panel GetPanelKozvetitok
		{
			get { return (this.PanelKozvetitok); }
		}


		public TextBoxInPairs GetTextBoxInPairsKozvEKozvID
		{
			get { return (this.TextBoxInPairsKozvEKozvID); }
		}

		/// <summary>
		/// The label, ID box and browse button appear together only while the mediator value is E,
		/// and are hidden for any other value, including an empty one.
		/// </summary>
		public void SetMasKozvetitoVisible()
		{
			Control_Functions.setControlsVisible(this.InputDropDownKozvEKozvetitok.Value.Equals("E"),
				this.LabelKozvEKozvID, this.TextBoxInPairsKozvEKozvID, this.BrowseButtonUgyfelIDBrowse);
		}

		// A betöltendő választható elemeket adhatjuk meg!
		protected void Page_Load(object sender, EventArgs e)
		{
			if (!IsPostBack)
			{
				this.InputDropDownKozvEElrendeles.loadFromArrayAktiv(KozvEList.Elrendeles, true, false);
				this.InputDropDownKozvEKozvetitok.loadFromArrayAktiv(KozvEList.Kozvetitok, true, false);
				this.InputDropDownKozvETipus.loadFromArrayAktiv(KozvEList.Tipus, true, false);
			}

			// Attached on every request, postbacks included, because handlers added in code are
			// not kept between requests.
			CheckBoxKozvEljaras.CheckedChanged += new EventHandler(OnKozvEljarasChecked);
			InputDropDownKozvETipus.GetControl.SelectedIndexChanged += new EventHandler(OnTipus);
			InputDropDownKozvEKozvetitok.GetControl.SelectedIndexChanged += new EventHandler(this.OnKozvetitok);

			PopupUgyfel.myInit(BrowseButtonUgyfelIDBrowse, "SzeUgyfel", TextBoxInPairsKozvEKozvID, "U.UgyfelID", new System.Web.UI.WebControls.Panel[] { PanelKozvetitok });
			PopupUgyfel.ButtonOK.Click += new ImageClickEventHandler(this.OnUgyfelPopUp);
		}

		private void OnUgyfelPopUp(object sender, ImageClickEventArgs e)
		{
		}

		private void OnDeleteButton(object sender, ImageClickEventArgs e)
		{
		}

		#region"ajaxos"
		public void OnKozvetitok(object sender, EventArgs e)
		{
			this.SetMasKozvetitoVisible();
		}

		/// <summary>
		/// Only the type value B shows the cost panel.
		/// </summary>
		public void OnTipus(object sender, EventArgs e)
		{
			this.PanelKozvetitoiEljarasKltsg.Visible = this.InputDropDownKozvETipus.Value.Equals("B");

		}
		public void OnKozvEljarasChecked(object sender, EventArgs e)
		{
			this.PanelKozvetitoiEljarasSub.Visible = this.CheckBoxKozvEljaras.Checked;
		}

		/// <summary>
		/// Az eseménykezelők meghívása
		/// </summary>
		public void Select()
		{
			// Values set in code raise no change events, so this brings all three panels in line
			// with the current values. The order does not matter, since each rule reads only its
			// own control.
			this.OnKozvEljarasChecked(null, null);
			this.OnTipus(null, null);
			this.OnKozvetitok(null, null);
		}
		#endregion

		//A ResetControl
		public void Clear()
		{
			this.CheckBoxKozvEljaras.Checked = false;
			this.InputDropDownKozvEElrendeles.reset();
			this.InputDropDownKozvEElrendeles.reset();
			this.InputDropDownKozvETipus.reset();
			this.GraphicalCheckBoxKozvEKoltsegMentesitett.Checked = false;
			this.GraphicalCheckBoxKozvEDijKotEredmenytelen.Checked = false;
			this.InputDropDownKozvEKozvetitok.reset();
			this.TextBoxInPairsKozvEKozvID.resetData();

			// Hidden directly to match the unchecked box and the reset type, because setting those
			// controls in code does not run their handlers.
			this.PanelKozvetitoiEljarasSub.Visible = false;
			this.PanelKozvetitoiEljarasKltsg.Visible = false;

			// Runs last so the picker's visibility follows the reset mediator value instead of
			// keeping its earlier state.
			this.SetMasKozvetitoVisible();

		}

		public void SetRontott()
		{
			// With the checkbox disabled, the section can no longer be switched on or off.
			this.CheckBoxKozvEljaras.Enabled = false;
			Panel[] ps = { this.PanelKozvetitoiEljarasSub, this.PanelKozvetitoiEljarasKltsg, this.PanelKozvetitok };
			Fuggvenyek.RontottAllpot(ps, true);
		}
	}
}
