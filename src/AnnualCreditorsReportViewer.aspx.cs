/*
 * Displays a Crystal Reports file in the page's viewer control, using a DataSet that another page
 * has placed in session under "ReportDataSet". The report document is loaded on every page load
 * and closed and disposed at page unload, so each instance lasts for a single request.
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
using CrystalDecisions.CrystalReports.Engine;
namespace LorvaFen
{
    public partial class AnnualCreditorsReportViewer : System.Web.UI.Page
    {
        private DataSet LorvaFen = new DataSet();
        ReportDocument rptDoc = new ReportDocument();
        protected void Page_Load(object sender, EventArgs e)
        {
            LoadReport();
        }
        public void LoadReport()
        {

            string Reportpath = Server.MapPath("AnnualCreditorsCrystalReport.rpt");
            rptDoc.Load(Reportpath);
            // With no DataSet in session, the report file is still loaded but the viewer gets no
            // source, so nothing is shown.
            if (Session["ReportDataSet"] != null)
            {
                this.LorvaFen = (DataSet)Session["ReportDataSet"];
                rptDoc.SetDataSource(this.LorvaFen);
                CrystalReportViewer1.ReportSource = rptDoc;
                CrystalReportViewer1.RefreshReport();
                CrystalReportViewer1.Visible = true;
                CrystalReportViewer1.Zoom(100);
            }
        }

        protected void Page_Unload(object sender, EventArgs e)
        {
            rptDoc.Close();
            rptDoc.Dispose();
        }
    }
}
