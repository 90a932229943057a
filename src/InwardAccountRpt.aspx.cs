/*
 * On first load, fills a branch list and a supplier list, each starting with "select" valued "0".
 * Show Report passes both selected values to PaymentClass.GetReportAccount and merges the result
 * into the InwardAccDS table of a LorvaFenDataSet, held in Session["ReportDataSet"]. The user is
 * then sent to InwardAccountReportViewer.aspx; with no rows, the page shows "No Record Found..".
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using LorvaFenLib;

namespace LorvaFen
{
    public partial class InwardAccountRpt : System.Web.UI.Page
    {

        OutwardTransactionClass objOutwardTransaction = new OutwardTransactionClass();
        PaymentClass oPaymentClass = new PaymentClass();
        /// <summary>
        /// One table is reused for both bindings; after first load it holds the supplier data.
        /// </summary>
        private DataTable dtbldpd;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                GetDPD();
                GetDPDSupplier();
            }
        }
        #region User Defined Method
        protected void GetDPD()
        {
            dtbldpd = objOutwardTransaction.GetDPD();
            dpdBranchId.DataSource = dtbldpd;
            dpdBranchId.DataTextField = "BranchName";
            dpdBranchId.DataValueField = "BranchID";
            dpdBranchId.DataBind();
            // The placeholder goes in after binding, at index 0; "0" is passed as the branch when
            // nothing is chosen.
            dpdBranchId.Items.Insert(0, new ListItem("select", "0"));
        }

        protected void GetDPDSupplier()
        {
            dtbldpd = oPaymentClass.GetSupplierName();
            dpdSupplierName1.DataSource = dtbldpd;
            dpdSupplierName1.DataTextField = "SupplierName";
            dpdSupplierName1.DataValueField = "SupplierID";
            dpdSupplierName1.DataBind();
            // Same placeholder for suppliers, so the selected value is never empty.
            dpdSupplierName1.Items.Insert(0, new ListItem("select", "0"));
        }
        #endregion User Defined Method

        protected void dpdBranchId_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        protected void btnShowReport_Click(object sender, EventArgs e)
        {
            lblError.Text = "";
            oPaymentClass.DpdSupplierName1 = dpdSupplierName1.SelectedValue.ToString().Trim();
            oPaymentClass.LblBranchId = dpdBranchId.SelectedValue.ToString().Trim();

            DataTable dtbl = oPaymentClass.GetReportAccount();
           
            if (dtbl.Rows.Count > 0)
            {
                LorvaFenDataSet DS = new LorvaFenDataSet();
                DS.Tables["InwardAccDS"].Merge(dtbl);
                Session["ReportDataSet"] = DS;
                // The true argument ends this response at the redirect; the viewer reads the data
                // set from the session.
                Response.Redirect("~/InwardAccountReportViewer.aspx", true);
               
            }
            else
            {
                lblError.Text = "No Record Found..";
            }            
        }
    }
}
