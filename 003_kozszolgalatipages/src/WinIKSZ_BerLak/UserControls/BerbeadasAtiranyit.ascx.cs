using System;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.WinIKSZ_BerLak.UserControls
{
    /// <summary>
    /// A button that leads from a letting to the one linked to it (the one that continues it, or
    /// the one it continues); the letting page wires its click.
    /// </summary>
    public partial class BerbeadasAtiranyit : System.Web.UI.UserControl
    {
        protected ImageButton ImageButtonFolytatas;
        protected Label LabelFolytatas;

        public ImageButton ButtonFolytatas { get { return ImageButtonFolytatas; } }

        /// <summary>The button's caption.</summary>
        public string Text
        {
            get { return LabelFolytatas.Text; }
            set { LabelFolytatas.Text = value; }
        }
    }
}
