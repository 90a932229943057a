/*
 * On every load, including postbacks, fetches the account report rows from PaymentReceivedClass
 * and merges them into the AccountDS table of a new LorvaFenDataSet. It then stores the dataset in
 * Session["ReportDataSet"] and opens AccountReportViewer.aspx through a startup script. With no
 * rows, nothing is stored or opened.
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

namespace LorvaFen
{
    public class RptIndivisualAcc : System.Web.UI.Page
    {
        PaymentReceivedClass oPaymentRecivedClass = new PaymentReceivedClass();      
        protected void Page_Load(object sender, EventArgs e)
        {
            GetReport();
        }
        public void GetReport()
        {
            DataTable dtbl = oPaymentRecivedClass.GetReportAccount();
            if (dtbl.Rows.Count > 0)
            {
                LorvaFenDataSet objkumar = new LorvaFenDataSet();
                objkumar.Tables["AccountDS"].Merge(dtbl);
                Session["ReportDataSet"] = objkumar;
                // "_newtab" is a window name rather than a reserved target, so repeated reports
                // reuse the same named window.
                Page.ClientScript.RegisterStartupScript(GetType(), "OpenWindow", "window.open('AccountReportViewer.aspx','_newtab');", true);
            }
        }
    }
}
