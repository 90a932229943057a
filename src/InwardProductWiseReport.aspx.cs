/*
 * Lets a user pick a product and a branch and builds an inward product-wise report from them. On
 * first load both drop-downs are filled from InwardProductWiseRptClass, each with a "Select" entry
 * of value "0" on top. The show-report click passes the two selected values to that class. It then
 * copies the returned rows into the InwardProductWise table of a typed LorvaFenDataSet, keeps that
 * DataSet in the session and asks the browser to open the report popup.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using LorvaFenLib;

namespace LorvaFen
{
    public partial class InwardProductWiseReport : System.Web.UI.Page
    {
        InwardProductWiseRptClass objproductwiseclass = new InwardProductWiseRptClass();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                filldpdProductWise();
                filldpdBranch();
            }
        }

        public void filldpdProductWise()
        {
            DataTable dt = objproductwiseclass.GetProductCodeFill();
            dpdProduct.DataSource = dt;
            dpdProduct.DataTextField = "ProductCode";
            dpdProduct.DataValueField = "ProductID";
            dpdProduct.DataBind();

            dpdProduct.Items.Insert(0, new ListItem("Select", "0"));
        }
        public void filldpdBranch()
        {
            DataTable dt = objproductwiseclass.GetBranchFill();
            dpdBranchId.DataSource = dt;
            dpdBranchId.DataTextField = "BranchName";
            dpdBranchId.DataValueField = "BranchID";
            dpdBranchId.DataBind();

            dpdBranchId.Items.Insert(0, new ListItem("Select", "0"));
        }

        protected void btnshowreport0_Click(object sender, EventArgs e)
        {

        }
        protected void btnshowreport0_Click1(object sender, EventArgs e)
        {
            lblError.Text = "";

            objproductwiseclass.DpdProduct = dpdProduct.SelectedValue.ToString().Trim();
            objproductwiseclass.DpdBranchId = dpdBranchId.SelectedValue.ToString().Trim();

            DataTable dt = objproductwiseclass.GetProductWiseReportIn();
            // An empty result leaves the session unchanged and only shows a message, so no popup
            // opens.
            if (dt.Rows.Count > 0)
            {

                LorvaFenDataSet ds = new LorvaFenDataSet();
                ds.Tables["InwardProductWise"].Merge(dt);

                Session["ReportDataset"] = ds;
                // Registered as a startup script so it runs in the browser once this postback's
                // response arrives.
                ScriptManager.RegisterStartupScript(this, this.GetType(), "onclick()", "openPopUp();", true);
            }
            else
            {
                lblError.Text = "No Record Found..";
            }



        }





    }
}
