/*
 * Runs a page that records invoices sent to a target branch chosen from a list. A master grid
 * lists the invoices, and a modal popup edits one invoice's header (branch, date, totals, tax,
 * payment) and its product lines. Every database call goes through objInternalSalesTransaction,
 * and the properties it needs, such as LblInvNo, are set just before each call. Adding or deleting
 * a line rebinds the line grid, which sums the line amounts into txtTotAmt and reruns the tax and
 * transport arithmetic to fill txtNetAmount. Saving writes the header only once at least one line
 * exists: it adds when lblEditId is empty and updates otherwise. Search filters the master rows in
 * memory with a DataTable filter.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using LorvaFenLib;

namespace LorvaFen
{
    public partial class InternalSalesTransaction : System.Web.UI.Page
    {
        /// <summary>
        /// Data-access object for the page. A new one is made with each page instance, so each
        /// request starts with fresh property values. Methods such as GridDataTransaction are
        /// called only after the properties they depend on (LblInvNo, LblBranchID and so on) are
        /// assigned in the same request.
        /// </summary>
        LorvaFenLib.InternalSalesTransactionClass objInternalSalesTransaction = new InternalSalesTransactionClass();
        /// <summary>
        /// Master rows last loaded by InitialDetails, kept for GvMaster_Sorting. Being static, it
        /// is one table for the whole application domain, not one per user or per request.
        /// </summary>
        static DataTable dtblGV;
        private DataTable dtblGvMaster;
        private DataTable dtblDetails;
        /// <summary>
        /// Line rows for the current invoice number. BindGvTansaction, btnSave_Click and the
        /// transport and tax handlers refetch it, and all except BindGvTansaction use its row count
        /// to decide whether any product line exists yet.
        /// </summary>
        private DataTable dbGvTran;
        private DataTable dbGvMaster;

        /// <summary>
        /// Running sum of the line amounts that BindGvTansaction writes to txtTotAmt. It is an
        /// instance field, so it starts at 0 on each request.
        /// </summary>
        private double Total = 0;

        static SqlCommand cmdGV;

        static string strFilterOptions;
        static string flgAED, ID;
        /// <summary>
        /// Working values for the tax and transport arithmetic. Each calculation block assigns the
        /// ones it reads before reading them, so no value is carried from one handler to the next.
        /// </summary>
        double TotalAmount, Transport, Tax, Taxtotal, LableValueTax, NetAmt, NetAmount, NetPrice;
        /// <summary>
        /// Makes repeated header clicks alternate the sort direction. ConvertSortDirectionToSql
        /// sets it to true after an ascending sort and to false after a descending one, and both
        /// sorting handlers read it to pick the next direction. It is static, so it is shared
        /// across requests and users.
        /// </summary>
        static Boolean flgSortDir;
        static Boolean flgTextCase;
        char valid;
        /// <summary>
        /// Runs on every request. lblBranchId is refreshed from the session each time, and the
        /// first, non-postback request also binds the master grid, its page list and the search
        /// branch list.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // A user without a session goes back to the login page before Session["BranchID"],
            // which every request needs, is read.
            if (Session["UserId"] == null)
            {
                // Response.Redirect with no second argument ends the response, so the session read
                // below is not reached for a missing user.
                Response.Redirect("Login.aspx");
            }
            lblBranchId.Text = Session["BranchID"].ToString().Trim();
            if (!IsPostBack)
            {
                // Runs on the first visit before any grid is bound, so the master list loads after
                // the library has removed the records it deletes here. The returned count is only
                // kept in a local.
                int DeleteCount = objInternalSalesTransaction.DeleteUnmatchIDRecords();

                InitialDetails();
                FromBranchSearch();
            }
        }

        #region  Initial Code
        /// <summary>
        /// Loads all master rows, keeps them in dtblGV for sorting, binds GvMaster and rebuilds the
        /// go-to-page list. Any exception is written straight into the response.
        /// </summary>
        public void InitialDetails()
        {
            try
            {

                DataTable dtblIssue = dtblGV = objInternalSalesTransaction.InitialDetails();
                GvMaster.DataSource = dtblIssue;
                GvMaster.DataBind();
                // SetPageSize must follow DataBind because it reads GvMaster.PageCount, which
                // depends on the bound rows and the current PageSize.
                SetPageSize();
                SetPageSizeRC();

            }
            catch (Exception ex)
            {

                Response.Write(ex.Message.ToString());

            }
        }
        /// <summary>
        /// Fills the product dropdown with ProductDescription as text and ProductID as value, then
        /// puts a "Select" item with value 0 at index 0. dpdProductName_SelectedIndexChanged and
        /// ValidationForAddition test for that text.
        /// </summary>
        public void ProductName()
        {
            DataTable Product = objInternalSalesTransaction.GetProductName();
            dpdProductName.DataSource = Product;
            dpdProductName.DataTextField = "ProductDescription";
            dpdProductName.DataValueField = "ProductID";
            dpdProductName.DataBind();
            dpdProductName.Items.Insert(0, new ListItem("Select", "0"));
        }
        /// <summary>
        /// Clears the header's date and amount boxes and locks txtTotAmt and txtNetAmount, which
        /// are filled from the line grid and the tax arithmetic rather than typed.
        /// </summary>
        protected void blankFieldsMaster()
        {
            txtInwardDate.Text = "";
            txtTotAmt.Text = "";
            txtTransport.Text = "";
            txtTax.Text = "";
            txtNetAmount.Text = "";
            txtTotAmt.Enabled = false;
            txtNetAmount.Enabled = false;
        }
        /// <summary>
        /// Fills the popup's target branch list. LblBranchID must be set from lblBranchId before
        /// GetToBranch is called, and a leading "Select" item with value 0 is inserted.
        /// FromBranchSearch does the same for the search list.
        /// </summary>
        public void FromBranch()
        {
            objInternalSalesTransaction.LblBranchID = Convert.ToInt32(lblBranchId.Text);
            DataTable dtbl = objInternalSalesTransaction.GetToBranch();
            dpdToBranch.DataSource = dtbl;
            dpdToBranch.DataTextField = "BranchName";
            dpdToBranch.DataValueField = "BranchID";
            dpdToBranch.DataBind();
           dpdToBranch.Items.Insert(0, new ListItem("Select", "0"));
        }

        #endregion

        #region  code for Tax

        public void TaxTextChangeCode()
        {
            try
            {
                if (dpdTax.SelectedItem.Text == "Amount" && txtTax.Text != "")
                {
                    TotalAmount = Convert.ToDouble(txtTotAmt.Text);
                    if (txtTransport.Text != "")
                    {
                        Transport = Convert.ToDouble(txtTransport.Text);
                    }
                    else
                    {
                        Transport = 0;
                    }
                    Tax = Convert.ToDouble(txtTax.Text);
                    NetAmount = Convert.ToDouble(TotalAmount + Transport + Tax);
                    txtNetAmount.Text = NetAmount.ToString().Trim();
                }
                if (dpdTax.SelectedItem.Text == "Percentage" && txtTax.Text != "")
                {
                    TotalAmount = Convert.ToDouble(txtTotAmt.Text);
                    if (txtTransport.Text != "")
                    {
                        Transport = Convert.ToDouble(txtTransport.Text);
                    }
                    else
                    {
                        Transport = 0;
                    }
                    Tax = Convert.ToDouble(txtTax.Text);
                    // Tax is charged on total and transport together, not on the total alone.
                    Taxtotal = (TotalAmount + Transport) * Tax / 100;
                    lblTaxAmount.Text = Taxtotal.ToString().Trim();
                    // The net is built from the label's parsed text rather than from Taxtotal, so
                    // it uses the value as ToString printed it.
                    LableValueTax = Convert.ToDouble(lblTaxAmount.Text);
                    NetAmt = Convert.ToDouble(TotalAmount + Transport + LableValueTax);
                    NetAmount = Convert.ToDouble(TotalAmount + Transport + LableValueTax);
                    txtNetAmount.Text = NetAmount.ToString().Trim();
                }
                // Runs after the two typed blocks; an empty tax leaves lblTaxAmount blank and nets
                // total plus transport.
                if (txtTax.Text == "")
                {
                    lblTaxAmount.Text = "";
                    TotalAmount = Convert.ToDouble(txtTotAmt.Text);
                    if (txtTransport.Text != "")
                    {
                        Transport = Convert.ToDouble(txtTransport.Text);
                    }
                    else
                    {
                        Transport = 0;
                    }
                    NetPrice = Convert.ToDouble(TotalAmount + Transport);
                    txtNetAmount.Text = NetPrice.ToString().Trim();
                }
                
                // With both boxes empty the block above has already produced the same figure,
                // total + 0; this writes the plain total again.
                if (txtTransport.Text == "" && txtTax.Text == "")
                {
                    lblTaxAmount.Text = "";
                    TotalAmount = Convert.ToDouble(txtTotAmt.Text);
                    NetPrice = Convert.ToDouble(TotalAmount);
                    txtNetAmount.Text = NetPrice.ToString().Trim();
                }
            }
            catch (Exception ex)
            {

                lblError.Text = ex.Message;
            }

        }

        #endregion

        #region  code for Transport

        /// <summary>
        /// Same net-amount arithmetic as TaxTextChangeCode, but branched first on whether transport
        /// is filled. With transport empty and tax type "Amount", lblTaxAmount shows the flat tax
        /// (for example 50), which TaxTextChangeCode leaves untouched in that case. Failures such
        /// as a non-numeric box go to lblError.
        /// </summary>
        public void TransportTextChangeCode()
        {
            try
            {
                if (txtTransport.Text != "")
                {
                    if (txtTax.Text == "")
                    {

                        TotalAmount = Convert.ToDouble(txtTotAmt.Text);
                        Transport = Convert.ToDouble(txtTransport.Text);
                        NetPrice = Convert.ToDouble(TotalAmount + Transport);

                        txtNetAmount.Text = NetPrice.ToString().Trim();


                    }
                    if (txtTax.Text != "" && dpdTax.SelectedItem.Text == "Amount")
                    {
                        TotalAmount = Convert.ToDouble(txtTotAmt.Text);
                        // This test is always true inside the enclosing branch, so Transport is
                        // parsed from the box here.
                        if (txtTransport.Text != "")
                        {
                            Transport = Convert.ToDouble(txtTransport.Text);
                        }
                        else
                        {
                            Transport = 0;
                        }
                        Tax = Convert.ToDouble(txtTax.Text);
                        NetAmount = Convert.ToDouble(TotalAmount + Transport + Tax);
                        txtNetAmount.Text = NetAmount.ToString().Trim();
                    }
                    if (txtTax.Text != "" && dpdTax.SelectedItem.Text == "Percentage")
                    {
                        TotalAmount = Convert.ToDouble(txtTotAmt.Text);
                        if (txtTransport.Text != "")
                        {
                            Transport = Convert.ToDouble(txtTransport.Text);
                        }
                        else
                        {
                            Transport = 0;
                        }
                        Tax = Convert.ToDouble(txtTax.Text);
                        Taxtotal = (TotalAmount + Transport) * Tax / 100;
                        lblTaxAmount.Text = Taxtotal.ToString().Trim();
                        LableValueTax = Convert.ToDouble(lblTaxAmount.Text);
                        NetAmt = Convert.ToDouble(TotalAmount + Transport + LableValueTax);
                        NetAmount = Convert.ToDouble(TotalAmount + Transport + LableValueTax);
                        txtNetAmount.Text = NetAmount.ToString().Trim();

                    }
                }
                // Runs after the block above whether or not that block matched; with transport
                // empty, Transport is set to 0 before tax is applied.
                if (txtTransport.Text == "")
                {
                    Transport = 0;
                    TotalAmount = Convert.ToDouble(txtTotAmt.Text);
                    if (txtTax.Text != "")
                    {
                        if (dpdTax.SelectedItem.Text == "Amount")
                        {
                            Tax = Convert.ToDouble(txtTax.Text);
                            NetAmount = Convert.ToDouble(TotalAmount + Transport + Tax);
                            lblTaxAmount.Text = Tax.ToString();
                            txtNetAmount.Text = NetAmount.ToString().Trim();
                        }
                        if (dpdTax.SelectedItem.Text == "Percentage")
                        {
                            Tax = Convert.ToDouble(txtTax.Text);
                            Taxtotal = (TotalAmount + Transport) * Tax / 100;
                            lblTaxAmount.Text = Taxtotal.ToString().Trim();
                            LableValueTax = Convert.ToDouble(lblTaxAmount.Text);
                            NetAmt = Convert.ToDouble(TotalAmount + Transport + LableValueTax);
                            NetAmount = Convert.ToDouble(TotalAmount + Transport + LableValueTax);
                            txtNetAmount.Text = NetAmount.ToString().Trim();
                        }
                    }
                }
                // Both boxes empty: the net is simply the total and the tax label is cleared.
                if (txtTransport.Text == "" && txtTax.Text == "")
                {
                    lblTaxAmount.Text = "";
                    TotalAmount = Convert.ToDouble(txtTotAmt.Text);
                    NetPrice = Convert.ToDouble(TotalAmount);
                    txtNetAmount.Text = NetPrice.ToString().Trim();
                }
            }
            catch (Exception ex)
            {

                lblError.Text = ex.Message;
            }

        }

        #endregion

        #region  code for Tax Amount

        /// <summary>
        /// Recomputes the net for the chosen tax type. "Percentage" fills lblTaxAmount with the
        /// computed tax; "Amount" clears the label and adds the tax directly; an empty tax clears
        /// the label and nets total plus transport. This is the last of the three recalculations in
        /// BindGvTansaction, so after a rebind txtNetAmount and lblTaxAmount keep the values it
        /// sets.
        /// </summary>
        public void DpdTaxSelectedIndexChangeCode()
        {
            try
            {
                if (txtTax.Text != "")
                {
                    if (dpdTax.SelectedItem.Text == "Percentage")
                    {
                        TotalAmount = Convert.ToDouble(txtTotAmt.Text);
                        if (txtTransport.Text != "")
                        {
                            Transport = Convert.ToDouble(txtTransport.Text);
                        }
                        else
                        {
                            Transport = 0;
                        }
                        Tax = Convert.ToDouble(txtTax.Text);
                        Taxtotal = (TotalAmount + Transport) * Tax / 100;
                        lblTaxAmount.Text = Taxtotal.ToString().Trim();
                        LableValueTax = Convert.ToDouble(lblTaxAmount.Text);
                        NetAmt = Convert.ToDouble(TotalAmount + Transport + LableValueTax);
                        NetAmount = Convert.ToDouble(TotalAmount + Transport + LableValueTax);
                        txtNetAmount.Text = NetAmount.ToString().Trim();

                    }
                    else if (dpdTax.SelectedItem.Text == "Amount")
                    {
                        TotalAmount = Convert.ToDouble(txtTotAmt.Text);
                        if (txtTransport.Text != "")
                        {
                            Transport = Convert.ToDouble(txtTransport.Text);
                        }
                        else
                        {
                            Transport = 0;
                        }
                        Tax = Convert.ToDouble(txtTax.Text);
                        lblTaxAmount.Text = "";
                        NetAmount = Convert.ToDouble(TotalAmount + Transport + Tax);
                        txtNetAmount.Text = NetAmount.ToString().Trim();

                    }
                }
                else
                {
                    lblTaxAmount.Text = "";
                    lblTaxAmount.Text = "";
                    TotalAmount = Convert.ToDouble(txtTotAmt.Text);
                    if (txtTransport.Text != "")
                    {
                        Transport = Convert.ToDouble(txtTransport.Text);
                    }
                    else
                    {
                        Transport = 0;
                    }
                    NetPrice = Convert.ToDouble(TotalAmount + Transport);
                    txtNetAmount.Text = NetPrice.ToString().Trim();
                }

            }
            catch (Exception ex)
            {

                lblError.Text = ex.Message;
            }
        }

        #endregion

        #region  main window & main search

        /// <summary>
        /// Fills the search bar's branch list from the same GetToBranch query as FromBranch.
        /// btnSearch_Click treats its "Select" item as no branch filter.
        /// </summary>
        public void FromBranchSearch()
        {
            objInternalSalesTransaction.LblBranchID = Convert.ToInt32(lblBranchId.Text);
            DataTable dtbl = objInternalSalesTransaction.GetToBranch();
            dpdToBranchSearch.DataSource = dtbl;
            dpdToBranchSearch.DataTextField = "BranchName";
            dpdToBranchSearch.DataValueField = "BranchID";
            dpdToBranchSearch.DataBind();
            dpdToBranchSearch.Items.Insert(0, new ListItem("Select", "0"));
        }

        #endregion

        #region  child window & child search

        protected void blank_FieldsMaster()
        {
        }
        /// <summary>
        /// Clears the line entry boxes. Assigning to SelectedItem.Text renames the selected list
        /// item instead of changing which item is selected.
        /// </summary>
        protected void blank_FieldsTransaction()
        {
            dpdProductName.SelectedItem.Text = "";
            txtQuantity.Text = "";
            txtRate.Text = "";
            txtDiscount.Text = "";
            txtAmount.Text = "";
        }

        #endregion

        #region  Button Save  Chalan Details

        /// <summary>
        /// Saves the invoice header. It first reloads the lines for lblInwardsNo and will not save
        /// while there are none. lblEditId decides the path: empty means the number came from
        /// lbAddRec_Click and AddInwardsMaster inserts it; otherwise btnEdit_Click put the number
        /// there and UpdateInwardsMaster rewrites it. Only a return of 1 counts as success; any
        /// other value leaves the form as it is with no message.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {

            try
            {
                objInternalSalesTransaction.LblInvNo = lblInwardsNo.Text;
                dbGvTran = objInternalSalesTransaction.GridDataTransaction();

                if (dbGvTran.Rows.Count == 0)
                {
                    lblheader.Text = "Message";
                    lblMessage.Text = "Please Fill Atleast One Product Record!";
                    ModalPopupExtenderMsg.Show();
                    // Registered under the Page type and the key "Script", the pair every message
                    // helper here uses; a script with the same type and key is registered only
                    // once per response.
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "Script", "ErrorMessage('" + 0 + "');", true);

                    return;
                }
                if (lblEditId.Text == "")
                {
                    objInternalSalesTransaction.LblInvNo = lblInwardsNo.Text.Trim();
                    // dpdToBranch.Text is the selected item's value, here the BranchID, not the
                    // branch name.
                    objInternalSalesTransaction.DpdToBranch = dpdToBranch.Text.Trim();
                    objInternalSalesTransaction.LblBranchID = Convert.ToInt32(lblBranchId.Text);
                    objInternalSalesTransaction.TxtInvDate = txtInwardDate.Text.Trim();
                    objInternalSalesTransaction.TxtTotAmt = txtTotAmt.Text.Trim();
                    objInternalSalesTransaction.TxtTransport = txtTransport.Text.Trim();
                    objInternalSalesTransaction.TxtTax = txtTax.Text.Trim();
                    // The tax type and payment mode are sent as display text, so the stored values
                    // must match the dropdown texts that btnEdit_Click later finds with
                    // FindByText.
                    objInternalSalesTransaction.DpdTaxType = dpdTax.SelectedItem.Text;
                    objInternalSalesTransaction.TxtNetAmount = txtNetAmount.Text.Trim();
                    objInternalSalesTransaction.DpdPaymentMode = dpdPaymentMode.SelectedItem.Text;
                    objInternalSalesTransaction.TxtBankName = txtBankName.Text.Trim();
                    objInternalSalesTransaction.TxtBranchName = txtBranchName.Text.Trim();
                    objInternalSalesTransaction.TxtChequeNo =txtChequeNo.Text.Trim();
                    objInternalSalesTransaction.TxtChequeDate = txtChequeDate.Text.Trim();
                    int k = objInternalSalesTransaction.AddInwardsMaster();
                    if (k == 1)
                    {
                        lblError1.Text = "Record Added Succesfully;";
                        // BindGvMaster runs after BlankFieldsInwardsMaster has cleared
                        // lblInwardsNo, so the LblInvNo it passes is empty. Rebinding through
                        // GridDataMaster also leaves dtblGV and the page list as they were.
                        BlankFieldsInwardsMaster();
                        BlankFieldsInwardsTransaction();
                        MessageForSaveRecord();
                        BindGvMaster();
                    }

                }
                else
                {
                    objInternalSalesTransaction.LblInvNo = lblInwardsNo.Text.Trim();
                    objInternalSalesTransaction.DpdToBranch = dpdToBranch.Text.Trim();
                    objInternalSalesTransaction.LblBranchID = Convert.ToInt32(lblBranchId.Text);
                    objInternalSalesTransaction.TxtInvDate = txtInwardDate.Text.Trim();
                    objInternalSalesTransaction.TxtTotAmt = txtTotAmt.Text.Trim();
                    objInternalSalesTransaction.TxtTransport = txtTransport.Text.Trim();
                    objInternalSalesTransaction.TxtTax = txtTax.Text.Trim();
                    objInternalSalesTransaction.DpdTaxType = dpdTax.SelectedItem.Text;
                    objInternalSalesTransaction.TxtNetAmount = txtNetAmount.Text.Trim();
                    objInternalSalesTransaction.DpdPaymentMode = dpdPaymentMode.SelectedItem.Text;
                    objInternalSalesTransaction.TxtBankName = txtBankName.Text.Trim();
                    objInternalSalesTransaction.TxtBranchName = txtBranchName.Text.Trim();
                    objInternalSalesTransaction.TxtChequeNo = txtChequeNo.Text.Trim();
                    objInternalSalesTransaction.TxtChequeDate = txtChequeDate.Text.Trim();
                    int k = objInternalSalesTransaction.UpdateInwardsMaster();
                    if (k == 1)
                    {
                        // After an update the popup is closed and GvMaster is emptied, then fully
                        // reloaded through InitialDetails, which also refreshes dtblGV and the
                        // page list.
                        BlankFieldsInwardsMaster();
                        BlankFieldsInwardsTransaction();
                        lblEditId.Text = "";
                        ModalPopupExtender1.Hide();
                        GvMaster.DataSource = null;
                        GvMaster.DataBind();
                        InitialDetails();
                        MessageForUpdateRecord();
                    }
                }
            }
            catch (Exception ex)
            {
                lblError1.Text = ex.Message;
            }
        }

        #endregion

        #region  Button Add Chalan Transaction

        /// <summary>
        /// Opens the popup for a new invoice. It clears the header, empties the line grid, takes
        /// the next number from IdIncrement into lblInwardsNo and clears lblEditId so that
        /// btnSave_Click will insert. The tax type list stays disabled until txtTax_TextChanged
        /// sees a tax value. An exception only leads to the login redirect when the session is
        /// gone; otherwise nothing is shown.
        /// </summary>
        protected void lbAddRec_Click(object sender, EventArgs e)
        {
            try
            {
                PanelCheque.Visible = false;
                dpdTax.Enabled = false;
                dpdToBranch.Enabled = true;
                txtInwardDate.Enabled = true;
                blankFieldsMaster();

                // Re-read from the session because FromBranch below parses this label as an
                // integer.
                lblBranchId.Text = Session["BranchID"].ToString().Trim();


                GvTansaction.DataSource = null;
                GvTansaction.DataBind();


                // The new number is also kept in the static ID field, but later calls for this
                // invoice read it from lblInwardsNo.
                ID = objInternalSalesTransaction.IdIncrement();
                lblInwardsNo.Text = ID;
                lblRecord.Text = "Add Record";
                lblEditId.Text = "";
                ModalPopupExtender1.Show();
                ProductName();
                FromBranch();
            }
            catch (Exception)
            {
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
            }
        }
        #endregion

        protected void btnHiddenDtl1_ValueChanged(object sender, EventArgs e)
        {
        }
        #region Button Edit Chalan

        /// <summary>
        /// Loads a master row into the popup for editing. The dropdown lists are bound first so
        /// FindByText can match the row's text. Cells are read by position: 0 number, 1 date, 2
        /// branch name, 3 net, 4 total, 5 transport, 6 tax, 7 tax type, 8 payment mode, and 9 to 12
        /// bank, bank branch, cheque number and cheque date, so the grid's column order must stay
        /// as it is. Setting lblEditId makes btnSave_Click update, and BindGvTansaction then
        /// reloads the lines and recomputes the totals.
        /// </summary>
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            
            try
            {
                lblBranchId.Text = Session["BranchID"].ToString().Trim();
                ProductName();
                FromBranch();

                lblRecord.Text = "Edit Record";
                dpdToBranch.Enabled = false;
                txtInwardDate.Enabled = false;
                txtNetAmount.Enabled = false;
                // The clicked image button sits inside a grid row, and its NamingContainer is that
                // GridViewRow.
                ImageButton btn = sender as ImageButton;
                GridViewRow gvrow = (GridViewRow)btn.NamingContainer;

                lblInwardsNo.Text = gvrow.Cells[0].Text.Trim();
                lblEditId.Text = lblInwardsNo.Text;
                // If no item has this text, FindByText gives null and IndexOf gives -1.
                dpdToBranch.SelectedIndex = dpdToBranch.Items.IndexOf(dpdToBranch.Items.FindByText(gvrow.Cells[2].Text.Trim()));
                txtInwardDate.Text = gvrow.Cells[1].Text.Trim();
                txtTotAmt.Text = gvrow.Cells[4].Text.Trim();
                // GridView shows empty cells as "&nbsp;", which is stripped so the text boxes come
                // up empty.
                txtTransport.Text = gvrow.Cells[5].Text.Trim().Replace("&nbsp;", "");
                txtTax.Text = gvrow.Cells[6].Text.Trim().Replace("&nbsp;", "");
                dpdTax.SelectedIndex = dpdTax.Items.IndexOf(dpdTax.Items.FindByText(gvrow.Cells[7].Text.Trim()));
                // The net read from the row is recomputed by BindGvTansaction at the end of this
                // handler.
                txtNetAmount.Text = gvrow.Cells[3].Text.Trim();

                dpdPaymentMode.SelectedIndex = dpdPaymentMode.Items.IndexOf(dpdPaymentMode.Items.FindByText(gvrow.Cells[8].Text.Trim()));
                txtBankName.Text = gvrow.Cells[9].Text.Trim().Replace("&nbsp;", "");
                txtBranchName.Text = gvrow.Cells[10].Text.Trim().Replace("&nbsp;", "");
                txtChequeNo.Text = gvrow.Cells[11].Text.Trim().Replace("&nbsp;", "");
                txtChequeDate.Text = gvrow.Cells[12].Text.Trim().Replace("&nbsp;", "");

                // The cheque panel follows the stored payment mode, the same rule
                // dpdPaymentMode_SelectedIndexChanged applies.
                if (dpdPaymentMode.SelectedItem.Text == "Cheque")
                {
                    PanelCheque.Visible = true;
                }
                else
                {
                    PanelCheque.Visible = false;
                }
                Panel1.Visible = true;
                
                ModalPopupExtender1.Show();
                BindGvTansaction();
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null)
                {
                    Response.Redirect("~/login.aspx");
                }
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        #endregion

        #region Button Delete Chalan

        /// <summary>
        /// Deletes the master record whose number is in cell 0 of the clicked row, then reloads the
        /// master grid. Any positive count counts as success; zero leaves the grid unchanged and
        /// shows nothing.
        /// </summary>
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                ImageButton btn = sender as ImageButton;
                GridViewRow gvrow = (GridViewRow)btn.NamingContainer;
                lblInwardsNo.Text = gvrow.Cells[0].Text.Trim();
                objInternalSalesTransaction.LblInvNo = lblInwardsNo.Text.Trim();
                int k = objInternalSalesTransaction.DeleteMasterRecord();
                if (k > 0)
                {
                    MessageForDeleteRecord();
                    InitialDetails();
                }
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        /// <summary>
        /// Deletes one product line. In the line grid, cell 0 holds the line's integer id and cell
        /// 1 the invoice number. After a positive count the line grid is rebound, which also
        /// recomputes txtTotAmt and the net. A non-numeric cell 0 makes Convert.ToInt32 throw, and
        /// the message goes to lblError1.
        /// </summary>
        protected void btnDelete2_Click(object sender, EventArgs e)
        {
            try
            {
                ImageButton btn = sender as ImageButton;
                GridViewRow gvrow = (GridViewRow)btn.NamingContainer;

                lblInwardsNo.Text = gvrow.Cells[1].Text.Trim();
                objInternalSalesTransaction.LblITId = Convert.ToInt32(gvrow.Cells[0].Text.Trim());
                objInternalSalesTransaction.LblInvNo = lblInwardsNo.Text.Trim();
                int k = objInternalSalesTransaction.DeleteTransactionRecord();

                if (k > 0)
                {
                    MessageForDeleteRecordTransaction();
                    BindGvTansaction();
                }
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        #endregion

        #region PageIndexing

        // for master window

        #region PageIndexing
        protected void PageIndexing(int iPageIndex)
        {
            // Shows page iPageIndex of the master list by refetching all rows from InitialDetails
            // and rebinding; the GridView picks the page out of the full table. dtblGV is not
            // updated here.
            try
            {
                GvMaster.PageIndex = iPageIndex;
                dtblGvMaster = objInternalSalesTransaction.InitialDetails();
                GvMaster.DataSource = dtblGvMaster;
                GvMaster.DataBind();
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        // for transaction window

        protected void PageIndexing2(int iPageIndex)
        {
            // Pages the line grid. LblInvNo is not assigned here, so the rows fetched depend on
            // what was set on objInternalSalesTransaction earlier in the same request.
            try
            {
                GvTansaction.PageIndex = iPageIndex;
                DataTable dt = objInternalSalesTransaction.GridDataTransaction();
                GvTansaction.DataSource = dt;
                GvTansaction.DataBind();
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        #endregion
        #region  GvMaster = PageIndexChanging
        /// <summary>
        /// Pager clicks on the master grid go through PageIndexing, so the rows are refetched on
        /// every page change.
        /// </summary>
        protected void GvMaster_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            try
            {
                PageIndexing(e.NewPageIndex);
            }
            catch (Exception ex)
            {
                if (Session["UserId"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        #endregion

        #region GvTansaction = PageIndexChanging

        /// <summary>
        /// Sets LblInvNo from lblInwardsNo before GridDataTransaction so that only this invoice's
        /// lines are paged. Binding directly, not through BindGvTansaction, leaves txtTotAmt and
        /// the net as they are.
        /// </summary>
        protected void GvTansaction_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            try
            {
                GvTansaction.PageIndex = e.NewPageIndex;
                objInternalSalesTransaction.LblInvNo = lblInwardsNo.Text;
                DataTable dtblIssue = objInternalSalesTransaction.GridDataTransaction();
                GvTansaction.DataSource = dtblIssue;
                GvTansaction.DataBind();
            }
            catch (Exception ex)
            {
                if (Session["UserId"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        #endregion

        #endregion

        #region Sorting

        #region GvMaster_Sorting
        /// <summary>
        /// Sorts the cached dtblGV in a DataView instead of querying again. The direction the grid
        /// proposes is replaced by one that alternates through flgSortDir: with the flag false the
        /// first click sorts ascending and sets it true, and the next click sorts descending and
        /// sets it false. The flag is shared with GvTansaction_Sorting, so sorting one grid also
        /// decides the next direction for the other.
        /// </summary>
        protected void GvMaster_Sorting(object sender, System.Web.UI.WebControls.GridViewSortEventArgs e)
        {
            try
            {

                if (flgSortDir == true)
                {
                    e.SortDirection = System.Web.UI.WebControls.SortDirection.Descending;
                }
                else
                {
                    e.SortDirection = System.Web.UI.WebControls.SortDirection.Ascending;
                }
                DataView dataView = new DataView(dtblGV);
                // DataView.Sort takes "column ASC" or "column DESC"; InwardsDate with Ascending
                // gives "InwardsDate ASC". The call also flips flgSortDir for the next click.
                dataView.Sort = e.SortExpression + " " + ConvertSortDirectionToSql(e.SortDirection);

                GvMaster.DataSource = dataView;
                GvMaster.DataBind();
            }
            catch (Exception ex)
            {
                if (Session["UserId"] == null)
                    Response.Redirect("~/login.aspx", false);
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        #endregion
        #region GvTansaction_Sorting

        /// <summary>
        /// Uses the same alternating direction as GvMaster_Sorting, but fetches the lines for the
        /// current invoice number again instead of reading a cache.
        /// </summary>
        protected void GvTansaction_Sorting(object sender, System.Web.UI.WebControls.GridViewSortEventArgs e)
        {
            try
            {
                if (flgSortDir == true)
                {
                    e.SortDirection = System.Web.UI.WebControls.SortDirection.Descending;
                }
                else
                {
                    e.SortDirection = System.Web.UI.WebControls.SortDirection.Ascending;
                }
                objInternalSalesTransaction.LblInvNo = lblInwardsNo.Text;
                DataView dataView = new DataView(objInternalSalesTransaction.GridDataTransaction());
                dataView.Sort = e.SortExpression + " " + ConvertSortDirectionToSql(e.SortDirection);

                GvTansaction.DataSource = dataView;
                GvTansaction.DataBind();
            }
            catch (Exception ex)
            {
                if (Session["UserId"] == null)
                    Response.Redirect("~/login.aspx", false);
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        #endregion
        #region ConvertSortDirectionToSql
        /// <summary>
        /// Maps the direction to the keyword DataView.Sort expects and sets flgSortDir to the
        /// opposite of the sort just made, so the next click reverses it. Ascending returns "ASC"
        /// and sets the flag true; Descending returns "DESC" and sets it false.
        /// </summary>
        private string ConvertSortDirectionToSql(System.Web.UI.WebControls.SortDirection sortDirection)
        {
            string newSortDirection = String.Empty;
            switch (sortDirection)
            {
                case SortDirection.Ascending:
                    newSortDirection = "ASC";
                    flgSortDir = true;
                    break;
                case SortDirection.Descending:
                    newSortDirection = "DESC";
                    flgSortDir = false;
                    break;
            }
            return newSortDirection;
        }
        #endregion


        #endregion

        #region Button Cancel Chalan

        /// <summary>
        /// Leaves the popup without saving. It clears the header and line boxes, empties the line
        /// grid and re-enables the fields that editing locks. Lines already written by
        /// AddInwardsTransaction are not removed here.
        /// </summary>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                BlankFieldsInwardsMaster();
                blank_FieldsTransaction();
                GvTansaction.DataSource = null;
                GvTansaction.DataBind();
                dpdProductName.SelectedItem.Text = "";
                dpdToBranch.Enabled = true;
                dpdProductName.Enabled = true;
                txtInwardDate.Enabled = true;
                ModalPopupExtender1.Hide();

            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        #endregion

        #region Button Exit Chalan Details

        /// <summary>
        /// Hides the popup without clearing any field and sets the static flgAED to "A".
        /// </summary>
        protected void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                flgAED = "A";
                ModalPopupExtender1.Hide();
            }
            catch (Exception ex)
            {
                if (Session["UserId"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        #endregion



        #region SetPageSize

        public void ValidationErrorMessage()
        {
        }
        protected void Button1_Click(object sender, EventArgs e)
        {

        }

        #region dpdGTP
        /// <summary>
        /// The list holds "" and then 1 to PageCount, so choosing "3" shows page index 2. Choosing
        /// the blank entry makes Convert.ToInt16 throw, and the message goes to lblError1.
        /// </summary>
        protected void dpdGTP_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                PageIndexing(Convert.ToInt16(dpdGTP.Text.Trim()) - 1);
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        #endregion

        #region dpdGTP2
        protected void dpdGTP2_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        #endregion

        #region SetPageSize
        /// <summary>
        /// Rebuilds the go-to-page list from GvMaster.PageCount. A leading blank item is added and
        /// selected, so no page is preselected: with 25 rows and a PageSize of 10 the list is "",
        /// 1, 2, 3.
        /// </summary>
        protected void SetPageSize()
        {
            try
            {
                dpdGTP.Items.Clear();
                dpdGTP.Items.Add("");
                for (int i = 1; i <= GvMaster.PageCount; i++)
                {
                    dpdGTP.Items.Add(i.ToString());
                }
                dpdGTP.Text = "";
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        #endregion

        #region SetPageSizeRC
        protected void SetPageSizeRC()
        {

        }
        #endregion

        #region dpdRC
        /// <summary>
        /// Sets how many rows a master page shows, taking the size from the selected text, then
        /// reloads the grid and rebuilds the page list so its count matches; with 25 rows, choosing
        /// 5 gives pages 1 to 5.
        /// </summary>
        protected void dpdRC_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                GvMaster.PageSize = Convert.ToInt16(dpdRC.Text.Trim());
                InitialDetails();
                SetPageSize();
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        #endregion

        #region dpdRC2
        protected void dpdRC2_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        #endregion



        #endregion

        #region Button Add Product Details



        /// <summary>
        /// Recomputes the line amount when the quantity changes. Without a discount, amount =
        /// quantity * rate; with one, the amount is cut by that percent: 4 * 25 = 100, and a
        /// discount of 10 gives 100 - 100 * 10 / 100 = 90. An empty quantity clears the amount and
        /// asks for a quantity.
        /// </summary>
        protected void txtQuantity_TextChanged(object sender, EventArgs e)
        {
            lblError.Text = "";
            if (txtQuantity.Text == "")
            {
                txtAmount.Text = "";
                lblError.Text = "Please Enter Quantity";
                txtQuantity.Focus();
            }
            else
            {
                if (txtRate.Text != "" && txtQuantity.Text != "" && txtDiscount.Text == "")
                {
                    double quantity = Convert.ToDouble(txtQuantity.Text);
                    double rate = Convert.ToDouble(txtRate.Text);
                    double amount = Convert.ToDouble(quantity * rate);

                    txtAmount.Text = amount.ToString().Trim();
                    txtDiscount.Focus();

                }
                if (txtRate.Text != "" && txtQuantity.Text != "" && txtDiscount.Text != "")
                {
                    double discount = 0;
                    double quantity1 = Convert.ToDouble(txtQuantity.Text);
                    double rate1 = Convert.ToDouble(txtRate.Text);
                    double amount1 = Convert.ToDouble(quantity1 * rate1);

                    discount = Convert.ToDouble(txtDiscount.Text);

                    // The variable named discount ends up holding the discounted amount, not the
                    // rate.
                    discount = Convert.ToDouble(amount1 - amount1 * discount / 100);
                    txtAmount.Text = discount.ToString().Trim();

                }
                txtRate.Focus();
            }
        }

        protected void txtProductCode_TextChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// When a product is chosen, GetDuplicateProduct checks whether this invoice already has a
        /// line for that ProductID and stops with a message if so. Otherwise GetProductCode looks
        /// up the code, and the first cell of its first row goes into txtProductCode. If that
        /// lookup returns no rows, Rows[0] throws and the message appears in lblError.
        /// </summary>
        protected void dpdProductName_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                lblError.Text = "";
                if (dpdProductName.SelectedItem.Text == "Select")
                {
                    lblError.Text = "Please Select a Product Name";
                    return;
                }
                if (dpdProductName.SelectedItem.Text != "")
                {

                    objInternalSalesTransaction.LblInvNo = lblInwardsNo.Text;
                    objInternalSalesTransaction.DpdProductName = dpdProductName.SelectedValue;

                    DataTable dtbl = objInternalSalesTransaction.GetDuplicateProduct();
                    if (dtbl.Rows.Count > 0)
                    {
                        lblError.Text = "This Record is Already Present Please Select Another Product ..";
                        return;
                    }
                }
                objInternalSalesTransaction.TxtProductCode = dpdProductName.SelectedValue.Trim().ToString();
                DataTable dtbl1 = objInternalSalesTransaction.GetProductCode();
                txtProductCode.Text = dtbl1.Rows[0][0].ToString().Trim();

            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Requires quantity and then rate before computing, focusing the first one missing. A
        /// filled discount applies the same percentage cut as txtQuantity_TextChanged, and a
        /// cleared one restores quantity * rate.
        /// </summary>
        protected void txtDiscount_TextChanged(object sender, EventArgs e)
        {
            

            if (txtQuantity.Text == "")
            {
                lblError.Text = "Please Enter Quantity First";
                txtQuantity.Focus();
            }
            else
            {
                if (txtRate.Text == "")
                {
                    lblError.Text = "Please Enter Rate First";
                    txtRate.Focus();

                }
                else
                {

                    if (txtDiscount.Text != "")
                    {
                        double discount = 0;
                        double quantity1 = Convert.ToDouble(txtQuantity.Text);
                        double rate1 = Convert.ToDouble(txtRate.Text);
                        double amount1 = Convert.ToDouble(quantity1 * rate1);
                        discount = Convert.ToDouble(txtDiscount.Text);

                        discount = Convert.ToDouble(amount1 - amount1 * discount / 100);
                        txtAmount.Text = discount.ToString().Trim();

                    }

                    else if (txtRate.Text != "" && txtQuantity.Text != "" && txtDiscount.Text == "")
                    {
                        double quantity = Convert.ToDouble(txtQuantity.Text);
                        double rate = Convert.ToDouble(txtRate.Text);
                        double amount = Convert.ToDouble(quantity * rate);

                        txtAmount.Text = amount.ToString().Trim();
                        txtDiscount.Focus();

                    }
                }
            }
        }

        /// <summary>
        /// Same amount arithmetic as txtQuantity_TextChanged, triggered by the rate box; an empty
        /// rate clears the amount and asks for a rate.
        /// </summary>
        protected void txtRate_TextChanged(object sender, EventArgs e)
        {
            lblError.Text = "";
            if (txtRate.Text == "")
            {
                txtAmount.Text = "";
                lblError.Text = "Please Enter Rate";
                txtRate.Focus();
            }
            else
            {
                if (txtRate.Text != "" && txtQuantity.Text != "" && txtDiscount.Text == "")
                {
                    double quantity = Convert.ToDouble(txtQuantity.Text);
                    double rate = Convert.ToDouble(txtRate.Text);
                    double amount = Convert.ToDouble(quantity * rate);

                    txtAmount.Text = amount.ToString().Trim();
                    txtDiscount.Focus();

                }
                if (txtRate.Text != "" && txtQuantity.Text != "" && txtDiscount.Text != "")
                {
                    double discount = 0;
                    double quantity1 = Convert.ToDouble(txtQuantity.Text);
                    double rate1 = Convert.ToDouble(txtRate.Text);
                    double amount1 = Convert.ToDouble(quantity1 * rate1);
                    discount = Convert.ToDouble(txtDiscount.Text);

                    discount = Convert.ToDouble(amount1 - amount1 * discount / 100);
                    txtAmount.Text = discount.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Resets the line entry boxes after a line is added or the invoice is saved. The dropdown
        /// line changes the selected item's text to "Select" but does not move the selection;
        /// btnAddition_Click rebinds the list afterwards.
        /// </summary>
        public void BlankFieldsInwardsTransaction()
        {
            dpdProductName.SelectedItem.Text = "Select";
            txtProductCode.Text = "";
            txtQuantity.Text = "";
            txtRate.Text = "";
            txtDiscount.Text = "";
            txtAmount.Text = "";
        }
        /// <summary>
        /// Clears the header boxes and lblInwardsNo. Anything that reads lblInwardsNo later in the
        /// same request, such as BindGvMaster in btnSave_Click, gets an empty number.
        /// </summary>
        public void BlankFieldsInwardsMaster()
        {
            lblInwardsNo.Text = "";
            dpdToBranch.SelectedItem.Text = "Select";
            txtInwardDate.Text = "";
            txtTotAmt.Text = "";
            txtTransport.Text = "";
            txtTax.Text = "";
            txtNetAmount.Text = "";


        }

        /// <summary>
        /// Called after a line is added; lbAddRec_Click and btnCancel_Click enable these two
        /// controls again.
        /// </summary>
        public void EnableFalseFields()
        {
            dpdToBranch.Enabled = false;
            txtInwardDate.Enabled = false;
        }
        #region MessagForRecord
        /// <summary>
        /// Shows the message popup and registers a call to the client function ErrorMessage with 0.
        /// The helpers below differ only in their text and in the client function they call
        /// (SaveMessage, DeleteMessage or UpdateMessage), with 0 or 1.
        /// </summary>
        public void MessageForAddRecord()
        {
            lblheader.Text = "Message";
            lblMessage.Text = "Record Added Succesfully!";
            ModalPopupExtenderMsg.Show();
            // The concatenation produces the script text ErrorMessage('0');.
            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "Script", "ErrorMessage('" + 0 + "');", true);
        }
        public void MessageForSaveRecord()
        {
            lblheader.Text = "Message";
            lblMessage.Text = "Record Saved Succesfully!";
            ModalPopupExtenderMsg.Show();
            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "Script", "SaveMessage('" + 1 + "');", true);
        }
        public void MessageForDeleteRecord()
        {
            lblheader.Text = "Message";
            lblMessage.Text = "Record Deleted Succesfully!";
            ModalPopupExtenderMsg.Show();
            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "Script", "ErrorMessage('" + 0 + "');", true);


        }
        public void MessageForDeleteRecordTransaction()
        {
            lblheader.Text = "Message";
            lblMessage.Text = "Record Deleted Succesfully!";
            ModalPopupExtenderMsg.Show();
            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "Script", "DeleteMessage('" + 0 + "');", true);


        }

        public void MessageForUpdateRecord()
        {
            lblheader.Text = "Message";
            lblMessage.Text = "Record Update Succesfully!";
            ModalPopupExtenderMsg.Show();
            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "Script", "UpdateMessage('" + 1 + "');", true);
        }

        #endregion

        /// <summary>
        /// Checks branch, date and product in that order and shows only the first empty one in the
        /// message popup. It tests for empty text, not for the "Select" item the lists are bound
        /// with.
        /// </summary>
        public void ErrorMessageValidation()
        {
            if (dpdToBranch.SelectedItem.Text == "")
            {
                lblheader.Text = "Error";
                lblMessage.Text = "Pleade Select Branch Name First!";
                ModalPopupExtenderMsg.Show();
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "Script", "ErrorMessage('" + 0 + "');", true);
            }
            else if (txtInwardDate.Text == "")
            {
                lblheader.Text = "Error";
                lblMessage.Text = "Pleade Select Invert Date First!";
                ModalPopupExtenderMsg.Show();
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "Script", "ErrorMessage('" + 0 + "');", true);
            }
            else if (dpdProductName.SelectedItem.Text == "")
            {
                lblheader.Text = "Error";
                lblMessage.Text = "Pleade Select Product Name First!";
                ModalPopupExtenderMsg.Show();
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "Script", "ErrorMessage('" + 0 + "');", true);
            }
        }
        /// <summary>
        /// Writes at most one message to lblError, for the first missing value in the order branch,
        /// date, product, quantity, rate, and moves focus to a control. It returns nothing;
        /// btnAddition_Click reads lblError to learn whether a check failed.
        /// </summary>
        public void ValidationForAddition()
        {
            if (dpdToBranch.SelectedItem.Text == "Select")
            {
                lblError.Text = "Please Select Branch Name!";
                dpdToBranch.Focus();
            }
            else if (txtInwardDate.Text.Trim() == "")
            {
                lblError.Text = "Please Enter Inwards Date";
                txtQuantity.Focus();
            }
            else if (dpdProductName.SelectedItem.Text == "Select")
            {
                lblError.Text = "Please Select Product Name!";
                dpdProductName.Focus();
            }
            else if (txtQuantity.Text.Trim() == "")
            {
                lblError.Text = "Please Enter Quantity";
                txtQuantity.Focus();
            }
            else if (txtRate.Text.Trim() == "")
            {
                lblError.Text = "Please Enter Rate";
                txtRate.Focus();
            }
        }


        /// <summary>
        /// Adds one product line to the current invoice. Any text in lblError blocks the add,
        /// whether ValidationForAddition or a change handler that ran earlier in the same postback
        /// put it there. After a return of 1 it clears the line boxes, locks branch and date, shows
        /// the message, rebinds the line grid (which recomputes the totals) and reloads the product
        /// list. The amount sent is whatever the quantity, rate and discount handlers last wrote
        /// into txtAmount.
        /// </summary>
        protected void btnAddition_Click(object sender, EventArgs e)
        {
            try
            {
                ValidationForAddition();

                if (lblError.Text == "")
                {

                    

                    objInternalSalesTransaction.LblInvNo = lblInwardsNo.Text.Trim();
                    objInternalSalesTransaction.DpdProductName = dpdProductName.SelectedValue.ToString().Trim();
                    objInternalSalesTransaction.TxtProductCode = txtProductCode.Text.Trim();
                    objInternalSalesTransaction.TxtQuantity = txtQuantity.Text.Trim();
                    objInternalSalesTransaction.TxtRate = txtRate.Text.Trim();
                    objInternalSalesTransaction.TxtDiscount = txtDiscount.Text.Trim();
                    objInternalSalesTransaction.TxtAmount = txtAmount.Text.Trim();

                    int k = objInternalSalesTransaction.AddInwardsTransaction();

                    if (k == 1)
                    {
                        BlankFieldsInwardsTransaction();
                        EnableFalseFields();
                        MessageForAddRecord();
                        objInternalSalesTransaction.LblInvNo = lblInwardsNo.Text;
                        BindGvTansaction();
                        // Refilling rebuilds the items, which undoes the text change
                        // BlankFieldsInwardsTransaction made to the selected item.
                        dpdProductName.DataSource = null;
                        dpdProductName.DataBind();
                        ProductName();
                    }
                }

            }
            catch (Exception ex)
            {
                lblError1.Text = ex.Message;
            }

        }
        /// <summary>
        /// Binds the current invoice's lines and derives the header totals from them. When there
        /// are lines, it adds up cell 7 of each displayed grid row, writes the sum to txtTotAmt
        /// (lines of 90 and 210 give 300) and reruns the tax, transport and tax-type calculations
        /// in that order, so the last one sets the final net and tax label. With no lines it clears
        /// the amounts and resets the tax type to "Amount".
        /// </summary>
        public void BindGvTansaction()
        {
            objInternalSalesTransaction.LblInvNo = lblInwardsNo.Text;
            dbGvTran = objInternalSalesTransaction.GridDataTransaction();
            GvTansaction.DataSource = dbGvTran;
            GvTansaction.DataBind();
            

            if (dbGvTran.Rows.Count > 0)
            {
                foreach (GridViewRow drow in GvTansaction.Rows)
                {
                    // Cell 7 must be the line amount column, and its text must parse as a double.
                    // Total is not reset here, so the sum starts from whatever earlier calls in
                    // this request left.
                    Total += Convert.ToDouble(GvTansaction.Rows[drow.RowIndex].Cells[7].Text);
                }
                txtTotAmt.Text = Total.ToString().Trim();
                txtTotAmt.Enabled = false;
                TaxTextChangeCode();
                TransportTextChangeCode();
                DpdTaxSelectedIndexChangeCode();
            }
            else 
            {
                txtTotAmt.Text = "";
                txtTransport.Text = "";
                txtTax.Text = "";
                txtNetAmount.Text = "";
                dpdTax.SelectedIndex = dpdTax.Items.IndexOf(dpdTax.Items.FindByText("Amount"));
            }
        }
        /// <summary>
        /// Rebinds GvMaster from GridDataMaster with LblInvNo taken from lblInwardsNo. Unlike
        /// InitialDetails, it leaves dtblGV and the page list untouched.
        /// </summary>
        public void BindGvMaster()
        {
            objInternalSalesTransaction.LblInvNo = lblInwardsNo.Text;
            dbGvMaster = objInternalSalesTransaction.GridDataMaster();
            GvMaster.DataSource = dbGvMaster;
            GvMaster.DataBind();
        }

        protected void GvTansaction_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        protected void txtAmount_TextChanged(object sender, EventArgs e)
        {

        }

        protected void txtNetAmount_TextChanged(object sender, EventArgs e)
        {

        }

        #region TransportTextChanged

        /// <summary>
        /// Handles a transport edit. Transport is refused, and the box cleared, until the invoice
        /// has at least one line in the database. Otherwise the net is recomputed with the same
        /// branches as TransportTextChangeCode, and focus moves to txtTax.
        /// </summary>
        protected void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                objInternalSalesTransaction.LblInvNo = lblInwardsNo.Text;
                dbGvTran = objInternalSalesTransaction.GridDataTransaction();

                if (dbGvTran.Rows.Count == 0)
                {
                    txtTransport.Text = "";
                    lblheader.Text = "Message";
                    lblMessage.Text = "Please Fill Atleast One Product Record First!";
                    ModalPopupExtenderMsg.Show();
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "Script", "ErrorMessage('" + 0 + "');", true);

                    return;
                }


                if (txtTransport.Text != "")
                {
                    if (txtTax.Text == "")
                    {

                        TotalAmount = Convert.ToDouble(txtTotAmt.Text);
                        Transport = Convert.ToDouble(txtTransport.Text);
                        NetPrice = Convert.ToDouble(TotalAmount + Transport);

                        txtNetAmount.Text = NetPrice.ToString().Trim();


                    }
                    if (txtTax.Text != "" && dpdTax.SelectedItem.Text == "Amount")
                    {
                        TotalAmount = Convert.ToDouble(txtTotAmt.Text);
                        if (txtTransport.Text != "")
                        {
                            Transport = Convert.ToDouble(txtTransport.Text);
                        }
                        else
                        {
                            Transport = 0;
                        }
                        Tax = Convert.ToDouble(txtTax.Text);
                        NetAmount = Convert.ToDouble(TotalAmount + Transport + Tax);
                        txtNetAmount.Text = NetAmount.ToString().Trim();
                    }
                    if (txtTax.Text != "" && dpdTax.SelectedItem.Text == "Percentage")
                    {
                        TotalAmount = Convert.ToDouble(txtTotAmt.Text);
                        if (txtTransport.Text != "")
                        {
                            Transport = Convert.ToDouble(txtTransport.Text);
                        }
                        else
                        {
                            Transport = 0;
                        }
                        Tax = Convert.ToDouble(txtTax.Text);
                        Taxtotal = (TotalAmount + Transport) * Tax / 100;
                        lblTaxAmount.Text = Taxtotal.ToString().Trim();
                        LableValueTax = Convert.ToDouble(lblTaxAmount.Text);
                        NetAmt = Convert.ToDouble(TotalAmount + Transport + LableValueTax);
                        NetAmount = Convert.ToDouble(TotalAmount + Transport + LableValueTax);
                        txtNetAmount.Text = NetAmount.ToString().Trim();

                    }
                }
                if (txtTransport.Text == "")
                {
                    Transport = 0;
                    // A local holds the total in this branch; it carries the same value the other
                    // branches put in TotalAmount.
                    double Totalfun = Convert.ToDouble(txtTotAmt.Text);
                    if (txtTax.Text != "")
                    {
                        if (dpdTax.SelectedItem.Text == "Amount")
                        {
                            Tax = Convert.ToDouble(txtTax.Text);
                            NetAmount = Convert.ToDouble(Totalfun + Transport + Tax);
                            lblTaxAmount.Text = Tax.ToString();
                            txtNetAmount.Text = NetAmount.ToString().Trim();
                        }
                        if (dpdTax.SelectedItem.Text == "Percentage")
                        {
                            Tax = Convert.ToDouble(txtTax.Text);
                            Taxtotal = (Totalfun + Transport) * Tax / 100;
                            lblTaxAmount.Text = Taxtotal.ToString().Trim();
                            LableValueTax = Convert.ToDouble(lblTaxAmount.Text);
                            NetAmt = Convert.ToDouble(Totalfun + Transport + LableValueTax);
                            NetAmount = Convert.ToDouble(Totalfun + Transport + LableValueTax);
                            txtNetAmount.Text = NetAmount.ToString().Trim();
                        }
                    }
                }
                if (txtTransport.Text == "" && txtTax.Text == "")
                {
                    lblTaxAmount.Text = "";
                    TotalAmount = Convert.ToDouble(txtTotAmt.Text);
                    NetPrice = Convert.ToDouble(TotalAmount);
                    txtNetAmount.Text = NetPrice.ToString().Trim();
                }

                txtTax.Focus();

            }
            catch (Exception ex)
            {

                lblError.Text = ex.Message;
            }
        }

        #endregion


        /// <summary>
        /// Enables the tax type list only while txtTax has text. With no lines yet, the tax is
        /// cleared, the list disabled and a message shown. Otherwise the net is recomputed as in
        /// TaxTextChangeCode: tax 5 as "Percentage" on a total of 1000 and transport of 100 gives
        /// 1155.
        /// </summary>
        protected void txtTax_TextChanged(object sender, EventArgs e)
        {
            if (txtTax.Text == "")
            {
                dpdTax.Enabled = false;
            }
            else
            {
                dpdTax.Enabled = true;
            }


            objInternalSalesTransaction.LblInvNo = lblInwardsNo.Text;
            dbGvTran = objInternalSalesTransaction.GridDataTransaction();

            // The line check comes after the enable step, so with no lines the list ends up
            // disabled even when tax text was typed.
            if (dbGvTran.Rows.Count == 0)
            {
                txtTax.Text = "";
                dpdTax.Enabled = false;
                lblheader.Text = "Message";
                lblMessage.Text = "Please Fill Atleast One Product Record First!";
                ModalPopupExtenderMsg.Show();
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "Script", "ErrorMessage('" + 0 + "');", true);

                return;
            }

            if (dpdTax.SelectedItem.Text == "Amount" && txtTax.Text != "")
            {
                TotalAmount = Convert.ToDouble(txtTotAmt.Text);
                if (txtTransport.Text != "")
                {
                    Transport = Convert.ToDouble(txtTransport.Text);
                }
                else
                {
                    Transport = 0;
                }
                Tax = Convert.ToDouble(txtTax.Text);
                NetAmount = Convert.ToDouble(TotalAmount + Transport + Tax);
                txtNetAmount.Text = NetAmount.ToString().Trim();
            }
            if (dpdTax.SelectedItem.Text == "Percentage" && txtTax.Text != "")
            {
                TotalAmount = Convert.ToDouble(txtTotAmt.Text);
                if (txtTransport.Text != "")
                {
                    Transport = Convert.ToDouble(txtTransport.Text);
                }
                else
                {
                    Transport = 0;
                }
                Tax = Convert.ToDouble(txtTax.Text);
                Taxtotal = (TotalAmount + Transport) * Tax / 100;
                lblTaxAmount.Text = Taxtotal.ToString().Trim();
                LableValueTax = Convert.ToDouble(lblTaxAmount.Text);
                NetAmt = Convert.ToDouble(TotalAmount + Transport + LableValueTax);
                NetAmount = Convert.ToDouble(TotalAmount + Transport + LableValueTax);
                txtNetAmount.Text = NetAmount.ToString().Trim();
            }
            if (txtTax.Text == "")
            {
                lblTaxAmount.Text = "";
                TotalAmount = Convert.ToDouble(txtTotAmt.Text);
                if (txtTransport.Text != "")
                {
                    Transport = Convert.ToDouble(txtTransport.Text);
                }
                else
                {
                    Transport = 0;
                }
                NetPrice = Convert.ToDouble(TotalAmount + Transport);
                txtNetAmount.Text = NetPrice.ToString().Trim();
            }

            if (txtTransport.Text == "" && txtTax.Text == "")
            {
                lblTaxAmount.Text = "";
                TotalAmount = Convert.ToDouble(txtTotAmt.Text);
                NetPrice = Convert.ToDouble(TotalAmount);
                txtNetAmount.Text = NetPrice.ToString().Trim();
            }
        }

        protected void dpdTax_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The block below covers a filled transport with "Percentage". DpdTaxSelectedIndexChangeCode
            // then recomputes the net for whichever type is chosen, with or without transport.
            if (txtTransport.Text != "")
            {
                if (dpdTax.SelectedItem.Text == "Percentage")
                {
                    // These locals hide the fields of the same names, so the class fields keep
                    // their earlier values during this block.
                    double Total = Convert.ToDouble(txtTotAmt.Text);
                    double Transport = Convert.ToDouble(txtTransport.Text);
                    double Tax = Convert.ToDouble(txtTax.Text);
                    double Taxtotal = (Total + Transport) * Tax / 100;
                    lblTaxAmount.Text = Taxtotal.ToString().Trim();
                    double LableValueTax = Convert.ToDouble(lblTaxAmount.Text);
                    double TotalNet = Convert.ToDouble(Total + Transport + LableValueTax);
                    txtNetAmount.Text = TotalNet.ToString().Trim();

                }
            }
            DpdTaxSelectedIndexChangeCode();
        }

        /// <summary>
        /// Only reports the "Select" item; btnSave_Click reads the branch value later.
        /// </summary>
        protected void dpdToBranch_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblError.Text = "";
            if (dpdToBranch.SelectedItem.Text == "Select")
            {
                lblError.Text = "Please Select a Branch Name";
            }

        }

        /// <summary>
        /// Filters the master rows in memory by date prefix, branch name or both. The two inputs
        /// select exactly one of four cases: both, date only, branch only, or neither, in which
        /// case the full list is reloaded. Each filtered case refetches all rows from
        /// InitialDetails, picks the matches with a DataTable filter, copies them into a
        /// string-typed table and binds it. With no match the grid is emptied and "No Record
        /// Found....." goes to lblError1.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                lblError1.Text = "";

                string StrSearch = "";
                // Single quotes are doubled so they stay inside the quoted filter literal. The
                // trailing % makes the date a prefix match, so typed text T matches every
                // InwardsDate that starts with T.
                string InwardsDate = txtInwardsDateSearch.Text.Trim().Replace("'", "''") + "%";
                // The branch is compared by its display text against the BranchName column; with
                // no wildcard, LIKE has to match the whole name.
                string dpdToBranchSearch1 = dpdToBranchSearch.SelectedItem.Text.ToString().Trim().Replace("'", "''");



                if (txtInwardsDateSearch.Text.Trim() != "" && dpdToBranchSearch.SelectedItem.Text != "Select")
                {

                    StrSearch = "InwardsDate like '" + InwardsDate + "' and BranchName like '" + dpdToBranchSearch1 + "' ";

                    // Rows come from InitialDetails, not from the cached dtblGV, and dtblGV is
                    // left unchanged, so a later header sort works on the full list again.
                    DataTable dt = objInternalSalesTransaction.InitialDetails();
                    if (dt != null)
                    {
                        if (dt.Rows.Count > 0)
                        {
                            DataRow[] drow = dt.Select(StrSearch);
                            if (drow.Length > 0)
                            {
                                // A fresh table whose columns are all strings; the filter results
                                // are copied into it before binding.
                                DataTable tempDT = new DataTable();

                                tempDT.Columns.Add("BranchName", typeof(System.String));
                                tempDT.Columns.Add("InwardsId", typeof(System.String));
                                tempDT.Columns.Add("BranchID", typeof(System.String));
                                tempDT.Columns.Add("InwardsDate", typeof(System.String));
                                tempDT.Columns.Add("TotalAmt", typeof(System.String));
                                tempDT.Columns.Add("Transport", typeof(System.String));
                                tempDT.Columns.Add("Tax", typeof(System.String));
                                tempDT.Columns.Add("NetAmount", typeof(System.String));
                                tempDT.Columns.Add("TaxType", typeof(System.String));
                                tempDT.Columns.Add("PaymentMode", typeof(System.String));
                                tempDT.Columns.Add("BankName", typeof(System.String));
                                tempDT.Columns.Add("BankBranchName", typeof(System.String));
                                tempDT.Columns.Add("ChequeNo", typeof(System.String));
                                tempDT.Columns.Add("ChequeDate", typeof(System.String));

                                for (int loop = 0; loop < drow.Length; loop++)
                                {
                                    // Copies the fourteen columns by position. InitialDetails
                                    // must return them in the same order as the column names added
                                    // above.
                                    tempDT.Rows.Add(drow[loop][0], drow[loop][1], drow[loop][2], drow[loop][3], drow[loop][4], drow[loop][5], drow[loop][6], drow[loop][7], drow[loop][8], drow[loop][9], drow[loop][10], drow[loop][11], drow[loop][12], drow[loop][13]);

                                }
                                GvMaster.DataSource = tempDT;
                                GvMaster.DataBind();
                            }
                            else
                            {
                                lblError1.Text = "No Record Found.....";
                                GvMaster.DataSource = null;
                                GvMaster.DataBind();
                            }
                        }
                    }
                }
                if (txtInwardsDateSearch.Text.Trim() != "" && dpdToBranchSearch.SelectedItem.Text == "Select")
                {
                    StrSearch = "InwardsDate like '" + InwardsDate + "' ";
                    DataTable dt = objInternalSalesTransaction.InitialDetails();
                    if (dt != null)
                    {
                        if (dt.Rows.Count > 0)
                        {
                            DataRow[] drow = dt.Select(StrSearch);
                            if (drow.Length > 0)
                            {
                                DataTable tempDT = new DataTable();

                                tempDT.Columns.Add("BranchName", typeof(System.String));
                                tempDT.Columns.Add("InwardsId", typeof(System.String));
                                tempDT.Columns.Add("BranchID", typeof(System.String));
                                tempDT.Columns.Add("InwardsDate", typeof(System.String));
                                tempDT.Columns.Add("TotalAmt", typeof(System.String));
                                tempDT.Columns.Add("Transport", typeof(System.String));
                                tempDT.Columns.Add("Tax", typeof(System.String));
                                tempDT.Columns.Add("NetAmount", typeof(System.String));
                                tempDT.Columns.Add("TaxType", typeof(System.String));
                                tempDT.Columns.Add("PaymentMode", typeof(System.String));
                                tempDT.Columns.Add("BankName", typeof(System.String));
                                tempDT.Columns.Add("BankBranchName", typeof(System.String));
                                tempDT.Columns.Add("ChequeNo", typeof(System.String));
                                tempDT.Columns.Add("ChequeDate", typeof(System.String));

                                for (int loop = 0; loop < drow.Length; loop++)
                                {
                                    tempDT.Rows.Add(drow[loop][0], drow[loop][1], drow[loop][2], drow[loop][3], drow[loop][4], drow[loop][5], drow[loop][6], drow[loop][7], drow[loop][8], drow[loop][9], drow[loop][10], drow[loop][11], drow[loop][12], drow[loop][13]);

                                }
                                GvMaster.DataSource = tempDT;
                                GvMaster.DataBind();
                            }
                            else
                            {
                                lblError1.Text = "No Record Found.....";
                                GvMaster.DataSource = null;
                                GvMaster.DataBind();
                            }
                        }
                    }
                }

                if (dpdToBranchSearch.SelectedItem.Text != "Select" && txtInwardsDateSearch.Text.Trim() == "")
                {
                    StrSearch = "BranchName like '" + dpdToBranchSearch1 + "' ";
                    DataTable dt = objInternalSalesTransaction.InitialDetails();
                    if (dt != null)
                    {
                        if (dt.Rows.Count > 0)
                        {
                            DataRow[] drow = dt.Select(StrSearch);
                            if (drow.Length > 0)
                            {
                                DataTable tempDT = new DataTable();

                                tempDT.Columns.Add("BranchName", typeof(System.String));
                                tempDT.Columns.Add("InwardsId", typeof(System.String));
                                tempDT.Columns.Add("BranchID", typeof(System.String));
                                tempDT.Columns.Add("InwardsDate", typeof(System.String));
                                tempDT.Columns.Add("TotalAmt", typeof(System.String));
                                tempDT.Columns.Add("Transport", typeof(System.String));
                                tempDT.Columns.Add("Tax", typeof(System.String));
                                tempDT.Columns.Add("NetAmount", typeof(System.String));
                                tempDT.Columns.Add("TaxType", typeof(System.String));
                                tempDT.Columns.Add("PaymentMode", typeof(System.String));
                                tempDT.Columns.Add("BankName", typeof(System.String));
                                tempDT.Columns.Add("BankBranchName", typeof(System.String));
                                tempDT.Columns.Add("ChequeNo", typeof(System.String));
                                tempDT.Columns.Add("ChequeDate", typeof(System.String));

                                for (int loop = 0; loop < drow.Length; loop++)
                                {
                                    tempDT.Rows.Add(drow[loop][0], drow[loop][1], drow[loop][2], drow[loop][3], drow[loop][4], drow[loop][5], drow[loop][6], drow[loop][7], drow[loop][8], drow[loop][9], drow[loop][10], drow[loop][11], drow[loop][12], drow[loop][13]);

                                }
                                GvMaster.DataSource = tempDT;
                                GvMaster.DataBind();
                            }
                            else
                            {
                                lblError1.Text = "No Record Found.....";
                                GvMaster.DataSource = null;
                                GvMaster.DataBind();
                            }
                        }
                    }
                }

                // With neither filter set, the full list and the page selector are reloaded.
                if (dpdToBranchSearch.SelectedItem.Text == "Select" && txtInwardsDateSearch.Text.Trim() == "")
                {
                    InitialDetails();
                }



            }
            catch (Exception ex)
            {
                if (Session["UserId"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Clears both search inputs, puts the branch list back on "Select" and reloads the full
        /// master list.
        /// </summary>
        protected void btnReset_Click(object sender, EventArgs e)
        {
            lblError1.Text = "";
            txtInwardsDateSearch.Text = "";
            dpdToBranchSearch.SelectedIndex = dpdToBranchSearch.Items.IndexOf(dpdToBranchSearch.Items.FindByText("Select"));
            InitialDetails();
        }
        /// <summary>
        /// Shows the cheque panel only for "Cheque". Any other mode hides it and clears the bank
        /// and cheque boxes, so btnSave_Click then sends empty strings for them.
        /// </summary>
        protected void dpdPaymentMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (dpdPaymentMode.SelectedItem.Text == "Cheque")
            {
                PanelCheque.Visible = true;
            }
            else
            {
                PanelCheque.Visible = false;
                txtBankName.Text = "";
                txtBranchName.Text = "";
                txtChequeNo.Text = "";
                txtChequeDate.Text = "";
                PanelCheque.Visible = false;
            }
        }

        #endregion

    }

}
