/*
 * On every load, fetches the outstanding-report table from the outward-transaction library object.
 * It merges the rows into the typed dataset's OutstandingDS table, stores that dataset in session
 * under ReportDataSet, and redirects to the viewer page, ending the request. If no rows come back,
 * nothing is stored and the page stays.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Data;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
namespace LorvaFen
{
    public partial class OutstandingReport1 : System.Web.UI.Page
    {
        LorvaFenLib.OutwardTransactionClass objOutwardTransaction = new LorvaFenLib.OutwardTransactionClass();
        protected void Page_Load(object sender, EventArgs e)
        {
            GetOutStandingReport();
        }

        public void GetOutStandingReport()
        {
            System.Data.DataTable dtOut = objOutwardTransaction.GetOutstandingReport();
            if (dtOut.Rows.Count > 0)
            {
                LorvaFenDataSet objDS = new LorvaFenDataSet();
                objDS.Tables["OutstandingDS"].Merge(dtOut);
                Session["ReportDataSet"] = objDS;
                Response.Redirect("~/OutstandingReportViewer.aspx", true);
            }
        }
    }
}
