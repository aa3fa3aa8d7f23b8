/*
 * Puts a single-field input behind an image button. Opening clears the field and shows a modal
 * popup; OK hands any entered text to a callback and closes it; Cancel just closes it. Number,
 * Label and Width forward to the inner input control, Title to the heading label and ToolTip to
 * the open button. Page_Load attaches all three click handlers on every request, since handlers
 * are not kept between postbacks.
 */
using kozszolgalati.pages.WinIKSZ_Szoc.UserControls;
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.UserControls
{
    public partial class ShowDialogWithInputText : System.Web.UI.UserControl
    {
        public bool Number
        {
            get
            {
                return InputTextMinPercent.Number;
            }
            set
            {
                InputTextMinPercent.Number = value;
            }
        }

        public string Label
        {
            get
            {
                return InputTextMinPercent.Label;
            }
            set
            {
                InputTextMinPercent.Label = value;
            }
        }


        public string Title
        {
            get
            {
                return LabelTitle.Text;
            }
            set
            {
                LabelTitle.Text = value;
            }
        }

        public string ToolTip
        {
            get
            {
                return ImageButtonOpenDialog.ToolTip;
            }
            set
            {
                ImageButtonOpenDialog.ToolTip = value;
            }
        }


        public int Width
        {
            get
            {
                return InputTextMinPercent.Width;
            }
            set
            {
                InputTextMinPercent.Width = value;
            }
        }


        /// <summary>
        /// Receives the entered text as a string. As an auto property it is not kept between
        /// requests, so the host must set it on each load for OK to reach it.
        /// </summary>
        public MasterControl.PlusEventWithID ButtonOkClick
        {
            get;
            set;
        }


        protected void Page_Load( object sender, EventArgs e )
        {
            ImageButtonOpenDialog.Click += ShowDialogClick;
            ImageButtonOK.Click += ReturnDialogClick;
            ImageButtonCancel.Click += CancelDialogClick;
        }

        /// <summary>
        /// Valasztás tovabbritása és folaragos ablak bezárása
        /// </summary>
        protected void ReturnDialogClick( object sender, EventArgs e )
        {
            // Empty input or an unset callback skips the callback, but the popup closes either
            // way.
            if ( InputTextMinPercent.Text.Length > 0 && ButtonOkClick != null )
            {
                ButtonOkClick( InputTextMinPercent.Text );
            }
            ModalPopupExtenderSzamolFht.Hide();
        }

        /// <summary>
        /// Felugró ablak bezárása
        /// </summary>
        protected void CancelDialogClick( object sender, EventArgs e )
        {
            ModalPopupExtenderSzamolFht.Hide();
        }

        /// <summary>
        /// Felugró ablak
        /// </summary>
        protected void ShowDialogClick( object sender, ImageClickEventArgs e )
        {
            // The field is cleared so each opening starts blank.
            InputTextMinPercent.Text = "";

            ModalPopupExtenderSzamolFht.Show();
        }
    }
}
