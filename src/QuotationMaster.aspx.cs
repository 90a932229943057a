/*
 * Backs a quotation screen with two grids. GvMaster lists quotation headers with paging and
 * sorting. gvProducts, inside a modal popup, edits one quotation's product lines. Each line-level
 * TextChanged handler recomputes that row's amount from quantity, loose pieces, rate and discount.
 * It then rebuilds the working DataTable in ViewState["Minus"] from every row's text boxes and
 * refreshes the quantity, amount and net totals. Saving sends the header fields and then that
 * table to the library object, and can hand a report dataset to the viewer page through Session.
 * Values needed across postbacks live in ViewState-backed properties; plain fields start fresh on
 * each request, and static fields are shared by every request in the application.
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
using System.Collections.Generic;
using AjaxControlToolkit;

namespace LorvaFen
{
    public partial class QuotationMaster: System.Web.UI.Page
    {
         /// <summary>
         /// Each library call reads inputs from properties set just before it (for example
         /// LblBranchId before InitialDetails, LblquotationId before GridDataTransaction), so those
         /// assignments must stay ahead of their calls.
         /// </summary>
         LorvaFenLib.QuatationMasterClass objQuatationMasterClass = new LorvaFenLib.QuatationMasterClass();
         LorvaFenLib.OutwardTransactionClass objOutwardTransaction = new LorvaFenLib.OutwardTransactionClass();
         LorvaFenLib.CustomerMasterClass oCustomerMaster = new LorvaFenLib.CustomerMasterClass();

        /// <summary>
        /// The list last bound to GvMaster, from either InitialDetails or SearchRecord, kept in
        /// ViewState so GvMaster_Sorting can re-sort it on a later postback without another query.
        /// </summary>
        DataTable dtblGV { get { return (DataTable)ViewState["dtblGV"]; } set { ViewState["dtblGV"] = value; } }
        DataTable dtblGvMaster;
        DataTable dtblDetails;
        double PcsCost;
        double Amount;
        double DiscountCal;
        /// <summary>
        /// Pieces per unit, read from column 2 of the product lookup; the loose-piece price is rate
        /// / Pcs. Defaults to 0 when never set. It keeps its last value when a lookup returns no
        /// row.
        /// </summary>
        int Pcs { get { return ViewState["Pcs"] == null ? 0 : (int)ViewState["Pcs"]; } set { ViewState["Pcs"] = value; } }
        double TotalPcsCost;
        DataTable dt = new DataTable();
        DataTable dtTemp = new DataTable();
        double Total = 0;
        /// <summary>
        /// Running discount amount for the whole quotation. Net total is always shown as total
        /// amount minus this value. It is set by txtDiscAmount_TextChanged, adjusted by
        /// txtDiscountPer_TextChanged, seeded from the grid in btnEdit_Click and reset to 0 by
        /// lbAddRec_Click.
        /// </summary>
        double total { get { return ViewState["total"] == null ? 0 : (double)ViewState["total"]; } set { ViewState["total"] = value; } }

        DataTable dbGvTran;
        DataTable dbGvMaster;

        /// <summary>
        /// Static members are shared by all users and requests in the application domain, not kept
        /// per page or per session.
        /// </summary>
        static SqlCommand cmdGV;
        static string strFilterOptions;
        static string flgAED;
        /// <summary>
        /// The quotation id issued by IdIncrement when a new record is started.
        /// </summary>
        string ID { get { return (string)ViewState["ID"]; } set { ViewState["ID"] = value; } }
        /// <summary>
        /// Sort toggle; reads false until first set. ConvertSortDirectionToSql stores the opposite
        /// of the direction just applied, so the next click reverses it.
        /// </summary>
        bool flgSortDir { get { return ViewState["flgSortDir"] != null && (bool)ViewState["flgSortDir"]; } set { ViewState["flgSortDir"] = value; } }
        static bool flgTextCase;
        double TotalAmount;
        double Transport;
        double Tax;
        double Taxtotal;
        double LableValueTax;
        double NetAmt;
        double NetAmount;
        double NetPrice;
        char valid;
        string uladdress;
        string thaddress;
        /// <summary>
        /// Cumulative amount received, kept as text; reads "0" when unset.
        /// txtAmtReceived_TextChanged adds each new receipt to it.
        /// </summary>
        string sTotalAmtReceived { get { return ViewState["sTotalAmtReceived"] == null ? "0" : (string)ViewState["sTotalAmtReceived"]; } set { ViewState["sTotalAmtReceived"] = value; } }

        /// <summary>
        /// Without a UserId in session the visitor goes to the login page.
        /// Response.Redirect(string) ends the response, so the rest of the method does not run for
        /// that request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["UserId"] == null)
            {
                Response.Redirect("Login.aspx");
            }
            // First load only: the dates default to today, and the header grid and the three
            // lookup dropdowns are filled. On postbacks these controls keep their state through
            // ViewState.
            if (!IsPostBack)
            {
                txtDate.Text = DateTime.Now.ToShortDateString();
                txtInwardDate.Text = DateTime.Now.ToShortDateString();
                btnCancel.Visible = false;

                int dUnmatchIDRecords = objQuatationMasterClass.DeleteUnmatchIDRecords();

                InitialDetails();               
                CustomerName();
                GetReferenceName();
                GetSalesPersonDpd();
            }
        }
        /// <summary>
        /// Loads the branch's quotation list into dtblGV and GvMaster. A missing BranchID in
        /// session makes ToString throw; the catch writes that message straight into the response.
        /// </summary>
        public void InitialDetails()
        {
            try
            {
                lblBranchId.Text = Session["BranchID"].ToString().Trim();
                objQuatationMasterClass.LblBranchId = lblBranchId.Text.ToString().Trim();
                dtblGV = objQuatationMasterClass.InitialDetails();
                 GvMaster.DataSource = dtblGV;
                 GvMaster.DataBind();
                // Must follow DataBind, because GvMaster.PageCount is only known once the grid has
                // been bound with its current PageSize.
                SetPageSize();
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message.ToString());
            }
        }
      
        /// <summary>
        /// Re-queries the list for the requested page. The branch id comes from lblBranchId, so
        /// InitialDetails must have filled that label on an earlier request.
        /// </summary>
        protected void PageIndexing(int iPageIndex)
        {
            try
            {
                objQuatationMasterClass.LblBranchId = lblBranchId.Text.Trim();
                // PageIndex is set before DataBind so the grid renders that page of the fresh
                // data.
                GvMaster.PageIndex = iPageIndex;                
                dtblGvMaster = objQuatationMasterClass.InitialDetails();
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
        /// <summary>
        /// Sets the static mode flag to "A", rebuilds the page-number list and fills the
        /// rows-per-page dropdown.
        /// </summary>
        protected void FillDPD()
        {
            try
            {
                flgAED = "A";
                SetPageSize();
                // Adds 5, 10, 15 … 50, ten entries in all. dpdRC_SelectedIndexChanged parses the
                // chosen entry as the page size.
                for (int i = 5; i <= 50; i = i + 5)
                {
                    dpdRC.Items.Add(i.ToString());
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
        /// Sorts the stored list in memory instead of re-querying. The direction comes from
        /// flgSortDir: if it is false the sort is ascending, and ConvertSortDirectionToSql then
        /// sets it true, so the next click on a header sorts descending.
        /// </summary>
        protected void GvMaster_Sorting(object sender, GridViewSortEventArgs e)
        {
            try
            {
                if (flgSortDir == true)
                    e.SortDirection = SortDirection.Descending;
                else
                    e.SortDirection = SortDirection.Ascending;

                DataView dataView = new DataView(dtblGV);
                // Builds a DataView sort string such as "QuotationId ASC" from the clicked
                // column's SortExpression and the SQL keyword for the direction.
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
        /// <summary>
        /// Runs only when ChkPrint is ticked. It puts the branch address in session and fills the
        /// report filters from the sales person and customer. It fetches the report rows and, if
        /// there are any, stores them in a typed dataset in session and redirects to the report
        /// viewer.
        /// </summary>
        public void printchk()
        {
            try
            {
                if (ChkPrint.Checked == true)
                {

                    // Both address keys are cleared first, so only the current branch's address
                    // remains. For a branch other than "1" or "2", both stay null.
                    Session["ul"] = null;
                    Session["th"] = null;

                    objOutwardTransaction.LblBranchId = Session["BranchID"].ToString();
                    if (objOutwardTransaction.LblBranchId == "1")
                    {
                        uladdress = "1/1,Sample Road,Market Square,Branch One-000 001,Tel.:0000000/0000000000";
                        Session["ul"] = uladdress;
                    }
                    else if (objOutwardTransaction.LblBranchId == "2")
                    {
                        thaddress = "2/2,Example Co-op Society,Main Circle,Station road,Branch Two-000002,Tel no:00000000000/00000000000";
                        Session["th"] = thaddress;
                    }

                    // Session["SalesPerson"] is written by btnSave_Click just before it calls this
                    // method. If the key is missing, ToString throws and the catch shows the
                    // message and stack trace.
                    objQuatationMasterClass.DpdSalesPerson = Session["SalesPerson"].ToString().Trim();
                    // A typed other-customer name takes priority. Only when it is empty does the
                    // dropdown's displayed text become the customer filter.
                    if (txtOtherCust.Text != "")
                    {
                        objQuatationMasterClass.TxtOtherCust = txtOtherCust.Text.Trim();
                    }
                    else
                    {
                        objQuatationMasterClass.DpdCustID = dpdCustID.SelectedItem.Text;
                    }

                    // This local dt hides the class field of the same name.
                    DataTable dt = objQuatationMasterClass.GetReport();


                    if (dt.Rows.Count > 0)
                    {
                        LorvaFenDataSet myDS = new LorvaFenDataSet();
                        // Merge copies the report rows into the typed dataset's QuotationDS table,
                        // matching columns by name, before the dataset is passed to the viewer
                        // through session.
                        myDS.Tables["QuotationDS"].Merge(dt);
                        Session["ReportDataSet"] = myDS;
                        Response.Redirect("~/QuotationReportViewer.aspx");
                    }
                }
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
                lblError1.Text = ex.StackTrace;

            }
        }
        /// <summary>
        /// Fills the reference dropdown. The "Select" item with value "0" is inserted after
        /// DataBind, because binding replaces the item list.
        /// </summary>
        public void GetReferenceName()
        {

            DataTable dt = objOutwardTransaction.GetReference();
            dpdRefID.DataSource = dt;
            dpdRefID.DataTextField = "ReferenceName";
            dpdRefID.DataValueField = "ReferenceID";
            dpdRefID.DataBind();
            dpdRefID.Items.Insert(0, new System.Web.UI.WebControls.ListItem("Select", "0"));

        }
        /// <summary>
        /// Sales people are filtered by the session's branch, so BranchID must be in session before
        /// this runs.
        /// </summary>
        public void GetSalesPersonDpd()
        {
            objOutwardTransaction.LblBranchId = Session["BranchID"].ToString().Trim();
            DataTable dt = objOutwardTransaction.GetSalePerson();
            dpdSalesPerson.DataSource = dt;
            dpdSalesPerson.DataTextField = "EmployeeName";
            dpdSalesPerson.DataValueField = "EmployeeID";
            dpdSalesPerson.DataBind();
            dpdSalesPerson.Items.Insert(0, new System.Web.UI.WebControls.ListItem("Select", "0"));
        }

        /// <summary>
        /// Customers are bound with the name as text and the id as value.
        /// dpdCustID_SelectedIndexChanged converts SelectedValue to an int, and btnSave_Click reads
        /// the displayed text.
        /// </summary>
        public void CustomerName()
        {
            DataTable dt = objOutwardTransaction.GetCustomerName();
            dpdCustID.DataSource = dt;
            dpdCustID.DataTextField = "CustomerName";
            dpdCustID.DataValueField = "CustomerID";
            dpdCustID.DataBind();
            dpdCustID.Items.Insert(0, new System.Web.UI.WebControls.ListItem("Select", "0"));

        }
        /// <summary>
        /// Re-reads the stored lines for the current quotation into dbGvTran; btnSave_Click
        /// inspects that field right after calling this. With no lines it shows the message popup
        /// asking for at least one product.
        /// </summary>
        public void ValidationForCheckTransaction()
        {
            objQuatationMasterClass.LblquotationId = lblquotationId.Text;
            dbGvTran = objQuatationMasterClass.GridDataTransaction();
            if (dbGvTran.Rows.Count == 0)
            {
                lblheader.Text = "Message";
                lblMessage.Text = "Please Fill Atleast One Product Record!";
                ModalPopupExtenderMsg.Show();
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "Script", "ErrorMessage('" + 0 + "');", true);
            }
            

        }
        /// <summary>
        /// Removes the stored line items for the quotation id currently in lblquotationId.
        /// </summary>
        public void Delete_FirstTranRecord()
        {
            objQuatationMasterClass.LblquotationId = lblquotationId.Text.Trim();
            int GettransactionRecord = objQuatationMasterClass.DeleteTransactionRecordforEdit();
        }

        /// <summary>
        /// Hands the whole working line table from ViewState["Minus"] to the library in one call.
        /// The table must still have the nine columns and positional layout built by CreateTable.
        /// </summary>
        public void FinalSaveTansaction()
        {
            objQuatationMasterClass.DtTempData = (DataTable)ViewState["Minus"];
            objQuatationMasterClass.AddInwardsTransaction();

         }
        /// <summary>
        /// Keeps the popup open, drops the trailing blank line and checks the inward date. In edit
        /// mode it updates the existing record. It then saves the header, saves the lines, confirms
        /// they were stored, optionally prints, and finally refreshes the list and clears the form.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();
            // RowDelete runs first so the spare empty line that AddNewRow keeps at the bottom of
            // the grid is not sent with the lines.
            RowDelete();

            // 'N' means no error; 'Y' means the inward date is blank, in which case nothing below
            // the edit update is saved.
            valid = ValidationForAddition();

            // lblheader serves both as the edit-mode marker set by btnEdit_Click and as the
            // message popup's header. Any Message… method replaces the "E", and the marker is
            // cleared here after the update call.
            if (lblheader.Text == "E")
            {
                objQuatationMasterClass.LblquotationId = lblquotationId.Text.ToString().Trim();
                int update = objQuatationMasterClass.update();
                lblheader.Text = "";
            }
            if (valid == 'N')
            {
                try
                {
                    // Every form value is passed as trimmed text; the library receives strings,
                    // not parsed numbers or dates.
                    objQuatationMasterClass.LblquotationId = lblquotationId.Text.ToString().Trim();                   
                    objQuatationMasterClass.TxtDate = txtDate.Text.ToString().Trim();
                    objQuatationMasterClass.TxtInwardDate = txtInwardDate.Text.ToString().Trim();
                    objQuatationMasterClass.TxtBalanceAmt = txtBalanceAmt.Text.Trim();
                    objQuatationMasterClass.Txttotalamountreceive = txttotalAmtRcvd.Text.Trim();
                    objQuatationMasterClass.TxtAmtReceived = txtAmtReceived.Text.Trim();
                    objQuatationMasterClass.TxtDueDate = txtDueDate.Text.ToString().Trim();



                    objQuatationMasterClass.TxtBillNo = txtBillNo.Text.ToString().Trim();
                    objQuatationMasterClass.TxtTotQuantity = txtTotQuantity.Text.ToString().Trim();
                    objQuatationMasterClass.TxtTotAmt = txtTotalAmt.Text.ToString().Trim();
                    objQuatationMasterClass.TxtDisc = txtDisc.Text.ToString().Trim();
                    objQuatationMasterClass.TxtDiscAmount = txtDiscAmount.Text.ToString().Trim();
                    objQuatationMasterClass.TxtNetAmount = txtNetTotal.Text.ToString().Trim();
                    objQuatationMasterClass.TxtNarration = txtNarration.Text.ToString().Trim();
                    // The branch is taken again from session, not from the label, so the header is
                    // saved under the signed-in user's branch.
                    lblBranchId.Text = Session["BranchID"].ToString().Trim();
                    objQuatationMasterClass.LblBranchId = lblBranchId.Text.ToString().Trim();
                    objQuatationMasterClass.DpdRefID = dpdRefID.SelectedValue.ToString().Trim();
                    objQuatationMasterClass.DpdSalesPerson = dpdSalesPerson.SelectedValue.ToString().Trim();
                    objQuatationMasterClass.TxtAddress = txtAddress.Text.Trim();


                    // With the dropdown left at "Select", the typed other-customer name identifies
                    // the customer. Otherwise the dropdown's text is the customer and TxtOtherCust
                    // is sent as "0".
                    if (dpdCustID.SelectedItem.Text == "Select")
                    {

                        objQuatationMasterClass.TxtOtherCust = txtOtherCust.Text.Trim();
                    }
                    else
                    {

                        objQuatationMasterClass.DpdCustID = dpdCustID.SelectedItem.Text;

                        objQuatationMasterClass.TxtOtherCust = "0";

                    }

                    // Saved for printchk, which reads it back when building the report filter.
                    Session["SalesPerson"] = dpdSalesPerson.SelectedValue.ToString().Trim();
                    int results = objQuatationMasterClass.AddInwardsMaster();
                    // Lines are saved only after the header call reports at least one row. If the
                    // lines cannot be read back afterwards, the method returns with the popup
                    // still open, and printing, rebinding and clearing are skipped.
                    if (results >= 1)
                    {
                        FinalSaveTansaction();
                        ValidationForCheckTransaction();
                        if (dbGvTran.Rows.Count == 0) return;


                        lblError1.Text = "Record Added Succesfully;";

                        // When printing redirects to the viewer, the response ends inside
                        // printchk, so the rebinding, clearing and message steps below do not run
                        // for that request.
                        printchk();

                        BindGvMaster();
                        // Runs after BindGvMaster and printchk because both read lblquotationId,
                        // which this call blanks.
                        BlankFieldsInwardsMaster();
                        MessageForSaveRecord();

                        ModalPopupExtender2.Hide();
                    }

                }
                catch (Exception ex)
                {
                    lblError1.Text = ex.Message;
                }
            }
            else
            {
            }
        }
        /// <summary>
        ///     To Fill the Text Product Code Using Autocomplete Extender
        /// </summary>
        /// <param name="prefixText"></param>
        /// <returns></returns>
        [System.Web.Script.Services.ScriptMethod]
        [System.Web.Services.WebMethod]
        public static List<string> GetProductCode(string prefixText)
        {
            // The method is static, so it cannot reach the page's library fields and creates its
            // own. The prefix typed so far is passed through TxtProductCode.
            LorvaFenLib.OutwardTransactionClass objOutwardTransaction = new LorvaFenLib.OutwardTransactionClass();
            objOutwardTransaction.TxtProductCode = prefixText;
            DataTable dt = objOutwardTransaction.GetProductCode();
            List<string> productCode = new List<string>();
            // Returns the first column of each lookup row in order; an empty result gives an empty
            // list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                productCode.Add(dt.Rows[i][0].ToString());
            }
            return productCode;
        }

        public void UpdateStockTable()
        {

        }
        /// <summary>
        /// Creates the working line table with nine text columns and one blank row, binds
        /// gvProducts to it and stores it as ViewState["Minus"]. Callers add rows by position:
        /// index 6 receives the rate text and index 7 the discount percent. gvProducts_RowDataBound
        /// and txtDiscountPer_TextChanged read them back by those same positions.
        /// </summary>
        public void CreateTable()
        {
            dtTemp.Columns.Add("QuotationId");
            dtTemp.Columns.Add("ProductCode");
            dtTemp.Columns.Add("ProductName");
            dtTemp.Columns.Add("Description");
            dtTemp.Columns.Add("Quantity");
            dtTemp.Columns.Add("Loose");
            dtTemp.Columns.Add("DiscountPer");
            dtTemp.Columns.Add("Rate");
            dtTemp.Columns.Add("Amount");
            

            // Nine empty strings, one per column, give the grid a single editable line to start
            // from.
            dtTemp.Rows.Add("", "", "", "", "", "", "", "", "");
            gvProducts.DataSource = dtTemp;
            gvProducts.DataBind();
           
            ViewState["Minus"] = dtTemp;
        }

        /// <summary>
        /// Starts a new quotation: opens the popup, resets the line grid, clears the header fields,
        /// issues the next id and zeroes the money fields.
        /// </summary>
        protected void lbAddRec_Click(object sender, EventArgs e)
        {
            try
            {

                ModalPopupExtender2.Show();
                txtInwardDate.Enabled = true;
                CreateTable();
                BlankFieldsInwardsMaster();
                // Assigned after BlankFieldsInwardsMaster, which would otherwise wipe the new id
                // from lblquotationId.
                ID = objQuatationMasterClass.IdIncrement();
                lblquotationId.Text = ID;
                lblRecord.Text = "Add Record";
                lblEditId.Text = "";
                txttotalAmtRcvd.Text = "0";
                txtBalanceAmt.Text = "0";
                txtAmtReceived.Text = "0";
                txtTotalAmt.Text = "0";
                txtDiscAmount.Text = "0";

                // Resets the stored discount so a previous quotation's discount is not subtracted
                // from this one's net total.
                total = 0;
            }

            catch (Exception ex)
            {
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        protected void btnHiddenDtl1_ValueChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Loads one listed quotation into the popup for editing. The header fields come from the
        /// clicked row's cells by position, 0 through 11, and the lines come from the library. The
        /// "E" marker tells btnSave_Click to call update first.
        /// </summary>
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            lblheader.Text = "E";
            try
            {

                lblRecord.Text = "Edit Record";
                // The image button sits inside a grid row template, so its NamingContainer is the
                // GridViewRow whose cells hold the record.
                ImageButton lb = sender as ImageButton;

                GridViewRow row = (GridViewRow)lb.NamingContainer;
                lblquotationId.Text = row.Cells[0].Text.Trim();
                lblEditId.Text = lblquotationId.Text;
                objQuatationMasterClass.Lblcash = row.Cells[2].Text.Trim();
                DataTable cash = new DataTable();
                // If the library returns rows for the customer text in cell 2, the customer is
                // shown as typed text. Otherwise it is looked up in the dropdown by its displayed
                // text.
                cash = objQuatationMasterClass.cash();
                if (cash.Rows.Count > 0)
                {
                    btnothercust.Visible = false;
                    dpdCustID.Visible = false;
                    txtOtherCust.Visible = true;

                    // GridView renders empty cells as "&nbsp;", so that entity is stripped to get
                    // an empty string back.
                    txtOtherCust.Text = row.Cells[2].Text.Trim().Replace("&nbsp;", "");

                }
                else
                {
                    txtOtherCust.Visible = false;
                    btnothercust.Visible = true;
                    dpdCustID.Visible = true;
                  
                    // When no item has that text, FindByText returns null and IndexOf gives -1 for
                    // the selected index.
                    dpdCustID.SelectedIndex = dpdCustID.Items.IndexOf(dpdCustID.Items.FindByText(row.Cells[2].Text.Trim().Replace("&nbsp;", "")));
                    // Called directly to load the address and reference for the chosen customer;
                    // the handler never reads its sender or event arguments, so nulls are
                    // accepted.
                    dpdCustID_SelectedIndexChanged(null, null);
                }
                txtDate.Text = row.Cells[1].Text.Trim().Replace("&nbsp;", "");
                txtBillNo.Text = row.Cells[3].Text.Trim().Replace("&nbsp;", "");
                txtNetTotal.Text = row.Cells[4].Text.Trim().Replace("&nbsp;", "");
                txtNarration.Text = row.Cells[5].Text.Trim().Replace("&nbsp;", "");
                txtTotalAmt.Text = row.Cells[6].Text.Trim().Replace("&nbsp;", "");
                txtInwardDate.Text = row.Cells[7].Text.Trim().Replace("&nbsp;", "");
                txtDueDate.Text = row.Cells[8].Text.Trim().Replace("&nbsp;", "");
                
                txtTotQuantity.Text = row.Cells[9].Text.Trim().Replace("&nbsp;", "");
                txtDisc.Text = row.Cells[10].Text.Trim().Replace("&nbsp;", "");
                txtDiscAmount.Text = row.Cells[11].Text.Trim().Replace("&nbsp;", "");
                // Seeds the running discount from the stored discount amount (an empty cell gives
                // 0), so later net totals subtract it.
                total = txtDiscAmount.Text == "" ? 0 : Convert.ToDouble(txtDiscAmount.Text);

                objQuatationMasterClass.LblquotationId = lblquotationId.Text.Trim();

                // dtTemp is assigned before DataBind because gvProducts_RowDataBound copies each
                // row's values out of dtTemp by row index.
                dtTemp = objQuatationMasterClass.GridDataTransaction();
                gvProducts.DataSource = dtTemp;
                gvProducts.DataBind();
                ViewState["Minus"] = dtTemp;
                // Rebuilds the table from the text boxes just bound and appends one blank line for
                // entering another product.
                AddNewRow();
                Panel1.Visible = true;
                ModalPopupExtender2.Show();
               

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

        /// <summary>
        /// Deletes the header whose id is in cell 0 of the clicked row. On success it shows the
        /// message, reloads the list and re-reads that quotation's lines; otherwise it returns
        /// without changing the page.
        /// </summary>
        protected void btnDelete_Click(object sender, EventArgs e)
        {

            try
            {
                ImageButton lb = sender as ImageButton;
                GridViewRow row = (GridViewRow)lb.NamingContainer;
                lblquotationId.Text = row.Cells[0].Text.Trim();

                objQuatationMasterClass.LblquotationId = lblquotationId.Text.Trim();
                int dresult = objQuatationMasterClass.DeleteMasterRecord();

                if (dresult > 0)
                {
                    MessageForDeleteRecord();
                    InitialDetails();
                    BindGvTansaction();
                }
                else
                {
                    return;
                }

            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        protected void GvMaster_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            try
            {
                // e.NewPageIndex is already zero-based, so it is passed to PageIndexing unchanged.
                PageIndexing(e.NewPageIndex);
            }
            catch (Exception ex)
            {
                if (Session["UserId"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        /// <summary>
        /// Maps a SortDirection to "ASC" or "DESC" and flips flgSortDir as a side effect. For
        /// example, Ascending gives "ASC" and sets the flag true, so the next sort comes out
        /// Descending.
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


        /// <summary>
        /// Clears the header fields and hides the popup, then redirects to the same page, so the
        /// next request starts as a first load with fresh controls.
        /// </summary>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                BlankFieldsInwardsMaster();
                txtInwardDate.Enabled = true;
                ModalPopupExtender2.Hide();
                Response.Redirect("QuotationMaster.aspx");
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        /// <summary>
        /// Resets the static mode flag to "A" and reloads the page the same way as Cancel.
        /// </summary>
        protected void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                flgAED = "A";
                ModalPopupExtender2.Hide();
                Response.Redirect("QuotationMaster.aspx");
            }
            catch (Exception ex)
            {
                if (Session["UserId"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        public void ValidationErrorMessage()
        {
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
        }
        protected void dpdGTP_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Page entries are 1-based text; subtracting 1 gives the zero-based index, so
                // choosing "3" shows PageIndex 2. The blank first entry makes Convert.ToInt16
                // throw a FormatException, which is shown in lblError1.
                PageIndexing(Convert.ToInt16(dpdGTP.Text.Trim()) - 1);
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        /// <summary>
        /// Rebuilds the jump-to-page list as a blank entry followed by 1…PageCount. With PageCount
        /// 4 the items are "", "1", "2", "3", "4". Setting Text to "" selects the blank entry, so
        /// no page is preselected.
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
        protected void dpdRC_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                 // The new size is applied before rebinding so PageCount reflects it. For example,
                 // 23 quotations at 10 per page gives 3 page entries.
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
        protected void txtDescription_TextChanged(object sender, EventArgs e)
        {
            // Every handler fired from inside the popup calls Show, so the popup stays open after
            // the postback re-renders the page.
            ModalPopupExtender2.Show();
        }
        /// <summary>
        /// Runs in three stages. It recomputes the edited row's amount, then rebuilds the working
        /// table from all rows and refreshes the totals, then moves focus to the same row's loose
        /// box. Each stage has its own try block, so a failure in one still lets the next run.
        /// </summary>
        protected void txtQuantity_TextChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();

            try
            {

                TextBox textBox = (TextBox)sender;
                GridViewRow tRowindex1 = (GridViewRow)textBox.NamingContainer;


                TextBox txtDiscountPer = (TextBox)gvProducts.Rows[tRowindex1.RowIndex].FindControl("txtDiscountPer");
                TextBox txtLoose = (TextBox)gvProducts.Rows[tRowindex1.RowIndex].FindControl("txtLoose");
                TextBox txtRate = (TextBox)gvProducts.Rows[tRowindex1.RowIndex].FindControl("txtRate");
                TextBox txtAmount = (TextBox)gvProducts.Rows[tRowindex1.RowIndex].FindControl("txtAmount");
                TextBox txtProductCode1 = (TextBox)gvProducts.Rows[tRowindex1.RowIndex].FindControl("txtProductCode");

                objQuatationMasterClass.TxtProductCode = txtProductCode1.Text.Trim();
                DataTable dtProduct = objQuatationMasterClass.GetProductData();
                if (dtProduct.Rows.Count > 0)
                {
                    // Refreshes Pcs from the row's product code. Without a matching product, Pcs
                    // keeps its previous ViewState value.
                    Pcs = Convert.ToInt32(dtProduct.Rows[0][2].ToString().Trim());
                }

                if (textBox.Text != "" && txtRate.Text != "")
                {
                    lblError.Text = "";
                    double rate = Convert.ToDouble(txtRate.Text);
                    double qty = Convert.ToDouble(textBox.Text);
                    double loose = Convert.ToDouble(txtLoose.Text);
                    double disc = Convert.ToDouble(txtDiscountPer.Text);
                    Amount = qty * rate;
                    



                    // Worked example with quantity 2, rate 120, loose 3 and Pcs 12. The piece cost
                    // is 120 / 12 = 10 and the loose cost is 30, so Amount is Math.Round(240 + 30)
                    // = 270. If Pcs is 0, the double division gives infinity rather than throwing.
                    if (txtLoose.Text != "0")
                    {
                        double PCS = Convert.ToDouble(Pcs);
                        PcsCost = rate / PCS;

                        TotalPcsCost = PcsCost * loose;
                        Amount = Math.Round((qty * rate) + TotalPcsCost);
                        txtAmount.Text = Amount.ToString();
                    }
                    if (txtLoose.Text == "0")
                    {
                        Amount = Math.Round(qty * rate);
                        txtAmount.Text = Amount.ToString();
                    }
                    if (txtLoose.Text == "")
                    {
                        Amount = qty * rate;
                        txtAmount.Text = Amount.ToString();
                    }
                    // A non-zero discount reduces the amount just computed. With 10 percent, 270
                    // becomes 270 − 27 = 243, which is what the amount box shows.
                    if (txtDiscountPer.Text != "0")
                    {
                        DiscountCal = Convert.ToDouble(Amount - Amount * disc / 100);

                        txtAmount.Text = DiscountCal.ToString();
                    }
                    // A "0" discount recomputes the amount without Math.Round, reusing
                    // TotalPcsCost from above when loose pieces are present.
                    if (txtDiscountPer.Text == "0")
                    {
                        if (txtLoose.Text != "0" && txtLoose.Text != "")

                        {
                            Amount = (qty * rate) + TotalPcsCost;
                            txtAmount.Text = Amount.ToString();
                        }
                        else{
                        Amount = qty * rate;

                        txtAmount.Text = Amount.ToString();
                        }
                    }
                    if (txtDiscountPer.Text == "")
                    {
                        if (txtLoose.Text != "0" && txtLoose.Text != "")
                        {
                            Amount = (qty * rate) + TotalPcsCost;

                            txtAmount.Text = Amount.ToString();
                        }
                        else
                        {
                            Amount = qty * rate;

                            txtAmount.Text = Amount.ToString();
                        }
                    }
                }
                else
                {
                }
                              
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
           
            try
            {
                // The table is cleared and refilled from the current text boxes so it matches what
                // the user sees; row order and column positions follow the grid.
                dtTemp = (DataTable)ViewState["Minus"];
                double totalQuantity = 0;
                double totalAmount = 0;
                dtTemp.Rows.Clear();

                foreach (GridViewRow gvDetails in gvProducts.Rows)
                {

                    TextBox txtProductCode = (TextBox)gvProducts.Rows[gvDetails.RowIndex].FindControl("txtProductCode");
                    TextBox txtProductName = (TextBox)gvProducts.Rows[gvDetails.RowIndex].FindControl("txtProductName");
                    TextBox txtDescription = (TextBox)gvProducts.Rows[gvDetails.RowIndex].FindControl("txtDescription");
                    TextBox txtQuantity = (TextBox)gvProducts.Rows[gvDetails.RowIndex].FindControl("txtQuantity");
                    TextBox txtLoose = (TextBox)gvProducts.Rows[gvDetails.RowIndex].FindControl("txtLoose");
                    TextBox txtRate = (TextBox)gvProducts.Rows[gvDetails.RowIndex].FindControl("txtRate");
                    TextBox txtDiscountPer = (TextBox)gvProducts.Rows[gvDetails.RowIndex].FindControl("txtDiscountPer");
                    TextBox txtAmount = (TextBox)gvProducts.Rows[gvDetails.RowIndex].FindControl("txtAmount");


                    dtTemp.Rows.Add(lblquotationId.Text.Trim(), txtProductCode.Text.Trim(), txtProductName.Text.Trim(), txtDescription.Text.Trim(), txtQuantity.Text.Trim(), txtLoose.Text.Trim(), txtRate.Text.Trim(), txtDiscountPer.Text.Trim(), txtAmount.Text.Trim());

                    // A row counts toward the totals unless both quantity and loose are exactly
                    // "0". A blank quantity adds 0, and a row with an empty amount adds nothing to
                    // the amount total.
                    if (txtQuantity.Text != "0" || txtLoose.Text != "0")
                    {
                        totalQuantity = totalQuantity + (txtQuantity.Text.Trim() == "" ? 0 : Convert.ToDouble(txtQuantity.Text.Trim()));
                        if (txtAmount.Text != "")
                        {
                            totalAmount = totalAmount + Convert.ToDouble(txtAmount.Text.Trim());
                            // The total boxes are written inside the loop, so they end with the
                            // sum over all rows. If no row has an amount, they keep their earlier
                            // text.
                            txtTotQuantity.Text = totalQuantity.ToString();
                            txtTotalAmt.Text = totalAmount.ToString();
                        }
                       
                    }
                    // Net total is total amount minus the running discount. For example, 343 − 27
                    // gives 316.
                    if (txtDisc.Text != "" || txtDiscAmount.Text != "")
                    {
                        txtNetTotal.Text = (Convert.ToDouble(txtTotalAmt.Text.Trim()) - total).ToString().Trim();
                    }
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "Script", "SetFocus('" + HttpUtility.JavaScriptStringEncode(txtRate.Text) + "');", true);

                }
            }
            catch (Exception)
            {
            }

            // Written back even if the rebuild stopped part-way, so the stored table holds the
            // rows added before any exception.
            ViewState["Minus"] = dtTemp;

            #region set focus
            try
            {
                ((TextBox)sender).Focus();
                TextBox textBox = (TextBox)sender;
                GridViewRow tRowindex = (GridViewRow)textBox.NamingContainer;
                // Focus moves on to the loose-pieces box of the row whose quantity just changed.
                TextBox txtLoose1 = (TextBox)gvProducts.Rows[tRowindex.RowIndex].FindControl("txtLoose");
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "Script", "SetFocus('" + HttpUtility.JavaScriptStringEncode(txtLoose1.Text) + "');", true);
                txtLoose1.Focus();
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;

            }
            #endregion
            
        }
        /// <summary>
        /// Validates quantity, loose and rate in that order, reporting only the first one that is
        /// empty. It then recomputes the row amount, rebuilds the table and totals, and moves focus
        /// to the rate box.
        /// </summary>
        protected void txtLoose_TextChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();

            try
            {

                TextBox textBox = (TextBox)sender;
                GridViewRow tRowindex1 = (GridViewRow)textBox.NamingContainer;


                TextBox txtProductCode1 = (TextBox)gvProducts.Rows[tRowindex1.RowIndex].FindControl("txtProductCode");
                TextBox txtDiscountPer = (TextBox)gvProducts.Rows[tRowindex1.RowIndex].FindControl("txtDiscountPer");
                TextBox txtQuantity = (TextBox)gvProducts.Rows[tRowindex1.RowIndex].FindControl("txtQuantity");
                TextBox txtRate = (TextBox)gvProducts.Rows[tRowindex1.RowIndex].FindControl("txtRate");
                TextBox txtAmount = (TextBox)gvProducts.Rows[tRowindex1.RowIndex].FindControl("txtAmount");

                objQuatationMasterClass.TxtProductCode = txtProductCode1.Text.Trim();
                DataTable dtProduct = objQuatationMasterClass.GetProductData();
                if (dtProduct.Rows.Count > 0)
                {
                    // Refreshes Pcs from the row's product code; an unmatched code keeps the
                    // previous value.
                    Pcs = Convert.ToInt32(dtProduct.Rows[0][2].ToString().Trim());
                }


                if (txtQuantity.Text == "")
                {
                    lblError.Text = "Please fill Quantity First";
                }
               else if (textBox.Text == "")
                {
                    lblError.Text = "Please fill Loose First";
                }
                else if (txtRate.Text == "")
                {
                    lblError.Text = "Please fill Rate First";
                }

                else
                if (txtQuantity.Text != "" && textBox.Text != "" && txtRate.Text != "" )
                {
                    lblError.Text = "";
                    double rate = Convert.ToDouble(txtRate.Text);


                    double PCS = Convert.ToDouble(Pcs);
                    // Price of a single piece. Rate 120 with 12 pieces per unit gives 10.
                    PcsCost = rate / PCS;


                   

                    double qty = Convert.ToDouble(txtQuantity.Text);

                    double loose = Convert.ToDouble(textBox.Text);


                    

                   

                    double TotalPcsCost = PcsCost * loose;
                    double disc = Convert.ToDouble(txtDiscountPer.Text);

                    

                        Amount =  loose* rate;
                        txtAmount.Text = Amount.ToString();
                    // Any loose count other than "0" prices as qty × rate + piece cost × loose,
                    // without rounding. Quantity 2, rate 120, loose 3 and Pcs 12 give 240 + 30 =
                    // 270.
                    if (textBox.Text != "0")
                    {
                        double PCS1 = Convert.ToDouble(Pcs);
                        PcsCost = rate / PCS1;
                        Amount = qty * rate + TotalPcsCost;
                        txtAmount.Text = Amount.ToString();

                    }


                    // Loose "0" prices whole units only: 2 × 120 = 240.
                    if (textBox.Text == "0")
                    {
                        Amount = qty * rate;
                        txtAmount.Text = Amount.ToString();
                    }
                    if (textBox.Text == "")
                    {
                        Amount = qty * rate;
                        txtAmount.Text = Amount.ToString();
                    }
                  
                    // The discount percent is parsed above, so an empty discount box throws before
                    // this point and the amount stays as it was.
                    if (txtDiscountPer.Text != "0")
                    {
                        DiscountCal = Convert.ToDouble(Amount - Amount * disc / 100);
                    }
                    if (txtDiscountPer.Text == "0" && textBox.Text != "0" && textBox.Text!="")
                    {
                        txtAmount.Text = Amount.ToString();
                    }
                   
                    if (txtDiscountPer.Text == "")
                    {
                        txtAmount.Text = Amount.ToString();
                    }
                   
                }
                else
                {
                }

            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
            
            try
            {
                // Same rebuild as in the quantity handler. Here a row counts unless both quantity
                // and loose are empty, and an empty amount adds 0 instead of being skipped.
                dtTemp = (DataTable)ViewState["Minus"];
                double totalQuantity = 0;
                double totalAmount = 0;
                dtTemp.Rows.Clear();

                foreach (GridViewRow gvDetails in gvProducts.Rows)
                {

                    TextBox txtProductCode = (TextBox)gvProducts.Rows[gvDetails.RowIndex].FindControl("txtProductCode");
                    TextBox txtProductName = (TextBox)gvProducts.Rows[gvDetails.RowIndex].FindControl("txtProductName");
                    TextBox txtDescription = (TextBox)gvProducts.Rows[gvDetails.RowIndex].FindControl("txtDescription");
                    TextBox txtQuantity = (TextBox)gvProducts.Rows[gvDetails.RowIndex].FindControl("txtQuantity");
                    TextBox txtLoose = (TextBox)gvProducts.Rows[gvDetails.RowIndex].FindControl("txtLoose");
                    TextBox txtRate = (TextBox)gvProducts.Rows[gvDetails.RowIndex].FindControl("txtRate");
                    TextBox txtDiscountPer = (TextBox)gvProducts.Rows[gvDetails.RowIndex].FindControl("txtDiscountPer");
                    TextBox txtAmount = (TextBox)gvProducts.Rows[gvDetails.RowIndex].FindControl("txtAmount");


                    dtTemp.Rows.Add(lblquotationId.Text.Trim(), txtProductCode.Text.Trim(), txtProductName.Text.Trim(), txtDescription.Text.Trim(), txtQuantity.Text.Trim(), txtLoose.Text.Trim(), txtRate.Text.Trim(), txtDiscountPer.Text.Trim(), txtAmount.Text.Trim());

                    if (txtQuantity.Text != "" || txtLoose.Text != "")
                    {
                        totalQuantity = totalQuantity + (txtQuantity.Text == "" ? 0 : Convert.ToDouble(txtQuantity.Text));
                        totalAmount = totalAmount + (txtAmount.Text == "" ? 0 : Convert.ToDouble(txtAmount.Text));
                        txtTotQuantity.Text = totalQuantity.ToString();
                        txtTotalAmt.Text = totalAmount.ToString();
                    }
                    // Here the net total is refreshed when either the discount percent box or the
                    // discount amount box is empty.
                    if (txtDisc.Text == "" || txtDiscAmount.Text == "")
                    {
                        txtNetTotal.Text = (Convert.ToDouble(txtTotalAmt.Text.Trim()) - total).ToString().Trim();
                    }
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "Script", "SetFocus('" + HttpUtility.JavaScriptStringEncode(txtRate.Text) + "');", true);

                }
            }
            catch (Exception)
            {
            }

            ViewState["Minus"] = dtTemp;

            #region set focus
            try
            {
                ((TextBox)sender).Focus();
                TextBox textBox = (TextBox)sender;
                GridViewRow tRowindex = (GridViewRow)textBox.NamingContainer;
                // Focus moves on to the rate box of the same row.
                TextBox txtRate = (TextBox)gvProducts.Rows[tRowindex.RowIndex].FindControl("txtRate");
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "Script", "SetFocus('" + HttpUtility.JavaScriptStringEncode(txtRate.Text) + "');", true);
                txtRate.Focus();
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;

            }
            #endregion
        }

        /// <summary>
        /// Recomputes the row amount and adjusts the running discount by the change in this row's
        /// percentage. It then rebuilds the table and totals.
        /// </summary>
        protected void txtDiscountPer_TextChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();
            try
            {
                TextBox textBox = (TextBox)sender;
                GridViewRow tRowindex = (GridViewRow)textBox.NamingContainer;


                TextBox txtQuantity = (TextBox)gvProducts.Rows[tRowindex.RowIndex].FindControl("txtQuantity");
                TextBox txtLoose = (TextBox)gvProducts.Rows[tRowindex.RowIndex].FindControl("txtLoose");
                TextBox txtRate = (TextBox)gvProducts.Rows[tRowindex.RowIndex].FindControl("txtRate");
                TextBox txtAmount = (TextBox)gvProducts.Rows[tRowindex.RowIndex].FindControl("txtAmount");
                TextBox txtProductCode1 = (TextBox)gvProducts.Rows[tRowindex.RowIndex].FindControl("txtProductCode");

                objQuatationMasterClass.TxtProductCode = txtProductCode1.Text.Trim();
                DataTable dtProduct = objQuatationMasterClass.GetProductData();
                if (dtProduct.Rows.Count > 0)
                {
                    // Refreshes Pcs from the row's product code before the amount is recomputed.
                    Pcs = Convert.ToInt32(dtProduct.Rows[0][2].ToString().Trim());
                }

                if (txtQuantity.Text != ""  &&  txtRate.Text != "" )
                {
                  

                    lblError.Text = "";
                    double rate = Convert.ToDouble(txtRate.Text);
                    double qty = Convert.ToDouble(txtQuantity.Text);
                    double loose = Convert.ToDouble(txtLoose.Text);
                    double disc = Convert.ToDouble(textBox.Text);
                    // The amount box must already hold a number, because the discount change is
                    // measured against it.
                    Amount = Convert.ToDouble(txtAmount.Text);

                    lblError.Text = "";


                    DiscountCal = Convert.ToDouble(Amount - Amount * disc / 100);

                    // The previous percent is read from position 7 of the stored table, before the
                    // rebuild below overwrites it with the new value. Reading it afterwards would
                    // always give a change of zero.
                    double discOld = Convert.ToDouble(((DataTable)ViewState["Minus"]).Rows[tRowindex.RowIndex][7]);
                    // Adds the change in discount money. With amount 270, changing 0 to 10 percent
                    // adds 27, so the total goes from 0 to 27. Changing 10 to 5 then adds −13.5,
                    // and Math.Round's default banker's rounding turns 13.5 into 14.
                    total = Math.Round(total + (Amount * (disc - discOld) / 100));
                    txtDiscAmount.Text = total.ToString();

                    // The row amount is rebuilt without the discount: qty × rate + (rate / Pcs) ×
                    // loose. The discount is carried only in the running discount total.
                    if (txtLoose.Text != "0")
                    {
                        double PCS1 = Convert.ToDouble(Pcs);
                        PcsCost = rate / PCS1;
                        Amount = qty * rate + PcsCost * loose;
                        txtAmount.Text = Amount.ToString();

                    }


                    if (txtLoose.Text == "0")
                    {
                        Amount = qty * rate;
                        txtAmount.Text = Amount.ToString();
                    }
                    if (txtLoose.Text == "")
                    {
                        Amount = qty * rate;
                        txtAmount.Text = Amount.ToString();
                    }
                    if (textBox.Text != "0")
                    {
                        DiscountCal = Convert.ToDouble(Amount - Amount * disc / 100);
                    }
                    if (textBox.Text == "0")
                    {
                        txtAmount.Text = Amount.ToString();
                    }
                    if (textBox.Text == "")
                    {
                        txtAmount.Text = Amount.ToString();
                    }
                   
                }
                else
                {
                }

            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }

            try
            {
                dtTemp = (DataTable)ViewState["Minus"];
                double totalQuantity = 0;
                double totalAmount = 0;
                dtTemp.Rows.Clear();

                foreach (GridViewRow gvDetails in gvProducts.Rows)
                {

                    TextBox txtProductCode = (TextBox)gvProducts.Rows[gvDetails.RowIndex].FindControl("txtProductCode");
                    TextBox txtProductName = (TextBox)gvProducts.Rows[gvDetails.RowIndex].FindControl("txtProductName");
                    TextBox txtDescription = (TextBox)gvProducts.Rows[gvDetails.RowIndex].FindControl("txtDescription");
                    TextBox txtQuantity = (TextBox)gvProducts.Rows[gvDetails.RowIndex].FindControl("txtQuantity");
                    TextBox txtLoose = (TextBox)gvProducts.Rows[gvDetails.RowIndex].FindControl("txtLoose");
                    TextBox txtRate = (TextBox)gvProducts.Rows[gvDetails.RowIndex].FindControl("txtRate");
                    TextBox txtDiscountPer = (TextBox)gvProducts.Rows[gvDetails.RowIndex].FindControl("txtDiscountPer");
                    TextBox txtAmount = (TextBox)gvProducts.Rows[gvDetails.RowIndex].FindControl("txtAmount");


                    dtTemp.Rows.Add(lblquotationId.Text.Trim(), txtProductCode.Text.Trim(), txtProductName.Text.Trim(), txtDescription.Text.Trim(), txtQuantity.Text.Trim(), txtLoose.Text.Trim(), txtRate.Text.Trim(), txtDiscountPer.Text.Trim(), txtAmount.Text.Trim());

                    if (txtQuantity.Text != "0" || txtLoose.Text != "0")
                    {
                        totalQuantity = totalQuantity + (txtQuantity.Text.Trim() == "" ? 0 : Convert.ToDouble(txtQuantity.Text.Trim()));
                        totalAmount = totalAmount + Convert.ToDouble(txtAmount.Text.Trim());
                        txtTotQuantity.Text = totalQuantity.ToString();
                        txtTotalAmt.Text = totalAmount.ToString();
                    }
                    // The net total is refreshed whenever a discount amount is shown.
                    if (txtDiscAmount.Text != "")
                    {
                        txtNetTotal.Text = (Convert.ToDouble(txtTotalAmt.Text.Trim()) - total).ToString().Trim();
                    }
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "Script", "SetFocus('" + HttpUtility.JavaScriptStringEncode(txtRate.Text) + "');", true);

                }
            }
            catch (Exception)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
            }

            ViewState["Minus"] = dtTemp;

        }

        /// <summary>
        /// Looks up the typed code and fills the name, description and rate. It fills empty
        /// quantity, loose and discount boxes with "0", rebuilds the table and totals, and appends
        /// a new blank line when the last line now has a name.
        /// </summary>
        protected void txtProductCode_TextChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();

            TextBox textBox = (TextBox)sender;
            GridViewRow tRowindex = (GridViewRow)textBox.NamingContainer;

            TextBox txtProductCode = (TextBox)gvProducts.Rows[tRowindex.RowIndex].FindControl("txtProductCode");
            TextBox txtProductName = (TextBox)gvProducts.Rows[tRowindex.RowIndex].FindControl("txtProductName");
            TextBox txtDescription = (TextBox)gvProducts.Rows[tRowindex.RowIndex].FindControl("txtDescription");
            TextBox txtQuantity = (TextBox)gvProducts.Rows[tRowindex.RowIndex].FindControl("txtQuantity");
            TextBox txtRate = (TextBox)gvProducts.Rows[tRowindex.RowIndex].FindControl("txtRate");
            TextBox txtLoose = (TextBox)gvProducts.Rows[tRowindex.RowIndex].FindControl("txtLoose");
            TextBox txtAmount = (TextBox)gvProducts.Rows[tRowindex.RowIndex].FindControl("txtAmount");
            TextBox txtDiscountPer = (TextBox)gvProducts.Rows[tRowindex.RowIndex].FindControl("txtDiscountPer");
            
            objQuatationMasterClass.TxtProductCode = txtProductCode.Text.Trim();
            DataTable dt = objQuatationMasterClass.GetProductData();
            if (dt.Rows.Count > 0)
            {
                // Column 1 of the lookup fills both the description and the name, and column 0 is
                // the rate.
                txtDescription.Text = dt.Rows[0][1].ToString();
                txtProductName.Text = dt.Rows[0][1].ToString();
                txtRate.Text = dt.Rows[0][0].ToString();
            }
            else
            {
                // Without a match, name and rate are cleared but the description keeps any text
                // already there.
                txtProductName.Text = "";
                txtRate.Text = "";
            }
            if (txtDiscountPer.Text == "")
            {
                txtDiscountPer.Text = Convert.ToString(0);
            }
            if (txtLoose.Text == "")
            {
                txtLoose.Text = Convert.ToString(0);
            }
            if (txtQuantity.Text == "")
            {
                txtQuantity.Text = Convert.ToString(0);
            }

            #region tot
            try
            {
                dtTemp = (DataTable)ViewState["Minus"];
                double totalQuantity = 0;
                double totalAmount = 0;
                dtTemp.Rows.Clear();

                foreach (GridViewRow gvDetails in gvProducts.Rows)
                {

                    TextBox txtProductCode1 = (TextBox)gvProducts.Rows[gvDetails.RowIndex].FindControl("txtProductCode");
                    TextBox txtProductName1 = (TextBox)gvProducts.Rows[gvDetails.RowIndex].FindControl("txtProductName");
                    TextBox txtDescription1 = (TextBox)gvProducts.Rows[gvDetails.RowIndex].FindControl("txtDescription");
                    TextBox txtQuantity1 = (TextBox)gvProducts.Rows[gvDetails.RowIndex].FindControl("txtQuantity");
                    TextBox txtLoose1 = (TextBox)gvProducts.Rows[gvDetails.RowIndex].FindControl("txtLoose");
                    TextBox txtRate1 = (TextBox)gvProducts.Rows[gvDetails.RowIndex].FindControl("txtRate");
                    TextBox txtDiscountPer1 = (TextBox)gvProducts.Rows[gvDetails.RowIndex].FindControl("txtDiscountPer");
                    TextBox txtAmount1 = (TextBox)gvProducts.Rows[gvDetails.RowIndex].FindControl("txtAmount");


                    dtTemp.Rows.Add(lblquotationId.Text.Trim(), txtProductCode1.Text.Trim(), txtProductName1.Text.Trim(), txtDescription1.Text.Trim(), txtQuantity1.Text.Trim(), txtLoose1.Text.Trim(), txtRate1.Text.Trim(), txtDiscountPer1.Text.Trim(), txtAmount1.Text.Trim());

                    // A row counts unless both quantity and loose are "0". A blank quantity adds
                    // 0, but its amount is parsed as is.
                    if (txtQuantity1.Text != "0" || txtLoose1.Text != "0")
                    {
                        totalQuantity = totalQuantity + (txtQuantity1.Text == "" ? 0 : Convert.ToDouble(txtQuantity1.Text));
                        totalAmount = totalAmount + Convert.ToDouble(txtAmount1.Text);
                        txtTotQuantity.Text = totalQuantity.ToString();
                        txtTotalAmt.Text = totalAmount.ToString();
                    }
                    ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "Script", "SetFocus('" + HttpUtility.JavaScriptStringEncode(txtRate1.Text) + "');", true);

                }
            }
            catch (Exception)
            {
            }
            #endregion

            ViewState["Minus"] = dtTemp;
            // The last stored row's name column is compared with "" to decide whether AddNewRow
            // appends a fresh blank line.
            if (dtTemp.Rows[dtTemp.Rows.Count - 1][2] != "")
            {
                AddNewRow();
            }
            else
            {

            }


            ViewState["Minus"] = dtTemp;

            #region set focus
            try
            {
                ((TextBox)sender).Focus();
                // Focus moves on to the same row's product name box.
                GridViewRow gvRow = (GridViewRow)textBox.NamingContainer;


                TextBox txtProductName1 = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtProductName");
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "Script", "SetFocus('" + HttpUtility.JavaScriptStringEncode(txtProductName1.Text) + "');", true);
                txtProductName1.Focus();
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;

            }
            #endregion
        }

        protected void dpdProductName_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }

        }
        protected void txtDiscount_TextChanged(object sender, EventArgs e)
        {
        }
        public void BlankFieldsInwardsTransaction()
        {
        }
        /// <summary>
        /// Clears the quotation id and header totals. Dates, customer, address and the received and
        /// balance amounts are left as they are.
        /// </summary>
        public void BlankFieldsInwardsMaster()
        {
            lblquotationId.Text = "";
            txtBillNo.Text = "";
            txtDueDate.Text = "";
            txtTotQuantity.Text = "";
            txtTotalAmt.Text = "";
            txtDisc.Text = "";
            txtDiscAmount.Text = "";
            txtNarration.Text = "";
            txtNetTotal.Text = "";
        }
        /// <summary>
        /// Locks the inward date. lbAddRec_Click and btnCancel_Click unlock it again.
        /// </summary>
        public void EnableFalseFields()
        {
            txtInwardDate.Enabled = false;
        }

        /// <summary>
        /// Each message method sets the popup header and text, shows the message popup and
        /// registers a client script call with 0 or 1 as its argument. All of them use the same
        /// script key "Script".
        /// </summary>
        public void MessageForAddRecord()
        {
            lblheader.Text = "Message";
            lblMessage.Text = "Record Added Succesfully!";
            ModalPopupExtenderMsg.Show();
            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "Script", "ErrorMessage('" + 0 + "');", true);
        }

        public void MessageForSaveRecord()
        {
            lblheader.Text = "Message";
            lblMessage.Text = "Record Saved Succesfully!";
            ModalPopupExtenderMsg.Show();
            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "Script", "SaveMessage('" + 1 + "');", true);
        }

        public void MessageForDeleteRecord()
        {
            lblheader.Text = "Message";
            lblMessage.Text = "Record Deleted Succesfully!";
            ModalPopupExtenderMsg.Show();
            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "Script", "ErrorMessage('" + 1 + "');", true);
        }
        public void MessageForDeleteRecordTransaction()
        {
            lblheader.Text = "Message";
            lblMessage.Text = "Record Deleted Succesfully!";
            ModalPopupExtenderMsg.Show();
            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "Script", "DeleteMessage('" + 0 + "');", true);
        }
        public void MessageForUpdateRecord()
        {
            lblheader.Text = "Message";
            lblMessage.Text = "Record Update Succesfully!";
            ModalPopupExtenderMsg.Show();
            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "Script", "UpdateMessage('" + 1 + "');", true);
        }
        /// <summary>
        /// Checks customer name, then inward date; only the first empty one produces an error
        /// popup.
        /// </summary>
        public void ErrorMessageValidation()
        {

            if (txtCustomerName.Text == "")
            {
                lblheader.Text = "Error";
                lblMessage.Text = "Pleade Select Supplier Name First!";
                ModalPopupExtenderMsg.Show();
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "Script", "ErrorMessage('" + 0 + "');", true);
            }
            else if (txtInwardDate.Text == "")
            {
                lblheader.Text = "Error";
                lblMessage.Text = "Pleade Select Invert Date First!";
                ModalPopupExtenderMsg.Show();
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "Script", "ErrorMessage('" + 0 + "');", true);
            }
        }
        /// <summary>
        /// Returns 'Y' with a message in lblError when the inward date is blank or whitespace, and
        /// 'N' otherwise. The date is the only field checked.
        /// </summary>
        public char ValidationForAddition()
        {
            if (txtInwardDate.Text.Trim() == "")
            {
                lblError.Text = "Please Enter Inwards Date";
                return 'Y';
            }
            else
            {
                return 'N';
            }
        }
        // Add transaction data in GridView 
        protected void btnAddition_Click(object sender, EventArgs e)
        {
            // Success is judged by lblError being empty rather than by the returned char.
            // ValidationForAddition writes lblError only on failure, so the label must be empty
            // beforehand for the addition to go ahead.
            try
            {
                ValidationForAddition();
                if (lblError.Text == "")
                {
                    objQuatationMasterClass.LblquotationId = lblquotationId.Text.Trim();

                    int resultsTran = objQuatationMasterClass.AddInwardsTransaction();
                    // Only a result of exactly 1 counts as success. It locks the date, shows the
                    // added message and re-reads the lines.
                    if (resultsTran == 1)
                    {
                        BlankFieldsInwardsTransaction();
                        EnableFalseFields();
                        MessageForAddRecord();
                        objQuatationMasterClass.LblquotationId = lblquotationId.Text;
                        BindGvTansaction();
                    }
                   
                }
            }
            catch (Exception ex)
            {
                lblError1.Text = ex.Message;
            }
        }
        /// <summary>
        /// Re-reads the current quotation's lines into dbGvTran; it does not bind any grid.
        /// </summary>
        public void BindGvTansaction()
        {
            objQuatationMasterClass.LblquotationId = lblquotationId.Text;
            dbGvTran = objQuatationMasterClass.GridDataTransaction();
            if (dbGvTran.Rows.Count > 0)
            {
                TransportTextChangeCode();
                DpdTaxSelectedIndexChangeCode();
            }
            else
            {
            }
        }
        /// <summary>
        /// Binds GvMaster to the library's master listing for the current id. dtblGV is not
        /// updated, so a later sort works on the list stored before this call.
        /// </summary>
        public void BindGvMaster()
        {

            objQuatationMasterClass.LblquotationId = lblquotationId.Text.Trim();
            dbGvMaster = objQuatationMasterClass.GridDataMaster();
            GvMaster.DataSource = dbGvMaster;
            GvMaster.DataBind();
        }
        public void TaxTextChangeCode()
        {
            try
            {
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
        }

        public void TransportTextChangeCode()
        {
        }

        protected void GvTansaction_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        protected void txtNetAmount_TextChanged(object sender, EventArgs e)
        {
        }

        protected void txtTransport_TextChanged(object sender, EventArgs e)
        {
        }

        protected void txtTax_TextChanged(object sender, EventArgs e)
        {
        }
        protected void dpdTax_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        public void DpdTaxSelectedIndexChangeCode()
        {
            try
            {
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
        }
        protected void dpdCustomerName_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();
        }
        /// <summary>
        /// Rejects a product already present in the working table. Otherwise it fills rate and name
        /// from the lookup. In edit mode it also blanks the row's quantity and amount and the
        /// header totals so they must be re-entered.
        /// </summary>
        protected void dpdProductCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();
            bool validproduct = false;
            DropDownList dpdProductCode = (DropDownList)sender;
                
                
            GridViewRow tRowindex = (GridViewRow)dpdProductCode.NamingContainer;
            TextBox txtProductName = (TextBox)gvProducts.Rows[tRowindex.RowIndex].FindControl("txtProductName");
            TextBox txtQuantity = (TextBox)gvProducts.Rows[tRowindex.RowIndex].FindControl("txtQuantity");
            TextBox txtRate = (TextBox)gvProducts.Rows[tRowindex.RowIndex].FindControl("txtRate");
            TextBox txtAmount = (TextBox)gvProducts.Rows[tRowindex.RowIndex].FindControl("txtAmount");
            DataTable dtMinus;
            string ItemCode;
            string alitProductcode;
            if (dpdProductCode.SelectedItem.Text != "Select")
            {
                dtMinus = (DataTable)ViewState["Minus"];

                ItemCode = dpdProductCode.SelectedItem.Text;

                // Compares against column 1 of every stored row, including the row being edited,
                // and stops at the first match. An empty table leaves validproduct false.
                for (int rowPostion = 0; rowPostion < dtMinus.Rows.Count; rowPostion++)
                {
                    alitProductcode = dtMinus.Rows[rowPostion][1].ToString().Trim();

                    if (ItemCode == alitProductcode)
                    {
                        lblError.Text = "This Product is already selected Please Select another Product";
                        dpdProductCode.SelectedIndex = dpdProductCode.Items.IndexOf(dpdProductCode.Items.FindByText("Select"));
                        validproduct = true;
                        break;
                    }
                    lblError.Text = "";
                    validproduct = false;
                }

                if (validproduct == false)
                {
                    // This lookup passes the code through DpdProductCode, while the text-box
                    // handlers use TxtProductCode.
                    objQuatationMasterClass.DpdProductCode = dpdProductCode.SelectedItem.Text;
                    DataTable dt = objQuatationMasterClass.GetProductData();

                    if (dt.Rows.Count > 0)
                    {
                        txtRate.Text = dt.Rows[0][0].ToString().Trim();
                        txtProductName.Text = dt.Rows[0][1].ToString().Trim();
                    }

                    if (lblEditId.Text != "")
                    {
                        txtQuantity.Text = "";
                        txtAmount.Text = "";
                        txtTotQuantity.Text = "";
                        txtTotalAmt.Text = "";
                        txtDisc.Text = "";
                        txtNetTotal.Text = "";

                    }
                }
            }
        }


        protected void btnSearch_Click(object sender, EventArgs e)
        {

            try
            {
                lblError.Text = "";
                objQuatationMasterClass.TxtQuatationIdSearch = txtquotationIdSrch.Text.Trim();
                objQuatationMasterClass.LblBranchId = lblBranchId.Text.Trim();
                // Results go into dtblGV, so sorting afterwards reorders the search results rather
                // than the full list.
                dtblGV = objQuatationMasterClass.SearchRecord();
                GvMaster.DataSource = dtblGV;
                GvMaster.DataBind();
            }
            catch (Exception ex)
            {
                if (Session["UserId"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        protected void btnReset_Click(object sender, EventArgs e)
        {
            lblError1.Text = "";
            txtquotationIdSrch.Text = "";
            // Clearing the search box and reloading restores the full branch list and its page
            // dropdown.
            InitialDetails();
        }

        protected void dpdPaymentMode_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        protected void HiddenField1_ValueChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Copies the working table's values into each row's template text boxes by row index,
        /// positions 1 to 8. dtTemp must be the table being bound, or at least have a row for every
        /// grid row. When dtTemp is null or empty, the boxes are left as bound.
        /// </summary>
        protected void gvProducts_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {

                TextBox txtProductCode = (TextBox)e.Row.FindControl("txtProductCode");
                TextBox txtProductName = (TextBox)e.Row.FindControl("txtProductName");
                TextBox txtDescription = (TextBox)e.Row.FindControl("txtDescription");
                TextBox txtQuantity = (TextBox)e.Row.FindControl("txtQuantity");
                TextBox txtLoose = (TextBox)e.Row.FindControl("txtLoose");
                TextBox txtRate = (TextBox)e.Row.FindControl("txtRate");
                TextBox txtDiscountPer = (TextBox)e.Row.FindControl("txtDiscountPer");
                TextBox txtAmount = (TextBox)e.Row.FindControl("txtAmount");

                if (dtTemp != null)
                {
                    if (dtTemp.Rows.Count > 0)
                    {
                        txtProductCode.Text = dtTemp.Rows[e.Row.RowIndex][1].ToString();
                        txtProductName.Text = dtTemp.Rows[e.Row.RowIndex][2].ToString();
                        txtDescription.Text = dtTemp.Rows[e.Row.RowIndex][3].ToString();
                        txtQuantity.Text = dtTemp.Rows[e.Row.RowIndex][4].ToString();
                        txtLoose.Text = dtTemp.Rows[e.Row.RowIndex][5].ToString();
                        txtRate.Text = dtTemp.Rows[e.Row.RowIndex][6].ToString();
                        txtDiscountPer.Text = dtTemp.Rows[e.Row.RowIndex][7].ToString();
                        txtAmount.Text = dtTemp.Rows[e.Row.RowIndex][8].ToString();

                    }
                }
            }
        }

        protected void ImgBtnDelete_Click(object sender, EventArgs e)
        {
            // The last remaining line cannot be removed; the click is ignored and the popup is not
            // re-shown.
            if (gvProducts.Rows.Count == 1)
            {
            }
            else
            {
                ModalPopupExtender2.Show();
                ImageButton lnkRemove = (ImageButton)sender;
                GridViewRow gvRow = (GridViewRow)lnkRemove.NamingContainer;
                int rowID = gvRow.RowIndex;

                if (ViewState["Minus"] != null)
                {
                    dtTemp = ViewState["Minus"] as DataTable;
                    // Removes the clicked row from the stored table and rebinds. Totals are then
                    // recomputed from the remaining rows, and the net is the amount total minus
                    // the running discount.
                    dtTemp.Rows[rowID].Delete();
                    gvProducts.DataSource = dtTemp;
                    gvProducts.DataBind();
                    double totalQuantity = 0;
                    double totalAmount = 0;
                    // Select() with no filter returns the current rows, skipping deleted ones.
                    // Rows with an empty amount, such as the trailing blank line, are left out of
                    // both totals.
                    foreach (DataRow dr in dtTemp.Select())
                    {
                        if (dr["Amount"].ToString() != "")
                        {
                            totalQuantity = totalQuantity + (dr["Quantity"].ToString() == "" ? 0 : Convert.ToDouble(dr["Quantity"]));
                            totalAmount = totalAmount + Convert.ToDouble(dr["Amount"]);
                        }
                    }
                    txtTotQuantity.Text = totalQuantity.ToString();
                    txtTotalAmt.Text = totalAmount.ToString();
                    txtNetTotal.Text = (totalAmount - total).ToString().Trim();
                }
            }
        }

        protected void txtBillNo_TextChanged(object sender, EventArgs e)
        {

        }
        protected void txtRate_TextChanged(object sender, EventArgs e)
        {
            // After a rate change only the focus moves, to the discount box; no amount is
            // recomputed here.
            ModalPopupExtender2.Show();
            try
            {
                ((TextBox)sender).Focus();
                TextBox textBox = (TextBox)sender;
                GridViewRow tRowindex = (GridViewRow)textBox.NamingContainer;
                TextBox txtDiscountPer = (TextBox)gvProducts.Rows[tRowindex.RowIndex].FindControl("txtDiscountPer");
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "Script", "SetFocus('" + HttpUtility.JavaScriptStringEncode(txtDiscountPer.Text) + "');", true);
                txtDiscountPer.Focus();
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;

            }
        }

        protected void txtAmount_TextChanged(object sender, EventArgs e)
        {
            // This local total hides the discount property; this.total below still refers to the
            // property.
            double total = 0;
            foreach (GridViewRow row in gvProducts.Rows)
            {
                ModalPopupExtender2.Show();
                TextBox txtAmount = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtAmount");
                total = total + (txtAmount.Text.Trim() == "" ? 0 : Convert.ToDouble(txtAmount.Text.Trim()));
                txtTotalAmt.Text = total.ToString();
                ((DataTable)ViewState["Minus"]).Rows[row.RowIndex][8] = txtAmount.Text.Trim();
            }
            // For example, amounts 243 and 100 with a running discount of 27 give a total of 343
            // and a net of 316.
            txtNetTotal.Text = (total - this.total).ToString().Trim();
        }

        /// <summary>
        /// Appends a blank line only when every field of the clicked row except description is
        /// filled. Otherwise a browser alert asks for the current row to be completed.
        /// </summary>
        protected void ImgBtnPlus_Click(object sender, ImageClickEventArgs e)
        {
            try
            {
                ModalPopupExtender2.Show();
                ImageButton lnkAdd = (ImageButton)sender;
                GridViewRow gvRow = (GridViewRow)lnkAdd.NamingContainer;
                TextBox txtProductCode = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtProductCode");
                TextBox txtProductName = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtProductName");
                TextBox txtQuantity = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtQuantity");
                TextBox txtLoose = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtLoose");
                TextBox txtRate = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtRate");
                TextBox txtDiscountPer = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtDiscountPer");
                TextBox txtAmount = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtAmount");

                if (txtProductCode.Text != "" && txtProductName.Text != "" && txtQuantity.Text != "" && txtLoose.Text != "" && txtRate.Text != "" && txtDiscountPer.Text != "" && txtAmount.Text != "")
                {
                    // With no stored table, CreateTable starts over with one blank line instead of
                    // keeping the grid's current rows.
                    if (this.ViewState["Minus"] == null)
                    {
                        CreateTable();
                    }
                    else
                    {
                        dtTemp = this.ViewState["Minus"] as DataTable;

                        dtTemp.Rows.Clear();

                        foreach (GridViewRow gvDetails in gvProducts.Rows)
                        {
                            TextBox txtProductCode1 = gvDetails.FindControl("txtProductCode") as TextBox;
                            TextBox txtProductName1 = gvDetails.FindControl("txtProductName") as TextBox;
                            TextBox txtDescription1 = gvDetails.FindControl("txtDescription") as TextBox;
                            TextBox txtQuantity1 = gvDetails.FindControl("txtQuantity") as TextBox;
                            TextBox txtLoose1 = gvDetails.FindControl("txtLoose") as TextBox;
                            TextBox txtRate1 = gvDetails.FindControl("txtRate") as TextBox;
                            TextBox txtDiscountPer1 = gvDetails.FindControl("txtDiscountPer") as TextBox;
                            TextBox txtAmount1 = gvDetails.FindControl("txtAmount") as TextBox;


                            dtTemp.Rows.Add(lblquotationId.Text.ToString().Trim(), txtProductCode1.Text.ToString().Trim(),
                                          txtProductName1.Text.ToString().Trim(), txtDescription1.Text.Trim(), txtQuantity1.Text.ToString().Trim(), txtLoose1.Text.Trim(),
                                          txtRate1.Text.ToString().Trim(), txtDiscountPer1.Text.ToString(), txtAmount1.Text.ToString().Trim());
                        }
                        // Seven values for nine columns: the last two take their default, DBNull,
                        // which shows as empty text after ToString in gvProducts_RowDataBound.
                        dtTemp.Rows.Add("", "", "", "", "", "", "");
                        ViewState["Minus"] = dtTemp;
                        gvProducts.DataSource = dtTemp;
                        gvProducts.DataBind();
                    }

                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "", "alert('Please Fill The Details Of Current Row !');", true);
                }
            }
            catch (Exception)
            {
            }
        }

        protected void txtDate_TextChanged(object sender, EventArgs e)
        {
        }
        protected void txtDisc_TextChanged(object sender, EventArgs e)
        {
        }


        protected void btnCancel1_Click(object sender, EventArgs e)
        {
            // Only hides the popup; the form fields and the stored table keep their values.
            ModalPopupExtender2.Hide();
        }
        /// <summary>
        /// A typed discount amount replaces the running discount outright. For example, a total of
        /// 500 with 40 entered gives a net of 460. Non-numeric input is caught, and the net is left
        /// unchanged.
        /// </summary>
        protected void txtDiscAmount_TextChanged(object sender, EventArgs e)
        {

            try
            {
                ModalPopupExtender2.Show();
                double txtTotAmtD = Convert.ToDouble(txtTotalAmt.Text);
                double txtDiscAmt = Convert.ToDouble(txtDiscAmount.Text);
                total = txtDiscAmt;
                txtDiscAmount.Text = txtDiscAmt.ToString();
                
                txtNetTotal.Text = (txtTotAmtD - txtDiscAmt).ToString().Trim();
              
               
            }
            catch (Exception)
            {
                lblError1.Text = "";
            }
          
        }
        protected void gvProducts_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Switches the popup to a typed customer. When no listed customer is selected, it proposes
        /// a cash-customer code: "Cash", the branch padded to two digits, today as ddMMyyyy, "_"
        /// and a two-digit sequence.
        /// </summary>
        protected void btnothercust_Click(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();
            txtOtherCust.Visible = true;
            dpdCustID.Visible = false;
            btnothercust.Visible = false;

            string ckc;
            string Date = DateTime.Now.ToString("ddMMyyyy");
            if (dpdCustID.SelectedItem.Text == "Select")
            
            {



                objOutwardTransaction.LblBranchId = lblBranchId.Text.Trim();
                DataTable dt = objOutwardTransaction.GetCashCustomer();
                string ckb = "";

                if (dt.Rows.Count > 0)
                {
                    // Positions in the stored code are: 4–5 branch, 6–13 date, 15–16 sequence. If
                    // the latest code is from today and this branch, the next sequence is its
                    // value + 1, so "_07" becomes "_08"; otherwise it starts at "01". PadLeft only
                    // pads, so a sequence past 99 has three digits.
                    ckb = dt.Rows[0][0].ToString().Trim();

                    // A stored code shorter than 17 characters makes Substring throw
                    // ArgumentOutOfRangeException, which this handler does not catch.
                    if (ckb.Substring(6, 8) == Date && (Convert.ToInt16(ckb.Substring(4, 2))) == Convert.ToInt16(Session["BranchID"].ToString().Trim()))
                        ckc = (Convert.ToInt16(ckb.Substring(15, 2)) + 1).ToString().Trim();
                    else
                        ckc = "01";
                }
                else
                    ckc = "01";
                ckb = "Cash" + Session["BranchID"].ToString().Trim().PadLeft(2, '0') + DateTime.Now.ToString("ddMMyyyy") + "_" + ckc.ToString().Trim().PadLeft(2, '0');
                txtOtherCust.Text = ckb.Trim();

            }
            else
            {
            }
        }
        /// <summary>
        /// Drops the last stored line when its product code is blank and rebinds.
        /// ViewState["Minus"] must hold at least one row; otherwise Rows[Count - 1] throws.
        /// </summary>
        public void RowDelete()
        {
            dtTemp = ViewState["Minus"] as DataTable;
            if (dtTemp.Rows[dtTemp.Rows.Count - 1][1].ToString().Trim() == "")
            {
                dtTemp.Rows.RemoveAt(dtTemp.Rows.Count - 1);
                gvProducts.DataSource = dtTemp;
                gvProducts.DataBind();
            }
        }
        /// <summary>
        /// Rebuilds the stored table from the grid's current text boxes and appends one blank line.
        /// Rebuilding first keeps unsaved typing that the rebind would otherwise discard.
        /// </summary>
        public void AddNewRow()
        {
            dtTemp = ViewState["Minus"] as DataTable;

            dtTemp.Rows.Clear();
            foreach (GridViewRow gvDetails in gvProducts.Rows)
            {
                TextBox txtProductCode = (TextBox)gvProducts.Rows[gvDetails.RowIndex].FindControl("txtProductCode");
                TextBox txtProductName = (TextBox)gvProducts.Rows[gvDetails.RowIndex].FindControl("txtProductName");
                TextBox txtDescription = (TextBox)gvProducts.Rows[gvDetails.RowIndex].FindControl("txtDescription");
                TextBox txtQuantity = (TextBox)gvProducts.Rows[gvDetails.RowIndex].FindControl("txtQuantity");
                TextBox txtLoose = (TextBox)gvProducts.Rows[gvDetails.RowIndex].FindControl("txtLoose");
                TextBox txtRate = (TextBox)gvProducts.Rows[gvDetails.RowIndex].FindControl("txtRate");
                TextBox txtDiscountPer = (TextBox)gvProducts.Rows[gvDetails.RowIndex].FindControl("txtDiscountPer");
                TextBox txtAmount = (TextBox)gvProducts.Rows[gvDetails.RowIndex].FindControl("txtAmount");


                dtTemp.Rows.Add(lblquotationId.Text.Trim(), txtProductCode.Text, txtProductName.Text.Trim(), txtDescription.Text.Trim(), txtQuantity.Text.Trim(), txtLoose.Text.Trim(), txtRate.Text.Trim(), txtDiscountPer.Text.Trim(), txtAmount.Text.Trim());  
                
            }
           
            // Eight values for nine columns: the amount column gets DBNull, which shows as empty
            // text.
            dtTemp.Rows.Add("", "", "", "", "", "", "", "");
               
            
            ViewState["Minus"] = dtTemp;
            gvProducts.DataSource = dtTemp;
            gvProducts.DataBind();
        }

        /// <summary>
        /// Shows the customer's address and preselects their reference from columns 0 and 1 of the
        /// lookup. Setting SelectedValue to an id that is not in dpdRefID throws.
        /// </summary>
        protected void dpdCustID_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();
            txtAddress.Visible = true;
            if (dpdCustID.SelectedItem.Text != "Select")
            {
                // SelectedValue holds the customer id bound in CustomerName, so it must parse as
                // an int.
                objOutwardTransaction.CustomerID =  Convert.ToInt32(dpdCustID.SelectedValue);
                DataTable dt = objOutwardTransaction.GetAddress();
                if (dt.Rows.Count > 0)
                {
                    txtAddress.Text = dt.Rows[0][0].ToString().Trim();
                    dpdRefID.SelectedValue = dt.Rows[0][1].ToString().Trim();
                }
            }
            else
            {
                txtAddress.Text = "";
            }
        }
        /// <summary>
        /// Adds each new receipt to the cumulative received amount and recomputes the balance as
        /// net total minus total received. For example, a net of 500 with 200 entered gives a
        /// balance of 300. Entering 100 next gives a total received of 300 and a balance of 200.
        /// </summary>
        protected void txtAmtReceived_TextChanged(object sender, EventArgs e)
        {


            ModalPopupExtender2.Show();
            // A total-received box showing "0", as set by lbAddRec_Click, restarts the running sum
            // so an earlier quotation's receipts are not carried over.
            if (txttotalAmtRcvd.Text.Trim() == "0")
                sTotalAmtReceived = "0";
            txttotalAmtRcvd.Text = (Convert.ToDouble(sTotalAmtReceived.Trim()) + (txtAmtReceived.Text.Trim() == "" ? 0 : Convert.ToDouble(txtAmtReceived.Text.Trim()))).ToString().Trim();
            txtBalanceAmt.Text = (Convert.ToDouble(txtNetTotal.Text.Trim()) - Convert.ToDouble(txttotalAmtRcvd.Text.Trim())).ToString().Trim();

            sTotalAmtReceived = txttotalAmtRcvd.Text.Trim();
        }
    }
}
