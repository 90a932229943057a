/*
 * Runs an ASP.NET Web Forms page for entering inward stock. It lists a branch's inward records in
 * GvMaster, and it adds or edits one record (supplier, date, narration and product lines) inside a
 * modal popup. The product lines live in gvProducts and are carried between postbacks as an
 * 11-column DataTable in ViewState["Minus"]. Most grid handlers read the text boxes back into that
 * table, work out each amount as quantity times rate, total the quantity and amount, and rebind.
 * Saving first validates the lines, then writes the header and lines through
 * InwardsTransactionClass. Edit mode is flagged by lblheader.Text being "E", and dttempedit holds
 * a snapshot of the loaded lines so btnSave_Click can spot an unchanged edit.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Web.Script.Services;
using System.Collections.Generic;
using System.Web.Services;
using LorvaFenLib;
using System.Data.SqlClient;


namespace LorvaFen
{
    public partial class InwardsTransaction : System.Web.UI.Page
    {
        /// <summary>
        /// One data-access object per request. Handlers assign its input properties (LblInvNo,
        /// LblBranchId, TxtProductCode and others) right before each query call, because each call
        /// reads whatever values were last set.
        /// </summary>
        InwardsTransactionClass objInwardsTransactionClass = new InwardsTransactionClass();

        DataTable dt = new DataTable();
        /// <summary>
        /// Working table for the product lines in this request. Handlers reload it from
        /// ViewState["Minus"], and gvProducts_RowDataBound reads it by row index while binding, so
        /// it must refer to the bound table before any gvProducts.DataBind.
        /// </summary>
        DataTable dtTemp = new DataTable();
        double Total = 0;

        /// <summary>
        /// The master list is kept in ViewState so GvMaster_Sorting can build a DataView over the
        /// last loaded list without a new query. InitialDetails and btnSearch_Click replace it.
        /// </summary>
        private DataTable dtblGV { get { return (DataTable)ViewState["dtblGV"]; } set { ViewState["dtblGV"] = value; } }
        private DataTable dtblGvMaster;
        private DataTable dtblDetails;
        private DataTable dbGvTran;
        private DataTable dbGvMaster;
        private static SqlCommand cmdGV;
        /// <summary>
        /// Static fields belong to the type, so one value is shared by every request in the
        /// application domain, not kept per user.
        /// </summary>
        private static string strFilterOptions;
        private static string flgAED;
        /// <summary>
        /// Set by lbAddRec_Click from IdIncrement and copied into lblInwardsId.
        /// </summary>
        private static string ID;
        private double TotalAmount;
        private double Transport;
        private double Tax;
        private double Taxtotal;
        private double LableValueTax;
        private double NetAmt;
        private double NetAmount;
        private double NetPrice;
        /// <summary>
        /// Holds ValidationForAddition's result: 'N' means every check passed and 'Y' means one
        /// failed.
        /// </summary>
        private char valid;
        /// <summary>
        /// Returns a new empty table when ViewState has none, so callers never get null. That empty
        /// table is not stored until something assigns the property. btnEdit_Click stores a deep
        /// copy of the loaded lines here, and get() compares against it.
        /// </summary>
        private DataTable dttempedit { get { return ViewState["dttempedit"] == null ? new DataTable() : (DataTable)ViewState["dttempedit"]; } set { ViewState["dttempedit"] = value; } }

        /// <summary>
        /// Typed access to the Main master page, so btnSave_Click can find the "lbUser" label
        /// holding the logged-in user name.
        /// </summary>
        public Main Master
        {
            get { return (Main)base.Master; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {

            // Without a logged-in user the page goes to the login page. Response.Redirect(url)
            // ends the response, so the code below does not run.
            if (Session["UserId"] == null)
            {
                Response.Redirect("Login.aspx");
            }


            // lbAddRec_Click sets HiddenField2 to "ABC", and closing or saving sets it to "XYZ".
            // Re-showing the popup here keeps the entry dialog open across every postback made
            // while editing.
            if (HiddenField2.Value == "ABC")
            {
                ModalPopupExtender2.Show();
            }

            
                // Read on every request. If the "MainBranchID" session entry is missing, ToString
                // throws here.
                lblBranchId.Text = Session["MainBranchID"].ToString().Trim();


            // First load only. Order matters: InitialDetails binds GvMaster before FillDPD calls
            // SetPageSize, which reads GvMaster.PageCount to build the page list.
            if (!IsPostBack)
            {
                txtDate.Text = DateTime.Now.ToShortDateString();
                btnCancel.Visible = false;

                InitialDetails();


                SupplierName();



                FillDPD();
            }
        }

        /// <summary>
        /// Loads the branch's master records into dtblGV and binds GvMaster. It then rebuilds the
        /// page-number list, since PageCount only reflects the new data after DataBind. Any
        /// exception is written into the response.
        /// </summary>
        public void InitialDetails()
        {
            try
            {
                lblBranchId.Text = Session["MainBranchID"].ToString().Trim();
   
                objInwardsTransactionClass.LblBranchId = lblBranchId.Text.ToString().Trim();
                dtblGV = objInwardsTransactionClass.InitialDetails();
                GvMaster.DataSource = dtblGV;
                GvMaster.DataBind();
                SetPageSize();
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message.ToString());

            }


        }



        /// <summary>
        /// Binds the supplier list with SupplierName as text and SupplierID as value. The "Select"
        /// item (value "0") is inserted after DataBind, because binding replaces the items.
        /// ValidationForAddition looks for the text "Select" to detect no choice.
        /// </summary>
        public void SupplierName()
        {
            DataTable dt = objInwardsTransactionClass.GetSupplierName();

            dpdSupplierName.DataSource = dt;
            dpdSupplierName.DataTextField = "SupplierName";
            dpdSupplierName.DataValueField = "SupplierID";
            dpdSupplierName.DataBind();
           
            dpdSupplierName.Items.Insert(0, new ListItem("Select", "0"));

        }

        /// <summary>
        /// Loads the stored lines for the current lblInwardsId and shows the message popup when
        /// there are none.
        /// </summary>
        public void ValidationForCheckTransaction()
        {
            objInwardsTransactionClass.LblInvNo = lblInwardsId.Text;

            dbGvTran = objInwardsTransactionClass.GridDataTransaction();
            if (dbGvTran.Rows.Count == 0)
            {
                lblheader.Text = "Message";
                lblMessage.Text = "Please Fill Atleast One Product Record!";
                ModalPopupExtenderMsg.Show();

                // The concatenation yields the script ErrorMessage('0'), registered to run in the
                // browser after the partial postback.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "Script", "ErrorMessage('" + 0 + "');", true);
            }
        }

        /// <summary>
        /// Deletes the stored lines of the current inwards id. The affected row count is not
        /// checked.
        /// </summary>
        public void Delete_FirstTranRecord()
        {
            int rows = 0;

            objInwardsTransactionClass.LblInvNo = lblInwardsId.Text.Trim();
            rows = objInwardsTransactionClass.DeleteTransactionRecordforEdit();
        }

        /// <summary>
        /// Passes the lines table in ViewState["Minus"] to the data object and saves it.
        /// btnSave_Click calls FinalSaveGvProduct first, which rebuilds that table from the grid
        /// and drops the ProductCode and ProductName columns.
        /// </summary>
        public void FinalSaveTansaction()
        {
            objInwardsTransactionClass.DtTempData = (DataTable)ViewState["Minus"];
            objInwardsTransactionClass.AddInwardsTransaction();
        }

        public void CallModalPopUp()
        {
            ModalPopupExtender2.Show();

        }

        /// <summary>
        /// Static page method for client-side autocomplete. Being static it has no page instance,
        /// so it builds its own data object. It returns the first column of each matching row, or
        /// an empty list when nothing matches.
        /// </summary>
        [WebMethod]
        [ScriptMethod]
        public static List<string> GetProductCode(string prefixText)
        {
            InwardsTransactionClass objInwardsTransactionClass = new InwardsTransactionClass();


            objInwardsTransactionClass.TxtProductCode = prefixText;

            DataTable dt = objInwardsTransactionClass.GetProductCode();

            List<string> emp = new List<string>();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                emp.Add(dt.Rows[i][0].ToString());
            }


            return emp;
        }

        /// <summary>
        /// Returns 1 when the edit snapshot and ViewState["Minus"] have the same row count and
        /// every cell in the snapshot's columns is equal by Object.Equals; otherwise it returns 0.
        /// Example: snapshot rows ("5","10") and ("2","4") against identical current rows give 1;
        /// if one quantity became "6", or the current table has an extra row, it gives 0.
        /// </summary>
        public int get()
        {
            dtTemp = (DataTable)ViewState["Minus"];
            if (dttempedit.Rows.Count == dtTemp.Rows.Count)
            {
                for (int i = 0; i < dttempedit.Rows.Count; i++)
                {
                    for (int j = 0; j < dttempedit.Columns.Count; j++)
                    {
                        if (!Object.Equals(dttempedit.Rows[i][j], dtTemp.Rows[i][j])) return 0;
                    }

                }
                return 1;
            }
            else
                return 0;

        }

        /// <summary>
        /// An instance field, so it starts at 0 on every request. Outside edit mode it stays 0 and
        /// the save goes ahead; 1 (an edit with no changes) takes the "already exists" branch.
        /// </summary>
        public int valid1;

        protected void btnSave_Click(object sender, EventArgs e)
        {
            // Keeps the popup visible so validation messages set below can be seen.
            ModalPopupExtender2.Show();

           
                    

            // btnEdit_Click puts "E" in lblheader. Only in that case is the edit snapshot compared
            // with the current lines.
            if (lblheader.Text == "E")
            {
                valid1 = get();
            }
            if (valid1 == 0)
            {
                // The trailing blank entry row is removed before validation. Otherwise its empty
                // code and quantity would fail the duplicate and quantity checks.
                RowDelete();
               
                valid = ValidationForAddition();

               

                // The master page's user label supplies the user name, which is mapped to a
                // numeric id. Reading Rows[0] throws when no user row comes back, and that happens
                // before the try block.
                Label lbUser = (Label)Master.FindControl("lbUser");

               
                String Lusers = lbUser.Text;
                objInwardsTransactionClass.UserName = Lusers.ToString();

                DataTable UserIdDt = objInwardsTransactionClass.GetUserId();

                lblUserID.Text = UserIdDt.Rows[0][0].ToString();

                if (valid == 'N')
                {
                    // Edit path: updates the existing record with payment flag "P" and the edit
                    // snapshot. ProductCode and ProductName are dropped from the snapshot first,
                    // matching the column set FinalSaveGvProduct produces. The snapshot and edit
                    // flag are then cleared, and execution continues into the save steps below.
                    if (lblheader.Text == "E")
                    {
                        objInwardsTransactionClass.Lblpayment = "P";
                        objInwardsTransactionClass.LblInvNo = lblInwardsId.Text.ToString().Trim();
                        objInwardsTransactionClass.TxtTotAmt = txtTotalAmt.Text.ToString().Trim();
                        objInwardsTransactionClass.DpdSupplierName = dpdSupplierName.SelectedValue.ToString().Trim();

                        dttempedit.Columns.Remove("ProductCode");
                        dttempedit.Columns.Remove("ProductName");
                        objInwardsTransactionClass.dtempedit = dttempedit;

                        objInwardsTransactionClass.LblBranchId = Session["MainBranchID"].ToString();

                        int updaterow = objInwardsTransactionClass.update();

                        dttempedit.Clear();
                        lblheader.Text = "";
                    }


                    // Copies header fields to the data object before the lines are rebuilt. The
                    // totals therefore come from the total boxes as last filled by the change
                    // handlers.
                    try
                    {

                        objInwardsTransactionClass.LblInvNo = lblInwardsId.Text.ToString().Trim();
                        objInwardsTransactionClass.DpdSupplierName = dpdSupplierName.SelectedValue.ToString().Trim();
                        objInwardsTransactionClass.TxtDate = txtDate.Text.ToString().Trim();
                        // Convert.ToInt32 throws FormatException for a non-numeric user id. The
                        // catch below then shows the message and nothing is saved.
                        objInwardsTransactionClass.LblUserId = Convert.ToInt32(lblUserID.Text);
                        objInwardsTransactionClass.TxtTotQuantity = txtTotQuantity.Text.ToString().Trim();
                        objInwardsTransactionClass.TxtTotAmt = txtTotalAmt.Text.ToString().Trim();
                        objInwardsTransactionClass.TxtNarration = txtNarration.Text.ToString().Trim();
                        lblBranchId.Text = Session["MainBranchID"].ToString().Trim();
                        objInwardsTransactionClass.LblBranchId = lblBranchId.Text.ToString().Trim();

                        lblluser.Text = Session["UserID"].ToString().Trim();
                        objInwardsTransactionClass.Luser = lblluser.Text.Trim();


                        // Order is required: FinalSaveGvProduct refreshes ViewState["Minus"] from
                        // the grid, and FinalSaveTansaction then stores that table.
                        FinalSaveGvProduct();
                        FinalSaveTansaction();


                        MessageForSaveRecord();



                        // Values for another page to pick up. For a DropDownList, Text returns the
                        // selected value, so "SupplierName" here holds the SupplierID.
                        Session["FlgPayments"] = "Y";
                        Session["InwardsId"] = lblInwardsId.Text.Trim();
                        Session["SupplierName"] = dpdSupplierName.Text.Trim();
                        Session["FinalAmount"] = txtTotalAmt.Text.Trim();

                        // Clears the header fields, hides the popup and sets HiddenField2 to "XYZ"
                        // so Page_Load stops reopening it. Then it rebinds the master grid.
                        BlankFieldsInwardsMaster();
                        ModalPopupExtender2.Hide();
                        HiddenField2.Value = "XYZ";
                        lblError1.Text = "Record Added Succesfully";
                        BindGvMaster();

                    }
                    catch (Exception ex)
                    {

                        lblError1.Text = ex.Message;

                    }
                }
            }
            else
            {
                // Reached only when get() returned 1, meaning an edit whose lines match the
                // snapshot exactly.
                lblError.Text = "record all ready exists";
            }



            

        }

        public void UpdateStockTable()
        {
        }

        /// <summary>
        /// Builds the 11-column lines table. Column positions are fixed because
        /// gvProducts_RowDataBound reads indexes 1 to 10 and RowDelete reads index 1. Columns added
        /// by name default to string. One blank row makes the grid render a single entry row, and
        /// the table is stored in ViewState["Minus"].
        /// </summary>
        public void CreateTable()
        {
            dtTemp.Columns.Add("InwardsId");
            dtTemp.Columns.Add("ProductID");
            dtTemp.Columns.Add("ProductCode");
            dtTemp.Columns.Add("ProductName");
            dtTemp.Columns.Add("Quantity");
            dtTemp.Columns.Add("Rate");
            dtTemp.Columns.Add("Amount");
            dtTemp.Columns.Add("OpeningQuantity");
            dtTemp.Columns.Add("OpeningLoose");
            dtTemp.Columns.Add("ClosingQuantity");
            dtTemp.Columns.Add("ClosingLoose");
            
            dtTemp.Rows.Add("", "", "", "", "", "","","","","","");
            gvProducts.DataSource = dtTemp;
            gvProducts.DataBind();
            ViewState["Minus"] = dtTemp;

        }

        /// <summary>
        /// Starts a new record: opens the popup and flags it with "ABC", resets the lines table and
        /// header fields, and takes the next id from IdIncrement. Clearing lblEditId makes
        /// dpdProductCode_SelectedIndexChanged treat the record as new.
        /// </summary>
        protected void lbAddRec_Click(object sender, EventArgs e)
        {
            try
            {
                ModalPopupExtender2.Show();
                HiddenField2.Value = "ABC";


                dpdSupplierName.Enabled = true;



                CreateTable();
                BlankFieldsInwardsMaster();
               

                ID = objInwardsTransactionClass.IdIncrement();
                lblInwardsId.Text = ID;

                lblRecord.Text = "Add Record";
                lblEditId.Text = "";

                SupplierName();

            }
            catch (Exception ex)
            {
                // On any failure, a missing session sends the user to login. Otherwise the message
                // is shown in lblError1.
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        protected void btnHiddenDtl1_ValueChanged(object sender, EventArgs e)
        {

        }

        static double PreQty;
        /// <summary>
        /// Loads the stored lines and, for each one, adds a row to the edit snapshot holding the
        /// value at column index 4 of row 0, then accepts the changes.
        /// </summary>
        public void ChkPreQty()
        {
            objInwardsTransactionClass.LblInvNo=lblInwardsId.Text.Trim();

            DataTable GvTran = objInwardsTransactionClass.GridDataTransaction();

            
            foreach(DataRow row1 in GvTran.Rows)
     {
        PreQty=System.Convert.ToDouble(GvTran.Rows[0][4].ToString());
        dttempedit.Rows.Add(PreQty);
        
        }

    
               dttempedit.AcceptChanges();
   }

        protected void btnEdit_Click(object sender, EventArgs e)
        {

              // Set before the try, so edit mode is flagged even if loading the row fails below.
              lblheader.Text = "E";
            
            try
            {
                btnSave.Visible = true;
                btnClose.Visible = false;

                SupplierName();

                
                lblRecord.Text = "Edit Record";
                // The clicked ImageButton's NamingContainer is its GridViewRow. The master grid's
                // cells hold, in order: id, date, supplier name, narration, total amount, total
                // quantity, and a seventh value shown in lblError.
                ImageButton ImgBtnEdit = sender as ImageButton;
                GridViewRow gvr = (GridViewRow)ImgBtnEdit.NamingContainer;

                 lblInwardsId.Text = gvr.Cells[0].Text.Trim();

                lblEditId.Text = lblInwardsId.Text;


                // Empty cells render as "&nbsp;", which is stripped before matching. If no item
                // has that text, FindByText returns null, IndexOf gives -1, and SelectedIndex -1
                // clears the selection.
                dpdSupplierName.SelectedIndex = dpdSupplierName.Items.IndexOf(dpdSupplierName.Items.FindByText(gvr.Cells[2].Text.Trim().Replace("&nbsp;", "")));
                txtDate.Text = gvr.Cells[1].Text.Trim();


                txtNarration.Text = gvr.Cells[3].Text.Trim().Replace("&nbsp;", "");
                txtTotalAmt.Text = gvr.Cells[4].Text.Trim().Replace("&nbsp;", "");
                txtTotQuantity.Text = gvr.Cells[5].Text.Trim().Replace("&nbsp;", "");

                objInwardsTransactionClass.LblInvNo = lblInwardsId.Text.Trim();
                lblError.Text = gvr.Cells[6].Text.Trim().Replace("&nbsp;", "");

                // The lines are loaded into dtTemp before DataBind, because
                // gvProducts_RowDataBound fills each row's text boxes from dtTemp.
                dtTemp = objInwardsTransactionClass.GridDataTransaction();
                gvProducts.DataSource = dtTemp;
                gvProducts.DataBind();


                btnCancel.Visible = false;
                


                // The loaded lines go into ViewState. dttempedit gets a deep Copy, so later edits
                // to the working table do not change the snapshot. AddNewRow then re-reads the
                // grid and appends a blank entry row.
                ViewState["Minus"] = dtTemp;


                dttempedit = dtTemp.Copy();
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
        /// The loop runs exactly once (i starts at 1 and continues while i equals 1), adding one
        /// row. Columns not assigned stay DBNull.
        /// </summary>
        protected void FillBlankRowToGrid()
        {
            DataRow dr;
            int startRow = 1;
            int endRow = 1;
            for (int i = startRow; i == endRow; i++)
            {
                dr = dtTemp.NewRow();
                dr[0] = "";
                dr[2] = "";
                dr[3] = "";
                dr[4] = "";
                dr[5] = "";
                dr[6] = "";
                dr[7] = "";
                    
                dtTemp.Rows.Add(dr);
            }
            dtTemp.AcceptChanges();
        }


        /// <summary>
        /// Deletes the master record whose id is in the clicked row's first cell. The list and the
        /// line bindings are refreshed only when at least one row was affected.
        /// </summary>
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                ImageButton ImgBtnDelete = sender as ImageButton;
                GridViewRow gvr = (GridViewRow)ImgBtnDelete.NamingContainer;
                lblInwardsId.Text = gvr.Cells[0].Text.Trim();

                objInwardsTransactionClass.LblInvNo = lblInwardsId.Text.Trim();
                int rows = objInwardsTransactionClass.DeleteMasterRecord();

                if (rows > 0)
                {
                    MessageForDeleteRecord();
                    InitialDetails();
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

        protected void FillDPD()
        {
            try
            {
                // "A" is stored in the static flag shared by all requests.
                flgAED = "A";

                SetPageSize();

                // Adds page-size choices 5, 10, ..., 50 (ten items). This runs on first load only;
                // view state keeps the items afterwards.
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
        /// Re-queries the full branch list for the requested page instead of using dtblGV. After a
        /// search, paging therefore shows the whole branch list again. The result is not saved to
        /// dtblGV.
        /// </summary>
        protected void PageIndexing(int iPageIndex)
        {
            try
            {
                GvMaster.PageIndex = iPageIndex;

                objInwardsTransactionClass.LblBranchId = lblBranchId.Text.Trim();
                dtblGvMaster = objInwardsTransactionClass.InitialDetails();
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

        /// <summary>
        /// The sort direction comes from flgSortDir, which ConvertSortDirectionToSql flips each
        /// time. First click: flag false gives Ascending, "ASC", flag set true. Next click:
        /// Descending, "DESC", flag false.
        /// </summary>
        protected void GvMaster_Sorting(object sender, GridViewSortEventArgs e)
        {
            try
            {
                if (flgSortDir == true)
                    e.SortDirection = SortDirection.Descending;
                else
                    e.SortDirection = SortDirection.Ascending;

                // Sorts the list last stored in dtblGV, whether that was the full list or a search
                // result, using "<column> ASC|DESC" as the DataView sort string.
                DataView SortedView = new DataView(dtblGV);
                SortedView.Sort = e.SortExpression + " " + ConvertSortDirectionToSql(e.SortDirection);

                GvMaster.DataSource = SortedView;
                GvMaster.DataBind();
            }
            catch (Exception ex)
            {
                // Redirect with false does not end the response, so the message line below still
                // runs.
                if (Session["UserId"] == null)
                    Response.Redirect("~/login.aspx", false);

                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Reads false when view state holds no value yet.
        /// </summary>
        private bool flgSortDir { get { return ViewState["flgSortDir"] != null && (bool)ViewState["flgSortDir"]; } set { ViewState["flgSortDir"] = value; } }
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

        static bool flgTextCase;

        /// <summary>
        /// Redirecting to the page itself starts a fresh GET. IsPostBack is false and view state,
        /// including the lines table, is discarded.
        /// </summary>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                BlankFieldsInwardsMaster();
                ModalPopupExtender2.Hide();
                HiddenField2.Value = "XYZ";

                Response.Redirect("InwardsTransaction.aspx");
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");

                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Like btnCancel_Click, but without clearing the fields first. The redirect reloads the
        /// page from scratch.
        /// </summary>
        protected void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                flgAED = "A";
                ModalPopupExtender2.Hide();
                HiddenField2.Value = "XYZ";

                Response.Redirect("InwardsTransaction.aspx");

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


        /// <summary>
        /// The list is 1-based and the grid index is 0-based, so 1 is subtracted. Choosing the
        /// blank first item makes Convert.ToInt16("") throw FormatException, which is shown in
        /// lblError1.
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

        /// <summary>
        /// Rebuilds the page list as a blank item followed by 1..PageCount. PageCount reflects the
        /// last DataBind, so call this after binding. Example: 23 rows with page size 10 give "",
        /// "1", "2", "3".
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

        /// <summary>
        /// Applies the chosen page size, then reloads and rebinds, which also rebuilds the page
        /// list.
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


        /// <summary>
        /// Rebuilds the lines table from the grid's text boxes, recomputes the totals, and drops
        /// the ProductCode and ProductName columns so the stored table has 9 columns. Any exception
        /// is swallowed, and the table is still written back to ViewState after the try.
        /// </summary>
        public void FinalSaveGvProduct()
        {
            try
            {
                dtTemp = (DataTable)ViewState["Minus"];
                double Quantity = 0;
                double Amount = 0;

                // Rows.Clear keeps the 11-column schema, so the rows added below line up by
                // position.
                dtTemp.Rows.Clear();

                foreach (GridViewRow gvRow in gvProducts.Rows)
                {

                    TextBox txtProductID = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtProductID");
                    TextBox txtProductCode = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtProductCode");
                    TextBox txtProductName = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtProductName");
                    TextBox txtQuantity = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtQuantity");
                    TextBox txtRate = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtRate");
                    TextBox txtAmount = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtAmount");

                    TextBox txtOpeningQty = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtOpeningQty");
                    TextBox txtOpeningLoose = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtOpeningLoose");

                    TextBox txtClosingQty = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtClosingQty");
                    TextBox txtClosingLoose = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtClosingLoose");
                    



                    
                    dtTemp.Rows.Add(lblInwardsId.Text.Trim(), txtProductID.Text.Trim(), txtProductCode.Text.Trim(), txtProductName.Text.Trim(), txtQuantity.Text.Trim(), txtRate.Text.Trim(), txtAmount.Text.Trim(), txtOpeningQty.Text.Trim(), txtOpeningLoose.Text.Trim(), txtClosingQty.Text.Trim(), txtClosingLoose.Text.Trim());


                    // Only rows with both quantity and amount count toward the totals. Example:
                    // rows (2, 50), (3, 30) and a blank row give a quantity of 5 and an amount of
                    // 80. If no row qualifies, the total boxes keep their previous text.
                    if (txtQuantity.Text.Trim() != "" && txtAmount.Text.Trim() != "")
                    {
                        Quantity = Quantity + Convert.ToDouble(txtQuantity.Text.Trim());
                        Amount = Amount + Convert.ToDouble(txtAmount.Text.Trim());
                        txtTotQuantity.Text = Quantity.ToString();
                        txtTotalAmt.Text = Amount.ToString();

                    }
                }
                dtTemp.Columns.Remove("ProductCode");
                dtTemp.Columns.Remove("ProductName");
               

            }
            catch (Exception ex)
            {

            }
            ViewState["Minus"] = dtTemp;

        }



        /// <summary>
        /// price carries the rate from the first block of txtQuantity_TextChanged into the amount
        /// step. Like the other statics here, one value is shared by every request.
        /// </summary>
        static double price;

        static double Amount;
        static double Quantity;
        static double rate;
        static double OpeningQty;
        static double ClosingQty;
        static double OpeningLoose;
        static double ClosingLoose;
        static double DiscAmount;
        static double CurrentQty;
        static double CurrentLoose;
        

        /// <summary>
        /// Two stages. The first looks up current stock for the row's product, fills the opening
        /// and closing boxes, and sets the amount to quantity times rate. The second rebuilds
        /// ViewState["Minus"] from the whole grid and recomputes the page totals.
        /// </summary>
        protected void txtQuantity_TextChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();

            try
            {
                
                TextBox txtQuantity = (TextBox)sender;

                GridViewRow gvr = (GridViewRow)txtQuantity.NamingContainer;

                TextBox txtProductID = (TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtProductID");
                TextBox txtProductCode = (TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtProductCode");
                TextBox txtProductName = (TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtProductName");
                TextBox txtRate = (TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtRate");
                TextBox txtAmount = (TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtAmount");

                TextBox txtOpeningQty = (TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtOpeningQty");
                TextBox txtOpeningLoose = (TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtOpeningLoose");

                TextBox txtClosingQty = (TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtClosingQty");
                TextBox txtClosingLoose = (TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtClosingLoose");



                // An empty quantity is written back as "0" before it is parsed, so the parse below
                // does not fail on blank input.
                if (txtQuantity.Text == "")
                {
                    txtQuantity.Text = "0";
                }

                objInwardsTransactionClass.TxtProductCode = txtProductCode.Text.Trim();
                objInwardsTransactionClass.LblBranchId = lblBranchId.Text.Trim();
                // Stock lookup by product code and branch: column 2 is the current quantity and
                // column 3 the current loose count, and blanks are replaced by "0". An unknown
                // code returns no rows, so Rows[0] throws and the message appears in lblError.
                DataTable Data = objInwardsTransactionClass.GetProductData1();

                PreQty = Convert.ToDouble(txtQuantity.Text.Trim());

                if (Data.Rows[0][2].ToString() == "")
                {
                    Data.Rows[0][2] = "0";
                }
                // Local variables here and at the closing calculations shadow the static fields of
                // the same names, so those statics are not changed.
                double CurrentQty = Convert.ToDouble(Data.Rows[0][2].ToString());
                txtOpeningQty.Text = Data.Rows[0][2].ToString();

                if (Data.Rows[0][3].ToString() == "")
                {
                    Data.Rows[0][3] = "0";
                }
                double CurrentLoose = Convert.ToDouble(Data.Rows[0][3].ToString());
                txtOpeningLoose.Text = Data.Rows[0][3].ToString();



                // In edit mode the session opening-loose value is forced to "0", so the closing
                // loose figure equals the current loose stock.
                if (lblheader.Text=="E")
                {

                
                Session["OpeningLoose"] = "0";
                }

                // Session["OpeningLoose"] is set by txtProductCode_TextChanged. If no product code
                // was entered this session, the entry is null, and ToString throws into the catch
                // below.
                if (Session["OpeningLoose"].ToString().Trim() != "")
                {
                    OpeningLoose = Convert.ToDouble(Session["OpeningLoose"].ToString().Trim());
                }





                // The closing quantity is current stock plus the entered quantity: stock 40 and
                // quantity 10 give 50. The closing loose count is current loose minus
                // OpeningLoose: 6 and 2 give 4.
                double ClosingQty = CurrentQty + PreQty;
                txtClosingQty.Text = ClosingQty.ToString();

                double ClosingLoose = CurrentLoose - OpeningLoose;
                txtClosingLoose.Text = ClosingLoose.ToString();
                
               
              if (txtQuantity.Text.Trim() != "" && txtRate.Text.Trim() != "")
                {

                    // price is refreshed whenever the rate box is filled. The amount step below
                    // needs the same condition, so it always uses this request's rate.
                    price = Convert.ToDouble(txtRate.Text.Trim());
                }

              if (txtQuantity.Text == "")
              {
                  lblError.Text = "Please fill Quantity First";
              }

                if (txtQuantity.Text.Trim() != "")
                {
                    lblError.Text = "";
                    double Qty = Convert.ToDouble(txtQuantity.Text);
                    if( txtRate.Text.Trim() != "" && txtQuantity.Text.Trim() != "")
                    {
                        // Example: quantity 10 at rate 12.5 gives an amount of 125.
                        double result = Qty * price;
                        txtAmount.Text = result.ToString();
                    }

                }
                else
                {
                    txtAmount.Text = "";
                }

                txtRate.Focus();

            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }


            // Second stage runs even if the first failed. It rebuilds the lines table from every
            // grid row, so edits to other rows are kept too.
            try
            {
                dtTemp = (DataTable)ViewState["Minus"];
                double Quantity = 0;
                double Amount = 0;
                    
               

                dtTemp.Rows.Clear();

                foreach (GridViewRow gvRow in gvProducts.Rows)
                {

                    TextBox txtProductID = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtProductID");
                    TextBox txtProductCode = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtProductCode");
                    TextBox txtProductName = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtProductName");
                    TextBox txtQty = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtQuantity");
                    TextBox txtRate = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtRate");
                    TextBox txtAmt = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtAmount");

                    TextBox txtOpeningQty = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtOpeningQty");
                    TextBox txtOpeningLoose = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtOpeningLoose");

                    TextBox txtClosingQty = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtClosingQty");
                    TextBox txtClosingLoose = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtClosingLoose");

                    dtTemp.Rows.Add(lblInwardsId.Text.Trim(), txtProductID.Text.Trim(), txtProductCode.Text.Trim(), txtProductName.Text.Trim(), txtQty.Text.Trim(), txtRate.Text.Trim(), txtAmt.Text.Trim(), txtOpeningQty.Text.Trim(), txtOpeningLoose.Text.Trim(), txtClosingQty.Text.Trim(), txtClosingLoose.Text.Trim());
                        

                    if (txtQty.Text.Trim() != "" && txtRate.Text.Trim() != "")
                    {
                        Quantity = Quantity + Convert.ToDouble(txtQty.Text.Trim());
                        Amount = Amount + Convert.ToDouble(txtAmt.Text.Trim());
                        txtTotQuantity.Text = Quantity.ToString();
                        txtTotalAmt.Text = Amount.ToString();
                    }
                }
                ViewState["Minus"] = dtTemp;
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }

        }



        protected void txtDiscountPer_TextChanged(object sender, EventArgs e)
        {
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
        /// Clears the header fields for a new or finished entry. SelectedIndex -1 removes the
        /// supplier selection. The date and the grid lines are left as they are.
        /// </summary>
        public void BlankFieldsInwardsMaster()
        {

            lblInwardsId.Text = "";
            dpdSupplierName.SelectedIndex = -1;
        
            txtTotQuantity.Text = "";
            txtTotalAmt.Text = "";
            txtNarration.Text = "";

        }

        /// <summary>
        /// Locks the supplier choice after lines are added. lbAddRec_Click unlocks it again.
        /// </summary>
        public void EnableFalseFields()
        {
          
            dpdSupplierName.Enabled = false;
           
             
        }

        public void MessageForAddRecord()
        {
            // lblheader is both the message title and the edit-mode flag. Calling any of these
            // message methods replaces an "E" there.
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
        /// Shows the error popup only when the selected supplier text is empty. The inserted
        /// "Select" item has non-empty text. SelectedItem is null when the list has no items.
        /// </summary>
        public void ErrorMessageValidation()
        {


            if (dpdSupplierName.SelectedItem.Text == "")
            {
                lblheader.Text = "Error";
                lblMessage.Text = "Pleade Select Supplier Name First!";
                ModalPopupExtenderMsg.Show();

                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "Script", "ErrorMessage('" + 0 + "');", true);
            }
           

        }



        /// <summary>
        /// Compares every pair of distinct grid rows by trimmed product code and returns 'Y' if any
        /// two match. The break leaves only the inner loop, but once valid is 'Y' it never goes
        /// back to 'N'. Two blank codes also count as a match, for example codes "A", "", "" give
        /// 'Y'.
        /// </summary>
        public char DuplicateProductCode()
        {
            char valid = 'N';
            foreach (GridViewRow gvRow in gvProducts.Rows)
            {
                TextBox txtProductCode = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtProductCode");


                foreach (GridViewRow gvRow1 in gvProducts.Rows)
                {
                    TextBox txtProductCode1 = (TextBox)gvProducts.Rows[gvRow1.RowIndex].FindControl("txtProductCode");

                    if (txtProductCode.Text.Trim() == txtProductCode1.Text.Trim() && gvRow1 != gvRow)
                    {
                        valid = 'Y';
                        break;
                    }

                }
            }

            if (valid == 'Y')
                return 'Y';
            else
                return 'N';
        }


        /// <summary>
        /// Asks the data layer about each row's code and stops at the first one it answers 'N' for.
        /// Note the flip: the data layer's 'N' becomes this method's 'Y' (invalid).
        /// </summary>
        public char CheckExisting()
        {
            DataTable dt = new DataTable();
            char valid = 'N';

            foreach (GridViewRow gvRow in gvProducts.Rows)
            {
                TextBox txtProductCode = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtProductCode");

                objInwardsTransactionClass.TxtProductCode = txtProductCode.Text.Trim();

                if ((objInwardsTransactionClass.CheckExisting()) == 'N')
                {
                    valid = 'Y';
                    break;
                }
            }
            if (valid == 'Y')
                return 'Y';
            else
                return 'N';
        }

        /// <summary>
        /// Returns 'Y' as soon as any row has a blank quantity, and 'N' when every row has one.
        /// </summary>
        public char CheckQuantity()
        {
            DataTable dt = new DataTable();
            char valid = 'N';

            foreach (GridViewRow gvRow in gvProducts.Rows)
            {
                TextBox txtQuantity = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtQuantity");

                if (txtQuantity.Text.Trim() == "")
                {
                    valid = 'Y';
                    break;
                }
            }
            if (valid == 'Y')
                return 'Y';
            else
                return 'N';
        }

        /// <summary>
        /// Checks run in a fixed order: supplier chosen, no duplicate codes, all codes known, all
        /// quantities filled. The first failure sets lblError and returns 'Y'. 'N' means all
        /// passed, and lblError is left unchanged in that case.
        /// </summary>
        public char ValidationForAddition()
        {
            

            if (dpdSupplierName.SelectedItem.Text == "Select")
            {
                lblError.Text = "Please Select Supplier Name!";
                dpdSupplierName.Focus();
                return 'Y';
            }
            
            else
            {
                if (DuplicateProductCode() == 'Y')
                {
                    lblError.Text = "Duplicate Product Code Not Allowed In Same Transaction!";
                    return 'Y';
                }

                else
                {
                    if (CheckExisting() == 'Y')
                    {
                        lblError.Text = "Product Code Not Valid!";
                        return 'Y';
                    }

                    else
                    {
                        if (CheckQuantity() == 'Y')
                        {
                            lblError.Text = "Please Fill The Quantity!";
                            return 'Y';
                        }

                        else
                        {
                            return 'N';
                        }

                    }

                }
            }

        }

        protected void btnAddition_Click(object sender, EventArgs e)
        {
            try
            {

                ValidationForAddition();

                // Continues only when lblError is empty. Because ValidationForAddition does not
                // clear it on success, any text already in lblError also stops the addition.
                if (lblError.Text == "")
                {
                    objInwardsTransactionClass.LblInvNo = lblInwardsId.Text.Trim();

                    int rowaffected = objInwardsTransactionClass.AddInwardsTransaction();
                    // Treated as success only when exactly one row was affected.
                    if (rowaffected == 1)
                    {
                        BlankFieldsInwardsTransaction();
                        EnableFalseFields();
                        MessageForAddRecord();
                        objInwardsTransactionClass.LblInvNo = lblInwardsId.Text;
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
        /// Loads the stored lines for the current id and runs the transport and tax hooks only when
        /// at least one line exists.
        /// </summary>
        public void BindGvTansaction()
        {

            objInwardsTransactionClass.LblInvNo = lblInwardsId.Text;
            dbGvTran = objInwardsTransactionClass.GridDataTransaction();

            if (dbGvTran.Rows.Count > 0)               
            {
                TransportTextChangeCode();
                DpdTaxSelectedIndexChangeCode();
            }

        }

        /// <summary>
        /// Reloads GvMaster from GridDataMaster, filtered by whatever is in lblInwardsId when
        /// called.
        /// </summary>
        public void BindGvMaster()
        {
            objInwardsTransactionClass.LblInvNo = lblInwardsId.Text.Trim();


            dbGvMaster = objInwardsTransactionClass.GridDataMaster();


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

        protected void dpdSupplierName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The auto-postback from the supplier list would otherwise leave the popup closed.
            ModalPopupExtender2.Show();
        }

        /// <summary>
        /// flgEdit is a local set to false, so the product lookup always runs. Column 0 of the
        /// result fills the rate and column 1 the product name.
        /// </summary>
        protected void dpdProductCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();

            bool flgEdit = false;


            {
                DropDownList dpdProductCode = (DropDownList)sender;

                GridViewRow gvr = (GridViewRow)dpdProductCode.NamingContainer;

                TextBox txtProductName = (TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtProductName");


                TextBox txtQuantity = (TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtQuantity");
                TextBox txtRate = (TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtRate");
                TextBox txtAmount = (TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtAmount");



                if (!flgEdit)
                {
                    objInwardsTransactionClass.DpdProductCode = dpdProductCode.SelectedItem.Text;
                    DataTable Data = objInwardsTransactionClass.GetProductData();



                    if (Data.Rows.Count > 0)
                    {
                        txtRate.Text = Data.Rows[0][0].ToString().Trim();
                        txtProductName.Text = Data.Rows[0][1].ToString().Trim();


           
                    }
                }



                // A non-empty lblEditId means a record loaded for editing. Changing the product
                // there blanks the quantity, the amount and both totals so they are entered again.
                if (lblEditId.Text != "")
                {
                    txtQuantity.Text = "";

                    txtAmount.Text = "";
                    txtTotQuantity.Text = "";
                    txtTotalAmt.Text = "";

                }

            }



        }



        protected void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                lblError.Text = "";

                objInwardsTransactionClass.TxtInwardsIdSearch = txtInwardsIdSearch.Text.Trim();
                // Search results are stored in dtblGV, so later sorting applies to them. Paging
                // through PageIndexing reloads the full list instead.
                dtblGV = objInwardsTransactionClass.SearchRecord();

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
            // Clears the search box and message and reloads the full branch list.
            lblError1.Text = "";
            txtInwardsIdSearch.Text = "";
            InitialDetails();
        }







        protected void dpdPaymentMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            

        }

     


        protected void HiddenField1_ValueChanged(object sender, EventArgs e)
        {

        }




        /// <summary>
        /// For data rows only (header and footer are skipped), fills the row's text boxes from
        /// dtTemp at the same row index. Column 0 (the inwards id) is not shown. dtTemp must be the
        /// table just bound, with the 11-column layout.
        /// </summary>
        protected void gvProducts_RowDataBound(object sender, GridViewRowEventArgs e)
        {



            if (e.Row.RowType == DataControlRowType.DataRow)
            {

                TextBox txtProductID = (TextBox)e.Row.FindControl("txtProductID");
                TextBox txtProductCode = (TextBox)e.Row.FindControl("txtProductCode");
                TextBox txtProductName = (TextBox)e.Row.FindControl("txtProductName");
                TextBox txtQuantity = (TextBox)e.Row.FindControl("txtQuantity");
                TextBox txtRate = (TextBox)e.Row.FindControl("txtRate");
                TextBox txtAmount = (TextBox)e.Row.FindControl("txtAmount");


                TextBox txtOpeningQty = (TextBox)e.Row.FindControl("txtOpeningQty");
                TextBox txtOpeningLoose = (TextBox)e.Row.FindControl("txtOpeningLoose");

                TextBox txtClosingQty = (TextBox)e.Row.FindControl("txtClosingQty");
                TextBox txtClosingLoose = (TextBox)e.Row.FindControl("txtClosingLoose");



                if (dtTemp != null)
                {
                    if (dtTemp.Rows.Count > 0)
                    {

                        txtProductID.Text = dtTemp.Rows[e.Row.RowIndex][1].ToString();
                        txtProductCode.Text = dtTemp.Rows[e.Row.RowIndex][2].ToString();
                        txtProductName.Text = dtTemp.Rows[e.Row.RowIndex][3].ToString();
                        txtQuantity.Text = dtTemp.Rows[e.Row.RowIndex][4].ToString();
                        txtRate.Text = dtTemp.Rows[e.Row.RowIndex][5].ToString();
                        txtAmount.Text = dtTemp.Rows[e.Row.RowIndex][6].ToString();

                        txtOpeningQty.Text = dtTemp.Rows[e.Row.RowIndex][7].ToString();
                        txtOpeningLoose.Text = dtTemp.Rows[e.Row.RowIndex][8].ToString();

                        txtClosingQty.Text = dtTemp.Rows[e.Row.RowIndex][9].ToString();
                        txtClosingLoose.Text = dtTemp.Rows[e.Row.RowIndex][10].ToString();

                    }
                }

            }
        }





        /// <summary>
        /// Removes the last line only when there are at least two lines and its ProductID (column
        /// 1) is blank, then rebinds. A single blank row is kept. Example: three rows whose last
        /// has no id become two.
        /// </summary>
        public void RowDelete()
        {
            dtTemp = ViewState["Minus"] as DataTable;




            if (dtTemp.Rows.Count > 1)
            {
                if (dtTemp.Rows[dtTemp.Rows.Count - 1][1].ToString().Trim() == "")
                {
                    dtTemp.Rows.RemoveAt(dtTemp.Rows.Count - 1);
                    gvProducts.DataSource = dtTemp;
                    gvProducts.DataBind();
                }
            }
        }


        

        protected void ImgBtnDelete_Click(object sender, EventArgs e)
        {


            // With only one row nothing happens, so the grid always keeps at least one entry row.
            if (gvProducts.Rows.Count == 1)
            {
            }

            else
            {
            ModalPopupExtender2.Show();

            ImageButton ImgBtnDelete = (ImageButton)sender;

            GridViewRow gvr = (GridViewRow)ImgBtnDelete.NamingContainer;
            int i = gvr.RowIndex;

            if (ViewState["Minus"] != null)
            {
                dtTemp = (DataTable)ViewState["Minus"];
                // Removes the clicked row by its index from the stored table and rebinds. The grid
                // and the table share the same row order, so the indexes match.
                dtTemp.Rows.RemoveAt(i);
                gvProducts.DataSource = dtTemp;
                gvProducts.DataBind();
            }


            try
            {
                dtTemp = (DataTable)ViewState["Minus"];
               

                double  qty = 0;
                double amt = 0;
                
               
                // Rebuilds the table from the grid as it stands after the rebind above. Totals add
                // up only while the page's total-quantity box is non-empty and the row has a rate.
                // Any exception is swallowed.
                dtTemp.Rows.Clear();

                foreach (GridViewRow gvRow in gvProducts.Rows)
                {

                    TextBox txtProductID = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtProductID");
                    TextBox txtProductCode = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtProductCode");
                    TextBox txtProductName = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtProductName");
                    TextBox txtQuantity = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtQuantity");
                    TextBox txtRate = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtRate");
                    TextBox txtAmount = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtAmount");

                    TextBox txtOpeningQty = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtOpeningQty");
                    TextBox txtOpeningLoose = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtOpeningLoose");

                    TextBox txtClosingQty = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtClosingQty");
                    TextBox txtClosingLoose = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtClosingLoose");

                    dtTemp.Rows.Add(lblInwardsId.Text.Trim(), txtProductID.Text.Trim(), txtProductCode.Text.Trim(), txtProductName.Text.Trim(), txtQuantity.Text.Trim(), txtRate.Text.Trim(), txtAmount.Text.Trim(), txtOpeningQty.Text.Trim(), txtOpeningLoose.Text.Trim(), txtClosingQty.Text.Trim(), txtClosingLoose.Text.Trim());

                    if (txtTotQuantity.Text.Trim() != "" && txtRate.Text.Trim() != "")
                    {
                        qty = qty + Convert.ToDouble(txtQuantity.Text.Trim());
                        rate = Convert.ToDouble(txtRate.Text.Trim());
                        amt = amt + Convert.ToDouble(txtAmount.Text.Trim());
                        txtTotQuantity.Text = qty.ToString();
                        txtTotalAmt.Text = amt.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
            }
            ViewState["Minus"] = dtTemp;


        }
        }




        /// <summary>
        /// Copies every grid row back into the lines table, then appends a blank entry row. The
        /// blank row gets 10 values for 11 columns; DataRowCollection.Add leaves the last column at
        /// its default. The table is saved and rebound, and RowDataBound fills the boxes from it.
        /// </summary>
        public void AddNewRow()
        {
            dtTemp = ViewState["Minus"] as DataTable;
            dtTemp.Rows.Clear();
            foreach (GridViewRow gvRow in gvProducts.Rows)
            {
                TextBox txtProductID = gvRow.FindControl("txtProductID") as TextBox;
                TextBox txtProductCode = gvRow.FindControl("txtProductCode") as TextBox;
                TextBox txtProductName = gvRow.FindControl("txtProductName") as TextBox;
                TextBox txtQuantity = gvRow.FindControl("txtQuantity") as TextBox;
                TextBox txtRate = gvRow.FindControl("txtRate") as TextBox;
                TextBox txtAmount = gvRow.FindControl("txtAmount") as TextBox;

                TextBox txtOpeningQty = gvRow.FindControl("txtOpeningQty") as TextBox;
                TextBox txtOpeningLoose = gvRow.FindControl("txtOpeningLoose") as TextBox;

                TextBox txtClosingQty = gvRow.FindControl("txtClosingQty") as TextBox;
                TextBox txtClosingLoose = gvRow.FindControl("txtClosingLoose") as TextBox;

                dtTemp.Rows.Add(lblInwardsId.Text.Trim(), txtProductID.Text.Trim(), txtProductCode.Text.Trim(), txtProductName.Text.Trim(), txtQuantity.Text.Trim(), txtRate.Text.Trim(), txtAmount.Text.Trim(), txtOpeningQty.Text.Trim(), txtOpeningLoose.Text.Trim(), txtClosingQty.Text.Trim(), txtClosingLoose.Text.Trim());


            }
            //add new row to DataTable
            dtTemp.Rows.Add("", "", "", "", "", "", "", "", "", "");
            //Store the current data to ViewState
            ViewState["Minus"] = dtTemp;
            //Rebind the Grid with the current data to reflect changes
            gvProducts.DataSource = dtTemp;
            gvProducts.DataBind();
        }


        public void AddNewRow1()
        {
        }

     
        /// <summary>
        /// Recomputes the edited row's amount as quantity times rate, for example 4 × 2.5 = 10, and
        /// shows which field is missing otherwise. Then it rebuilds the lines table and totals from
        /// the grid.
        /// </summary>
        protected void txtRate_TextChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();

            try
            {

                TextBox txtRate = (TextBox)sender;
                GridViewRow gvRow = (GridViewRow)txtRate.NamingContainer;


                TextBox txtQty = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtQuantity");
                TextBox txtAmt = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtAmount");

                TextBox txtOpeningQty = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtOpeningQty");
                TextBox txtOpeningLoose = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtOpeningLoose");

                TextBox txtClosingQty = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtClosingQty");
                TextBox txtClosingLoose = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtClosingLoose");



                if (txtQty.Text == "")
                {
                    lblError.Text = "PleaSE fILL Quantity First";
                }

                else
                    if (txtRate.Text == "")
                    {
                        lblError.Text = "PleaSE fILL Rate First";
                    }

                if (txtQty.Text.Trim() != "" && txtRate.Text.Trim() != "")
                {
                    lblError.Text = "";
                    double Rate = Convert.ToDouble(txtRate.Text);
                    double Qty = Convert.ToDouble(txtQty.Text);

                    double result = Qty  * Rate;
                    txtAmt.Text = result.ToString();

                }
                
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }

            try
            {
                // The table is reloaded and cleared so the rebuilt rows replace the earlier ones.
                // Quantity and amount totals only include rows that have both quantity and rate.
                dtTemp = (DataTable)ViewState["Minus"];
               
                    double  qty = 0;
                    double amt = 0;

               
                dtTemp.Rows.Clear();

                foreach (GridViewRow gvRow in gvProducts.Rows)
                {

                    TextBox txtProductID = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtProductID");
                    TextBox txtProductCode = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtProductCode");
                    TextBox txtProductName = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtProductName");
                    TextBox txtSaleQty = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtQuantity");
                    TextBox txtRate = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtRate");
                    TextBox txtSaleAmount = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtAmount");

                    TextBox txtOpeningQty = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtOpeningQty");
                    TextBox txtOpeningLoose = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtOpeningLoose");

                    TextBox txtClosingQty = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtClosingQty");
                    TextBox txtClosingLoose = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtClosingLoose");


                    dtTemp.Rows.Add(lblInwardsId.Text.Trim(), txtProductID.Text.Trim(), txtProductCode.Text.Trim(), txtProductName.Text.Trim(), txtSaleQty.Text.Trim(), txtRate.Text.Trim(), txtSaleAmount.Text.Trim(), txtOpeningQty.Text.Trim(), txtOpeningLoose.Text.Trim(), txtClosingQty.Text.Trim(), txtClosingLoose.Text.Trim());

                    if (txtSaleQty.Text.Trim() != "" && txtRate.Text.Trim() != "")
                    {
                        qty = qty + Convert.ToDouble(txtSaleQty.Text.Trim());
                        rate = Convert.ToDouble(txtRate.Text.Trim());
                        amt = amt + Convert.ToDouble(txtSaleAmount.Text.Trim());

                        txtTotQuantity.Text = qty.ToString();
                        txtTotalAmt.Text = amt.ToString();
                    }
                }
                ViewState["Minus"] = dtTemp;

                // AddNewRow re-reads the grid, appends a blank entry row and rebinds, which adds a
                // row to the grid.
                if (dtTemp.Rows[dtTemp.Rows.Count - 1][2] != "")
                {
                   AddNewRow();
                }
            }
            catch (Exception ex)
            {
            }
            ViewState["Minus"] = dtTemp;
        }

        protected void txtProductName_TextChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();
        }






        /// <summary>
        /// Whatever the user typed as the amount is replaced by quantity times rate whenever both
        /// are filled. After rebuilding the lines table, a final pass sums every non-blank amount
        /// into the total. Example: amounts 125, 40 and a blank give 165, replacing the earlier
        /// total.
        /// </summary>
        protected void txtAmount_TextChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();

            try
            {
                TextBox txtAmount = (TextBox)sender;

                GridViewRow gvRow = (GridViewRow)txtAmount.NamingContainer;
                TextBox txtQty = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtQuantity");
                TextBox txtRate = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtRate");

                if (txtQty.Text.Trim() == "")
                {
                    lblError.Text = "PleaSE fILL Quantity First";
                }

                else
                    if (txtRate.Text.Trim() == "")
                    {
                        lblError.Text = "PleaSE fILL Rate First";
                }

                if (txtQty.Text.Trim() != "" && txtRate.Text.Trim() != "")
                {
                    lblError.Text = "";
                    double Rate = Convert.ToDouble(txtRate.Text.Trim());
                    double Qty = Convert.ToDouble(txtQty.Text.Trim());

                    double result = Qty * Rate;
                    txtAmount.Text = result.ToString();

                }


            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }



            try
            {
                dtTemp = (DataTable)ViewState["Minus"];
                double qty = 0;
                double amt = 0;




                dtTemp.Rows.Clear();

                foreach (GridViewRow gvRow in gvProducts.Rows)
                {

                    TextBox txtProductID = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtProductID");
                    TextBox txtProductCode = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtProductCode");
                    TextBox txtProductName = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtProductName");
                    TextBox txtSaleQty = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtQuantity");
                    TextBox txtRate = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtRate");
                    TextBox txtSaleAmount = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtAmount");

                    TextBox txtOpeningQty = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtOpeningQty");
                    TextBox txtOpeningLoose = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtOpeningLoose");

                    TextBox txtClosingQty = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtClosingQty");
                    TextBox txtClosingLoose = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtClosingLoose");
                    dtTemp.Rows.Add(lblInwardsId.Text.Trim(), txtProductID.Text.Trim(), txtProductCode.Text.Trim(), txtProductName.Text.Trim(), txtSaleQty.Text.Trim(), txtRate.Text.Trim(), txtSaleAmount.Text.Trim(), txtOpeningQty.Text.Trim(), txtOpeningLoose.Text.Trim(), txtClosingQty.Text.Trim(), txtClosingLoose.Text.Trim());

                    if (txtSaleQty.Text.Trim() != "" && txtRate.Text.Trim() != "")
                    {
                        qty = qty + Convert.ToDouble(txtSaleQty.Text);
                        rate = Convert.ToDouble(txtRate.Text);
                        amt = amt + Convert.ToDouble(txtSaleAmount.Text);
                        txtTotQuantity.Text = qty.ToString();
                        txtTotalAmt.Text = amt.ToString();

                    }
                }
              
            }
            catch (Exception ex)
            {
            }
            ViewState["Minus"] = dtTemp;

            double sum1 = 0;
            foreach (GridViewRow gvRow in gvProducts.Rows)
            {
                ModalPopupExtender2.Show();
                TextBox txtSaleAmount = (TextBox)gvProducts.Rows[gvRow.RowIndex].FindControl("txtAmount");

                if (txtSaleAmount.Text.Trim() != "")
                {

                    sum1 = sum1 + Convert.ToDouble(txtSaleAmount.Text.Trim());
                    txtTotalAmt.Text = sum1.ToString();

                }
            }

        }

        public void NewRow()
        {

        }

        /// <summary>
        /// Adds a new entry row only when the clicked row has ID, code, name, quantity, rate and
        /// amount filled. Otherwise a browser alert is shown. If no stored table exists,
        /// CreateTable starts over with a single blank row. Exceptions are swallowed.
        /// </summary>
        protected void ImgBtnPlus_Click(object sender, ImageClickEventArgs e)
        {
            try
            {


                ModalPopupExtender2.Show();
                ImageButton ImgBtnPlus = (ImageButton)sender;
                GridViewRow gvr = (GridViewRow)ImgBtnPlus.NamingContainer;

                TextBox txtProductID = (TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtProductID");
                TextBox txtProductCode = (TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtProductCode");
                TextBox txtProductName = (TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtProductName");
                TextBox txtQuantity = (TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtQuantity");
                TextBox txtRate = (TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtRate");
                TextBox txtAmount = (TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtAmount");

                TextBox txtOpeningQty = (TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtOpeningQty");
                TextBox txtOpeningLoose = (TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtOpeningLoose");

                TextBox txtClosingQty = (TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtClosingQty");
                TextBox txtClosingLoose = (TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtClosingLoose");



                if (txtProductID.Text != "" && txtProductCode.Text != "" && txtProductName.Text != "" && txtQuantity.Text != "" && txtRate.Text != "" && txtAmount.Text != "")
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
                            TextBox txtProductName1 = gvRow.FindControl("txtProductName") as TextBox;
                            TextBox txtQuantity1 = gvRow.FindControl("txtQuantity") as TextBox;
                            TextBox txtRate1 = gvRow.FindControl("txtRate") as TextBox;
                            TextBox txtAmount1 = gvRow.FindControl("txtAmount") as TextBox;

                            TextBox txtOpeningQty1 = gvRow.FindControl("txtOpeningQty") as TextBox;
                            TextBox txtOpeningLoose1 = gvRow.FindControl("txtOpeningLoose") as TextBox;

                            TextBox txtClosingQty1 = gvRow.FindControl("txtClosingQty") as TextBox;
                            TextBox txtClosingLoose1 = gvRow.FindControl("txtClosingLoose") as TextBox;

                            dtTemp.Rows.Add(lblInwardsId.Text.ToString().Trim(), txtProductID1.Text.ToString(), txtProductCode1.Text.ToString(), txtProductName1.Text.ToString().Trim(), txtQuantity1.Text.ToString().Trim(), txtRate1.Text.Trim(), txtAmount1.Text.ToString().Trim(), txtOpeningQty1.Text.Trim(), txtOpeningLoose1.Text.Trim(), txtClosingQty1.Text.Trim(), txtClosingLoose1.Text.Trim());


                        }
                        // The blank row gets 10 values for the 11 columns. The rebind that follows
                        // shows it as a new empty line.
                        dtTemp.Rows.Add("", "", "", "", "", "", "", "", "", "");
                        ViewState["Minus"] = dtTemp;

                        gvProducts.DataSource = dtTemp;
                        gvProducts.DataBind();
                    }


                }

                else
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "", "alert('Please Fill The Details Of Current Row !');", true);
                    return;

                }


            }
            catch (Exception ex)
            {



            }

        }




        protected void txtProductCode_TextChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();

            TextBox txtProductCode = (TextBox)sender;

            GridViewRow gvr = (GridViewRow)txtProductCode.NamingContainer;

            TextBox txtProductID = (TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtProductID");
            TextBox txtProductCode1 = (TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtProductCode");
            TextBox txtProductName = (TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtProductName");


            TextBox txtQuantity = (TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtQuantity");
            TextBox txtRate = (TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtRate");
            TextBox txtAmount = (TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtAmount");

            TextBox txtOpeningQty = (TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtOpeningQty");
            TextBox txtOpeningLoose = (TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtOpeningLoose");

            TextBox txtClosingQty = (TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtClosingQty");
            TextBox txtClosingLoose = (TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtClosingLoose");




            // First lookup: column 0 fills the ProductID box and column 1 the name. With no match
            // the name is blanked.
            objInwardsTransactionClass.TxtProductCode = txtProductCode1.Text.Trim();
            objInwardsTransactionClass.LblBranchId = lblBranchId.Text.Trim();
            DataTable Data = objInwardsTransactionClass.GetProductNameByCode();
            if (Data.Rows.Count > 0)
            {
                txtProductID.Text = Data.Rows[0][0].ToString();
                txtProductName.Text = Data.Rows[0][1].ToString();
            }
            else
            {
                txtProductName.Text = "";
            }


            // Second lookup: a match overwrites ID and name from its columns 0 and 1 and reads
            // opening stock into session. txtQuantity_TextChanged later reads
            // Session["OpeningLoose"]. A blank loose value stores 0.
            DataTable Exist = objInwardsTransactionClass.GetProductData();
            if (Exist.Rows.Count > 0)
            {

                txtProductID.Text = Exist.Rows[0][0].ToString();
                txtProductName.Text = Exist.Rows[0][1].ToString();


                DataTable DataOpeningQty = objInwardsTransactionClass.GetProductData1();

                double OpenQty = Convert.ToDouble(DataOpeningQty.Rows[0][2].ToString());
                Session["OpeningQty"] = OpenQty.ToString();




                Session["OpeningLoose"] = "0";
                if (DataOpeningQty.Rows[0][3].ToString() != "")
                {
                    double OpenLoose = Convert.ToDouble(DataOpeningQty.Rows[0][3].ToString());
                    Session["OpeningLoose"] = OpenLoose.ToString();
                }
                else
                {
                    Session["OpeningLoose"] = 0;
                }



                // If quantity and rate are already filled, the amount is recomputed at once, for
                // example 3 × 20 = 60.
                if (txtQuantity.Text != "" && txtRate.Text != "")
                {
                    double Qty = Convert.ToDouble(txtQuantity.Text.Trim());
                    double Rate = Convert.ToDouble(txtRate.Text.Trim());

                    txtAmount.Text = System.Convert.ToString(Qty * Rate);
                }


            }
            else
            {
                // When the second lookup finds nothing, the quantity and amount are cleared so no
                // amount is left for an unknown product.
                txtQuantity.Text = "";
                txtAmount.Text = "";
            }


            txtQuantity.Focus();

        }

        protected void txtDate_TextChanged(object sender, EventArgs e)
        {

        }

        protected void txtDisc_TextChanged(object sender, EventArgs e)
        {
        }




        /// <summary>
        /// Hides the popup and stops Page_Load from reopening it. There is no redirect, so view
        /// state and the grid lines are kept.
        /// </summary>
        protected void btnCancel1_Click(object sender, EventArgs e)
        {
            ModalPopupExtender2.Hide();
            HiddenField2.Value = "XYZ";
        }

        protected void txtProductID_TextChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();
        }






        protected void txtDiscAmount_TextChanged(object sender, EventArgs e)
        {

        }

        protected void txtLoose_TextChanged(object sender, EventArgs e)
        {
        }

        protected void btnCancel1_Click1(object sender, EventArgs e)
        {

        }



        protected void Pay_CheckedChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Clears the search box and message and reloads the full branch list.
        /// </summary>
        protected void btnreset_Click1(object sender, EventArgs e)
        {
            lblError1.Text = "";
            txtInwardsIdSearch.Text = "";
            InitialDetails();
        }
    }
}
