using System;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;

namespace LorvaFen
{
    // The viewer of the report pages whose viewer page no file held (PurchaseReportViewer,
    // InwardAccountReportViewer, MiscellReportViewer): each page's directive names its report
    // file (ReportFile), shown with the DataSet of Session["ReportDataSet"].
    public class DataSetReportViewer : System.Web.UI.Page
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::CrystalDecisions.Web.CrystalReportViewer CrystalReportViewer1;
        ReportDocument rptDoc = new ReportDocument();

        public string ReportFile { get; set; }

        protected void Page_Load(object sender, EventArgs e)
        {
            rptDoc.Load(Server.MapPath(ReportFile));
            if (Session["ReportDataSet"] != null)
            {
                rptDoc.SetDataSource((DataSet)Session["ReportDataSet"]);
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
