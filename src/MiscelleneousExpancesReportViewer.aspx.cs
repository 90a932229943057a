/*
 * Lets the user pick a branch and prepares that branch's miscellaneous expense report for a popup.
 * On the first request the branch drop-down is filled, with a "select" entry added at the top.
 * When a branch is chosen, its expense rows are fetched and copied into the "MisclDS" table of a
 * new LorvaFenDataSet. That dataset is stored in session under "ReportDataSet" and a client script
 * opens the popup; if no rows come back, a message is shown instead.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LorvaFenLib;
using System.Data;

namespace LorvaFen
{
    public partial class MiscelleneousExpancesReportViewer : System.Web.UI.Page
    {
        private MiscelleneousExpancesClass oMiscelleneousExpances = new MiscelleneousExpancesClass();
        private PaymentReceivedClass oPaymentRecivedClass = new PaymentReceivedClass();
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding only on the first request keeps the user's choice across postbacks.
            if (!IsPostBack)
            {
                GetDPD();
            }
        }
        DataTable dtbldpd;
        protected void GetDPD()
        {
            dtbldpd = oMiscelleneousExpances.GetDPD();
            dpdBranchId.DataSource = dtbldpd;
            dpdBranchId.DataTextField = "BranchName";
            dpdBranchId.DataValueField = "BranchID";
            dpdBranchId.DataBind();

            dpdBranchId.Items.Insert(0, new ListItem("select", "0"));
        }
        protected void dpdBranchId_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblError.Text = "";

            // GetMiscellReport takes no arguments, so the branch is passed through this property
            // first.
            this.oMiscelleneousExpances.LblBranchId = dpdBranchId.SelectedValue.ToString().Trim();

            DataTable dtbl = this.oMiscelleneousExpances.GetMiscellReport();
            if (dtbl.Rows.Count > 0)
            {
                LorvaFenDataSet ds = new LorvaFenDataSet();
                ds.Tables["MisclDS"].Merge(dtbl);

                Session["ReportDataSet"] = ds;
                ScriptManager.RegisterStartupScript(this, this.GetType(), "dpdBranchId_SelectedIndexChanged", "openPopUp();", true);
            }
            else
            {
                lblError.Text = "No Record Found..";
            }
        }
    }
}
