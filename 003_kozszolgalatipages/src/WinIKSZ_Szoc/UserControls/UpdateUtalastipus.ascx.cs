/*
 * Shows a panel with labels, a required drop-down list with a validator callout, and a pair of
 * yes/no image buttons. Page_Load sets the button images, wires both click handlers and colours
 * the panel on every request. Either button then hides both buttons, their captions and the panel,
 * so both choices close the prompt in the same way.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc.UserControls
{
    public class UpdateUtalastipus : System.Web.UI.UserControl
    {
        protected AjaxControlToolkit.AlwaysVisibleControlExtender AlwaysVisibleControlExtenderPugyUtalasTipusID;
        protected Panel PanelPugyUtalasTipusID;
        protected Panel Panel_PugyUtalasTipusID;
        protected Label LabelPugyUtalasTipusID;
        protected Label LabelUtalasTipusID;
        protected RequiredFieldValidator RequiredFieldValidatorUtalasTipusID;
        protected AjaxControlToolkit.ValidatorCalloutExtender ValidatorCalloutExtenderUtalasTipusID;
        protected DropDownList DropDownListUtalasTipusID;
        protected SqlDataSource DSUtalasTipus;
        protected ImageButton ImageButtonYES;
        protected Label LbImageButtonYES;
        protected ImageButton ImageButtonNO;
        protected Label LbImageButtonNO;

        public int PugyUtalasTipusID = 0;
        /// <summary>
        /// The getter reads only the image button's visibility. The setter switches the button and
        /// its caption label together so they stay in step.
        /// </summary>
        public bool YesButton
        {
            get { return ImageButtonYES.Visible; }
            set { LbImageButtonYES.Visible = value; ImageButtonYES.Visible = value; }
        }

        public bool NoButton
        {
            get { return ImageButtonNO.Visible; }
            set { ImageButtonNO.Visible = value; LbImageButtonNO.Visible = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            ImageButtonYES.ImageUrl = Classes.IRConstans.Img_OK;
            ImageButtonNO.ImageUrl = Classes.IRConstans.Img_CANLE;

            // Dynamic event subscriptions are not kept between requests, so they are made again on
            // each load. ASP.NET raises postback click events after Load, so the handler is
            // attached in time.
            ImageButtonNO.Click += new ImageClickEventHandler(ImageButtonNO_Click);

            ImageButtonYES.Click += new ImageClickEventHandler(ImageButtonYES_Click);

            PanelPugyUtalasTipusID.BackColor = System.Drawing.Color.FromName(Classes.IREgyebLabelcaption.ROW_COLOR_S);
        }

        /// <summary>
        /// Both handlers go through the YesButton/NoButton setters, which hide the captions as
        /// well, and then hide the whole panel. Nothing else differs between the two.
        /// </summary>
        void ImageButtonYES_Click(object sender, ImageClickEventArgs e)
        {
            YesButton = false;
            NoButton = false;
            PanelPugyUtalasTipusID.Visible = false;
        }

        void ImageButtonNO_Click(object sender, ImageClickEventArgs e)
        {
            YesButton = false;
            NoButton = false;
            PanelPugyUtalasTipusID.Visible = false;
        }
    }
}
