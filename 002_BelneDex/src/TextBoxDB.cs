/*
 * A TextBox that also implements InterfaceControls and keeps a set of extra settings in the
 * control's ViewState, each under a key that equals its property name. Each setter writes its key
 * and nothing more, with no checks. Each getter reads the key back, so a value set in markup or
 * code before a postback is there again afterwards. Nothing in the class reads these settings
 * itself; they only hold values between requests.
 */
using System;
using System.ComponentModel;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using BelneDex.Calsses;

namespace BelneDex
{
	// TextBox
	[ToolboxData("<{0}:TextBoxDB runat=server></{0}:TextBoxDB>")]
	public class TextBoxDB : System.Web.UI.WebControls.TextBox , InterfaceControls
	{
		/// <summary>
		/// Text box carrying database, permission and state settings in view state, as
		/// DropDownListDB does; each getter returns a default when the key is absent.
		/// </summary>
		public TextBoxDB()
		{
		}

		/// <summary>
		/// The getter and setter both use this constant, so changing it moves where the value is
		/// stored. View state belongs to each control, so the same key name in another control does
		/// not collide with this one.
		/// </summary>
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
				// A null here means the key was never set or was set to null; both read back as
				// "", so callers never get null.
				return((s == null) ? "" : s);
			}

			// Once view state tracking has begun, a write here is saved with the page and restored
			// on the next postback.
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
				// Only the setter writes this key, and it always stores a boxed int, so the
				// unboxing cast holds: set to 0, it reads back 0; never set, it reads 1.
				object s = (object)ViewState[P_Kotelezo];
				// Defaults to 1 (required) when unset, as in DropDownListDB and TextBoxInPairs.
				return((s == null) ? 1 : (int) s );
			}

			set
			{
				ViewState[P_Kotelezo] = value;
			}
		}

		private static readonly string P_NullProperty = "NullProperty";
		[
		Bindable(true),
		Category("DataBase"),
		DefaultValue("false"),
		Localizable(true)
		]
		public bool NullProperty
		{
			get
			{
				// True marks the box as holding no value (NULL), not an empty string.
				bool? b = (bool?) ViewState[P_NullProperty];
				// Casting to bool? accepts both a missing key (null) and a stored boxed bool, so
				// the default needs no separate null check.
				return((!b.HasValue) ? false : (bool)b);
			}

			set
			{
				ViewState[P_NullProperty] = value;
			}
		}

		private static readonly string P_DataFormatString = "DataFormatString";
		[
		Bindable(true),
		Category("DataBase"),
		DefaultValue(""),
		Localizable(true)
		]
		public string DataFormatString
		{
			get
			{
				String s = (String)ViewState[P_DataFormatString];
				return((s == null) ? "" : s);
			}

			set
			{
				ViewState[P_DataFormatString] = value;
			}
		}

		private static readonly string P_DataColumnType = "DataColumnType";
		[
		Bindable(true),
		Category("DataBase"),
		DefaultValue(""),
		Localizable(true)
		]
		public string DataColumnType
		{
			get
			{
				String s = (String)ViewState[P_DataColumnType];
				// DataColumnType and ColumnType use separate keys, so setting one leaves the other
				// unchanged.
				return((s == null) ? "" : s);
			}

			set
			{
				ViewState[P_DataColumnType] = value;
			}
		}

		private static readonly string P_ColumnType = "ColumnType";
		[
		Bindable(true),
		Category("DataBase"),
		DefaultValue(""),
		Localizable(true)
		]
		public string ColumnType
		{
			get
			{
				String s = (String)ViewState[P_ColumnType];
				return((s == null) ? "" : s);
			}

			set
			{
				ViewState[P_ColumnType] = value;
			}
		}

		private static readonly string P_RogzitoID = "RogzitoID";
		[
		Bindable(true),
		Category("DataBase"),
		DefaultValue("false"),
		Localizable(true)
		]
		public bool RogzitoID
		{
			get
			{
				// A recorder box is refilled with the current user's id when the panel is cleared.
				bool? b = (bool?) ViewState[P_RogzitoID];
				return((!b.HasValue) ? false : (bool)b);
			}

			set
			{
				ViewState[P_RogzitoID] = value;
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
				// The class never copies Text here, so this holds an earlier value only if some
				// other code sets it.
				return((s == null) ? "" : s);
			}

			set
			{
				ViewState[P_OldValue] = value;
			}
		}

	}

}
