/*
 * Filter page for the account report. It fills the branch and customer lists on the first request.
 * On the button click it runs the report query for the chosen pair and hands the rows to
 * AccountReportViewer.aspx through Session["ReportDataSet"]. Both lists start with a "select" item
 * whose value is "0". The selected values go into PaymentReceivedClass, which returns the rows.
 * These are merged into the AccountDS table of a typed LorvaFenDataSet before the redirect.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using LorvaFenLib;

namespace LorvaFen
{
    public partial class NewAccountReport : System.Web.UI.Page
    {
        /// <summary>
        /// Holds whichever list table was bound last and is not read after binding.
        /// </summary>
        private DataTable dtbldpd;
        PaymentReceivedClass oPaymentRecivedClass = new PaymentReceivedClass();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Lists are bound only on the first request so postbacks keep the user's selections
            // from view state.
            if (!IsPostBack)
            {
                GetDPD();
                CustomerSelection();
            }
        }
        protected void GetDPD()
        {
            dtbldpd = oPaymentRecivedClass.GetDPD();
            dpdBranchId.DataSource = dtbldpd;
            dpdBranchId.DataTextField = "BranchName";
            dpdBranchId.DataValueField = "BranchID";
            dpdBranchId.DataBind();
            // The placeholder is inserted after DataBind because binding replaces the items.
            // Leaving it selected sends "0" as the branch value.
            dpdBranchId.Items.Insert(0, new ListItem("select", "0"));
        }
        protected void CustomerSelection()
        {
            dtbldpd = oPaymentRecivedClass.CustomerSelection();
            dpdCustName.DataSource = dtbldpd;
            dpdCustName.DataTextField = "CustomerName";
            dpdCustName.DataValueField = "CustomerID";
            dpdCustName.DataBind();
            dpdCustName.Items.Insert(0, new ListItem("select", "0"));
        }
        protected void dpdBranchId_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }
        protected void dpdCustName_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }
        protected void btnshowreport_Click(object sender, EventArgs e)
        {
            lblError.Text = "";
            oPaymentRecivedClass.LblBranchId = dpdBranchId.SelectedValue.ToString().Trim();
            oPaymentRecivedClass.DpdCustName = dpdCustName.SelectedValue.ToString().Trim();
            DataTable dtblINW = new DataTable();
            dtblINW = oPaymentRecivedClass.GetReportAccount();
            // Only a non-empty result goes to the viewer. With no rows the page stays and shows
            // the message instead.
            if (dtblINW.Rows.Count > 0)
            {
                LorvaFenDataSet DS = new LorvaFenDataSet();
                // Merge fills AccountDS by matching the result's columns to the typed table by
                // name.
                DS.Tables["AccountDS"].Merge(dtblINW);
                Session["ReportDataSet"] = DS;
                // Passing true ends the request at the redirect, so nothing after this line runs.
                Response.Redirect("~/AccountReportViewer.aspx", true);
            }
            else
            {
                lblError.Text = "No Record Found..";
            }
        }

        protected void dpdCustName_SelectedIndexChanged1(object sender, EventArgs e)
        {
            
        }

        
    }
}
