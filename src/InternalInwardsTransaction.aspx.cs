/*
 * Code-behind for a page that lists internal inwards records for the session's branch in GvMaster
 * and edits one record's product lines in a modal popup grid, gvProducts. While a record is being
 * edited, its product rows live in a DataTable stored in ViewState under "Minus". Add-row,
 * quantity-change and save handlers rebuild that table from the posted grid controls, and
 * gvProducts_RowDataBound copies it back into the controls by row index whenever the grid is
 * rebound. Saving first inserts or updates the master record, then rebuilds the table and hands it
 * to InternalInwardsTransactionClass as the transaction rows. HiddenField2 holds "ABC" while the
 * popup should stay open across postbacks and "XYZ" once it is closed. The static fields hold one
 * value for every request and user served by the application.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using LorvaFenLib;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Web.Services;

namespace LorvaFen
{
    public partial class InternalInwardsTransaction : System.Web.UI.Page
    {
        /// <summary>
        /// Casts base.Master to Main, so this throws InvalidCastException if the page is ever given
        /// another master page type.
        /// </summary>
        public Main Master
        {
             get { return (Main)base.Master; }
        }

        /// <summary>
        /// Keeps the last loaded master list in ViewState, so GvMaster_Sorting can re-sort it on
        /// later postbacks without another database call. InitialDetails and btnSearch_Click both
        /// replace it.
        /// </summary>
        private DataTable dtblGV { get { return (DataTable)ViewState["dtblGV"]; } set { ViewState["dtblGV"] = value; } }


        /// <summary>
        /// Stock working values for txtProductCode_TextChanged. A new page object is built for each
        /// request, so they start at zero on every postback.
        /// </summary>
        private int InwStock = 0;
        private int IntInwStock = 0;
        private int TotStock = 0;
        private int NewQuantity = 0;
        /// <summary>
        /// Balance and quantity read from the grid row currently being examined in
        /// txtProductCode_TextChanged's loop.
        /// </summary>
        private int OldBalStock = 0;
        private int OldQuantity = 0;

        /// <summary>
        /// Library object whose properties are set before each call and act as that call's
        /// parameters, for example LblInvNo before GridDataTransaction.
        /// </summary>
        InternalInwardsTransactionClass objInternalInwardsTransactionClass = new InternalInwardsTransactionClass();
        DataTable dtblGvMaster;
        DataTable dtblDetails;
        static SqlCommand cmdGV;
        DataTable dt = new DataTable();
        /// <summary>
        /// Working copy of the product rows. gvProducts_RowDataBound reads it by row index, so it
        /// must be the table just bound whenever gvProducts.DataBind runs.
        /// </summary>
        DataTable dtTemp = new DataTable();
        DataTable dbGvTran;
        DataTable dbGvMaster;
        /// <summary>
        /// Static fields are stored once per application domain, not per page instance, so their
        /// values carry over between requests and users.
        /// </summary>
        private static string strFilterOptions;
        private static string flgAED; //addediton update mode combo
        /// <summary>
        /// Holds the id produced by IdIncrement in lbAddRec_Click before it is shown in
        /// lblInwardsId.
        /// </summary>
        private static string ID;
        /// <summary>
        /// Alternates the GvMaster sort direction: false gives ascending on the next sort, true
        /// gives descending.
        /// </summary>
        private static bool flgSortDir = false;
        private double Total = 0;
        private static bool flgTextCase;
        private double TotalAmount = 0;
        private double Transport = 0;
        private double Tax = 0;
        private double Taxtotal = 0;
        private double LableValueTax = 0;
        private double NetAmt = 0;
        private double NetAmount = 0;
        private double NetPrice = 0;

        /// <summary>
        /// Result of ValidationForAddition: 'N' lets btnSave_Click save, 'Y' does not.
        /// </summary>
        char valid;



        /// <summary>
        /// PAGE LOAD CODE
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a UserId in session the browser is sent to Login.aspx.
            // Response.Redirect(string) ends the response, so the rest of the load does not run.
            if (Session["UserId"] == null)
            {
                Response.Redirect("Login.aspx");
            }
            // lbAddRec_Click sets "ABC". Re-showing the popup on every postback keeps it open
            // during row edits, until a close or save path sets "XYZ".
            if (HiddenField2.Value == "ABC")
            {
                ModalPopupExtender2.Show();
            }
            // First request only: set today's date in the server's short date format, load the
            // master list and build the paging dropdowns.
            if (IsPostBack != true)
            {
                //Code for Current date
                
                txtDate.Text = System.DateTime.Now.ToShortDateString();
                btnCancel.Visible = false;
                // Order matters here: InitialDetails binds GvMaster before FillDPD, so
                // GvMaster.PageCount is known when SetPageSize builds the page-number list.
                InitialDetails();
                FillDPD();

            }

        }

        /// <summary>
        /// Initial GvMaster Details
        /// </summary>
        public void InitialDetails()
        {
            try
            {
                // A missing BranchID in session throws NullReferenceException here, and the catch
                // below writes the message straight into the response.
                lblBranchId.Text = Session["BranchID"].ToString().Trim();
                objInternalInwardsTransactionClass.LblBranchId = lblBranchId.Text.ToString().Trim();
                // The list is stored through dtblGV, that is in ViewState, so sorting can reuse it
                // later.
                dtblGV=objInternalInwardsTransactionClass.InitialDetails();
                GvMaster.DataSource = dtblGV;
                GvMaster.DataBind();
                // Runs after DataBind because GvMaster.PageCount is only computed from bound data.
                SetPageSize();
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message.ToString());
            }
        }


        /// <summary>
        /// Validation For Transaction
        /// </summary>
        public void ValidationForCheckTransaction()
        {
            
            // Loads the stored transaction rows for the current id. An empty result opens the
            // message popup asking for at least one product row.
            objInternalInwardsTransactionClass.LblInvNo = lblInwardsId.Text;
            dbGvTran = objInternalInwardsTransactionClass.GridDataTransaction();
            if (dbGvTran.Rows.Count == 0)
            {
                lblheader.Text = "Message";
                lblMessage.Text = "Please Fill Atleast One Product Record!";
                ModalPopupExtenderMsg.Show();
                // The concatenation produces the client call ErrorMessage('0').
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "Script", "ErrorMessage('" + 0 + "');",
                                    true);

            }
        }



        /// <summary>
        /// Delete the First Transaction record from Transaction DataBase
        /// </summary>
        public void Delete_FirstTranRecord()
        {
            // Removes the stored transaction rows of the current id. The edit path in
            // btnSave_Click calls this before FinalSaveTansaction inserts the rows again, so the
            // rows are not duplicated.
            objInternalInwardsTransactionClass.LblInvNo = lblInwardsId.Text.Trim();
            int resultRow = objInternalInwardsTransactionClass.DeleteTransactionRecordforEdit();

        }


        /// <summary>
        /// Insert records in to Transactin table
        /// </summary>
        public void FinalSaveTansaction()
        {
            // Relies on FinalSaveGvProduct running first, so the ViewState table holds what is
            // currently typed in gvProducts rather than the last bound copy.
            objInternalInwardsTransactionClass.DtTempData = (DataTable)this.ViewState["Minus"];
            objInternalInwardsTransactionClass.AddInwardsTransaction();
        }


        /// <summary>
        /// Call ModalpopupExtender show method
        /// </summary>
        public void CallModalPopUp()
        {
            ModalPopupExtender2.Show();
        }

        /// <summary>
        /// AutoCompleteExtender Event Method
        /// </summary>
        /// <param name="prefixText">This parameter is Code of Products which is typed in Code TextBox in runtime.</param>
        /// <returns></returns>
        [System.Web.Script.Services.ScriptMethod()]
        [WebMethod]
        public static List<string> GetProductCode(string prefixText)
        {
            // Static page method for the product-code autocomplete. It has no page instance, so it
            // builds its own library object and returns the first column of each matching row. No
            // match gives an empty list.
            LorvaFenLib.InwardsTransactionClass objInwardsTransactionClass = new LorvaFenLib.InwardsTransactionClass();
            objInwardsTransactionClass.TxtProductCode = prefixText;
            DataTable dt=objInwardsTransactionClass.GetProductCode();
            List <string> txtitems = new List<string> ();
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        txtitems.Add(dt.Rows[i][0].ToString());
                    }          
                    return txtitems;
        }



        /// <summary>
        /// SAVE
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            // Shown first, so the popup stays open if validation fails or an exception is caught
            // below.
            ModalPopupExtender2.Show();
            valid = ValidationForAddition(); 
            // Looks up the lbUser label on the master page. This lookup and the user-id query run
            // outside the try, so a missing label or an empty result throws to the caller.
            Label lblUser = this.Master.FindControl("lbUser") as Label;
            string User = lblUser.Text;
            objInternalInwardsTransactionClass.UserName = User.ToString();
            DataTable userid = objInternalInwardsTransactionClass.GetUserId();
            // Takes the first column of the first row as the numeric user id. Convert.ToInt32
            // later fails if the value is not an integer.
            lblUserID.Text = userid.Rows[0][0].ToString();
            if (valid == 'N')
            {
                try
                {
                    // An empty lblEditId means add mode. lbAddRec_Click clears it, and
                    // btnEdit_Click sets it to the record id.
                    if (lblEditId.Text == "")
                    {
                        lblBranchId.Text = Session["BranchID"].ToString().Trim();
                        objInternalInwardsTransactionClass.LblInvNo = lblInwardsId.Text.ToString().Trim();
                        objInternalInwardsTransactionClass.LblBranchId = lblBranchId.Text.ToString().Trim();
                        objInternalInwardsTransactionClass.TxtDate = txtDate.Text.ToString().Trim();
                        objInternalInwardsTransactionClass.LblUserId = Convert.ToInt32(lblUserID.Text);
                        // Product and transaction rows are saved only when the master insert
                        // reports at least one affected row.
                        int Mrows = objInternalInwardsTransactionClass.AddInwardsMaster();
                        if (Mrows >=1)
                        {
                            //Call Method for Save the Product Details
                            FinalSaveGvProduct();
                            //Call Method for Save the Transaction Details
                            FinalSaveTansaction();
                            MessageForSaveRecord();
                            // These session values are read elsewhere, keyed to the record just
                            // added.
                            Session["FlgPayments"] = "Y";
                            Session["InwardsId"] =lblInwardsId .Text.Trim ();
                            //Call Method for blank Fields in Inwards Master
                            BlankFieldsInwardsMaster();
                            ModalPopupExtender2.Hide();
                            HiddenField2.Value = "XYZ";
                            // Reloading the page with a GET drops ViewState, so the popup, the
                            // grid rows and the static mode all start fresh.
                            Response.Redirect("InternalInwardsTransaction.aspx");
                            lblError1.Text = "Record Added Succesfully";
                            BindGvMaster();
                        }
                    }



                    //else Condition is for Edit Mode Saving
                    else
                    {
                        // Edit mode: the master record is updated in place under the same
                        // lblInwardsId.
                        lblBranchId.Text = Session["BranchID"].ToString().Trim();
                        objInternalInwardsTransactionClass.LblInvNo = lblInwardsId.Text.ToString().Trim();
                        objInternalInwardsTransactionClass.LblUserId = Convert.ToInt32(lblUserID.Text);
                        objInternalInwardsTransactionClass.TxtDate = txtDate.Text.ToString().Trim();
                        objInternalInwardsTransactionClass.LblBranchId = lblBranchId.Text.ToString().Trim();
                        objInternalInwardsTransactionClass.LblBranchId = lblBranchId.Text.ToString().Trim();
                        // As in add mode, rows are rewritten only when the master update affects
                        // at least one row.
                        int Mrows = objInternalInwardsTransactionClass.UpdateInwardsMaster();
                        if (Mrows >=1)
                        {
                            //Delete the First Transaction Record by Method
                            Delete_FirstTranRecord();
                            //Call the Method for Save the Product Details
                            FinalSaveGvProduct();
                            //Call the Method for Save the Transaction Details
                            FinalSaveTansaction ();
                            lblError1.Text = "Record Updated Succesfully;";

                            //Call Method and Blank Labels in Inwards master
                            BlankFieldsInwardsMaster();
                            //Update Mode Record Empty for new Record
                            lblEditId.Text = "";

                             ModalPopupExtender2.Hide();
                            HiddenField2.Value = "XYZ";

                            //Set Gridview as a Empty
                            GvMaster.DataSource = null;
                            GvMaster.DataBind();
                            InitialDetails();

                            //Calling Method for show Message
                            MessageForUpdateRecord();
                        }
                        UpdateStockTable();
                    }
                }
                catch (Exception ex)
                {
                    lblError1.Text = ex.Message;
                }
            }
            else
            {
                lblError.Text = "Please Fill Mandatory Field";
            }

        }

        public void UpdateStockTable()
        {
        }

        /// <summary>
        /// Create Table DtTemp to Save the GvProduct Records
        /// </summary>
        public void CreateTable()
        {
            // The column order is fixed. gvProducts_RowDataBound reads index 1 as code, 2 as name,
            // 3 as branch id, 4 as balance and 5 as quantity.
            dtTemp.Columns.Add("IntInwId");
            dtTemp.Columns.Add("ProductCode");
            dtTemp.Columns.Add("ProductName");
            dtTemp.Columns.Add("Branch");
            dtTemp.Columns.Add("BalStock");
            dtTemp.Columns.Add("Quantity");
            // One blank row, so the grid shows a single empty entry row to fill in.
            dtTemp.Rows.Add( "", "", "", "", "", "");
            gvProducts.DataSource = dtTemp;
            gvProducts.DataBind();
            // Stores the table so later postbacks such as ImgBtnPlus_Click can append to it.
            this.ViewState["Minus"] = dtTemp;
        }


        /// <summary>
        /// Add Record Button Method for Add New Record
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void lbAddRec_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the popup and marks it to stay open on later postbacks, see Page_Load.
                ModalPopupExtender2.Show();
                HiddenField2.Value = "ABC";
                CreateTable();
                BlankFieldsInwardsMaster();
                // Takes the next id from the library and shows it. Until saved, this id tags every
                // product row built by FinalSaveGvProduct.
                ID = objInternalInwardsTransactionClass.IdIncrement();
                lblInwardsId.Text = ID;
                lblRecord.Text = "Add Record";
                // Add mode: an empty edit id makes btnSave_Click insert rather than update.
                lblEditId.Text = "";
            }
            catch (Exception ex)
            {
                // With no session user the browser is redirected to login. Otherwise the exception
                // message is shown in lblError1.
                if (Session["UserID"] == null) { Response.Redirect("~/login.aspx"); }
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        protected void btnHiddenDtl1_ValueChanged(object sender, EventArgs e)
        {

        }



        /// <summary>
        /// GvEdit Click Event for Edit Data
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                lblRecord.Text = "Edit Record";
                // The sender is the image button inside a GvMaster row. Its NamingContainer is
                // that row, whose cell 0 holds the id and cell 1 the date.
                ImageButton upGvEdit = sender as ImageButton;
                GridViewRow rowEdit = (GridViewRow)upGvEdit.NamingContainer;
                lblInwardsId.Text = rowEdit.Cells[0].Text.Trim();
                // A non-empty edit id switches btnSave_Click to the update path.
                lblEditId.Text = lblInwardsId.Text;
                txtDate.Text = rowEdit.Cells[1].Text.Trim();
                objInternalInwardsTransactionClass.LblInvNo = lblInwardsId.Text.Trim();
                // The stored rows become dtTemp before binding, so gvProducts_RowDataBound fills
                // each row's controls from them.
                dtTemp = objInternalInwardsTransactionClass.GridDataTransaction();
                gvProducts.DataSource = dtTemp;
                gvProducts.DataBind();
                this.ViewState["Minus"] = dtTemp;
                Panel1.Visible = true;
                ModalPopupExtender2.Show();
                btnSave.Visible  = false;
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
        /// Gv Delete Click Event for Deleting records
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Resolves the clicked GvMaster row the same way btnEdit_Click does and takes the
                // id from cell 0.
                ImageButton upGvDelete = sender as ImageButton;
                GridViewRow rowDelete = (GridViewRow)upGvDelete.NamingContainer;
                lblInwardsId.Text = rowDelete.Cells[0].Text.Trim();
                objInternalInwardsTransactionClass.LblInvNo = lblInwardsId.Text.Trim();
                int rows = objInternalInwardsTransactionClass.DeleteMasterRecord();
                // The message is shown and the list reloaded only when the library reports at
                // least one deleted row.
                if (rows > 0)
                {
                    MessageForDeleteRecord();
                    InitialDetails();
                    BindGvTansaction();
                    
                }
           }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }


        /// <summary>
        /// Fill Page Number
        /// </summary>
        protected void FillDPD()
        {
            try
            {
                // Sets the static mode flag to "A", which btnClose_Click and btnCancel1_Click1
                // also set.
                flgAED = "A";               
                SetPageSize();
                //Add page size items to dpdRC DropDownList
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
        /// Count Page Number
        /// </summary>
        /// <param name="iPageIndex"></param>
        protected void PageIndexing(int iPageIndex)
        {
            try
            {
                // PageIndex must be set before DataBind. The list is reloaded from the library
                // rather than from dtblGV, so a sort or search applied earlier is not kept on page
                // change.
                GvMaster.PageIndex = iPageIndex;                
                objInternalInwardsTransactionClass.LblBranchId = lblBranchId.Text.ToString().Trim();
                dtblGvMaster = objInternalInwardsTransactionClass.InitialDetails();
                GvMaster.DataSource = dtblGvMaster;
                GvMaster.DataBind();

            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Change the Gridview Page
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GvMaster_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            try
            {
                // NewPageIndex is zero-based, as PageIndexing expects.
                PageIndexing(e.NewPageIndex);
            }
            catch (Exception ex)
            {
                if (Session["UserId"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Allow Sorting for Gridview column
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GvMaster_Sorting(object sender, GridViewSortEventArgs e)
        {
            try
            {
                // Ignores the direction the GridView suggests and uses the toggled flag. First
                // sort: flag false gives ASC and sets it true. The next sort gives DESC and sets
                // it false.
                if (flgSortDir == true)
                    e.SortDirection = SortDirection.Descending;
                else
                    e.SortDirection = SortDirection.Ascending;
                // Sorts the ViewState copy, so the order follows the last full load or search
                // result.
                DataView dvSorting = new DataView(dtblGV);
                // Builds a DataView sort string of the clicked column's sort expression followed
                // by ASC or DESC.
                dvSorting.Sort = e.SortExpression + " " + ConvertSortDirectionToSql(e.SortDirection);
                GvMaster.DataSource = dvSorting;
                GvMaster.DataBind();
            }
            catch (Exception ex)
            {
                // The false argument keeps the response running, so the error text below is still
                // set.
                if (Session["UserId"] == null) Response.Redirect("~/login.aspx", false);
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }      

        /// <summary>
        /// Convert Sorting by Ascending and Descending
        /// </summary>
        /// <param name="sortDirection"></param>
        /// <returns></returns>
        private string ConvertSortDirectionToSql(SortDirection sortDirection)
        {
            // Besides returning "ASC" or "DESC", this flips flgSortDir, so GvMaster_Sorting
            // alternates direction on each call.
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
        /// Cancel Button for clear the fields and Close the Modal Pop Up Window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears the id, closes the popup and reloads the page, which discards the
                // ViewState product table.
                BlankFieldsInwardsMaster();
                ModalPopupExtender2.Hide();
                HiddenField2.Value = "XYZ";
                Response.Redirect("InternalInwardsTransaction.aspx");
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }


        /// <summary>
        /// Close Button for Close the Modal Pop Up Window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                // Same close-and-reload sequence as btnCancel_Click, plus setting the mode flag
                // back to "A".
                flgAED = "A";
                ModalPopupExtender2.Hide();
                HiddenField2.Value = "XYZ";
                Response.Redirect("InternalInwardsTransaction.aspx");
            }
            catch (Exception ex)
            {
                if (Session["UserId"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Empty Validation Message
        /// </summary>
        public void ValidationErrorMessage()
        {

        }


        /// <summary>
        /// testing button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Button1_Click(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Pager Event for Set the Selected Page Index
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void dpdGTP_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The dropdown shows one-based page numbers, so "3" gives PageIndex 2. The blank
                // first item cannot be converted and throws FormatException, which the catch shows
                // in lblError1.
                PageIndexing(Convert.ToInt16(dpdGTP.Text.Trim()) - 1);
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }


        /// <summary>
        /// Set Page Number
        /// </summary>
        protected void SetPageSize()
        {
            try
            {
                // Rebuilds the list as a blank item followed by 1 through PageCount. For example,
                // 23 rows at page size 10 give "", "1", "2", "3".
                dpdGTP.Items.Clear();
                dpdGTP.Items.Add("");
                for (int i = 1; i <= GvMaster.PageCount; i++)
                    dpdGTP.Items.Add(i.ToString());
                // Leaves the blank entry selected, so picking any number raises
                // SelectedIndexChanged.
                dpdGTP.Text = "";
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Set Gridview Record as Per Page
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void dpdRC_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The new page size is applied before InitialDetails rebinds, so PageCount and the
                // page-number list match it.
                GvMaster.PageSize = Convert.ToInt16(dpdRC.Text.Trim());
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
        /// Inset Records in to gvproduct Table
        /// </summary>
        public void FinalSaveGvProduct()
        {
            try
            {
                // Reuses the ViewState table for its column layout, then clears its rows and
                // rebuilds them from the posted controls, so typed values are what get saved.
                dtTemp = (DataTable)this.ViewState["Minus"];
                dtTemp.Rows.Clear();
                foreach (GridViewRow gvr in gvProducts.Rows)
                {
                    TextBox txtGvCode = gvProducts.Rows[gvr.RowIndex].FindControl("txtProductCode") as TextBox;
                    TextBox txtGvProductName = gvProducts.Rows[gvr.RowIndex].FindControl("txtProductName") as TextBox;
                    DropDownList dpdGvBranch = gvProducts.Rows[gvr.RowIndex].FindControl("dpdBranch") as DropDownList;
                    TextBox txtGvBalStock = gvProducts.Rows[gvr.RowIndex].FindControl("txtBalStock") as TextBox;
                    TextBox txtGvQuantity = gvProducts.Rows[gvr.RowIndex].FindControl("txtQuantity") as TextBox;

                    // Values follow CreateTable's column order. The branch column stores the
                    // dropdown's value, the BranchID, which is "0" while "Select" is chosen.
                    dtTemp.Rows.Add(lblInwardsId.Text.Trim(), txtGvCode.Text.Trim(), txtGvProductName.Text.Trim(), dpdGvBranch.SelectedValue,txtGvBalStock .Text.Trim(),
                        txtGvQuantity.Text.Trim());


                }
            }
            catch (Exception ex)
            {
            }
            // Runs even after a caught exception, so the table then holds only the rows read
            // before it.
            this.ViewState["Minus"] = dtTemp;
        }


        /// <summary>
        /// Check Remaing Qty Greater then Entered Quantity
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void txtQuantity_TextChanged(object sender, EventArgs e)
        {
            // Keeps the popup open after this postback.
            ModalPopupExtender2.Show();

            try
            {
                // Same rebuild as FinalSaveGvProduct, so an edited quantity survives the next
                // rebind in ImgBtnPlus_Click or ImgBtnDelete_Click.
                dtTemp = (DataTable)this.ViewState["Minus"];
                int iBalStock = 0;
                float fQuantity = 0;
                dtTemp.Rows.Clear();
                foreach (GridViewRow gvr in gvProducts.Rows)
                {
                    TextBox txtGvCode = gvProducts.Rows[gvr.RowIndex].FindControl("txtProductCode") as TextBox;
                    TextBox txtGvProductName = gvProducts.Rows[gvr.RowIndex].FindControl("txtProductName") as TextBox;
                    DropDownList dpdGvBranch = gvProducts.Rows[gvr.RowIndex].FindControl("dpdBranch") as DropDownList;
                    TextBox txtGvBalStock = gvProducts.Rows[gvr.RowIndex].FindControl("txtBalStock") as TextBox;
                    TextBox txtGvQuantity = gvProducts.Rows[gvr.RowIndex].FindControl("txtQuantity") as TextBox;

                    dtTemp.Rows.Add(lblInwardsId.Text.Trim(), txtGvCode.Text.Trim(), txtGvProductName.Text.Trim(), dpdGvBranch.SelectedValue, txtGvBalStock.Text.Trim(),
                        txtGvQuantity.Text.Trim());


                }
            }
            catch (Exception ex)
            {
            }
            this.ViewState["Minus"] = dtTemp;
        }

        /// <summary>
        /// Empty Method for Blank the Labels values in Inwards Transaction Panel
        /// </summary>
        public void BlankFieldsInwardsTransaction()
        {
        }

        /// <summary>
        /// Inwards Master Labels Values Blank
        /// </summary>
        public void BlankFieldsInwardsMaster()
        {
            // Clears only the id label. The date and the grid are left as they are.
            lblInwardsId.Text = "";
        }

        /// <summary>
        /// Empty Method For EnableFalse Fields
        /// </summary>
        public void EnableFalseFields()
        {
        }

        /// <summary>
        /// Message on Records for Add Record
        /// </summary>
        public void MessageForAddRecord()
        {
            // Each message helper sets the popup text, shows ModalPopupExtenderMsg and registers a
            // client call under key "Script". Only the first block registered with one type and
            // key in a request is emitted.
            lblheader.Text = "Message";
            lblMessage.Text = "Record Added Succesfully!";
            ModalPopupExtenderMsg.Show();
            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "Script", "ErrorMessage('" + 0 + "');",
                                    true);

        }

        /// <summary>
        /// Message on Records for Save
        /// </summary>
        public void MessageForSaveRecord()
        {
            lblheader.Text = "Message";
            lblMessage.Text = "Record Saved Succesfully!";
            ModalPopupExtenderMsg.Show();
            // Emits SaveMessage('1') on the client.
            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "Script", "SaveMessage('" + 1 + "');",
                                    true);

        }

        /// <summary>
        /// Message on Records for Delete
        /// </summary>
        public void MessageForDeleteRecord()
        {
            lblheader.Text = "Message";
            lblMessage.Text = "Record Deleted Succesfully!";
            ModalPopupExtenderMsg.Show();
            // Emits ErrorMessage('1'), unlike MessageForAddRecord, which sends '0'.
            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "Script", "ErrorMessage('" + 1 + "');",
                                    true);

        }
        /// <summary>
        /// Message Transaction Record For Delete
        /// </summary>
        public void MessageForDeleteRecordTransaction()
        {
            lblheader.Text = "Message";
            lblMessage.Text = "Record Deleted Succesfully!";
            ModalPopupExtenderMsg.Show();
            // Emits DeleteMessage('0').
            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "Script", "DeleteMessage('" + 0 + "');",
                                    true);

        }

        /// <summary>
        /// Message on Records for Update
        /// </summary>
        public void MessageForUpdateRecord()
        {

            lblheader.Text = "Message";
            lblMessage.Text = "Record Update Succesfully!";
            ModalPopupExtenderMsg.Show();
            // Emits UpdateMessage1('1').
            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "Script", "UpdateMessage1('" + 1 + "');",
                                    true);

        }


        /// <summary>
        /// Empty Method for Validation
        /// </summary>
        public void ErrorMessageValidation()
        {

        }


        /// <summary>
        /// Validation for Addition
        /// </summary>
        /// <returns></returns>
        public char ValidationForAddition()
        {
            // A grid that is empty, or whose first row has no product code yet, counts as invalid.
            if (gvProducts.Rows.Count < 1 || (gvProducts.Rows[0].FindControl("txtProductCode") as TextBox).Text.Trim() == "")
            {
                // Only row 0 is checked. Later rows may still be blank.
                lblError.Text = "Please fill atleast One Product Information";
                // 'Y' means invalid here. btnSave_Click saves only when it gets 'N'.
                return 'Y';
            }
            else
            {
                return 'N';
            }
        }



        /// <summary>
        /// Bind Transaction GridView
        /// </summary>


        public void BindGvTansaction()
        {
            // Reads the stored rows for the id in lblInwardsId. The table is not bound to any grid
            // here.
            objInternalInwardsTransactionClass.LblInvNo = lblInwardsId.Text;
            dbGvTran = objInternalInwardsTransactionClass.GridDataTransaction();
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
        /// Get GvMaster Data
        /// </summary>
        public void BindGvMaster()
        {
            // Loads master data filtered by the current id into GvMaster.
            objInternalInwardsTransactionClass.LblInvNo = lblInwardsId.Text.Trim();
            dbGvMaster = objInternalInwardsTransactionClass.GridDataMaster();
            GvMaster.DataSource = dbGvMaster;
            GvMaster.DataBind();
        }


        /// <summary>
        /// Empty Method for Textchange code
        /// </summary>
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



        /// <summary>
        /// Tax Dpd Code For Selected Index Change
        /// </summary>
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

        protected void dpdProductCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps the popup open, then fills the changed row's rate and name.
            ModalPopupExtender2.Show();
            bool blFlage = false;

            //Validation for The grid view product Code
            DropDownList dpdProductCode = (DropDownList)sender;
            // To find which row this dropdown belongs to
            GridViewRow gvrow = (GridViewRow)dpdProductCode.NamingContainer;
            //Find ProductName Text Box for same Row from which drop-down was chosen by user
            TextBox txtProductName = gvProducts.Rows[gvrow.RowIndex].FindControl("txtProductName") as TextBox;
            // The lookups run on the row that owns the changed dropdown, found through its
            // NamingContainer.
            TextBox txtQuantity = gvProducts.Rows[gvrow.RowIndex].FindControl("txtQuantity") as TextBox;
            TextBox txtRate = gvProducts.Rows[gvrow.RowIndex].FindControl("txtRate") as TextBox;
            TextBox txtAmount = gvProducts.Rows[gvrow.RowIndex].FindControl("txtAmount") as TextBox;
            DataTable dtProductName;
            if (blFlage == false)
            {
                dtProductName = objInternalInwardsTransactionClass.GetProductData();
                if (dtProductName.Rows.Count > 0)
                {
                    // Column 0 of the first result goes to rate and column 1 to name. An empty
                    // result leaves both boxes unchanged.
                    txtRate.Text = dtProductName.Rows[0][0].ToString().Trim();
                    txtProductName.Text = dtProductName.Rows[0][1].ToString().Trim();
                }
                // In edit mode, quantity and amount are cleared so they are entered again for the
                // newly chosen product.
                if (lblEditId.Text != "")
                {
                    txtQuantity.Text = "";
                    txtAmount.Text = "";
                }
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                // Search results replace dtblGV, so a later sort re-orders the search results
                // rather than the full list.
                lblError.Text = "";

                objInternalInwardsTransactionClass.TxtInwardsIdSearch = txtInwardsIdSearch.Text.Trim();
                dtblGV = objInternalInwardsTransactionClass.SearchRecord();
                GvMaster.DataSource = dtblGV;
                GvMaster.DataBind();


            }
            catch (Exception ex)
            {
                if (Session["UserId"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        protected void btnReset_Click(object sender, EventArgs e)
        {
            // Clears the search box and reloads the full list for the session's branch.
            lblError1.Text = "";
            txtInwardsIdSearch.Text = "";
            InitialDetails();
        }

        protected void dpdBranch_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Prevents two grid rows from having the same product code together with the same
            // branch.
            string strBranch,strSecBranch,strproductcode,strSecProductcode ;
            DropDownList dpdBranch = (DropDownList)sender;
            // To find which row this dropdown belongs to
            GridViewRow gvrow = (GridViewRow)dpdBranch.NamingContainer;
            TextBox txtProductCode = gvProducts.Rows[gvrow.RowIndex].FindControl("txtProductCode") as TextBox;            
            DropDownList dpdGvBranch = gvProducts.Rows[gvrow.RowIndex].FindControl("dpdBranch") as DropDownList;           
            // Branches are compared by display text, not by BranchID.
            strSecBranch = dpdGvBranch.SelectedItem.Text;                                           
            strSecProductcode=txtProductCode.Text;          
                              
                foreach (GridViewRow GvRow in gvProducts.Rows)
                {
                    TextBox txtGvProductCode = gvProducts.Rows[GvRow.RowIndex].FindControl("txtProductCode") as TextBox;
                    TextBox txtGvProductName = gvProducts.Rows[GvRow.RowIndex].FindControl("txtProductName") as TextBox;
                    DropDownList dpdGvBranch1 = gvProducts.Rows[GvRow.RowIndex].FindControl("dpdBranch") as DropDownList;
                    TextBox txtGvBalStock = gvProducts.Rows[GvRow.RowIndex].FindControl("txtBalStock") as TextBox;
                    TextBox txtGvQuantity = gvProducts.Rows[GvRow.RowIndex].FindControl("txtQuantity") as TextBox;


                    strBranch = dpdGvBranch1.SelectedItem.Text;                     
                    strproductcode = txtGvProductCode.Text;             
                        //GV Row must not be equal to outer row
                        if (gvrow.RowIndex != GvRow.RowIndex)
                        {
                            //Branch and product code of other rows must differ from the selected row's
                            if ((strSecBranch == strBranch)  && (strSecProductcode == strproductcode))
                            {
                                // Stops at the first clash, so the message stays. Each
                                // non-clashing row examined before it resets the message to empty.
                                lblError.Text = "This Branch is already Selected for This Product Please Select Another Branch ";
                                break;
                            }
                            else
                            {
                                lblError.Text = "";
                            }

                        }
                }
               
           
        }

        protected void HiddenField1_ValueChanged(object sender, EventArgs e)
        {
        }

        protected void gvProducts_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            try
            {
                // Header, footer and pager rows have none of these controls, so only data rows are
                // filled.
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    TextBox txtGvProductCode = e.Row.FindControl("txtProductCode") as TextBox;
                    TextBox txtGvProductName = e.Row.FindControl("txtProductName") as TextBox;
                    DropDownList dpdGvBranch = e.Row.FindControl("dpdBranch") as DropDownList;
                    TextBox txtGvBalStock = e.Row.FindControl("txtBalStock") as TextBox;
                    TextBox txtGvQuantity = e.Row.FindControl("txtQuantity") as TextBox;

                    // Queries the branch list once per bound row and fills that row's dropdown.
                    DataTable dtGvBranchName = objInternalInwardsTransactionClass.GetBranchName();

                    dpdGvBranch.DataSource = dtGvBranchName;
                    dpdGvBranch.DataTextField = "BranchName";
                    dpdGvBranch.DataValueField = "BranchID";
                    dpdGvBranch.DataBind();
                    // "Select", with value "0", is inserted after DataBind so it stays first.
                    // ImgBtnPlus_Click treats it as not chosen.
                    dpdGvBranch.Items.Insert(0, new ListItem("Select", "0"));
                    // Controls are filled only when dtTemp holds the rows that were just bound. On
                    // a postback without a rebind, dtTemp is a new empty table and this is
                    // skipped.
                    if (dtTemp != null)
                    {
                        if (dtTemp.Rows.Count > 0)
                        {
                            txtGvProductCode.Text = dtTemp.Rows[e.Row.RowIndex][1].ToString();
                            txtGvProductName.Text = dtTemp.Rows[e.Row.RowIndex][2].ToString();
                            // When the stored branch id is not in the list, FindByValue gives
                            // null, IndexOf gives -1 and the selection is cleared.
                            dpdGvBranch.SelectedIndex = dpdGvBranch.Items.IndexOf(dpdGvBranch.Items.FindByValue(dtTemp.Rows[e.Row.RowIndex][3].ToString()));
                            txtGvBalStock.Text = dtTemp.Rows[e.Row.RowIndex][4].ToString();
                            txtGvQuantity.Text = dtTemp.Rows[e.Row.RowIndex][5].ToString();

                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                // Any failure here, such as a row index past the end of dtTemp, shows this text in
                // lblError.
                lblError.Text = "Delete Row from Last One";
            }



        }


        protected void ImgBtnDelete_Click(object sender, EventArgs e)
        {
            int Sno;
            // With one row left nothing is removed, so the grid always keeps an entry row.
            if (gvProducts.Rows.Count == 1)
            {


            }
            else
            {
                ModalPopupExtender2.Show();
                ImageButton btndelete = (ImageButton)sender;
                GridViewRow gdrow = (GridViewRow)btndelete.NamingContainer;
                // The grid row index equals the table row index, because the grid is bound
                // straight from this table in order.
                Sno = gdrow.RowIndex;
                    if (this.ViewState["Minus"] != null)
                    {
                        dtTemp = this.ViewState["Minus"] as DataTable;
                        // Removes from the stored table, not from what is typed on screen. Edits
                        // made in other rows since the last rebuild are replaced by their stored
                        // values after this rebind.
                        dtTemp.Rows.RemoveAt(Sno);
                        gvProducts.DataSource = dtTemp;
                        gvProducts.DataBind();
                    }
                
            }
            
        }


        protected void ImgBtnPlus_Click(object sender, ImageClickEventArgs e)
        {
            // Keeps the popup open whatever the outcome.
            ModalPopupExtender2.Show();
            try
            {
                ImageButton btnAdd = (ImageButton)sender;
                GridViewRow row = (GridViewRow)btnAdd.NamingContainer;
                TextBox txtGvCode = gvProducts.Rows[row.RowIndex].FindControl("txtProductCode") as TextBox;

                TextBox txtGvProductName = gvProducts.Rows[row.RowIndex].FindControl("txtProductName") as TextBox;
                DropDownList dpdGvBranch = gvProducts.Rows[row.RowIndex].FindControl("dpdBranch") as DropDownList;
                TextBox txtGvBalStock = gvProducts.Rows[row.RowIndex].FindControl("txtBalStock") as TextBox;
                TextBox txtGvQuantity = gvProducts.Rows[row.RowIndex].FindControl("txtQuantity") as TextBox;

                //In the entry level the current row must be filled
                if (txtGvCode.Text != "" && txtGvProductName.Text != "" && txtGvQuantity.Text != "" && dpdGvBranch.SelectedItem.Text != "Select" && (txtGvQuantity.Text != ""))
                {
                    // Without a stored table, CreateTable starts over with a single blank row
                    // instead of appending one.
                    if (this.ViewState["Minus"] == null)
                    {
                        CreateTable();
                    }
                    else
                    {
                        dtTemp = this.ViewState["Minus"] as DataTable;
                        // Rebuilds from the posted controls first, so values typed in existing
                        // rows are kept before the new row is added.
                        dtTemp.Rows.Clear();
                        foreach (GridViewRow gvr in gvProducts.Rows)
                        {

                            TextBox txtGvProductCode = gvr.FindControl("txtProductCode") as TextBox;
                            TextBox txtRowProductName = gvr.FindControl("txtProductName") as TextBox;
                            DropDownList dpdRowBranch = gvr.FindControl("dpdBranch") as DropDownList;
                            TextBox txtRowBalStock = gvr.FindControl("txtBalStock") as TextBox;
                            TextBox txtRowQuantity = gvr.FindControl("txtQuantity") as TextBox;

                            dtTemp.Rows.Add(lblInwardsId.Text.ToString().Trim(), txtGvProductCode.Text.ToString(), txtRowProductName.Text.ToString().Trim(), dpdRowBranch.SelectedValue, txtRowBalStock.Text.ToString().Trim(), txtRowQuantity.Text.ToString().Trim());
                        }
                        // Appends a blank entry row at the end.
                        dtTemp.Rows.Add("", "", "", "", "");
                        // Stores the table before binding, so the next postback sees the new row
                        // count.
                        this.ViewState["Minus"] = dtTemp;
                        gvProducts.DataSource = dtTemp;
                        gvProducts.DataBind();
                    }
                }
                else
                {
                    // Shown when any of code, name, quantity or branch is still empty on the
                    // clicked row.
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "", "alert('Please Fill The Details Of Current Row !');", true);
                }
            }

            catch
            {
            }
        }







        protected void txtProductCode_TextChanged(object sender, EventArgs e)
        {
            // Looks up the typed code's name, then fills the row's balance stock from inward stock
            // minus stock already moved internally.
            ModalPopupExtender2.Show();

            string strrowproductcode, strsecproductcode;
            //Validation for The grid view product Code
            TextBox txtProductCode = (TextBox)sender;
            // To find which row this textbox belongs to
            GridViewRow gvrow = (GridViewRow)txtProductCode.NamingContainer;
            //Find ProductName Text Box for same Row
            TextBox txtGvProductCode1 = gvProducts.Rows[gvrow.RowIndex].FindControl("txtProductCode") as TextBox;
            TextBox txtProductName = gvProducts.Rows[gvrow.RowIndex].FindControl("txtProductName") as TextBox;
            DropDownList dpdBranch = gvProducts.Rows[gvrow.RowIndex].FindControl("dpdBranch") as DropDownList;
            TextBox txtBalStock = gvProducts.Rows[gvrow.RowIndex].FindControl("txtBalStock") as TextBox;
            TextBox txtQuantity = gvProducts.Rows[gvrow.RowIndex].FindControl("txtQuantity") as TextBox;

             // Saved so the loop below can find other rows with the same code.
             strsecproductcode = txtGvProductCode1.Text;

            // Sets the code used by the name and both stock lookups that follow.
            objInternalInwardsTransactionClass.TxtProductCode = txtGvProductCode1.Text;


            DataTable dtProductName = objInternalInwardsTransactionClass.GetProductNameByCode();
            if (dtProductName.Rows.Count > 0)
            {
                // First column of the first result is the name. No match clears the name box.
                txtProductName.Text = dtProductName.Rows[0][0].ToString();
            }
            else
            {
                txtProductName.Text = "";
            }

            //Code For Stock Remaining Shoud Also Updated IN Internal Inwards
            DataTable dbStock, dbIIStock;

            //Get Remaining Stock in Internal Inwards Transaction
            dbStock = objInternalInwardsTransactionClass.GetProductStock();
            // With no stock row, InwStock stays at 0.
            if (dbStock.Rows.Count > 0)
            {
                // Convert.ToInt32 throws FormatException on non-numeric data, and there is no
                // catch in this handler.
                InwStock = Convert.ToInt32(dbStock.Rows[0][0].ToString());
            }
            else
            {
            }


            //Get The Stock Which is already Inwards
            dbIIStock = objInternalInwardsTransactionClass.GetProductStockIntInwTrans();
            //If No stock IN Inwards
            if (dbIIStock.Rows.Count == 0)
            {
                // Both branches compute the same formula. With no internal stock row, IntInwStock
                // is 0, so the balance is just InwStock.
                IntInwStock = 0;
                TotStock = InwStock - IntInwStock;
                txtBalStock.Text = TotStock.ToString();
            }
            if (dbIIStock.Rows.Count > 0)
            {
                //Amount is exist in Internal Inwards
                IntInwStock = Convert.ToInt32(dbIIStock.Rows[0][0].ToString());
                //Formula For Remaining Stock
                TotStock = InwStock - IntInwStock;
                // For example, 120 inward and 45 already moved internally gives a balance of 75.
                txtBalStock.Text = TotStock.ToString();
            }


            // Walks the grid rows, so that this row's balance follows the other rows that repeat
            // this product code.
            foreach (GridViewRow GvRow in gvProducts.Rows)
            {
                TextBox txtgvProductCode = gvProducts.Rows[GvRow.RowIndex].FindControl("txtProductCode") as TextBox;
                TextBox txtGvProductName = gvProducts.Rows[GvRow.RowIndex].FindControl("txtProductName") as TextBox;
                DropDownList dpdGvBranch1 = gvProducts.Rows[GvRow.RowIndex].FindControl("dpdBranch") as DropDownList;
                TextBox txtGvBalStock = gvProducts.Rows[GvRow.RowIndex].FindControl("txtBalStock") as TextBox;
                TextBox txtGvQuantity = gvProducts.Rows[GvRow.RowIndex].FindControl("txtQuantity") as TextBox;
                // OldBalStock is only updated from non-blank text, so a row with a blank balance
                // reuses the previous row's value.
                if (txtGvBalStock.Text != "")
                {
                    OldBalStock = Convert.ToInt32(txtGvBalStock.Text);
                }
                // A blank quantity counts as 0, so a matching row with no quantity passes its
                // balance through unchanged.
                if (txtGvQuantity.Text != "")
                {
                    OldQuantity = Convert.ToInt32(txtGvQuantity.Text);
                }
                else
                {
                    OldQuantity = 0;
                }
                strrowproductcode = txtgvProductCode.Text;
                if (strsecproductcode == strrowproductcode && GvRow.RowIndex != gvrow.RowIndex)
                {
                    // Remaining balance after the other rows that use the same code: that row's
                    // balance minus its quantity. For example, balance 100 and quantity 30 gives
                    // 70. If several rows match, the last one wins; the edited row is skipped.
                    NewQuantity = OldBalStock - OldQuantity;
                    txtBalStock.Text = Convert.ToString(NewQuantity);
                }
                   
            }


        }

        protected void txtBalStock_TextChanged(object sender, EventArgs e)
        {

        }

        protected void txtDate_TextChanged(object sender, EventArgs e)
        {

        }

        protected void txtDisc_TextChanged(object sender, EventArgs e)
        {
        }

        protected void btnCancel1_Click(object sender, EventArgs e)
        {
            // Closes the popup without reloading, so the product grid and ViewState table stay as
            // they were.
            ModalPopupExtender2.Hide();
            HiddenField2.Value = "XYZ";
        }

        protected void txtDiscAmount_TextChanged(object sender, EventArgs e)
        {

        }

        protected void txtLoose_TextChanged(object sender, EventArgs e)
        {

        }

        protected void btnCancel1_Click1(object sender, EventArgs e)
        {

            try
            {
                // Same close-and-reload sequence as btnClose_Click.
                flgAED = "A";
                ModalPopupExtender2.Hide();
                HiddenField2.Value = "XYZ";
                Response.Redirect("InternalInwardsTransaction.aspx");
            }
            catch (Exception ex)
            {
                if (Session["UserId"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }

        }

        protected void DropDownListFrom_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
}
}
