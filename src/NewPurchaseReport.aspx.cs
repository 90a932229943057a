/*
 * Lets the user pick a branch and, when that branch has purchase rows, hands them to the purchase
 * report viewer through session state; otherwise it shows a message. The branch list is bound only
 * on first load, and the selection handler stores the chosen ID on the inwards object before
 * querying.
 */
using System;
using System.Data;
using System.Web.UI.WebControls;
using LorvaFenLib;

namespace LorvaFen
{
    public partial class NewPurchaseReport : System.Web.UI.Page
    {
        InwardsTransactionClass objInwardsTransactionClass = new InwardsTransactionClass();
        OutwardTransactionClass objOutwardTransaction = new OutwardTransactionClass();
        DataTable dtbldpd;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
                GetDPD();

        }
        protected void GetDPD()
        {
            dtbldpd = objInwardsTransactionClass.GetDPD();
            dpdBranchId.DataSource = dtbldpd;
            dpdBranchId.DataTextField = "BranchName";
            dpdBranchId.DataValueField = "BranchID";
            dpdBranchId.DataBind();
            // A placeholder goes in at index 0 with value "0", so every bound branch moves down
            // one position.
            dpdBranchId.Items.Insert(0, new ListItem("select", "0"));
        }
        protected void dpdBranchId_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblError.Text = "";
            objInwardsTransactionClass.LblBranchId = dpdBranchId.SelectedValue.ToString().Trim();
            DataTable dtblPurchaseReport = objInwardsTransactionClass.GetPurchaseReport();
            if (dtblPurchaseReport.Rows.Count > 0)
            {
                LorvaFenDataSet LorvaFenDataSet = new LorvaFenDataSet();
                // Rows are copied into the typed dataset's PurchaseDS table before it is stored
                // under the same session key the viewer pages read.
                LorvaFenDataSet.Tables["PurchaseDS"].Merge(dtblPurchaseReport);
                Session["ReportDataSet"] = LorvaFenDataSet;
                Response.Redirect("~/PurchaseReportViewer.aspx", true);
            }
            else
            {
                lblError.Text = "No Record Found..";
            }
        }
    }
}
