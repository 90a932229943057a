/*
 * Runs a web form for recording returns of outward goods: a master grid lists the returns of the
 * session's branch, and a modal popup holds one return's header fields and a grid of product
 * lines. The line grid is backed by a DataTable kept in ViewState under "Minus", and most line
 * handlers rebuild that table from the grid's text boxes, recompute the line amount and the
 * totals, and store it back, so the table and the grid stay in step across postbacks. A line
 * amount is quantity times rate, plus loose pieces priced at rate divided by pieces per unit, less
 * a percentage discount; the header then subtracts a rounded discount and the amounts received.
 * Saving strips the blank entry row, updates the header row when editing, and passes the header
 * values and then the lines to the return business object; it can then redirect to a report
 * viewer. Lookups and writes go through OutwardReturnClass and OutwardTransactionClass objects,
 * whose properties are set just before each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace LorvaFen
{
    /// <summary>
    /// The page's controls are the protected fields below; handlers read their values on each
    /// postback and write results back into them, so the text boxes themselves carry much of the
    /// form's state between requests.
    /// </summary>
    public class OutwardReturn : System.Web.UI.Page
    {
        protected AjaxControlToolkit.ToolkitScriptManager ToolkitScriptManager1;
        protected System.Web.UI.WebControls.Panel Panel2;
        protected System.Web.UI.UpdatePanel UpdatePanel31;
        protected System.Web.UI.WebControls.Label lblError1;
        protected System.Web.UI.WebControls.Button btnSearch;
        protected System.Web.UI.UpdatePanel UpdatePanel34;
        protected System.Web.UI.WebControls.TextBox txtOutWardIdSearch;
        protected AjaxControlToolkit.TextBoxWatermarkExtender TextBoxWatermarkExtender1;
        protected System.Web.UI.WebControls.Button btnReset;
        protected System.Web.UI.UpdatePanel UpdatePanel5we;
        protected System.Web.UI.WebControls.LinkButton lbAddRec;
        protected System.Web.UI.WebControls.HiddenField HiddenField1;
        protected AjaxControlToolkit.ModalPopupExtender ModalPopupExtender2;
        protected System.Web.UI.UpdatePanel UpdatePanel3;
        protected System.Web.UI.WebControls.GridView GvMaster;
        protected System.Web.UI.UpdatePanel UpdatePanel7;
        protected System.Web.UI.WebControls.DropDownList dpdGTP;
        protected System.Web.UI.WebControls.DropDownList dpdRC;
        protected System.Web.UI.UpdatePanel UpdatePanel4dsds;
        protected System.Web.UI.WebControls.Panel Panel1;
        protected System.Web.UI.WebControls.Label lblRecord;
        protected System.Web.UI.WebControls.Button btnClose;
        protected System.Web.UI.UpdatePanel UpdatePanel33;
        protected System.Web.UI.WebControls.Label lbl1;
        protected System.Web.UI.WebControls.Label lblError;
        protected System.Web.UI.WebControls.Label Label6;
        protected System.Web.UI.WebControls.DropDownList dpdPaymentMode;
        protected System.Web.UI.WebControls.Label lblcustname;
        protected System.Web.UI.WebControls.Label Label2;
        protected System.Web.UI.UpdatePanel UpdatePanel4;
        protected System.Web.UI.WebControls.DropDownList dpdCustomerID;
        protected System.Web.UI.WebControls.Button Button2;
        protected System.Web.UI.WebControls.Label lbladdress;
        protected System.Web.UI.UpdatePanel UpdatePanel5;
        protected System.Web.UI.WebControls.TextBox txtAddress;
        protected System.Web.UI.UpdatePanel UpdatePanel11;
        protected System.Web.UI.WebControls.TextBox txtOtherCust;
        protected AjaxControlToolkit.TextBoxWatermarkExtender TextBoxWatermarkExtender3;
        protected System.Web.UI.WebControls.Button btnHide;
        protected System.Web.UI.WebControls.Label lblrefname;
        protected System.Web.UI.WebControls.Label Label5;
        protected System.Web.UI.UpdatePanel UpdatePanel10;
        protected System.Web.UI.WebControls.DropDownList dpdRefName;
        protected System.Web.UI.UpdatePanel UpdatePanel2;
        protected System.Web.UI.WebControls.TextBox txtOutWardId;
        protected System.Web.UI.WebControls.Label Label1;
        protected System.Web.UI.UpdatePanel UpdatePanel22;
        protected System.Web.UI.WebControls.TextBox txtOutWardDate;
        protected AjaxControlToolkit.CalendarExtender txtOutWardDate_CalendarExtender;
        protected System.Web.UI.UpdatePanel UpdatePanel8;
        protected System.Web.UI.WebControls.DropDownList dpdCustomerName;
        protected System.Web.UI.WebControls.Button btnOther;
        protected System.Web.UI.UpdatePanel UpdatePanel13;
        protected System.Web.UI.WebControls.TextBox txtReturnDate;
        protected System.Web.UI.UpdatePanel UpdatePanel9;
        protected System.Web.UI.WebControls.TextBox txtOtherCust1;
        protected AjaxControlToolkit.TextBoxWatermarkExtender TextBoxWatermarkExtender2;
        protected System.Web.UI.WebControls.Button btnHide1;
        protected System.Web.UI.WebControls.Label lblsalesperson;
        protected System.Web.UI.WebControls.DropDownList dpdSalesPersonOr;
        protected System.Web.UI.UpdatePanel UpdatePanel23;
        protected System.Web.UI.WebControls.Panel PanelProduct;
        protected System.Web.UI.WebControls.GridView gvProducts;
        protected System.Web.UI.WebControls.Label Label3;
        protected System.Web.UI.WebControls.TextBox txtTotQuantity;
        protected System.Web.UI.WebControls.TextBox txtTotalAmt;
        protected System.Web.UI.WebControls.TextBox txtDiscAmount;
        protected System.Web.UI.WebControls.TextBox txtAmtRcvd;
        protected System.Web.UI.WebControls.TextBox txtBalanceAmt;
        protected System.Web.UI.WebControls.TextBox txtTotalAmtReceived;
        protected System.Web.UI.WebControls.TextBox txtNarration;
        protected System.Web.UI.WebControls.TextBox txtNetTotal;
        protected System.Web.UI.UpdatePanel UpdatePanel6;
        /// <summary>
        /// When ticked, saving also builds the report data through PrintCheck and may redirect to
        /// the report viewer.
        /// </summary>
        protected System.Web.UI.WebControls.CheckBox chkOtRDRtrn;
        protected System.Web.UI.UpdatePanel UpdatePanel30;
        protected System.Web.UI.WebControls.Button btnSave;
        protected System.Web.UI.WebControls.Button btnCancel1;
        protected System.Web.UI.UpdatePanel UpdatePanel12;
        protected System.Web.UI.WebControls.Label lblOutWardReturnId;
        protected System.Web.UI.WebControls.Label lblITId;
        protected System.Web.UI.WebControls.Label lblEditId;
        protected System.Web.UI.WebControls.Label lblBranchId;
        protected System.Web.UI.WebControls.Label lblluser;
        protected System.Web.UI.UpdatePanel UpdatePanel1;
        protected System.Web.UI.WebControls.Button btnCancel;
        protected System.Web.UI.UpdatePanel UpdatePanel21;
        protected System.Web.UI.WebControls.LinkButton lnkMsg;
        protected AjaxControlToolkit.ModalPopupExtender ModalPopupExtenderMsg;
        protected System.Web.UI.WebControls.Panel PanelMessage;
        protected System.Web.UI.WebControls.Label lblheader;
        protected System.Web.UI.WebControls.Label lblMessage;
        protected System.Web.UI.WebControls.Button Button1;
        /// <summary>
        /// Every static field on this page is shared by all requests and sessions in the
        /// application domain, not kept per user. The sort direction, search results, discount
        /// total, pieces-per-unit and edit flag are kept per user in ViewState.
        /// </summary>
        private DataTable dtblGV { get { return (DataTable)ViewState["dtblGV"]; } set { ViewState["dtblGV"] = value; } }
        /// <summary>
        /// Filled only by PageIndexing. As an instance field it lasts just the current request,
        /// unlike dtblGV, which sorting reads.
        /// </summary>
        private DataTable dtblGvMaster;
        private DataTable dtblDetails;
        /// <summary>
        /// Holds "A" while adding; btnEdit_Click replaces it with the edited return's id from the
        /// first grid cell, and btnSave_Click passes it to update as that id whenever lblheader
        /// reads "E".
        /// </summary>
        private String flgAd { get { return (string)ViewState["flgAd"]; } set { ViewState["flgAd"] = value; } }
        /// <summary>
        /// The summed line discount from txtDiscountPer_TextChanged, kept in ViewState so it
        /// survives postbacks and reads 0 until first set.
        /// </summary>
        private double total { get { return ViewState["total"] == null ? 0 : (double)ViewState["total"]; } set { ViewState["total"] = value; } }
        private static DataTable tempedit;
        /// <summary>
        /// Pieces per unit for the line last priced with loose pieces, read from column 3 of the
        /// product data. Because it sits in ViewState, a product lookup that finds no row keeps the
        /// previous line's value.
        /// </summary>
        private int Pcs { get { return ViewState["Pcs"] == null ? 0 : (int)ViewState["Pcs"]; } set { ViewState["Pcs"] = value; } }
        /// <summary>
        /// Loose-piece cost of the line priced in this request; it starts at 0 on every request and
        /// is only set where the loose count is not "0".
        /// </summary>
        private double TotalPcsCost;
        private double PcsCost;
        private DataTable dbGvTran;
        private DataTable dbGvMaster;
        private static SqlCommand cmdGV;
        private static string strFilterOptions;
        private static string flgAED;
        private static string ID;
        private bool flgSortDir { get { return ViewState["flgSortDir"] != null && (bool)ViewState["flgSortDir"]; } set { ViewState["flgSortDir"] = value; } }
        private static bool flgTextCase;
        private double TotalAmount;
        private double Transport;
        private double Tax;
        private double Taxtotal;
        private double LableValueTax;
        private double NetAmt;
        private double NetAmount;
        private double NetPrice;
        private char valid;
        private static String sBalanceAmount;
        private static String sTotalAmtReceived;
        private string uladdress;
        private string thaddress;
        private static Int32 Quantity1;
        private static double Total = 0d;
        /// <summary>
        /// Both business objects are created anew for each request; each call's inputs are set on
        /// their properties just before the call.
        /// </summary>
        LorvaFenLib.OutwardReturnClass objOutwardReturn = new LorvaFenLib.OutwardReturnClass();
        LorvaFenLib.OutwardTransactionClass objOutwardTransaction = new LorvaFenLib.OutwardTransactionClass();
        /// <summary>
        /// The line-item table for this request. It starts with no columns; handlers either build
        /// it with CreateTable or replace it with the table from ViewState["Minus"], and
        /// gvProducts_RowDataBound reads it by row index.
        /// </summary>
        DataTable dtTemp = new DataTable();
        /// <summary>
        /// Report rows for PrintCheck. It starts as an empty table, so when no payment-mode branch
        /// there fetches data its row count is 0 and no redirect happens.
        /// </summary>
        DataTable dtbl = new System.Data.DataTable();
        /// <summary>
        /// On the first request only, it fills the master grid and every drop-down; postbacks keep
        /// those values through view state. txtReturnDate is set twice, and the dd-MMM-yyyy form
        /// set second is the one shown.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (!IsPostBack)
                {
                    txtReturnDate.Text = System.DateTime.Now.ToShortDateString();
                    // lblBranchId must be set before InitialDetails, which reads the branch from
                    // it. A missing BranchID in session makes ToString throw.
                    lblBranchId.Text = Session["BranchID"].ToString().Trim();
                    InitialDetails();
                    GetSalesPersonDpd();
                    txtReturnDate.Text = System.DateTime.Now.ToString("dd-MMM-yyyy");
                    txtTotalAmtReceived.Text = "0";
                    FillDPD();
                    GetPaymentMode();
                    GetReferenceName();
                    CustomerName();
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "Script", "SetFocus('" + lbAddRec + "');", true);
                }
            }
            catch (Exception ex)
            {
                // A first-load error is written straight into the response text, ahead of the
                // rendered page.
                Response.Write(ex.Message.ToString());
            }
        }
        #region METHODS

        //INITIAL LOADING METHOD:
        public void InitialDetails()
        {
            // Fetches the branch's returns, binds the master grid, and keeps the same table in
            // dtblGV so GvMaster_Sorting can sort it later without another fetch. SetPageSize runs
            // after DataBind because the grid's PageCount is only known once it is bound.
            try
            {
                objOutwardReturn.LblBranchId = lblBranchId.Text.ToString();
                // The local dtblGvMaster hides the field of the same name; only dtblGV keeps the
                // result past this method.
                DataTable dtblGvMaster = dtblGV = objOutwardReturn.InitialDetails();
                GvMaster.DataSource = dtblGvMaster; GvMaster.DataBind();
                SetPageSize();
            }
            catch (Exception ex) { Response.Write(ex.Message.ToString()); } 
        }
        /// <summary>
        /// Binds the sales people of the session's branch, then inserts "Select" with value "0" at
        /// index 0 after DataBind, since binding replaces the list's items. GetReferenceName,
        /// CustomerName and GetPaymentMode follow the same pattern.
        /// </summary>
        public void GetSalesPersonDpd()
        {
            objOutwardTransaction.LblBranchId = Session["BranchID"].ToString().Trim();
            DataTable dtblComp = objOutwardTransaction.GetSalePerson();
            dpdSalesPersonOr.DataSource = dtblComp;
            dpdSalesPersonOr.DataTextField = "EmployeeName";
            dpdSalesPersonOr.DataValueField = "EmployeeID";
            dpdSalesPersonOr.DataBind();
            dpdSalesPersonOr.Items.Insert(0, new ListItem("Select", "0"));
        }
        public void GetReferenceName()
        {
            DataTable dtblComp = objOutwardTransaction.GetReference();
            dpdRefName.DataSource = dtblComp;
            dpdRefName.DataTextField = "ReferenceName";
            dpdRefName.DataValueField = "ReferenceID";
            dpdRefName.DataBind();
            dpdRefName.Items.Insert(0, new ListItem("Select", "0"));
        }
        /// <summary>
        /// Customers are listed by name with their id as value; btnEdit_Click later finds an entry
        /// by this name text.
        /// </summary>
        public void CustomerName()
        {
            DataTable dtblComp = objOutwardTransaction.GetCustomerName();
            dpdCustomerID.DataSource = dtblComp;
            dpdCustomerID.DataTextField = "CustomerName";
            dpdCustomerID.DataValueField = "CustomerID";
            dpdCustomerID.DataBind();
            dpdCustomerID.Items.Insert(0, new ListItem("Select", "0"));
        }

        /// <summary>
        /// Report path keyed by the outward id and sales person. When the result has rows, they are
        /// merged into the typed data set's OutwardReturn table, stored in session under
        /// ReportDataSet1, and the browser is sent to the viewer; Response.Redirect with true ends
        /// the request there.
        /// </summary>
        public void PrintCheck1()
        {
            if (chkOtRDRtrn.Checked == true)
            {
                objOutwardReturn.TxtOutWardId = txtOutWardId.Text.Trim();
                objOutwardReturn.DpdSalesPersonOr = dpdSalesPersonOr.SelectedValue.ToString().Trim();
                dtbl = objOutwardReturn.GetReport();
                if (dtbl.Rows.Count > 0)
                {
                    LorvaFenDataSet dts;
                    dts = new LorvaFenDataSet();
                    dts.Tables["OutwardReturn"].Merge(dtbl);
                    Session["ReportDataSet1"] = dts;
                    Response.Redirect("~/OutwardReturnReptViewer.aspx", true);
                }
            }
        }


        /// <summary>
        /// Chooses the report query from the payment mode text and whether an outward id is filled
        /// in. Credit uses GetReport with the customer id whether or not the id is set; Cash uses
        /// GetReport1 with the sales person and the cash customer text; "Select" with an id uses
        /// GetReportBill. With "Select" and no id, no branch runs and dtbl stays empty. Both
        /// session address keys are nulled first, then only branch 1 sets "ul" and only branch 2
        /// sets "th".
        /// </summary>
        public void PrintCheck()
        {
            if (chkOtRDRtrn.Checked == true)
            {
                Session["ul"] = null;
                Session["th"] = null;
                objOutwardReturn.LblBranchId = Session["BranchID"].ToString();
                if (objOutwardReturn.LblBranchId == "1")
                {
                    uladdress = "12/1,Sample Road,Market Square,Sampletown-000 001,Tel.:0000000/0000000000";
                    Session["ul"] = uladdress;
                }

                else if (objOutwardReturn.LblBranchId == "2")
                {
                    thaddress = "34/5,Example Society,Station Circle,Main Road,Exampletown(West)-000002,Tel no:0000000000/0000000000";
                    Session["th"] = thaddress;
                }
                if ((dpdPaymentMode.SelectedItem.Text == "Credit") && (txtOutWardId.Text == ""))
                {
                    objOutwardReturn.DpdCustomerID = dpdCustomerID.SelectedValue.ToString().Trim();
                    dtbl = objOutwardReturn.GetReport();
                }
                else if ((dpdPaymentMode.SelectedItem.Text == "Cash") && (txtOutWardId.Text == ""))
                {
                    objOutwardReturn.DpdSalesPersonOr = dpdSalesPersonOr.SelectedValue.ToString().Trim();
                    objOutwardReturn.TxtOtherCust = txtOtherCust.Text.Trim();
                    dtbl = objOutwardReturn.GetReport1();
                }
                else if ((dpdPaymentMode.SelectedItem.Text == "Credit") && (txtOutWardId.Text != ""))
                {
                    objOutwardReturn.DpdCustomerID = dpdCustomerID.SelectedValue.ToString().Trim();
                    dtbl = objOutwardReturn.GetReport();
                }
                else if ((dpdPaymentMode.SelectedItem.Text == "Cash") && (txtOutWardId.Text != ""))
                {
                    objOutwardReturn.DpdSalesPersonOr = dpdSalesPersonOr.SelectedValue.ToString().Trim();
                    objOutwardReturn.TxtOtherCust = txtOtherCust.Text.Trim();
                    dtbl = objOutwardReturn.GetReport1();
                }

                else if ((dpdPaymentMode.SelectedItem.Text == "Select") && (txtOutWardId.Text != ""))
                {
                    objOutwardReturn.TxtOutWardId = txtOutWardId.Text.Trim();
                    dtbl = objOutwardReturn.GetReportBill();
                }
                // Only a non-empty result is handed on: it is merged into the typed data set,
                // stored in session for the viewer page, and the redirect with true ends the
                // current request.
                if (dtbl.Rows.Count > 0)
                {
                    LorvaFenDataSet dts;
                    dts = new LorvaFenDataSet();
                    dts.Tables["OutwardReturn"].Merge(dtbl);

                    Session["ReportDataSet1"] = dts;
                    Response.Redirect("~/OutwardReturnReptViewer.aspx", true);
                }
            }
        }
        /// <summary>
        /// Clears the totals and lblheader. lblheader doubles as the edit marker that btnSave_Click
        /// tests for "E" and as the message popup's header, so clearing it also leaves edit mode.
        /// </summary>
        protected void blankFieldsMaster()
        {
            txtTotQuantity.Text = "";
            txtTotalAmt.Text = "";
            lblheader.Text = "";
            txtNetTotal.Text = "";
        }
        protected void blank_FieldsTransaction()
        {
        }
        /// <summary>
        /// Deletes the stored lines for the outward id in the form; the returned count is not
        /// checked.
        /// </summary>
        public void Delete_FirstTranRecord()
        {
            objOutwardReturn.TxtOutWardId = txtOutWardId.Text.Trim();
            Int32 iReturn = objOutwardReturn.DeleteTransactionRecordforEdit();
        }
        /// <summary>
        /// Hands the line table from ViewState to AddSalesTransaction after dropping the
        /// ProductCode and ProductName columns where present. The removal works on the same object
        /// held in ViewState, so that table loses those columns too for the rest of the request.
        /// The header properties must already be set on objOutwardReturn, as btnSave_Click does
        /// first, and ViewState["Minus"] must hold a table or the column check throws.
        /// </summary>
        public void FinalSaveTansaction()
        {
            DataTable dttemp1 = new DataTable();
            dttemp1 = (DataTable)ViewState["Minus"];
            if (dttemp1.Columns.Contains("ProductCode") == true)
            {
                dttemp1.Columns.Remove("ProductCode");
            }
            if (dttemp1.Columns.Contains("ProductName") == true)
            {
                dttemp1.Columns.Remove("ProductName");
            }
            objOutwardReturn.DtTempData = dttemp1;
            objOutwardReturn.AddSalesTransaction();
        }
        #endregion
        #region VALIDATION

        /// <summary>
        /// Compares each line's product code with every other line's, skipping the row itself, and
        /// returns 'Y' on any match. For example, codes A, B, A give 'Y' when the third row meets
        /// the first. Blank codes count as well, so two blank rows also match; btnSave_Click calls
        /// RowDelete first to drop the trailing blank row. The break only leaves the inner loop, so
        /// the outer scan still visits every row.
        /// </summary>
        public char DuplicateProductCode()
        {
            char ValType = 'N';
            foreach (GridViewRow rowItem in gvProducts.Rows)
            {
                TextBox ItemName = ((TextBox)gvProducts.Rows[rowItem.RowIndex].FindControl("txtProductCode"));
                foreach (GridViewRow row in gvProducts.Rows)
                {
                    TextBox ItemName1 = ((TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtProductCode"));
                    if ((ItemName.Text.Trim() == ItemName1.Text.Trim()) && (row != rowItem))
                    {
                        ValType = 'Y';
                        break;
                    }
                }
            }
            if (ValType == 'Y')
                return 'Y';
            else
                return 'N';
        }
        /// <summary>
        /// Returns 'Y' and sets the error label when a duplicate code blocks saving, else 'N'.
        /// </summary>
        public char ValidationForAddition()
        {
            if (DuplicateProductCode() == 'Y')
            {
                lblError.Text = "Duplicate Product Code Not Allowed In Same Transaction!";
                return 'Y';
            }

            return 'N';
        }

        #endregion

        #region SAVE
        /// <summary>
        /// Saving runs in a fixed order: RowDelete drops the blank entry row, an edit first updates
        /// the header row, validation checks duplicates, the header fields are copied to
        /// objOutwardReturn, and FinalSaveTansaction then sends the lines. A failure inside the try
        /// shows in lblError1 and leaves the popup open; success reloads the master grid and clears
        /// the totals.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();
            RowDelete();
            // lblheader is "E" only after btnEdit_Click, when flgAd holds the return id used by
            // update. It is cleared straight after, so a later save skips this update until
            // another edit sets it.
            if (lblheader.Text == "E")
            {
                objOutwardReturn.TxtOutWardId = txtOutWardId.Text.ToString().Trim();
                objOutwardReturn.LblOutWardReturnId = flgAd;
                int iRes = objOutwardReturn.update();
                lblheader.Text = "";
            }
            // A duplicate code stops the save with the message in lblError; the edit update above
            // has already run by then.
            valid = ValidationForAddition();
            if (valid == 'N')
            {
                try
                {
                    objOutwardReturn.TxtBranch = Session["BranchID"].ToString();
                    objOutwardReturn.TxtOutWardId = txtOutWardId.Text.ToString().Trim();
                    objOutwardReturn.DpdCustomerName = txtOtherCust.Text.ToString().Trim();
                    objOutwardReturn.TxtOutwardDate = txtOutWardDate.Text.ToString().Trim();
                    objOutwardReturn.TxtReturnDate = txtReturnDate.Text.ToString().Trim();
                    objOutwardReturn.TxtTotQuantity = txtTotQuantity.Text.ToString().Trim();
                    objOutwardReturn.TxtTotAmt = txtTotalAmt.Text.ToString().Trim();
                    objOutwardReturn.TxtNetAmount = txtNetTotal.Text.ToString().Trim();
                    objOutwardReturn.TxtNarration = txtNarration.Text.ToString().Trim();
                    lblBranchId.Text = Session["BranchID"].ToString().Trim();
                    objOutwardReturn.LblBranchId = lblBranchId.Text.ToString().Trim();
                    lblluser.Text = Session["UserID"].ToString().Trim();
                    objOutwardReturn.Luser = lblluser.Text.Trim();
                    objOutwardReturn.DpdSalesPersonOr = dpdSalesPersonOr.SelectedValue.ToString().Trim();
                    objOutwardReturn.TxtAmtRcvd = txtAmtRcvd.Text.Trim();
                    objOutwardReturn.TxtBalanceAmt = txtBalanceAmt.Text.Trim();
                    objOutwardReturn.TxtTotalAmtReceived = txtTotalAmtReceived.Text.Trim();
                    objOutwardReturn.TxtDiscAmount = txtDiscAmount.Text.Trim();
                    objOutwardReturn.DpdPaymentMode = dpdPaymentMode.SelectedValue.ToString().Trim();
                    // Credit saves the chosen customer id with "0" as the other-customer text; any
                    // other mode saves the text box, which holds the generated cash id when Cash
                    // was chosen.
                    if (dpdPaymentMode.SelectedItem.Text == "Credit")
                    {
                        objOutwardReturn.DpdCustomerID = dpdCustomerID.SelectedValue.ToString().Trim();
                        objOutwardReturn.TxtOtherCust = "0";
                    }
                    else
                    {
                        objOutwardReturn.TxtOtherCust = txtOtherCust.Text;
                    }

                    objOutwardReturn.TxtAddress = txtAddress.Text.Trim();
                    objOutwardReturn.DpdRefName = dpdRefName.SelectedValue.ToString().Trim();
                    // The lines go last, after every header property has been set on the same
                    // object.
                    FinalSaveTansaction();
                    // PrintCheck redirects only when the report has rows; with none, the code
                    // carries on to the messages below.
                    if (chkOtRDRtrn.Checked == true)
                    {
                        PrintCheck();
                        ModalPopupExtender2.Hide();
                    }
                    lblError.Text = "Record Added Succesfully";
                    if (chkOtRDRtrn.Checked == true)
                    {
                        PrintCheck();
                        ModalPopupExtender2.Hide();

                    }

                    // MessageForSaveRecord sets lblheader to "Message", so the form leaves edit
                    // mode even before blankFieldsMaster clears it.
                    MessageForSaveRecord();
                    InitialDetails();
                    ModalPopupExtender2.Hide();
                    blankFieldsMaster();
                }
                catch (Exception ex)
                {
                    lblError1.Text = ex.Message;
                }
            }
        }
        #endregion

        #region ADDITEM
        /// <summary>
        /// Looks up the product by the selected code text and fills the row's name box from column
        /// 1 and its rate box from column 0 of the first result; with no match both boxes keep
        /// their text.
        /// </summary>
        protected void dpdProductCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();
            bool blnFnd = false;
            DropDownList mydl = (DropDownList)sender;
            // The drop-down's naming container is its grid row, which gives the row index used to
            // find the sibling boxes.
            GridViewRow grdRw = (GridViewRow)mydl.NamingContainer;
            TextBox txt = (TextBox)gvProducts.Rows[grdRw.RowIndex].FindControl("txtProductName");
            TextBox txtQua = (TextBox)gvProducts.Rows[grdRw.RowIndex].FindControl("txtQuantity");
            TextBox txtRate = (TextBox)gvProducts.Rows[grdRw.RowIndex].FindControl("txtRate");
            TextBox txtAmt = (TextBox)gvProducts.Rows[grdRw.RowIndex].FindControl("txtAmount");
            if (blnFnd == false)
            {
                objOutwardReturn.DpdProductCode = mydl.SelectedItem.Text;
                DataTable dtblProduct = objOutwardReturn.GetProductData();
                if (dtblProduct.Rows.Count > 0)
                {
                    txt.Text = dtblProduct.Rows[0][1].ToString().Trim();
                    txtRate.Text = dtblProduct.Rows[0][0].ToString().Trim();
                }
            }
            ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "Script", "SetFocus('" + System.Web.HttpUtility.JavaScriptStringEncode(txt.Text) + "');", true);
        }
        #endregion
        #region BTN EDIT AND DELETE:
        /// <summary>
        /// Builds the ten-column line table in the order the line handlers index it, 2 product id
        /// through 9 amount, adds one blank entry row, binds the grid and stores the table in
        /// ViewState["Minus"] for later postbacks. Adding the columns needs dtTemp to have none
        /// yet, as it does at the start of each request.
        /// </summary>
        public void CreateTable()
        {
            dtTemp.Columns.Add("OutWardReturnId");
            dtTemp.Columns.Add("OutwardId");
            dtTemp.Columns.Add("ProductID");
            dtTemp.Columns.Add("ProductCode");
            dtTemp.Columns.Add("Description");
            dtTemp.Columns.Add("Quantity");
            dtTemp.Columns.Add("Loose");
            dtTemp.Columns.Add("Rate");
            dtTemp.Columns.Add("DiscountPer");
            dtTemp.Columns.Add("Amount");
            dtTemp.Rows.Add("", "", "", "", "", "", "", "", "", "");
            gvProducts.DataSource = dtTemp;
            gvProducts.DataBind();
            this.ViewState["Minus"] = dtTemp;



        }
        /// <summary>
        /// Shows the free-text customer box and its hide button while keeping the popup open.
        /// </summary>
        protected void btnOther_Click(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();

            txtOtherCust.Visible = true;
            btnHide.Visible = true;
        }
        /// <summary>
        /// Opens the popup for a new return: flgAd becomes "A", the line table restarts with one
        /// blank row, and the next outward id is proposed. CheckBill with no rows gives "1";
        /// otherwise Max's first cell plus one is used, so a max of 41 proposes 42. An empty first
        /// cell leaves the id as it was.
        /// </summary>
        protected void lbAddRec_Click(object sender, EventArgs e)
        {

            try
            {
                DataTable dt = new DataTable();
                dt = objOutwardReturn.CheckBill();
                if (dt.Rows.Count == 0)
                {
                    txtOutWardId.Text = "1";
                }

                flgAd = "A";
                CreateTable();
                blankFieldsMaster();
                lblRecord.Text = "Add Record";
                DataTable dtbl = new DataTable();
                // Max must return at least one row; otherwise Rows[0] throws into the catch below.
                dtbl = objOutwardReturn.Max();
                if (dtbl.Rows[0][0].ToString() != "")
                {
                    int nextId = Convert.ToInt32(dtbl.Rows[0][0].ToString()) + 1;
                    txtOutWardId.Text = nextId.ToString();
                }
                ModalPopupExtender2.Show();
                lblEditId.Text = "";

                // Resets the discount total so a new return does not inherit the last one's
                // discount.
                total = 0;
                txtTotalAmtReceived.Text = "0";
                txtBalanceAmt.Text = "0";
                txtAmtRcvd.Text = "0";




            }
            catch (Exception ex)
            {
                // With no user in session the browser goes to the login page; otherwise the error
                // text shows in lblError1.
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        //--------------------------------EDIT IN GRID------------------------------------

        protected void btnEdit_Click(object sender, EventArgs e)
        {
            // Loads a master-grid row into the popup by cell position: 0 return id, 1 outward id,
            // 2 outward date, 3 customer, 4 return date, 5 net, 6 narration, 7 total, 8 quantity,
            // 9 received, 10 balance, 11 total received, 12 discount. GridView renders an empty
            // cell as "&nbsp;", which is stripped. lblheader "E" marks edit mode for
            // btnSave_Click, and flgAd ends up holding the return id rather than "E".
            lblheader.Text = "E";
            try
            {
                flgAd = "E";
                lblRecord.Text = "Edit Record";
                ImageButton btnSender = sender as ImageButton;
                GridViewRow row = (GridViewRow)btnSender.NamingContainer;
                objOutwardReturn.LblOutWardReturnId = row.Cells[0].Text.Trim().Replace("&nbsp;", "");
                flgAd = objOutwardReturn.LblOutWardReturnId;
                txtOutWardId.Text = row.Cells[1].Text.Trim().Replace("&nbsp;", "");
                lblEditId.Text = txtOutWardId.Text;
                txtOutWardDate.Text = row.Cells[2].Text.Trim().Replace("&nbsp;", "");
                txtReturnDate.Text = row.Cells[4].Text.Trim().Replace("&nbsp;", "");
                objOutwardReturn.Lblcash = row.Cells[3].Text.Trim();
                DataTable dt1 = new DataTable();
                // When cash() finds rows for the cell-3 name, the text box shows that name and
                // payment mode index 1 is picked; otherwise the customer list is used with index
                // 2. Both indexes depend on GetPaymentMode's list order, with "Select" at 0.
                dt1 = objOutwardReturn.cash();
                if (dt1.Rows.Count > 0)
                {
                    txtOtherCust.Visible = true;
                    txtOtherCust.Text = row.Cells[3].Text.Trim().Replace("&nbsp;", "");
                    dpdPaymentMode.SelectedIndex = 1;
                    dpdCustomerID.Visible = false;
                }
                else
                {
                    txtOtherCust.Visible = false;
                    dpdCustomerID.Visible = true;
                    // Selects the customer by its name, then uses that text to look up its id.
                    dpdCustomerID.SelectedIndex = dpdCustomerID.Items.IndexOf(dpdCustomerID.Items.FindByText(row.Cells[3].Text.Trim().Replace("&nbsp;", "")));
                    // SelectCustID is queried with the selected name text; its first cell, when
                    // present, sets the selected value.
                    objOutwardReturn.DpdCustomerID = dpdCustomerID.SelectedItem.Text;
                    DataTable dt = objOutwardReturn.SelectCustID();
                    if (dt.Rows.Count > 0)
                        dpdCustomerID.SelectedValue = dt.Rows[0][0].ToString().Trim();
                    dpdPaymentMode.SelectedIndex = 2;
                }
                txtNetTotal.Text = row.Cells[5].Text.Trim().Replace("&nbsp;", "");
                txtNarration.Text = row.Cells[6].Text.Trim().Replace("&nbsp;", "");
                txtTotalAmt.Text = row.Cells[7].Text.Trim().Replace("&nbsp;", "");
                txtTotQuantity.Text = row.Cells[8].Text.Trim().Replace("&nbsp;", "");
                txtAmtRcvd.Text = row.Cells[9].Text.Trim().Replace("&nbsp;", "");
                txtBalanceAmt.Text = row.Cells[10].Text.Trim().Replace("&nbsp;", "");
                txtTotalAmtReceived.Text = row.Cells[11].Text.Trim().Replace("&nbsp;", "");
                txtDiscAmount.Text = row.Cells[12].Text.Trim().Replace("&nbsp;", "");

                objOutwardReturn.TxtOutWardId = txtOutWardId.Text.Trim().Replace("&nbsp;", "");
                objOutwardReturn.LblBranchId = lblBranchId.Text.Trim();
                objOutwardReturn.LblOutWardReturnId = row.Cells[0].Text.Trim().Replace("&nbsp;", "");


                // The return's lines come back with two extra columns. The grid is bound first,
                // column 11 of the first line then selects the reference and column 10 the sales
                // person, and both columns are removed so the table matches the ten the line
                // handlers expect. A return with no lines makes Rows[0] throw into the catch.
                dtTemp = objOutwardReturn.GridDataTransaction();
                gvProducts.DataSource = dtTemp;
                gvProducts.DataBind();
                this.ViewState["Minus"] = dtTemp;
                // Setting Text on a drop-down selects the item whose value matches.
                dpdRefName.Text = dtTemp.Rows[0][11].ToString();
                dpdSalesPersonOr.Text = dtTemp.Rows[0][10].ToString();
                dtTemp.Columns.Remove("RefName");
                dtTemp.Columns.Remove("SalesPerson");
                // AddNewRow rebuilds the table from the grid just bound and appends the blank
                // entry row.
                AddNewRow();
                Panel1.Visible = true;
                ModalPopupExtender2.Show();
                btnSave.Visible = true;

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
        //--------------------------------DELETE IN GRID------------------------------------      
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            // Deletes by the row's return id (cell 0) and outward id (cell 1); the list is
            // reloaded only when the delete reports at least one affected row.
            try
            {
                ImageButton btnSender = sender as ImageButton;
                GridViewRow row = (GridViewRow)btnSender.NamingContainer;
                objOutwardReturn.LblOutWardReturnId = row.Cells[0].Text.Trim();
                objOutwardReturn.TxtOutWardId = row.Cells[1].Text.Trim();

                int iReturn = objOutwardReturn.DeleteMasterRecord();
                if (iReturn > 0)
                {
                    MessageForDeleteRecord();
                    InitialDetails();

                }
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }


        }
        #endregion

        #region INDEX CHANGE:
        /// <summary>
        /// Moves the master grid to a zero-based page and rebinds it from a fresh fetch. The result
        /// goes into the dtblGvMaster field, not dtblGV, so a later sort still uses the list from
        /// InitialDetails or the search.
        /// </summary>
        protected void PageIndexing(int iPageIndex)
        {
            try
            {
                objOutwardReturn.LblBranchId = lblBranchId.Text.Trim();
                GvMaster.PageIndex = iPageIndex;
                dtblGvMaster = objOutwardReturn.InitialDetails();
                GvMaster.DataSource = dtblGvMaster; GvMaster.DataBind();
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        //DROP DOWN SELECTED INDEX CHANGED
        protected void FillDPD()
        {
            // Sets flgAED to "A", rebuilds the page-number list, and fills the page-size list with
            // 5 to 50 in steps of 5, ten entries in all.
            try
            {
                flgAED = "A";
                SetPageSize();
                for (int iPgCnt = 5; iPgCnt <= 50; iPgCnt += 5)
                {
                    dpdRC.Items.Add(iPgCnt.ToString());
                }
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        //PAGE INDEXING
        protected void GvMaster_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            try
            {
                // GridView paging only shows the new page once PageIndex is set and the grid is
                // bound again, which PageIndexing does.
                PageIndexing(e.NewPageIndex);
            }
            catch (Exception ex)
            {
                if (Session["UserId"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        //SORTING IN GRIDVIEW
        protected void GvMaster_Sorting(object sender, GridViewSortEventArgs e)
        {
            try
            {
                // flgSortDir is flipped by ConvertSortDirectionToSql, so each sort click
                // alternates ascending and descending.
                if (flgSortDir == true) e.SortDirection = SortDirection.Descending;
                else e.SortDirection = SortDirection.Ascending;
                // Sorts dtblGV, the list InitialDetails or btnSearch_Click bound last.
                DataView dv = new DataView(dtblGV);
                dv.Sort = e.SortExpression + " " + ConvertSortDirectionToSql(e.SortDirection);
                GvMaster.DataSource = dv;
                GvMaster.DataBind();

            }
            catch (Exception ex)
            {
                if (Session["UserId"] == null) Response.Redirect("~/login.aspx", false);
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        /// <summary>
        /// Maps the grid's direction to the "ASC" or "DESC" suffix for DataView.Sort and flips
        /// flgSortDir for the next click. Trace: with the flag false, GvMaster_Sorting passes
        /// Ascending, this returns "ASC" and sets the flag true, so a sort expression X sorts as "X
        /// ASC"; the next click passes Descending, gets "DESC" and sets it false.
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
        #endregion

        #region CLOSE & CANCEL:
        /// <summary>
        /// Closes the popup and redirects to the page itself, so the next request is a fresh GET
        /// that runs Page_Load's first-request branch and starts from new view state.
        /// </summary>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                blankFieldsMaster();

                ModalPopupExtender2.Hide();
                Response.Redirect("OutwardReturn.aspx");
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        //CLOSE
        protected void btnClose_Click(object sender, EventArgs e)
        {
            // Clears the edit marker and sets flgAED to "A" before the same self-redirect.
            try
            {
                lblheader.Text = "";
                flgAED = "A";
                ModalPopupExtender2.Hide();
                Response.Redirect("OutwardReturn.aspx");
            }
            catch (Exception ex)
            {
                if (Session["UserId"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        #endregion

        #region GO TO PAGE:
        //GO BTN VALUE SELECTION
        protected void dpdGTP_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Page numbers in the list start at 1 while PageIndex starts at 0, hence the minus
                // one: choosing "3" shows index 2. The blank first item fails to convert, and the
                // catch shows the message.
                PageIndexing(System.Convert.ToInt16(dpdGTP.Text.Trim()) - 1);
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        //SETTING AND CLEAR DROP DOWN
        protected void SetPageSize()
        {
            // Rebuilds the go-to-page list as a blank entry followed by 1 up to the bound grid's
            // PageCount, then selects the blank. For example, 23 returns at page size 10 give a
            // PageCount of 3 and the items "", "1", "2", "3".
            try
            {
                dpdGTP.Items.Clear();
                dpdGTP.Items.Add("");
                for (int iPgCnt = 1; iPgCnt <= GvMaster.PageCount; iPgCnt++)
                {
                    dpdGTP.Items.Add(iPgCnt.ToString());
                }
                dpdGTP.Text = "";
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        #endregion

        #region RECORD COUNT:
        //RECORD COUNT SELECTED VALUE CHANGE
        protected void dpdRC_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The page size must be set before InitialDetails binds, since PageCount, and so
                // the page list rebuilt afterwards, depends on it.
                GvMaster.PageSize = System.Convert.ToInt16(dpdRC.Text.Trim());
                InitialDetails();
                SetPageSize();
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        #endregion


        /// <summary>
        /// Empties and hides the free-text customer box; a later save outside Credit mode then
        /// sends empty customer text.
        /// </summary>
        protected void btnHide_Click(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();
            txtOtherCust.Text = "";
            txtOtherCust.Visible = false;
            btnHide.Visible = false;
        }
        /// <summary>
        /// Each message method sets the popup's header and text, shows the message popup and
        /// registers a client call under the key "Script". A script block with the same type and
        /// key is only emitted once per response, so the first "Script" registration in a request
        /// is the one that runs.
        /// </summary>
        public void MessageForAddRecord()
        {
            lblheader.Text = "Message";
            lblMessage.Text = "Record Added Succesfully!";
            ModalPopupExtenderMsg.Show();
            ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "Script", "ErrorMessage('" + 0 + "');", true);
        }

        public void MessageForSaveRecord()
        {
            lblheader.Text = "Message";
            lblMessage.Text = "Record Saved Succesfully!";
            ModalPopupExtenderMsg.Show();
            ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "Script", "SaveMessage('" + 1 + "');", true);
        }

        public void MessageForDeleteRecord()
        {
            lblheader.Text = "Message";
            lblMessage.Text = "Record Deleted Succesfully!";
            ModalPopupExtenderMsg.Show();
            ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "Script", "ErrorMessage('" + 1 + "');", true);
        }
        public void MessageForDeleteRecordTransaction()
        {
            lblheader.Text = "Message";
            lblMessage.Text = "Record Deleted Succesfully!";
            ModalPopupExtenderMsg.Show();
            ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "Script", "DeleteMessage('" + 0 + "');", true);
        }

        public void MessageForUpdateRecord()
        {
            lblheader.Text = "Message";
            lblMessage.Text = "Record Update Succesfully!";
            ModalPopupExtenderMsg.Show();
            ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "Script", "UpdateMessage('" + 1 + "');", true);
        }





        /// <summary>
        /// Copies each data row's values from dtTemp at the same row index into the row's boxes,
        /// columns 2 to 9. Every gvProducts binding in this page binds dtTemp itself, so the
        /// indexes line up; when dtTemp has no rows, nothing is copied. The product name box is
        /// found but not filled here.
        /// </summary>
        protected void gvProducts_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                TextBox txtProductID = ((TextBox)e.Row.FindControl("txtProductID"));
                TextBox txtProductCode = ((TextBox)e.Row.FindControl("txtProductCode"));

                TextBox txtProductName = ((TextBox)e.Row.FindControl("txtProductName"));
                TextBox txtDescription = ((TextBox)e.Row.FindControl("txtDescription"));
                TextBox txtQuantity = ((TextBox)e.Row.FindControl("txtQuantity"));
                TextBox txtLoose = ((TextBox)e.Row.FindControl("txtLoose"));
                TextBox txtRate = ((TextBox)e.Row.FindControl("txtRate"));
                TextBox txtDiscountPer = ((TextBox)e.Row.FindControl("txtDiscountPer"));
                TextBox txtAmount = ((TextBox)e.Row.FindControl("txtAmount"));

                if (dtTemp != null)
                {
                    if (dtTemp.Rows.Count > 0)
                    {
                        txtProductID.Text = dtTemp.Rows[e.Row.RowIndex][2].ToString();
                        txtProductCode.Text = dtTemp.Rows[e.Row.RowIndex][3].ToString();

                        txtDescription.Text = dtTemp.Rows[e.Row.RowIndex][4].ToString();
                        txtQuantity.Text = dtTemp.Rows[e.Row.RowIndex][5].ToString();
                        txtLoose.Text = dtTemp.Rows[e.Row.RowIndex][6].ToString();
                        txtRate.Text = dtTemp.Rows[e.Row.RowIndex][7].ToString();
                        txtDiscountPer.Text = dtTemp.Rows[e.Row.RowIndex][8].ToString();
                        txtAmount.Text = dtTemp.Rows[e.Row.RowIndex][9].ToString();
                    }
                }

            }
        }


        /// <summary>
        /// Removes the clicked line by its grid index from the ViewState table and rebinds, then
        /// rebuilds the table from the rebound grid and recomputes the totals. The totals update
        /// only while the total-quantity box has text and the row's rate is set; a box that can't
        /// be parsed ends the loop through the empty catch, and ViewState then keeps only the rows
        /// added before it.
        /// </summary>
        protected void ImgBtnDelete_Click(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();
            ImageButton btnSender = (ImageButton)sender;
            GridViewRow delrow = (GridViewRow)btnSender.NamingContainer;
            int rowIndex = delrow.RowIndex;
            if (ViewState["Minus"] != null)
            {
                dtTemp = ViewState["Minus"] as DataTable;
                dtTemp.Rows.RemoveAt(rowIndex);
                gvProducts.DataSource = dtTemp;
                gvProducts.DataBind();
            }
            try
            {
                dtTemp = (DataTable)ViewState["Minus"];
                double dqty = 0;
                double drate = 0;
                double dAmt = 0;
                double dvat = 0;
                dtTemp.Rows.Clear();
                foreach (GridViewRow gvr in gvProducts.Rows)
                {
                    TextBox txtProductID = ((TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtProductID"));
                    TextBox txtProductCode = ((TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtProductCode"));
                    TextBox txtDescription = ((TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtDescription"));
                    TextBox txtQuantity = ((TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtQuantity"));
                    TextBox txtLoose = ((TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtLoose"));
                    TextBox txtRate = ((TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtRate"));
                    TextBox txtDiscountPer = ((TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtDiscountPer"));
                    TextBox txtAmount = ((TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtAmount"));
                    dtTemp.Rows.Add("0", txtOutWardId.Text.Trim(), txtProductID.Text.Trim(), txtProductCode.Text.Trim(), txtDescription.Text.Trim(), txtQuantity.Text.Trim(), txtLoose.Text.Trim(), txtRate.Text.ToString().Trim(), txtDiscountPer.Text.ToString().Trim(), txtAmount.Text.ToString().Trim());

                    if (txtTotQuantity.Text.Trim() != "" && txtRate.Text.Trim() != "")
                    {
                        dqty += Convert.ToDouble(txtQuantity.Text.Trim());
                        drate += Convert.ToDouble(txtRate.Text.Trim());
                        dAmt += Convert.ToDouble(txtAmount.Text.Trim());
                        txtTotQuantity.Text = dqty.ToString();
                        txtTotalAmt.Text = dAmt.ToString();
                        txtNetTotal.Text = dAmt.ToString();
                        

                    }
                   

                }
            }
            catch (Exception ex)
            { }
            this.ViewState["Minus"] = dtTemp;
        }

        /// <summary>
        /// Appends a blank entry row only when the outward id and every box of the clicked row are
        /// filled; otherwise an alert asks for the current row. The table is rebuilt from all grid
        /// rows before the blank row is added, so text typed since the last postback is kept. With
        /// no table in ViewState, CreateTable starts one with a single blank row instead.
        /// </summary>
        protected void ImgBtnPlus_Click(object sender, ImageClickEventArgs e)
        {

            try
            {
                ModalPopupExtender2.Show();
                ImageButton btnSender = (ImageButton)sender;
                GridViewRow delrow = (GridViewRow)btnSender.NamingContainer;
                TextBox txtProductID = ((TextBox)gvProducts.Rows[delrow.RowIndex].FindControl("txtProductID"));
                TextBox txtProductCode = ((TextBox)gvProducts.Rows[delrow.RowIndex].FindControl("txtProductCode"));
                TextBox txtProductName = ((TextBox)gvProducts.Rows[delrow.RowIndex].FindControl("txtProductName"));
                TextBox txtQuantity = ((TextBox)gvProducts.Rows[delrow.RowIndex].FindControl("txtQuantity"));
                TextBox txtDiscountPer = ((TextBox)gvProducts.Rows[delrow.RowIndex].FindControl("txtDiscountPer"));
                TextBox txtRate = ((TextBox)gvProducts.Rows[delrow.RowIndex].FindControl("txtRate"));
                TextBox txtLoose = ((TextBox)gvProducts.Rows[delrow.RowIndex].FindControl("txtLoose"));
                TextBox txtAmount = ((TextBox)gvProducts.Rows[delrow.RowIndex].FindControl("txtAmount"));
                ImageButton delid = ((ImageButton)gvProducts.Rows[delrow.RowIndex].FindControl("ImgBtnDelete"));

                if (txtOutWardId.Text != "" && txtProductID.Text != "" && txtProductCode.Text != "" && txtProductName.Text != "" && txtQuantity.Text != "" && txtLoose.Text != "" && txtRate.Text != "" && txtDiscountPer.Text != "" && txtAmount.Text != "")
                {
                    if (ViewState["Minus"] == null)
                    {

                        CreateTable();
                    }
                    else
                    {
                        dtTemp = ViewState["Minus"] as DataTable;
                        dtTemp.Rows.Clear();
                        foreach (GridViewRow gvRow in gvProducts.Rows)
                        {
                            TextBox txtProductID1 = gvRow.FindControl("txtProductID") as TextBox;
                            TextBox txtProductCode1 = gvRow.FindControl("txtProductCode") as TextBox;
                            TextBox txtDescription1 = gvRow.FindControl("txtDescription") as TextBox;
                            TextBox txtQuantity1 = gvRow.FindControl("txtQuantity") as TextBox;
                            TextBox txtLoose1 = gvRow.FindControl("txtLoose") as TextBox;
                            TextBox txtRate1 = gvRow.FindControl("txtRate") as TextBox;
                            TextBox txtDiscountPer1 = gvRow.FindControl("txtDiscountPer") as TextBox;
                            TextBox txtAmount1 = gvRow.FindControl("txtAmount") as TextBox;
                            dtTemp.Rows.Add("0", txtOutWardId.Text.ToString().Trim(), txtProductID1.Text.Trim(), txtProductCode1.Text.Trim(), txtDescription1.Text.Trim(), txtQuantity1.Text.ToString().Trim(), txtLoose1.Text.Trim(), txtRate1.Text.ToString().Trim(), txtDiscountPer1.Text.Trim(), txtAmount1.Text.ToString().Trim());
                        }
                        // The blank row gets eight empty strings; the last two columns keep their
                        // defaults.
                        dtTemp.Rows.Add("", "", "", "", "", "", "", "");
                        this.ViewState["Minus"] = dtTemp;
                        gvProducts.DataSource = dtTemp;
                        gvProducts.DataBind();
                    }
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "", "alert('Please Fill The Details Of Current Row !');", true);
                }
                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "Script", "SetFocus('" + delid + "');", true);
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message.ToString().Trim();
            }


        }
        /// <summary>
        /// Only keeps the popup open and registers focus scripts; the second registration reuses
        /// the key "Script", so only the first is emitted.
        /// </summary>
        protected void txtProductName_TextChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();
            Control mydl = (Control)sender;
            GridViewRow grdRw = (GridViewRow)mydl.NamingContainer;
            TextBox txtQua = (TextBox)gvProducts.Rows[grdRw.RowIndex].FindControl("txtQuantity");
            TextBox txtRate = (TextBox)gvProducts.Rows[grdRw.RowIndex].FindControl("txtRate");
            TextBox txtAmt = (TextBox)gvProducts.Rows[grdRw.RowIndex].FindControl("txtAmount");

            ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "Script", "SetFocus('" + System.Web.HttpUtility.JavaScriptStringEncode(txtQua.Text) + "');", true);

            try
            {
                ((TextBox)sender).Focus();
                TextBox txt = ((TextBox)sender);

                GridViewRow grdRw1 = (GridViewRow)mydl.NamingContainer;
                TextBox txtQua1 = (TextBox)gvProducts.Rows[grdRw1.RowIndex].FindControl("txtQuantity");
                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "Script", "SetFocus('" + System.Web.HttpUtility.JavaScriptStringEncode(txtQua1.Text) + "');", true);
            }

            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
        }





        /// <summary>
        /// Handlers like this one only call Show, which keeps the entry popup open after the
        /// postback their control triggers.
        /// </summary>
        protected void txtDisc_TextChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();
        }

        /// <summary>
        /// Searches the branch's returns by the typed outward id and stores the result in dtblGV,
        /// so later sorts apply to the search result rather than the full list. The go-to-page list
        /// is not rebuilt here.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                lblError.Text = "";
                objOutwardReturn.TxtOutWardIdSearch = txtOutWardIdSearch.Text.Trim();
                objOutwardReturn.LblBranchId = lblBranchId.Text.Trim();
                dtblGV = objOutwardReturn.SearchRecord();
                GvMaster.DataSource = dtblGV;
                GvMaster.DataBind();
            }
            catch (Exception ex)
            {
                if (Session["UserId"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Clears the search box and reloads the full list, which also resets dtblGV for sorting.
        /// </summary>
        protected void btnReset_Click(object sender, EventArgs e)
        {
            lblError1.Text = "";
            txtOutWardIdSearch.Text = "";
            InitialDetails();
        }

        /// <summary>
        /// Reprices the edited line, rebuilds the ViewState table with new totals, and moves focus
        /// to the loose box, in three separate try blocks so a failure in one still lets the others
        /// run. Quantity and rate must be filled, and loose and discount must parse, or the first
        /// block stops with the message in lblError.
        /// </summary>
        protected void txtQuantity_TextChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();
            try
            {
                TextBox txtQuantity = (TextBox)sender;
                GridViewRow grdRw = (GridViewRow)txtQuantity.NamingContainer;
                TextBox txtDiscountPer = (TextBox)gvProducts.Rows[grdRw.RowIndex].FindControl("txtDiscountPer");
                TextBox txtLoose = (TextBox)gvProducts.Rows[grdRw.RowIndex].FindControl("txtLoose");
                TextBox txtRate = (TextBox)gvProducts.Rows[grdRw.RowIndex].FindControl("txtRate");
                TextBox txtAmount = (TextBox)gvProducts.Rows[grdRw.RowIndex].FindControl("txtAmount");
                // Each missing field sets its own message; the rate check only runs when quantity
                // is filled.
                if (txtQuantity.Text.Trim() == "")
                {
                    lblError.Text = "Please fill Quantity First";
                }
                else if (txtRate.Text.Trim() == "")
                {
                    lblError.Text = "Please fill Rate First";
                }
                if (txtQuantity.Text.Trim() != "" && txtRate.Text.Trim() != "")
                {
                    lblError.Text = "";
                    double drate = Convert.ToDouble(txtRate.Text);
                    double dqty = Convert.ToDouble(txtQuantity.Text);
                    double dLoose = Convert.ToDouble(txtLoose.Text);
                    double dDisc = Convert.ToDouble(txtDiscountPer.Text);
                    double damt = dqty * drate;
                    if (txtLoose.Text != "0")
                    {
                        // Loose pieces are priced as a fraction of the unit rate. Pcs is the line's
                        // pieces-per-unit count, column 3 of its product data, as in
                        // txtLoose_TextChanged. For example, rate 120 with Pcs 12 gives 10 per
                        // piece, and qty 2 + loose 3 gives 240 + 30 = 270.
                        objOutwardReturn.TxtProductCode = ((TextBox)gvProducts.Rows[grdRw.RowIndex].FindControl("txtProductCode")).Text.Trim();
                        DataTable dtblProduct = objOutwardReturn.GetProductData();
                        if (dtblProduct.Rows.Count > 0) Pcs = Convert.ToInt32(dtblProduct.Rows[0][3].ToString().Trim());
                        PcsCost = drate / Convert.ToDouble(Pcs);
                        TotalPcsCost = PcsCost * dLoose;
                        damt = dqty * drate + TotalPcsCost;
                        txtAmount.Text = damt.ToString();
                    }
                    if (txtLoose.Text == "0")
                    {
                        damt = dqty * drate;
                        txtAmount.Text = damt.ToString();
                    }
                    if (txtLoose.Text == "")
                    {
                        damt = dqty * drate;
                        txtAmount.Text = damt.ToString();
                    }
                    // A discount other than "0" takes that percent off damt, which already
                    // includes any loose-piece cost. With discount 10, qty 2, rate 120, loose 3
                    // and Pcs 12 give 270 − 27 = 243.
                    if (txtDiscountPer.Text != "0")
                    {
                        double dNetAmt = damt - damt * dDisc / 100;
                        txtAmount.Text = dNetAmt.ToString();
                    }
                    if (txtDiscountPer.Text == "0")
                    {
                        if (txtLoose.Text != "0" && txtLoose.Text != "")
                        {
                            damt = dqty * drate + TotalPcsCost;
                            txtAmount.Text = damt.ToString();
                        }
                        else
                        {
                            damt = dqty * drate;
                            txtAmount.Text = damt.ToString();
                        }
                    }
                    if (txtDiscountPer.Text == "")
                    {
                        if (txtLoose.Text != "0" && txtLoose.Text != "")
                        {
                            damt = dqty * drate + TotalPcsCost;
                            txtAmount.Text = damt.ToString();
                        }
                        else
                        {
                            damt = dqty * drate;
                            txtAmount.Text = damt.ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
            // Rebuilds the ViewState table from every grid row and sums quantity and amount over
            // rows that have both, so the blank entry row is skipped. The net total is set back to
            // the gross total, replacing any header discount.
            try
            {
                dtTemp = (DataTable)ViewState["Minus"];
                double dTotQty = 0;
                double dTotAmt = 0;
                dtTemp.Rows.Clear();
                foreach (GridViewRow gvr in gvProducts.Rows)
                {
                    TextBox txtProductID1 = ((TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtProductID"));
                    TextBox txtProductCode1 = ((TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtProductCode"));
                    TextBox txtDescription1 = ((TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtDescription"));
                    TextBox txtQuantity1 = ((TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtQuantity"));
                    TextBox txtLoose1 = ((TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtLoose"));
                    TextBox txtRate1 = ((TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtRate"));
                    TextBox txtDiscountPer1 = ((TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtDiscountPer"));
                    TextBox txtAmount1 = ((TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtAmount"));
                    dtTemp.Rows.Add("0", txtOutWardId.Text.Trim(), txtProductID1.Text.Trim(), txtProductCode1.Text.Trim(), txtDescription1.Text.Trim(), txtQuantity1.Text.Trim(), txtLoose1.Text.Trim(), txtRate1.Text.Trim(), txtDiscountPer1.Text.Trim(), txtAmount1.Text.Trim());

                    if (txtQuantity1.Text.Trim() != "" && txtAmount1.Text.Trim() != "")
                    {
                        dTotQty += Convert.ToDouble(txtQuantity1.Text.Trim());
                        dTotAmt += Convert.ToDouble(txtAmount1.Text.Trim());
                        txtTotQuantity.Text = dTotQty.ToString();
                        txtTotalAmt.Text = dTotAmt.ToString();
                        txtNetTotal.Text = txtTotalAmt.Text;
                    }
                }
            }
            catch (Exception ex)
            {
            }
            this.ViewState["Minus"] = dtTemp;
            // Focus moves to the line's loose box; the SetFocus call is only emitted if no
            // "Script" block was registered earlier in the request.
            try
            {
                ((TextBox)sender).Focus();
                TextBox txt = (TextBox)sender;
                GridViewRow grdRw1 = (GridViewRow)txt.NamingContainer;
                TextBox txtLoose2 = (TextBox)gvProducts.Rows[grdRw1.RowIndex].FindControl("txtLoose");
                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "Script", "SetFocus('" + System.Web.HttpUtility.JavaScriptStringEncode(txtLoose2.Text) + "');", true);
                txtLoose2.Focus();
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Reprices the line after a loose-piece change, refreshing Pcs first, and moves focus to
        /// the rate box. Quantity, loose and rate must be filled and the discount must parse. For
        /// example, qty 1, rate 60, loose 6 and Pcs 12 give 5 per piece and 60 + 30 = 90; a
        /// discount of 5 then makes 85.5.
        /// </summary>
        protected void txtLoose_TextChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();
            try
            {
                TextBox txtLoose = (TextBox)sender;
                GridViewRow grdRw = (GridViewRow)txtLoose.NamingContainer;
                TextBox txtProductID = (TextBox)gvProducts.Rows[grdRw.RowIndex].FindControl("txtProductID");
                TextBox txtProductCode = (TextBox)gvProducts.Rows[grdRw.RowIndex].FindControl("txtProductCode");
                TextBox txtDiscountPer = (TextBox)gvProducts.Rows[grdRw.RowIndex].FindControl("txtDiscountPer");
                TextBox txtQuantity = (TextBox)gvProducts.Rows[grdRw.RowIndex].FindControl("txtQuantity");
                TextBox txtRate = (TextBox)gvProducts.Rows[grdRw.RowIndex].FindControl("txtRate");
                TextBox txtAmount = (TextBox)gvProducts.Rows[grdRw.RowIndex].FindControl("txtAmount");
                objOutwardReturn.TxtProductCode = txtProductCode.Text.Trim();
                DataTable dtblProduct = objOutwardReturn.GetProductData();
                if (dtblProduct.Rows.Count > 0)
                {
                    // Refreshes Pcs from column 3 of the line's product row before it divides.
                    Pcs = Convert.ToInt32(dtblProduct.Rows[0][3].ToString().Trim());
                }
                if (txtQuantity.Text != "" && txtLoose.Text != "" && txtRate.Text != "")
                {
                    lblError.Text = "";
                    double drate = Convert.ToDouble(txtRate.Text);
                    double dqty = Convert.ToDouble(txtQuantity.Text);
                    double dLoose = Convert.ToDouble(txtLoose.Text);
                    double dDisc = Convert.ToDouble(txtDiscountPer.Text);
                    double damt = dqty * drate;
                    txtAmount.Text = damt.ToString();
                    if (txtLoose.Text != "0")
                    {
                        // If Pcs is 0, the double division yields infinity rather than throwing.
                        PcsCost = drate / Convert.ToDouble(Pcs);
                        TotalPcsCost = PcsCost * dLoose;
                        damt = dqty * drate + TotalPcsCost;
                        txtAmount.Text = damt.ToString();
                    }
                    if (txtLoose.Text == "0")
                    {
                        damt = dqty * drate;
                        txtAmount.Text = damt.ToString();
                    }
                    if (txtLoose.Text == "")
                    {
                        damt = dqty * drate;
                        txtAmount.Text = damt.ToString();
                    }
                    if (txtDiscountPer.Text != "0")
                    {
                        double dNetAmt = damt - damt * dDisc / 100;
                        txtAmount.Text = dNetAmt.ToString();
                    }
                    if (txtDiscountPer.Text == "0" && txtLoose.Text != "0" && txtLoose.Text != "")
                    {
                        txtAmount.Text = damt.ToString();
                    }
                    if (txtDiscountPer.Text == "")
                    {
                        damt = dqty * drate;
                        txtAmount.Text = damt.ToString();
                    }
                    if (txtLoose.Text == "")
                    {
                        txtLoose.Text = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
            try
            {
                dtTemp = (DataTable)ViewState["Minus"];
                double dTotQty = 0;
                double dTotAmt = 0;
                dtTemp.Rows.Clear();
                foreach (GridViewRow gvr in gvProducts.Rows)
                {
                    TextBox txtProductID1 = ((TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtProductID"));
                    TextBox txtProductCode1 = ((TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtProductCode"));
                    TextBox txtDescription1 = ((TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtDescription"));
                    TextBox txtQuantity1 = ((TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtQuantity"));
                    TextBox txtLoose1 = ((TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtLoose"));
                    TextBox txtRate1 = ((TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtRate"));
                    TextBox txtDiscountPer1 = ((TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtDiscountPer"));
                    TextBox txtAmount1 = ((TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtAmount"));
                    dtTemp.Rows.Add("0", txtOutWardId.Text.Trim(), txtProductID1.Text.Trim(), txtProductCode1.Text.Trim(), txtDescription1.Text.Trim(), txtQuantity1.Text.Trim(), txtLoose1.Text.Trim(), txtRate1.Text.Trim(), txtDiscountPer1.Text.Trim(), txtAmount1.Text.Trim());

                    dTotQty += Convert.ToDouble(txtQuantity1.Text.Trim());
                    dTotAmt += Convert.ToDouble(txtAmount1.Text.Trim());
                    txtTotQuantity.Text = dTotQty.ToString();
                    txtTotalAmt.Text = dTotAmt.ToString();
                    txtNetTotal.Text = txtTotalAmt.Text;
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "Script", "SetFocus('" + System.Web.HttpUtility.JavaScriptStringEncode(txtRate1.Text) + "');", true);
                }
            }
            catch (Exception ex)
            {
            }
            this.ViewState["Minus"] = dtTemp;
            try
            {
                ((TextBox)sender).Focus();
                TextBox txt = (TextBox)sender;
                GridViewRow grdRw1 = (GridViewRow)txt.NamingContainer;
                TextBox txtRate2 = (TextBox)gvProducts.Rows[grdRw1.RowIndex].FindControl("txtRate");
                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "Script", "SetFocus('" + System.Web.HttpUtility.JavaScriptStringEncode(txtRate2.Text) + "');", true);
                txtRate2.Focus();
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Only moves focus to the line's discount box; the amount is recomputed by the next
        /// quantity or loose change.
        /// </summary>
        protected void txtRate_TextChanged(object sender, EventArgs e)
        {
            try
            {
                ((TextBox)sender).Focus();
                TextBox txtRate = (TextBox)sender;
                GridViewRow grdRw = (GridViewRow)txtRate.NamingContainer;
                TextBox txtDiscountPer = (TextBox)gvProducts.Rows[grdRw.RowIndex].FindControl("txtDiscountPer");
                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "Script", "SetFocus('" + System.Web.HttpUtility.JavaScriptStringEncode(txtDiscountPer.Text) + "');", true);
                txtDiscountPer.Focus();
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Drops the last table row when its product code, column 3, is blank, which removes the
        /// blank entry row before saving, and rebinds. ViewState["Minus"] must hold at least one
        /// row. A DBNull code reads as blank because its ToString is empty.
        /// </summary>
        public void RowDelete()
        {
            dtTemp = ViewState["Minus"] as DataTable;
            if (dtTemp.Rows[dtTemp.Rows.Count - 1][3].ToString().Trim() == "")
            {
                dtTemp.Rows.RemoveAt(dtTemp.Rows.Count - 1);
                gvProducts.DataSource = dtTemp;
                gvProducts.DataBind();
            }
        }
        /// <summary>
        /// Rebuilds the ViewState table from the grid's boxes, giving each line return id "0" and
        /// the form's outward id, then appends a blank entry row and rebinds. The blank row gets
        /// nine empty strings, and the tenth column, amount, keeps its default.
        /// </summary>
        public void AddNewRow()
        {
            dtTemp = this.ViewState["Minus"] as DataTable;
            dtTemp.Rows.Clear();
            foreach (GridViewRow gvRow in gvProducts.Rows)
            {
                TextBox txtProductID = gvRow.FindControl("txtProductID") as TextBox;
                TextBox txtProductCode = gvRow.FindControl("txtProductCode") as TextBox;
                TextBox txtDescription = gvRow.FindControl("txtDescription") as TextBox;
                TextBox txtQuantity = gvRow.FindControl("txtQuantity") as TextBox;
                TextBox txtLoose = gvRow.FindControl("txtLoose") as TextBox;
                TextBox txtRate = gvRow.FindControl("txtRate") as TextBox;
                TextBox txtDiscountPer = gvRow.FindControl("txtDiscountPer") as TextBox;
                TextBox txtAmount = gvRow.FindControl("txtAmount") as TextBox;
                dtTemp.Rows.Add("0", txtOutWardId.Text.ToString().Trim(), txtProductID.Text.ToString(), txtProductCode.Text.ToString(), txtDescription.Text.Trim(), txtQuantity.Text.ToString().Trim(), txtLoose.Text.ToString().Trim(), txtRate.Text.ToString().Trim(), txtDiscountPer.Text.ToString().Trim(), txtAmount.Text.ToString().Trim());


            }
            dtTemp.Rows.Add("", "", "", "", "", "", "", "", "");
            this.ViewState["Minus"] = dtTemp;
            gvProducts.DataSource = dtTemp;
            gvProducts.DataBind();
        }








        /// <summary>
        /// Recomputes the header discount from every line's percent and amount and sets the net
        /// total from it, then rebuilds the ViewState table and totals. The line's own amount is
        /// left as is. Quantity must be filled, and rate, loose, the entered percent and the amount
        /// must parse, or the message shows in lblError.
        /// </summary>
        protected void txtDiscountPer_TextChanged(object sender, EventArgs e)
        {

            ModalPopupExtender2.Show();
            try
            {
                TextBox txt = (TextBox)sender;
                GridViewRow grdRw = (GridViewRow)txt.NamingContainer;
                TextBox txtQuantity = (TextBox)gvProducts.Rows[grdRw.RowIndex].FindControl("txtQuantity");
                TextBox txtLoose = (TextBox)gvProducts.Rows[grdRw.RowIndex].FindControl("txtLoose");
                TextBox txtRate = (TextBox)gvProducts.Rows[grdRw.RowIndex].FindControl("txtRate");
                TextBox txtAmount = (TextBox)gvProducts.Rows[grdRw.RowIndex].FindControl("txtAmount");
                if (txtQuantity.Text.Trim() != "")
                {
                    lblError.Text = "";
                    double drate = Convert.ToDouble(txtRate.Text);
                    double dqty = Convert.ToDouble(txtQuantity.Text);
                    double dLoose = Convert.ToDouble(txtLoose.Text);
                    double dDisc = Convert.ToDouble(txt.Text);
                    double damt = Convert.ToDouble(txtAmount.Text);

                    // Each discount change sums every line's discount afresh, so a line changed
                    // twice counts once. For example, an amount of 243 at 10% adds 24.3, which
                    // rounds to 24.
                    total = 0;
                    foreach (GridViewRow gvr in gvProducts.Rows)
                    {
                        TextBox txtDiscountPer1 = (TextBox)gvr.FindControl("txtDiscountPer");
                        TextBox txtAmount1 = (TextBox)gvr.FindControl("txtAmount");
                        if (txtDiscountPer1.Text.Trim() != "" && txtAmount1.Text.Trim() != "")
                            total = total + (Convert.ToDouble(txtAmount1.Text) * Convert.ToDouble(txtDiscountPer1.Text) / 100);
                        // Math.Round runs on the running sum after each row and uses banker's
                        // rounding, so 24.5 becomes 24. Lines of 150 at 10% and 55 at 5% give 15,
                        // then 15 + 2.75 = 17.75, which rounds to 18.
                        total = Math.Round(total);
                    }

                    txtDiscAmount.Text = total.ToString();
                }
                else
                {
                    txtAmount.Text = "";
                    lblError.Text = "Please Fill Quantity & Loose";
                }
                // The net total is the grid total minus the lines' discount. If the grid total
                // box is empty, this throws and the message goes to lblError.
                txtNetTotal.Text = (Convert.ToDouble(txtTotalAmt.Text.Trim()) - total).ToString().Trim();
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
            // This rebuild updates the quantity and gross total but leaves the net total just set;
            // if any box fails to parse, all three total boxes are cleared.
            try
            {
                dtTemp = (DataTable)ViewState["Minus"];
                double dTotQty = 0;
                double dTotAmt = 0;
                dtTemp.Rows.Clear();
                foreach (GridViewRow gvr in gvProducts.Rows)
                {
                    TextBox txtProductID1 = ((TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtProductID"));
                    TextBox txtProductCode1 = ((TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtProductCode"));
                    TextBox txtDescription1 = ((TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtDescription"));
                    TextBox txtQuantity1 = ((TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtQuantity"));
                    TextBox txtLoose1 = ((TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtLoose"));
                    TextBox txtRate1 = ((TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtRate"));
                    TextBox txtDiscountPer1 = ((TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtDiscountPer"));
                    TextBox txtAmount1 = ((TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtAmount"));
                    dtTemp.Rows.Add("0", txtOutWardId.Text.Trim(), txtProductID1.Text.Trim(), txtProductCode1.Text.Trim(), txtDescription1.Text.Trim(), txtQuantity1.Text.Trim(), txtLoose1.Text.Trim(), txtRate1.Text.Trim(), txtDiscountPer1.Text.Trim(), txtAmount1.Text.Trim());

                    if (txtQuantity1.Text.Trim() != "" && txtAmount1.Text.Trim() != "")
                    {
                        dTotQty += Convert.ToDouble(txtQuantity1.Text.Trim());
                        dTotAmt += Convert.ToDouble(txtAmount1.Text.Trim());
                        txtTotQuantity.Text = dTotQty.ToString();
                        txtTotalAmt.Text = dTotAmt.ToString();
                    }
                    ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "Script", "SetFocus('" + System.Web.HttpUtility.JavaScriptStringEncode(txtRate1.Text) + "');", true);
                }
            }
            catch (Exception ex)
            {
                txtTotQuantity.Text = "";
                txtTotalAmt.Text = "";
                txtNetTotal.Text = "";
            }
            this.ViewState["Minus"] = dtTemp;
        }

        /// <summary>
        /// Sums every non-empty amount into the gross total; the box is rewritten after each row,
        /// so its final value is the full sum. The net total and the ViewState table are left as
        /// they are.
        /// </summary>
        protected void txtAmount_TextChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();
            double sumretn = 0;
            foreach (GridViewRow gvrow in gvProducts.Rows)
            {
                ModalPopupExtender2.Show();
                TextBox txt = (TextBox)gvProducts.Rows[gvrow.RowIndex].FindControl("txtAmount");
                // An empty amount box, such as the blank entry row, is skipped.
                if (txt.Text.Trim() != "")
                    sumretn = sumretn + Convert.ToDouble(txt.Text.Trim());
                txtTotalAmt.Text = sumretn.ToString();

            }
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Clears the totals and closes the popup without a redirect, so the ViewState line table
        /// and other fields stay until the next add or edit replaces them.
        /// </summary>
        protected void btnCancel1_Click(object sender, EventArgs e)
        {
            try
            {
                blankFieldsMaster();

                ModalPopupExtender2.Hide();
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        protected void txtOutWardDate_TextChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();
        }
        protected void dpdCustomerName_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();
        }
        protected void txtOutWardId_TextChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();
        }
        /// <summary>
        /// Static page method for client autocomplete: it passes the typed prefix to a fresh
        /// OutwardTransactionClass and returns column 0 of each result row as a string list, empty
        /// when nothing matches. Being static, it runs without a page instance, so it cannot reach
        /// controls or view state.
        /// </summary>
        [System.Web.Script.Services.ScriptMethod()]
        [System.Web.Services.WebMethod]
        public static List<string> GetProductCode(string prefixText)
        {
            LorvaFenLib.OutwardTransactionClass objOutward = new LorvaFenLib.OutwardTransactionClass();
            objOutward.TxtProductCode = prefixText;
            DataTable dtbl = objOutward.GetProductCode();
            List<string> productCodes = new List<string>();
            for (int i = 0; i < dtbl.Rows.Count; i++)
            {
                productCodes.Add(dtbl.Rows[i][0].ToString());
            }
            return productCodes;

        }
        protected void txtDescription_TextChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();
        }
        /// <summary>
        /// Fills a line from its typed product code: column 0 gives the product id, 1 the
        /// description, 2 the rate. An unknown code clears the id and rate but keeps the
        /// description. Empty quantity, discount and loose boxes become "0", which the pricing
        /// handlers can convert; the table and totals are then rebuilt, a blank row may be
        /// appended, and focus moves to the product name box.
        /// </summary>
        protected void txtProductCode_TextChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();
            TextBox mydl = (TextBox)sender;
            GridViewRow grdRw = (GridViewRow)mydl.NamingContainer;
            TextBox txtProductID = (TextBox)gvProducts.Rows[grdRw.RowIndex].FindControl("txtProductID");
            TextBox txtProductCode = (TextBox)gvProducts.Rows[grdRw.RowIndex].FindControl("txtProductCode");
            TextBox txtDescription = (TextBox)gvProducts.Rows[grdRw.RowIndex].FindControl("txtDescription");
            TextBox txtQuantity = (TextBox)gvProducts.Rows[grdRw.RowIndex].FindControl("txtQuantity");
            TextBox txtRate = (TextBox)gvProducts.Rows[grdRw.RowIndex].FindControl("txtRate");
            TextBox txtLoose = (TextBox)gvProducts.Rows[grdRw.RowIndex].FindControl("txtLoose");

            TextBox txtAmount = (TextBox)gvProducts.Rows[grdRw.RowIndex].FindControl("txtAmount");
            TextBox txtDiscountPer = (TextBox)gvProducts.Rows[grdRw.RowIndex].FindControl("txtDiscountPer");
            objOutwardReturn.TxtProductCode = txtProductCode.Text.Trim();
            DataTable dtbl = objOutwardReturn.GetProductData();
            if (dtbl.Rows.Count > 0)
            {
                txtProductID.Text = dtbl.Rows[0][0].ToString();
                txtDescription.Text = dtbl.Rows[0][1].ToString();
                txtRate.Text = dtbl.Rows[0][2].ToString();
                
            }
            else
            {
                txtProductID.Text = "";
                txtRate.Text = "";

            }
            if (txtQuantity.Text == "")
            {
                txtQuantity.Text = Convert.ToString(0);
            }
            if (txtDiscountPer.Text == "")
            {
                txtDiscountPer.Text = Convert.ToString(0);
            }
            if (txtLoose.Text == "")
            {
                txtLoose.Text = Convert.ToString(0);
            }
            ////////////-------TO ADD NEW ROW-------///////////
            try
            {
                dtTemp = (DataTable)ViewState["Minus"];
                double dqty = 0;
                double drate = 0;

                dtTemp.Rows.Clear();
                foreach (GridViewRow gvr in gvProducts.Rows)
                {
                    TextBox txtProductID1 = ((TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtProductID"));
                    TextBox txtProductCode1 = ((TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtProductCode"));
                    TextBox txtDescription1 = ((TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtDescription"));

                    TextBox txtQuantity1 = ((TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtQuantity"));
                    TextBox txtLoose1 = ((TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtLoose"));
                    TextBox txtRate1 = ((TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtRate"));
                    TextBox txtDiscountPer1 = ((TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtDiscountPer"));
                    TextBox txtAmount1 = ((TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtAmount"));
                    dtTemp.Rows.Add("0", txtOutWardId.Text.Trim(), txtProductID1.Text.Trim(), txtProductCode1.Text.Trim(), txtDescription1.Text.Trim(), txtQuantity1.Text.Trim(), txtLoose1.Text.Trim(), txtRate1.Text.ToString().Trim(), txtDiscountPer1.Text.ToString().Trim(), txtAmount1.Text.ToString().Trim());

                    if (txtQuantity1.Text.Trim() != "" && txtAmount1.Text.Trim() != "")
                    {
                        dqty += Convert.ToDouble(txtQuantity1.Text);
                        drate += Convert.ToDouble(txtAmount1.Text);
                        txtTotQuantity.Text = dqty.ToString();
                        txtTotalAmt.Text = drate.ToString();
                        txtNetTotal.Text = txtTotalAmt.Text;
                    }
                   

                }

            }
            catch (Exception ex)
            {
            }
            this.ViewState["Minus"] = dtTemp;
            // The test reads column 4, Description, of the last table row; AddNewRow then rebuilds
            // the table and appends the blank entry row.
            if (dtTemp.Rows[dtTemp.Rows.Count - 1][4] != "")
            {
                AddNewRow();
            }

            try
            {
                ((TextBox)sender).Focus();
                GridViewRow grdRw1 = (GridViewRow)mydl.NamingContainer;
                TextBox txtProductName11 = (TextBox)gvProducts.Rows[grdRw1.RowIndex].FindControl("txtProductName");
                ScriptManager.RegisterClientScriptBlock(Page, typeof(Page), "Script", "SetFocus('" + System.Web.HttpUtility.JavaScriptStringEncode(txtProductName11.Text) + "');", true);
                txtProductName11.Focus();
            }

            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
        }
        /// <summary>
        /// Lists payment modes by PMode text and PID value after a "Select" entry. Handlers compare
        /// the item text with "Credit", "Cash" and "Select", and btnEdit_Click picks indexes 1 and
        /// 2, so both the texts and their positions matter.
        /// </summary>
        public void GetPaymentMode()
        {
            DataTable dtblComp = objOutwardTransaction.GetPaymentMode();
            dpdPaymentMode.DataSource = dtblComp;
            dpdPaymentMode.DataTextField = "PMode";
            dpdPaymentMode.DataValueField = "PID";
            dpdPaymentMode.DataBind();
            dpdPaymentMode.Items.Insert(0, new ListItem("Select", "0"));
        }
        protected void gvProducts_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
        protected void GvMaster_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();
        }
        /// <summary>
        /// Prints on demand; PrintCheck still needs the print box ticked to do anything.
        /// </summary>
        protected void btnrpt_Click(object sender, EventArgs e)
        {
            PrintCheck();
        }
        protected void txtAmtRcvd_TextChanged(object sender, EventArgs e)
        {
            // Each entry adds to the running total, so entering the same amount twice counts it
            // twice; lbAddRec_Click resets these boxes to "0".
            ModalPopupExtender2.Show();
            if (txtTotalAmtReceived.Text.Trim() == "0") sTotalAmtReceived = "0";
            // The total received is the running amount in its box plus this entry.
            txtTotalAmtReceived.Text = (Convert.ToDouble(txtTotalAmtReceived.Text.Trim()) + Convert.ToDouble(txtAmtRcvd.Text.Trim())).ToString().Trim();
            // The balance is the net minus the total received; the net is kept, as it is saved.
            // For example, net 245 with 100 and then 50 received leaves a balance of 95.
            txtBalanceAmt.Text = (Convert.ToDouble(txtNetTotal.Text.Trim()) - Convert.ToDouble(txtTotalAmtReceived.Text.Trim())).ToString().Trim();
        }

        /// <summary>
        /// A typed discount replaces the one summed from the lines in the net total, while the
        /// ViewState total keeps the line sum.
        /// </summary>
        protected void txtDiscAmount_TextChanged(object sender, EventArgs e)
        {


            // Clearing the discount first restores the net to the gross total, and the discount
            // reads as 0.
            if (txtDiscAmount.Text.Trim() == "")
            {
                txtNetTotal.Text = txtTotalAmt.Text.Trim();
                txtDiscAmount.Text = "0";

            }
            ModalPopupExtender2.Show();

                double sNetPayAmt = 0;
                // The net is the gross total less the discount, which is rounded first. For
                // example, total 270 with a discount of 24.6 (rounded to 25) gives a net of 245.
                double sTotalAmt = Convert.ToDouble(txtTotalAmt.Text.Trim());
                double sDisAmt = Math.Round(Convert.ToDouble(txtDiscAmount.Text.Trim()));
                sNetPayAmt = sTotalAmt - sDisAmt;
                txtDiscAmount.Text = sDisAmt.ToString();
                txtNetTotal.Text = sNetPayAmt.ToString().Trim();
            
        }
        /// <summary>
        /// Switches the customer inputs by mode text: Credit shows the customer list and address,
        /// Cash generates a cash customer id into the text box and hides the list, and Select hides
        /// every customer input.
        /// </summary>
        protected void dpdPaymentMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();
            string sCashNo;
            if (dpdPaymentMode.SelectedItem.Text == "Credit")
            {
                dpdCustomerID.Visible = true;
                txtAddress.Visible = true;
                txtOtherCust.Visible = false; btnOther.Visible = false; lbladdress.Visible = true;
            }
            else if (dpdPaymentMode.SelectedItem.Text == "Cash")
            {
                objOutwardReturn.LblBranchId = lblBranchId.Text.Trim();
                DataTable dtblCashCust = new DataTable();
                dtblCashCust = objOutwardReturn.GetCashCustomerRe();
                string val = "";
                if (dtblCashCust.Rows.Count > 0)
                {
                    val = dtblCashCust.Rows[0][0].ToString().Trim();

                    // The last cash id is read by position: characters 4–5 are the branch, 6–13
                    // the ddMMyyyy stamp, 15–16 the sequence. When the stamp is today's and the
                    // branch matches, the sequence goes up by one, so "07" becomes "8" and is
                    // padded back to "08"; otherwise numbering restarts at "01".
                    if ((val.Substring(6, 8) == (System.DateTime.Now.ToString("ddMMyyyy"))) && (Convert.ToInt16(val.Substring(4, 2)) == Convert.ToInt16(Session["BranchID"].ToString().Trim())))
                        sCashNo = (Convert.ToInt16(val.Substring(15, 2)) + 1).ToString().Trim();
                    else sCashNo = "01";
                }
                else sCashNo = "01";
                // The id is "Cash", the branch padded to two digits, the ddMMyyyy stamp, an
                // underscore and the two-digit sequence; branch 3 with sequence 8 gives "Cash03",
                // the stamp, then "_08".
                string CustID = "Cash" + Session["BranchID"].ToString().Trim().PadLeft(2, '0') + System.DateTime.Now.ToString("ddMMyyyy") + "_" + sCashNo.ToString().Trim().PadLeft(2, '0');

                txtOtherCust.Text = CustID.Trim();
                txtOtherCust.Visible = true;
                btnOther.Visible = false;
                dpdCustomerID.Visible = false;
                txtAddress.Visible = false; lbladdress.Visible = false;

            }
            else if (dpdPaymentMode.SelectedItem.Text == "Select")
            {
                lbladdress.Visible = false;
                lblcustname.Visible = false;
                lblrefname.Visible = false; dpdCustomerID.Visible = false; dpdRefName.Visible = false;
                btnOther.Visible = false;
                txtOtherCust.Visible = false; txtAddress.Visible = false; ;
            }
        }

        /// <summary>
        /// Fills the address and selects the reference from the chosen customer's first address
        /// row; choosing "Select" clears the address. The selected value must be numeric, since it
        /// is converted to Int32.
        /// </summary>
        protected void dpdCustomerID_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();
            if (dpdCustomerID.SelectedItem.Text != "Select")
            {
                objOutwardTransaction.CustomerID = Convert.ToInt32(dpdCustomerID.SelectedValue);
                DataTable dt = objOutwardTransaction.GetAddress();

                if (dt.Rows.Count > 0)
                {
                    txtAddress.Text = dt.Rows[0][0].ToString().Trim();
                    dpdRefName.SelectedValue = dt.Rows[0][1].ToString().Trim();

                }
            }
            else 
            {
                txtAddress.Text = "";
            }
        }

        protected void dpdRefName_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();
        }
    }
}
