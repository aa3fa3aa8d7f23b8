/*
 * Builds a composite web control: a caption label above a text box, both inside one panel, with
 * sizes, visibility and flags kept in fields or ViewState. CreateChildControls assembles the panel
 * tree and then assigns several properties to themselves, so their setters push the stored values
 * into the children. The Controls getter forces that assembly before anyone reads the collection.
 * RenderContents draws a static HTML placeholder until the children exist, then renders them. A
 * nonzero Kotelezo styles the caption and adds a RequiredFieldValidator to the panel.
 */
using System.Security;
using System.Runtime.CompilerServices;
using System.ComponentModel;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;



namespace BelneDex
{
	[DefaultProperty("Text"), 
	ToolboxData("<{0}:DateTimeTextBoxKszh runat=server " +
		"AllWidth='120' AllHeight='40' DataReadOnly='0' LabelCaption='Label' "+
		"Value='' "+
		" VisibleItem='3' "+
		" Kotelezo='0' " +
		"></{0}:DateTimeTextBoxKszh>")]
	public class DateTimeTextBoxKszh : System.Web.UI.WebControls.WebControl
	{
		Label DataCaption = new Label();
		TextBox DataValue = new TextBox();
		Panel MyPanel = new Panel();
		RequiredFieldValidator MyRequiredFieldValidator = new RequiredFieldValidator();
		/// <summary>
		/// Set only in CreateChildControls; RenderContents reads it to choose between the
		/// placeholder and the real children.
		/// </summary>
		protected bool futik = false;
		
		
		public override ControlCollection Controls
		{
			get
			{
				// Building children first means any reader of Controls, including the page
				// framework, sees the panel tree.
				EnsureChildControls();
				return base.Controls;
			}
		}

		/// <summary>
		/// Bit flags: 1 shows the caption and 2 shows the text box, so the default 3 shows both and
		/// 2 hides only the caption.
		/// </summary>
		private int VisibleItem_ = 3;
		[
		Bindable(true),
		Category("DataBase"),
		DefaultValue("3"),
		Localizable(true)
		]
		public  int VisibleItem
		{
			get
			{
				return VisibleItem_;
			}
			set
			{
				VisibleItem_ = value;
				DataCaption.Visible = ((VisibleItem_ & 1) == 1 );
				DataValue.Visible = ((VisibleItem_ & 2) == 2 );
			}
		}

		/// <summary>
		/// Held in a plain field, not ViewState, so only values assigned during the current request
		/// reach the caption.
		/// </summary>
		private string LabelCaption_ = "Label";
		[
		Bindable(true),
		Category("DataBase"),
		DefaultValue(""),
		Localizable(true)
		]
		public string LabelCaption
		{
			get
			{
				return LabelCaption_;
			}
			set
			{
				LabelCaption_ = value;
				DataCaption.Text= LabelCaption_;
			}
		}

		[
		Bindable(true),
		Category("DataBase"),
		DefaultValue(""),
		Localizable(true)
		]
		public  string AllWidth
		{
			get
			{
				// Falls back to "200" when unset, while the toolbox markup supplies 120.
				return ViewState["AllWidth"]!=null ? (string)ViewState["AllWidth"]: "200";
			}
			set
			{
				ViewState["AllWidth"] = value;
				// Children get 5 px less than the control itself, so "120" gives 115 px children
				// inside a 120 px control; int.Parse throws on text that is not an integer.
				DataCaption.Width = (Unit)(int.Parse(value)-5);
				DataValue.Width = (Unit)(int.Parse(value)-5);
				MyPanel.Width = (Unit)(int.Parse(value)-5);
				Width=(Unit)(int.Parse(value));
			}
		}

		[
		Bindable(true),
		Category("DataBase"),
		DefaultValue(""),
		Localizable(true)
		]
		public  string AllHeight
		{
			get
			{
				return ViewState["AllHeight"]!=null ? (string)ViewState["AllHeight"] : "40";
			}
			set
			{
				ViewState["AllHeight"] = value;
				// Height has no 5 px reduction: panel and control both get the full value.
				MyPanel.Height =(Unit)(int.Parse(value));
				Height=(Unit)(int.Parse(value));
			}
		}

		/// <summary>
		/// Exposes the child controls so callers can read or style them directly.
		/// </summary>
		public Label GetDataCaption
		{
			get
			{
				return this.DataCaption;
			}
		}

		public TextBox GetDataValue
		{
			get
			{
				return DataValue;
			}
		}

		public Panel GetDataPanel
		{
			get
			{
				return MyPanel;
			}
		}

		protected override void CreateChildControls()
		{
			// Set first so later rendering switches from the placeholder to the real children.
			futik = true;
			MyPanel.Height=(Unit)(40);
			// Clearing before adding keeps a repeated call from duplicating the children.
			MyPanel.Controls.Clear();
			MyPanel.Controls.Add(DataCaption);
			MyPanel.Controls.Add(new LiteralControl("<br/>"));
			MyPanel.Controls.Add(DataValue);
			// IDs derive from this control's ID; the validator created in Kotelezo points at
			// DataValue.ID, so that ID must exist first.
			MyPanel.ID =this.ID + "MyPanel";
			DataValue.ID = this.ID + "MyDataValue";
			Controls.Clear();
			Controls.Add(MyPanel);
			DataCaption.Visible= true ;
			DataValue.Visible = true;
			MyPanel.Visible = true;
            // Self-assignments rerun the setters to copy stored values into the new children;
            // VisibleItem comes after the Visible=true resets so its flags win. Kotelezo and
            // DataReadOnly are not reapplied here.
            VisibleItem=VisibleItem;
			AllWidth=AllWidth;
			AllHeight=AllHeight;
			LabelCaption=LabelCaption;
			Value=Value;
		}

		[
		Bindable(true),
		Category("Validatator"),
		DefaultValue(""),
		Description("Hiba üzenet a validátortól.......")
		]
		public string DatumHibaUzenet
		{
			get
			{
				// Works on whichever validator the field holds now; a later nonzero Kotelezo
				// assignment replaces it with a fresh instance.
				this.EnsureChildControls();
				return MyRequiredFieldValidator.ErrorMessage;
			}
			set
			{
				this.EnsureChildControls();
				MyRequiredFieldValidator.ErrorMessage = value;
				MyRequiredFieldValidator.ToolTip = value;
			}
		}

		[
		Bindable(true),
		Category("DataBase"),
		DefaultValue(""),
		Localizable(true)
		]
		public string Value
		{
			get
			{
				// Returns the ViewState copy, not the text box's current Text; empty string when
				// unset.
				return ViewState["DataValue"]!=null ? (string)ViewState["DataValue"] : "";
			}
			set
			{
				ViewState["DataValue"]=value;
				DataValue.Text=value;
			}
		}

		public int ValueAsInt()
		{
			// Parses the stored string directly, so an unset or non-numeric value throws.
			return int.Parse((string)ViewState["DataValue"]);
		}

		/// <summary>
		/// Field default is 1, while the toolbox markup sets 0.
		/// </summary>
		protected int Kotelezo_ = 1;
		[
		Bindable(true),
		Category("DataBase"),
		DefaultValue(""),
		Localizable(true)
		]
		public int Kotelezo
		{
			get
			{
				return Kotelezo_;
			}
			set
			{
				// Builds children first so DataValue.ID is assigned before the validator refers to
				// it.
				this.EnsureChildControls();
				ViewState["Kotelezo"] = value.ToString();
				Kotelezo_ = value;
				// Only 0 gives the plain caption; any other value, negative included, takes the
				// maroon, bold, validated branch.
				if (value == 0)
				{
					DataCaption.ForeColor = System.Drawing.Color.Black;
					DataCaption.Font.Bold = false;
				}
				else
				{
					DataCaption.ForeColor = System.Drawing.Color.Maroon;
					DataCaption.Font.Bold = true;
					// Every nonzero assignment creates a new validator and appends it to the
					// panel.
					MyRequiredFieldValidator = new RequiredFieldValidator();
					MyRequiredFieldValidator.ID = this.ID + "MyValidator";
					MyRequiredFieldValidator.ControlToValidate = DataValue.ID;
					MyRequiredFieldValidator.Text = "ezt a mezőt validálni akarom";
					MyRequiredFieldValidator.Display = ValidatorDisplay.Static;
					MyPanel.Controls.Add(MyRequiredFieldValidator);
				}
			}
		}

		protected int DataReadOnly_ = 0;
		[
		Bindable(true),
		Category("DataBase"),
		DefaultValue(""),
		Localizable(true)
		]
		public int DataReadOnly
		{
			get
			{
				return DataReadOnly_;
			}
			set
			{
				DataReadOnly_ = value;
				ViewState["DataReadOnly"] = value.ToString();
				// Only 1 means read-only; it also disables the box and caption and greys the
				// background, and any other value restores them.
				DataValue.ReadOnly = (value==1);
				if (DataValue.ReadOnly)
				{
					DataValue.BackColor = System.Drawing.Color.LightGray;
					DataValue.Enabled=false;
					DataCaption.Enabled=false;
				}
				else
				{
					DataValue.BackColor = System.Drawing.Color.White;
					DataCaption.Enabled=true;
					DataValue.Enabled=true;
				}
			}
		}


		/// <summary>
		/// Table, Field and Origin are stored in ViewState only; nothing here reads them.
		/// </summary>
		[
		Bindable(true),
		Category("DataBase"),
		DefaultValue(""),
		Localizable(true)
		]
		public string Table
		{
			get
			{
				return ViewState["Table"]!=null ? (string)ViewState["Table"] : "";
			}
			set
			{
				ViewState["Table"]=value;
			}
		}

		[
		Bindable(true),
		Category("DataBase"),
		DefaultValue(""),
		Localizable(true)
		]
		public string Field
		{
			get
			{
				return ViewState["Field"]!=null ? (string)ViewState["Field"] : "";
			}
			set
			{
				ViewState["Field"]=value;
			}
		}

		[
		Bindable(true),
		Category("DataBase"),
		DefaultValue(""),
		Localizable(true)
		]
		public string Origin
		{
			get
			{
				return ViewState["Origin"]!=null ? (string)ViewState["Origin"] : "";
			}
			set
			{
				ViewState["Origin"]=value;
			}
		}


		protected override void RenderContents(HtmlTextWriter writer)
		// ez csak desingeléshez van
		{
			
		  // Design-time placeholder: with Width 120 the caption cell sits over an empty input 115
		  // px wide.
		  if (! futik)
		  {
			  double witeidth=Width.Value-5;
			  writer.Write("<table cellspacing='0' cellpadding='0' border='0' height='" +
				  Height + "' width='" +Width+ "'>" +
				  "<tr><td>" + 
				  DataCaption.Text + "</td></tr>" +
				  "<tr><td> " +
				  " <input type='text' style='background-color:White;width:"+ witeidth+"px;' />" +
				  "  </td></tr>  </table>"  );

		  }
		  else
			  base.RenderContents(writer);
		}
				
		

	}
}
