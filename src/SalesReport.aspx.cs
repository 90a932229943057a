/*
 * Fills a branch drop-down on first load. Both the show button and a branch change pass the
 * selected branch to OutwardTransactionClass.GetSalesReport. When rows come back, they are merged
 * into the DSSales table of a typed SalesDataSet in Session["ReportDataSet"], and the user goes to
 * SalesReportViewer.aspx.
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
    public partial class SalesReport : System.Web.UI.Page
    {
        OutwardTransactionClass objOutwardTransaction = new OutwardTransactionClass();
        /// <summary>
        /// Static, so it outlives the request; it only feeds the branch binding.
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
            dpdBranchId.DataSource = dtbldpd;
            dpdBranchId.DataTextField = "BranchName";
            dpdBranchId.DataValueField = "BranchID";
            dpdBranchId.DataBind();
            // "select" is added after DataBind at index 0 with value "0", which is what the report
            // receives when no branch is picked.
            dpdBranchId.Items.Insert(0, new ListItem("select", "0"));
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
            objOutwardTransaction.LblBranchId = dpdBranchId.SelectedValue.ToString().Trim();
           


            // Only the branch is passed; the date boxes on the page play no part in this query.
            DataTable dtblreport = objOutwardTransaction.GetSalesReport();
            // With no rows, the page stays as it is and no message is shown.
            if (dtblreport.Rows.Count > 0)
            {

                SalesDataSet DS = new SalesDataSet();
                DS.Tables["DSSales"].Merge(dtblreport);
                Session["ReportDataSet"] = DS;
                Response.Redirect("~/SalesReportViewer.aspx", true);

            }
        }
        protected void dpdBranchId1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Runs the same report as the button as soon as the branch selection changes.
        /// </summary>
        protected void dpdBranchId_SelectedIndexChanged(object sender, EventArgs e)
        {
            objOutwardTransaction.LblBranchId = dpdBranchId.SelectedValue;
           


            DataTable dtblreport = objOutwardTransaction.GetSalesReport();
            if (dtblreport.Rows.Count > 0)
            {

                SalesDataSet DS = new SalesDataSet();
                DS.Tables["DSSales"].Merge(dtblreport);
                Session["ReportDataSet"] = DS;
                // The true argument ends this response; the viewer reads the data set from the
                // session.
                Response.Redirect("~/SalesReportViewer.aspx", true);

            }

        }

    }
}
