/*
 * Lets a user view and edit stock per branch in a grid that has a quantity box and a loose box on
 * each product row. On first load the page fills the branch and product lists, picks a default
 * branch and binds that branch's stock. Changing the branch list rebinds the grid through
 * GetStock, and changing the product list rebinds it through GetProductStock. Every bind runs
 * gvProducts_RowDataBound, which copies values from the dtstock field into each row's labels and
 * boxes, so dtstock must be set before DataBind. Editing either box posts back to a handler that
 * looks up the product's pieces per unit, checks the loose count against it, saves through
 * objStockMaster and, on success, rebinds the branch stock.
 */
using System;
using System.Web;
using System.Data;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LorvaFenLib;

namespace LorvaFen
{
    public partial class StockMaster : System.Web.UI.Page
    {
        /// <summary>
        /// Serves as a parameter holder: each method sets properties such as DpdSelectBranch or
        /// LblProductID on it just before calling GetSock, GetProductData or UpdateStockMaster. A
        /// new instance is made with each request, so values set in one postback are gone in the
        /// next.
        /// </summary>
        StockMasterClass objStockMaster = new StockMasterClass();
        MainBranchMasterClass obranchmaster = new MainBranchMasterClass();
        OutwardTransactionClass objOutwardTransaction = new OutwardTransactionClass();
        DataTable dtTemp = new DataTable();
        /// <summary>
        /// Holds the table most recently bound to gvProducts in this request.
        /// gvProducts_RowDataBound reads its rows by grid row index, so it must be assigned before
        /// each DataBind.
        /// </summary>
        DataTable dtstock = new DataTable();
        /// <summary>
        /// Pcs is set by each request from its product's lookup. When the lookup finds no pieces
        /// value, Pcs stays 0, and 0 blocks the save. The statics are shared by every request and
        /// every user of the application.
        /// </summary>
        int Pcs;
        static string strFilterOptions;
        static string flgAED;
        static string ID;

        protected void Page_Load(object sender, EventArgs e)
        {
            // On postbacks nothing is reloaded here, and the event handlers rebind the grid
            // themselves.
            if (!IsPostBack)
            {
                
                CreateTable();
                // FillBranch must run before GetStock, which reads the branch it selects.
                // GetStock's bind then replaces the blank row bound by CreateTable.
                FillBranch();
                FillProduct();
                GetStock();
            }
        }
        /// <summary>
        /// Builds a five-column table whose order matches indexes 0 to 4 read by RowDataBound,
        /// binds it, and stores it in ViewState under "Minus".
        /// </summary>
        public void CreateTable()
        {
            dtstock.Columns.Add("ProductID");
            dtstock.Columns.Add("ProductCode");
            dtstock.Columns.Add("ProductName");
            dtstock.Columns.Add("Quantity");
            dtstock.Columns.Add("Loose");

            // A single row of empty strings, so the grid shows one blank row.
            dtstock.Rows.Add("", "", "", "", "");

            gvProducts.DataSource = dtstock;
            gvProducts.DataBind();
            ViewState["Minus"] = dtstock;
        }
        /// <summary>
        /// Loads the whole stock of the selected branch. With the "Select" entry chosen, the value
        /// passed is "0".
        /// </summary>
        public void GetStock()
        {
                objStockMaster.DpdSelectBranch = dpdSelectBranch.SelectedValue.ToString().Trim();
                dtstock = objStockMaster.GetSock();
                gvProducts.DataSource = dtstock;
                gvProducts.DataBind();
               
        }
        /// <summary>
        /// Same as GetStock, but also narrows the stock to the product chosen in dpdProduct, whose
        /// "Select" entry passes "0".
        /// </summary>
        public void GetProductStock()
        {
            objStockMaster.DpdSelectBranch = dpdSelectBranch.SelectedValue.ToString().Trim();
            objStockMaster.DpdProduct = dpdProduct.SelectedValue.ToString().Trim();
            dtstock = objStockMaster.GetProductSock();
            gvProducts.DataSource = dtstock;
            gvProducts.DataBind();

        }
        public void FillBranch()
        {
            DataTable dt = objStockMaster.GetBranchName();
            dpdSelectBranch.DataSource = dt;
            dpdSelectBranch.DataTextField = "BranchName";
            dpdSelectBranch.DataValueField = "BranchID";
            dpdSelectBranch.DataBind();
            // The placeholder is inserted after DataBind so the bind does not wipe it, and it
            // takes index 0 ahead of every branch.
            dpdSelectBranch.Items.Insert(0, new ListItem("Select", "0"));
            dt = obranchmaster.GetDPD();
            // Selects the branch found in the first column of the first row returned by GetDPD. An
            // empty result throws here, and Page_Load has no catch around it.
            dpdSelectBranch.SelectedValue = dt.Rows[0][0].ToString().Trim();
        }

        public void FillProduct()
        {
           
            DataTable dt1 = objStockMaster.GetProductName();
            dpdProduct.DataSource = dt1;
            dpdProduct.DataTextField = "ProductCode";
            dpdProduct.DataValueField = "ProductID";
            dpdProduct.DataBind();
            dpdProduct.Items.Insert(0, new ListItem("Select", "0"));
        }
        /// <summary>
        /// Runs when a row's quantity box changes. It reads every control in that row because the
        /// save sends quantity and loose together.
        /// </summary>
        protected void txtQuantity_TextChanged(object sender, EventArgs e)
        {
            objStockMaster.DpdSelectBranch = dpdSelectBranch.SelectedValue.ToString().Trim();
            TextBox txtQnt = (TextBox)sender;
            // The box's naming container is its GridViewRow, and that row's RowIndex is used to
            // find the sibling controls.
            GridViewRow gvrow = (GridViewRow)txtQnt.NamingContainer;
            Label lblProductID = (Label)gvProducts.Rows[gvrow.RowIndex].FindControl("lblProductID");
            Label lblProductCode = (Label)gvProducts.Rows[gvrow.RowIndex].FindControl("lblProductCode");
            Label lblProductName = (Label)gvProducts.Rows[gvrow.RowIndex].FindControl("lblProductName");
            TextBox txtQuantity = (TextBox)gvProducts.Rows[gvrow.RowIndex].FindControl("txtQuantity");
            TextBox txtLoose = (TextBox)gvProducts.Rows[gvrow.RowIndex].FindControl("txtLoose");

            objStockMaster.LblProductID = lblProductID.Text.Trim();
            objStockMaster.TxtQuantity = txtQuantity.Text.Trim();
            objStockMaster.TxtLoose = txtLoose.Text.Trim();
            objStockMaster.LblProductCode = lblProductCode.Text.Trim();
            objStockMaster.DpdSelectBranch = dpdSelectBranch.SelectedValue.Trim().ToString();
           
            DataTable dt = new DataTable();
            dt = objStockMaster.GetProductData();

            // Column 3 of the product row holds the pieces per unit. No row or an empty value
            // leaves Pcs at 0.
            if (dt.Rows.Count > 0 && dt.Rows[0][3].ToString() != "")
                Pcs = Convert.ToInt32(dt.Rows[0][3].ToString());

            // An empty box becomes "0" so Convert.ToInt32 does not throw on it. Non-numeric text
            // fails the box's validator, so Page.IsValid stops it before Convert.ToInt32.
            if (txtLoose.Text.Trim() == "")
            {
                // The model already holds the text copied above, so an empty loose box reaches the
                // save as empty text while the comparison below reads 0.
                txtLoose.Text = "0";
            }

            // A save happens only when the boxes hold whole numbers and loose is below the pieces
            // per unit. With Pcs 12, loose 11 is saved and loose 12 is not. A failed check gives no
            // message here beyond the validators'.
            if (Page.IsValid && Convert.ToInt32(txtLoose.Text.Trim()) < Pcs)
            {
                // Saves from the properties set above. A result above 0 clears the error and
                // reloads the full branch stock, dropping any product filter. A result of 0 or
                // less leaves the grid and the message as they were.
                int iRes = objStockMaster.UpdateStockMaster();

                if (iRes > 0)
                {
                    lblError.Text = "";
                    GetStock();
                }
            }
            // This default comes after the quantity was copied above, so an empty quantity still
            // reaches the save as empty text.
            if (txtQuantity.Text.Trim() == "")
            {
                txtQuantity.Text = "0";
            }
            try
            {
                ((TextBox)sender).Focus();
                TextBox txt3 = (TextBox)gvProducts.Rows[gvrow.RowIndex].FindControl("txtLoose");
                // Registers the client call under the key "Script". JavaScriptStringEncode escapes
                // quotes and backslashes so the box text stays inside the quoted argument, and
                // focus then moves to the loose box of the same row.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "Script", "SetFocus('" + HttpUtility.JavaScriptStringEncode(txtLoose.Text) + "');", true);
                txtLoose.Focus();
            }

            catch (Exception ex)
            {
                // Any failure while setting focus is shown in lblError, replacing a message that
                // was just cleared.
                lblError.Text = ex.Message;
            }

        }

        /// <summary>
        /// Counterpart of txtQuantity_TextChanged for the loose box. It uses the same lookup and
        /// save, but a failed check sets "Enter Proper Loose", and focus then moves back to the
        /// quantity box.
        /// </summary>
        protected void txtLoose_TextChanged(object sender, EventArgs e)
        {
            objStockMaster.DpdSelectBranch = dpdSelectBranch.SelectedValue.ToString().Trim();
            TextBox txtLooseChanged = (TextBox)sender;
            GridViewRow gvrow = (GridViewRow)txtLooseChanged.NamingContainer;
            Label lblProductID = (Label)gvProducts.Rows[gvrow.RowIndex].FindControl("lblProductID");
            Label lblProductCode = (Label)gvProducts.Rows[gvrow.RowIndex].FindControl("lblProductCode");
            Label lblProductName = (Label)gvProducts.Rows[gvrow.RowIndex].FindControl("lblProductName");
            TextBox txtQuantity = (TextBox)gvProducts.Rows[gvrow.RowIndex].FindControl("txtQuantity");
            TextBox txtLoose = (TextBox)gvProducts.Rows[gvrow.RowIndex].FindControl("txtLoose");

            objStockMaster.LblProductID = lblProductID.Text.Trim();
            objStockMaster.TxtQuantity = txtQuantity.Text.Trim();
            objStockMaster.TxtLoose = txtLooseChanged.Text.Trim();
            objStockMaster.LblProductCode = lblProductCode.Text.Trim();
            DataTable dt = new DataTable();
            dt = objStockMaster.GetProductData();

            if (dt.Rows.Count > 0 && dt.Rows[0][3].ToString() != "")
                Pcs = Convert.ToInt32(dt.Rows[0][3].ToString());

            if (txtLooseChanged.Text.Trim() == "")
            {
                txtLooseChanged.Text = "0";
            }

            // Both defaults come after the values were copied into objStockMaster, so empty boxes
            // still reach the save as empty text. Only the check below sees 0.
            if (txtQuantity.Text.Trim() == "")
            {
                txtQuantity.Text = "0";
            }

            // A box that is no whole number, or loose at or above the pieces per unit, is rejected
            // without saving. With Pcs 12, loose 12 is rejected.
            if (!Page.IsValid || Convert.ToInt32(txtLooseChanged.Text.Trim()) >= Pcs)
            {

                // This message also shows whenever Pcs is 0, since any loose value of 0 or more is
                // then at or above it.
                lblError.Text = "Enter Proper Loose";

            }
            else
            {
                int iRes = objStockMaster.UpdateStockMaster();

                if (iRes > 0)
                {
                    lblError.Text = "";
                    GetStock();
                }
            }
            try
            {
                ((TextBox)sender).Focus();
                TextBox txt3 = (TextBox)gvProducts.Rows[gvrow.RowIndex].FindControl("txtQuantity");
                // Passes the quantity text, encoded for a script string, to the client SetFocus
                // call.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "Script", "SetFocus('" + HttpUtility.JavaScriptStringEncode(txtQuantity.Text) + "');", true);
                txtQuantity.Focus();
            }

            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
        }

        protected void dpdfromDate_SelectedIndexChanged(object sender, EventArgs e)
        {
           
        }
        /// <summary>
        /// Fills each data row from the dtstock row at the same index: columns 0 to 4 go to product
        /// ID, code, name, quantity and loose. Header and footer rows are skipped.
        /// </summary>
        protected void gvProducts_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Any exception, such as a missing control or an index past dtstock's rows, is
            // swallowed, so the rest of that row's controls keep whatever they held.
            try
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    Label lblProductID = (Label)e.Row.FindControl("lblProductID");
                    Label lblProductCode = (Label)e.Row.FindControl("lblProductCode");
                    Label lblProductName = (Label)e.Row.FindControl("lblProductName");
                    TextBox txtQuantity = (TextBox)e.Row.FindControl("txtQuantity");
                    TextBox txtLoose = (TextBox)e.Row.FindControl("txtLoose");
                    if (dtstock != null)
                    {
                        if (dtstock.Rows.Count > 0)
                        {
                            lblProductID.Text = dtstock.Rows[e.Row.RowIndex][0].ToString();
                            lblProductCode.Text = dtstock.Rows[e.Row.RowIndex][1].ToString();
                            lblProductName.Text = dtstock.Rows[e.Row.RowIndex][2].ToString();
                            txtQuantity.Text = dtstock.Rows[e.Row.RowIndex][3].ToString();
                            txtLoose.Text = dtstock.Rows[e.Row.RowIndex][4].ToString();
                        }
                    }
                }
            }
            catch (Exception) { }
        }
      
        /// <summary>
        /// Sets the static flgAED to "A", which every request of the application then sees, and
        /// closes the modal panel.
        /// </summary>
        protected void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                flgAED = "A";
                ModalPopupExtender2.Hide();
                HiddenField2.Value = "XYZ";
                Panel1.Visible = false;


            }
            catch (Exception ex)
            {
                // Redirect with one argument ends the response, so the message line runs only when
                // a user is in session.
                if (Session["UserId"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        /// <summary>
        /// Shows the new branch's full stock. The chosen product is not applied until dpdProduct
        /// changes again.
        /// </summary>
        protected void dpdSelectBranch_SelectedIndexChanged(object sender, EventArgs e)
        {
            GetStock();
        }
        /// <summary>
        /// Closes the popup the same way as btnClose_Click but leaves flgAED unchanged.
        /// </summary>
        protected void btnCancel1_Click(object sender, EventArgs e)
        {
            ModalPopupExtender2.Hide();
            HiddenField2.Value = "XYZ";
            Panel1.Visible = false;
        }
        protected void gvProducts_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }
        protected void dpdProduct_SelectedIndexChanged(object sender, EventArgs e)
        {
            GetProductStock();
        }
    }
}
