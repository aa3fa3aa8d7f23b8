using System;
using System.Collections.Specialized;
using System.ComponentModel;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BelneDex.Calsses;
using BelneDex.GraphicalButtons;

namespace BelneDex
{
	/// <summary>
	/// Check box drawn as one image per state: unchecked, checked and, with ThreeState, the grey
	/// third state. A hidden field named after the control holds the state number (0, 1, 2) that
	/// the click script sets, so a postback brings back what the user chose and raises
	/// CheckedChanged. The image has the id of the hidden field plus "_img", which the pages'
	/// scripts use to switch another box.
	/// </summary>
	[DefaultEvent("CheckedChanged"), DefaultProperty("CheckState")]
	[ToolboxData("<{0}:GraphicalCheckBox runat=server></{0}:GraphicalCheckBox>")]
	public class GraphicalCheckBox : System.Web.UI.WebControls.WebControl, IPostBackDataHandler, InterfaceControls
	{
		private static readonly object EventCheckedChanged = new object();

		public GraphicalCheckBox() : base(HtmlTextWriterTag.Span)
		{
		}

		private static readonly string P_SqlSource = "SqlSource";
		[
		Bindable(true),
		Category("DataBase"),
		DefaultValue(""),
		Localizable(true)
		]
		public string SqlSource
		{
			get
			{
				String s = (String)ViewState[P_SqlSource];
				return((s == null) ? "" : s);
			}

			set
			{
				ViewState[P_SqlSource] = value;
			}
		}

		private static readonly string P_PermissionName = "PermissionName";
		[
		Bindable(true),
		Category("DataBase"),
		DefaultValue(""),
		Localizable(true)
		]
		public string PermissionName
		{
			get
			{
				String s = (String)ViewState[P_PermissionName];
				return((s == null) ? "" : s);
			}

			set
			{
				ViewState[P_PermissionName] = value;
			}
		}

		private static readonly string P_LabelID = "LabelID";
		[
		Bindable(true),
		Category("DataBase"),
		DefaultValue(""),
		Localizable(true)
		]
		public string LabelID
		{
			get
			{
				String s = (String)ViewState[P_LabelID];
				return((s == null) ? "" : s);
			}

			set
			{
				ViewState[P_LabelID] = value;
			}
		}

		private static readonly string P_Table = "Table";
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
				String s = (String)ViewState[P_Table];
				return((s == null) ? "" : s);
			}

			set
			{
				ViewState[P_Table] = value;
			}
		}

		private static readonly string P_Field = "Field";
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
				String s = (String)ViewState[P_Field];
				return((s == null) ? "" : s);
			}

			set
			{
				ViewState[P_Field] = value;
			}
		}

		private static readonly string P_Kotelezo = "Kotelezo";
		[
		Bindable(true),
		Category("DataBase"),
		DefaultValue("0"),
		Localizable(true)
		]
		public int Kotelezo
		{
			get
			{
				object s = (object)ViewState[P_Kotelezo];
				// Defaults to 1 (required) when unset, as in DropDownListDB and TextBoxInPairs.
				return((s == null) ? 1 : (int) s );
			}

			set
			{
				ViewState[P_Kotelezo] = value;
			}
		}

		private static readonly string P_GridVisible = "GridVisible";
		[
		Bindable(true),
		Category("DataBase"),
		DefaultValue("true"),
		Localizable(true)
		]
		public bool GridVisible
		{
			get
			{
				// Read as nullable so an absent key yields the default true.
				bool? b = (bool?) ViewState[P_GridVisible];
				return((!b.HasValue) ? true : (bool)b);
			}

			set
			{
				ViewState[P_GridVisible] = value;
			}
		}

		private static readonly string P_OldValue = "OldValue";
		[
		Bindable(true),
		Category("DataBase"),
		DefaultValue(""),
		Localizable(true)
		]
		public string OldValue
		{
			get
			{
				String s = (String)ViewState[P_OldValue];
				return((s == null) ? "" : s);
			}

			set
			{
				ViewState[P_OldValue] = value;
			}
		}

		private static readonly string P_PK = "PK";
		[
		Bindable(true),
		Category("DataBase"),
		DefaultValue("0"),
		Localizable(true)
		]
		public string PK
		{
			get
			{
				String s = (String)ViewState[P_PK];
				return((s == null) ? "0" : s);
			}

			set
			{
				ViewState[P_PK] = value;
			}
		}

		private static readonly string P_Text = "Text";
		[
		Bindable(true),
		Category("Appearance"),
		DefaultValue(""),
		Localizable(true)
		]
		public string Text
		{
			get
			{
				String s = (String)ViewState[P_Text];
				return((s == null) ? "" : s);
			}

			set
			{
				ViewState[P_Text] = value;
			}
		}

		private static readonly string P_CheckState = "CheckState";
		[
		Bindable(true),
		Category("Appearance"),
		DefaultValue("Unchecked"),
		Localizable(true)
		]
		public CheckState CheckState
		{
			get
			{
				object o = ViewState[P_CheckState];
				return((o == null) ? CheckState.Unchecked : (CheckState) o);
			}

			set
			{
				ViewState[P_CheckState] = value;
			}
		}

		/// <summary>
		/// True only in the checked state; setting it chooses between checked and unchecked.
		/// </summary>
		[
		Bindable(true),
		Category("Appearance"),
		DefaultValue(false)
		]
		public bool Checked
		{
			get
			{
				return CheckState == CheckState.Checked;
			}

			set
			{
				CheckState = value ? CheckState.Checked : CheckState.Unchecked;
			}
		}

		private static readonly string P_ThreeState = "ThreeState";
		[
		Bindable(true),
		Category("Behavior"),
		DefaultValue("false"),
		Localizable(true)
		]
		public bool ThreeState
		{
			get
			{
				// A click steps unchecked, checked, grey and back when set; otherwise it only
				// toggles between unchecked and checked.
				bool? b = (bool?) ViewState[P_ThreeState];
				return((!b.HasValue) ? false : (bool)b);
			}

			set
			{
				ViewState[P_ThreeState] = value;
			}
		}

		private static readonly string P_AutoPostBack = "AutoPostBack";
		[
		Bindable(true),
		Category("Behavior"),
		DefaultValue("false"),
		Localizable(true)
		]
		public bool AutoPostBack
		{
			get
			{
				bool? b = (bool?) ViewState[P_AutoPostBack];
				return((!b.HasValue) ? false : (bool)b);
			}

			set
			{
				ViewState[P_AutoPostBack] = value;
			}
		}

		private static readonly string P_JavaScriptText = "JavaScriptText";
		[
		Bindable(true),
		Category("Behavior"),
		DefaultValue(""),
		Localizable(true)
		]
		public string JavaScriptText
		{
			get
			{
				String s = (String)ViewState[P_JavaScriptText];
				return((s == null) ? "" : s);
			}

			set
			{
				ViewState[P_JavaScriptText] = value;
			}
		}

		private static readonly string P_UncheckedImg = "UncheckedImg";
		[
		Bindable(true),
		Category("Appearance"),
		DefaultValue(""),
		Localizable(true)
		]
		public string UncheckedImg
		{
			get
			{
				return ImageUrl(P_UncheckedImg, CheckImages.Unchecked);
			}

			set
			{
				ViewState[P_UncheckedImg] = value;
			}
		}

		private static readonly string P_CheckedImg = "CheckedImg";
		[
		Bindable(true),
		Category("Appearance"),
		DefaultValue(""),
		Localizable(true)
		]
		public string CheckedImg
		{
			get
			{
				return ImageUrl(P_CheckedImg, CheckImages.Checked);
			}

			set
			{
				ViewState[P_CheckedImg] = value;
			}
		}

		private static readonly string P_GrayImg = "GrayImg";
		[
		Bindable(true),
		Category("Appearance"),
		DefaultValue(""),
		Localizable(true)
		]
		public string GrayImg
		{
			get
			{
				return ImageUrl(P_GrayImg, CheckImages.Gray);
			}

			set
			{
				ViewState[P_GrayImg] = value;
			}
		}

		/// <summary>
		/// The url the browser can load: the page's own image when one is set, the embedded
		/// placeholder otherwise.
		/// </summary>
		private string ImageUrl(string key, string resource)
		{
			String s = (String)ViewState[key];
			if (s != null)
				return ResolveClientUrl(s);
			return Page.ClientScript.GetWebResourceUrl(typeof(GraphicalCheckBox), resource);
		}

		private string StateImg(CheckState state)
		{
			if (state == CheckState.Checked)
				return CheckedImg;
			if (state == CheckState.Indeterminate)
				return GrayImg;
			return UncheckedImg;
		}

		public event EventHandler CheckedChanged
		{
			add
			{
				Events.AddHandler(EventCheckedChanged, value);
			}
			remove
			{
				Events.RemoveHandler(EventCheckedChanged, value);
			}
		}

		protected virtual void OnCheckedChanged(EventArgs e)
		{
			EventHandler handler = (EventHandler)Events[EventCheckedChanged];
			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// The click moves the hidden field to the next state, shows its image, runs the page's
		/// JavaScriptText and posts back when AutoPostBack is set.
		/// </summary>
		private string ClickScript()
		{
			string id = HttpUtility.JavaScriptStringEncode(UniqueID);
			string script =
				"var h=document.getElementById('" + id + "');" +
				"var i=document.getElementById('" + id + "_img');" +
				"var s=(parseInt(h.value,10)+1)%" + (ThreeState ? "3" : "2") + ";" +
				"h.value=s;" +
				"i.src=['" + HttpUtility.JavaScriptStringEncode(UncheckedImg) + "','" +
				HttpUtility.JavaScriptStringEncode(CheckedImg) + "','" +
				HttpUtility.JavaScriptStringEncode(GrayImg) + "'][s];";
			if (JavaScriptText.Length > 0)
				script += JavaScriptText + "\n;";
			if (AutoPostBack)
				script += Page.ClientScript.GetPostBackEventReference(this, string.Empty) + ";";
			return script;
		}

		/// <summary>
		/// The outer span takes the style, tool tip and attributes but no id: outside a naming
		/// container the client id equals the name, which the hidden field must keep.
		/// </summary>
		protected override void Render(HtmlTextWriter writer)
		{
			if (ControlStyleCreated)
				ControlStyle.AddAttributesToRender(writer, this);
			if (ToolTip.Length > 0)
				writer.AddAttribute(HtmlTextWriterAttribute.Title, ToolTip);
			Attributes.AddAttributes(writer);
			// A disabled box shows its state but takes no click.
			if (IsEnabled)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Onclick, ClickScript());
				writer.AddStyleAttribute(HtmlTextWriterStyle.Cursor, "pointer");
			}
			writer.RenderBeginTag(HtmlTextWriterTag.Span);

			writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
			writer.AddAttribute(HtmlTextWriterAttribute.Id, UniqueID);
			writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
			writer.AddAttribute(HtmlTextWriterAttribute.Value, ((int)CheckState).ToString());
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();

			writer.AddAttribute(HtmlTextWriterAttribute.Id, UniqueID + "_img");
			writer.AddAttribute(HtmlTextWriterAttribute.Src, StateImg(CheckState));
			writer.AddAttribute(HtmlTextWriterAttribute.Alt, string.Empty);
			writer.RenderBeginTag(HtmlTextWriterTag.Img);
			writer.RenderEndTag();

			if (Text.Length > 0)
			{
				writer.Write("&nbsp;");
				HttpUtility.HtmlEncode(Text, writer);
			}
			writer.RenderEndTag();
		}

		bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			return LoadPostData(postDataKey, postCollection);
		}

		void IPostBackDataHandler.RaisePostDataChangedEvent()
		{
			RaisePostDataChangedEvent();
		}

		/// <summary>
		/// Takes the state number from the hidden field; reports a change only when it differs
		/// from the state the page sent, so CheckedChanged follows a real click.
		/// </summary>
		protected virtual bool LoadPostData(string postDataKey, NameValueCollection postCollection)
		{
			if (!IsEnabled)
				return false;
			string s = postCollection[postDataKey];
			int n;
			if (s == null || !int.TryParse(s, out n) || n < 0 || n > 2)
				return false;
			CheckState posted = (CheckState)n;
			if (posted == CheckState)
				return false;
			CheckState = posted;
			return true;
		}

		protected virtual void RaisePostDataChangedEvent()
		{
			OnCheckedChanged(EventArgs.Empty);
		}
	}

}
