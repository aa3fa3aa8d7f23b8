/*
 * A user control that first offers a show button and, when it is clicked, hides the button and
 * loads four database fields for a stored client identifier into text inputs. The host calls
 * initControlsFirst to set the starting visibility and the identifier. The identifier is held in
 * view state, so the click handler still has it on the postback. On the first request the control
 * hides itself in Load.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.GyamHivatal.Common
{
public class HatranyosHelyzetAdatai : System.Web.UI.UserControl
{
    protected pages.UserControls.BreakLine BRHHH;
    protected HtmlGenericControl divShowHHH;
    protected WinIKSZ_Szoc.UserControls.ImageLinkButton ILBHHH;
    protected pages.UserControls.BreakLine BRHHH2;
    protected HtmlGenericControl divHHH;
    protected pages.UserControls.InputTextSimple InputTextSimple2H3H;
    protected pages.UserControls.InputTextSimple InputTextHHHErvenyes;
    protected pages.UserControls.InputTextSimple InputTextIskola;
    protected pages.UserControls.BreakLine BreakLine1;
    protected pages.UserControls.InputTextSimple InputTextOkok;
    protected pages.UserControls.BreakLine BreakLine2;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack) this.Visible = false;
        // Event wiring is not kept between requests, so the click handler is attached on every
        // load, which lets the postback click reach it.
        ILBHHH.setEvent(new EventHandler(On2H3HShow));
    }
    #region UIpublicProperties
    public bool ButtonVisible
    {
        get { return divShowHHH.Visible; }
        set
        {
            this.divShowHHH.Visible = value;
            this.BRHHH.Visible = value;
        }
    }
    public bool DataVisible
    {
        get { return divHHH.Visible; }
        set
        {
            this.BRHHH2.Visible = value;
            this.divHHH.Visible = value;
        }
    }
    #endregion
    public string UgyfelID
    {
        // An unset value reads as an empty string, which makes On2H3HShow return before switching
        // views or querying.
        get { return ((ViewState["HHHUgyfelID"]) != null) ? ViewState["HHHUgyfelID"].ToString() : string.Empty; }
        set { ViewState["HHHUgyfelID"] = value; }
    }
    private void On2H3HShow(object sender,EventArgs e)
    {
        // Without an identifier, the button stays visible and nothing is loaded.
        if (UgyfelID.Equals(string.Empty)) return;
        this.ButtonVisible = false;
        this.DataVisible = true;
        using (var conn=new System.Data.SqlClient.SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
        {
            if (!conn.State.Equals(System.Data.ConnectionState.Open))
                conn.Open();                           
            // Each FieldControlPeer names the result column to copy into its input, and UgyfelID
            // is passed with the query.
            pages.Common.SqlViews.fillSqlFieldsToControl(conn,pages.Common.SqlViews.SQL_2H3H_DATA,UgyfelID,
                new pages.Common.FieldControlPeer("HHvHHH",this.InputTextSimple2H3H),
                new pages.Common.FieldControlPeer("ErvenyessegKezdete",this.InputTextHHHErvenyes),
                new pages.Common.FieldControlPeer("Iskola",this.InputTextIskola),
                new pages.Common.FieldControlPeer("OKAI",this.InputTextOkok));
        }
    }
    /// <summary>
    /// define the status of visibility, and the past information identifier
    /// </summary>
    /// <param name="FistVisible">status of the first visibility,like true is the first button visual to disturb menu</param>
    /// <param name="UgyfelID">past information identifier</param>
    public void initControlsFirst(bool FistVisible,string UgyfelID)
    {
        // Passing true shows the control and its button, while the data block stays hidden until
        // the button is clicked. Passing false hides everything.
        this.Visible = FistVisible;
        this.ButtonVisible = FistVisible;
        this.DataVisible = false;
        this.UgyfelID = UgyfelID;
    }
}
}
