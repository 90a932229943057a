/*
 * Shows a branch drop-down and builds a supplier-outstanding report for the chosen branch. On the
 * first load, the branch list is bound from oPaymentClass.GetDPD(). Selecting a branch fetches
 * that branch's rows and merges them into the SupplierOutstandingDS table of a new
 * LorvaFenDataSet. The dataset is stored in Session["ReportDataSet"], and openPopUp() runs on the
 * client; an empty result only shows "No Record Found..".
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
using AjaxControlToolkit;

namespace LorvaFen
{
    public partial class NewSupplierOutstandingReport : System.Web.UI.Page
    {
        PaymentClass oPaymentClass = new PaymentClass();
        /// <summary>
        /// Static, so every request and user of this page shares the last table loaded by GetDPD.
        /// </summary>
        static DataTable dtbldpd;
        protected void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack) GetDPD();
        }
        protected void GetDPD()
        {
            dtbldpd = oPaymentClass.GetDPD();
            dpdBranchId.DataSource = dtbldpd;
            dpdBranchId.DataTextField = "BranchName";
            dpdBranchId.DataValueField = "BranchID";
            dpdBranchId.DataBind();
            // The placeholder is inserted after DataBind, because binding replaces the item list;
            // its value "0" is what gets sent if it is selected.
            dpdBranchId.Items.Insert(0, new System.Web.UI.WebControls.ListItem("select", "0"));
        }

        protected void dpdBranchId_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblError.Text = "";
            oPaymentClass.LblBranchId = dpdBranchId.SelectedValue;
            DataTable dtbl = oPaymentClass.GetSupplierOutstanding();
            if (dtbl.Rows.Count > 0)
            {
                LorvaFenDataSet objkumar = new LorvaFenDataSet();
                objkumar.Tables["SupplierOutstandingDS"].Merge(dtbl);
                Session["ReportDataSet"] = objkumar;

                // ScriptManager registration makes the popup script run after a partial
                // (UpdatePanel) postback as well as a full one.
                ScriptManager.RegisterStartupScript(this, this.GetType(),
                                            "dpdBranchId_SelectedIndexChanged",
                                             "openPopUp();",
                                             true);
            }
            else
            {
                lblError.Text = "No Record Found..";
            }
        }
    }
}
