/*
 * Annual creditors report page. It lists the branches on the first request. Choosing a branch
 * immediately fetches that branch's annual creditors rows, stores them as a LorvaFenDataSet in
 * Session["ReportDataSet"], and redirects to AnnualCreditorsReportViewer.aspx. The
 * selection-change handler is the only place the query runs.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using LorvaFenLib;
namespace LorvaFen
{
    public partial class NewAnnualCreditorsReport : System.Web.UI.Page
    {
        /// <summary>
        /// Being static, this one field is shared by every request to the page. It holds the branch
        /// list only while binding.
        /// </summary>
        private static DataTable dtbldpd;
        InwardsTransactionClass objInwardsTransactionClass = new InwardsTransactionClass();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                GetDPD();
            }
        }
        protected void GetDPD()
        {
            dtbldpd = objInwardsTransactionClass.GetDPD();
            dpdBranchId.DataSource = dtbldpd;
            dpdBranchId.DataTextField = "BranchName";
            dpdBranchId.DataValueField = "BranchID";
            dpdBranchId.DataBind();
            dpdBranchId.Items.Insert(0, new ListItem("select", "0"));
        }

        /// <summary>
        /// This also fires when the user switches back to "select", which sends "0" as the branch
        /// ID.
        /// </summary>
        protected void dpdBranchId_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblError.Text = "";
            objInwardsTransactionClass.LblBranchId = dpdBranchId.SelectedValue;
            DataTable dtblINW = new DataTable();
            dtblINW = objInwardsTransactionClass.GetAnnualCreditReport();
            // An empty result keeps the user here with a message rather than opening an empty
            // viewer.
            if (dtblINW.Rows.Count > 0)
            {
                LorvaFenDataSet DS = new LorvaFenDataSet();
                DS.Tables["AnnualCreditosDS"].Merge(dtblINW);
                Session["ReportDataSet"] = DS;
                Response.Redirect("~/AnnualCreditorsReportViewer.aspx", true);
            }
            else
            {
                lblError.Text = "No Record Found..";
            }
        }
    }
}
