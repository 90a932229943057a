/*
 * Fills a branch drop-down on first load, then on each selection asks the outward-transaction
 * object for the outstanding report for that branch. When rows come back, they are merged into the
 * typed dataset's OutstandingDS table and stored in session as ReportDataSet, and a startup script
 * calls openPopUp. Otherwise an error label is shown.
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
    public partial class NewOutstandingReport : System.Web.UI.Page
    {
        OutwardTransactionClass objOutwardTransaction = new OutwardTransactionClass();
        DataTable dtbldpd = null;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding only on the first load lets view state keep the list and the chosen branch
            // across postbacks.
            if (!IsPostBack)
                GetDPD();
        }
        protected void GetDPD()
        {
            dtbldpd = objOutwardTransaction.GetDPD();
            dpdBranchId.DataSource = dtbldpd;
            dpdBranchId.DataTextField = "BranchName";
            dpdBranchId.DataValueField = "BranchID";
            dpdBranchId.DataBind();
            // The "select" entry is inserted after DataBind, because binding clears the list's
            // items. Choosing it still runs the query, with branch "0".
            dpdBranchId.Items.Insert(0, new ListItem("select", "0"));
        }
        protected void dpdBranchId_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblError.Text = "";
            objOutwardTransaction.LblBranchId = dpdBranchId.SelectedValue.ToString().Trim();


            DataTable dtbl = objOutwardTransaction.GetOutstandingReport();
            if (dtbl.Rows.Count > 0)
            {
                LorvaFenDataSet dsReprtSource = new LorvaFenDataSet();
                dsReprtSource.Tables["OutstandingDS"].Merge(dtbl);
                Session["ReportDataSet"] = dsReprtSource;

                ScriptManager.RegisterStartupScript(this, this.GetType(), "dpdBranchId_SelectedIndexChanged", "openPopUp();", true);
            }
            else
            {
                lblError.Text = "No Record Found..";
            }
        }
    }
}
