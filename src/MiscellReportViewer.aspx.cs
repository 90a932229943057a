using System;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;

namespace LorvaFen
{
    // The popup that MiscelleneousExpancesReportViewer's openPopUp() opens: the MisclDS report of
    // Session["ReportDataSet"].
    public partial class MiscellReportViewer : System.Web.UI.Page
    {
        DataSet LorvaFen = new DataSet();
        ReportDocument rptDoc = new ReportDocument();
        protected void Page_Load(object sender, EventArgs e)
        {
            LoadReport();
        }
        public void LoadReport()
        {
            string reportPath = Server.MapPath("MisclCrystalReport.rpt");
            rptDoc.Load(reportPath);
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
    }
}
