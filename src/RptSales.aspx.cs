/*
 * Renders the CrySales.rpt Crystal report from the dataset in Session["ReportDataSet"]. It also
 * lets the user look up an outward transaction by ID to build a new dataset for ReportViewer.aspx.
 * Page_Load loads the report on every request, postbacks included. Page_Unload closes and disposes
 * the ReportDocument at the end of each request. The button handler reads the branch from
 * Session["BranchID"] and stores a branch address in the session key "ul" or "th". When rows are
 * found, it merges two query results into the typed dataset before redirecting.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Web;
using CrystalDecisions.Shared;
using LorvaFenLib;

namespace LorvaFen
{
    public partial class RptSales : System.Web.UI.Page
    {
        /// <summary>
        /// Receives the dataset taken from the session and is used only to feed SetDataSource.
        /// </summary>
        System.Data.DataSet LorvaFen = new System.Data.DataSet();
        private ReportDocument rptDoc = new ReportDocument();
        OutwardTransactionClass objOutwardTransaction = new OutwardTransactionClass();
        protected void Page_Load(object sender, EventArgs e)
        {
            // This runs on postbacks too, so a button click reloads the current report before the
            // click handler runs.
            LoadReport();
        }

        public void LoadReport()
        {
            //To load the crystal report
            string filePath = Server.MapPath("CrySales.rpt");
            // Without a session dataset the file is still loaded, but the viewer is given no
            // source.
            rptDoc.Load(filePath);
            //If session value not Null
            if (Session["ReportDataSet"] != null)
            {
                //To get the selected data into Dataset
                LorvaFen = (DataSet)Session["ReportDataSet"];
                //Set Dataset to crystalReport
                rptDoc.SetDataSource(LorvaFen);
                //Set crystalreport to CrystalReportViewer ReportSource
                CrystalReportViewer1.ReportSource = rptDoc;
                CrystalReportViewer1.RefreshReport();
                CrystalReportViewer1.Visible = true;
                // Zoom(100) displays the report at full size.
                CrystalReportViewer1.Zoom(100);
            }
        }

        protected void Page_Unload(object sender, EventArgs e)
        {
            // Each page instance creates its own ReportDocument in the field initializer. Closing
            // and disposing it here releases that request's copy.
            rptDoc.Close();
            rptDoc.Dispose();
        }

        protected void btnview_Click(object sender, EventArgs e)
        {
            objOutwardTransaction.LblOutWardId = txtoutwardID.Text.Trim();
            // Session["BranchID"] must be set, or ToString throws here.
            lblbranch.Text = Session["BranchID"].ToString();
            DataTable dtblOutward = objOutwardTransaction.GetReportsViewTrans();
            DataTable dtblNew = objOutwardTransaction.GetNewSalesReportView();
            // Both address keys are cleared first so only the current branch's address remains. A
            // branch other than "1" or "2" leaves both null.
            Session["ul"] = null;
            Session["th"] = null;
            objOutwardTransaction.LblBranchId = Session["BranchID"].ToString();
            if (lblbranch.Text == "1")
            {
                string uladd = "12/3,Sample Market Road,Example Chowk,Sampletown-400 001,Tel.:0000000/0000000000";
                Session["ul"] = uladd;
            }
            else if (lblbranch.Text == "2")
            {
                string thaneadd = "45/6,Example Co-op Society,Sample Circle,Main road,Sampletown(west)-400002,Tel no:00000000000/00000000000";
                Session["th"] = thaneadd;
            }

            // Only the outward rows decide the redirect, while dtblNew is merged whatever its
            // count. With no outward rows the page stays without any message.
            if (dtblOutward.Rows.Count > 0)
            {
                LorvaFenDataSet KLDS = new LorvaFenDataSet();
                // Each result is merged into its own typed table, and columns are matched by name.
                KLDS.Tables["WeltaraDS1"].Merge(dtblNew);
                KLDS.Tables["WeltaraDS2"].Merge(dtblOutward);
                Session["ReportDataSet"] = KLDS;
                Response.Redirect("~/ReportViewer.aspx", true);
            }
        }
    }
}
