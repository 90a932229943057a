/*
 * Renders the product-wise Crystal report from a dataset held in session under "ReportDataSet".
 * The .rpt file is loaded on every request and released when the page unloads.
 */
using System;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;

namespace LorvaFen
{
    public partial class ProductWiseReportViewer : System.Web.UI.Page
    {
        DataSet LorvaFen = new DataSet();
        ReportDocument rptDoc = new ReportDocument();

        protected void Page_Load(object sender, EventArgs e)
        {

            LoadReport();
        }
        public void LoadReport()
        {

            string reportPath = Server.MapPath("ProductWiseCrystalReport.rpt");
            rptDoc.Load(reportPath);
            // With no session data, the report file is still loaded but the viewer gets no source.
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
        /// Runs after rendering, so closing here frees the loaded report once the viewer is
        /// finished with it.
        /// </summary>
        protected void Page_Unload(object sender, EventArgs e)
        {
            rptDoc.Close();
            rptDoc.Dispose();
        }
       
    }
}
