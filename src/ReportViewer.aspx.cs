/*
 * Shows the bill by loading CrystalReport1.rpt on every request and binding it to the viewer only
 * when the session holds a data set. Before binding, it writes the branch address into the
 * report's text object Text4. When both address keys are set, Session["th"] wins over
 * Session["ul"]. Page_Unload then closes and disposes the per-request document once the page has
 * rendered.
 */
using System;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;

namespace LorvaFen
{
    // The bill of one sale, which PaymentReceived (openPopUp), RptSales and SalesReportViewer open
    // with Session["ReportDataSet"] holding WeltaraDS1 (the bill's header) and WeltaraDS2 (its lines;
    // see OutwardTransactionClass.GetReport) and Session["ul"]/["th"] the branch's address.
    public partial class ReportViewer : System.Web.UI.Page
    {
        DataSet ds = new DataSet();
        ReportDocument rptDoc = new ReportDocument();
        protected void Page_Load(object sender, EventArgs e)
        {
            LoadReport();
        }

        public void LoadReport()
        {
            rptDoc.Load(Server.MapPath("CrystalReport1.rpt"));
            // With no data set in the session, the report file is loaded but the viewer is never
            // given a source, so nothing of the bill is shown.
            if (Session["ReportDataSet"] != null)
            {
                TextObject t;
                // If neither address key is set, Text4 is left untouched and keeps whatever text
                // the report already holds.
                if (Session["th"] != null)
                {
                    t = (TextObject)rptDoc.ReportDefinition.ReportObjects["Text4"];
                    t.Text = Session["th"].ToString();
                }
                else if (Session["ul"] != null)
                {
                    t = (TextObject)rptDoc.ReportDefinition.ReportObjects["Text4"];
                    t.Text = Session["ul"].ToString();
                }
                ds = (DataSet)Session["ReportDataSet"];
                rptDoc.SetDataSource(ds);
                CrystalReportViewer1.ReportSource = rptDoc;
                CrystalReportViewer1.RefreshReport();
                CrystalReportViewer1.Visible = true;
                CrystalReportViewer1.Zoom(100);
            }
        }

        /// <summary>
        /// Unload runs after rendering, so the document can be released here without cutting off
        /// the viewer's output.
        /// </summary>
        protected void Page_Unload(object sender, EventArgs e)
        {
            rptDoc.Close();
            rptDoc.Dispose();
        }
    }
}
