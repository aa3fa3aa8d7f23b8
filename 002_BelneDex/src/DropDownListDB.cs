/*
 * Extends DropDownList with ViewState-backed settings and takes over option rendering. Each
 * property stores its value under a static key string, and its getter returns a fixed default when
 * the key is absent. Field also falls back to the list's data value field entry. RenderContents
 * writes option tags itself: it skips disabled items, rejects a second selected item, and
 * registers each written value for event validation.
 */
using System;
using System.Security;
using System.Runtime.CompilerServices;
using System.ComponentModel;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BelneDex.Calsses;

namespace BelneDex
{
	// DropDownList
	[ToolboxData("<{0}:DropDownListDB runat=server></{0}:DropDownListDB>")]
	public class DropDownListDB : System.Web.UI.WebControls.DropDownList , InterfaceControls
	{
		public DropDownListDB()
		{
		}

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
				// A missing entry reads as an empty string, never null.
				return((s == null) ? "" : s);
			}

			set 
			{ 
				ViewState[P_SqlSource] = value;
			}
		}
		/// <summary>
		/// Key strings live in static fields so every instance uses the same ViewState names.
		/// </summary>
		private static readonly string P_SqlSource = "SqlSource";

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
		private static readonly string P_PermissionName = "PermissionName";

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
		private static readonly string P_LabelID = "LabelID";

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
		private static readonly string P_Table = "Table";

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
				String s = (String)ViewState[P_Field] ;
                // If Field was never set, the ViewState entry "DataValueField" is used; an empty
                // string only when both are absent.
                if (s == null)
                    s = (String)ViewState["DataValueField"];
				return((s == null) ? "" : s);
			}

			set 
			{ 
				ViewState[P_Field] = value;
			}
		}
		private static readonly string P_Field = "Field";

        int kotelezo = 0;

		private static readonly string Kot = "Kotelezo";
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
				object s = (object)ViewState[Kot];
				// Unset reads as 1, although the DefaultValue attribute says "0"; a stored value
				// must be a boxed int for the cast.
				return((s == null) ? 1 : (int) s );
			}

			set 
			{ 
				ViewState[Kot] = value;
			}
		}
		private static readonly string P_Posted = "Posted";
				[
				Bindable(true),
				Category("DataBase"),
				DefaultValue("1"),
				Localizable(true)
				]
				public string Posted
				{
					get
					{
						String s = (String)ViewState[P_Posted] ;
						// Unset reads as "1".
						return((s == null) ? "1" : s);
					}

					set
					{
						ViewState[P_Posted] = value;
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
				// Unset reads as "0"; the value is kept as text, not a number.
				return((s == null) ? "0" : s);
			}

			set
			{
				ViewState[P_PK] = value;
			}
		}

		private static readonly string P_Session = "Session";
		[
		Bindable(true),
		Category("DataBase"),
		DefaultValue("0"),
		Localizable(true)
		]
		public string Session
		{
			get
			{
				String s = (String)ViewState[P_Session];
				return((s == null) ? "0" : s);
			}

			set
			{
				ViewState[P_Session] = value;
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
				// The entry is read as a nullable bool, so an absent key yields true and a stored
				// false stays false.
				bool? b =(bool?) ViewState[P_GridVisible] ;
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
				String s = (String)ViewState[P_OldValue] ;
				// Unset reads as an empty string.
				return((s == null) ? "" : s);
			}

			set
			{
				ViewState[P_OldValue] = value;
			}
		}

		protected override void RenderContents(HtmlTextWriter writer)
		{
			// Tracks whether a selected option was already written; a second selected, enabled
			// item throws HttpException.
			bool selected = false;
			for (int i = 0; i < Items.Count; i++)
			{
				ListItem item = Items[i];
				// Disabled items are neither written nor registered, so they cannot be posted
				// back.
				if (!item.Enabled)
					continue;
				
				writer.WriteBeginTag("option");

				if (item.Selected)
				{
					if (selected)
					{
						throw new HttpException("DropDownList does not support multiple selection.");
					}
					selected = true;

					writer.WriteAttribute("selected", "selected", false);
				}

				// The final true HTML-encodes the value inside the attribute.
				writer.WriteAttribute("value", item.Value, true);
				// Registers each rendered value against this control's UniqueID so a postback
				// carrying it passes event validation; skipped when the control has no page.
				if (Page != null)
					Page.ClientScript.RegisterForEventValidation(UniqueID, item.Value);

				// Writes the item's own attributes into the open option tag before closing it.
				item.Attributes.Render(writer);
				writer.Write(">");
				// Option text is HTML-encoded, so markup in item text appears as literal
				// characters.
				HttpUtility.HtmlEncode(item.Text, writer);

				writer.WriteEndTag("option");
				writer.WriteLine();
			} // for
		}




	}

}
