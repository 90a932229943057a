using System;

namespace LorvaFen
{
    public partial class InwardAccountReportViewer : System.Web.UI.Page
    {
        System.Data.DataSet LorvaFen = new System.Data.DataSet();
        CrystalDecisions.CrystalReports.Engine.ReportDocument rptDoc = new
        CrystalDecisions.CrystalReports.Engine.ReportDocument();

        protected void Page_Load(object sender, EventArgs e)
        {
            rptDoc.Load(Server.MapPath("InwardAccRpt.rpt"));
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
    }
}
