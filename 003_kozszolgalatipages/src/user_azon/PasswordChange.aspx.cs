/*
 * Page where the signed-in user sets a new password. On the first request it shows the
 * forced-change deadline from AdmUser, and once that deadline has passed it hides the cancel
 * controls. On submit, when IsJaras holds, the password is changed in every database listed by the
 * Databases control; otherwise only the local database is changed. Each path either resets and
 * replaces the membership password or calls modifyAspUser, then calls modifyAdmUser for
 * non-admins. Success opens a popup whose OK button clears the user's UserOnline entry, abandons
 * the session and redirects to ~/Default.aspx.
 */
using System;
using System.Data;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
 
using System.Xml.Linq;
using System.Web.Security;
using System.Data.SqlClient;
using kozszolgalati.pages.WinIKSZ_Admin;

namespace kozszolgalati.pages.user_azon
{
  public class PasswordChange : System.Web.UI.Page
  {
    /// <summary>
    /// Session key whose value is parsed as the module code passed to UserOnline.clearItem when the
    /// popup's OK button is pressed.
    /// </summary>
    static readonly string SESSION_MODULID = "ModulID";

    protected Label LabelCaption;
    protected Literal LiteralBegin;
    protected Label LabelSubCaption;
    protected Literal LiteralEnd;
    protected Panel Paneldatabase;
    protected UserControls.ChangeDatabase Databases;
    protected LoginView LoginView2;
    protected Panel PanelChangePassword;
    protected Label NewPasswordLabel;
    protected TextBox NewPassword;
    protected RequiredFieldValidator NewPasswordRequired;
    protected Label ConfirmNewPasswordLabel;
    protected TextBox ConfirmNewPassword;
    protected RequiredFieldValidator ConfirmNewPasswordRequired;
    protected CompareValidator NewPasswordCompare;
    protected Literal FailureText;
    protected ImageButton ImageButtonMaster_EditButtonFelh;
    protected Label LblMaster_EditButtonFelh;
    protected AjaxControlToolkit.ConfirmButtonExtender Master_EditButton_ConfirmButtonExtenderFelh;
    protected Panel PanelMaster_EditButtonFelh;
    protected Label LabelMaster_EditButtonFelh;
    protected ImageButton ImageButtonMaster_EditButtonYESFelh;
    protected ImageButton ImageButtonMaster_EditButtonNOFelh;
    protected AjaxControlToolkit.ModalPopupExtender ModalPopupExtenderMaster_EditButtonFelh;
    protected ImageButton ImageButtonMaster_CancelButtonFelh;
    protected Label LblMaster_CancelButtonFelh;
    protected Literal LitResult;
    protected AjaxControlToolkit.ModalPopupExtender popupMentes;
    protected Button popupButton;
    protected Panel popupPanel;
    protected Label uzenet;
    protected ImageButton OKButton;
    protected Label Label9;

    /// <summary>
    /// True when getDBTipusStatic returns 1. In that case the database panel is shown and the
    /// change is applied to each listed database instead of only the local one.
    /// </summary>
    private bool IsJaras
    {
      get
      {
        return Szoc.WinIKSZ.getDBTipusStatic() == 1;

      }
    }

    protected void Page_Init(object sender, EventArgs e)
    {
      // Runs only on the first request. Postbacks leave the panel visibility, result text and
      // deadline caption as they were.
      if (!IsPostBack)
      {
        //DatabasePanel betöltése csak Jarásban
        Paneldatabase.Visible = IsJaras;

        LitResult.Text = "";
        //jelszócsere késsön üzenet
        setNextPasswordChangeLabel();
      }
    }
    protected void Page_Load(object sender, EventArgs e)
    {


      // Checked on every load, so the save button appears only for authenticated requests.
      if (Request.IsAuthenticated)
        ImageButtonMaster_EditButtonFelh.Visible = true;
      else
        ImageButtonMaster_EditButtonFelh.Visible = false;

      if (!IsPostBack)
      {
        // The referrer is kept only when it uses HTTP or HTTPS on the same host as this page.
        // Otherwise null is stored, and ChangePasswordCancel then falls back to the start page.
        Uri referrer = Request.UrlReferrer;
        if (referrer != null
            && (referrer.Scheme == Uri.UriSchemeHttp || referrer.Scheme == Uri.UriSchemeHttps)
            && string.Equals(referrer.Host, Request.Url.Host, StringComparison.OrdinalIgnoreCase))
          ViewState["ElozoOldal"] = referrer;
        else
          ViewState["ElozoOldal"] = null;

        //hátra lévő napok számítása a kényszerített jelszócsere alapján
        using (SqlConnection scon = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
        {
          if (!scon.State.Equals(System.Data.ConnectionState.Open))
            scon.Open();

          //érvényességi idő le van járva dátumcsere - max 14 napig hátrébb lehet menni
          string sqlpwd = string.Format(@"SELECT CASE WHEN dbo.fieldExists('AdmUser','jelszoKenyszerites') = 1 THEN jelszoKenyszerites ELSE NULL END jelszoKenyszerites FROM AdmUser
                            WHERE RTRIM(LTRIM(FelhNev))=RTRIM(LTRIM('{0}')) AND UserID>30",User.Identity.Name.Replace("'", "''"));
          // The CASE returns NULL when AdmUser has no jelszoKenyszerites column, and single quotes
          // in the name are doubled so it stays inside the SQL literal. Any failure is swallowed
          // and the cancel controls stay visible.
          try
          {
            DataTable dt = Fuggvenyek.DBFuncs.getValueFromSqlCon<DataTable>(scon, sqlpwd);
            if (dt != null && dt.Rows.Count > 0 && dt.Rows[0]["jelszoKenyszerites"].ToString().Length > 0)
            {
              DateTime actTime = Extensions.ToDate(dt.Rows[0]["jelszoKenyszerites"].ToString());
              // Example: a deadline 20 days away fails this check, and one 5 days away passes it
              // but not the inner check, so nothing is hidden. A deadline from yesterday passes
              // both checks, and the cancel button and its label are hidden.
              if (DateTime.Now.AddDays(14) > actTime)
              {
                //eltelt a 14 nap - és lejárt vagy pont lejár - nem lehet menni sehova
                if (actTime <= DateTime.Now)
                  ImageButtonMaster_CancelButtonFelh.Visible = LblMaster_CancelButtonFelh.Visible = false;
              }
            }
          }
          catch (Exception)
          {
            //ha nem létezik a mező, jelszócsere nem lesz kikényszerítve
          }
        }
      }


      // Runs on every request, postbacks included, so the database control is initialised before
      // the click handlers run.
      Databases.myInit(pages.WinIKSZ_Penzugy.JarasEgyszUtalas.SESSION_REGISTRATION_DATA, true, null);
      // Event wiring does not persist between requests, so the handler is attached on every load,
      // before postback events are raised.
      OKButton.Click += new ImageClickEventHandler(OKButton_Click);

      ImageButtonMaster_CancelButtonFelh.ImageUrl = Szoc.WinIKSZ.Img_Cancel_POPUP2;
      ImageButtonMaster_CancelButtonFelh.ToolTip = Szoc.WinIKSZ.Img_Cancel2_text;

      ImageButtonMaster_EditButtonFelh.ImageUrl = Szoc.WinIKSZ.Img_Save;
      ImageButtonMaster_EditButtonFelh.ToolTip = Szoc.WinIKSZ.Img_Save_TEXT;
      ImageButtonMaster_EditButtonFelh.ValidationGroup = "ChangePassword2";
      ImageButtonMaster_EditButtonFelh.CausesValidation = true;
    }
    /// <summary>
    /// Walks each row of Databases.getDatabase(), reading its Name and Connection, and changes the
    /// password there through the first membership provider found for that connection name. It
    /// appends one line per database to LitResult. The return value is the outcome for the last row
    /// processed, and it stays true when there are no rows.
    /// </summary>
    bool Jaraschagpassword(string user_name, string newpassword)
    {
      bool result = true;
      DataTable dt_databases = Databases.getDatabase();

      if (dt_databases != null && dt_databases.Rows.Count > 0)
        foreach (DataRow row in dt_databases.Rows)
        {
          string db_name = row["Name"].ToString();
          string db_conn = row["Connection"].ToString();

          using (SqlConnection scon = new SqlConnection(db_conn))
          {
            if (!scon.State.Equals(System.Data.ConnectionState.Open))
              scon.Open();
            bool oneSuccess = false;
            string dbConn = Fuggvenyek.ConfigAndConnectionFunctions.getConnectionNameFromFullString(scon.ConnectionString);
            System.Collections.Generic.List<MembershipProvider> mp_list = Fuggvenyek.ConfigAndConnectionFunctions.getMembership(dbConn);
            MembershipProvider mp = mp_list[0];
            MembershipUser mu = mp.GetUser(user_name, false);
            if (mu != null)
            {
              // ResetPassword returns a generated password, which then serves as the old password,
              // so the user's current password is not needed.
              result = mu.ChangePassword(mu.ResetPassword(), newpassword);
            }
            else
            {
              // With no membership user in this database, modifyAspUser is called instead, and
              // success is read from the word "successfully" in its returned text.
              string results = UsersAndPermissions.modifyAspUser(this.Page, scon, user_name, newpassword, user_name + "@users.example", false, null);
              oneSuccess = results.IndexOf("successfully") > 0;
              result = oneSuccess;
            }
            // This decides the per-database message and, for the last row, the method's return
            // value.
            if (result)
            {
              LitResult.Text += String.Format("{0}: A jelszó megváltozott.<br/>", db_name);
              oneSuccess = true;
            }
            else
            {
              LitResult.Text += String.Format("{0}: A jelszó magváltoztatása nem sikerült !<br/>", db_name);
              oneSuccess = false;
            }

            //ha adminisztrátor admbe nem bolygatjuk az AdmUser-t
            if (!Szoc.WinIKSZ.IsAdminStatic(this.Page))
            {
              // Runs for non-admins after every database's change, whatever its outcome. A failure
              // only appends a note and leaves result unchanged.
              try
              {
                UsersAndPermissions.modifyAdmUser(scon, Page, user_name);
              }
              catch (Exception)
              {
                LitResult.Text += "<br/>A jelszócsere érvényessége nem változott meg!!";
              }
            }
          }

        }

      return result;
    }
    /// <summary>
    /// Changes the password in the local database only, using the same reset-then-change step as
    /// the multi-database path, or modifyAspUser when there is no membership user. It writes the
    /// outcome into LitResult.
    /// </summary>
    bool localChange(MembershipUser mu, string user_name, string newpassword)
    {

      bool result = false;
      using (SqlConnection scon = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString()))
      {
        if (!scon.State.Equals(System.Data.ConnectionState.Open))
          scon.Open();
        try
        {
          if (mu == null)
          {
            // LitResult first holds the raw text returned by modifyAspUser. That text is replaced
            // by the success message only when it contains "successfully"; otherwise it stays
            // visible and result stays false.
            LitResult.Text = UsersAndPermissions.modifyAspUser(this.Page, scon, user_name, NewPassword.Text, user_name + "@users.example", true, null);
            if (LitResult.Text.IndexOf("successfully") > 0)
            {
              LitResult.Text = "A jelszó megváltozott.";
              result = true;
            }
          }
          else
          {

            bool myresult = mu.ChangePassword(mu.ResetPassword(), newpassword);
            // The user's UserOnline entry is removed whether or not the change succeeded, which
            // drops the counters and cached actions for every module.
            UserOnline.clearItem(user_name);
            if (myresult)
            {
              LitResult.Text = "A jelszó megváltozott.";
              result = true;
            }
            else
            {
              LitResult.Text = "A jelszó magváltoztatása nem sikerült !";
              result = false;
            }
          }
          //ha adminisztrátor admbe nem bolygatjuk az AdmUser-t
          if (!Szoc.WinIKSZ.IsAdminStatic(this.Page))
          {
            // A failure here only appends a note, so a successful password change still returns
            // true.
            try
            {
              UsersAndPermissions.modifyAdmUser(scon, Page, user_name);
            }
            catch (Exception)
            {
              LitResult.Text += "<br/>A jelszócsere érvényessége nem változott meg!!";
            }
          }
        }
        catch (Exception exc)
        {
          // Any exception, including one from opening the connection, replaces LitResult with the
          // HTML-encoded message and makes the method return false.
          LitResult.Text = "Hiba történt: " + Server.HtmlEncode(exc.Message) + ". Kérem írja be újra az értéket !";
          result = false;
        }
      }
      return result;
    }

    /// <summary>
    /// Picks the multi-database or local path from IsJaras. On failure only LitResult shows the
    /// reason; on success the confirmation popup opens.
    /// </summary>
    protected void ChangePasswordPushButton_Click(object sender, EventArgs e)
    {
      string newpassword = NewPassword.Text;
      string user_name = UserAdatok.getUserName();
      bool results = false;

      MembershipUser mu = UserAdatok.getUser(this.Page, user_name, true);

      if (IsJaras)
      { results = Jaraschagpassword(user_name, newpassword); }
      else
      { results = localChange(mu, user_name, newpassword); }

      if (results)
      {
        uzenet.Text = "A jelszó módosítás megtörtént.<br/>A beállítások érvénybe lépéséhez kérem jelentkezzen be újra.";
        // The popup's OK button, handled by OKButton_Click, ends the session to complete the
        // change.
        popupMentes.Show();
      }
    }


    /// <summary>
    /// Returns to the stored referrer unless it is null or contains "Default.aspx", in which case
    /// it goes to Start.aspx. Example: a referrer ending in Start.aspx is reused, while
    /// ~/Default.aspx falls back to the start page.
    /// </summary>
    protected void ChangePasswordCancel(object sender, EventArgs e)
    {
      Fuggvenyek.PageAndBrowserFunctions.windowClosePage(this.Page);
      if (ViewState["ElozoOldal"] != null && ViewState["ElozoOldal"].ToString().LastIndexOf("Default.aspx") == -1)
        Response.Redirect(ViewState["ElozoOldal"].ToString());
      else
        Response.Redirect("~/pages/WinIKSZ_Szoc/Start.aspx");
    }
    private void OKButton_Click(object sender, ImageClickEventArgs e)
    {
      // The finally block abandons the session and redirects even when the module code in the
      // session is missing or not numeric; that exception is swallowed.
      popupMentes.Hide();
      try
      {
        UserOnline.clearItem(this.Page.User.Identity.Name, int.Parse(Session[SESSION_MODULID].ToString()));
      }
      catch (Exception) { }
      finally
      {
        Session.Abandon();
        Response.Redirect("~/Default.aspx");
      }
    }
    /// <summary>
    /// Fills the deadline caption. Unlike the query in Page_Load, this one has no UserID filter and
    /// uses getValueFromSql without a caller-supplied connection.
    /// </summary>
    void setNextPasswordChangeLabel()
    {
      string sqlpwd = string.Format(@"SELECT CASE WHEN dbo.fieldExists('AdmUser','jelszoKenyszerites') = 1 THEN jelszoKenyszerites ELSE NULL END jelszoKenyszerites FROM AdmUser
                  WHERE RTRIM(LTRIM(FelhNev))=RTRIM(LTRIM('{0}'))", User.Identity.Name.Replace("'", "''"));
      try
      {
        DataTable dt = Fuggvenyek.DBFuncs.getValueFromSql<DataTable>(sqlpwd);
        if (dt != null && dt.Rows.Count > 0 && dt.Rows[0]["jelszoKenyszerites"].ToString().Length > 0)
        {
          LabelSubCaption.Text = string.Format("A kényszerített jelszócsere dátuma {0}", Extensions.ToDateFormat(dt.Rows[0]["jelszoKenyszerites"].ToString(), true, false));
          DateTime actTime = Extensions.ToDate(dt.Rows[0]["jelszoKenyszerites"].ToString());
          // A deadline less than 14 days away or already past switches the opening markup to the
          // caption_group div and adds a warning.
          if (DateTime.Now.AddDays(14) > actTime)
          {
            LiteralBegin.Text = "<Div class='caption_group' align='center'>";
            // Example: a deadline 3.6 days ahead rounds to 4 and shows " MÁR CSAK 4 NAP!!!". A
            // past deadline yields 50, which exceeds 14, so " LEJÁRT!!!" is shown.
            double DayToEnd = actTime > DateTime.Now ? Math.Round((actTime - DateTime.Now).TotalDays) : 50;
            LabelSubCaption.Text += DayToEnd > 14 ? " LEJÁRT!!!" : string.Format(" MÁR CSAK {0} NAP!!!", DayToEnd);

          }
        }
        else
        {
          // Without a deadline value, the caption is emptied and a plain div opens the block.
          LabelSubCaption.Text = "";
          LiteralBegin.Text = "<Div>";
        }
      }
      catch (Exception)
      {
        LabelSubCaption.Text = "";
        LiteralBegin.Text = "<Div>";
        //ha nem létezik a mező, jelszócsere nem lesz kikényszerítve
      }
    }
  }
}
