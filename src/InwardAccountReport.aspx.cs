/*
 * On every request, loads account report rows and, when there are any, copies them into a typed
 * dataset kept in session, then redirects to the viewer page; with no rows the page renders
 * normally.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LorvaFenLib;

namespace LorvaFen
{
    public partial class InwardAccountReport : System.Web.UI.Page
    {
        PaymentClass oPaymentClass = new PaymentClass();
        protected void Page_Load(object sender, EventArgs e)
        {
            GetReport();
        }
        public void GetReport()
        {
            System.Data.DataTable objDataTable = oPaymentClass.GetReportAccount();
            // An empty result skips the redirect, so the user stays on this page.
            if (objDataTable.Rows.Count > 0)
            {
                LorvaFenDataSet objLorvaFenRptDS = new LorvaFenDataSet();
                objLorvaFenRptDS.Tables["InwardAccDS"].Merge(objDataTable);
                Session["ReportDataSet"] = objLorvaFenRptDS;
                // Passing true ends the current response right after the redirect.
                Response.Redirect("~/InwardAccountReportViewer.aspx", true);
            }
        }
    }
}
