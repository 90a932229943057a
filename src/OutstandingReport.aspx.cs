/*
 * On every load, fetches the outstanding report and, if it has rows, merges them into the typed
 * dataset's OutstandingDS table. It saves that dataset in session as ReportDataSet and redirects
 * to OutstandingReportViewer.aspx. With no rows, the page renders empty.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LorvaFenLib;
using System.Data.SqlClient;

namespace LorvaFen
{
    public partial class OutstandingReport : System.Web.UI.Page
    {
        OutwardTransactionClass objOutwardTransaction = new OutwardTransactionClass();
        protected void Page_Load(object sender, EventArgs e)
        {
            GetOutStandingReport();
        }

        public void GetOutStandingReport()
        {
            DataTable dtbl = objOutwardTransaction.GetOutstandingReport();
            if (dtbl.Rows.Count > 0)
            {
                LorvaFenDataSet dsReprtSource = new LorvaFenDataSet();
                dsReprtSource.Tables["OutstandingDS"].Merge(dtbl);

                Session["ReportDataSet"] = dsReprtSource;
                // Passing true ends the response, so nothing after the redirect runs.
                Response.Redirect("~/OutstandingReportViewer.aspx", true);

            }
        }
    }
}
