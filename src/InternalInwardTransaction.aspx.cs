/*
 * Records stock moved from one branch to another. A master grid lists saved transfers, and a popup
 * holds an editable product grid bound to a 14-column DataTable kept in ViewState["Minus"].
 * Text-change handlers look each product up by code through InternalInwardTransactionClass, fill
 * in its name, balance stock and the From and To opening and closing figures, then copy every
 * row's text boxes back into that table before rebinding. Saving runs RowDelete, then
 * ValidationForAddition, then update() when editing, then FinalSaveGvProduct, which recomputes
 * each row, and finally FinalSaveTansaction. The popup stays open across postbacks because
 * lbAddRec_Click sets HiddenField2 to "ABC", which Page_Load checks, and because most handlers
 * call ModalPopupExtender2.Show() themselves.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Data.SqlClient;
using System.Collections.Generic;
using LorvaFenLib;


namespace LorvaFen
{
    public partial class InternalInwardTransaction : System.Web.UI.Page
    {
        /// <summary>
        /// The fields marked static are shared by every request and every user in the application,
        /// not per page instance. Those kept in ViewState belong to this user's page; the others are
        /// rebuilt on each postback.
        /// </summary>
        DataTable dt = new DataTable();
        /// <summary>
        /// Working table behind gvProducts. CreateTable gives it its columns. Between postbacks it
        /// lives in ViewState["Minus"], so handlers reload it from there before use, and
        /// gvProducts_RowDataBound reads this field to fill the row text boxes.
        /// </summary>
        DataTable dtTemp = new DataTable();
        double Total = 0;
        /// <summary>
        /// Rows currently shown in GvMaster. They are kept in ViewState so GvMaster_Sorting can
        /// sort them in memory on a later postback without running another query.
        /// </summary>
        DataTable dtblGV { get { return (DataTable)ViewState["dtblGV"]; } set { ViewState["dtblGV"] = value; } }
        InternalInwardTransactionClass objintinwclass = new InternalInwardTransactionClass();
        int InwStock;
        int IntInwStock;
        int TotStock;
        int NewQuantity;
        int OldBalStock;
        int OldQuantity;
        DataTable dtblGvMaster, dtblDetails, dbGvTran, dbGvMaster;
        /// <summary>
        /// Copy of the saved rows loaded by btnEdit_Click. It stays in ViewState until
        /// btnSave_Click removes its ProductCode and ProductName columns and passes it to update().
        /// </summary>
        DataTable dttempEdit { get { return (DataTable)ViewState["dttempEdit"]; } set { ViewState["dttempEdit"] = value; } }
        static SqlCommand cmdGV;
        static string strFilterOptions;
        static string flgAED;
        static string ID;
        double TotalAmount, Transport, Tax;
        double Taxtotal, LableValueTax;
        double NetAmt, NetAmount, NetPrice;
        /// <summary>
        /// flgSortDir is written by ConvertSortDirectionToSql and read by GvMaster_Sorting to
        /// choose the opposite direction on the next sort.
        /// </summary>
        static bool flgSortDir, flgTextCase;
        static double ClosingQtyfrm, ClosingLoosefrm;
        /// <summary>
        /// Backed by ViewState so a figure read in one postback is still there in the next. A
        /// missing key reads as 0, so a fresh page starts every figure at 0.
        /// </summary>
        double OpeningQtyfrm { get { return ViewState["OpeningQtyfrm"] == null ? 0 : (double)ViewState["OpeningQtyfrm"]; } set { ViewState["OpeningQtyfrm"] = value; } }
        double OpeningLoosefrm { get { return ViewState["OpeningLoosefrm"] == null ? 0 : (double)ViewState["OpeningLoosefrm"]; } set { ViewState["OpeningLoosefrm"] = value; } }
        static double CurrentLooseTo;
        /// <summary>
        /// Last quantity parsed from the grid. Handlers that skip parsing leave it unchanged, so
        /// later arithmetic can use the quantity from an earlier postback.
        /// </summary>
        double CurrentQtyfrm { get { return ViewState["CurrentQtyfrm"] == null ? 0 : (double)ViewState["CurrentQtyfrm"]; } set { ViewState["CurrentQtyfrm"] = value; } }
        double OpeningLooseto { get { return ViewState["OpeningLooseto"] == null ? 0 : (double)ViewState["OpeningLooseto"]; } set { ViewState["OpeningLooseto"] = value; } }
        double OpeningQtyTo { get { return ViewState["OpeningQtyTo"] == null ? 0 : (double)ViewState["OpeningQtyTo"]; } set { ViewState["OpeningQtyTo"] = value; } }
        static double ClosingQtyTo, ClosingLooseTo;
        /// <summary>
        /// Holds 'N' when ValidationForAddition found no problem and 'Y' when any check failed.
        /// </summary>
        char valid;

        /// <summary>
        /// Typed access to the master page, so btnSave_Click can look up the master's lbUser label.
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
            // Response.Redirect(string) ends the response, so a request without a user id in
            // Session never reaches the code below.
            if (Session["UserId"] == null)
            {
                Response.Redirect("Login.aspx");
            }

            // HiddenField2 holds "ABC" from lbAddRec_Click until cancel or close sets "XYZ".
            // Showing the popup here keeps it open on postbacks from controls whose handlers don't
            // call Show themselves.
            if (HiddenField2.Value == "ABC")
                ModalPopupExtender2.Show();

            // Dropdowns and grids are filled only on first load. On postbacks their items and
            // selections come back from ViewState.
            if (!IsPostBack)
            {
                txtDate.Text = DateTime.Now.ToShortDateString();
                btnCancel.Visible = false;
                // InitialDetails binds GvMaster before FillDPD runs. FillDPD calls SetPageSize,
                // which reads GvMaster.PageCount, so this order gives the page dropdown real
                // pages.
                InitialDetails();
                FillDPD();
                GetBranchTo();
                GetBranchFrom();
            }
        }
       
        public void InitialDetails()
        {
            //Fill Grid View With All Inward Master Details
            try
            {
                // A missing BranchID in Session throws at ToString. The catch writes the message
                // straight into the response instead of a label.
                lblBranchId.Text = Session["BranchID"].ToString().Trim();
                objintinwclass.LblBranchId = lblBranchId.Text.ToString().Trim();
                // The result is stored in dtblGV as well as bound, so GvMaster_Sorting can reorder
                // the same rows later.
                dtblGV = objintinwclass.InitialDetails();
                GvMaster.DataSource = dtblGV;
                GvMaster.DataBind();
                SetPageSize();
            }
            catch (Exception ex)
            {
                Response.Write(ex.Message.ToString());
            }
        }
        public void ValidationForCheckTransaction()
        {
            // Reads the saved transaction rows for the invoice number in lblInwardsId. When there
            // are none, it shows the message popup and calls the client ErrorMessage function with
            // 0.
            objintinwclass.LblInvNo = lblInwardsId.Text;
            dbGvTran = objintinwclass.GridDataTransaction();
            if (dbGvTran.Rows.Count == 0)
            {
                lblheader.Text = "Message";
                lblMessage.Text = "Please Fill Atleast One Product Record!";
                ModalPopupExtenderMsg.Show();
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "Script", "ErrorMessage('" + 0 + "');", true);
            }
        }
        //-------------------------------------------------------------------		
        //Working with the  dropdown list.
        //-------------------------------------------------------------------
        protected void GetBranchFrom()
        {
            // Both branch dropdowns are filled from GetBranchName. BranchName is shown and
            // BranchID is the value passed to the data class as DpdfromDate or DpdTo.
            dt = objintinwclass.GetBranchName();
            dpdfromDate.DataSource = dt;
            dpdfromDate.DataTextField = "BranchName";
            dpdfromDate.DataValueField = "BranchID";
            dpdfromDate.DataBind();
            // The "Select" entry is inserted after DataBind, so it sits at index 0 with value "0".
            // ValidationForAddition rejects a save while either dropdown's selected text is still
            // "Select".
            dpdfromDate.Items.Insert(0, new System.Web.UI.WebControls.ListItem("Select", "0"));
     
        }
        protected void GetBranchTo()
        {
            dt = objintinwclass.GetBranchName();
            dpdTo.DataSource = dt;
            dpdTo.DataTextField = "BranchName";
            dpdTo.DataValueField = "BranchID";
            dpdTo.DataBind();
            dpdTo.Items.Insert(0, new System.Web.UI.WebControls.ListItem("Select", "0"));
        }
//-------------------------------------------------------------------------		
  // To Add a new  row in  the Grid View or Delete a row in Grid View
//------------------------------------------------------------------		
        public void RowDelete()
        {
            // Works on the ViewState table, not on the posted boxes. With two or more rows, a last
            // row whose ProductID (column 1) is blank is removed and the grid is rebound. A single
            // row is never removed, and only the last row is checked, so at most one blank row
            // goes per call. If ViewState["Minus"] is absent, dtTemp is null and the Rows access
            // throws.
            dtTemp = this.ViewState["Minus"] as DataTable;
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
        public void AddNewRow()
        {


            // Rebuilds the ViewState table from the posted text boxes, so edits typed since the
            // last bind are kept. It then appends one empty row and rebinds, so the grid grows by
            // exactly one row.
            dtTemp = this.ViewState["Minus"] as DataTable;
            dtTemp.Rows.Clear();
            foreach (GridViewRow gvRow in gvProducts.Rows)
            {
                TextBox txtProductID = gvRow.FindControl("txtProductID") as TextBox;
                TextBox txtProductCode = gvRow.FindControl("txtProductCode") as TextBox;
                TextBox txtProductName = gvRow.FindControl("txtProductName") as TextBox;
                TextBox txtBalStock = gvRow.FindControl("txtBalStock") as TextBox;
                TextBox txtQuantity = gvRow.FindControl("txtQuantity") as TextBox;

                TextBox txtOpeningQtyfrm = gvRow.FindControl("txtOpeningQtyfrm") as TextBox;
                TextBox txtOpeningLoosefrm = gvRow.FindControl("txtOpeningLoosefrm") as TextBox;
                TextBox txtClosingQtyfrm = gvRow.FindControl("txtClosingQtyfrm") as TextBox;
                TextBox txtClosingLoosefrm = gvRow.FindControl("txtClosingLoosefrm") as TextBox;
                TextBox txtOpeningQtyTo = gvRow.FindControl("txtOpeningQtyTo") as TextBox;
                TextBox txtOpeningLooseto = gvRow.FindControl("txtOpeningLooseto") as TextBox;
                TextBox txtClosingQtyto = gvRow.FindControl("txtClosingQtyto") as TextBox;
                TextBox txtClosingLooseto = gvRow.FindControl("txtClosingLooseto") as TextBox;

                // Values are added by position, so their order must match CreateTable's 14
                // columns: invoice id, product id, code, name, balance stock, quantity, then the
                // four From figures and the four To figures.
                dtTemp.Rows.Add(lblInwardsId.Text.ToString().Trim(), txtProductID.Text.ToString(),
                                txtProductCode.Text.ToString(), txtProductName.Text.ToString().Trim(),
                                 txtBalStock.Text.Trim(), txtQuantity.Text.ToString().Trim(),
                                 txtOpeningQtyfrm.Text.Trim(), txtOpeningLoosefrm.Text.Trim(), txtClosingQtyfrm.Text.Trim(),
                                 txtClosingLoosefrm.Text.Trim(), txtOpeningQtyTo.Text.Trim(), txtOpeningLooseto.Text.Trim(),
                                 txtClosingQtyto.Text.Trim(), txtClosingLooseto.Text.Trim());
            }

            // This empty row is where the user enters the next product. RowDelete drops it again
            // before a save, as long as its product id is still blank.
            dtTemp.Rows.Add("", "", "", "", "", "", "", "", "", "", "", "", "", "");
            this.ViewState["Minus"] = dtTemp;
            gvProducts.DataSource = dtTemp;
            gvProducts.DataBind();

        }
//-----------------------------------
//  To  Get The Product Code from The Database For AutoExtender
//-----------------------------------
        [System.Web.Services.WebMethod]
        [System.Web.Script.Services.ScriptMethod]
        public static List<string> GetProductCode(string prefixText)
        {
            // A static web method for the autocomplete extender has no page instance, so it builds
            // its own InwardsTransactionClass instead of using objintinwclass. It returns the
            // first column of each matching row in query order, and an empty list when nothing
            // matches.
            InwardsTransactionClass objInwardsTransactionClass = new InwardsTransactionClass();
            objInwardsTransactionClass.TxtProductCode = prefixText;
            DataTable dt = objInwardsTransactionClass.GetProductCode();
            List<string> list = new List<string>();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                list.Add(dt.Rows[i][0].ToString());
            }

            return list;
        }

        protected void txtDate_TextChanged(object sender, EventArgs e)
        {
        }
        
        //--------------------------------		
        //When the quantity changes, the product name and the opening and closing stock
        //of both branches are filled and a new row is added to the grid view
        //-------------------------------- 
    		
        protected void txtQuantity_TextChanged(object sender, EventArgs e) 
        {
            // Shown first so the popup stays open even when a lookup below throws and the catch
            // handles it.
            ModalPopupExtender2.Show();
        	try 
        	{
                objintinwclass.DpdfromDate = dpdfromDate.SelectedValue.Trim();
                // The sender's NamingContainer is the grid row being edited, so only that row's
                // boxes are read and written. Other rows are only re-saved into the table further
                // down.
                TextBox txt = (TextBox)sender;
                GridViewRow row = (GridViewRow)txt.NamingContainer;
                TextBox txtProductIDCol = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtProductID");
                TextBox txtProductCodeCol = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtProductCode");
                TextBox txtProductNameCol = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtProductName");
                TextBox txtBalStockCol = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtBalStock");
                TextBox txtQuantityCol = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtQuantity");

                TextBox txtOpeningQtyfrm = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtOpeningQtyfrm");
                TextBox txtOpeningLoosefrm = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtOpeningLoosefrm");
                TextBox txtClosingQtyfrm = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtClosingQtyfrm");
                TextBox txtClosingLoosefrm = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtClosingLoosefrm");

                TextBox txtOpeningQtyTo = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtOpeningQtyTo");
                TextBox txtOpeningLooseto = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtOpeningLooseto");
                TextBox txtClosingQtyto = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtClosingQtyto");
                TextBox txtClosingLooseto = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtClosingLooseto");

               


                // Product id and name are looked up again from the code. For an unknown code the
                // name is cleared, but the id box keeps whatever it held before.
                objintinwclass.TxtProductCode = txtProductCodeCol.Text.Trim();
                DataTable dtProductDetails = objintinwclass.GetProductNameByCode();

                if (dtProductDetails.Rows.Count > 0)
                {
                    txtProductIDCol.Text = dtProductDetails.Rows[0][0].ToString().Trim();
                    txtProductNameCol.Text = dtProductDetails.Rows[0][1].ToString().Trim();
                }
                else
                {
                    txtProductNameCol.Text = "";
                }

                objintinwclass.TxtProductCode = txtProductCodeCol.Text.Trim();
                objintinwclass.DpdfromDate = dpdfromDate.SelectedValue.ToString().Trim();
                DataTable dbCheckAvailStockFrom = objintinwclass.GetProductDataInt();
                // DpdTo is set here, after the From lookup but before GetProductDataIntTo reads
                // it.
                objintinwclass.DpdTo = dpdTo.SelectedValue.ToString().Trim(); 

                // The From-branch opening figures are only updated when a stock row exists.
                // Otherwise the fields keep the values left by this user's earlier request.
                if (dbCheckAvailStockFrom.Rows.Count > 0)
                {
                    // A blank column 2 keeps the previous OpeningQtyfrm. The parsed or kept value
                    // is also copied into Session as text.
                    if (dbCheckAvailStockFrom.Rows[0][2].ToString() != "")
                    {
                        OpeningQtyfrm = Convert.ToDouble(dbCheckAvailStockFrom.Rows[0][2].ToString());
                    }
                       
                    Session["OpeningQtyfrm"] = OpeningQtyfrm.ToString();

                    if (dbCheckAvailStockFrom.Rows[0][3].ToString() != "")
                    {
                        OpeningLoosefrm = Convert.ToDouble(dbCheckAvailStockFrom.Rows[0][3].ToString());
                    }
                    Session["OpeningLoosefrm"] = OpeningLoosefrm.ToString();

                    // A blank quantity leaves CurrentQtyfrm as it was, so the closing figures
                    // below then use the last quantity parsed on this page.
                    if (txtQuantityCol.Text.Trim() != "")
                    {
                        CurrentQtyfrm = Convert.ToDouble(txtQuantityCol.Text.Trim());//Quantity that entered in grid
                    }
                    // Loose counts pass through unchanged: both the opening and closing From loose
                    // boxes show the stored From loose value.
                    txtOpeningLoosefrm.Text = OpeningLoosefrm.ToString();
                    txtClosingLoosefrm.Text = OpeningLoosefrm.ToString();
                }
                DataTable dbCheckAvailStockTo = objintinwclass.GetProductDataIntTo();
                // Without a To stock row, OpeningQtyTo keeps its ViewState value, which is 0 on a
                // fresh page.
                if (dbCheckAvailStockTo.Rows.Count > 0)
                {
                    if (dbCheckAvailStockTo.Rows[0][2].ToString() != "")
                    {
                        OpeningQtyTo = Convert.ToDouble(dbCheckAvailStockTo.Rows[0][2].ToString());
                    }
                              
                    Session["OpeningQtyTo"] = OpeningQtyTo.ToString();
                }

                // The From closing is opening minus quantity. For example, opening 120 and
                // quantity 30 give 90, and a quantity above the opening gives a negative number.
                // This local hides the static field of the same name, so that field is not
                // changed.
                double ClosingQtyfrm = OpeningQtyfrm - CurrentQtyfrm;
                txtOpeningQtyfrm.Text = OpeningQtyfrm.ToString();
                txtClosingQtyfrm.Text = ClosingQtyfrm.ToString();
                if (dbCheckAvailStockFrom.Rows.Count > 0)
                {
                    // Replaces the closing loose text set above with column 3's stored text as it
                    // is. A blank stored value therefore shows as blank here rather than as the
                    // carried-over number.
                    txtClosingLoosefrm.Text = dbCheckAvailStockFrom.Rows[0][3].ToString();
                }

                if (dbCheckAvailStockTo.Rows.Count > 0)
                {
                    // The To opening box gets column 2's raw text, while the To closing below uses
                    // OpeningQtyTo, the parsed or carried-over number.
                    txtOpeningQtyTo.Text = dbCheckAvailStockTo.Rows[0][2].ToString();
                }

                // The To closing is opening plus quantity: To opening 40 and quantity 30 give 70.
                // Like the From figure, this local hides the static field.
                double ClosingQtyTo = OpeningQtyTo + CurrentQtyfrm;
                txtClosingQtyto.Text = ClosingQtyTo.ToString();

                // This handler never reads OpeningLooseto from the database. These boxes show its
                // ViewState value, last set by txtProductCode_TextChanged or FinalSaveGvProduct,
                // or 0 on a fresh page.
                txtOpeningLooseto.Text = OpeningLooseto.ToString();
                txtClosingLooseto.Text = OpeningLooseto.ToString();

               
            }
            catch (Exception ex)
            {
                // A lost session is sent to the login page. Otherwise the error text goes to
                // lblError1, and the code after the catch still runs.
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
                
            }

             // Runs even when a lookup above failed. It copies every row's current box text back
             // into the ViewState table so the next rebind keeps it.
             dtTemp = this.ViewState["Minus"] as DataTable;
            //Created A table to store the entire gridview row column information into datatable  
            dtTemp.Rows.Clear();
            foreach (GridViewRow gvRow in gvProducts.Rows)
            {
                TextBox txtProductID = gvRow.FindControl("txtProductID") as TextBox;
                TextBox txtProductCode = gvRow.FindControl("txtProductCode") as TextBox;
                TextBox txtProductName = gvRow.FindControl("txtProductName") as TextBox;
                TextBox txtBalStock = gvRow.FindControl("txtBalStock") as TextBox;
                TextBox txtQuantity = gvRow.FindControl("txtQuantity") as TextBox;

                TextBox txtOpeningQtyfrm = gvRow.FindControl("txtOpeningQtyfrm") as TextBox;
                TextBox txtOpeningLoosefrm = gvRow.FindControl("txtOpeningLoosefrm") as TextBox;
                TextBox txtClosingQtyfrm = gvRow.FindControl("txtClosingQtyfrm") as TextBox;
                TextBox txtClosingLoosefrm = gvRow.FindControl("txtClosingLoosefrm") as TextBox;
                TextBox txtOpeningQtyTo = gvRow.FindControl("txtOpeningQtyTo") as TextBox;
                TextBox txtOpeningLooseto = gvRow.FindControl("txtOpeningLooseto") as TextBox;
                TextBox txtClosingQtyto = gvRow.FindControl("txtClosingQtyto") as TextBox;
                TextBox txtClosingLooseto = gvRow.FindControl("txtClosingLooseto") as TextBox;

                dtTemp.Rows.Add(lblInwardsId.Text.ToString().Trim(), txtProductID.Text.ToString(),
                                txtProductCode.Text.ToString(), txtProductName.Text.ToString().Trim(),
                                 txtBalStock.Text.Trim(), txtQuantity.Text.ToString().Trim(),
                                 txtOpeningQtyfrm.Text.Trim(), txtOpeningLoosefrm.Text.Trim(), txtClosingQtyfrm.Text.Trim(),
                                 txtClosingLoosefrm.Text.Trim(), txtOpeningQtyTo.Text.Trim(), txtOpeningLooseto.Text.Trim(),
                                 txtClosingQtyto.Text.Trim(), txtClosingLooseto.Text.Trim());
            }
            this.ViewState["Minus"] = dtTemp;
            if (dtTemp.Rows[dtTemp.Rows.Count - 1][2] != "")
            {
                AddNewRow();
            }
        }

        // ----ADD button action-------------------------------		
                //To Add new Inward Transaction Record
        //    1. Clear the input field.
        //    2. Load The Branch to the DropDown list.
        //    3. Generate the new InwardID by Incremention.
        protected void lbAddRec_Click(object sender, EventArgs e)
        {                                   
            try
            {
                GetBranchFrom();
                GetBranchTo();
                ModalPopupExtender2.Show();
                // CreateTable adds columns to the dtTemp field, which is a new empty DataTable on
                // each request. It is called once here, so the column names are not added twice.
                CreateTable();
                HiddenField2.Value = "ABC";
                BlankFieldsInwardsMaster();
                // IdIncrement supplies the next invoice number. The label then carries it through
                // the popup's later postbacks and into the save.
                ID = objintinwclass.IdIncrement();
                lblInwardsId.Text = ID;//Invoice Number Creation at Time Of Adding User
                lblRecord.Text = "Add Record";
                lblEditId.Text = "";
                btnSave.Visible = true;
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        private string ConvertSortDirectionToSql(SortDirection sortDirection)
        {
            // Maps the enum to the keywords DataView.Sort accepts. It also records the direction
            // in flgSortDir, which GvMaster_Sorting reads to pick the opposite direction next
            // time.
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

        protected void FillDPD()
        {
            try
            {
                flgAED = "A";
                SetPageSize();
            
                // Adds 5, 10, … 50, ten choices in all, to the row-count dropdown. Page_Load calls
                // this on first load, and the items then persist in ViewState.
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
        protected void SetPageSize()
        {
            //Adjust the page size according to the selection.
            try
            {
                // Rebuilds the go-to-page dropdown as a blank entry followed by one item per
                // GvMaster page. For example, PageCount 3 gives "", "1", "2", "3". It must run
                // after GvMaster is bound, because PageCount comes from the last bind.
                dpdGTP.Items.Clear();
                dpdGTP.Items.Add("");
                for (int page = 1; page <= GvMaster.PageCount; page++)
                {
                    dpdGTP.Items.Add(page.ToString());
                }
                // Setting Text selects the item whose value matches, here the blank first entry.
                dpdGTP.Text = "";
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }

        }
// -------------------------------------		
        //column creation for Grid View
        //-------------------------------------	
        public void CreateTable()
        {
            // Defines the 14 text columns that the grid's boxes map to by position. It then adds
            // one blank row, binds it and stores the table as ViewState["Minus"]. Running it twice
            // on the same dtTemp instance would throw on the duplicate column names.
            dtTemp.Columns.Add("IntInwId");
            dtTemp.Columns.Add("ProductID");
            dtTemp.Columns.Add("ProductCode");
            dtTemp.Columns.Add("ProductName");
            dtTemp.Columns.Add("BalStock");
            dtTemp.Columns.Add("Quantity");

            dtTemp.Columns.Add("OpeningQtyFrm");
            dtTemp.Columns.Add("OpeningLooseFrm");
            dtTemp.Columns.Add("ClosingQtyFrm");
            dtTemp.Columns.Add("ClosingLooseFrm");
            dtTemp.Columns.Add("OpeningQtyTo");
            dtTemp.Columns.Add("OpeningLooseTo");
            dtTemp.Columns.Add("ClosingQtyTo");
            dtTemp.Columns.Add("ClosingLooseTo");

            dtTemp.Rows.Add("",
                                "",
                                "",
                                "",
                                "",
                                "",
                                 "",
                               "",
                               "",
                               "",
                               "",
                               "",
                               "",
                               "");
            gvProducts.DataSource = dtTemp;
            gvProducts.DataBind();
            this.ViewState["Minus"] = dtTemp;
        }
//--------------------------------
//    //To Fill The row textboxes from the temp table
//-----------------------------------
        protected void gvProducts_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            try
            {
                // Only data rows hold the text boxes, so header and footer rows are skipped.
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    TextBox txtProductID = (TextBox)e.Row.FindControl("txtProductID");
                    TextBox txtProductCode = (TextBox)e.Row.FindControl("txtProductCode");
                    TextBox txtProductName = (TextBox)e.Row.FindControl("txtProductName");
                    TextBox txtBalStock = (TextBox)e.Row.FindControl("txtBalStock");
                    TextBox txtQuantity = (TextBox)e.Row.FindControl("txtQuantity");

                    TextBox txtOpeningQtyfrm = (TextBox)e.Row.FindControl("txtOpeningQtyfrm");
                    TextBox txtOpeningLoosefrm = (TextBox)e.Row.FindControl("txtOpeningLoosefrm");
                    TextBox txtClosingQtyfrm = (TextBox)e.Row.FindControl("txtClosingQtyfrm");
                    TextBox txtClosingLoosefrm = (TextBox)e.Row.FindControl("txtClosingLoosefrm");
                    TextBox txtOpeningQtyTo = (TextBox)e.Row.FindControl("txtOpeningQtyTo");
                    TextBox txtOpeningLooseto = (TextBox)e.Row.FindControl("txtOpeningLooseto");
                    TextBox txtClosingQtyto = (TextBox)e.Row.FindControl("txtClosingQtyto");
                    TextBox txtClosingLooseto = (TextBox)e.Row.FindControl("txtClosingLooseto");
                    

                    // Fills each row's boxes from the dtTemp field by row index and column
                    // position, so dtTemp must be the table just bound, in CreateTable's column
                    // order. If a row index runs past the table or a box is missing, the exception
                    // is caught and ignored, and the row keeps what binding gave it.
                    if (dtTemp != null)
                    {
                        if (dtTemp.Rows.Count > 0)
                        {
                            txtProductID.Text = dtTemp.Rows[e.Row.RowIndex][1].ToString();
                            txtProductCode.Text = dtTemp.Rows[e.Row.RowIndex][2].ToString();
                            txtProductName.Text = dtTemp.Rows[e.Row.RowIndex][3].ToString();
                            txtBalStock.Text = dtTemp.Rows[e.Row.RowIndex][4].ToString();
                            txtQuantity.Text = dtTemp.Rows[e.Row.RowIndex][5].ToString();

                            txtOpeningQtyfrm.Text = dtTemp.Rows[e.Row.RowIndex][6].ToString();
                            txtOpeningLoosefrm.Text = dtTemp.Rows[e.Row.RowIndex][7].ToString();
                            txtClosingQtyfrm.Text = dtTemp.Rows[e.Row.RowIndex][8].ToString();
                            txtClosingLoosefrm.Text = dtTemp.Rows[e.Row.RowIndex][9].ToString();

                            txtOpeningQtyTo.Text = dtTemp.Rows[e.Row.RowIndex][10].ToString();
                            txtOpeningLooseto.Text = dtTemp.Rows[e.Row.RowIndex][11].ToString();
                            txtClosingQtyto.Text = dtTemp.Rows[e.Row.RowIndex][12].ToString();
                            txtClosingLooseto.Text = dtTemp.Rows[e.Row.RowIndex][13].ToString();

                        }
                    }

                }
            }
            catch (Exception ex)
            {
            }
        }
        public void CheckFromToBranchSame()
        {
           
        }
        //--------------------------------		
        //To Check If User Enter the Same Product Code Again  
        //--------------------------------
        public char DuplicateProductCode()
        {
            // Compares every row's trimmed code with every other row's, and any match sets 'Y'.
            // The break only leaves the inner loop, so the outer loop runs on but cannot reset the
            // flag. Two blank codes also match, so two empty rows give 'Y'.
            char flgSame = 'N';
            foreach (GridViewRow gvRowOne in gvProducts.Rows)
            {
                TextBox txtGvCodeOne = (TextBox)gvProducts.Rows[gvRowOne.RowIndex].FindControl("txtProductCode");
                foreach (GridViewRow gvRowTwo in gvProducts.Rows)
                {
                    TextBox txtGvCodeTwo = (TextBox)gvProducts.Rows[gvRowTwo.RowIndex].FindControl("txtProductCode");
                    if (txtGvCodeOne.Text.Trim() == txtGvCodeTwo.Text.Trim() && gvRowTwo != gvRowOne)
                    {
                        flgSame = 'Y';
                        break;
                    }
                }
            }
            if (flgSame == 'Y') return 'Y';
            else return 'N';
        }
        //-------------------------------------		
        //To Check Validation of prdoct existance in the master table
        //-------------------------------------
        public char CheckExisting()
        {
            // Returns 'Y' at the first row whose code objintinwclass.CheckExisting reports as 'N',
            // so 'Y' here means at least one code was not found. An empty grid returns 'N'.
            // TxtProductCode is left holding the last code checked.
            char flgexist = 'N';
            DataTable dt = new DataTable();
            foreach (GridViewRow gvRowOne in gvProducts.Rows)
            {
                TextBox txtGvCodeOne = (TextBox)gvProducts.Rows[gvRowOne.RowIndex].FindControl("txtProductCode");
                objintinwclass.TxtProductCode = txtGvCodeOne.Text.Trim();

                if (objintinwclass.CheckExisting() == 'N')
                {
                    flgexist = 'Y';
                    break;
                }

            }
            if (flgexist == 'Y') return 'Y';
            else return 'N';


        }
        //---------------------------------
        // To Check the validation of Quantity TextBox
        //---------------------------------
        public char CheckQuantity()
        {
            // Gives 'Y' when any row's quantity is blank or is not an int, and the first failing
            // row stops the loop. For example, "12" passes while "12.5" and "abc" fail.
            char flgQuantity = 'N';
            DataTable dt = new DataTable();
            foreach (GridViewRow gvRowOne in gvProducts.Rows)
            {
                TextBox txtQuantityCol = (TextBox)gvProducts.Rows[gvRowOne.RowIndex].FindControl("txtQuantity");
                // The quantity moves whole units of stock, so it must be a whole number.
                if (txtQuantityCol.Text.Trim() == "" || !int.TryParse(txtQuantityCol.Text, out _))
                {
                    flgQuantity = 'Y';
                    break;
                }

            }
            if (flgQuantity == 'Y') return 'Y';
            else return 'N';
        }
        //----------------------------------
        //To Check the Balnace is greater than Quantity
        //----------------------------------
        public char CheckBalanceIsGreater()
        {
            // ValidationForAddition runs this after CheckQuantity, so quantities already parse.
            // Balance stock is not checked first, and a blank or non-integer balance makes
            // Convert.ToInt32 throw, which escapes btnSave_Click because validation sits outside
            // its try. Quantity 30 against balance 25 gives 'Y', while equal values pass.
            char flgcheck = 'N';
            foreach (GridViewRow gvRowOne in gvProducts.Rows)
            {
                TextBox txtQuantityCol = (TextBox)gvProducts.Rows[gvRowOne.RowIndex].FindControl("txtQuantity");

                TextBox txtBalStockCol = (TextBox)gvProducts.Rows[gvRowOne.RowIndex].FindControl("txtBalStock");

                if (Convert.ToInt32(txtQuantityCol.Text) > Convert.ToInt32(txtBalStockCol.Text))
                {
                    flgcheck = 'Y';
                    break;
                }
            }
            if (flgcheck == 'Y') return 'Y';
            else return 'N';
        }
//--------------------------------
//    // Validation For Grid View Records
//-----------------------------------
        public char ValidationForAddition()
        {
            // Checks run in this order, and the first failure sets lblError and returns 'Y'. 'N'
            // means every check passed. Quantity format is confirmed before the numeric balance
            // comparison, which relies on it.
            if (!(gvProducts.Rows.Count >= 1))
            {
                lblError.Text = "Please fill atleast One Product Information";                
                return 'Y';
            }
            else if (dpdfromDate.SelectedItem.Text=="Select")
            {
                lblError.Text = "Please Select FromBranch!";
                return 'Y';
            }
            else if (dpdTo.SelectedItem.Text=="Select")
            {
                lblError.Text = "Please Select ToBranch!";
                return 'Y';
            }
            else if (DuplicateProductCode() == 'Y')
            {
                lblError.Text = "Duplicate Product Code Not Allowed In Same Transaction!";
                return 'Y';
            }
            else if (CheckExisting() == 'Y')
            {
                lblError.Text = "Product Code Not Valid!";
                return 'Y';

            }
            else if (CheckQuantity() == 'Y')
            {
                lblError.Text = "Please Fill The Quantity!";
                return 'Y';

            }
            else if (CheckBalanceIsGreater() == 'Y')
            {
                lblError.Text = "Quantity Should Less than Balance Stock!";
                return 'Y';
            }
            else if (dpdfromDate.SelectedItem.Text == dpdTo.SelectedItem.Text)
            {
                lblError.Text = "From Branch And To Branch Should Not Be Same!";
                return 'Y';
            }
            else
                return 'N';


        }
        public void MessageForDeleteRecord()
        {
            lblheader.Text = "Message";
            lblMessage.Text = "Record Deleted Succesfully!";
            ModalPopupExtenderMsg.Show();
            // Registers a client call to ErrorMessage('1') under the key "Script", the same key
            // the other message methods use. A page emits only the first block registered for a
            // given type and key, so if two of these run in one request, only the first message
            // script is emitted.
            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "Script", "ErrorMessage('" + 1 + "');", true);
        }
        protected void btnSave_Click(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();
            // Run before validation so the trailing blank entry row is not checked as a product.
            RowDelete();//to Delete the row if empty
            valid = ValidationForAddition();

            // The user id is found from the name shown on the master page's lbUser label. An empty
            // lookup result makes Rows[0] throw, and this runs outside any try.
            Label lblUser = Master.FindControl("lbUser") as Label;
            string MyName = lblUser.Text;
            //Get User ID From User Name
            objintinwclass.UserName = MyName.ToString();
            DataTable dtblUsername = objintinwclass.GetUserId();
            lblUserID.Text = dtblUsername.Rows[0][0].ToString();

            
            if (valid == 'N')
            {
                //If User Is Editing A Record, Update The Stock Of The Old Record First
                if (lblheader.Text == "E")
                {
                    // lblheader doubles as the edit flag: btnEdit_Click sets it to "E", and the
                    // message methods overwrite it with "Message". The two columns are removed
                    // from the copy before it goes to update().
                    dttempEdit.Columns.Remove("ProductCode");
                    dttempEdit.Columns.Remove("ProductName");
                    objintinwclass.DttempEdit = dttempEdit;
                    objintinwclass.DpdfromDate = dpdfromDate.SelectedValue.Trim();
                    objintinwclass.DpdTo = dpdTo.SelectedValue.Trim();
                    objintinwclass.LblInvNo = lblInwardsId.Text.Trim();
                    objintinwclass.LblBranchId = lblBranchId.Text.ToString().Trim();
                    objintinwclass.update();
                    // Resetting lblheader makes a later save from the same popup go straight to
                    // the insert path.
                    dttempEdit.Clear();
                    lblheader.Text = "";
                }
                try
                {
                    lblBranchId.Text = Session["BranchID"].ToString().Trim();
                    objintinwclass.LblInvNo = lblInwardsId.Text.ToString().Trim();
                    objintinwclass.LblBranchId = lblBranchId.Text.ToString().Trim();
                    objintinwclass.TxtDate = txtDate.Text.ToString().Trim();
                    objintinwclass.LblUserId = Convert.ToInt32(lblUserID.Text);
                    objintinwclass.DpdfromDate = dpdfromDate.SelectedValue.Trim();
                    objintinwclass.DpdTo = dpdTo.SelectedValue.Trim();
                    objintinwclass.LblBranchId = lblBranchId.Text.ToString().Trim();
                    lblluser.Text = Session["UserID"].ToString().Trim();
                    objintinwclass.Luser = lblluser.Text.Trim();

                    //Insert Records Into Inward Transaction Table
                    FinalSaveGvProduct();
                    // Reads the table FinalSaveGvProduct stored just before, so these two calls
                    // must stay in this order.
                    FinalSaveTansaction();
                    MessageForSaveRecord();
                    Session["FlgPayments"] = "Y";
                    Session["InwardsId"] = lblInwardsId.Text.Trim();
                    BlankFieldsInwardsMaster();
                    ModalPopupExtender2.Hide();
                    HiddenField2.Value = "XYZ";
                    // The redirect starts a new request for the page, which closes the popup and
                    // lets Page_Load's first-load branch rebind the master grid.
                    Response.Redirect("InternalInwardTransaction.aspx");
                    lblError1.Text = "Record Added Succesfully";
                    BindGvMaster();
                }
                catch (Exception ex)
                {
                    lblError1.Text = ex.Message;
                }

            }
        }

        public void BindGvMaster()
        {
            // Binds GvMaster to GridDataMaster for the current invoice number. dtblGV is not
            // updated, so a later sort works on the rows stored before this call.
            objintinwclass.LblInvNo = lblInwardsId.Text.Trim();
            dbGvMaster = objintinwclass.GridDataMaster();
            GvMaster.DataSource = dbGvMaster;
            GvMaster.DataBind();
        }
        /// <summary>
        /// For each grid row, this re-reads both branches' stock for the product, recomputes
        /// opening and closing quantities, and writes the result into ViewState["Minus"] without
        /// the code and name columns. An exception is passed on to btnSave_Click, which shows it and
        /// saves nothing.
        /// </summary>
        public void FinalSaveGvProduct()
        {
            //To Insert Records Which Has Been Entered Into Group By Table
            try
            {
               
                // The table is cleared and refilled from the posted boxes. Rows removed by
                // RowDelete or ImgBtnDelete_Click are therefore already gone.
                dtTemp = (DataTable)this.ViewState["Minus"];
                //Created A table to store the entire gridview row column information into datatable
              
                dtTemp.Rows.Clear();
               
                   foreach (GridViewRow gvRowDp in gvProducts.Rows)
                    {
                        TextBox txtProductID = (TextBox)gvProducts.Rows[gvRowDp.RowIndex].FindControl("txtProductID");
                        TextBox txtProductCode = (TextBox)gvProducts.Rows[gvRowDp.RowIndex].FindControl("txtProductCode");
                        TextBox txtProductName = (TextBox)gvProducts.Rows[gvRowDp.RowIndex].FindControl("txtProductName");
                        TextBox txtBalStockCol = (TextBox)gvProducts.Rows[gvRowDp.RowIndex].FindControl("txtBalStock");
                        TextBox txtQuantityCol = (TextBox)gvProducts.Rows[gvRowDp.RowIndex].FindControl("txtQuantity");

                        TextBox txtOpeningQtyfrm = (TextBox)gvProducts.Rows[gvRowDp.RowIndex].FindControl("txtOpeningQtyfrm");
                        TextBox txtOpeningLoosefrm = (TextBox)gvProducts.Rows[gvRowDp.RowIndex].FindControl("txtOpeningLoosefrm");
                        TextBox txtClosingQtyfrm = (TextBox)gvProducts.Rows[gvRowDp.RowIndex].FindControl("txtClosingQtyfrm");
                        TextBox txtClosingLoosefrm = (TextBox)gvProducts.Rows[gvRowDp.RowIndex].FindControl("txtClosingLoosefrm");

                        TextBox txtOpeningQtyTo = (TextBox)gvProducts.Rows[gvRowDp.RowIndex].FindControl("txtOpeningQtyTo");
                        TextBox txtOpeningLooseto = (TextBox)gvProducts.Rows[gvRowDp.RowIndex].FindControl("txtOpeningLooseto");
                        TextBox txtClosingQtyto = (TextBox)gvProducts.Rows[gvRowDp.RowIndex].FindControl("txtClosingQtyto");
                        TextBox txtClosingLooseto = (TextBox)gvProducts.Rows[gvRowDp.RowIndex].FindControl("txtClosingLooseto");


                        // DpdfromDate is set for each row. DpdTo still holds the value
                        // btnSave_Click set before calling this, and the To lookup below relies on
                        // it.
                        objintinwclass.TxtProductCode = txtProductCode.Text.Trim();
                        objintinwclass.DpdfromDate = dpdfromDate.SelectedValue.ToString().Trim();

                        DataTable dbCheckAvailStockFrom = objintinwclass.GetProductDataInt();

                        if (dbCheckAvailStockFrom.Rows.Count > 0)
                        {
                            OpeningQtyfrm = Convert.ToDouble(dbCheckAvailStockFrom.Rows[0][2].ToString());
                            Session["OpeningQtyfrm"] = OpeningQtyfrm.ToString();

                            OpeningLoosefrm = Convert.ToDouble(dbCheckAvailStockFrom.Rows[0][3].ToString());                            
                            Session["OpeningLoosefrm"] = OpeningLoosefrm.ToString();

                            // The quantity has already passed CheckQuantity in this request, so it
                            // parses.
                            CurrentQtyfrm = Convert.ToDouble(txtQuantityCol.Text.Trim());                                                        
                            txtOpeningLoosefrm.Text = OpeningLoosefrm.ToString();
                            txtClosingLoosefrm.Text = OpeningLoosefrm.ToString();
                         
                        }

                        DataTable dbCheckAvailStockTo = objintinwclass.GetProductDataIntTo();

                        // With no To stock row, OpeningQtyTo and OpeningLooseto keep the values
                        // left by the previous row or an earlier postback.
                        if (dbCheckAvailStockTo.Rows.Count > 0)
                        {
                            OpeningQtyTo = Convert.ToDouble(dbCheckAvailStockTo.Rows[0][2].ToString());
                            Session["OpeningQtyTo"] = OpeningQtyTo.ToString();

                            OpeningLooseto = Convert.ToDouble(dbCheckAvailStockTo.Rows[0][3].ToString());                           
                            txtOpeningLooseto.Text = OpeningLooseto.ToString();
                            txtClosingLooseto.Text = OpeningLooseto.ToString();

                        }

                        // Worked example: From opening 50 and quantity 8 give a From closing of
                        // 42. With a To opening of 10, the To closing below is 18.
                        double ClosingQtyfrm = OpeningQtyfrm - CurrentQtyfrm;
                        txtOpeningQtyfrm.Text = OpeningQtyfrm.ToString();
                        txtClosingQtyfrm.Text = ClosingQtyfrm.ToString();
                        // This reads row 0 whether or not the From lookup returned rows. It throws
                        // when that lookup is empty, and the save then stops.
                        txtClosingLoosefrm.Text = dbCheckAvailStockFrom.Rows[0][3].ToString();

                        double ClosingQtyTo = OpeningQtyTo + CurrentQtyfrm;
                        
                        txtOpeningQtyTo.Text = OpeningQtyTo.ToString();
                        txtClosingQtyto.Text = ClosingQtyTo.ToString();                        
                        OpeningLoosefrm = OpeningLooseto;                      
                        txtOpeningLooseto.Text = OpeningLooseto.ToString();
                        txtClosingLooseto.Text = OpeningLooseto.ToString();                       
                        

                        // All 14 values are added in CreateTable order. Code and name are dropped
                        // only after the loop, because rows are still added by position.
                        dtTemp.Rows.Add(lblInwardsId.Text.Trim(), txtProductID.Text.Trim(), txtProductCode.Text.Trim(), txtProductName.Text.Trim(), txtBalStockCol.Text.Trim(), txtQuantityCol.Text.Trim(),
                                       txtOpeningQtyfrm.Text.Trim(),txtOpeningLoosefrm.Text.Trim(), txtClosingQtyfrm.Text.Trim(),txtClosingLoosefrm.Text.Trim(), txtOpeningQtyTo.Text.Trim(), txtOpeningLooseto.Text.Trim(),
                                        txtClosingQtyto.Text.Trim(), txtClosingLooseto.Text.Trim());
                      
                    }


                   
                    // Removing the columns from the table itself leaves ViewState["Minus"] without
                    // ProductCode and ProductName, the form FinalSaveTansaction passes to
                    // AddInwardTransaction.
                    dtTemp.Columns.Remove("ProductCode");
                    dtTemp.Columns.Remove("ProductName");
                  
            }
            catch (Exception ex)
            {
                throw;
            }
            this.ViewState["Minus"] = dtTemp;
        }
        //-------------------------
        //  Message For Update Record
        //---------------------------
        public void MessageForUpdateRecord()
        {
            lblheader.Text = "Message";
            lblMessage.Text = "Record Update Succesfully!";
            ModalPopupExtenderMsg.Show();

            // Follows the same pattern as the other message methods, calling the client function
            // UpdateMessage1 with 1 under the shared "Script" key.
            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "Script", "UpdateMessage1('" + 1 + "');", true);
        }
//-------------------------		
        //Delete the transaction records of the current invoice
        //-------------------------		
        public void Delete_FirstTranRecord()
        {
            // Deletes by the invoice number in lblInwardsId. The returned count is kept in a local
            // and is not checked.
            objintinwclass.LblInvNo = lblInwardsId.Text.Trim();
            int delete = objintinwclass.DeleteTransactionRecordforEdit();
        }
//-------------------------------		
        //intialize class to save data in Transaction Table
        //-------------------------------
        public void FinalSaveTansaction()
        {
            // Sends whatever ViewState["Minus"] holds at the time. After FinalSaveGvProduct that
            // is the recomputed table without the code and name columns.
            objintinwclass.DtTempData = (DataTable)this.ViewState["Minus"];
            objintinwclass.AddInwardTransaction();
        }
        public void UpdateStockTable()
        {
        }
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            // Set before the try, so the next save treats the popup as an edit even if the loading
            // below fails.
            lblheader.Text = "E";
            // The dropdowns are rebound first because the branch names below are matched against
            // their item text.
            GetBranchFrom();
            GetBranchTo();
            try
            {
                lblRecord.Text = "Edit Record";
                ImageButton EditButton = sender as ImageButton;
                GridViewRow gvr = (GridViewRow)EditButton.NamingContainer;
                // Cells are read by position: 0 is the invoice id, 1 the date, 2 the From branch
                // name and 3 the To branch name, so GvMaster's column order must match.
                lblInwardsId.Text = gvr.Cells[0].Text.Trim();
                lblEditId.Text = lblInwardsId.Text;
                txtDate.Text = gvr.Cells[1].Text.Trim();
                // Empty GridView cells render as "&nbsp;", so it is removed before the branch name
                // is looked up. If the name is not found, IndexOf returns -1, which clears the
                // selection.
                dpdfromDate.SelectedIndex = dpdfromDate.Items.IndexOf(dpdfromDate.Items.FindByText(gvr.Cells[2].Text.Trim().Replace("&nbsp;", "")));
                dpdTo.SelectedIndex = dpdTo.Items.IndexOf(dpdTo.Items.FindByText(gvr.Cells[3].Text.Trim().Replace("&nbsp;", "")));
                
                objintinwclass.LblInvNo = lblInwardsId.Text.Trim();
                // The saved rows become both the grid source and dtTemp, which
                // gvProducts_RowDataBound reads to fill the boxes by column position.
                dtTemp = objintinwclass.GridDataTransaction();
                gvProducts.DataSource = dtTemp;
                gvProducts.DataBind();
                // DataTable.Copy is taken before AddNewRow changes the table, so dttempEdit holds
                // only the saved rows for btnSave_Click to hand to update().
                dttempEdit = dtTemp.Copy();
                this.ViewState["Minus"] = dtTemp;
                // AddNewRow reloads this table from ViewState, refills it from the boxes just
                // bound, and appends the blank entry row.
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
        protected void btnDelete_Click(object sender, EventArgs e)
        {            
            try
            {                
                ImageButton DeleteButton = sender as ImageButton;
                GridViewRow gvr = (GridViewRow)DeleteButton.NamingContainer;
                lblInwardsId.Text = gvr.Cells[0].Text.Trim();
                
                objintinwclass.LblInvNo = lblInwardsId.Text.Trim();
                // Only a positive affected-row count shows the message and reloads the master
                // grid. A count of zero leaves the page unchanged.
                int status = objintinwclass.DeleteMasterRecord();
                if (status > 0)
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
        protected void GvMaster_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        protected void GvMaster_Sorting(object sender, GridViewSortEventArgs e)
        {
            try
            {
                // Each sort reverses the direction stored by the last one, whatever direction the
                // GridView proposes: after an ascending sort the next is descending. The column
                // named in SortExpression then gets " DESC" appended, and dtblGV is sorted in
                // memory without a query.
                if (flgSortDir)
                    e.SortDirection = SortDirection.Descending;
                else
                    e.SortDirection = SortDirection.Ascending;

                DataView dv = new DataView(dtblGV);
                dv.Sort = e.SortExpression + " " + ConvertSortDirectionToSql(e.SortDirection);
                GvMaster.DataSource = dv;
                GvMaster.DataBind();
            }
            catch (Exception ex)
            {
                if (Session["UserId"] == null)
                    Response.Redirect("~/login.aspx", false);
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        //Inward Details Panel
        //-------------------------------------------------------------------------------------		
        //To Blanking the fields 
        //-------------------------------------------------------------------------------------		
        public void BlankFieldsInwardsMaster()
        {
            lblInwardsId.Text = "";
            // Changing SelectedItem.Text renames the selected list entry to "Select" but keeps its
            // value and the selection itself. A null SelectedItem, on an empty list, would throw.
            dpdfromDate.SelectedItem.Text = "Select";
            dpdTo.SelectedItem.Text = "Select";
           
        }
        public void MessageForSaveRecord()
        {
            lblheader.Text = "Message";
            lblMessage.Text = "Record Saved Succesfully!";
            ModalPopupExtenderMsg.Show();
            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "Script", "SaveMessage('" + 1 + "');", true);
        }
//Buttons Cancel and Close
//-------------------------------------------------------		
  // This Cancel button return back from the add inventory screen
//-------------------------------------------------------		
        protected void btnCancel1_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears the fields and closes the popup. Setting HiddenField2 to "XYZ" stops
                // Page_Load from reopening it on the next postback.
                BlankFieldsInwardsMaster();
                ModalPopupExtender2.Hide();
                HiddenField2.Value = "XYZ";
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
//---------------------------------------		
       // To Close the Add inventory column panel and return back	
//---------------------------------------		
        protected void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                flgAED = "A";
                               
                ModalPopupExtender2.Hide();
                // Unlike btnCancel1_Click, this leaves the popup's fields as they are.
                HiddenField2.Value = "XYZ";
            }
            catch (Exception ex)
            {
                if (Session["UserId"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
//-------------------------------------		
//Work On Textbox Changed
//-------------------------------------		
        protected void txtProductName_TextChanged(object sender, EventArgs e)
        {
            // Only keeps the popup open across the postback this box raises.
            ModalPopupExtender2.Show();
        }
    	protected void txtBalStock_TextChanged(object sender, EventArgs e) 
    	{
            ModalPopupExtender2.Show();        	
    	}
        //--------------------------------		
         //To Validate the Product Code TextBox Tetx Changed	
        //--------------------------------
        protected void txtProductCode_TextChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();
            try
            {
                // Both branch ids are set at the start, so both stock lookups below use the
                // current dropdown values.
                objintinwclass.DpdfromDate = dpdfromDate.SelectedValue.Trim();
                objintinwclass.DpdTo = dpdTo.SelectedValue.Trim();
                TextBox txt = (TextBox)sender;
                GridViewRow row = (GridViewRow)txt.NamingContainer;
                TextBox txtProductIDCol = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtProductID");
                TextBox txtProductCodeCol = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtProductCode");
                TextBox txtProductNameCol = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtProductName");
                TextBox txtBalStockCol = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtBalStock");
                TextBox txtQuantityCol = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtQuantity");

                TextBox txtOpeningQtyfrm = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtOpeningQtyfrm");
                TextBox txtOpeningLoosefrm = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtOpeningLoosefrm");
                TextBox txtClosingQtyfrm = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtClosingQtyfrm");
                TextBox txtClosingLoosefrm = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtClosingLoosefrm");

                TextBox txtOpeningQtyTo = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtOpeningQtyTo");
                TextBox txtOpeningLooseto = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtOpeningLooseto");
                TextBox txtClosingQtyto = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtClosingQtyto");
                TextBox txtClosingLooseto = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtClosingLooseto");

                objintinwclass.TxtProductCode = txtProductCodeCol.Text.Trim();
                DataTable dtProductDetails = objintinwclass.GetProductNameByCode();

                if (dtProductDetails.Rows.Count > 0)
                {
                    txtProductIDCol.Text = dtProductDetails.Rows[0][0].ToString().Trim();
                    txtProductNameCol.Text = dtProductDetails.Rows[0][1].ToString().Trim();
                }
                else
                {
                    txtProductNameCol.Text = "";
                }

                // Uses the id just looked up. For an unknown code the id box keeps its earlier
                // content, and that id is what is queried.
                objintinwclass.TxtProductID = txtProductIDCol.Text.Trim();

                DataTable dt = objintinwclass.GetProductStockIntInwTrans();
                //If No Record in Inter Inward Transaction then updating Balance Stock as Total Stock
                if (dt.Rows.Count == 0)
                {
                    IntInwStock = 0;
                    // TotStock is an instance field that starts at 0 on each request, and this
                    // handler never assigns it, so the box shows "0" here.
                    txtBalStockCol.Text = TotStock.ToString();
                }
                //else if There is a Record in Inter Inward Transaction 

                if (dt.Rows.Count > 0)
                {
                    // Convert.ToInt32 throws on text like "12.5", and the catch then shows the
                    // message in lblError1.
                    IntInwStock = Convert.ToInt32(dt.Rows[0][0].ToString());
                    txtBalStockCol.Text = IntInwStock.ToString();
                }

                DataTable dbCheckAvailStockFrom = objintinwclass.GetProductDataInt();
                DataTable dbCheckAvailStockTo = objintinwclass.GetProductDataIntTo();
                objintinwclass.DpdTo = dpdTo.SelectedValue.ToString().Trim();

                // Unlike txtQuantity_TextChanged, this handler reads the loose counts as well. The
                // To branch's stored loose value fills both To loose boxes and OpeningLooseto.
                if (dbCheckAvailStockTo.Rows.Count > 0)
                {
                    OpeningQtyTo = Convert.ToDouble(dbCheckAvailStockTo.Rows[0][2].ToString());
                    Session["OpeningQtyTo"] = OpeningQtyTo.ToString();

                    OpeningLooseto = Convert.ToDouble(dbCheckAvailStockTo.Rows[0][3].ToString());

                    txtOpeningLooseto.Text = OpeningLooseto.ToString();

                    txtClosingLooseto.Text = OpeningLooseto.ToString();
                }

                // The From quantity and loose values go only to Session here. The From boxes are
                // filled later by txtQuantity_TextChanged.
                if (dbCheckAvailStockFrom.Rows.Count > 0)
                {
                    double openingQtyFrom = Convert.ToDouble(dbCheckAvailStockFrom.Rows[0][2].ToString());
                    Session["OpeningQtyfrm"] = openingQtyFrom.ToString();

                    double openingLooseFrom = Convert.ToDouble(dbCheckAvailStockFrom.Rows[0][3].ToString());
                    Session["OpeningLoosefrm"] = openingLooseFrom.ToString();

                    double openingLooseTo = Convert.ToDouble(dbCheckAvailStockFrom.Rows[0][3].ToString());
                    Session["OpeningLooseto"] = openingLooseTo.ToString();

                    txtClosingLooseto.Text = openingLooseTo.ToString();
                }

                ModalPopupExtender2.Show();

                // Moves focus to the row's quantity box, which is the next value the user is
                // expected to enter.
                txtQuantityCol.Focus();


            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }


        }
        //--------------------------------		
        //NULL EVENT
        //--------------------------------		
        protected void gvProducts_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        protected void DropDownListFrom_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();
        }
        protected void DropDownListTo_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        protected void dpdTo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only keeps the popup open. The To branch is read when quantities change or the
            // record is saved.
            ModalPopupExtender2.Show();
        }
//----------------------------		
        // To Delete a row of Grid View
        // New ImageButton
//---------------------------		
        protected void ImgBtnDelete_Click(object sender, ImageClickEventArgs e)
        {
            // A one-row grid is left as it is, so this button never empties the grid.
            if (gvProducts.Rows.Count == 1)
            { }
            else
            {
                ModalPopupExtender2.Show();

                ImageButton DeleteButton = (ImageButton)sender;
                GridViewRow gvr = (GridViewRow)DeleteButton.NamingContainer;
                int rowid = gvr.RowIndex;
                if (this.ViewState["Minus"] != null)
                {
                    dtTemp = this.ViewState["Minus"] as DataTable;

                    // Removes by the clicked row's index from the ViewState table, not from the
                    // posted boxes. On rebind, text typed into other rows since the last bind is
                    // replaced by the stored values.
                    dtTemp.Rows.RemoveAt(rowid);
                    gvProducts.DataSource = dtTemp;
                    gvProducts.DataBind();
                }
            }

        } // To Add a row in Grid View
        // New ImageButtonPlus
        //-----------------------------		
        protected void ImgBtnPlus_Click(object sender, ImageClickEventArgs e)
        {
            ModalPopupExtender2.Show();           

            try
            {
                ImageButton PlusButton = (ImageButton)sender;
                GridViewRow gvr = (GridViewRow)PlusButton.NamingContainer;
                TextBox TxtProID = (TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtProductID");
                TextBox TxtProCode = (TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtProductCode");
                TextBox TxtProName = (TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtProductName");
                TextBox TxtBalStock = (TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtBalStock");
                TextBox TxtQuantity = (TextBox)gvProducts.Rows[gvr.RowIndex].FindControl("txtQuantity");

                // A row is added only when the clicked row's id, code, name, balance and quantity
                // are all filled. Otherwise a browser alert asks for them.
                if (TxtProID.Text.Trim() != "" && TxtProCode.Text.Trim() != "" && TxtProName.Text.Trim() != "" && TxtBalStock.Text.Trim() != "" && TxtQuantity.Text.Trim() != "")

                {
                    // With no stored table, CreateTable starts a fresh one-row grid instead of
                    // appending to it.
                    if (this.ViewState["Minus"] == null)
                    {
                        CreateTable();
                    }
                    else
                    {
                        dtTemp = this.ViewState["Minus"] as DataTable;
                        dtTemp.Rows.Clear();
                        foreach (GridViewRow gvRow in gvProducts.Rows)
                        {
                            TextBox txtProductID = gvRow.FindControl("txtProductID") as TextBox;
                            TextBox txtProductCode = gvRow.FindControl("txtProductCode") as TextBox;
                            TextBox txtProductName = gvRow.FindControl("txtProductName") as TextBox;
                            TextBox txtBalStock = gvRow.FindControl("txtBalStock") as TextBox;
                            TextBox txtQuantity = gvRow.FindControl("txtQuantity") as TextBox;

                            // Copies the first six columns of each posted row back into the table
                            // before the blank row is appended.
                            dtTemp.Rows.Add(lblInwardsId.Text.Trim(), txtProductID.Text.Trim(), txtProductCode.Text.Trim(), txtProductName.Text.Trim(), txtBalStock.Text.Trim(), txtQuantity.Text.Trim());
                        }
                        dtTemp.Rows.Add("", "", "", "", "", "");
                        this.ViewState["Minus"] = dtTemp;

                        gvProducts.DataSource = dtTemp;
                        gvProducts.DataBind();                        
                    }
                }
                else
                {
                    ScriptManager.RegisterStartupScript(this, this.GetType(), "", "alert('Please Fill The Details Of Current Row !');", true);
                }
            }
            catch (Exception ex)
            {
            }
        }
        //-------------------------------------------------------		
        //to Check code Avalibility And Update Balance Stock
        //-------------------------------------------------------		
        protected void dpdfromDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModalPopupExtender2.Show();
            // Changing the From branch refreshes each grid row's balance stock for the new branch.
            // The opening and closing figures are not recomputed here.
            objintinwclass.DpdfromDate = dpdfromDate.SelectedValue.Trim();

            foreach (GridViewRow row in gvProducts.Rows)
            {
                TextBox txtProductID = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtProductID");
                TextBox txtProductCode = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtProductCode");
                TextBox txtProductName = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtProductName");
                TextBox txtBalStockCol = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtBalStock");
                TextBox txtQuantityCol = (TextBox)gvProducts.Rows[row.RowIndex].FindControl("txtQuantity");

                objintinwclass.TxtProductCode = txtProductCode.Text.Trim();
                objintinwclass.TxtProductID = txtProductID.Text.Trim();
                // Uses the same rule as txtProductCode_TextChanged: the first column of
                // GetProductStockIntInwTrans when a row exists, otherwise TotStock.
                DataTable dt = objintinwclass.GetProductStockIntInwTrans();
                if (dt.Rows.Count == 0)
                {
                    IntInwStock = 0;
                    txtBalStockCol.Text = TotStock.ToString();
                }
                if (dt.Rows.Count > 0)
                {
                    IntInwStock = Convert.ToInt32(dt.Rows[0][0].ToString());
                    txtBalStockCol.Text = IntInwStock.ToString();
                }

            }

        }
        protected void btnSearch_Click(object sender, EventArgs e)//Search for Prodect Details
        {

            try
            {
                // The search results replace dtblGV, so a later sort orders the search results
                // rather than the full list loaded by InitialDetails.
                lblError.Text = "";
                objintinwclass.TxtInwardsIdSearch = txtInwardsIdSearch.Text.Trim();
                dtblGV = objintinwclass.SearchRecord();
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
    }
}
