/*
 * Creates a login in two stores: the wizard's membership provider makes the account, then
 * CreatedUser copies the entered user name, full name, selected list value and e-mail into an
 * AdmUser row and may add the "User" role. Page_Load picks the provider, builds the menu and
 * clears the form on first load, and prefills the user name from session on every request. Finish
 * and Cancel both return to the users and permissions page.
 */
using kozszolgalati;
using kozszolgalati.pages.Szoc;
using kozszolgalati.pages.WinIKSZ_Szoc.kodtarak;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;

namespace kozszolgalati.pages.WinIKSZ_Szoc {
public partial class NewUser : System.Web.UI.Page {
        WinIKSZ MyMasterPage;
        StringKezeles STRK = new StringKezeles();


        

        protected void Page_Load(object sender, EventArgs e) {
            MyMasterPage = (WinIKSZ)this.Page.Master;

        String textMembershipProviderName = Fuggvenyek.ConfigAndConnectionFunctions.getMembershipProviderName();
        if ( !String.IsNullOrEmpty( textMembershipProviderName ) ) {
                CreateUserWizard1.MembershipProvider = textMembershipProviderName;
            }

            if (!IsPostBack) {
                MyMasterPage.setBaseMode();
                using(SqlConnection conn = new SqlConnection(Fuggvenyek.ConnS_Func_Ret().ToString())) {
                    if( !conn.State.Equals( System.Data.ConnectionState.Open ) )
                    conn.Open();
                    MyMasterPage.setMenuXml( conn , false);
                }
                initItem();
            }

            // This runs after the first-load clearing and on postbacks too, and because posted
            // values are already loaded before Page_Load, the session value replaces whatever was
            // typed into UserName.
            if ( Session["EztIrdBeTeGenyo"] != null ) {
                TextBox userNameTB = ( (System.Web.UI.WebControls.TextBox)CreateUserWizard1.CreateUserStep.ContentTemplateContainer.FindControl( "UserName" ) );
                userNameTB.Text = Session["EztIrdBeTeGenyo"].ToString();
            }
        }

        /// <summary>
        /// inicializálja a maszkot, belépéskor.
        /// </summary>
        private void initItem() {
            ((TextBox)CreateUserWizard1.CreateUserStep.ContentTemplateContainer.FindControl( "UserName" )).Text = "";
            ((TextBox)CreateUserWizard1.CreateUserStep.ContentTemplateContainer.FindControl( "Password" )).Text = "";
            ((TextBox)CreateUserWizard1.CreateUserStep.ContentTemplateContainer.FindControl( "ConfirmPassword" )).Text = "";
            ((TextBox)CreateUserWizard1.CreateUserStep.ContentTemplateContainer.FindControl( "TextBoxFullName" )).Text = "";
            ((TextBox)CreateUserWizard1.CreateUserStep.ContentTemplateContainer.FindControl( "Email" )).Text = "";
            ((DropDownList)CreateUserWizard1.CreateUserStep.ContentTemplateContainer.FindControl( "DBComboBoxTelepules" )).SelectedIndex = 0;
        }


        /// <summary>
        /// Handles the wizard's CreatedUser event, so the membership account already exists when
        /// the AdmUser insert below runs, and a failing insert leaves that account in place.
        /// </summary>
        protected void CreateUserWizard1_CreatedUser(object sender, EventArgs e) {
            string userEmail = ( (TextBox)CreateUserWizard1.CreateUserStep.ContentTemplateContainer.FindControl( "Email" ) ).Text;  
            string userUserName= ( (TextBox)CreateUserWizard1.CreateUserStep.ContentTemplateContainer.FindControl( "UserName" ) ).Text;
            string userTelep = ( (DropDownList)CreateUserWizard1.CreateUserStep.ContentTemplateContainer.FindControl( "DBComboBoxTelepules" ) ).SelectedValue;

            SqlParameter[] ListOfparams = { new SqlParameter( "@FelhNev", System.Data.SqlDbType.NVarChar, -1 ),
                    new SqlParameter( "@Jelszo", System.Data.SqlDbType.NVarChar, -1),
                    new SqlParameter( "@TeljesNev", System.Data.SqlDbType.NVarChar, -1),
                    new SqlParameter( "@CsoportID", System.Data.SqlDbType.Int, -1),
                    new SqlParameter( "@RogzitoID", System.Data.SqlDbType.Int , -1),
                    new SqlParameter("@Email",System.Data.SqlDbType.NVarChar,-1)
            };
            ListOfparams[0].Value = ( (TextBox)CreateUserWizard1.CreateUserStep.ContentTemplateContainer.FindControl( "UserName" ) ).Text;
            ListOfparams[1].Value = "";
            ListOfparams[2].Value = ( (TextBox)CreateUserWizard1.CreateUserStep.ContentTemplateContainer.FindControl( "TextBoxFullName" ) ).Text;
            // The selected value of DBComboBoxTelepules is stored as CsoportID; it arrives as a
            // string and the Int parameter converts it when the command runs, inside the try block
            // below.
            ListOfparams[3].Value =  ( (DropDownList)CreateUserWizard1.CreateUserStep.ContentTemplateContainer.FindControl( "DBComboBoxTelepules" ) ).SelectedValue;
            // int.Parse throws if getUser does not return digits, and since this is outside the
            // try block that error ends the handler before any role change or insert.
            ListOfparams[4].Value = int.Parse(MyMasterPage.getUser());
            ListOfparams[5].Value = ( (TextBox)CreateUserWizard1.CreateUserStep.ContentTemplateContainer.FindControl( "Email" ) ).Text;

            // These are the months until the forced password change; when getChangePassScale
            // returns null the default 3 is used, giving DATEADD(month,3,GETDATE()).
            int dpAktepRegTol = Beallitasok.getChangePassScale(Page)??3;
            string kuldendoSql;
            // Ervenyesseg and the month count go into the SQL text through String.Format rather
            // than as parameters: {0} becomes the quoted literal '2999.12.31' and {1} the integer,
            // so by default a row gets validity 2999.12.31 and jelszoKenyszerites three months
            // from now.
            kuldendoSql = String.Format( @"INSERT INTO AdmUser (FelhNev,Jelszo,TeljesNev,CsoportID,Ervenyesseg,RogzitoID,email,SzulIdo,jelszoKenyszerites) 
                    VALUES 
                  (@FelhNev,@Jelszo,@TeljesNev,@CsoportID,{0},@RogzitoID,@Email,Getdate(),DATEADD(month,{1},GETDATE()))","'2999.12.31'",dpAktepRegTol);
            string[] myroles = Fuggvenyek.ConfigAndConnectionFunctions.getCurrentRoleProvider(Page).GetAllRoles();
            string username = ((TextBox)CreateUserWizard1.CreateUserStep.ContentTemplateContainer.FindControl( "UserName" )).Text;
            
            // The test is on the list returned by GetAllRoles, not on the current user's roles,
            // and the role is added before the insert, so it stays even if the insert fails.
            if ( myroles.Contains( "Admin" ) ) {
                //Alapból beleadjuk a felhasználók közé mert, nem lennet mindenkinek Useri joga
                UserAdatok.addRoles( ( (TextBox)CreateUserWizard1.CreateUserStep.ContentTemplateContainer.FindControl( "UserName" ) ).Text, "User" );
            }
            // On success lbSiker shows the success text; on failure only the master page message
            // is set, and in both cases the wizard is then hidden.
            try {
                Fuggvenyek.DBFuncs.execSql( kuldendoSql, ListOfparams );
                lbSiker.Text = "A létrehozás sikeres volt!";
            } catch ( Exception ex ) {
                MyMasterPage.setLBLMessage( ex.Message, false );
            }
            CreateUserWizard1.Visible = false;
        }

        protected void CreateUserWizard1_FinishButtonClick(object sender, WizardNavigationEventArgs e) {
            Response.Redirect( "~/pages/WinIKSZ_Admin/UsersAndPermissions.aspx");
        }

        protected void CancelButton(Object sender, EventArgs e) {
            Response.Redirect( "~/pages/WinIKSZ_Admin/UsersAndPermissions.aspx");
        }
    }
}
