/*
 * Lists supplier payments in a grid and edits them in a modal popup, passing form values to a
 * PaymentClass object that runs the queries and saves. The grid's current table and the popup's
 * add or edit mode are kept in ViewState, so sorting and saving work across postbacks. Choosing an
 * inward, either by typing its id or selecting a grid row, loads the inward amount and the total
 * already received. Typing an amount then recomputes the total and balance from that stored
 * baseline. Save validates the form, chooses between update and insert, saves, and reloads the
 * grid.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using LorvaFenLib;


namespace LorvaFen
{
    public partial class Payments : System.Web.UI.Page
    {
        /// <summary>
        /// Recreated with each page instance, so nothing set on it lasts past one request. Every
        /// handler copies form values into its properties before calling one of its query or save
        /// methods.
        /// </summary>
        PaymentClass oPaymentClass = new PaymentClass();
        /// <summary>
        /// The last table bound to the grid, kept in ViewState so GV_Sorting can sort it on a later
        /// postback without querying again. Loads and searches replace it; Date_Click binds a
        /// separate table and leaves this one as it was.
        /// </summary>
        private DataTable dtblGV { get { return (DataTable)ViewState["dtblGV"]; } set { ViewState["dtblGV"] = value; } }
        private DataTable dtblDetails;
        private static SqlCommand cmdGV;
        private static string strFilterOptions;
        /// <summary>
        /// The popup's mode: "A" for add, set on first load and by the add, cancel and close
        /// handlers, or "E" for edit, set by btnEdit_Click. btnSave_Click saves only in these two
        /// modes. Delete does not use it.
        /// </summary>
        private string flgAED { get { return (string)ViewState["flgAED"]; } set { ViewState["flgAED"] = value; } }
        /// <summary>
        /// The direction for the next sort. A false or missing value gives ascending.
        /// ConvertSortDirectionToSql stores the opposite after each sort, so clicking the same
        /// header again switches between ASC and DESC.
        /// </summary>
        private Boolean flgSortDir { get { return ViewState["flgSortDir"] != null && (bool)ViewState["flgSortDir"]; } set { ViewState["flgSortDir"] = value; } }
        private static Boolean flgTextCase;
        /// <summary>
        /// Holds the result of validation(): 'N' when every check passed, 'Y' when one failed.
        /// </summary>
        private char valid;
        private static string sBalanceAmount;
        /// <summary>
        /// The amount already received on the inward before the payment being typed, kept as text.
        /// txtAmountGiven_TextChanged adds the typed amount to it. It is set by the inward lookup,
        /// by a grid selection, or in edit mode by the row's total minus that row's own payment.
        /// </summary>
        private string sTotalAmtReceived { get { return (string)ViewState["sTotalAmtReceived"]; } set { ViewState["sTotalAmtReceived"] = value; } }

        /// <summary>
        /// Reloads the full payment list into the grid and refills the popup's supplier list. The
        /// form is not cleared while the session payments flag is "Y", so the values Page_Load
        /// loaded for that inward remain. SetPageSize runs after DataBind because it reads
        /// GV.PageCount, which reflects the rows just bound.
        /// </summary>
        protected void InitialDetails()
        {
            try
            {
                if (Session["FlgPayments"] != "Y")
                {
                    
                    blank_fields();
                }

                dtblGV = oPaymentClass.InitialDetails();
                GV.DataSource = dtblGV;
                GV.DataBind();
                SetPageSize();

                SupplierName();

            }
            catch (Exception ex)
            {
                // A missing UserID means the session has ended, so the user is sent to login.
                // Otherwise the exception text appears above the grid. The other catch blocks
                // follow the same pattern.
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }


        /// <summary>
        /// First-load setup. It puts the form in add mode and fills the rows-per-page list with 5,
        /// 10 and so on up to 50, ten entries in all. Page_Load calls it only on the first,
        /// non-postback request.
        /// </summary>
        protected void FillDPD()
        {
            try
            {
                flgAED = "A";
                SetPageSize();
                for (int i = 5; i <= 50; i += 5)
                {
                    dpdRC.Items.Add(i.ToString());
                }
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }


        /// <summary>
        /// Rebuilds the go-to-page list as a blank entry followed by 1 through PageCount, and
        /// selects the blank entry so that picking any number counts as a change. For example, 23
        /// rows at 10 per page give PageCount 3 and the items "", "1", "2", "3".
        /// </summary>
        protected void SetPageSize()
        {
            try
            {
                dpdGTP.Items.Clear();
                dpdGTP.Items.Add("");
                for (int i = 1; i <= GV.PageCount; i++)
                {
                    dpdGTP.Items.Add(i.ToString());
                }
                dpdGTP.Text = "";
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Resets every popup input to empty and both drop-downs to "Select". If no item has that
        /// text, FindByText returns null, IndexOf gives -1, and the selection is cleared. It leaves
        /// flgAED and lblflg unchanged, so callers set the mode themselves.
        /// </summary>
        protected void blank_fields()
        {
            dpdPaymentMode.SelectedIndex = dpdPaymentMode.Items.IndexOf(dpdPaymentMode.Items.FindByText("Select"));
            dpdSupplierName.SelectedIndex = dpdSupplierName.Items.IndexOf(dpdSupplierName.Items.FindByText("Select"));
            txtDate.Text = "";
            txtAmount.Text = "";
            txtAmountGiven.Text = "";
            txtBalanceAmount.Text = "";
            txtTotalAmountReceived.Text = "";
            txtBankName.Text = "";
            txtBranchName.Text = "";
            txtChequeNo.Text = "";
            txtChequeDate.Text = "";
            txtChequeAmount.Text = "";
            lblError.Text = "";
            lblPaymentId.Text = "";            
            txtInwardsId.Text = "";
            flgTextCase = false;
        }


        /// <summary>
        /// On every request it checks the login, copies the branch id into a label, and sends
        /// headers that stop the browser and proxies from storing the page, so it is always fetched
        /// fresh. The setup that follows runs on the first request only.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");

                lblBranchId.Text = Session["BranchID"].ToString().Trim();
                Response.Cache.SetExpires(DateTime.Now.AddDays(-1));
                Response.Cache.SetValidUntilExpires(false);
                Response.Cache.SetRevalidation(HttpCacheRevalidation.AllCaches);
                Response.Cache.SetCacheability(HttpCacheability.NoCache);
                Response.Cache.SetNoStore();
                // Response.Expires is in minutes, so -1441 places expiry one day and one minute in
                // the past.
                Response.Expires = -1441;
                Response.ExpiresAbsolute = System.DateTime.Now.AddDays(-1);
                Response.AppendHeader("pragma", "no-cache");
                Response.CacheControl = "No-cache";
                Response.AddHeader("cache-control", "no-store, no-cache, must-revalidate");

                if (Session["UserID"] == null) Response.Redirect("~/login.aspx", false);

                if (!this.Page.IsPostBack)
                {
                    // The route where a payment is opened for an inward held in the session. The
                    // inward's amounts are loaded before InitialDetails, which keeps them because
                    // the flag is still "Y". Setting amount given to "0" marks this route for the
                    // check below.
                    if (Session["FlgPayments"] == "Y")
                    {

                        txtInwardsId.Text = Session["InwardsId"].ToString().Trim();
                        txtInwardsId.Enabled = true;
                        txtAmountGiven.Text = "0";
                        // Called directly with null arguments, which the handler does not use. It
                        // also opens the popup.
                        txtInwardId_TextChanged(null, null);
                    }

                    InitialDetails();
                    // Set after InitialDetails, so the date field starts at today even when the
                    // form was just cleared.
                    txtDate.Text = DateTime.Now.ToString("dd-MMM-yyyy");
                    SupplierNameSearchSelection();
                    FillDPD();
                    // On a first load this is true only on the session route above, because
                    // blank_fields otherwise leaves the field empty. It replaces the balance
                    // loaded by the inward lookup with the full inward amount.
                    if (txtAmountGiven.Text == "0")
                    {
                        txtBalanceAmount.Text = txtAmount.Text.Trim();
                    }
                }
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx", false);
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Checks the popup fields in order and stops at the first failure, writing its message to
        /// lblError and focusing that field. It returns 'Y' when a check failed and 'N' when all
        /// checks pass.
        /// </summary>
        protected char validation()
        {
           if (txtDate.Text.Trim() == "")
            {
                lblError.Text = "Enter the Date!";
                txtDate.Focus();
                return 'Y';
            }
            else if (txtInwardsId.Text.Trim() == "")
            {
                lblError.Text = "Enter Inward Id!";
                txtInwardsId.Focus();
                return 'Y';
            }
            else if (Convert.ToDouble((txtTotalAmountReceived.Text.Trim())) > Convert.ToDouble((txtAmount.Text.Trim())))
            {
                lblError.Text = "Total received Amount Should not be greater than Total Amount!";
                txtAmount.Focus();
                return 'Y';
            }
            else if (txtAmountGiven.Text.Trim() == "")
            {
                lblError.Text = "Enter Proper Amount Received!";
                txtAmountGiven.Focus();
                return 'Y';
            }
            else if ((dpdPaymentMode.Text.Trim() == "Cheque") && ((txtBankName.Text.Trim() == "") || (txtBranchName.Text.Trim() == "") || (txtChequeNo.Text.Trim() == "") || (txtChequeDate.Text.Trim() == "") || (txtChequeAmount.Text.Trim() == "")))
            {
                lblError.Text = "Enter Bank Details!";
                txtBankName.Focus();
                return 'Y';
            }
            else
            {

                return 'N';
            }
        }
        

        /// <summary>
        /// Returns 'U' only when both ChkRecords and ChkPayment return rows, and 'I' in every other
        /// case. Both queries take no arguments, so any input they use comes from the properties
        /// btnSave_Click sets before calling this.
        /// </summary>
        protected char UpdateORInsert()
        {
            DataTable dtbl = oPaymentClass.ChkRecords();
            if (dtbl.Rows.Count > 0)
            {
                DataTable dtblPsts = oPaymentClass.ChkPayment();

                if (dtblPsts.Rows.Count > 0)
                    return 'U'; 
                else
                    return 'I';
            }
            else
                return 'I';

        }

        /// <summary>
        /// Copies every popup field into oPaymentClass, validates them, and saves only in add or
        /// edit mode. The payment id is copied only in edit mode. lblflg carries "1" after a grid
        /// selection.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            int flgPsts;
            try
            {
                if (flgAED == "E")
                {
                    oPaymentClass.LblPaymentId = lblPaymentId.Text.Trim();
                }
                oPaymentClass.FAED = flgAED;
                oPaymentClass.flg = lblflg.Text;
                oPaymentClass.TxtInwardsId = txtInwardsId.Text.Trim();
                oPaymentClass.TxtDate = txtDate.Text.Trim();
                oPaymentClass.TxtAmount = txtAmount.Text.Trim();
                oPaymentClass.DpdSupplierName = dpdSupplierName.SelectedValue.Trim();             
                oPaymentClass.TxtAmountGiven = txtAmountGiven.Text.Trim();
                oPaymentClass.TxtBalanceAmount = txtBalanceAmount.Text.Trim();
                oPaymentClass.TxtTotalAmountReceived = txtTotalAmountReceived.Text.Trim();
                oPaymentClass.DpdPaymentMode = dpdPaymentMode.SelectedValue;                
                oPaymentClass.TxtBankName = txtBankName.Text.Trim();
                oPaymentClass.TxtBranchName = txtBranchName.Text.Trim();
                oPaymentClass.TxtChequeNo = txtChequeNo.Text.Trim();
                oPaymentClass.TxtChequeDate = txtChequeDate.Text.Trim();
                oPaymentClass.TxtChequeAmount = txtChequeAmount.Text.Trim();
                oPaymentClass.LUser = Session["UserID"].ToString().Trim();

                valid = validation();
                if (valid == 'N')
                {
                    if (flgAED == "E" || flgAED == "A")
                    {
                        // Must run after the properties above are set, because the check queries
                        // read the object's state.
                        oPaymentClass.FlgUORI = UpdateORInsert();
                        flgPsts = oPaymentClass.AddEditDeleteRecord();

                        // Rebinds the grid to the supplier chosen in the search drop-down,
                        // whatever the save returned. On success, InitialDetails below replaces
                        // this with the full list.
                        displaySearchSupplierRecord();

                        // A status of 1 means the save succeeded. The grid reloads, the form
                        // clears, the popup closes, and the session flag drops to "N" so later
                        // loads clear the form again.
                        if (flgPsts == 1)
                        {
                            InitialDetails();
                            lblError.Text = "Saved Succesfully !";
                            blank_fields();
                            ModalPopupExtender1.Hide();
                            if (Session["FlgPayments"] == "Y")
                            {
                                Session["FlgPayments"] = "N";
                            }

                            if (flgAED == "E")
                            {
                                blank_fields();
                                ModalPopupExtender1.Hide();                                
                            }
                        }
                    }
                    else lblError.Text = "Record Exist!";
                }
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError.Text = ex.Message.ToString().Trim();
            }
        }


        /// <summary>
        /// Fills the popup from the clicked row's cells and depends on the grid's column order: 2
        /// inward id, 3 supplier, 4 date, 5 amount, 6 amount given, 7 balance, 8 total received, 9
        /// mode, and 10 to 14 bank, branch, cheque number, cheque date and cheque amount. Empty
        /// cells render as &amp;nbsp;, which is stripped out. Save is hidden until
        /// txtAmountGiven_TextChanged shows it again.
        /// </summary>
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                flgAED = "E";                
                lblRecord.Text = "View Record";               
                ImageButton btnEdit = sender as ImageButton;
                GridViewRow row = (GridViewRow)btnEdit.NamingContainer;
                // Reads the id from the grid's data keys, which must include PaymentId.
                lblPaymentId.Text = GV.DataKeys[row.RowIndex]["PaymentId"].ToString().Trim();                
                txtInwardsId.Text = row.Cells[2].Text.Trim().Replace("&nbsp;", "");
                txtDate.Text = row.Cells[4].Text.Trim().Replace("&nbsp;", "");
                String supplierName = row.Cells[3].Text.Trim();
                dpdSupplierName.SelectedIndex = dpdSupplierName.Items.IndexOf(dpdSupplierName.Items.FindByText(supplierName));
                txtAmount.Text = row.Cells[5].Text.Trim().Replace("&nbsp;", "");                
                txtAmountGiven.Text = row.Cells[6].Text.Trim().Replace("&nbsp;", "");
                txtBalanceAmount.Text = row.Cells[7].Text.Trim().Replace("&nbsp;", "");
                // Example for the next step: a total of 800 that includes this payment of 300
                // leaves a baseline of 500, so retyping the payment as 400 later gives 900.
                txtTotalAmountReceived.Text = row.Cells[8].Text.Trim().Replace("&nbsp;", "");
                // The total as it stood before this payment, so that a changed amount takes its place.
                sTotalAmtReceived = (Convert.ToDouble(txtTotalAmountReceived.Text) - Convert.ToDouble(txtAmountGiven.Text)).ToString();
                dpdPaymentMode.SelectedIndex = dpdPaymentMode.Items.IndexOf(dpdPaymentMode.Items.FindByText(row.Cells[9].Text.Trim().Replace("&nbsp;", "")));
                txtBankName.Text = row.Cells[10].Text.Trim().Replace("&nbsp;", "");
                txtBranchName.Text = row.Cells[11].Text.Trim().Replace("&nbsp;", "");
                txtChequeNo.Text = row.Cells[12].Text.Trim().Replace("&nbsp;", "");
                txtChequeDate.Text = row.Cells[13].Text.Trim().Replace("&nbsp;", "");
                txtChequeAmount.Text = row.Cells[14].Text.Trim().Replace("&nbsp;", "");
                // Runs after the bank fields are filled. For a non-cheque row it clears and
                // disables the values just loaded.
                dpdPaymentMode_SelectedIndexChanged(null, null);
                Panel1.Visible = true;
                btnSave.Visible = false;
                ModalPopupExtender1.Show();
            }
            catch (Exception ee)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ee.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Deletes the clicked row at once with mode "D", without opening the popup or changing
        /// flgAED. The grid reloads only when AddEditDeleteRecord returns more than zero.
        /// </summary>
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                oPaymentClass.FAED = "D";
                ImageButton btndelete = sender as ImageButton;
                GridViewRow row = (GridViewRow)btndelete.NamingContainer;
                lblPaymentId.Text = GV.DataKeys[row.RowIndex]["PaymentId"].ToString().Trim();
                oPaymentClass.LblPaymentId = lblPaymentId.Text.Trim();
                oPaymentClass.LUser = Session["UserID"].ToString().Trim();
                int flgsts = oPaymentClass.AddEditDeleteRecord();
                if (flgsts > 0)
                    InitialDetails();
            }
            catch (Exception ee)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ee.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Queries the full list again instead of reusing dtblGV, so after a search or sort the new
        /// page comes from the unfiltered, unsorted list.
        /// </summary>
        protected void PageIndexing(int iPageIndex)
        {
            try
            {
                GV.PageIndex = iPageIndex;
                dtblGV = oPaymentClass.InitialDetails();
                GV.DataSource = dtblGV;
                GV.DataBind();
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }


        protected void GV_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            try
            {
                PageIndexing(e.NewPageIndex);
            }
            catch (Exception ex)
            {
                if (Session["UserId"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Ignores the direction the grid supplies and uses flgSortDir instead, sorting dtblGV
        /// through a DataView on the clicked column. The view is bound directly, so the order lasts
        /// until the next rebind.
        /// </summary>
        protected void GV_Sorting(object sender, GridViewSortEventArgs e)
        {
            DataView dv;
            try
            {
                if (flgSortDir == true)
                    e.SortDirection = SortDirection.Descending;
                else
                    e.SortDirection = SortDirection.Ascending;

                dv = new DataView(dtblGV);
                // For example, the column "Amount" with ascending order gives the sort string
                // "Amount ASC".
                dv.Sort = e.SortExpression + " " + ConvertSortDirectionToSql(e.SortDirection);

                GV.DataSource = dv;
                GV.DataBind();
            }
            catch (Exception ex)
            {
                if (Session["UserId"] == null) Response.Redirect("~/login.aspx", false);
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        /// <summary>
        /// Converts the direction into the keyword DataView.Sort expects. It also stores the
        /// opposite direction for the next sort: after ASC, flgSortDir becomes true, so the next
        /// sort is DESC.
        /// </summary>
        private string ConvertSortDirectionToSql(SortDirection sortDirection)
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

        protected void dpdGTP_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The list is 1-based and the grid index is 0-based, so "3" moves to index 2.
                // Choosing the blank entry makes Convert.ToInt16 throw, and the catch shows the
                // error.
                PageIndexing(Convert.ToInt16(dpdGTP.Text.Trim()) - 1);
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        protected void dpdRC_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Set before InitialDetails binds, so the PageCount read by SetPageSize uses the
                // new size.
                GV.PageSize = Convert.ToInt16(dpdRC.Text.Trim());
                InitialDetails();
                SetPageSize();
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
       
        /// <summary>
        /// Filters the grid by the typed inward id and stores the result in dtblGV, so later sorts
        /// apply to these results.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                lblError.Text = "";
                oPaymentClass.TxtInwardsIdSrch = txtInwardsIdSrch.Text.Trim();
                dtblGV = oPaymentClass.SearchRecord();
                GV.DataSource = dtblGV;
                GV.DataBind();
            }
            catch (Exception ex)
            {
                if (Session["UserId"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Clears the popup, returns it to add mode and hides it. btnClose_Click does the same.
        /// </summary>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                blank_fields();
                flgAED = "A";
                ModalPopupExtender1.Hide();
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Opens an empty popup in add mode.
        /// </summary>
        protected void lbAddRec_Click(object sender, EventArgs e)
        {
            try
            {
                blank_fields();
                flgAED = "A";
                lblRecord.Text = "Add Record";
                ModalPopupExtender1.Show();
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        protected void btnClose_Click(object sender, EventArgs e)
        {
            try 
            {
                blank_fields();
                flgAED = "A";
                ModalPopupExtender1.Hide();
            }
            catch (Exception ex)
            {
                if (Session["UserId"] == null) Response.Redirect("~/login.aspx");
                lblError.Text = ex.Message.ToString().Trim();
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        { 
        }
  
        /// <summary>
        /// Clears the error label and the popup's inward id, then shows the full list. The search
        /// boxes keep their text.
        /// </summary>
        protected void btnReset_Click(object sender, EventArgs e)
        {
            //Code to Display All
            lblError1.Text = "";
            txtInwardsId.Text = "";
            InitialDetails();
        }

        /// <summary>
        /// Binds supplier names as text and SupplierID as value, then puts "Select" with value "0"
        /// at the top. Saving with "Select" still chosen passes "0" as the supplier.
        /// </summary>
        public void SupplierName()
        {
           DataTable dtbl = oPaymentClass.GetSupplierName();
            dpdSupplierName.DataSource = dtbl;
            dpdSupplierName.DataTextField = "SupplierName";
            dpdSupplierName.DataValueField = "SupplierID";
            dpdSupplierName.DataBind();
            dpdSupplierName.Items.Insert(0, new ListItem("Select", "0"));
        }

        /// <summary>
        /// Same binding for the search drop-down. Its "Select" entry filters by "0".
        /// </summary>
        public void SupplierNameSearchSelection()
        {
            DataTable dtbl = oPaymentClass.GetSupplierName();
            dpdSupplierNameSelection.DataSource = dtbl;
            dpdSupplierNameSelection.DataTextField = "SupplierName";
            dpdSupplierNameSelection.DataValueField = "SupplierID";
            dpdSupplierNameSelection.DataBind();
            dpdSupplierNameSelection.Items.Insert(0, new ListItem("Select", "0"));
        }


        /// <summary>
        /// Cheque mode enables the bank fields. Any other mode clears and disables them, so a
        /// non-cheque save sends empty bank details.
        /// </summary>
        protected void dpdPaymentMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (dpdPaymentMode.SelectedValue == "Cheque")
            {
                txtBankName.Enabled = true;
                txtBranchName.Enabled = true;
                txtChequeNo.Enabled = true;
                txtChequeDate.Enabled = true;
                txtChequeAmount.Enabled = true;
            }
            else
            {
                txtBankName.Text = "";
                txtBranchName.Text = "";
                txtChequeNo.Text = "";
                txtChequeDate.Text = "";
                txtChequeAmount.Text = "";
                txtBankName.Enabled = false;
                txtBranchName.Enabled = false;
                txtChequeNo.Enabled = false;
                txtChequeDate.Enabled = false;
                txtChequeAmount.Enabled = false;
            }

        }

        /// <summary>
        /// Looks up the typed inward. The first query gives the supplier id in column 0 and the
        /// inward amount in column 1; if it returns no rows, only an error is shown. The popup is
        /// shown before the try so it stays open even when the lookup fails.
        /// </summary>
        protected void txtInwardId_TextChanged(object sender, EventArgs e)
        {
            ModalPopupExtender1.Show();
            try
            {
                oPaymentClass.TxtInwardsId = txtInwardsId.Text.Trim();
                DataTable dtblOB = oPaymentClass.GetAmountDetails();


                if (dtblOB.Rows.Count > 0)
                {
                    lblError.Text = "";

                    lblSupplierID.Text = dtblOB.Rows[0][0].ToString().Trim();
                    txtAmount.Text = dtblOB.Rows[0][1].ToString().Trim();

                    DataTable dtblPayments = oPaymentClass.GetInwardIdDetails();

                    // Rows here mean earlier payments exist, and columns 1 and 2 give the balance
                    // and the total received. With none, the balance is the full amount and the
                    // total is 0; for example, an amount of 1000 gives a balance of 1000 and a
                    // total of 0.
                    if (dtblPayments.Rows.Count > 0)
                    {
                        txtBalanceAmount.Text = dtblPayments.Rows[0][1].ToString().Trim();
                        txtTotalAmountReceived.Text = dtblPayments.Rows[0][2].ToString().Trim();
                    }
                    else
                    {
                        txtBalanceAmount.Text = txtAmount.Text.Trim();
                        txtTotalAmountReceived.Text = "0";
                    }

                    sBalanceAmount = txtBalanceAmount.Text.Trim();
                    // This becomes the baseline that txtAmountGiven_TextChanged adds the typed
                    // amount to.
                    sTotalAmtReceived = txtTotalAmountReceived.Text.Trim();
                }
                else
                {
                    lblError.Text = "Inward ID is Wrong!";
                }
            }

            catch (Exception ex)
            {
                if (Session["UserId"] == null) Response.Redirect("~/login.aspx");
                lblError.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Recomputes from the baseline: the total is sTotalAmtReceived plus the amount given, and
        /// the balance is the amount minus that total. Example: an amount of 1000, a baseline of
        /// 400 and 250 typed give a total of 650 and a balance of 350. Typing 700 instead gives
        /// -100, which hides Save and clears the entry.
        /// </summary>
        protected void txtAmountGiven_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // A displayed total of "0" forces the baseline to zero, whatever an earlier
                // selection stored.
                if (txtTotalAmountReceived.Text.Trim() == "0") sTotalAmtReceived = "0";
                txtTotalAmountReceived.Text = (Convert.ToDouble((sTotalAmtReceived.Trim())) + Convert.ToDouble((txtAmountGiven.Text.Trim()))).ToString().Trim();
                txtBalanceAmount.Text = (Convert.ToDouble((txtAmount.Text.Trim())) - Convert.ToDouble((txtTotalAmountReceived.Text.Trim()))).ToString().Trim();
                if (Convert.ToDouble((txtBalanceAmount.Text.Trim())) < 0)
                {
                    btnSave.Visible = false;
                    lblError.Text = "Check Received Amount!";
                    txtAmountGiven.Text = "";
                    txtAmountGiven.Focus();
                }
                else
                {
                    lblError.Text = "";
                    btnSave.Visible = true;
                }
            }
            catch (Exception ex)
            {
                if (Session["UserId"] == null) Response.Redirect("~/login.aspx");
                lblError.Text = ex.Message.ToString().Trim();
            }
        }


        protected void txtInwardsIdSrch_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Prefills the popup to record a further payment against the selected row's inward. It
        /// copies the inward, supplier, amounts, mode and bank fields, but leaves amount given
        /// blank. It sets lblflg to "1", which btnSave_Click passes on as oPaymentClass.flg.
        /// </summary>
        protected void GV_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblflg.Text = "1";
            txtInwardsId.Text = GV.SelectedRow.Cells[2].Text.Trim().Replace("&nbsp;", "");
            String supplierName = GV.SelectedRow.Cells[3].Text.Trim();
            dpdSupplierName.SelectedIndex = dpdSupplierName.Items.IndexOf(dpdSupplierName.Items.FindByText(supplierName));
            // A blank date cell is replaced with today's date in the same day-month-year format
            // Page_Load uses.
            if (GV.SelectedRow.Cells[4].Text.Trim().Replace("&nbsp;", "") !="") txtDate.Text = GV.SelectedRow.Cells[4].Text.Trim().Replace("&nbsp;", "");
            else txtDate.Text = DateTime.Now.ToString("dd-MMM-yyyy");
            txtAmount.Text = GV.SelectedRow.Cells[5].Text.Trim().Replace("&nbsp;", "");
            txtAmountGiven.Text = "";
            txtBalanceAmount.Text = GV.SelectedRow.Cells[7].Text.Trim().Replace("&nbsp;", "");
            txtTotalAmountReceived.Text = GV.SelectedRow.Cells[8].Text.Trim().Replace("&nbsp;", "");
            // The row's full total becomes the baseline, so a new amount is added on top of
            // everything already received.
            sTotalAmtReceived = txtTotalAmountReceived.Text.Trim();
            String paymentMode = GV.SelectedRow.Cells[9].Text.Trim();
            dpdPaymentMode.SelectedIndex = dpdPaymentMode.Items.IndexOf(dpdPaymentMode.Items.FindByText(paymentMode));
            txtBankName.Text = GV.SelectedRow.Cells[10].Text.Trim().Replace("&nbsp;", "");
            txtBranchName.Text = GV.SelectedRow.Cells[11].Text.Trim().Replace("&nbsp;", "");
            txtChequeNo.Text = GV.SelectedRow.Cells[12].Text.Trim().Replace("&nbsp;", "");
            txtChequeDate.Text = GV.SelectedRow.Cells[13].Text.Trim().Replace("&nbsp;", "");
            txtChequeAmount.Text = GV.SelectedRow.Cells[14].Text.Trim().Replace("&nbsp;", "");
            ModalPopupExtender1.Show();
        }

        /// <summary>
        /// Filters the grid by the value of the search drop-down, which is a SupplierID or "0" for
        /// "Select". btnSave_Click also calls it after each save.
        /// </summary>
        public void displaySearchSupplierRecord()
        {
            try
            {
                lblError.Text = "";
                oPaymentClass.DpdSupplierNameSelection = dpdSupplierNameSelection.SelectedValue.ToString().Trim();
                dtblGV = oPaymentClass.SearchSupplierRecord();
                GV.DataSource = dtblGV;
                GV.DataBind();
            }
            catch (Exception ex)
            {
                if (Session["UserId"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Uses the same SearchSupplierRecord as the drop-down but sets only the typed name.
        /// oPaymentClass is new on each request, so this page does not assign the drop-down's value
        /// during this call.
        /// </summary>
        protected void btnSupplier_Click(object sender, EventArgs e)
        {
            try
            {
                lblError.Text = "";
                oPaymentClass.TxtSupplierNameSrch = txtSupplierNameSrch.Text.Trim();
                dtblGV = oPaymentClass.SearchSupplierRecord();
                GV.DataSource = dtblGV;
                GV.DataBind();
            }
            catch (Exception ex)
            {
                if (Session["UserId"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        protected void dpdSupplierNameSelection_SelectedIndexChanged(object sender, EventArgs e)
        {
            displaySearchSupplierRecord();
        }

        /// <summary>
        /// Searches by the typed date and binds its own table, leaving dtblGV and the go-to-page
        /// list as they were.
        /// </summary>
        protected void Date_Click(object sender, EventArgs e)
        {
            oPaymentClass.TxtSupplierDateSrch = txtSupplierDateSrch.Text.Trim();
            DataTable dtblGV4 = oPaymentClass.SearchDatePaymentWise();
            GV.DataSource = dtblGV4;
            GV.DataBind();
        }
    }
}
