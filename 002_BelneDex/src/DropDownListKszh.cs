/*
 * Builds a composite web control: a caption label above a drop-down list, both inside one panel,
 * with the same sizing and visibility scheme as the text-box variant. CreateChildControls
 * assembles the panel and then assigns several properties to themselves, so stored values reach
 * the new children. The Controls getter forces that assembly first. RenderContents draws a static
 * table with an empty select until the children exist. Kotelezo here only restyles the caption and
 * adds no validator. There is no read-only setting, and child IDs are left unset.
 */
using System.Security;
using System.Runtime.CompilerServices;
using System.ComponentModel;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace BelneDex
{
	[ToolboxData("<{0}:DropDownListKszh runat=server " +
		"AllWidth='200' AllHeight='40' DataReadOnly='0' LabelCaption='Label' "+
		"Value='' "+
		" VisibleItem='3' "+
		" Kotelezo='0'" +
		"> "+
		"</{0}:DropDownListKszh>")]
	public class DropDownListKszh : System.Web.UI.WebControls.WebControl
	{
		protected Label DataCaption = new Label();
		protected DropDownList DataValue = new DropDownList();
		protected 	Panel MyPanel = new Panel();
		
		/// <summary>
		/// Turned on only by CreateChildControls; RenderContents uses it to stop drawing the
		/// placeholder.
		/// </summary>
		protected 	bool futik = false;
		
		public override ControlCollection Controls
		{
			get
			{
				// Any access to Controls first runs CreateChildControls, so the panel tree is in
				// place.
				EnsureChildControls();
				return base.Controls;
			}
		}

		/// <summary>
		/// Bit 1 shows the caption and bit 2 shows the list; 3 shows both, 1 leaves only the
		/// caption.
		/// </summary>
		protected 	int VisibleItem_ = 3;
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

			
				// Kept in a field, not ViewState, so the caption text comes from assignments made
				// during the current request.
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
				// Defaults to "200" when nothing was stored.
				return ViewState["AllWidth"]!=null ? (string)ViewState["AllWidth"]: "200";
			}
			set
			{
				ViewState["AllWidth"] = value;
				// "200" makes caption, list and panel 195 px inside a 200 px control; non-numeric
				// text makes int.Parse throw.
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
				// Panel and control share the full height value with no reduction.
				MyPanel.Height =(Unit)(int.Parse(value));
				Height=(Unit)(int.Parse(value));
			}
		}

		public Label GetDataCaption
		{
			get
			{
				return this.DataCaption;
			}
		}

		/// <summary>
		/// Returns the inner DropDownList so callers can fill its items.
		/// </summary>
		public DropDownList GetDataValue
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
			futik = true;
			MyPanel.Height=(Unit)(40);
			// Clearing first keeps a repeated call from adding the caption, break and list twice.
			MyPanel.Controls.Clear();
			MyPanel.Controls.Add(DataCaption);
			MyPanel.Controls.Add(new LiteralControl("<br/>"));
			MyPanel.Controls.Add(DataValue);
			Controls.Clear();
			Controls.Add(MyPanel);
			DataCaption.Visible= true ;
			DataValue.Visible = true;
			MyPanel.Visible = true;
			// Rerunning the setters copies stored values into the children, after the blanket
			// Visible=true so the VisibleItem flags decide. Kotelezo is not reapplied, so caption
			// styling depends on its own assignment.
			VisibleItem=VisibleItem;
			AllWidth=AllWidth;
			AllHeight=AllHeight;
			LabelCaption=LabelCaption;
			// Value runs last, after the rest of the layout is applied.
			Value=Value;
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
				// Reads the ViewState copy, not the list's current selection; empty string when
				// unset.
				return ViewState["DataValue"]!=null ? (string)ViewState["DataValue"] : "";
			}
			set
			{
				ViewState["DataValue"]=value;
				// Setting Text on the inner list selects by item value.
				DataValue.Text=value;
			}
		}

		public int ValueAsInt()
		{
			// Parses the stored string, so an unset or non-numeric value throws.
			return int.Parse((string)ViewState["DataValue"]);
		}

		

		/// <summary>
		/// Starts at 1 in the field, while the toolbox markup sets 0.
		/// </summary>
		protected 	int Kotelezo_ = 1;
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
				// Stores the number as text in ViewState, but the getter reads only the field.
				ViewState["Kotelezo"] = value.ToString();
				Kotelezo_ = value;
				// Only 0 gives a black, normal caption; any other value gives maroon and bold.
				if (value == 0)
				{
					DataCaption.ForeColor = System.Drawing.Color.Black;
					DataCaption.Font.Bold = false;
				}
				else
				{
					DataCaption.ForeColor = System.Drawing.Color.Maroon;
					DataCaption.Font.Bold = true;
				}
			}
		}

		/// <summary>
		/// Table, Field and Origin are saved in ViewState and are not read elsewhere in this class.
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
			
			// Design-time drawing: with Width 200 the select is 195 px wide; its name comes from
			// ViewState["Name"], which nothing in this class sets.
			if (! futik)
			{
				double witdth=Width.Value-5;
				writer.Write("<table cellspacing='0' cellpadding='0' border='0' height='" +
				Height + "' width='" +Width+ "'>" +
				"<tr><td>" + 
				DataCaption.Text + "</td></tr>" +
				"<tr><td> " +
				" <select name='"+ ViewState["Name"]+"' style='background-color:White;width:"+ witdth+"px;' > <option value=''></option> </select>" +
				"  </td></tr>  </table>"  );

			}
			else
				base.RenderContents(writer);
		}
	}
}
