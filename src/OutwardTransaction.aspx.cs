/*
 * Code-behind for a page that lists outward sales transactions in GvMaster, with paging, sorting,
 * search and delivery filters, and edits one transaction in a modal popup that holds header fields
 * and a product grid, gvProducts. Grid lines are buffered in a 14-column DataTable in
 * ViewState["Minus"]. Each row TextChanged handler recalculates its row, rebuilds that buffer from
 * the grid, re-sums the header totals and usually calls txtDiscAmount_TextChanged for the net
 * total. Product code lookups park opening stock in Session for the quantity and loose handlers.
 * Saving validates the lines and passes header properties and the buffer to
 * OutwardTransactionClass.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Web.Services;
using System.Data.SqlClient;
using LorvaFenLib;
using System.Web.UI.HtmlControls;


namespace LorvaFen
{
    public partial class OutwardTransaction : System.Web.UI.Page
    {
        /// <summary>
        /// Used only in btnSave_Click, to turn the user name shown on the master page into a
        /// numeric user id.
        /// </summary>
        InwardsTransactionClass objInwardsTransactionClass = new InwardsTransactionClass();

        /// <summary>
        /// Last data set bound to GvMaster by InitialDetails, btnSearch_Click or the delivery
        /// filters. It is kept in ViewState so GvMaster_Sorting can re-sort it on a later postback
        /// without querying again. PageIndexing does not refresh it.
        /// </summary>
        DataTable dtblGV { get { return (DataTable)ViewState["dtblGV"]; } set { ViewState["dtblGV"] = value; } }
        DataTable dtblGvMaster = new DataTable();
        DataTable dtblDetails = new DataTable();
        /// <summary>
        /// Shared gateway for the queries and saves on this page. A page instance lives for one
        /// request, so each handler must set the input properties again before the call that reads
        /// them.
        /// </summary>
        LorvaFenLib.OutwardTransactionClass objOutwardTransaction = new LorvaFenLib.OutwardTransactionClass();
        LorvaFenLib.VatMasterClass oVatMasterClass = new VatMasterClass();
        /// <summary>
        /// Plain fields like these, and the DataTables above, are created again with every request.
        /// Only the ViewState-backed properties such as Pcs keep their value across postbacks.
        /// </summary>
        double PcsCost, Amount, DiscountCal;
        /// <summary>
        /// Pieces per pack for the product last looked up. dpdProductCode_SelectedIndexChanged and
        /// txtLoose_TextChanged write it, and it is the divisor when a loose count is priced. It is
        /// 0 until one of them runs.
        /// </summary>
        int Pcs { get { return ViewState["Pcs"] == null ? 0 : (int)ViewState["Pcs"]; } set { ViewState["Pcs"] = value; } }
        double TotalPcsCost;
        /// <summary>
        /// Stock limit returned by CheckQuantityGreater. When that query returns no row, the value
        /// from an earlier postback is kept, and it is 0 at first.
        /// </summary>
        int Quantity1 { get { return ViewState["Quantity1"] == null ? 0 : (int)ViewState["Quantity1"]; } set { ViewState["Quantity1"] = value; } }
        DataTable dbGvTran = new DataTable();
        DataTable dbGvMaster = new DataTable();
        static SqlCommand cmdGV;
        /// <summary>
        /// Static fields belong to the class, so every request from every user in the application
        /// shares one copy. ID and flgAED here hold whatever the request that ran last wrote.
        /// </summary>
        static string strFilterOptions, flgAED, ID;
        /// <summary>
        /// Sort toggle: true makes the next GvMaster_Sorting call descending.
        /// ConvertSortDirectionToSql flips it, so successive clicks alternate ascending,
        /// descending, ascending.
        /// </summary>
        bool flgSortDir { get { return ViewState["flgSortDir"] != null && (bool)ViewState["flgSortDir"]; } set { ViewState["flgSortDir"] = value; } }
        static Boolean flgTextCase;
        double TotalAmount, Transport, Tax, Taxtotal, LableValueTax, NetAmt, NetAmount, NetPrice;
        char valid;
        /// <summary>
        /// Opening and closing stock of the row being edited. Opening values are copied in from
        /// Session on each quantity or loose change. Closing values persist in ViewState and are
        /// shown first, then overwritten when a stock branch computes new ones.
        /// </summary>
        double OpeningQty { get { return ViewState["OpeningQty"] == null ? 0 : (double)ViewState["OpeningQty"]; } set { ViewState["OpeningQty"] = value; } }
        double ClosingQty { get { return ViewState["ClosingQty"] == null ? 0 : (double)ViewState["ClosingQty"]; } set { ViewState["ClosingQty"] = value; } }
        double OpeningLoose { get { return ViewState["OpeningLoose"] == null ? 0 : (double)ViewState["OpeningLoose"]; } set { ViewState["OpeningLoose"] = value; } }
        double ClosingLoose { get { return ViewState["ClosingLoose"] == null ? 0 : (double)ViewState["ClosingLoose"]; } set { ViewState["ClosingLoose"] = value; } }
        static double DiscAmount;
        LorvaFenLib.CustomerMasterClass oCustomerMaster = new CustomerMasterClass();
        double Total = 0;
        /// <summary>
        /// Working copy of the product-line buffer. gvProducts_RowDataBound fills each grid row
        /// from dtTemp by row index, so every gvProducts.DataBind in this page assigns the bound
        /// table to dtTemp first.
        /// </summary>
        DataTable dtTemp = new DataTable();


        /// <summary>
        /// Typed access to the master page, used by btnSave_Click to find the lbUser label.
        /// </summary>
        public Main Master
        {
            get
            {
                return (Main)base.Master;

            }
        }


        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // These steps run on the first request only. Later postbacks keep the control
                // values through ViewState, and rebinding the lists on a postback would reset
                // selections made since.
                if (!Page.IsPostBack)
                {
                    // The branch id comes from Session and is parked in lblBranchId, which later
                    // handlers read instead of Session. A missing Session entry throws here, and
                    // the message goes to lblError.
                    lblBranchId.Text = Session["BranchID"].ToString().Trim();

                    // InitialDetails binds GvMaster before FillDPD calls SetPageSize, which reads
                    // GvMaster.PageCount to fill the page picker.
                    InitialDetails();
                    txtOutWardDate.Text = DateTime.Now.ToShortDateString();
                    txtdeliverydate.Text = DateTime.Now.ToShortDateString();
                    FillDPD();
                    GetReferenceName();
                    GetSalesPersonDpd();
                    GetPaymentMode();
                    // Loads the default VAT percentage into txtVat. txtDiscAmount_TextChanged
                    // later parses that box to work out the net total.
                    CkhVat();
                    ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "Script", "SetFocus('" + lbAddRec + "');", true);

                }
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message.ToString().Trim();
            }
        }


        /// <summary>
        /// Returns 'Y' at the first row whose loose box holds a negative whole number, else 'N'.
        /// Blank boxes are skipped. Text that is not a whole number makes Convert.ToInt32 throw to
        /// the caller.
        /// </summary>
        public char CheckLoose()
        {

            char Flag = 'N';
            foreach ( GridViewRow row in gvProducts.Rows)
            {

                TextBox txtL = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtLoose");
                if (txtL.Text.Trim() != "")
                {
                    if (Convert.ToInt32(txtL.Text.Trim()) < 0)
                    {
                        Flag = 'Y';
                        break;
                    }
                }
            }

            if (Flag == 'Y')
                return 'Y';
            else
                return 'N';
        }


        /// <summary>
        /// Passes the current box text to VatMasterClass.InitialDetails. When rows come back, the
        /// box is replaced with the first column of the first row; with no rows the box keeps its
        /// text.
        /// </summary>
        public void CkhVat()
        {
            oVatMasterClass.TxtVat = txtVat.Text.Trim();
            DataTable dt = oVatMasterClass.InitialDetails() ;
            if (dt.Rows.Count > 0)
                txtVat.Text = dt.Rows[0][0].ToString();
        }



        /// <summary>
        /// Compares every row's trimmed product code with every other row's, so n rows cost n×n
        /// checks, and returns 'Y' once any pair matches. Two rows with blank codes also match each
        /// other. btnSave_Click runs RowDelete before this, which drops a trailing row whose
        /// ProductID is blank.
        /// </summary>
        public char DuplicateProductCode()
        {
            char Flag = 'N';

            foreach (GridViewRow row in gvProducts.Rows)
            {
                TextBox txtPCode = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtProductCode");

                foreach (GridViewRow Inrow in gvProducts.Rows)
                {
                    TextBox txtinPcode = (TextBox)gvProducts.Rows[Inrow.RowIndex].FindControl("txtProductCode");
                    // Inrow != row keeps a row from matching itself. The break leaves only the
                    // inner loop, but Flag stays 'Y' through the rest of the outer loop.
                    if (txtPCode.Text.Trim() == txtinPcode.Text.Trim() && Inrow != row)
                    {
                        Flag = 'Y';
                        break;
                    }
                }
            }
            if (Flag == 'Y')
                return 'Y';
            else
                return 'N';
        }

        /// <summary>
        /// Flags a row when quantity and loose are each either "0" or blank, e.g. "0" with "" or ""
        /// with "". A row with quantity "0" and loose "2" passes. Only the exact trimmed text is
        /// compared, so "00" counts as entered.
        /// </summary>
        public char CheckValidationQuantityLoose()
        {
            char Flag = 'N';

            foreach (GridViewRow row in gvProducts.Rows)
            {
                TextBox txtQ = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtQuantity");
                TextBox txtL = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtLoose");
                if ((txtQ.Text.Trim() == "0" && txtL.Text.Trim() == "0") || (txtQ.Text.Trim() == "" && txtL.Text.Trim() == "") || (txtQ.Text.Trim() == "0" && txtL.Text.Trim() == "") || (txtQ.Text.Trim() == "" && txtL.Text.Trim() == "0"))
                {
                    Flag = 'Y';
                    break;
                }
            }
            if (Flag == 'Y')
                return 'Y';
            else
                return 'N';
        }

        /// <summary>
        /// Asks the library about one row's trimmed product code at a time. The method returns 'Y'
        /// (not valid) at the first code for which the library answers 'N', and 'N' when all codes
        /// are known.
        /// </summary>
        public char CheckExisting()
        {
            char Flag = 'N';
            DataTable dt = new DataTable();
            foreach (GridViewRow row in gvProducts.Rows)
            {

                TextBox txtP = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtProductCode");
                objOutwardTransaction.TxtProductCode = txtP.Text.Trim();
                if (objOutwardTransaction.CheckExisting() == 'N')
                {
                    Flag = 'Y';
                    break;
                }
            }



            if (Flag == 'Y')
                return 'Y';
            else
                return 'N';
        }


        /// <summary>
        /// Runs the four row checks in a fixed order and stops at the first failure, leaving its
        /// message in lblError and returning 'Y'. 'N' means every check passed. The duplicate and
        /// existence checks come first, so a repeated code is reported even when quantities are
        /// also missing.
        /// </summary>
        public char ValidationForAddition()
        {
            if (DuplicateProductCode() == 'Y')
            {
                lblError.Text = "Duplicate Product Code Not Allowed In Same Transaction!";
                return 'Y';
            }

            if (CheckExisting() == 'Y')
            {
                lblError.Text = "Product Code Not Valid!";
                return 'Y';
            }


            if (CheckLoose() == 'Y')
            {
                lblError.Text = "Negative Value is Not Allowed!";
                return 'Y';
            }

            if (CheckValidationQuantityLoose() == 'Y')
            {
                lblError.Text = "Either Quantity or Loose Should be Entered!";
                return 'Y';
            }
            return 'N';
        }









        #region Methods

        /// <summary>
        /// Reloads GvMaster with the branch's transactions and keeps the same table for sorting. It
        /// then rebuilds the page-number picker from the new PageCount. Errors are written straight
        /// into the response rather than into a label.
        /// </summary>
        public void InitialDetails()
        {
            try
            {
                objOutwardTransaction.LblBranchId = lblBranchId.Text.ToString();
                // dt and dtblGV receive the same table, so a sort works on exactly what GvMaster
                // first shows.
                DataTable dt = dtblGV = objOutwardTransaction.InitialDetails();
                GvMaster.DataSource = dt;
                GvMaster.DataBind();

                // SetPageSize must follow DataBind, because the picker is built from the PageCount
                // the bind produces.
                SetPageSize();
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message.ToString());
            }
        }



        /// <summary>
        /// Hides the other-customer button, typed-name box, customer dropdown and address.
        /// ChkPaymentMode calls it while the mode is still "Select".
        /// </summary>
        public void DefaulPaymentMode()
        {
            btnOther.Visible = false;
            txtOtherCust.Visible = false;
            dpdCustomerID.Visible = false;
            txtAddress.Visible = false;
        }



        /// <summary>
        /// Branches on the visible text of the selected payment mode, so the PMode texts loaded by
        /// GetPaymentMode must read exactly "Credit" or "Cash". Any other text leaves visibility
        /// unchanged.
        /// </summary>
        public void ChkPaymentMode()
        {
            if (dpdPaymentMode.SelectedItem.Text == "Select")
            {
                DefaulPaymentMode();
            }
            else if (dpdPaymentMode.SelectedItem.Text == "Credit")
            {
                txtOtherCust.Visible = true;
                dpdCustomerID.Visible = false;
                txtAddress.Visible = false;
            }
            else if (dpdPaymentMode.SelectedItem.Text == "Cash")
            {
                txtOtherCust.Visible = false;
                dpdCustomerID.Visible = true;
                txtAddress.Visible = true;
            }
        }


        /// <summary>
        /// Binds the sales-person list for the session's branch. The "Select" entry with value "0"
        /// is inserted at index 0 after DataBind, so the bind does not clear it.
        /// </summary>
        public void GetSalesPersonDpd()
        {
            objOutwardTransaction.LblBranchId = Session["BranchID"].ToString().Trim();
            DataTable dtsps = objOutwardTransaction.GetSalePerson();
            dpdSalesPerson.DataSource = dtsps;
            dpdSalesPerson.DataTextField = "EmployeeName";
            dpdSalesPerson.DataValueField = "EmployeeID";
            dpdSalesPerson.DataBind();
            dpdSalesPerson.Items.Insert(0, new ListItem("Select", "0"));

        }




        /// <summary>
        /// Resets the customer choice to the "Select" entry and clears the other-customer name,
        /// total quantity and discount amount. IndexOf gives -1 when no item has that text, which
        /// leaves no item selected.
        /// </summary>
        protected void blankFieldsMaster()
        {

            dpdCustomerID.SelectedIndex = dpdCustomerID.Items.IndexOf(dpdCustomerID.Items.FindByText("Select"));
            txtOtherCust.Text = "";
            txtTotQuantity.Text = "";
            txtDiscAmount.Text = "";
        }

        /// <summary>
        /// Same pattern as GetSalesPersonDpd, applied to references and without a branch filter.
        /// </summary>
        public void GetReferenceName()
        {
            DataTable dtref = objOutwardTransaction.GetReference();
            dpdRef.DataSource = dtref;
            dpdRef.DataTextField = "ReferenceName";
            dpdRef.DataValueField = "ReferenceID";
            dpdRef.DataBind();
            dpdRef.Items.Insert(0, new ListItem("Select", "0"));
        }




        protected void blank_FieldsTransaction()
        {
        }

        /// <summary>
        /// Fills dpdCustomerID from GetCustomerName. btnEdit_Click calls it before selecting a
        /// customer by text, and the add handlers call it when the popup opens.
        /// </summary>
        public void CustomerName()
        {
            DataTable dtcustname = objOutwardTransaction.GetCustomerName();
            dpdCustomerID.DataSource = dtcustname;
            dpdCustomerID.DataTextField = "CustomerName";
            dpdCustomerID.DataValueField = "CustomerID";
            dpdCustomerID.DataBind();
            dpdCustomerID.Items.Insert(0, new ListItem("Select", "0"));

        }


        /// <summary>
        /// Sends the current outward id to DeleteTransactionRecordforEdit. btnSave_Click calls it
        /// after a save that does not go on to the payment page. The returned count is not checked.
        /// </summary>
        public void Delete_FirstTranRecord()
        {
            objOutwardTransaction.LblOutWardId = lblOutWardId.Text.Trim();
            int intResult = objOutwardTransaction.DeleteTransactionRecordforEdit();
        }


        #endregion


        #region GridView2

        /// <summary>
        /// Takes the line buffer from ViewState["Minus"] and removes ProductCode and ProductName
        /// before handing it over as DtTempData, so the library receives the other twelve columns.
        /// It then calls AddSalesTransaction, which also reads the header properties btnSave_Click
        /// set just before.
        /// </summary>
        public void FinalSaveTansaction()
        {
            DataTable dt = new DataTable();
            dt = (DataTable)ViewState["Minus"];
            dt.Columns.Remove("ProductCode");
            dt.Columns.Remove("ProductName");

            objOutwardTransaction.DtTempData = dt;

            objOutwardTransaction.AddSalesTransaction();

        }



        //For Loading Autocompletion List Product Code
        [System.Web.Services.WebMethod]
        [System.Web.Script.Services.ScriptMethod]
        public static List<string> GetProductCode(string prefixText)
        {
            // Static page method for client-side autocompletion. Static code has no page instance,
            // so a new OutwardTransactionClass is made per call. The first column of every
            // returned row is sent back as text, in the order the library returns them.
            LorvaFenLib.OutwardTransactionClass objOut = new OutwardTransactionClass();
            objOut.TxtProductCode = prefixText;
            DataTable dt = objOut.GetProductCode();
            List<string> productCodes = new List<string>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                productCodes.Add(dt.Rows[i][0].ToString());
            }
            return productCodes;
        }


        protected void txtProductID_TextChanged(object sender, EventArgs e)
        {
            // Many handlers here start with ModalPopupExtender2.Show(), so the popup is shown
            // again when the page comes back from the postback.
            ModalPopupExtender2.Show();

        }




        /// <summary>
        /// Runs when a row's product code changes. It fills that row from two lookups, sets empty
        /// numeric boxes to "0", rebuilds the line buffer and header totals from the grid, and may
        /// append a blank entry row.
        /// </summary>
        protected void txtProductCode_TextChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();
            TextBox txt = (TextBox)sender;
            GridViewRow row = (GridViewRow)txt.NamingContainer;


            TextBox txtPId = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtProductID");
            TextBox txtPCode = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtProductCode");
            TextBox txtPName = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtProductName");
            TextBox txtDes = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtDescription");
            TextBox txtQuantity = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtQuantity");
            TextBox txtRate = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtRate");
            TextBox txtLoose = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtLoose");
            TextBox txtAmount = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtAmount");
            TextBox txtDisc = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtDiscountPer");
            TextBox txtOpeningQty = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtOpeningQty");
            TextBox txtOpeningLoose = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtOpeningLoose");
            TextBox txtClosingQty = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtClosingQty");
            TextBox txtClosingLoose = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtClosingLoose");

            // Both lookups run after TxtProductCode and LblBranchId are set. GetProductData1
            // supplies id, name and rate in columns 0 to 2; GetProductData supplies opening
            // quantity and loose count in columns 4 and 5.
            objOutwardTransaction.TxtProductCode = txtPCode.Text.Trim();
            objOutwardTransaction.LblBranchId = lblBranchId.Text.Trim();
            DataTable ProCode = objOutwardTransaction.GetProductData();
            DataTable ProductData = objOutwardTransaction.GetProductData1();

            // The product name goes into both the name and the description boxes. Opening values
            // are written only when both lookups return rows; otherwise the row keeps whatever
            // opening values it had.
            if (ProductData.Rows.Count > 0)
            {
                txtPId.Text = ProductData.Rows[0][0].ToString();
                txtPName.Text = ProductData.Rows[0][1].ToString();
                txtDes.Text = ProductData.Rows[0][1].ToString();
                txtRate.Text = ProductData.Rows[0][2].ToString();

                if (ProCode.Rows.Count > 0)
                {
                    string OpQty = ProCode.Rows[0][4].ToString();
                    // Session, not ViewState or the row, carries the opening quantity and loose
                    // count to txtQuantity_TextChanged, txtLoose_TextChanged and CalCQtyLoose. It
                    // holds one pair per user, so those handlers use the values from the most
                    // recent code lookup, whichever row they run for.
                    Session["OpeningQty"] = OpQty.ToString().Trim();
                    txtOpeningQty.Text = OpQty.ToString();

                    string OpLoose = ProCode.Rows[0][5].ToString();
                    Session["OpeningLoose"] = OpLoose.ToString().Trim();
                    txtOpeningLoose.Text = OpLoose.ToString();
                }
            }

            // Empty boxes become "0" so later parsing and the zero checks in ValidationForAddition
            // see a number. txtDiscAmount here is the header discount box, not a row box.
            if (txtDisc.Text.Trim() == "")
            {
                txtDisc.Text = Convert.ToString(0);
            }
            if (txtQuantity.Text.Trim() == "")
            {
                txtQuantity.Text = Convert.ToString(0);
            }
            if (txtLoose.Text.Trim() == "")
            {
                txtLoose.Text = Convert.ToString(0);
            }
            if (txtDiscAmount.Text.Trim() == "")
            {
                txtDiscAmount.Text = Convert.ToString(0);
            }
            if (txtAmount.Text.Trim() == "")
            {
                txtAmount.Text = Convert.ToString(0);
            }

            // The buffer is cleared and refilled from the grid in row order, so buffer row i
            // matches gvProducts row i. ImgBtnDelete_Click relies on that order when it removes a
            // row by index.
            dtTemp = (DataTable)ViewState["Minus"];
            double DiscTot = 0, Qnty = 0, Amt = 0;

            dtTemp.Rows.Clear();




            foreach (GridViewRow rows in gvProducts.Rows)
            {
                TextBox txtP1 = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtProductID");
                TextBox txtP2 = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtProductCode");
                TextBox txtP3 = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtProductName");
                TextBox txtD = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtDescription");
                TextBox txtQ = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtQuantity");
                TextBox txtL = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtLoose");
                TextBox txtR = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtRate");
                TextBox txtDP = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtDiscountPer");
                TextBox txtA = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtAmount");
                TextBox txtOQ = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtOpeningQty");
                TextBox txtOL = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtOpeningLoose");
                TextBox txtCQ = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtClosingQty");
                TextBox txtCL = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtClosingLoose");

                dtTemp.Rows.Add(lblOutWardId.Text.Trim(), txtP1.Text.Trim(), txtP2.Text.Trim(), txtP3.Text.Trim(), txtD.Text.Trim(), txtQ.Text.Trim(), txtL.Text.Trim(), txtR.Text.Trim(), txtDP.Text.Trim(), txtA.Text.Trim(), txtOQ.Text.Trim(), txtOL.Text.Trim(), txtCQ.Text.Trim(), txtCL.Text.Trim());


                // Running sums: the total boxes are rewritten after each row, so after the loop
                // they hold the sums over rows with a non-blank value. For example, quantities 2
                // and 3 give 5.
                if (txtQ.Text.Trim() != "")
                    Qnty += Convert.ToDouble(txtQ.Text.Trim());

                if (txtA.Text.Trim() != "")
                    Amt += Convert.ToDouble(txtA.Text.Trim());

                if (txtDP.Text.Trim() != "")
                    DiscTot += Convert.ToDouble(txtDP.Text.Trim());

                txtTotQuantity.Text = Qnty.ToString();
                txtTotalAmt.Text = Amt.ToString();

                // When no header discount is entered, the net total mirrors the total amount.
                // Otherwise the net total is left as it was.
                if (txtDiscAmount.Text.Trim() == "")
                {
                    txtNetTotal.Text = txtTotalAmt.Text;
                }
            }

            try
            {
                ((TextBox)sender).Focus();
                // Looks up the description box of the edited row and passes its text to the client
                // SetFocus function. JavaScriptStringEncode escapes quotes and backslashes so the
                // text fits in the single-quoted script literal.
                TextBox txtQ = (TextBox)sender;
                row = (GridViewRow)txtQ.NamingContainer;
                TextBox txtD = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtDescription");
                ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "Script", "SetFocus('" + HttpUtility.JavaScriptStringEncode(txtD.Text) + "');", true);
                txtDes.Focus();
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }

            // The buffer is stored back before AddNewRow, which reads ViewState["Minus"] again and
            // rebuilds it from the grid.
            ViewState["Minus"] = dtTemp;

            // Checks the ProductName column of the last buffer row to decide whether to append a
            // fresh blank entry row via AddNewRow.
            if (dtTemp.Rows[dtTemp.Rows.Count - 1][3] != "")
            {
                AddNewRow();
            }

          ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "Script", "SetFocus('" + HttpUtility.JavaScriptStringEncode(txtDes.Text) + "');", true);
        }




        /// <summary>
        /// The save path drops a trailing blank row, validates, resolves the user id and copies
        /// header values into objOutwardTransaction. It then hands the lines to FinalSaveTansaction
        /// and either moves to the payment page or resets for the next entry. A validation failure
        /// leaves the popup open, with the message already in lblError.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();
            // RowDelete runs before validation. It removes a last row whose ProductID is blank, so
            // the empty entry row is not rejected as a duplicate or as missing quantity.
            RowDelete();
            valid = ValidationForAddition();
            

            // Reads the logged-in user's name from the lbUser label on the master page and turns
            // it into an id through GetUserId. This runs even when validation failed, and it
            // expects at least one row back.
            Label lblUser = this.Master.FindControl("lbUser") as Label;
            string sUser = lblUser.Text;
            objInwardsTransactionClass.UserName = sUser.ToString();
            DataTable dtUserId = objInwardsTransactionClass.GetUserId();
            lblUserId.Text = dtUserId.Rows[0][0].ToString() ;
            if (valid == 'N')
            {
                try
                {
                    objOutwardTransaction.LblOutWardId = lblOutWardId.Text.ToString().Trim();
                    objOutwardTransaction.TxtOtherCust = txtOtherCust.Text.ToString().Trim();
                    objOutwardTransaction.TxtAddress = txtAddress.Text.ToString().Trim();
                    objOutwardTransaction.UserId = Convert.ToInt32(lblUserId.Text.Trim());

                    // A chosen customer wins over a typed name, and the chosen id is also kept in
                    // Session["CID"]. With no choice but a typed name, the id is left empty and
                    // oCustomerMaster is filled with the address plus "A", "0" and empty defaults.
                    if (dpdCustomerID.SelectedItem.Text != "Select")
                    {
                        objOutwardTransaction.DpdCustomerID = dpdCustomerID.SelectedValue;
                           Session["CID"] = objOutwardTransaction.DpdCustomerID;
                    }
                    else if (dpdCustomerID.SelectedItem.Text == "Select" && txtOtherCust.Text != "")
                    {
                        objOutwardTransaction.DpdCustomerID = "";
                        oCustomerMaster.FAED = "A";
                        oCustomerMaster.TxtAddress = txtAddress.Text.Trim();
                        oCustomerMaster.DpdGroupName = "0";
                        oCustomerMaster.TxtCity = "";
                        oCustomerMaster.TxtPinCode = "";
                        oCustomerMaster.TxtTelephoneNo = "";
                        oCustomerMaster.TxtMobile = "";
                        oCustomerMaster.TxtEmail = "";
                        oCustomerMaster.TxtDiscount = "";
                        oCustomerMaster.TxtCreditPeriod = "";
                        oCustomerMaster.TxtOpening = "";
                        oCustomerMaster.TxtClosing = "";
                        oCustomerMaster.TxtOnDate = "";
                        oCustomerMaster.DpdRefName = "0"; 
                    }

                    // Parses the date box with the server's culture, then formats it as day,
                    // abbreviated month and four-digit year for the library. Text that does not
                    // parse lands in the catch, and nothing is saved.
                    DateTime dd = Convert.ToDateTime(txtOutWardDate.Text.ToString().Trim());
                    objOutwardTransaction.TxtOutwardDate = dd.ToString("dd-MMM-yyyy");
                    objOutwardTransaction.TxtTotQuantity = txtTotQuantity.Text.ToString().Trim();
                    objOutwardTransaction.TxtTotAmt = txtTotalAmt.Text.ToString().Trim();
                    objOutwardTransaction.TxtDiscAmount = txtDiscAmount.Text.ToString().Trim();
                    objOutwardTransaction.TxtNetAmount = txtNetTotal.Text.ToString().Trim();
                    objOutwardTransaction.TxtNarration = txtNarration.Text.ToString().Trim();
                    objOutwardTransaction.DpdRef = dpdRef.SelectedValue;
                    objOutwardTransaction.LblBranchId = lblBranchId.Text.ToString().Trim();

                    // Session["UserID"] is copied through lblluser into Luser. This is separate
                    // from the numeric UserId resolved from the master page above.
                    lblluser.Text = Session["UserID"].ToString().Trim();
                    objOutwardTransaction.Luser = lblluser.Text.Trim();
                    objOutwardTransaction.DpdPaymentMode = dpdPaymentMode.SelectedValue;
                    objOutwardTransaction.DpdSalesPerson = dpdSalesPerson.SelectedValue;
                    objOutwardTransaction.Txtdeliverydate = txtdeliverydate.Text.Trim();
                    objOutwardTransaction.Chkdelvry = chkdelvry.Text.Trim();
                    //***********Calling the Session for Customer Name and Sales Person **********

                    if (dpdPaymentMode.SelectedItem.Text.Trim() == "Credit")
                        Session["CustName"] = dpdCustomerID.SelectedItem.Text;
                    else
                        Session["CustName"] = txtOtherCust.Text;

                    // Customer name and sales person are left in Session for later pages. In
                    // Credit mode the customer name is the dropdown text; in any other mode it is
                    // the typed name.
                    Session["SalesPerson"] = dpdSalesPerson.SelectedValue.ToString().Trim();

                    // The VAT percentage is the last property set before FinalSaveTansaction calls
                    // AddSalesTransaction with everything set above.
                    objOutwardTransaction.TxtVat = txtVat.Text.Trim();

                    FinalSaveTansaction();


                    lblError.Text = "Record Added Succesfully;";
                    MessageForSaveRecord();

                    // Refreshes GvMaster so the new transaction is listed before the popup closes.
                    InitialDetails();
                    ModalPopupExtender2.Hide();

                 

                    // With Pay checked, the outward id and net total go to PaymentReceived.aspx
                    // through Session. Redirect with true ends this response, so the reset steps
                    // below run only when Pay is unchecked.
                    if (Pay.Checked == true)
                    {                       
                        Session["FlgPayments"] = "Y";
                       
                        Session["OutwardId"] = lblOutWardId.Text.Trim();                        
                        Session["NetTotal"] = txtNetTotal.Text.Trim();
                        Response.Redirect("PaymentReceived.aspx", true);
                    }
                    
                    blankFieldsMaster();
                    Delete_FirstTranRecord();
                    ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "Script", "SetFocus('" + btnCancel + "');", true);

                }
                catch (Exception ex)
                {
                    lblError.Text = ex.Message ;

                }
            }

        }



        /// <summary>
        /// Fills a row from the product chosen in that row's code dropdown and stores its pieces
        /// per pack in Pcs for the loose pricing in txtQuantity_TextChanged. flgFillDatas is set to
        /// false just above, so the lookup runs on every change.
        /// </summary>
        protected void dpdProductCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();
            bool flgFillDatas = false;

            DropDownList dpdPCode = (DropDownList)sender;

            GridViewRow row = (GridViewRow)dpdPCode.NamingContainer;

            TextBox txtPId = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtProductID");
            TextBox txtPName = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtProductName");
            TextBox txtQuantity = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtQuantity");
            TextBox txtRate = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtRate");
            TextBox txtLoose = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtLoose");
            TextBox txtAmount = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtAmount");
            TextBox txtDisc = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtDiscountPer");

            if (flgFillDatas == false)
            {
                objOutwardTransaction.DpdProductCode = dpdPCode.SelectedItem.Text;
                DataTable dtProdTemp = objOutwardTransaction.GetProductData();
                if (dtProdTemp.Rows.Count > 0)
                {
                    txtPId.Text = dtProdTemp.Rows[0][0].ToString().Trim();
                    txtPName.Text = dtProdTemp.Rows[0][1].ToString().Trim();
                    txtRate.Text = dtProdTemp.Rows[0][2].ToString().Trim();
                    // Column 3 of GetProductData is taken as pieces per pack. It must be a whole
                    // number because it is parsed with Convert.ToInt32.
                    Pcs = Convert.ToInt32(dtProdTemp.Rows[0][3].ToString().Trim());
                    ViewState["Pcs"] = Pcs;

                    if (txtDisc.Text == "")
                    {
                        txtDisc.Text = Convert.ToString(0);
                    }
                    if (txtLoose.Text == "")
                    {
                        txtLoose.Text = Convert.ToString(0);
                    }
                }
            }

            ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "Script", "SetFocus('" + HttpUtility.JavaScriptStringEncode(txtPName.Text) + "');", true);
        }




        /// <summary>
        /// Defines the 14-column line buffer, from 0 OutWardId to 13 ClosingLoose; every rebuild
        /// loop and gvProducts_RowDataBound address these columns by position. It seeds the buffer
        /// with one blank row so the grid shows an entry line, binds it and stores it in
        /// ViewState["Minus"]. dtTemp is new on each request, so adding the columns here does not
        /// collide with earlier ones.
        /// </summary>
        public void CreateTable()
        {

            dtTemp.Columns.Add("OutWardId");
            dtTemp.Columns.Add("ProductID");
            dtTemp.Columns.Add("ProductCode");
            dtTemp.Columns.Add("ProductName");
            dtTemp.Columns.Add("Description");
            dtTemp.Columns.Add("Quantity");
            dtTemp.Columns.Add("Loose");
            dtTemp.Columns.Add("Rate");
            dtTemp.Columns.Add("DiscountPer");
            dtTemp.Columns.Add("Amount");
            dtTemp.Columns.Add("OpeningQuantity");
            dtTemp.Columns.Add("OpeningLoose");
            dtTemp.Columns.Add("ClosingQuantity");
            dtTemp.Columns.Add("ClosingLoose");
            dtTemp.Rows.Add("", "", "", "", "", "", "", "", "", "", "", "", "", "");
            gvProducts.DataSource = dtTemp;
            gvProducts.DataBind();
            ViewState["Minus"] = dtTemp;



        }


        #endregion


        #region Edit

        /// <summary>
        /// Opens a saved transaction in the popup. Header values come from the clicked GvMaster
        /// row's cells by position; payment mode, sales person, reference and delivery fields come
        /// from GetCustomerPmodeCPS; and the lines come from GridDataTransaction. Save is hidden,
        /// and lblEditId keeps the id.
        /// </summary>
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            lblheader.Text = "E";

            try
            {
                // The customer list must be bound before the customer is selected by text further
                // down.
                CustomerName();
                lblRecord.Text = "Edit Record";


                ImageButton btn = sender as ImageButton;
                GridViewRow row = (GridViewRow)btn.NamingContainer;

                lblOutWardId.Text = row.Cells[0].Text.Trim();
                objOutwardTransaction.LblOutWardId = lblOutWardId.Text.Trim();
                lblEditId.Text = lblOutWardId.Text;
                txtOutWardDate.Text = row.Cells[1].Text.Trim();
                // GridView renders empty cells as "&nbsp;", so that entity is stripped to give an
                // empty string. Cells are read by index, so reordering GvMaster's columns changes
                // which value lands in which box.
                txtNetTotal.Text = row.Cells[3].Text.Trim().Replace("&nbsp;", "");
                txtNarration.Text = row.Cells[4].Text.Trim().Replace("&nbsp;", "");
                txtTotalAmt.Text = row.Cells[5].Text.Trim().Replace("&nbsp;", "");
                txtTotQuantity.Text = row.Cells[6].Text.Trim().Replace("&nbsp;", "");
                txtDiscAmount.Text = row.Cells[8].Text.Trim().Replace("&nbsp;", "");
                txtAddress.Text = row.Cells[10].Text.Trim().Replace("&nbsp;", "");
                // Cell 11 says how the customer was entered. "P" selects the dropdown item whose
                // text equals cell 2, and "T" shows the typed name from column 0 of
                // GetCustomerPmodeCPS. Any other value leaves both controls as they were.
                string Flg = row.Cells[11].Text.Trim().Replace("&nbsp;", "");

                if (Flg == "P")
                {
                    txtOtherCust.Visible = false;
                    dpdCustomerID.Visible = true;
                    dpdCustomerID.SelectedIndex = dpdCustomerID.Items.IndexOf(dpdCustomerID.Items.FindByText(row.Cells[2].Text));
                }

                objOutwardTransaction.LblOutWardId = lblOutWardId.Text.Trim();
                // GetCustomerPmodeCPS is read by column position: 0 typed customer name, 1 payment
                // mode, 2 sales person, 3 reference, 4 delivery status, 5 delivery date.
                DataTable dtPms = objOutwardTransaction.GetCustomerPmodeCPS();
                // Setting SelectedValue to a value that is not in the list throws, and the catch
                // then shows the message in lblError1.
                dpdPaymentMode.SelectedValue = dtPms.Rows[0][1].ToString().Trim();
                dpdSalesPerson.SelectedValue = dtPms.Rows[0][2].ToString().Trim();
                dpdRef.SelectedValue = dtPms.Rows[0][3].ToString().Trim();


                if (Flg == "T")
                {
                    txtOtherCust.Visible = true;
                    txtOtherCust.Text = dtPms.Rows[0][0].ToString().Trim();
                    dpdCustomerID.Visible = false;
                }

                lblCustID.Text = row.Cells[12].Text.Trim().Replace("&nbsp;", "");

                chkdelvry.Text = dtPms.Rows[0][4].ToString().Trim();
                txtdeliverydate.Text = dtPms.Rows[0][5].ToString().Trim();

                // dtTemp is assigned before DataBind because gvProducts_RowDataBound fills each
                // row from it. The same table becomes the ViewState buffer.
                dtTemp = objOutwardTransaction.GridDataTransaction();
                gvProducts.DataSource = dtTemp;
                gvProducts.DataBind();
                ViewState["Minus"] = dtTemp;

                Panel1.Visible = true;
                ModalPopupExtender2.Show();
                btnSave.Visible = false;
            }
            catch (Exception ex)
            {
                // Catch blocks across the page send the user to the login page when Session has no
                // UserID, and otherwise show the exception message.
                if (Session["UserID"] == null)
                {
                    Response.Redirect("~/login.aspx");
                }

                lblError1.Text = ex.Message.ToString().Trim();
            }
        }





        #endregion


        #region Delete


        /// <summary>
        /// Deletes the master record of the clicked row via DeleteMasterRecord. Only a positive
        /// affected count shows the confirmation and reloads GvMaster, so a zero count leaves the
        /// grid as it was.
        /// </summary>
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                ImageButton imgBtn = sender as ImageButton;
                GridViewRow row = (GridViewRow)imgBtn.NamingContainer;
                lblOutWardId.Text = row.Cells[0].Text.Trim();
                objOutwardTransaction.LblOutWardId = lblOutWardId.Text.Trim();
                int intResult = objOutwardTransaction.DeleteMasterRecord();
                if (intResult > 0)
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


        #endregion


        #region Change Paging




        /// <summary>
        /// Queries the branch's data again and binds it at the requested page index. It fills
        /// dtblGvMaster, not dtblGV, so a sort applied before paging is not kept and the sortable
        /// copy is unchanged.
        /// </summary>
        protected void PageIndexing(int iPageIndex)
        {
            try
            {
                objOutwardTransaction.LblBranchId = lblBranchId.Text.Trim();
                GvMaster.PageIndex = iPageIndex;
                dtblGvMaster = objOutwardTransaction.InitialDetails();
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
        /// Sets the static flgAED to "A", builds the page picker, and offers page sizes 5, 10, ...
        /// 50 (ten entries) in dpdRC. Items.Add appends, so a second call would add a second set of
        /// sizes.
        /// </summary>
        protected void FillDPD()
        {
            try
            {
                flgAED = "A";

                SetPageSize();
                for (int intI = 5; intI <= 50; intI = intI + 5)
                {
                    dpdRC.Items.Add(intI.ToString());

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


                // Delegates to PageIndexing with the index the grid proposes; PageIndexing does
                // the query and the bind.
                PageIndexing(e.NewPageIndex);             /// For Changing Page According to Click with New Page Index
            }
            catch (Exception ex)
            {
                if (Session["UserId"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }



        #endregion


        #region Sorting
        /// <summary>
        /// Sorts the cached dtblGV in memory through a DataView. The incoming SortDirection is
        /// replaced by the ViewState toggle: flgSortDir false gives ascending, and
        /// ConvertSortDirectionToSql then sets it to true. Two clicks therefore give ascending and
        /// then descending, whichever column is clicked.
        /// </summary>
        protected void GvMaster_Sorting(Object sender, GridViewSortEventArgs e)
        {
            DataView dvGridData;
            try
            {

                if (flgSortDir == true)
                    e.SortDirection = SortDirection.Descending;
                else
                    e.SortDirection = SortDirection.Ascending;

                dvGridData = new DataView(dtblGV);
                // The sort string is the clicked column's sort expression plus ASC or DESC.
                dvGridData.Sort = e.SortExpression + " " + ConvertSortDirectionToSql(e.SortDirection);
                GvMaster.DataSource = dvGridData;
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
        /// Maps the direction to the keyword DataView.Sort expects and flips flgSortDir as a side
        /// effect. That side effect is what makes the next sort run the other way.
        /// </summary>
        private string ConvertSortDirectionToSql(SortDirection sortDirection)
        {
            string strNewSortDirection = String.Empty;

            switch (sortDirection)
            {
                case SortDirection.Ascending:
                    strNewSortDirection = "ASC";
                    flgSortDir = true;

                    break;

                case SortDirection.Descending:
                    strNewSortDirection = "DESC";
                    flgSortDir = false;
                    break;
            }

            return strNewSortDirection;
        }
        #endregion


        #region Set Page Size



        /// <summary>
        /// Clears the header fields, then redirects to this same page. The redirect is a fresh GET,
        /// so the popup state, the ViewState buffer and the typed values are all dropped.
        /// </summary>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                blankFieldsMaster();
                ModalPopupExtender2.Hide();
                Response.Redirect("OutwardTransaction.aspx");
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }


        /// <summary>
        /// Same reset by redirect as btnCancel_Click, after setting the static flgAED to "A".
        /// </summary>
        protected void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                flgAED = "A";
                ModalPopupExtender2.Hide();
                Response.Redirect("OutwardTransaction.aspx");
            }
            catch (Exception ex)
            {
                if (Session["UserId"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }



        protected void dpdGTP_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Picker entries are 1-based page numbers, so "3" maps to page index 2. The
                // leading blank entry does not parse and ends in the catch.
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
        /// Rebuilds dpdGTP as a blank entry followed by 1 to PageCount. It must run after GvMaster
        /// is bound, because PageCount comes from the bound rows and the page size. For example, 23
        /// rows at page size 10 give the entries "", 1, 2 and 3.
        /// </summary>
        protected void SetPageSize()
        {
            try
            {
                dpdGTP.Items.Clear();
                dpdGTP.Items.Add("");


                for (int intF = 1; intF <= GvMaster.PageCount; intF++)
                {
                    dpdGTP.Items.Add(intF.ToString());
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
        /// Applies the chosen page size and reloads GvMaster; InitialDetails already rebuilds the
        /// page picker, and the picker is then rebuilt once more.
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


        #region Message

        /// <summary>
        /// The message helpers share one pattern: set the header and message labels, open
        /// ModalPopupExtenderMsg, and register a client call with a 0 or 1 argument under the key
        /// "Script".
        /// </summary>
        public void MessageForAddRecord()
        {
            lblheader.Text = "Message";
            lblMessage.Text = "Record Added Succesfully!";
            ModalPopupExtenderMsg.Show();
            ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "Script", "ErrorMessage('" + 0 + "');", true);
        }


        /// <summary>
        /// btnSave_Click uses this helper. It overwrites lblheader, including the "E" that
        /// btnEdit_Click writes there.
        /// </summary>
        public void MessageForSaveRecord()
        {
            lblheader.Text = "Message";
            lblMessage.Text = "Record Saved Succesfully!";
            ModalPopupExtenderMsg.Show();
            ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "Script", "SaveMessage('" + 1 + "');", true);
        }

        /// <summary>
        /// btnDelete_Click uses this helper after a positive delete count.
        /// </summary>
        public void MessageForDeleteRecord()
        {
            lblheader.Text = "Message";
            lblMessage.Text = "Record Deleted Succesfully!";
            ModalPopupExtenderMsg.Show();
            ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "Script", "ErrorMessage('" + 1 + "');", true);
        }


        public void MessageForDeleteRecordTransaction()
        {
            lblheader.Text = "Message";
            lblMessage.Text = "Record Deleted Succesfully!";
            ModalPopupExtenderMsg.Show();
            ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "Script", "DeleteMessage('" + 0 + "');", true);
        }


        public void MessageForUpdateRecord()
        {
            lblheader.Text = "Message";
            lblMessage.Text = "Record Update Succesfully!";
            ModalPopupExtenderMsg.Show();
            ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "Script", "UpdateMessage('" + 1 + "');", true);
        }


        #endregion



        /// <summary>
        /// Fires for each row during gvProducts.DataBind and copies buffer columns 1 to 13 into the
        /// row's text boxes by position, using the row index as the buffer index. Column 0,
        /// OutWardId, is not shown. Header and footer rows are skipped. dtTemp must be the table
        /// being bound, or rows would show another table's values.
        /// </summary>
        protected void gvProducts_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            try
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {

                    TextBox txtProductId = (TextBox)e.Row.FindControl("txtProductID");
                    TextBox txtProductCode = (TextBox)e.Row.FindControl("txtProductCode");
                    TextBox txtProductName = (TextBox)e.Row.FindControl("txtProductName");
                    TextBox txtDescription = (TextBox)e.Row.FindControl("txtDescription");
                    TextBox txtQuantity = (TextBox)e.Row.FindControl("txtQuantity");
                    TextBox txtLoose = (TextBox)e.Row.FindControl("txtLoose");
                    TextBox txtRate = (TextBox)e.Row.FindControl("txtRate");
                    TextBox txtDiscountPer = (TextBox)e.Row.FindControl("txtDiscountPer");
                    TextBox txtAmount = (TextBox)e.Row.FindControl("txtAmount");
                    TextBox txtOpeningQty = (TextBox)e.Row.FindControl("txtOpeningQty");
                    TextBox txtOpeningLoose = (TextBox)e.Row.FindControl("txtOpeningLoose");
                    TextBox txtClosingQty = (TextBox)e.Row.FindControl("txtClosingQty");
                    TextBox txtClosingLoose = (TextBox)e.Row.FindControl("txtClosingLoose");
                    if ((dtTemp != null))
                    {
                        if (dtTemp.Rows.Count > 0)
                        {

                            txtProductId.Text = dtTemp.Rows[e.Row.RowIndex][1].ToString();
                            txtProductCode.Text = dtTemp.Rows[e.Row.RowIndex][2].ToString();
                            txtProductName.Text = dtTemp.Rows[e.Row.RowIndex][3].ToString();
                            txtDescription.Text = dtTemp.Rows[e.Row.RowIndex][4].ToString();
                            txtQuantity.Text = dtTemp.Rows[e.Row.RowIndex][5].ToString();
                            txtLoose.Text = dtTemp.Rows[e.Row.RowIndex][6].ToString();
                            txtRate.Text = dtTemp.Rows[e.Row.RowIndex][7].ToString();
                            txtDiscountPer.Text = dtTemp.Rows[e.Row.RowIndex][8].ToString();
                            txtAmount.Text = dtTemp.Rows[e.Row.RowIndex][9].ToString();
                            txtOpeningQty.Text = dtTemp.Rows[e.Row.RowIndex][10].ToString();
                            txtOpeningLoose.Text = dtTemp.Rows[e.Row.RowIndex][11].ToString();
                            txtClosingQty.Text = dtTemp.Rows[e.Row.RowIndex][12].ToString();
                            txtClosingLoose.Text = dtTemp.Rows[e.Row.RowIndex][13].ToString();

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
        }






        /// <summary>
        /// Removes one line from the buffer and rebinds. When only one grid row is left nothing is
        /// removed, so the grid keeps an entry row. Totals are recomputed from the buffer over rows
        /// whose Quantity and Amount are both non-blank: rows (2, 270) and (3, 360) give 5 and 630.
        /// txtDiscAmount_TextChanged then redoes the net total.
        /// </summary>
        protected void ImgBtnDelete_Click(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();

            if (gvProducts.Rows.Count == 1)
            {
            }
            else
            {
                ImageButton lnkRemove = (ImageButton)sender;

                GridViewRow gvRow = (GridViewRow)lnkRemove.NamingContainer;


                int rowID = gvRow.RowIndex;
                if (ViewState["Minus"] != null)
                {

                    dtTemp = ViewState["Minus"] as DataTable;

                    // Removal by grid row index works because every rebuild loop keeps buffer rows
                    // in grid order.
                    dtTemp.Rows.RemoveAt(rowID);
                    gvProducts.DataSource = dtTemp;
                    gvProducts.DataBind();
                    double Qnty = 0, TotAmt = 0;
                    foreach (DataRow dr in dtTemp.Rows)
                    {
                        if (dr["Quantity"].ToString().Trim() != "" && dr["Amount"].ToString().Trim() != "")
                        {
                            Qnty += Convert.ToDouble(dr["Quantity"]);
                            TotAmt += Convert.ToDouble(dr["Amount"]);
                        }
                    }
                    txtTotQuantity.Text = Qnty.ToString();
                    txtTotalAmt.Text = TotAmt.ToString();
                    txtDiscAmount_TextChanged(null, null);
                }
            }
        }


        /// <summary>
        /// Appends a blank entry row only when every checked box of the clicked row is filled:
        /// product id, code, name, description, quantity, discount, rate, loose and amount.
        /// Otherwise an alert asks for the row's details. The buffer is first rebuilt from all grid
        /// rows, so values in other rows survive the rebind.
        /// </summary>
        protected void ImgBtnPlus_Click(object sender, ImageClickEventArgs e)
        {
            try
            {


                ModalPopupExtender2.Show();
                ImageButton btn = (ImageButton)sender;

                GridViewRow gvRow = (GridViewRow)btn.NamingContainer;

                TextBox txtProId = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtProductID");
                TextBox txtPCode = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtProductCode");
                TextBox txtPName = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtProductName");
                TextBox txtDes = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtDescription");
                TextBox txtQ = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtQuantity");
                TextBox txtDP = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtDiscountPer");
                TextBox txtRate = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtRate");
                TextBox txtL = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtLoose");
                TextBox txtA = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtAmount");
                TextBox txtOQ = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtOpeningQty");
                TextBox txtOL = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtOpeningLoose");
                TextBox txtCQ = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtClosingQty");
                TextBox txtCL = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtClosingLoose");
                ImageButton imgbtndel = (ImageButton)gvProducts.Rows[gvRow.RowIndex].FindControl("ImgBtnDelete");

                if (txtProId.Text != "" && txtPCode.Text != "" && txtPName.Text != "" && txtDes.Text != "" && txtQ.Text != "" && txtDP.Text != "" && txtRate.Text != "" && txtL.Text != "" && txtDP.Text != "" && txtA.Text != "")
                {
                    // Without a buffer in ViewState, CreateTable starts a new one holding a single
                    // blank row instead of appending to the grid's rows.
                    if (ViewState["Minus"] == null)
                    {
                        CreateTable();
                    }
                    else
                    {
                        dtTemp = ViewState["Minus"] as DataTable;
                        dtTemp.Rows.Clear();                        
                      
                        foreach (GridViewRow row in gvProducts.Rows)
                        {

                            TextBox txtId;
                            TextBox txtPC;
                            TextBox txtPN;
                            TextBox txtDescr;
                            TextBox txtq;
                            TextBox txtl;
                            TextBox txtr;
                            TextBox txtDiscountPer;
                            TextBox txtAmt;
                            TextBox txtopenQty;
                            TextBox txtopenLoose;
                            TextBox txtcloQty;
                            TextBox txtcloLoose;


                            txtId = row.FindControl("txtProductID") as TextBox;
                            txtPC = row.FindControl("txtProductCode") as TextBox;
                            txtPN = row.FindControl("txtProductName") as TextBox;
                            txtDescr = row.FindControl("txtDescription") as TextBox;
                            txtq = row.FindControl("txtQuantity") as TextBox;
                            txtl = row.FindControl("txtLoose") as TextBox;
                            txtr = row.FindControl("txtRate") as TextBox;                            
                            txtDiscountPer = row.FindControl("txtDiscountPer") as TextBox;
                            txtAmt = row.FindControl("txtAmount") as TextBox;
                            txtopenQty = row.FindControl("txtOpeningQty") as TextBox;
                            txtopenLoose = row.FindControl("txtOpeningLoose") as TextBox;
                            txtcloQty = row.FindControl("txtClosingQty") as TextBox;
                            txtcloLoose = row.FindControl("txtClosingLoose") as TextBox;

                            dtTemp.Rows.Add(lblOutWardId.Text.ToString().Trim(), txtId.Text.ToString().Trim(), txtPC.Text.ToString().Trim(), txtPN.Text.Trim(), txtDescr.Text.Trim(), txtq.Text.ToString().Trim(), txtl.Text.Trim(),txtr.Text.ToString().Trim(), txtDiscountPer.Text.Trim(), txtAmt.Text.ToString().Trim(), txtopenQty.Text.Trim(), txtopenLoose.Text.Trim(), txtcloQty.Text.Trim(), txtcloLoose.Text.Trim());

                        }
                        dtTemp.Rows.Add("", "", "", "", "", "", "", "", "", "", "", "", "");
                        ViewState["Minus"] = dtTemp;

                        gvProducts.DataSource = dtTemp;
                        gvProducts.DataBind();
                        
                    }
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, GetType(), "", "alert('Please Fill The Details Of Current Row !');", true);
                }

                ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "Script", "SetFocus('" + imgbtndel + "');", true);
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message.ToString().Trim();
            }
        }














        protected void txtProductName_TextChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();
        }




        /// <summary>
        /// Searches by the outward id box within the branch and stores the result in dtblGV, so a
        /// later sort works on the search result rather than on the full list.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                lblError.Text = "";
                objOutwardTransaction.TxtOutWardIdSearch = txtOutWardIdSearch.Text.Trim();
                objOutwardTransaction.LblBranchId = lblBranchId.Text.Trim();

                dtblGV = objOutwardTransaction.SearchRecord();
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




        /// <summary>
        /// Clears the search box and reloads the full branch list through InitialDetails, which
        /// also replaces dtblGV.
        /// </summary>
        protected void btnReset_Click(object sender, EventArgs e)
        {
            lblError1.Text = "";
            txtOutWardIdSearch.Text = "";

            InitialDetails();

        }








        /// <summary>
        /// Sends the row's quantity text to the client SetFocus function; nothing is recalculated
        /// here.
        /// </summary>
        protected void txtDescription_TextChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();
            TextBox txtD = (TextBox)sender;
            GridViewRow row = (GridViewRow)txtD.NamingContainer;
            TextBox txtQRow = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtQuantity");
            ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "Script", "SetFocus('" + HttpUtility.JavaScriptStringEncode(txtQRow.Text) + "');", true);

        }



        /// <summary>
        /// Main row recalculation on a quantity change, in three stages. First, closing stock is
        /// computed from the Session opening values. Second, a stock check can hide Save and stop.
        /// Third, the row amount is computed from quantity, loose pieces, rate and discount.
        /// Afterwards the buffer and header totals are rebuilt from all rows, and
        /// txtDiscAmount_TextChanged recomputes the net total.
        /// </summary>
        protected void txtQuantity_TextChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();
            try
            {
                TextBox txtQ = (TextBox)sender;
                GridViewRow rox = (GridViewRow)txtQ.NamingContainer;
                TextBox txtProId = (TextBox)gvProducts.Rows[rox.RowIndex].FindControl("txtProductID");
                TextBox txtDiscountPer = (TextBox)gvProducts.Rows[rox.RowIndex].FindControl("txtDiscountPer");
                TextBox txtLoose = (TextBox)gvProducts.Rows[rox.RowIndex].FindControl("txtLoose");
                TextBox txtRate = (TextBox)gvProducts.Rows[rox.RowIndex].FindControl("txtRate");
                TextBox txtAmount = (TextBox)gvProducts.Rows[rox.RowIndex].FindControl("txtAmount");
                TextBox txtOpenQty = (TextBox)gvProducts.Rows[rox.RowIndex].FindControl("txtOpeningQty");
                TextBox txtOpenLoose = (TextBox)gvProducts.Rows[rox.RowIndex].FindControl("txtOpeningLoose");
                TextBox txtClosingQty = (TextBox)gvProducts.Rows[rox.RowIndex].FindControl("txtClosingQty");
                TextBox txtClosingLoose = (TextBox)gvProducts.Rows[rox.RowIndex].FindControl("txtClosingLoose");



                double getQty = 0d, getLoose = 0d, Closing_Loose=0;




                // A blank quantity or loose box counts as 0 in the stock arithmetic.
                if (txtQ.Text.Trim() != "")
                    getQty = Convert.ToDouble(txtQ.Text.Trim());
                if (txtLoose.Text.Trim() != "")
                    getLoose = Convert.ToDouble(txtLoose.Text.Trim());


                // Only a product code lookup sets Session["OpeningQty"]. Before any lookup the
                // entry is missing and ToString throws into the catch, skipping the stock and
                // amount stages but not the rebuild below.
                OpeningQty = Convert.ToDouble(Session["OpeningQty"].ToString().Trim());
                OpeningLoose = Convert.ToDouble(Session["OpeningLoose"].ToString().Trim());
                double CalcClosingQty = OpeningQty - getQty;
                txtOpenQty.Text = OpeningQty.ToString();
                txtOpenLoose.Text = OpeningLoose.ToString();
                txtClosingQty.Text = ClosingQty.ToString();
                txtClosingLoose.Text = ClosingLoose.ToString();

                // When the sold loose pieces fit into the opening loose count, both closing values
                // are simple differences. Opening 10 packs and 5 loose, selling 3 and 2, gives
                // closing 7 and 3.
                if (OpeningLoose >= getLoose)
                {
                    ClosingLoose = OpeningLoose - getLoose;
                    txtClosingLoose.Text = ClosingLoose.ToString();
                    ClosingQty = CalcClosingQty;
                    txtClosingQty.Text = ClosingQty.ToString();
                }
                else if (OpeningLoose < getLoose)
                {
                    Closing_Loose = getLoose - OpeningLoose;
                    txtClosingLoose.Text = Closing_Loose.ToString();
                    objOutwardTransaction.TxtProductID = txtProId.Text.Trim();
                    double NextLooseAvail = Convert.ToDouble(objOutwardTransaction.GetProductLoose());
                    ClosingLoose = NextLooseAvail - Closing_Loose;
                    txtClosingLoose.Text = ClosingLoose.ToString();
                    ClosingQty = CalcClosingQty - 1;
                    txtClosingQty.Text = ClosingQty.ToString();
                }
                else if (txtRate.Text == "")
                {
                    lblError.Text = "Please fill Rate First";
                }

                objOutwardTransaction.TxtProductID = txtProId.Text.Trim();

                objOutwardTransaction.LblBranchId = lblBranchId.Text.Trim();
                // The first cell of CheckQuantityGreater, parsed as a whole number, is the stock
                // limit. With no row returned, the Quantity1 from an earlier postback stays in
                // force.
                DataTable dtqgrt = objOutwardTransaction.CheckQuantityGreater();

                if (dtqgrt.Rows.Count > 0)
                {
                    Quantity1 = Convert.ToInt32(dtqgrt.Rows[0][0].ToString().Trim());
                }
                if (txtQ.Text.Trim() != "")
                {
                    // A quantity above the limit hides Save and returns from the whole handler, so
                    // the amount, buffer and totals below are not refreshed. A quantity that is
                    // not a whole number makes Convert.ToInt32 throw into the catch below.
                    if (Convert.ToInt32(txtQ.Text.Trim()) > Quantity1)
                    {
                        lblError.Text = "Quantity Should Be Less Than Stock Quantity";
                        btnSave.Visible = false;
                        return;
                    }
                    // A quantity within stock shows Save again, but not in the view of a saved sale (lblEditId set).
                    btnSave.Visible = lblEditId.Text == "";
                }
                else
                {
                    // A blank quantity shows Save again and clears the error, without the
                    // lblEditId test used above.
                    btnSave.Visible = true;
                    lblError.Text = "";
                }


                // The amount needs quantity and rate. The loose and discount boxes must also parse
                // as numbers here; the product lookup sets them to "0" when empty.
                if (txtQ.Text != "" && txtRate.Text != "")
                {
                    lblError.Text = "";
                    double Rat = Convert.ToDouble(txtRate.Text);
                    double Quan = Convert.ToDouble(txtQ.Text);
                    double Loos = Convert.ToDouble(txtLoose.Text);
                    double DiscountPer= Convert.ToDouble(txtDiscountPer.Text);

                    // The base amount is packs times rate, rounded to a whole number; Math.Round's
                    // default sends .5 to the nearest even value.
                    double amt1 = Math.Round(Quan * Rat);

                    // Loose pieces are priced at rate ÷ Pcs each. With rate 120 and 12 pieces per
                    // pack, a piece is 10, so 2 packs and 3 pieces come to round(240 + 30) = 270.
                    // Pcs is the ViewState value stored by the last product dropdown or loose
                    // change.
                    if (txtLoose.Text != "0")
                    {
                        double PcsCount = Convert.ToDouble(Pcs);
                        PcsCost = Rat / PcsCount;
                        TotalPcsCost = PcsCost * Loos;
                        amt1 = Math.Round(Quan * Rat + TotalPcsCost);
                        txtAmount.Text = amt1.ToString();
                    }
                    if (txtLoose.Text == "0")
                    {
                        amt1 = Math.Round(Quan * Rat);
                        txtAmount.Text = amt1.ToString();
                    }

                    if (txtLoose.Text == "")
                    {
                        amt1 = Math.Round(Quan * Rat);
                        txtAmount.Text = amt1.ToString();
                    }


                    // A discount percentage other than "0" is taken off the amount just computed:
                    // 270 at 10 % gives round(270 − 27) = 243. With "0" or blank, the undiscounted
                    // amount is written again, reusing the piece cost from above when loose is not
                    // zero.
                    if (txtDiscountPer.Text != "0")
                    {
                        double DiscountedAmt = Math.Round(amt1 - (amt1 * DiscountPer/ 100));
                        txtAmount.Text = DiscountedAmt.ToString();
                    }

                    if (txtDiscountPer.Text == "0")
                    {
                        if (txtLoose.Text != "0" && txtLoose.Text != "")
                        {
                            amt1 = Math.Round(Quan * Rat + TotalPcsCost);
                            txtAmount.Text = amt1.ToString();
                        }
                        else
                        {
                            amt1 = Math.Round(Quan * Rat);
                            txtAmount.Text = amt1.ToString();
                        }


                    }

                    if (txtDiscountPer.Text == "")
                    {
                        if (txtLoose.Text != "0" && txtLoose.Text != "")
                        {
                            amt1 = Math.Round(Quan * Rat + TotalPcsCost);
                            txtAmount.Text = amt1.ToString();
                        }
                        else
                        {
                            amt1 = Math.Round(Quan * Rat);
                            txtAmount.Text = amt1.ToString();
                        }
                    }
                }
            }
            catch (Exception e1)
            {
                lblError.Text = e1.Message;

            }

            // The buffer is refilled from the grid in row order, and the header totals sum rows
            // with both quantity and amount filled. A parse failure is swallowed by the empty
            // catch, which leaves the buffer with only the rows added before it; that partial
            // buffer is still stored below.
            try
            {
                dtTemp = (DataTable)ViewState["Minus"];

                dtTemp.Rows.Clear();
                double Qnty = 0, Discount = 0, Amt = 0;


                foreach (GridViewRow rows in gvProducts.Rows)
                {
                    TextBox txtP1 = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtProductID");
                    TextBox txtP2 = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtProductCode");
                    TextBox txtP3 = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtProductName");
                    TextBox txtD = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtDescription");
                    TextBox txtQ = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtQuantity");
                    TextBox txtL = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtLoose");
                    TextBox txtR = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtRate");
                    TextBox txtD1 = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtDiscountPer");
                    TextBox txtA = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtAmount");
                    TextBox txtOQ = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtOpeningQty");
                    TextBox txtOL = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtOpeningLoose");
                    TextBox txtCQ = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtClosingQty");
                    TextBox txtCL = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtClosingLoose");


                    dtTemp.Rows.Add(lblOutWardId.Text.Trim(), txtP1.Text.Trim(), txtP2.Text.Trim(), txtP3.Text.Trim(), txtD.Text.Trim(), txtQ.Text.Trim(), txtL.Text.Trim(), txtR.Text.Trim(), txtD1.Text.Trim(), txtA.Text.Trim(), txtOQ.Text.Trim(), txtOL.Text.Trim(), txtCQ.Text.Trim(), txtCL.Text.Trim());

                    if (txtQ.Text.Trim() != "" && txtA.Text.Trim() != "")
                    {

                        Qnty += Convert.ToDouble(txtQ.Text.Trim());
                        Discount += Convert.ToDouble(txtD1.Text.Trim());
                        Amt += Convert.ToDouble(txtA.Text.Trim());

                        txtTotQuantity.Text = Qnty.ToString();
                        txtTotalAmt.Text = Amt.ToString();
                    }
                    if (txtDiscAmount.Text == "")
                    {
                        txtNetTotal.Text = txtTotalAmt.Text;
                    }
                }
            }
            catch (Exception)
            {
            }
            // txtDiscAmount_TextChanged is called directly with null arguments. It reads only page
            // controls, never sender or e.
            ViewState["Minus"] = dtTemp;
            txtDiscAmount_TextChanged(null, null);

            // Sends the loose box's text to the client SetFocus call and sets server focus on that
            // box.
            try
            {
                ((TextBox)sender).Focus();
                TextBox txtQ = (TextBox)sender;
                GridViewRow rox = (GridViewRow)txtQ.NamingContainer;
                TextBox txtL = (TextBox)gvProducts.Rows[rox.RowIndex].FindControl("txtLoose");
                ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "Script", "SetFocus('" + HttpUtility.JavaScriptStringEncode(txtL.Text) + "');", true);
                txtL.Focus();
            }
            catch (Exception e3)
            {
                lblError.Text = e3.Message;
            }
        }


        /// <summary>
        /// Applies the closing-stock rule from txtQuantity_TextChanged to every grid row and
        /// rebuilds dtTemp from the grid. Every row uses the one Session opening pair. Quantity and
        /// loose must parse in each row, as there is no blank check or catch. The result is left in
        /// dtTemp; nothing here writes it to ViewState or rebinds the grid.
        /// </summary>
        public void CalCQtyLoose()
        {
            dtTemp = (DataTable)ViewState["Minus"];
            dtTemp.Rows.Clear();
            foreach (GridViewRow row in gvProducts.Rows)
            {


                TextBox txtP1 = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtProductID");
                TextBox txtP2 = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtProductCode");
                TextBox txtP3 = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtProductName");
                TextBox txtD = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtDescription");
                TextBox txtQ = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtQuantity");
                TextBox txtL = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtLoose");
                TextBox txtR = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtRate");
                TextBox txtD1 = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtDiscountPer");
                TextBox txtA = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtAmount");
                TextBox txtOQ = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtOpeningQty");
                TextBox txtOL = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtOpeningLoose");
                TextBox txtCQ = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtClosingQty");
                TextBox txtCL = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtClosingLoose");

                double getQty = Convert.ToDouble(txtQ.Text.Trim());
                double getLoose = Convert.ToDouble(txtL.Text.Trim());

                OpeningQty = Convert.ToDouble(Session["OpeningQty"].ToString().Trim());
                OpeningLoose = Convert.ToDouble(Session["OpeningLoose"].ToString().Trim());
                double CalcClosingQty = OpeningQty - getQty;
                txtOQ.Text = OpeningQty.ToString();
                txtOL.Text = OpeningLoose.ToString();
                txtCQ.Text = ClosingQty.ToString();
                txtCL.Text = ClosingLoose.ToString();

                if (OpeningLoose >= getLoose)
                {
                    ClosingLoose = OpeningLoose - getLoose;
                    txtCL.Text = ClosingLoose.ToString();
                    ClosingQty = CalcClosingQty;
                    txtCQ.Text = ClosingQty.ToString();
                }

                else if (OpeningLoose < getLoose)
                {
                    double Closing_Loose = getLoose - OpeningLoose;
                    txtCL.Text = Closing_Loose.ToString();
                    objOutwardTransaction.TxtProductID = txtP1.Text.Trim();
                    double NextLooseAvail = Convert.ToDouble(objOutwardTransaction.GetProductLoose());                      
                    ClosingLoose = NextLooseAvail - Closing_Loose;
                    txtCL.Text = ClosingLoose.ToString();
                    ClosingQty = CalcClosingQty - 1;
                    txtCQ.Text = ClosingQty.ToString();
                }

                dtTemp.Rows.Add(lblOutWardId.Text.Trim(), txtP1.Text.Trim(), txtP2.Text.Trim(), txtP3.Text.Trim(), txtD.Text.Trim(), txtQ.Text.Trim(), txtL.Text.Trim(), txtR.Text.Trim(), txtD1.Text.Trim(), txtA.Text.Trim(), txtOQ.Text.Trim(), txtOL.Text.Trim(), txtCQ.Text.Trim(), txtCL.Text.Trim());
            }
        }



        /// <summary>
        /// Recalculates a row when its loose count changes, in three steps: closing stock (only
        /// when quantity is filled), a check against pieces per pack, then the amount. It ends with
        /// the same buffer rebuild, totals and net-total refresh as txtQuantity_TextChanged.
        /// </summary>
        protected void txtLoose_TextChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();

            try
            {
                TextBox txtloos = (TextBox)sender;
                GridViewRow row = (GridViewRow)txtloos.NamingContainer;
                TextBox txtPre = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtProductID");
                TextBox txtPcd = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtProductCode");
                TextBox txtPnm = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtProductName");
                TextBox txtDescu = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtDescription");
                TextBox txtDis1 = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtDiscountPer");
                TextBox txtqu = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtQuantity");
                TextBox txtRat = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtRate");
                TextBox txtAmou = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtAmount");
                TextBox txtOQ = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtOpeningQty");
                TextBox txtOL = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtOpeningLoose");
                TextBox txtCQ = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtClosingQty");
                TextBox txtCL = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtClosingLoose");

                double getQty = 0d, getLoose = 0d,Closing_Loose= 0d;

                if (txtqu.Text.Trim() != "")
                    getQty = Convert.ToDouble(txtqu.Text.Trim());
                if (txtloos.Text.Trim() != "")
                    getLoose = Convert.ToDouble(txtloos.Text.Trim());


                OpeningQty = Convert.ToDouble(Session["OpeningQty"].ToString().Trim());
                OpeningLoose = Convert.ToDouble(Session["OpeningLoose"].ToString().Trim());
                double CalcClosingQty = OpeningQty - getQty;
                         
                txtOQ.Text = OpeningQty.ToString();
                txtOL.Text = OpeningLoose.ToString();
                txtCQ.Text = ClosingQty.ToString();
                txtCL.Text = ClosingLoose.ToString();


                // A blank quantity leaves the closing boxes showing the ViewState values written
                // just above.
                if (txtqu.Text.Trim() != "")
                {
                    if (OpeningLoose >= getLoose)
                    {
                        ClosingLoose = OpeningLoose - getLoose;
                        txtCL.Text = ClosingLoose.ToString();
                        ClosingQty = CalcClosingQty;
                        txtCQ.Text = ClosingQty.ToString();
                    }
                    else if (OpeningLoose < getLoose)
                    {
                        Closing_Loose = getLoose - OpeningLoose;
                        txtCL.Text = Closing_Loose.ToString();
                        objOutwardTransaction.TxtProductID = txtPre.Text.Trim();
                        double NextLooseAvail = Convert.ToDouble(objOutwardTransaction.GetProductLoose());
                        ClosingLoose = NextLooseAvail - Closing_Loose;
                        txtCL.Text = ClosingLoose.ToString();
                        ClosingQty = CalcClosingQty - 1;
                        txtCQ.Text = ClosingQty.ToString();
                    }
                }


                objOutwardTransaction.TxtProductCode = txtPcd.Text.Trim();

                objOutwardTransaction.LblBranchId = lblBranchId.Text.Trim();
                // Reads pieces per pack again for this row's code, after setting TxtProductCode,
                // so Pcs matches the row being edited.
                DataTable dt1 = objOutwardTransaction.GetProductData();
                if (dt1.Rows.Count > 0)
                {
                    Pcs = Convert.ToInt32(dt1.Rows[0][3].ToString().Trim());
                }
                // Loose pieces must be fewer than a full pack: with 12 pieces per pack, 11 is
                // accepted and 12 is rejected. A rejection returns from the handler, so the
                // amount, buffer and totals keep their old values.
                if (txtloos.Text.Trim() != "")
                {
                    if (Convert.ToDouble(txtloos.Text.Trim()) >= Pcs)
                    {
                        lblError.Text = "Enter Proper Loose Pisces as per Product Master";
                        return;
                    }

                }
                else
                {
                    btnSave.Visible = true;
                    lblError.Text = "";
                }



                // A blank loose box is set to "0" before pricing.
                if (txtloos.Text == "")
                {
                    txtloos.Text = "0";
                }
                if (txtRat.Text == "")
                {
                    lblError.Text = "Please fill Rate First";
                }





                double Rate1 = 0, Pcs1 = 0, PcsRate = 0, Qty = 0, Loos = 0, lablevalue = 0;

                lblError.Text = "";

                if (txtRat.Text.Trim() != "")

                    Rate1 = Convert.ToDouble(txtRat.Text.Trim());

                if (Pcs > 0)
                    Pcs1 = Convert.ToDouble(Pcs);

                // The piece price is rate ÷ Pcs, so rate 120 with Pcs 12, 2 packs and 3 pieces
                // gives round(240 + 30) = 270. No discount percentage is taken off the amount in
                // this handler.
                PcsRate = Rate1 / Pcs1;

                if (txtqu.Text.Trim() != "")
                    Qty = Convert.ToDouble(txtqu.Text.Trim());
                if (txtloos.Text.Trim() != "")
                    Loos = Convert.ToDouble(txtloos.Text.Trim());

                lablevalue = PcsRate * Loos;

                if (txtDis1.Text.Trim() != "")
                    DiscountCal = Convert.ToDouble(txtDis1.Text.Trim());




                Amount = Math.Round(Qty * Rate1 + lablevalue);
                txtAmou.Text = Amount.ToString();

                if (txtloos.Text != "")
                {
                    Pcs1 = Convert.ToDouble(Pcs);
                    txtAmou.Text = Amount.ToString();
                }


                // A loose count of "0" or blank falls back to packs × rate.
                if (txtloos.Text == "0")
                {
                    Amount = Math.Round(Qty * Rate1);
                    txtAmou.Text = Amount.ToString();
                }
                if (txtloos.Text == "")
                {
                    Amount = Math.Round(Qty * Rate1);
                    txtAmou.Text = Amount.ToString();
                }


                if (txtDis1.Text == "0" && txtloos.Text != "0" && txtloos.Text != "")
                {
                    txtAmou.Text = Amount.ToString();
                }


                if (txtDis1.Text == "")
                {
                    txtAmou.Text = Amount.ToString();
                }
            }
            catch (Exception e1)
            {
                lblError.Text = e1.Message;
            }


            // Same rebuild as in txtQuantity_TextChanged, except that a parse failure here is
            // reported in lblError.
            try
            {
                dtTemp = (DataTable)ViewState["Minus"];

                dtTemp.Rows.Clear();
                double Qnty = 0, TotAmt = 0;


                foreach (GridViewRow rows in gvProducts.Rows)
                {
                    TextBox txtP1 = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtProductID");
                    TextBox txtP2 = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtProductCode");
                    TextBox txtP3 = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtProductName");
                    TextBox txtD = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtDescription");
                    TextBox txtQ = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtQuantity");
                    TextBox txtL = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtLoose");
                    TextBox txtR = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtRate");
                    TextBox txtDis = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtDiscountPer");
                    TextBox txtA = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtAmount");
                    TextBox txtOQ = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtOpeningQty");
                    TextBox txtOL = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtOpeningLoose");
                    TextBox txtCQ = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtClosingQty");
                    TextBox txtCL = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtClosingLoose");


                    dtTemp.Rows.Add(lblOutWardId.Text.Trim(), txtP1.Text.Trim(), txtP2.Text.Trim(), txtP3.Text.Trim(), txtD.Text.Trim(), txtQ.Text.Trim(), txtL.Text.Trim(), txtR.Text.Trim(), txtDis.Text.Trim(), txtA.Text.Trim(), txtOQ.Text.Trim(), txtOL.Text.Trim(), txtCQ.Text.Trim(), txtCL.Text.Trim());

                    if (txtQ.Text.Trim() != "" && txtA.Text.Trim() != "")
                    {
                        Qnty += Convert.ToDouble(txtQ.Text);
                        TotAmt += Convert.ToDouble(txtA.Text);
                        txtTotQuantity.Text = Qnty.ToString();
                        txtTotalAmt.Text = TotAmt.ToString();
                    }
                    if (txtDiscAmount.Text.Trim() == "")
                    {
                        txtNetTotal.Text = txtTotalAmt.Text;
                    }
                    ((TextBox)sender).Focus();

                }
            }
            catch (Exception e2)
            {
                lblError.Text = e2.Message;
            }
            ViewState["Minus"] = dtTemp;
            txtDiscAmount_TextChanged(null, null);

            // Sends the rate box's text to the client SetFocus call and moves server focus to the
            // rate box.
            try
            {
                ((TextBox)sender).Focus();
                TextBox txtloos = (TextBox)sender;
                GridViewRow row = (GridViewRow)txtloos.NamingContainer;
                TextBox txtRat = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtRate");
                ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "Script", "SetFocus('" + HttpUtility.JavaScriptStringEncode(txtRat.Text) + "');", true);
                txtRat.Focus();
            }
            catch (Exception e3)
            {
                lblError.Text = e3.Message;
            }
        }



        /// <summary>
        /// Recomputes the row amount when the rate changes, in one expression: round(Q × R + R ÷
        /// Pcs × L), with the piece term dropped when L is 0, followed by the discount percentage.
        /// For example, Q 2, R 120, Pcs 12, L 3 and discount 10 give 270 and then 243.
        /// </summary>
        protected void txtRate_TextChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();

            try
            {
                TextBox txtRate = (TextBox)sender;
                GridViewRow row = (GridViewRow)txtRate.NamingContainer;
                TextBox txtDiscountPer = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtDiscountPer");
                TextBox txtQ = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtQuantity");
                TextBox txtL = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtLoose");
                TextBox txtA = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtAmount");

                // Only the first missing box is named in lblError. The calculation below still
                // runs when loose, rate and discount are filled; with a blank quantity it then
                // fails to parse, and the exception message replaces the warning.
                if (txtQ.Text.Trim() == "")
                {
                    lblError.Text = "PleaSE fill Quantity First";
                }
                else if (txtL.Text.Trim() == "")
                {
                    lblError.Text = "PleaSE fill Loose First";
                }
                else if (txtRate.Text.Trim()== "")
                {
                    lblError.Text = "PleaSE fill Rate First";
                }
                else if (txtDiscountPer.Text.Trim() == "")
                {
                    lblError.Text = "Please fill Discount First";
                }



                if (txtL.Text.Trim() != "" && txtRate.Text.Trim() != "" && txtDiscountPer.Text.Trim() != "")
                {
                    lblError.Text = "";
                    double R = Convert.ToDouble(txtRate.Text.Trim());
                    double Q = Convert.ToDouble(txtQ.Text.Trim());
                    double L = Convert.ToDouble(txtL.Text.Trim());
                    double DiscountPer = Convert.ToDouble(txtDiscountPer.Text.Trim());
                    double tot = Math.Round(Q * R + (L == 0 ? 0 : R / Pcs * L));
                    double disc = Math.Round(tot - (tot * DiscountPer / 100));
                    txtA.Text = disc.ToString();
                }
            }

            catch (Exception e1)
            {
                lblError.Text = e1.Message;

            }



            ///Loop For Adding Total In Grid Views

            try
            {
                // This rebuild has no blank checks, so every row's quantity and amount must parse.
                // Otherwise the empty catch stops the loop, and the buffer stored below holds only
                // the rows before the failing one.
                dtTemp = (DataTable)ViewState["Minus"];
                double Qty = 0, DiscountPer = 0, totAmount = 0;

             
                dtTemp.Rows.Clear();


                foreach (GridViewRow rows in gvProducts.Rows)
                {

                    TextBox txtP1 = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtProductID");
                    TextBox txtP2 = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtProductCode");
                    TextBox txtP3 = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtProductName");
                    TextBox txtD = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtDescription");
                    TextBox txtQ = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtQuantity");
                    TextBox txtL = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtLoose");
                    TextBox txtR = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtRate");
                    TextBox txtDis = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtDiscountPer");
                    TextBox txtA = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtAmount");
                    TextBox txtOQ = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtOpeningQty");
                    TextBox txtOL = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtOpeningLoose");
                    TextBox txtCQ = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtClosingQty");
                    TextBox txtCL = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtClosingLoose");


                    dtTemp.Rows.Add(lblOutWardId.Text.Trim(), txtP1.Text.Trim(), txtP2.Text.Trim(), txtP3.Text.Trim(), txtD.Text.Trim(), txtQ.Text.Trim(), txtL.Text.Trim(), txtR.Text.Trim(), txtDis.Text.Trim(), txtA.Text.Trim(), txtOQ.Text.Trim(), txtOL.Text.Trim(), txtCQ.Text.Trim(), txtCL.Text.Trim());
                    Qty += Convert.ToDouble(txtQ.Text.Trim());
                    totAmount += Convert.ToDouble(txtA.Text.Trim());
                    txtTotQuantity.Text = Qty.ToString();
                    txtTotalAmt.Text = totAmount.ToString();

                    if (txtDiscAmount.Text.Trim() == "")
                    {
                        txtNetTotal.Text = txtTotalAmt.Text;
                    }
                }
            }
            catch (Exception)
            {
            }
          
            ViewState["Minus"] = dtTemp;
            txtDiscAmount_TextChanged(null, null);



            // Sends the amount box's text to the client SetFocus call and moves server focus to
            // the amount box.
            try
            {
                ((TextBox)sender).Focus();
                TextBox txtRate = (TextBox)sender;
                GridViewRow row = (GridViewRow)txtRate.NamingContainer;
                TextBox txtA = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtAmount");
                ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "Script", "SetFocus('" + HttpUtility.JavaScriptStringEncode(txtA.Text) + "');", true);
                txtA.Focus();
            }
            catch (Exception e2)
            {
                lblError.Text = e2.Message;
            }
        }



        /// <summary>
        /// Drops the last buffer row when its ProductID is blank and rebinds the grid; the blank
        /// row AddNewRow appends is one such row. Only the last row is examined, so a blank row
        /// elsewhere stays. A buffer must already be in ViewState with at least one row.
        /// </summary>
        public void RowDelete()
        {
            dtTemp = (ViewState["Minus"] as DataTable);
            if (dtTemp.Rows[dtTemp.Rows.Count - 1][1].ToString().Trim() == "")
            {
                dtTemp.Rows.RemoveAt(dtTemp.Rows.Count - 1);
                gvProducts.DataSource = dtTemp;
                gvProducts.DataBind();
            }



        }


        /// <summary>
        /// Rebuilds the buffer from the grid, appends one blank row, stores the buffer and rebinds,
        /// so the grid ends with an empty entry line. ProductID and ProductCode are copied here
        /// without trimming, unlike the other rebuild loops.
        /// </summary>
        public void AddNewRow()
        {

            dtTemp = (ViewState["Minus"] as DataTable);

            dtTemp.Rows.Clear();
            foreach (GridViewRow row in gvProducts.Rows)
            {

                TextBox txtId, txtPC, txtPN, txtDescr, txtq, txtl, txtr, txtD, txtA, txtopenQty, txtopenLoose, txtcloQty, txtcloLoose;

                txtId = row.FindControl("txtProductID") as TextBox;
                txtPC = row.FindControl("txtProductCode") as TextBox;
                txtPN = row.FindControl("txtProductName") as TextBox;
                txtDescr = row.FindControl("txtDescription") as TextBox;
                txtq = row.FindControl("txtQuantity") as TextBox;
                txtl = row.FindControl("txtLoose") as TextBox;
                txtr = row.FindControl("txtRate") as TextBox;
                txtD = row.FindControl("txtDiscountPer") as TextBox;
                txtA = row.FindControl("txtAmount") as TextBox;
                txtopenQty = row.FindControl("txtOpeningQty") as TextBox;
                txtopenLoose = row.FindControl("txtOpeningLoose") as TextBox;
                txtcloQty = row.FindControl("txtClosingQty") as TextBox;
                txtcloLoose = row.FindControl("txtClosingLoose") as TextBox;

                dtTemp.Rows.Add(lblOutWardId.Text.ToString().Trim(), txtId.Text.ToString(), txtPC.Text.ToString(), txtPN.Text.Trim(), txtDescr.Text.Trim(), txtq.Text.ToString().Trim(), txtl.Text.ToString().Trim(), txtr.Text.ToString().Trim(), txtD.Text.ToString().Trim(), txtA.Text.ToString().Trim(), txtopenQty.Text.Trim(), txtopenLoose.Text.Trim(), txtcloQty.Text.Trim(), txtcloLoose.Text.Trim());
            }


            dtTemp.Rows.Add("", "", "", "", "", "", "", "", "");
            ViewState["Minus"] = dtTemp;
            gvProducts.DataSource = dtTemp;
            gvProducts.DataBind();

        }


        /// <summary>
        /// Turns each row's discount percentage into a money amount for the header. Each row adds
        /// round(round(amount) × percent ÷ 100), counted only where both values are non-blank and
        /// non-zero. Amounts 270 and 360 at 10 % and 5 % give 27 + 18 = 45, written to
        /// txtDiscAmount, and the net total becomes total amount − 45. Blank percentages are set to
        /// "0" as the loop passes.
        /// </summary>
        protected void txtDiscountPer_TextChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();

            try
            {
                TextBox txt = (TextBox)sender;
                GridViewRow rox = (GridViewRow)txt.NamingContainer;
                // This local DiscAmount hides the static field of the same name, so the static
                // field is not changed here.
                double DiscAmount = 0d;
                foreach (GridViewRow rows in gvProducts.Rows)
                {
                    TextBox txtDis = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtDiscountPer");
                    TextBox txtA = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtAmount");
                    if (txtDis.Text.Trim() != "" && txtDis.Text.Trim() != "0" && txtA.Text.Trim() != "" && txtA.Text.Trim() != "0")
                    {
                        Double Am = Math.Round(Convert.ToDouble(txtA.Text.Trim()));
                        Double Di = Convert.ToDouble(txtDis.Text.Trim());
                        DiscAmount += Math.Round(Am * Di / 100 );
                        txtDiscAmount.Text = DiscAmount.ToString().Trim();



                    }

                    if (txtDis.Text == "")
                    {
                        txtDis.Text = "0";
                    }
                }

                // txtTotalAmt is used as it stood before this postback's rebuild. The rebuild
                // below refreshes it, and txtDiscAmount_TextChanged then recomputes the net total
                // with VAT from the new discount box.
                txtNetTotal.Text = (Convert.ToDouble(txtTotalAmt.Text.Trim()) - DiscAmount).ToString().Trim();
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
            try
            {
                dtTemp = (DataTable)ViewState["Minus"];
                double DiscPer = 0, Qnty = 0,Total=0;

                dtTemp.Rows.Clear();
                foreach (GridViewRow rows in gvProducts.Rows)
                {

                    TextBox txtP1 = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtProductID");
                    TextBox txtP2 = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtProductCode");
                    TextBox txtP3 = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtProductName");
                    TextBox txtD = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtDescription");
                    TextBox txtQ = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtQuantity");
                    TextBox txtL = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtLoose");
                    TextBox txtR = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtRate");
                    TextBox txtDis = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtDiscountPer");
                    TextBox txtA = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtAmount");
                    TextBox txtOQ = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtOpeningQty");
                    TextBox txtOL = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtOpeningLoose");
                    TextBox txtCQ = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtClosingQty");
                    TextBox txtCL = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtClosingLoose");


                    dtTemp.Rows.Add(lblOutWardId.Text.Trim(), txtP1.Text.Trim(), txtP2.Text.Trim(), txtP3.Text.Trim(), txtD.Text.Trim(), txtQ.Text.Trim(), txtL.Text.Trim(), txtR.Text.Trim(), txtDis.Text.Trim(), txtA.Text.Trim(), txtOQ.Text.Trim(), txtOL.Text.Trim(), txtCQ.Text.Trim(), txtCL.Text.Trim());

                    if (txtQ.Text.Trim() != "" && txtA.Text.Trim() != "")
                    {
                        Qnty += Convert.ToDouble(txtQ.Text.Trim());
                        // Amounts are rounded to whole numbers before summing here, unlike in the
                        // other rebuild loops.
                        Total += Math.Round(Convert.ToDouble(txtA.Text.Trim()));
                        txtTotQuantity.Text = Qnty.ToString();
                        txtTotalAmt.Text = Total.ToString();
                    }

                    if (txtDiscAmount.Text.Trim() == "")
                    {
                        txtNetTotal.Text = txtTotalAmt.Text;
                    }

                   
                    if (txtDis.Text != "")
                    {
                        DiscPer = Convert.ToDouble(txtDis.Text.Trim());
                    }
                }
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
            }
            ViewState["Minus"] = dtTemp;
            txtDiscAmount_TextChanged(null, null);
            ((TextBox)sender).Focus();
        }




        /// <summary>
        /// A manually changed amount is kept as typed; the handler only refreshes the buffer and
        /// the header quantity and amount totals. txtDiscAmount_TextChanged is not called here, so
        /// the net total changes only when no header discount is entered.
        /// </summary>
        protected void txtAmount_TextChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();

            try
            {
                TextBox txtA = (TextBox)sender;
                GridViewRow row = (GridViewRow)txtA.NamingContainer;
                TextBox txtQ = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtQuantity");
                TextBox txtL = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtLoose");
                TextBox txtR = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtRate");
                TextBox txtDiscountPer = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtDiscountPer");

                if (txtQ.Text.Trim() != "" && txtL.Text.Trim() != "" && txtR.Text.Trim() != "" && txtDiscountPer.Text.Trim() != "")
                {
                    lblError.Text = "";

                    double R = Convert.ToDouble(txtR.Text.Trim());
                    double Q = Convert.ToDouble(txtQ.Text.Trim());
                    double L = Convert.ToDouble(txtL.Text.Trim());
                    double DiscountPer = Convert.ToDouble(txtDiscountPer.Text.Trim());
                    double tot = Math.Round(Q + L) * R;

                }

                ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "Script", "SetFocus('" + HttpUtility.JavaScriptStringEncode(txtL.Text) + "');", true);
            }
            catch (Exception e1)
            {
                lblError.Text = e1.Message;
            }


            /// ****************   Grid View Calcution on Event Textbox **********************************



            try
            {
                dtTemp = (DataTable)ViewState["Minus"];
                double Qty = 0, TotAmount = 0;

                dtTemp.Rows.Clear();


                foreach (GridViewRow rows in gvProducts.Rows)
                {

                    TextBox txtP1 = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtProductID");
                    TextBox txtP2 = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtProductCode");
                    TextBox txtP3 = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtProductName");
                    TextBox txtD = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtDescription");
                    TextBox txtQ = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtQuantity");
                    TextBox txtL = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtLoose");
                    TextBox txtR = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtRate");
                    TextBox txtDis = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtDiscountPer");
                    TextBox txtA = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtAmount");
                    TextBox txtOQ = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtOpeningQty");
                    TextBox txtOL = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtOpeningLoose");
                    TextBox txtCQ = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtClosingQty");
                    TextBox txtCL = (TextBox)gvProducts.Rows[rows.RowIndex].FindControl("txtClosingLoose");


                    dtTemp.Rows.Add(lblOutWardId.Text.Trim(), txtP1.Text.Trim(), txtP2.Text.Trim(), txtP3.Text.Trim(), txtD.Text.Trim(), txtQ.Text.Trim(), txtL.Text.Trim(), txtR.Text.Trim(), txtDis.Text.Trim(), txtA.Text.Trim(), txtOQ.Text.Trim(), txtOL.Text.Trim(), txtCQ.Text.Trim(), txtCL.Text.Trim());

                    Qty += Convert.ToDouble(txtQ.Text.Trim());
                    TotAmount += Convert.ToDouble(txtA.Text.Trim());

                    txtTotQuantity.Text = Qty.ToString();
                    txtTotalAmt.Text = TotAmount.ToString();
                    if (txtDiscAmount.Text == "")
                    {
                        txtNetTotal.Text = txtTotalAmt.Text;
                    }
                }
            }
            catch (Exception)
            {
            }
            ViewState["Minus"] = dtTemp;

        }


        protected void Button1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same reset by redirect as btnCancel_Click.
        /// </summary>
        protected void btnCancel1_Click(object sender, EventArgs e)
        {
            try
            {
                blankFieldsMaster();
                ModalPopupExtender2.Hide();
                Response.Redirect("OutwardTransaction.aspx");
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }



        protected void txtDueDate_TextChanged(object sender, EventArgs e)
        {
        }


        /// <summary>
        /// Shows the popup again and clears lblError only when a date is present.
        /// </summary>
        protected void txtOutWardDate_TextChanged(object sender, EventArgs e)
        {
            if (txtOutWardDate.Text.Trim() != "" ) 
            {

                ModalPopupExtender2.Show();
                lblError.Text = "";
            }
        }


        /// <summary>
        /// Choosing a named customer hides the typed-name box and fills the address and reference
        /// from GetAddress, columns 0 and 1. Going back to "Select" shows the typed-name box and
        /// clears the address. A missing outward date only sets a warning, and the lookup still
        /// runs.
        /// </summary>
        protected void dpdCustomerID_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();
            if (dpdCustomerID.SelectedItem.Text != "Select")
            {
                btnOther.Visible = false;
                txtOtherCust.Visible = false;
            }
            else
            {
                btnOther.Visible = false;
                txtOtherCust.Visible = true;
            }

            bool flag = false;
            if (txtOutWardDate.Text == "")
            {
                flag = true;
                lblError.Text = "Please Select Date First";
            }
            if (flag == false)
            {
                lblError.Text = "";
            }

            if (dpdCustomerID.SelectedItem.Text != "Select")
            {
                // SelectedValue is parsed as an integer for CustomerID. The "0" of the "Select"
                // entry never reaches this line because of the text check above.
                objOutwardTransaction.CustomerID = Convert.ToInt32(dpdCustomerID.SelectedValue);
                DataTable dt = objOutwardTransaction.GetAddress();

                if (dt.Rows.Count > 0)
                {
                    txtAddress.Text = dt.Rows[0][0].ToString().Trim();
                    // The reference id returned by GetAddress must be one of dpdRef's values.
                    dpdRef.SelectedValue = dt.Rows[0][1].ToString().Trim();
                }
            }
            else
            {
                txtAddress.Text = "";
            }
        }



        /// <summary>
        /// Computes the net total from the header boxes. The rounded discount is taken from the
        /// total amount, VAT percent of the remainder is added, and the sum is rounded. Total 1000
        /// and discount 49.6 give 50 and 950, and adding 4 % (38) gives 988. The row handlers call
        /// this directly with null arguments after each rebuild.
        /// </summary>
        protected void txtDiscAmount_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // A blank discount first copies the total into the net total. Parsing the blank
                // discount box then fails, and the catch stops the method with that copy in place.
                if (txtDiscAmount.Text.Trim() == "")
                {
                    txtNetTotal.Text = txtTotalAmt.Text.Trim();
                }

                ModalPopupExtender2.Show();

                double total1 = 0;
                double a = Convert.ToDouble(txtTotalAmt.Text.Trim());
                double b = Math.Round(Convert.ToDouble(txtDiscAmount.Text.Trim()));
                total1 = a - b;

                // The rounded discount is written back, so 49.6 becomes 50 in the box.
                txtDiscAmount.Text = b.ToString();
                txtNetTotal.Text = total1.ToString().Trim();

                double ans = 0;
                double vatPer = Convert.ToDouble(txtVat.Text.Trim());
                double totalvalue = Convert.ToDouble(txtNetTotal.Text.Trim());
                ans = (vatPer * totalvalue) / 100;
          
                double finalTotal = Math.Round(ans + totalvalue);
                txtNetTotal.Text = finalTotal.ToString();

                ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "Script", "SetFocus('" + btnSave + "');", true);
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Shows the typed-name box and clears the address so a new customer name can be entered.
        /// </summary>
        protected void btnOther_Click(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();
            txtOtherCust.Visible = true;
            txtAddress.Text = "";
        }

        /// <summary>
        /// Clears and hides the typed-name box.
        /// </summary>
        protected void btnHide_Click(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();
            txtOtherCust.Text = "";
            txtOtherCust.Visible = false;
        }

        /// <summary>
        /// Fills the address from GetAddress when a named customer is selected. Here the id goes
        /// through DpdCustomerID as a string, whereas dpdCustomerID_SelectedIndexChanged sets the
        /// integer CustomerID.
        /// </summary>
        protected void txtCustomerName_TextChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();
            if (dpdCustomerID.SelectedItem.Text != "Select")
            {
                objOutwardTransaction.DpdCustomerID = dpdCustomerID.SelectedValue;
                DataTable dt = objOutwardTransaction.GetAddress();

                if (dt.Rows.Count > 0)
                {
                    txtAddress.Text = dt.Rows[0][0].ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Warns when CheckDupCustomerRecord finds the typed customer name. btnSave_Click does not
        /// check this warning, so it does not block saving.
        /// </summary>
        protected void txtOtherCust_TextChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();

            if (txtOtherCust.Text.Trim() != "")
            {
                objOutwardTransaction.TxtOtherCust = txtOtherCust.Text.Trim();
                DataTable dt = objOutwardTransaction.CheckDupCustomerRecord();

                if (dt.Rows.Count > 0)
                {
                    lblError.Text = "This Name Record is Already Existed Please Fill Another Name";
                }
                else
                {
                    lblError.Text = "";
                }
                txtAddress.Focus();

            }
            objOutwardTransaction.GetCustomerID();
        }


        public void GetNewAddedCustomer()
        {
            string sCustID = objOutwardTransaction.GetCustomerID();
            dpdCustomerID.DataSource = sCustID;
            dpdCustomerID.DataTextField = "";
            dpdCustomerID.DataValueField = "";
            dpdCustomerID.DataBind();
            dpdCustomerID.Items.Insert(0, new ListItem("Select", "0"));
        }

        /// <summary>
        /// Binds payment modes with PMode as the text and PID as the value. The Select, Credit and
        /// Cash branches elsewhere compare this text.
        /// </summary>
        public void GetPaymentMode()
        {
            DataTable dtpmode = objOutwardTransaction.GetPaymentMode();
            dpdPaymentMode.DataSource = dtpmode;
            dpdPaymentMode.DataTextField = "PMode";
            dpdPaymentMode.DataValueField = "PID";
            dpdPaymentMode.DataBind();
            dpdPaymentMode.Items.Insert(0, new ListItem("Select", "0"));
        }



        protected void txtAddress_TextChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();
        }

        protected void HiddenField1_ValueChanged(object sender, EventArgs e)
        {

        }

        protected void Panel1_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Starts a new transaction. It creates a fresh buffer with one blank row, gets a new id
        /// from IdIncrement into the static ID and lblOutWardId, loads the customer list and clears
        /// the header fields. It also empties lblEditId, so txtQuantity_TextChanged may show Save.
        /// </summary>
        protected void lbAddRec_Click(object sender, EventArgs e)
        {
            try
            {
                txtOtherCust.Visible = false;
                CreateTable();

                ID = objOutwardTransaction.IdIncrement();
                lblOutWardId.Text = ID;
                lblRecord.Text = "Add Record";
                CustomerName();
                blankFieldsMaster();
                ModalPopupExtender2.Show();
                lblEditId.Text = "";

            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Same steps as lbAddRec_Click, except that blankFieldsMaster runs before the id is
        /// fetched rather than after.
        /// </summary>
        protected void lbAddRec1_Click(object sender, EventArgs e)
        {
            try
            {
                txtOtherCust.Visible = false;
                CreateTable();
                blankFieldsMaster();

                ID = objOutwardTransaction.IdIncrement();
                lblOutWardId.Text = ID;
                lblRecord.Text = "Add Record";
                CustomerName();
                ModalPopupExtender2.Show();
                lblEditId.Text = "";

            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        protected void txtNarration_TextChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();
        }

        protected void dpdRef_SelectedIndexChanged1(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Switches the customer controls by the mode text. Credit shows the customer dropdown and
        /// address. Cash generates a customer name and shows it in the typed-name box. Select hides
        /// the customer, address and reference controls.
        /// </summary>
        protected void dpdPaymentMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();

            if (dpdPaymentMode.SelectedItem.Text == "Credit")
            {
                dpdCustomerID.Visible = true;
                txtAddress.Visible = true;
                txtOtherCust.Visible = false;
                btnOther.Visible = false;
                lbladdress.Visible = true;
            }
            else if (dpdPaymentMode.SelectedItem.Text == "Cash")
            {
                objOutwardTransaction.LblBranchId = lblBranchId.Text.Trim();
                DataTable dtCashcust = objOutwardTransaction.GetCashCustomer();

                string cshcust;
                string cashNo;

                // The name built below is "Cash" + two-digit branch + ddMMyyyy + "_" + two-digit
                // counter, so characters 4–5 hold the branch, 6–13 the date and 15–16 the counter.
                // If the latest name from GetCashCustomer is from today and this branch, the
                // counter is its counter plus one, e.g. 07 becomes 08. Otherwise the counter
                // starts again at 01.
                if (dtCashcust.Rows.Count > 0)
                {
                    cshcust = dtCashcust.Rows[0][0].ToString().Trim();
                    if (cshcust.Substring(6, 8) == System.DateTime.Now.ToString("ddMMyyyy") && Convert.ToInt16(cshcust.Substring(4, 2)) == Convert.ToInt16(Session["BranchID"].ToString().Trim()))
                        cashNo = (Convert.ToInt16(cshcust.Substring(15, 2)) + 1).ToString().Trim();
                    else cashNo = "01";
                }
                else cashNo = "01";
                // Branch 3 becomes "03", which gives "Cash03", then today's ddMMyyyy, then "_01"
                // for the first name of the day.
                string branchid = Session["BranchID"].ToString().Trim().PadLeft(2, '0');
                string shrtform = "Cash";
                string cashcustomer = shrtform + branchid + System.DateTime.Now.ToString("ddMMyyyy") + "_" + cashNo.ToString().Trim().PadLeft(2, '0');


                txtOtherCust.Text = cashcustomer.Trim();
                txtOtherCust.Visible = true;

                btnOther.Visible = false;
                dpdCustomerID.Visible = false;
                txtAddress.Visible = false;
                lbladdress.Visible = false;
            }
            else if (dpdPaymentMode.SelectedItem.Text == "Select")
            {
                lbladdress.Visible = false;
                lblcustname.Visible = false;
                lblrefname.Visible = false;
                dpdCustomerID.Visible = false;
                dpdRef.Visible = false;
                btnOther.Visible = false;
                txtOtherCust.Visible = false;
                txtAddress.Visible = false;
            }
        }

        /// <summary>
        /// Saves the delivery status from the selected row's chkdelvry dropdown for that row's
        /// outward id and the session user. A positive count shows a confirmation in lblError1.
        /// </summary>
        protected void GvMaster_SelectedIndexChanged(object sender, EventArgs e)
        {


            DropDownList cb = (DropDownList)GvMaster.SelectedRow.FindControl("chkdelvry");
            objOutwardTransaction.Chkdelvry = cb.Text.Trim();
            objOutwardTransaction.LblOutWardId = GvMaster.SelectedRow.Cells[0].Text.Trim();
            objOutwardTransaction.Luser = Session["UserID"].ToString().Trim();
            int a = objOutwardTransaction.UpdateChkUpdate();

            if (a > 0) lblError1.Text = "Delivery status updated!";

        }

        protected void GvMaster_RowEditing(object sender, GridViewEditEventArgs e)
        {

        }

        /// <summary>
        /// Filters GvMaster by delivery status without a branch filter and caches the result in
        /// dtblGV for sorting.
        /// </summary>
        protected void chkDelivrysrch_SelectedIndexChanged(object sender, EventArgs e)
        {

            try
            {
                objOutwardTransaction.Chkdelvry = chkDelivrysrch.Text.Trim();
                dtblGV = objOutwardTransaction.SearchDelieverdCustomer();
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

        /// <summary>
        /// Branch-scoped delivery filter through SearchDelivery; it also caches the result in
        /// dtblGV.
        /// </summary>
        protected void chkDelivrysrch_SelectedIndexChanged1(object sender, EventArgs e)
        {
            objOutwardTransaction.LblBranchId = lblBranchId.Text.Trim();
            objOutwardTransaction.ChkDelivrysrch = chkDelivrysrch.Text.Trim();
            DataTable dt = dtblGV = objOutwardTransaction.SearchDelivery();
            GvMaster.DataSource = dt;
            GvMaster.DataBind();


        }

        protected void txtNetTotal_TextChanged(object sender, EventArgs e)
        {

        }



        /// <summary>
        /// Recomputes the net total when the VAT changes, using the instance fields below, which
        /// start at 0 on each request: net = round(total − discount + VAT % of that). Total 1000,
        /// discount 50 and VAT 4 give 988. If the discount box is blank, or the total is blank or
        /// "0", totalAmt stays 0 and the net total becomes 0. A VAT box that is blank or "0" adds
        /// nothing.
        /// </summary>
        protected void txtVat_TextChanged(object sender, EventArgs e)
        {
            if (txtTotalAmt.Text != "" && txtTotalAmt.Text != "0" && txtDiscAmount.Text != "") 
            {
                totalAmt = Convert.ToDouble(txtTotalAmt.Text.Trim()) - Convert.ToDouble(txtDiscAmount.Text.Trim());
            }

            if (txtVat.Text != "0" && txtVat.Text != "")
            {
                vat = Convert.ToDouble(txtVat.Text.Trim());
            }

            ans = (vat * totalAmt) / 100;
          
            txtNetTotal.Text = ans.ToString();
            ModalPopupExtender2.Show();
            finalTotal = Math.Round(ans + totalAmt);

            txtNetTotal.Text = finalTotal.ToString();
        }

        /// <summary>
        /// Scratch values for txtVat_TextChanged. As ordinary fields, they are reset to 0 with each
        /// new page instance.
        /// </summary>
        double ans = 0d;
        double vat = 0d;
        double NetTotal = 0d;
        double finalTotal = 0d;
        double totalAmt = 0d;
        
    }

}
