/*
 * Records payments received against outward transactions and lists them in the grid GV, with a
 * modal popup (ModalPopupExtender1) holding the entry form. Grid data comes from
 * PaymentReceivedClass, and each handler copies the values it needs from controls or Session into
 * that object before calling it, because a fresh instance is made on every request. The add/edit
 * flag, the sort toggle and the running totals live in ViewState so they survive postbacks between
 * the popup's events. Entering an amount recomputes total received as the earlier total plus this
 * receipt, and the balance as the amount minus that total. Saving validates, chooses insert or
 * update, writes the record and reloads the grid. Printing puts a LorvaFenDataSet and branch
 * header text into Session and registers a script that opens a report popup.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using LorvaFenDataSetTableAdapters;
using LorvaFenLib;
using System.Data;

namespace LorvaFen
{
    public partial class PaymentReceived : System.Web.UI.Page
    {
        /// <summary>
        /// Business object for payment data; its properties are set just before each call that
        /// depends on them.
        /// </summary>
        PaymentReceivedClass oPaymentRecivedClass = new PaymentReceivedClass();
        /// <summary>
        /// Table last bound to GV, kept in ViewState so GV_Sorting can sort it on a later postback
        /// without querying again; handlers that bind GV directly without assigning here leave the
        /// previous table in place.
        /// </summary>
        private DataTable dtblGV
        {
            get { return ViewState["dtblGV"] as DataTable; }
            set { ViewState["dtblGV"] = value; }
        }
        DataTable dtblDetails;
        private static SqlCommand cmdGV;
        private static string strFilterOptions;
        /// <summary>
        /// Mode flag: "A" for add and "E" for edit, sent as FAED on save; btnSave_Click writes only
        /// in these two modes, and delete sets "D" on the business object instead of here.
        /// </summary>
        private string  flgAED
        {
            get { return ViewState["flgAED"] as string; }
            set { ViewState["flgAED"] = value; }
        }
        /// <summary>
        /// Set to "S" when a grid row is selected.
        /// </summary>
        private string flagselect
        {
            get { return ViewState["flagselect"] as string; }
            set { ViewState["flagselect"] = value; }
        }
        /// <summary>
        /// Direction for the next sort; a missing ViewState value reads as false, so the first sort
        /// is ascending and each later sort flips it.
        /// </summary>
        private bool flgSortDir
        {
            get { return ViewState["flgSortDir"] != null && (bool)ViewState["flgSortDir"]; }
            set { ViewState["flgSortDir"] = value; }
        }
        private bool flgTextCase
        {
            get { return ViewState["flgTextCase"] != null && (bool)ViewState["flgTextCase"]; }
            set { ViewState["flgTextCase"] = value; }
        }
        /// <summary>
        /// Result of validation(): 'N' when every check passed, 'Y' after the first failure.
        /// </summary>
        char valid;

        
        /// <summary>
        /// Balance for the outward id as loaded in txtOutWardId_TextChanged.
        /// </summary>
        private string sBalanceAmount
        {
            get { return ViewState["sBalanceAmount"] as string; }
            set { ViewState["sBalanceAmount"] = value; }
        }
        /// <summary>
        /// Total already received before the receipt being typed; txtAmountReceived_TextChanged
        /// adds the entered amount to it, so each way of opening the form sets it first.
        /// </summary>
        private string sTotalAmtReceived
        {
            get { return ViewState["sTotalAmtReceived"] as string; }
            set { ViewState["sTotalAmtReceived"] = value; }
        }

        /// <summary>
        /// Used for print reports and for looking up a row's sales person.
        /// </summary>
        OutwardTransactionClass objOutwardTransaction = new OutwardTransactionClass();

        /// <summary>
        /// Branch header text, stored in Session["ul"] or Session["th"] for the report.
        /// </summary>
        String uladdress;
        String thaddress;


        /// <summary>
        /// Clears the form, reloads every payment record into dtblGV and GV, then rebuilds the page
        /// list and customer list; SetPageSize runs after DataBind so GV.PageCount reflects the new
        /// rows. Any exception sends the user to login if the session has no UserID, otherwise its
        /// message is shown in lblError1, the same pattern the other handlers use.
        /// </summary>
        protected void InitialDetails()
        {
            try
            {
                blank_fields();

                dtblGV = oPaymentRecivedClass.InitialDetails();
                GV.DataSource = dtblGV;
                GV.DataBind();

                

                SetPageSize(); //GENERATE DROP DOWN LIST OF GRID PAGE SIZE   
                CustomerName();
                if (Session["FlgPayments"] != "Y")
                {
                    blank_fields();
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
        /// Refreshes dtblGV without rebinding, so GV keeps showing its rows while a later sort uses
        /// the fresh table.
        /// </summary>
        public void ModelGV()
        {
            dtblGV = oPaymentRecivedClass.InitialDetails();
        }

        /// <summary>
        /// Puts the page in add mode and fills the records-per-page list with 5, 10 … 50 (ten
        /// entries); items are appended, and in this page it runs only on first load.
        /// </summary>
        protected void FillDPD()
        {
            try
            {
                flgAED = "A"; // DETAIS OF GRID VIEW
                SetPageSize(); //GENERATE DROP DOWN LIST OF GRID PAGE SIZE
                for (int i = 5; i <= 50; i += 5)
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
        /// Fills the go-to-page list with a blank entry and then 1 through GV.PageCount, e.g. 23
        /// rows at page size 5 give "", "1" … "5". Selecting the blank entry means that choosing
        /// any page number counts as a change and raises the event.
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
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Binds customers by name and id, then inserts "Select" with value "0" at the top;
        /// inserting after DataBind matters because binding replaces the existing items.
        /// </summary>
        public void CustomerName()
        {
            DataTable dtblDPD;
            dtblDPD = oPaymentRecivedClass.GetCustomerName();
            dpdCustomerName.DataSource = dtblDPD;
            dpdCustomerName.DataTextField = "CustomerName";
            dpdCustomerName.DataValueField = "CustomerID";
            dpdCustomerName.DataBind();
            dpdCustomerName.Items.Insert(0, new ListItem("Select", "0"));
        }

        /// <summary>
        /// Same binding for the customer search list, with "Select"/"0" added after binding.
        /// </summary>
        public void GetPermntCustomerName()
        {
            DataTable dtblDPD;
            dtblDPD = oPaymentRecivedClass.GetPermntCustdpd();
            dpdSrchPmntCust.DataSource = dtblDPD;
            dpdSrchPmntCust.DataTextField = "CustomerName";
            dpdSrchPmntCust.DataValueField = "CustomerID";
            dpdSrchPmntCust.DataBind();
            dpdSrchPmntCust.Items.Insert(0, new ListItem("Select", "0"));
        }



        /// <summary>
        /// Resets the entry form; FindByText returns null when no "Select" item exists, IndexOf
        /// then gives -1, and a SelectedIndex of -1 clears the selection.
        /// </summary>
        protected void blank_fields()
        {
            dpdPaymentMode.SelectedIndex = dpdPaymentMode.Items.IndexOf(dpdPaymentMode.Items.FindByText("Select"));
            txtDate.Text = "";                        
            txtAmount.Text = "";
            txtAmountReceived.Text = "";
            txtBankName.Text = "";
            txtBranchName.Text = "";
            txtChequeNo.Text = "";
            txtChequeDate.Text = "";
            txtChequeAmount.Text = "";
            txtBalanceAmount.Text = "";            
            txtTotalAmtReceived.Text = "";           
            lblError.Text = "";
            lblPaymentReceivedId.Text = "";
            txtOutWardId.Text = "";
         

            flgTextCase = false;
            dpdCustomerName.SelectedIndex = dpdCustomerName.Items.IndexOf(dpdCustomerName.Items.FindByText("Select"));

        }
        

        /// <summary>
        /// If the session has expired, reading BranchID throws and the catch block redirects to
        /// login.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                lblBranchId.Text = Session["BranchID"].ToString().Trim();
                oPaymentRecivedClass.LUser = Session["UserID"].ToString();
                
                //To ignore browser back button click    
                Response.Cache.SetExpires(DateTime.Now.AddDays(-1));
                Response.Cache.SetValidUntilExpires(false);
                Response.Cache.SetRevalidation(HttpCacheRevalidation.AllCaches);
                Response.Cache.SetCacheability(HttpCacheability.NoCache);
                Response.Cache.SetNoStore();
                Response.Expires = -1441;
                Response.ExpiresAbsolute = DateTime.Now.AddDays(-1);
                Response.AppendHeader("pragma", "no-cache");
                Response.CacheControl = "No-cache";
                Response.AddHeader("cache-control", "no-store, no-cache, must-revalidate");
                
                //To ignore browser back button click 
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx", false);
                // First load only: grid, search list, today's date, a zero total and the
                // dropdowns.
                if (!IsPostBack)
                {
                    InitialDetails(); // DETAIS OF GRID VIEW 
                    GetPermntCustomerName();
                    txtDate.Text = DateTime.Now.ToString("dd-MMM-yyyy");
                    txtTotalAmtReceived.Text = "0";
                    FillDPD();
                    //Records for print 
                    if (Session["FlgPayments"] == "Y")
                    {
                        // Another page arrived with FlgPayments "Y": the popup opens pre-filled
                        // from the outward id, customer name and net total in Session, and the
                        // flag is reset to "N" so later first loads in this session start empty.
                        ModalPopupExtender1.Show();
                        txtOutWardId.Text = Session["OutwardId"].ToString().Trim();
                        lblCustomerName.Text = Session["CustName"].ToString().Trim();
                        txtOutWardId.Enabled = true;
                        getCustomerName();
                       

                        txtAmount.Text = Session["NetTotal"].ToString().Trim();
                        txtAmount.Enabled = true;
                        txtAmountReceived.Text = "0";
                        Session["FlgPayments"] = "N";
                    }


                    // Only the pre-filled case sets received to "0", so there the balance starts
                    // equal to the amount, e.g. a net total of 1500 shows a balance of 1500.
                    if (txtAmountReceived.Text == "0")
                    {
                        txtBalanceAmount.Text = txtAmount.Text.Trim();
                    }
                }
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx", false);
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Shows the first column of GetData's first row for the current outward id as the customer
        /// name and leaves the box unchanged when no row comes back; the local table hides the
        /// ViewState property, so the grid's stored table is untouched.
        /// </summary>
        public void getCustomerName()
        {
            oPaymentRecivedClass.TxtOutWardId = txtOutWardId.Text.Trim();
            DataTable dtblGV;
            dtblGV = oPaymentRecivedClass.GetData();

            //Customer name retreive
            if (dtblGV.Rows.Count > 0)
            {
                txtCustomerName.Text = dtblGV.Rows[0][0].ToString().Trim();
            }
        }


        /// <summary>
        /// Binds GV to the chosen customer's records without assigning dtblGV, so a later sort
        /// works on the table last stored there.
        /// </summary>
        public void GetPermntCustSrch()
        {
            oPaymentRecivedClass.DpdSrchPmntCust = dpdSrchPmntCust.SelectedValue.ToString().Trim();
            DataTable dt = oPaymentRecivedClass.GetPermntCustSearch();
            GV.DataSource = dt;
            GV.DataBind();
        }

        /// <summary>
        /// Checks fields in order and stops at the first failure, setting lblError and focus and
        /// returning 'Y'; 'N' means all checks passed.
        /// </summary>
        protected char validation()
        {
            if (txtDate.Text.Trim() == "")
            {
                lblError.Text = "Enter the Date!";
                txtDate.Focus();
                return 'Y';
            }
            else if (txtAmountReceived.Text.Trim() == "")
            {
                lblError.Text = "Enter Total Amount Received!";
                txtAmountReceived.Focus();
                return 'Y';

            }
            else if (Convert.ToDouble(txtTotalAmtReceived.Text.Trim()) > Convert.ToDouble(txtAmount.Text.Trim()) && txtAmount.Text != "0")
            {
                lblError.Text = "Total Amount Received Should Not Be Greater Than Total Amount!";
                txtAmountReceived.Focus();
                return 'Y';

            }
            else if (dpdPaymentMode.Text.Trim() == "Select")
            {
                lblError.Text = "Select Payment Mode!";
                dpdPaymentMode.Focus();
                return 'Y';
            }
            else if (dpdPaymentMode.Text.Trim() == "Cheque" && (txtBankName.Text.Trim() == "" || txtBranchName.Text.Trim() == "" || txtChequeNo.Text.Trim() == ""
            || txtChequeDate.Text.Trim() == "" || txtChequeAmount.Text.Trim() == ""))
            {
                lblError.Text = "Enter Bank Details!";
                txtBankName.Focus();
                return 'Y';
            }
            return 'N';
        } 

        /// <summary>
        /// Returns 'U' only when both ChkRecords and ChkPayment return rows, and 'I' in every other
        /// case; both calls use properties btnSave_Click set on the business object beforehand.
        /// </summary>
        protected char UpdateORInsert()
        {
            DataTable dtblGV;
            DataTable dtblGV1;
            dtblGV = oPaymentRecivedClass.ChkRecords();

            if (dtblGV.Rows.Count > 0)
            {                
                dtblGV1 = oPaymentRecivedClass.ChkPayment();
                if (dtblGV1.Rows.Count > 0)
                    return 'U';
                else
                    return 'I';
            }
            else return 'I';


        }     

        
        /// <summary>
        /// Runs only when ChkPrint is checked. Both header keys are cleared, then one is set for
        /// branch "1" or "2", so any other branch leaves both null. The sales person comes from
        /// Session or defaults to "0". The report dataset is stored only when GetReport returns
        /// rows, and the startup script calls the client openPopUp(). It relies on
        /// objOutwardTransaction.LblOutWardId having been set earlier in the same request, as
        /// btnSave_Click does.
        /// </summary>
        public void printchk()
        {
            if (ChkPrint.Checked == true)
            {
                Session["ul"] = null;
                Session["th"] = null;

                objOutwardTransaction.LblBranchId = Session["BranchID"].ToString();

                if (objOutwardTransaction.LblBranchId == "1")
                {
                    uladdress = "12 Sample Market Road,Example Town-400 001,Tel.:0000000000";
                    Session["ul"] = uladdress;
                } 
                else if (objOutwardTransaction.LblBranchId == "2")
                {
                    thaddress = "4/5,Demo Complex,Example City-400 002,Tel no:0000000001";
                    Session["th"] = thaddress;
                }
                if (Session["SalesPerson"] != null && Session["SalesPerson"].ToString().Trim() != "")
                {
                    objOutwardTransaction.DpdSalesPerson = Session["SalesPerson"].ToString().Trim();
                }
                else
                {
                    objOutwardTransaction.DpdSalesPerson = "0";
                }

                DataTable dtblGV = objOutwardTransaction.GetReport();
                DataTable dtblGV1 = objOutwardTransaction.GetReport1();
                if (dtblGV.Rows.Count > 0)
                {
                    LorvaFenDataSet ds = new LorvaFenDataSet();

                    ds.Tables["WeltaraDS1"].Merge(dtblGV);
                    ds.Tables["WeltaraDS2"].Merge(dtblGV1);
                    Session["ReportDataSet"] = ds;

                    //To show the report popup window
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "onclick", "openPopUp();", true);
                }
            }
            
        }

        

        /// <summary>
        /// Copies every form value to the business object, validates, then converts the date, picks
        /// insert or update, writes and reloads the grid, optionally printing afterwards.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The payment id is sent only when editing an existing record.
                if (flgAED == "E")
                {
                    oPaymentRecivedClass.LblPaymentReceivedId = lblPaymentReceivedId.Text.Trim();
                }
                
                oPaymentRecivedClass.FAED = flgAED;
                // lbl1 holds "1" after a grid row has been selected.
                oPaymentRecivedClass.FAED1 = lbl1.Text;
                oPaymentRecivedClass.Txtbch = Session["BranchID"].ToString().Trim();


                

                oPaymentRecivedClass.DpdCustomerName = dpdCustomerName.SelectedValue;
                oPaymentRecivedClass.TxtOutWardId = txtOutWardId.Text.Trim();
                
                oPaymentRecivedClass.TxtAmount = txtAmount.Text.Trim();
                oPaymentRecivedClass.TxtAmountReceived = txtAmountReceived.Text.Trim();
                oPaymentRecivedClass.TxtBalanceAmount = txtBalanceAmount.Text.Trim();
                oPaymentRecivedClass.TxtTotalAmtReceived = txtTotalAmtReceived.Text.Trim();


                oPaymentRecivedClass.DpdPaymentMode = dpdPaymentMode.SelectedValue;
                oPaymentRecivedClass.TxtBankName = txtBankName.Text.Trim();
                oPaymentRecivedClass.TxtBranchName = txtBranchName.Text.Trim();
                oPaymentRecivedClass.TxtChequeNo = txtChequeNo.Text.Trim();
                oPaymentRecivedClass.TxtChequeDate = txtChequeDate.Text.Trim();
                oPaymentRecivedClass.TxtChequeAmount = txtChequeAmount.Text.Trim();
                
                oPaymentRecivedClass.LUser = Session["UserID"].ToString().Trim();
                oPaymentRecivedClass.LblBranchId = lblBranchId.Text.Trim();

                objOutwardTransaction.LblOutWardId = txtOutWardId.Text.Trim();
                oPaymentRecivedClass.LblCustomerName = lblCustomerName.Text.Trim();

                // All fields but the date are copied to the business object before validation, but
                // nothing is written unless validation returns 'N'.
                valid = validation();
                if (valid == 'N')
                {
                    // The date text is parsed with the current culture and rewritten in the
                    // dd-MMM-yyyy pattern; unparseable text throws and lands in lblError.
                    DateTime dt = Convert.ToDateTime(txtDate.Text.Trim().ToString());
                    oPaymentRecivedClass.TxtDate = dt.ToString("dd-MMM-yyyy");
                    if (flgAED == "E" || flgAED == "A")
                    {
                        oPaymentRecivedClass.FlgUORI = UpdateORInsert();
                        int result = oPaymentRecivedClass.AddEditDeleteRecord();
                        // InitialDetails clears the form, but printing reads Session and
                        // objOutwardTransaction rather than the text boxes, so it still works
                        // after this.
                        InitialDetails(); // DETAIS OF GRID VIEW
                        if (ChkPrint.Checked == true)
                        {
                            ModalPopupExtender1.Hide();
                            printchk();
                            // btnRpt_Click runs printchk a second time; the startup script key is
                            // the same, so the page emits the popup script once.
                            btnRpt_Click(null, null);
                        }
                        // After an edit the form is cleared and the popup closed; in add mode the
                        // popup is not hidden here.
                        if (flgAED == "E")
                        {
                            blank_fields();
                            ModalPopupExtender1.Hide();
                        }
                    }
                    else
                        lblError.Text = "Record Exist!";
                }
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
                lblError.Text = ex.Message.ToString().Trim();
            }
        }


        /// <summary>
        /// Prints the report for one grid row: the button's NamingContainer is its GridViewRow, and
        /// the row's PaymentReceivedId comes from GV.DataKeys, which needs that field among the
        /// grid's key names. Unlike printchk, it ignores ChkPrint and sets the outward id and sales
        /// person itself.
        /// </summary>
        protected void btnPrint_Click(object sender, EventArgs e)
        {
            ImageButton btnPrnt = sender as ImageButton;
            GridViewRow row = (GridViewRow)btnPrnt.NamingContainer;
            lblPaymentReceivedId.Text = GV.DataKeys[row.RowIndex]["PaymentReceivedId"].ToString().Trim();
            // GridView renders an empty cell as "&nbsp;", so it is removed to give an empty
            // string.
            txtOutWardId.Text = row.Cells[1].Text.Trim().Replace("&nbsp;", "");

            //To print Outward Details
            objOutwardTransaction.LblOutWardId = txtOutWardId.Text.Trim();
            DataTable dtblGV2 = objOutwardTransaction.GetSalePersonChkPrint();
            


            // The row's sales person comes from the first cell of the lookup, or "0" when there is
            // none.
            if (dtblGV2.Rows.Count > 0)
                objOutwardTransaction.DpdSalesPerson = dtblGV2.Rows[0][0].ToString().Trim();
            else
                objOutwardTransaction.DpdSalesPerson = "0";


            Session["ul"] = null;
            Session["th"] = null;

            objOutwardTransaction.LblBranchId = Session["BranchID"].ToString();

            if (objOutwardTransaction.LblBranchId == "1")
            {
                uladdress = "12 Sample Market Road,Example Town-400 001,Tel.:0000000000";
                Session["ul"] = uladdress;
            }
            else if (objOutwardTransaction.LblBranchId == "2")
            {
                thaddress = "4/5,Demo Complex,Example City-400 002,Tel no:0000000001";
                Session["th"] = thaddress;
            }


            DataTable dtblGV = objOutwardTransaction.GetReport();
            DataTable dtblGV1 = objOutwardTransaction.GetReport1();
            if (dtblGV.Rows.Count > 0)
            {
                LorvaFenDataSet ds = new LorvaFenDataSet();

                ds.Tables["WeltaraDS1"].Merge(dtblGV);
                ds.Tables["WeltaraDS2"].Merge(dtblGV1);
                Session["ReportDataSet"] = ds;

                //To show the report popup window
                ScriptManager.RegisterStartupScript(this, this.GetType(), "onclick", "openPopUp();", true);
            }
        }

        /// <summary>
        /// Opens a record read-only: cells 1 to 13 fill the form by position, so these indexes must
        /// match the grid's column order. The base total is the row total minus this receipt, e.g.
        /// 1000 - 300 = 700, so retyping 400 gives a total of 1100.
        /// </summary>
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                flgAED = "E";
                lblRecord.Text = "View Record";
                ImageButton btnEdt = sender as ImageButton;
                GridViewRow row = (GridViewRow)btnEdt.NamingContainer;
                lblPaymentReceivedId.Text = GV.DataKeys[row.RowIndex]["PaymentReceivedId"].ToString().Trim();
                txtOutWardId.Text = row.Cells[1].Text.Trim().Replace("&nbsp;", "");
                lblCustomerName.Text = row.Cells[2].Text.Trim().Replace("&nbsp;", "");
                txtDate.Text = row.Cells[3].Text.Trim().Replace("&nbsp;", "");
                txtAmount.Text = row.Cells[4].Text.Trim().Replace("&nbsp;", "");
                txtAmountReceived.Text = row.Cells[5].Text.Trim().Replace("&nbsp;", "");
                txtBalanceAmount.Text = row.Cells[6].Text.Trim().Replace("&nbsp;", "");
                txtTotalAmtReceived.Text = row.Cells[7].Text.Trim().Replace("&nbsp;", "");
                // The total as it stood before this receipt, so that a changed amount takes its place.
                sTotalAmtReceived = (Convert.ToDouble(txtTotalAmtReceived.Text) - Convert.ToDouble(txtAmountReceived.Text)).ToString();
                // The payment mode is matched by display text; text not in the list gives index -1
                // and no selection.
                dpdPaymentMode.SelectedIndex = dpdPaymentMode.Items.IndexOf(dpdPaymentMode.Items.FindByText(row.Cells[8].Text.Trim().Replace("&nbsp;", "")));
                txtBankName.Text = row.Cells[9].Text.Trim().Replace("&nbsp;", "");
                txtBranchName.Text = row.Cells[10].Text.Trim().Replace("&nbsp;", "");
                txtChequeNo.Text = row.Cells[11].Text.Trim().Replace("&nbsp;", "");
                txtChequeDate.Text = row.Cells[12].Text.Trim().Replace("&nbsp;", "");
                txtChequeAmount.Text = row.Cells[13].Text.Trim().Replace("&nbsp;", "");

                // Called directly to set the cheque boxes for the loaded mode; for a mode other
                // than cheque it also empties the bank fields just copied from the row.
                dpdPaymentMode_SelectedIndexChanged( null,null);
                Panel1.Visible = true;
                ModalPopupExtender1.Show();
                // Hides Save for viewing, though txtAmountReceived_TextChanged shows it again
                // whenever the balance stays non-negative.
                btnSave.Visible = false;
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Deletes by id alone: FAED is set to "D" on the business object while flgAED is left
        /// unchanged, and the grid reloads only when the call reports affected rows.
        /// </summary>
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                oPaymentRecivedClass.FAED = "D";
                
                ImageButton btndel = sender as ImageButton;
                GridViewRow row = (GridViewRow)btndel.NamingContainer;
                
                lblPaymentReceivedId.Text = GV.DataKeys[row.RowIndex]["PaymentReceivedId"].ToString().Trim();

                oPaymentRecivedClass.LblPaymentReceivedId = lblPaymentReceivedId.Text.Trim();          
                oPaymentRecivedClass.LUser = Session["UserID"].ToString().Trim();

                int result = oPaymentRecivedClass.AddEditDeleteRecord();

                if (result > 0)
                    InitialDetails();
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Queries all records again rather than reusing dtblGV, so paging after a search or sort
        /// returns to the full list.
        /// </summary>
        protected void PageIndexing(int iPageIndex)
        {
            try
            {
                GV.PageIndex = iPageIndex;
                dtblGV = oPaymentRecivedClass.InitialDetails();
                GV.DataSource = dtblGV;
                GV.DataBind();
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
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
                if (Session["UserId"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// With flgSortDir false the direction is Ascending, and ConvertSortDirectionToSql then
        /// sets it true so the next click sorts Descending. The flag is shared by all columns. The
        /// sort runs over the stored dtblGV.
        /// </summary>
        protected void GV_Sorting(object sender, GridViewSortEventArgs e)
        {
            try
            {
                if (flgSortDir)
                    e.SortDirection = SortDirection.Descending;
                else
                    e.SortDirection = SortDirection.Ascending;

                DataView dv = new DataView(dtblGV);
                // Builds a DataView sort string such as "CustomerName ASC" from the column's
                // SortExpression.
                dv.Sort = e.SortExpression + " " + ConvertSortDirectionToSql(e.SortDirection);
                GV.DataSource = dv;
                GV.DataBind();
            }
            catch (Exception ex)
            {
                if (Session["UserId"] == null)
                    Response.Redirect("~/login.aspx", false);
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Maps the direction to ASC or DESC and, as a side effect, stores the opposite direction
        /// for the next sort.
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
                // Page numbers in the list start at 1 and GV.PageIndex at 0, so "3" shows index 2;
                // the blank entry makes Convert.ToInt16 throw and its message is shown in
                // lblError1.
                PageIndexing(Convert.ToInt16(dpdGTP.Text.Trim()) - 1);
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

                // The page size is set before rebinding so PageCount uses it, e.g. 23 rows at size
                // 10 give 3 pages.
                GV.PageSize = Convert.ToInt16(dpdRC.Text.Trim());
                InitialDetails();
                SetPageSize(); //GENERATE DROP DOWN LIST OF GRID PAGE SIZE

            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Searches by outward id and stores the result in dtblGV so sorting applies to the
        /// matches.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {

                lblError.Text = "";

                oPaymentRecivedClass.TxtOutwardIdSrch = txtOutwardIdSrch.Text.Trim();
                dtblGV = oPaymentRecivedClass.SearchRecord();
                GV.DataSource = dtblGV;
                GV.DataBind();

                  
            }
            catch (Exception ex)
            {
                if (Session["UserId"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Opens an empty form in add mode with today's date; ModelGV refreshes the stored table
        /// without rebinding the grid.
        /// </summary>
        protected void lbAddRec_Click(object sender, EventArgs e)
        {
            try
            {
                blank_fields();
                txtDate.Text = DateTime.Now.ToString("dd-MMM-yyyy");
                flgAED = "A";
                lblRecord.Text = "Add Record";
                ModalPopupExtender1.Show();
                ModelGV();
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Clears the form, returns to add mode and closes the popup.
        /// </summary>
        protected void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                blank_fields();
                flgAED = "A";
                
                if (txtTotalAmtReceived.Text.Trim() == "0" || txtTotalAmtReceived.Text.Trim() == "")
                {
                    txtTotalAmtReceived.Text = txtBalanceAmount.Text;
                }
                ModalPopupExtender1.Hide();
            }
            catch (Exception ex)
            {
                if (Session["UserId"] == null)
                    Response.Redirect("~/login.aspx");
                lblError.Text = ex.Message.ToString().Trim();
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {

        }

        

        /// <summary>
        /// Clears the search box and message and reloads the full list.
        /// </summary>
        protected void btnReset_Click(object sender, EventArgs e)
        {
            lblError1.Text = "";
            txtOutwardIdSrch.Text = "";
            InitialDetails(); // DETAIS OF GRID VIEW 
        }

        /// <summary>
        /// Only "Cheque" enables the five bank fields; any other mode empties and disables them,
        /// which keeps them blank for validation's cheque check.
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
        /// The popup is shown first so it stays open after this postback even when the lookup
        /// fails. The sales record gives the customer (column 0) and amount (column 1). Earlier
        /// payments, when present, give the balance (column 0) and total received (column 1);
        /// otherwise the balance equals the amount and the total is "0". Example: an amount of 5000
        /// with 2000 already received shows a balance of 3000. Both values are kept in ViewState
        /// for the next amount entry.
        /// </summary>
        protected void txtOutWardId_TextChanged(object sender, EventArgs e)
        {
            ModalPopupExtender1.Show();
            try
            {
                oPaymentRecivedClass.TxtOutWardId = txtOutWardId.Text.Trim();
                DataTable dtblGV = oPaymentRecivedClass.GetSalesMasterData();
                if (dtblGV.Rows.Count > 0)
                {
                    txtCustomerName.Text = dtblGV.Rows[0][0].ToString().Trim();
                    txtAmount.Text = dtblGV.Rows[0][1].ToString().Trim();

                    DataTable dtblGV1 = oPaymentRecivedClass.GetOutwardIdDetails();

                    if (dtblGV1.Rows.Count > 0)
                    {
                        txtBalanceAmount.Text = dtblGV1.Rows[0][0].ToString().Trim();
                        txtTotalAmtReceived.Text = dtblGV1.Rows[0][1].ToString().Trim();

                    }
                    else
                    {
                        txtBalanceAmount.Text = txtAmount.Text.Trim();
                        txtTotalAmtReceived.Text = "0";
                    }

                    sBalanceAmount = txtBalanceAmount.Text.Trim();
                    sTotalAmtReceived = txtTotalAmtReceived.Text.Trim();

                    
                }
                else
                {
                    lblError.Text = "Outward ID is Wrong!";
                }

            }
            catch (Exception ex)
            {
                if (Session["UserId"] == null)
                    Response.Redirect("~/login.aspx");
                lblError.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Keeps the popup open across this control's postback.
        /// </summary>
        protected void txtBalanceAmount_TextChanged(object sender, EventArgs e)
        {
            ModalPopupExtender1.Show();
        }

        /// <summary>
        /// Example: with a base total of 2000 and an amount of 5000, entering 1000 gives a total of
        /// 3000 and a balance of 2000; entering 3500 gives 5500 and a balance of -500, which hides
        /// Save, shows an error and clears the entry.
        /// </summary>
        protected void txtAmountReceived_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // A box showing "0" or nothing means a fresh receipt. sTotalAmtReceived may still be
                // unset or hold an earlier outward's total, so it is forced to "0" before adding.
                if (txtTotalAmtReceived.Text.Trim() == "0" || txtTotalAmtReceived.Text.Trim() == "")
                    sTotalAmtReceived = "0";
                // Total received is the base total plus this receipt, and the balance is the
                // amount minus that total; non-numeric text throws and the message goes to
                // lblError.
                txtTotalAmtReceived.Text = (Convert.ToDouble(sTotalAmtReceived.Trim()) + Convert.ToDouble(txtAmountReceived.Text.Trim())).ToString().Trim();
                txtBalanceAmount.Text = (Convert.ToDouble(txtAmount.Text.Trim()) - Convert.ToDouble(txtTotalAmtReceived.Text.Trim())).ToString().Trim();
                if (Convert.ToDouble(txtBalanceAmount.Text.Trim()) < 0)
                {
                    btnSave.Visible = false;
                    lblError.Text = "Check Received Amount!";
                    txtAmountReceived.Text = "";
                    txtAmountReceived.Focus();
                }
                else
                {
                    btnSave.Visible = true;
                }
            }
            catch (Exception ex)
            {
                if (Session["UserId"] == null)
                    Response.Redirect("~/login.aspx");
                lblError.Text = ex.Message.ToString().Trim();
            }
        }


        /// <summary>
        /// Loads a grid row into the form for a further receipt: the amount received is left empty
        /// and the row's total becomes the base, so the next amount entered adds to it. The id here
        /// comes from cell 0 rather than GV.DataKeys.
        /// </summary>
        protected void GV_SelectedIndexChanged(object sender, EventArgs e)
        {           

            try
            {
                btnCancel.Visible = true;

                flagselect = "S";
                lbl1.Text = "1";
                oPaymentRecivedClass.TxtOutWardId = txtOutWardId.Text.Trim();

                lblPaymentReceivedId.Text = GV.SelectedRow.Cells[0].Text.Trim().Replace("&nbsp;", "");
                txtOutWardId.Text = GV.SelectedRow.Cells[1].Text.Trim().Replace("&nbsp;", "");
                lblCustomerName.Text = GV.SelectedRow.Cells[2].Text.Trim();
                if (GV.SelectedRow.Cells[3].Text.Trim().Replace("&nbsp;", "") != "")
                    txtDate.Text = GV.SelectedRow.Cells[3].Text.Trim().Replace("&nbsp;", "");
                else
                    txtDate.Text = DateTime.Now.ToString("dd-MMM-yyyy");
                txtAmount.Text = GV.SelectedRow.Cells[4].Text.Trim().Replace("&nbsp;", "");
                txtAmountReceived.Text = GV.SelectedRow.Cells[5].Text.Trim().Replace("&nbsp;", "");
                txtAmountReceived.Text = "";
                txtBalanceAmount.Text = GV.SelectedRow.Cells[6].Text.Trim().Replace("&nbsp;", "");
                txtTotalAmtReceived.Text = GV.SelectedRow.Cells[7].Text.Trim().Replace("&nbsp;", "");
                sTotalAmtReceived = txtTotalAmtReceived.Text.Trim();
                // The mode text is read here and applied after the bank fields are filled; the
                // cheque boxes' enabled state is not changed in this handler.
                string paymentMode = GV.SelectedRow.Cells[8].Text.Trim();


                txtBankName.Text = GV.SelectedRow.Cells[9].Text.Trim().Replace("&nbsp;", "");
                txtBranchName.Text = GV.SelectedRow.Cells[10].Text.Trim().Replace("&nbsp;", "");
                txtChequeNo.Text = GV.SelectedRow.Cells[11].Text.Trim().Replace("&nbsp;", "");
                txtChequeDate.Text = GV.SelectedRow.Cells[12].Text.Trim().Replace("&nbsp;", "");
                txtChequeAmount.Text = GV.SelectedRow.Cells[13].Text.Trim().Replace("&nbsp;", "");

                dpdPaymentMode.SelectedIndex = dpdPaymentMode.Items.IndexOf(dpdPaymentMode.Items.FindByText(paymentMode));
                ModalPopupExtender1.Show();
            }
            catch (Exception ex)
            {
                if (Session["UserId"] == null)
                    Response.Redirect("~/login.aspx");
                lblError.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Prints through printchk, which does nothing unless ChkPrint is checked; this handler
        /// does not set the outward id that printchk reads.
        /// </summary>
        protected void btnRpt_Click(object sender, EventArgs e)
        {
            printchk();
            
        }

        protected void dpdCustomerName_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        protected void dpdCustomerName_SelectedIndexChanged1(object sender, EventArgs e)
        {

        }

        protected void dpdCustomerName_SelectedIndexChanged2(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Stores SearchRecordCustomerWise's result in dtblGV so sorting applies to it.
        /// </summary>
        public void CustomerWiseSearch()
        {
            try
            {

                lblError.Text = "";

                dtblGV = oPaymentRecivedClass.SearchRecordCustomerWise();
                GV.DataSource = dtblGV;
                GV.DataBind();
                
            }
            catch (Exception ex)
            {
                if (Session["UserId"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        /// <summary>
        /// Same query as CustomerWiseSearch, run from the button, with the result stored in dtblGV.
        /// </summary>
        protected void btnSearchCustName_Click(object sender, EventArgs e)
        {
            try
            {

                lblError.Text = "";

                dtblGV = oPaymentRecivedClass.SearchRecordCustomerWise();
                GV.DataSource = dtblGV;
                GV.DataBind();

                
            }
            catch (Exception ex)
            {
                if (Session["UserId"] == null)
                    Response.Redirect("~/login.aspx"); 
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Rebinds the grid to the customer chosen in the search list.
        /// </summary>
        protected void dpdSrchPmntCust_SelectedIndexChanged(object sender, EventArgs e)
        {
            GetPermntCustSrch();
        }

        /// <summary>
        /// Passes the text box to SearchDateWise and binds the result directly, so dtblGV keeps its
        /// previous table.
        /// </summary>
        protected void btnSearchDateWise_Click(object sender, EventArgs e)
        {
            oPaymentRecivedClass.TxtCustNameSrch = txtCustNameSrch.Text.Trim();
            DataTable dt = oPaymentRecivedClass.SearchDateWise();
            GV.DataSource = dt;
            GV.DataBind();
        }

        /// <summary>
        /// Clears the form and closes the popup; flgAED keeps its current value.
        /// </summary>
        protected void btnCancel_Click1(object sender, EventArgs e)
        {
            blank_fields();
            ModalPopupExtender1.Hide();
        }
    }
}
