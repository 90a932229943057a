/*
 * Shows a Crystal Reports quotation report on each page load, bound to a DataSet taken from the
 * session and with one text object's caption optionally replaced by a session value. The report
 * document is created per request and released when the page unloads.
 */
using System;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using LorvaFenLib;

   //QuotationReportViewer
    

namespace LorvaFen
{
    public partial class QuotationReportViewer : System.Web.UI.Page
    {
        DataSet ds = new DataSet();
        ReportDocument rptDoc = new ReportDocument();
        protected void Page_Load(object sender, EventArgs e)
        {
            LoadReport();
        }

        public void LoadReport()
        {
            // MapPath resolves the report file name relative to the current page's folder.
            string path = Server.MapPath(@"Copy of CrystalReport1Q.rpt");
            rptDoc.Load(path);
            TextObject t;
            // Without a session DataSet no data is bound and the viewer is neither assigned a
            // source nor made visible.
            if (Session["ReportDataSet"] != null)
            {
                // "th" takes precedence over "ul"; if both are set, only "th" replaces the Text4
                // caption.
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

        protected void Page_Unload(object sender, EventArgs e)
        {
            // Closing and disposing releases the report engine resources held by rptDoc.
            rptDoc.Close();
            rptDoc.Dispose();
        }

    }
}
