/*
 * Checks the typed credentials through the library's login class. When any row comes back, it
 * fills the session with the user id, a login display value and branch ids, then redirects to the
 * menu page. Session "UserID" must be set before LoginDisplay and LoginTime run, because both read
 * the user back from session rather than from the text box.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using LorvaFenLib;
namespace LorvaFen
{
    public partial class Login1 : System.Web.UI.Page
    {
        private LorvaFenLib.LoginClass oLoginClass = new LorvaFenLib.LoginClass();
        private LorvaFenLib.LoginDateTimeClass objLDT = new LorvaFenLib.LoginDateTimeClass();
        private LorvaFenLib.DBConnection objDBConnection = new LorvaFenLib.DBConnection();

        protected void Page_Load(object sender, EventArgs e)
        {
            txtUserId.Focus();
        }

        protected void btnOk_Click(object sender, EventArgs e)
        {
            oLoginClass.TxtUserId = txtUserId.Text.Trim();
            oLoginClass.TxtPassword = txtPassword.Text.Trim();

            // Any non-empty table counts as a successful login; the row contents are not inspected
            // here.
            DataTable dtbluser = oLoginClass.chkLogin();
            
            if (dtbluser.Rows.Count > 0)
            {
                // Resets the customer and PI session entries to empty strings on each successful
                // login.
                Session["sCustomerId"] = "";
                Session["sPIId"] = "";

                Session["UserID"] = txtUserId.Text.Trim();
                
                LoginDisplay();
                LoginTime();
                GetBranchID();
                // Passing false lets the request finish normally instead of ending the response at
                // once.
                Response.Redirect("Menu.aspx", false);
            }
            else lblError.Text = "User id or password wrong!";
        }

        public void LoginTime()
        {
            objLDT.LUser = Session["UserID"].ToString().Trim();
            // The timestamp is formatted as day, abbreviated month name and four-digit year,
            // followed by 12-hour time with an AM/PM marker.
            objLDT.LogoutDT = DateTime.Now.ToString("dd-MMM-yyyy hh:mm tt");

            int iRes = objLDT.LoginDetails_IU();
        }

        public void LoginDisplay()
        {
            objLDT.LUser = Session["UserID"].ToString().Trim();

            DataTable dtbl = objLDT.LoginDetails();

            // Only the first column of the first row is kept; with no rows, the "Login" session
            // entry is left as it was.
            if (dtbl.Rows.Count > 0) Session["Login"] = dtbl.Rows[0].ItemArray[0].ToString().Trim();
        }

        public void GetBranchID()
        {
            DataTable dtbl = oLoginClass.GetBranchId();
            // Each branch id is stored only when its query returns a row; otherwise that session
            // entry is not touched.
            if (dtbl.Rows.Count > 0) Session["BranchID"] = dtbl.Rows[0].ItemArray[0].ToString().Trim();
            DataTable dtbl1 = oLoginClass.GetMainBranchId();
            if (dtbl1.Rows.Count > 0) Session["MainBranchID"] = dtbl1.Rows[0].ItemArray[0].ToString().Trim();
        }
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            txtUserId.Text = "";
            txtPassword.Text = "";
            lblError.Text = "";
            txtUserId.Focus();
        }
    }
}
