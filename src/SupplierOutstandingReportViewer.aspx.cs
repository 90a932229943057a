/*
 * Shows the supplier outstanding Crystal report bound to whatever dataset is in
 * Session["ReportDataSet"]. The .rpt file is loaded fresh on each request and closed on unload.
 */
using System;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;

namespace LorvaFen
{
    public partial class SupplierOutstandingReportViewer : System.Web.UI.Page
    {
        DataSet LorvaFen = new DataSet();
        ReportDocument rptDoc = new ReportDocument();
        protected void Page_Load(object sender, EventArgs e)
        {
            LoadReport();
        }
        public void LoadReport()
        {
            string reportPath = Server.MapPath("SupplierOutstandingCrystalReport.rpt");
            rptDoc.Load(reportPath);
            // If the session holds nothing, only the file load happens and the viewer is left
            // without a report source.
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
        /// Closing and then disposing releases the document loaded in LoadReport; the field is
        /// created per page instance, so each request frees its own copy.
        /// </summary>
        protected void Page_Unload(object sender, EventArgs e)
        {
            rptDoc.Close();
            rptDoc.Dispose();
        }
    }
}
