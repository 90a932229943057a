/*
 * Collects a branch and a date range, then asks OutwardTransactionClass.GetNewSalesReport for the
 * rows. When rows come back, they are merged into the NewSalesDS table of a typed SalesDataSet,
 * which is stored in Session["ReportDataSet"] for a viewer page. btnshowreport_Click then
 * redirects to RptSales.aspx, while btnReset_Click stays on the page and has the browser call
 * openPopUp(), or shows "No Record Found..".
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using LorvaFenLib;
using AjaxControlToolkit;

namespace LorvaFen
{
    public partial class CopyofSalesReport : System.Web.UI.Page
    {
        OutwardTransactionClass objOutwardTransaction = new OutwardTransactionClass();
        PaymentReceivedClass oPaymentRecivedClass = new PaymentReceivedClass();
        /// <summary>
        /// Static, so it outlives the request; it is only used as the source for the branch
        /// binding.
        /// </summary>
        static DataTable dtbldpd;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                GetDPD();
        }


        
        #region User Defined Method
        protected void GetDPD()
        {
            dtbldpd = objOutwardTransaction.GetDPD();
            dpdBranchId1.DataSource = dtbldpd;
            dpdBranchId1.DataTextField = "BranchName";
            dpdBranchId1.DataValueField = "BranchID";
            dpdBranchId1.DataBind();
            // Inserted after DataBind so the binding does not replace it; "0" is sent as the
            // branch ID when nothing is chosen.
            dpdBranchId1.Items.Insert(0, new ListItem("select", "0"));
        }
        #endregion
        protected void btnSave_Click(object sender, EventArgs e)
        {

        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {

        }

        protected void btnshowreport_Click(object sender, EventArgs e)
        {
            objOutwardTransaction.LblBranchId = dpdBranchId1.SelectedValue.ToString().Trim();
            objOutwardTransaction.TxtFromdate = txtFromdate.Text.Trim();
            objOutwardTransaction.TxtToDate = txtToDate.Text.Trim();

            DataTable dtblreport = objOutwardTransaction.GetNewSalesReport();
            // With no rows this handler does nothing and shows no message.
            if (dtblreport.Rows.Count > 0)
            {

                SalesDataSet DS = new SalesDataSet();
                // Merge copies the rows into the typed table; columns are matched by name.
                DS.Tables["NewSalesDS"].Merge(dtblreport);
                Session["ReportDataSet"] = DS;
                // The true argument ends the current response at the redirect.
                Response.Redirect("~/RptSales.aspx", true);

            }
        }
        protected void dpdBranchId1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        protected void dpdBranchId_SelectedIndexChanged(object sender, EventArgs e)
        {
            

        }
        protected void dpdBranchId1_SelectedIndexChanged1(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Despite its name, this runs the same report as the show button but opens it through
        /// client script instead of redirecting.
        /// </summary>
        protected void btnReset_Click(object sender, EventArgs e)
        {
            lblError.Text = "";
           

            objOutwardTransaction.LblBranchId = dpdBranchId1.SelectedValue;
            objOutwardTransaction.TxtFromdate = txtFromdate.Text.Trim();
            objOutwardTransaction.TxtToDate = txtToDate.Text.Trim();



            DataTable dtblreport = objOutwardTransaction.GetNewSalesReport();
            if (dtblreport.Rows.Count > 0)
            {

                SalesDataSet DS = new SalesDataSet();
                DS.Tables["NewSalesDS"].Merge(dtblreport);
                Session["ReportDataSet"] = DS;
                // The key names this script block so it is registered only once per response.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "dpdBranchId1_SelectedIndexChanged1", "openPopUp();", true);

            }
            else
            {
                lblError.Text = "No Record Found..";
            }
        }
    }
}
