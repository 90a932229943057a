/*
 * Shows OutwardReturnBill.rpt in a Crystal Reports viewer, using a dataset left in session under
 * "ReportDataSet1". When that dataset is present, the "Text4" text object is set from session "th"
 * or else "ul". The dataset is then bound and the viewer is shown at 100% zoom. The report
 * document is closed and disposed when the page unloads.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using LorvaFenLib;

namespace LorvaFen
{
    public partial class OutwardReturnReptViewer : System.Web.UI.Page
    {
        DataSet ds = new DataSet();
        ReportDocument rptDoc = new ReportDocument();
        protected void Page_Load(object sender, EventArgs e)
        {
            // This also runs on postbacks, because each page instance starts with a fresh,
            // unloaded ReportDocument.
            this.LoadReport();
        }
        public void LoadReport()
        {         
            string reportPath = Server.MapPath("OutwardReturnBill.rpt");
            rptDoc.Load(reportPath);
            if (Session["ReportDataSet1"] != null)
            {
                // "th" wins when both keys are set. If neither is set, Text4 keeps its design-time
                // text.
                if (Session["th"] != null)
                {
                    TextObject txt;
                    txt = (TextObject)rptDoc.ReportDefinition.ReportObjects["Text4"];
                    txt.Text = Session["th"].ToString();
                }
                else if (Session["ul"] != null)
                {
                    TextObject txt;
                    txt = (TextObject)rptDoc.ReportDefinition.ReportObjects["Text4"];
                    txt.Text = Session["ul"].ToString();
                }
                ds = (DataSet)Session["ReportDataSet1"];
                rptDoc.SetDataSource(ds);
                CrystalReportViewer1.ReportSource = rptDoc;
                CrystalReportViewer1.RefreshReport();
                CrystalReportViewer1.Visible = true;
                CrystalReportViewer1.Zoom(100);
            }
        }      

        /// <summary>
        /// Releases this request's report, so every later request loads it again in LoadReport.
        /// </summary>
        protected void Page_Unload(object sender, EventArgs e)
        {
            rptDoc.Close();
            rptDoc.Dispose();
        }
    }
}
