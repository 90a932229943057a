/*
 * Master page shared by the content pages: it checks the logged-in user on every load, hides admin
 * menus for plain users, and shows the user name and last login time. Page_Load reads
 * Session["UserID"] first. If that fails, the catch block sends the visitor to login.aspx.
 * VisibleMenus relies on the same session key and on the authority table from UserMasterClass.
 * Logging out clears that key so the next load redirects.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LorvaFenLib;
using System.Data;

namespace LorvaFen
{
    public partial class Main : System.Web.UI.MasterPage
    {
        LoginDateTimeClass objLDT = new LoginDateTimeClass();
        UserMasterClass oUserMaster = new UserMasterClass();
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // A missing Session["UserID"] makes ToString throw, and the catch below turns that
                // into a redirect to the login page.
                objLDT.LUser = this.Session["UserID"].ToString().Trim();
                VisibleMenus();
                // Only a label still holding the "." placeholder is filled, so text already set is
                // left alone.
                if (lbUser.Text.Trim() == ".")
                    lbUser.Text = objLDT.LUser.Trim();
                if (lbLastLogin.Text.Trim() == ".")
                    lbLastLogin.Text = this.Session["Login"].ToString().Trim();
            }
            catch (Exception ex)
            {
                // Redirect ends the response here, so the error message is shown only when a user
                // ID exists but something else failed.
                if (this.Session["UserID"] == null)
                    this.Response.Redirect("~/login.aspx");
                lblerror.Text = ex.Message;
            }
        }

        public void VisibleMenus()
        {
            oUserMaster.LUser = this.Session["UserID"].ToString().Trim();
            DataTable dtblAuthority = oUserMaster.VisibleMenus();
            // Menus are hidden when there is no authority row or when the first row says "User".
            // Any other Authority value leaves every menu as the markup renders it.
            if (dtblAuthority.Rows.Count == 0 || dtblAuthority.Rows[0]["Authority"].ToString().Trim() == "User")
            {
                Admin.Visible = false;
                Masters.Visible = false;
                Salary.Visible = false;
                InwardsTransaction.Visible = false;
                InternalInwardTransaction.Visible = false;
                Payment.Visible = false;
                MiscelleneousExpances.Visible = false;
                NewPurchaseReport.Visible = false;
                InwardAccountRpt.Visible = false;
                NewSupplierOutstandingReport.Visible = false;
                NewAnnualCreditorsReport.Visible = false;
                InwardProductWiseReport1.Visible = false;
                MiscelleneousExpancesReportNew.Visible = false;
            }
        }

        protected void lbLogout_Click(object sender, EventArgs e)
        {
            // With the user ID cleared, the next master page load fails the session read and
            // redirects to login.
            this.Session["UserID"] = null;
            this.Response.Redirect("login.aspx", true);
        }
    }
}
