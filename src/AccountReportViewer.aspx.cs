/*
 * Shows the account report in a Crystal Reports viewer on every request, postbacks included: it
 * loads AccountCrystalReport.rpt from the page's folder and, when the session holds a DataSet
 * under "ReportDataSet", binds that DataSet as the report data and displays it at 100% zoom.
 */
using System;

using System.Web.UI.WebControls;


namespace LorvaFen
{
    public partial class AccountReportViewer : System.Web.UI.Page
    {
        System.Data.DataSet LorvaFen = new System.Data.DataSet();
        CrystalDecisions.CrystalReports.Engine.ReportDocument rptDoc = new
        CrystalDecisions.CrystalReports.Engine.ReportDocument();

        protected void Page_Load(object sender, EventArgs e)
        {
            LoadReport();
        }

        public void LoadReport()
        {
            String reportPath = Server.MapPath("AccountCrystalReport.rpt");

            rptDoc.Load(reportPath);

            if (Session["ReportDataSet"] != null)
            {
                LorvaFen = (System.Data.DataSet)Session["ReportDataSet"];
                rptDoc.SetDataSource(LorvaFen);
                CrystalReportViewer1.ReportSource = rptDoc;
                CrystalReportViewer1.RefreshReport();
                CrystalReportViewer1.Visible = true;
                CrystalReportViewer1.Zoom(100);
            }
        }

        /// <summary>
        /// Closing and disposing here releases the report document once the page has rendered.
        /// </summary>
        protected void Page_Unload(object sender, EventArgs e)
        {
            rptDoc.Close();
            rptDoc.Dispose();
        }

    }
}
