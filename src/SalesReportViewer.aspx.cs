/*
 * Shows SalesCrystalReport.rpt from whatever dataset is in Session["ReportDataSet"], and lets the
 * user build new report data from an outward id. The report file is loaded on every request, and
 * Page_Unload closes and disposes it. btnview fetches two tables, stores branch address text in
 * Session["ul"] or Session["th"], and saves the tables in the session. It then redirects to
 * ReportViewer.aspx.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LorvaFenLib;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;

namespace LorvaFen
{
    public partial class SalesReportViewer : System.Web.UI.Page
    {
        OutwardTransactionClass objOutwardTransaction = new OutwardTransactionClass();
        DataSet LorvaFen = new DataSet();
        ReportDocument rptDoc = new ReportDocument();   
      
        protected void Page_Load(object sender, EventArgs e)
        {
            LoadReport();           

        }
        public void LoadReport()
        {         

            // MapPath resolves the file name relative to this page's folder.
            string reportFile = Server.MapPath("SalesCrystalReport.rpt");

            rptDoc.Load(reportFile);

            // Without a session dataset, the report is loaded but never shown.
            if (Session["ReportDataSet"] != null)
            {
                LorvaFen = (DataSet)Session["ReportDataSet"];
                rptDoc.SetDataSource(LorvaFen);

                CrystalReportViewer1.ReportSource = rptDoc;

                CrystalReportViewer1.RefreshReport();

                CrystalReportViewer1.Visible = true;

                CrystalReportViewer1.Zoom(100);
            }

        }

        /// <summary>
        /// Unload runs after rendering, so the loaded report is released at the end of each
        /// request.
        /// </summary>
        protected void Page_Unload(object sender, EventArgs e)
        {
            rptDoc.Close();
            rptDoc.Dispose();
        }

        protected void btnview_Click(object sender, EventArgs e)
        {          

            objOutwardTransaction.LblOutWardId = txtoutwardID.Text.Trim();
            lblbranch.Text = Session["BranchID"].ToString();

            String uladdress;
            String thaddress;
            DataTable dtbl1 = objOutwardTransaction.GetReport1();
            DataTable dtbl2 = objOutwardTransaction.GetNewSalesReportView();
            // Both keys are cleared first, so only the current branch's address is left. Branches
            // other than "1" and "2" leave both empty.
            Session["ul"] = null;
            Session["th"] = null;
            objOutwardTransaction.LblBranchId = Session["BranchID"].ToString();
            if(lblbranch.Text == "1")
            {
                uladdress = "12 Sample Street,Example Market,Sample City-000 001,Tel.:0000000/0000000000";
                Session["ul"] = uladdress;
            }
            else if (lblbranch.Text == "2")
            {
                thaddress = "34 Demo Road,Example Housing Society,Sample Town(west)-000002,Tel no:0000000000/0000000000";
                Session["th"] = thaddress;
            }

            // Only the second table's row count decides whether to continue; the first table is
            // merged even when it is empty.
            if (dtbl2.Rows.Count > 0)
            {
                LorvaFenDataSet clg_ds_new = new LorvaFenDataSet();
                clg_ds_new.Tables["WeltaraDS1"].Merge(dtbl1);
                clg_ds_new.Tables["WeltaraDS2"].Merge(dtbl2);
                Session["ReportDataSet"] = clg_ds_new;
                // Passing true ends the response immediately after the redirect.
                Response.Redirect("~/ReportViewer.aspx", true);
            }
        }

    }
}
