/*
 * Code-behind for a page that lists the company record in a paged, sortable grid and adds, edits,
 * deletes and searches it through a CompanyMasterClass instance. Handlers copy text box values
 * into that object's properties, set its FAED mode letter, then call DuplicateRecord,
 * AddEditDeleteRecord, SearchRecord or InitialDetails and rebind the grid GV. The grid's table,
 * the mode letter and the sort flag are carried across postbacks in view state, while two
 * drop-downs choose the page size and jump to a page. The add link refuses to open the form once
 * any row exists. Each handler's catch sends the user to the login page when the session has no
 * UserID, and otherwise shows the exception message.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using LorvaFenLib;

namespace LorvaFen
{
    public partial class CompanyMaster : System.Web.UI.Page
    {
        /// <summary>
        /// Carries field values and the mode letter into the data calls; the page is rebuilt on
        /// each request, so a handler must set every property it needs before calling into this
        /// object.
        /// </summary>
        CompanyMasterClass oCompanyMaster = new CompanyMasterClass();
        /// <summary>
        /// The grid table, add/edit flag and sort flag are kept in the page's view state, so each
        /// user's page has its own; the static fields are shared by every user and request.
        /// </summary>
        DataTable dtblGV { get { return (DataTable)ViewState["dtblGV"]; } set { ViewState["dtblGV"] = value; } }
        DataTable dtblDetails;
        static SqlCommand cmdGV;
        static string strFilterOptions;
        /// <summary>
        /// Mode letter passed to the data layer as FAED: "A" after first load, cancel, close or the
        /// add link, and "E" after an edit click; delete sets "D" directly on oCompanyMaster
        /// instead.
        /// </summary>
        string flgAED { get { return (string)ViewState["flgAED"]; } set { ViewState["flgAED"] = value; } }
        static bool flgTextCase;
        /// <summary>
        /// A missing view state entry reads as false, so the first sort is ascending.
        /// </summary>
        bool flgSortDir { get { return ViewState["flgSortDir"] != null && (bool)ViewState["flgSortDir"]; } set { ViewState["flgSortDir"] = value; } }
        /// <summary>
        /// Holds validation()'s answer: 'Y' means a required field is empty, 'N' means the form may
        /// be saved.
        /// </summary>
        char valid;

        // --------
        protected void InitialDetails()
        {
            try
            {
                // Clears the form, loads all rows, keeps them in view state for sorting and binds
                // them; SetPageSize runs after DataBind because GV.PageCount comes from the bound
                // rows.
                blank_fields();
                dtblGV = oCompanyMaster.InitialDetails();
                GV.DataSource = dtblGV;
                GV.DataBind();
                SetPageSize();
            }
            catch (Exception ErrMessage)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ErrMessage.Message.ToString().Trim();
            }
        }
        // --------
        protected void FillDPD()
        {
            try
            {
                flgAED = "A";
                SetPageSize();
                // Fills the rows-per-page list with 5, 10, ... 50, ten choices; this runs only on
                // the first request because the list keeps its items across postbacks through view
                // state.
                for (int i = 5; i <= 50; i += 5)
                {
                    dpdRC.Items.Add(i.ToString());
                }
            }
            catch (Exception ErrMessage)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ErrMessage.Message.ToString().Trim();
            }
        }
        //---------
        protected void SetPageSize()
        {
            try
            {
                // Rebuilds the go-to-page list from scratch with a blank first entry; for example
                // 12 rows at 5 per page give PageCount 3 and the entries "", "1", "2", "3", with
                // the blank left selected.
                dpdGTP.Items.Clear();
                dpdGTP.Items.Add("");
                for (int i = 1; i <= GV.PageCount; i++)
                {
                    dpdGTP.Items.Add(i.ToString());
                }
                dpdGTP.Text = "";
            }
            catch (Exception ErrMessage)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ErrMessage.Message.ToString().Trim();
            }
        }
        // --------
        protected void blank_fields()
        {
            txtCompanyName.Text = ""; txtAddress.Text = ""; txtCity.Text = ""; txtPinCode.Text = "";
            txtTelephoneNo.Text = ""; txtMobile.Text = ""; txtFax.Text = ""; txtEmail.Text = "";
            txtTIN.Text = ""; txtLBT.Text = ""; txtVAT.Text = "";
            lblError.Text = "";
            // Clearing the ID means a later save in add mode has no ID left over from an earlier
            // edit.
            lblCompanyID.Text = "";
            flgTextCase = false;
        }

        // --------
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                //---------------------------
                Response.Cache.SetExpires(DateTime.Now.AddDays(-1));
                Response.Cache.SetValidUntilExpires(false);
                Response.Cache.SetRevalidation(HttpCacheRevalidation.AllCaches);
                Response.Cache.SetCacheability(HttpCacheability.NoCache);
                Response.Cache.SetNoStore();
                // -1441 minutes is one day and one minute in the past.
                Response.Expires = -1441;
                Response.ExpiresAbsolute = DateTime.Now.AddDays(-1d);
                Response.AppendHeader("pragma", "no-cache");
                Response.CacheControl = "No-cache";
                Response.AddHeader("cache-control", "no-store, no-cache, must-revalidate");
                txtCompanyName.Focus();
                //---------------------------
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                // Grid and drop-downs are built only on the first request; postbacks rely on view
                // state to keep them.
                if (!IsPostBack)
                {
                    InitialDetails();
                    FillDPD();
                }
            }
            catch (Exception ErrMsg)
            {
                // Passing false lets the response carry on after the redirect is set instead of
                // ending it at once.
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx", false);
                lblError1.Text = ErrMsg.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Checks name and then address, both trimmed, stopping at the first empty one: it writes
        /// the message, focuses that box and returns 'Y'; only when both hold text does it return
        /// 'N'.
        /// </summary>
        protected char validation()
        {
            if (txtCompanyName.Text.Trim() == "")
            {
                lblError.Text = "Enter the Company name!";
                txtCompanyName.Focus();
                return 'Y';
            }
            else if (txtAddress.Text.Trim() == "")
            {
                lblError.Text = "Enter Address!";
                txtAddress.Focus();
                return 'Y';
            }
            else
                return 'N';
        }

        //--------------------
        public void CheckRecord()
        {
            // Same one-record test as lbAddRec_Click but with no early return, so a caller carries
            // on after the message is shown.
            DataTable dt = oCompanyMaster.InitialDetails();
            if (dt.Rows.Count > 0)
            {
                lblheader.Text = "Error";
                lblMessage.Text = "Tou Can't Add More Than One Company Record!";
                ModalPopupExtender1.Hide();
                ModalPopupExtenderMsg.Show();
                // Registers a call to the page's client-side ErrorMessage function with 0, which
                // runs when the page reloads in the browser.
                System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "Script", "ErrorMessage('" + 0 + "');", true);
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Shows the message popup when the name box is exactly empty; it does not stop the
                // save, which relies on validation() below.
                ValidationErrorMessage();
                int count = 0;
                if (flgAED == "E")
                {
                    // Only an edit sends the ID; in add mode the property is left unset on this
                    // fresh instance.
                    oCompanyMaster.LblCompanyID = lblCompanyID.Text.Trim();
                }
                oCompanyMaster.FAED = flgAED;
                oCompanyMaster.TxtCompanyName = txtCompanyName.Text.Trim();
                oCompanyMaster.TxtAddress = txtAddress.Text.Trim();
                oCompanyMaster.TxtCity = txtCity.Text.Trim();
                oCompanyMaster.TxtPinCode = txtPinCode.Text.Trim();
                oCompanyMaster.TxtTelephoneNo = txtTelephoneNo.Text.Trim();
                oCompanyMaster.TxtMobile = txtMobile.Text.Trim();
                oCompanyMaster.TxtFax = txtFax.Text.Trim();
                oCompanyMaster.TxtEmail = txtEmail.Text.Trim();
                oCompanyMaster.TxtTIN = txtTIN.Text.Trim();
                oCompanyMaster.TxtLBT = txtLBT.Text.Trim();
                oCompanyMaster.TxtVAT = txtVAT.Text.Trim();

                valid = validation();
                if (valid == 'N')
                {

                    // The duplicate check runs for every add, and for an edit only when the name
                    // changed ignoring case and outer spaces; for example renaming "abc" to "ABC"
                    // skips the check and count stays 0.
                    if ((flgAED == "E" && lblCompanyNameOld.Text.Trim().ToLower() != txtCompanyName.Text.Trim().ToLower()) || flgAED == "A")
                        count = oCompanyMaster.DuplicateRecord();
                    if (count == 0)
                    {
                        int check = oCompanyMaster.AddEditDeleteRecord();
                        // Only a return of exactly 1 counts as success; any other value leaves the
                        // form and popup as they are.
                        if (check == 1)
                        {
                            // InitialDetails already clears the form, so after an add the fields
                            // are empty; the popup is hidden only for an edit.
                            InitialDetails();
                            if (flgAED == "E")
                            {
                                blank_fields();
                                ModalPopupExtender1.Hide();
                            }
                           
                        }
                    }

                    else
                    {
                        lblError.Text = "Record Exist!";
                    }
                }
            }
            catch (Exception ErrMessage)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError.Text = ErrMessage.Message.ToString().Trim();
            }
        }
        // ------------
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                // Edit mode is set before the form is filled so that btnSave_Click sends the ID
                // and compares the name against lblCompanyNameOld.
                flgAED = "E";
                lblRecord.Text = "Edit Record";
                ImageButton btnEdit = sender as ImageButton;
                // The clicked image button sits in a grid row, which is its naming container; that
                // row's RowIndex picks the matching data key.
                GridViewRow gRow = (GridViewRow)btnEdit.NamingContainer;
                lblCompanyID.Text = GV.DataKeys[gRow.RowIndex]["CompanyID"].ToString().Trim();
                // A GridView cell renders an empty value as "&nbsp;", so it is stripped to give
                // back an empty text box. Cells 0 to 10 must keep the grid's column order of name,
                // address, city, postcode, phone, mobile, fax, e-mail, TIN, LBT and VAT.
                txtCompanyName.Text = gRow.Cells[0].Text.Trim().Replace("&nbsp;", "");
                txtAddress.Text = gRow.Cells[1].Text.Trim().Replace("&nbsp;", "");
                txtCity.Text = gRow.Cells[2].Text.Trim().Replace("&nbsp;", "");
                txtPinCode.Text = gRow.Cells[3].Text.Trim().Replace("&nbsp;", "");
                txtTelephoneNo.Text = gRow.Cells[4].Text.Trim().Replace("&nbsp;", "");
                txtMobile.Text = gRow.Cells[5].Text.Trim().Replace("&nbsp;", "");
                txtFax.Text = gRow.Cells[6].Text.Trim().Replace("&nbsp;", "");
                txtEmail.Text = gRow.Cells[7].Text.Trim().Replace("&nbsp;", "");
                txtTIN.Text = gRow.Cells[8].Text.Trim().Replace("&nbsp;", "");
                txtLBT.Text = gRow.Cells[9].Text.Trim().Replace("&nbsp;", "");
                txtVAT.Text = gRow.Cells[10].Text.Trim().Replace("&nbsp;", "");
                // Keeps the name as loaded so the save can tell whether it was changed.
                lblCompanyNameOld.Text = txtCompanyName.Text.Trim();
                Panel1.Visible = true;
                ModalPopupExtender1.Show();
            }
            catch (Exception ErrMsg)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ErrMsg.Message.ToString().Trim();
            }
        }

        // ------------
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Delete needs only the mode and the ID; the other properties stay unset.
                oCompanyMaster.FAED = "D";
                ImageButton btnDel = sender as ImageButton;
                GridViewRow gRow = (GridViewRow)btnDel.NamingContainer;
                lblCompanyID.Text = GV.DataKeys[gRow.RowIndex]["CompanyID"].ToString().Trim();
                oCompanyMaster.LblCompanyID = lblCompanyID.Text.Trim();
                int iReturn = oCompanyMaster.AddEditDeleteRecord();
                // The grid is reloaded only when the data call returns a positive value.
                if (iReturn > 0)
                    InitialDetails();
            }
            catch (Exception ErrMessage)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ErrMessage.Message.ToString().Trim();
            }
        }

        // --------
        protected void PageIndexing(int iPageIndex)
        {
            try
            {
                // The index is set before binding, and all rows are queried again, so paging shows
                // the full list even after a search and loses any sort.
                GV.PageIndex = iPageIndex;
                dtblGV = oCompanyMaster.InitialDetails();
                GV.DataSource = dtblGV;
                GV.DataBind();
            }
            catch (Exception ErrMessage)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ErrMessage.Message.ToString().Trim();
            }
        }

        //---------------
        protected void GV_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            try
            {
                PageIndexing(e.NewPageIndex);
            }
            catch (Exception ErrMessage)
            {
                if (Session["UserId"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ErrMessage.Message.ToString().Trim();
            }
        }

        //----------
        protected void GV_Sorting(object sender, GridViewSortEventArgs e)
        {
            try
            {
                // flgSortDir alternates through ConvertSortDirectionToSql: false gives ascending
                // and sets it true, so the next click on any column gives descending and sets it
                // back to false.
                if (flgSortDir) e.SortDirection = SortDirection.Descending;
                else e.SortDirection = SortDirection.Ascending;
                // Sorts the table held in view state without a new query, so it orders whatever
                // was last loaded, search results included.
                DataView dvGV = new DataView(dtblGV);
                // For example the expression "City" with ascending yields "City ASC".
                dvGV.Sort = e.SortExpression + " " + ConvertSortDirectionToSql(e.SortDirection);
                GV.DataSource = dvGV;
                GV.DataBind();
            }

            catch (Exception ErrMessage)
            {
                if (Session["UserId"] == null) Response.Redirect("~/login.aspx", false);
                lblError1.Text = ErrMessage.Message.ToString().Trim();

            }
        }

        //--------
        private string ConvertSortDirectionToSql(System.Web.UI.WebControls.SortDirection sortDirection)
        {
            // Besides mapping the direction, this flips flgSortDir, a side effect GV_Sorting
            // relies on for the next click.
            string newSortDirection = String.Empty;
            switch (sortDirection)
            {
                case System.Web.UI.WebControls.SortDirection.Ascending:
                    newSortDirection = "ASC";
                    flgSortDir = true;
                    break;
                case System.Web.UI.WebControls.SortDirection.Descending:
                    newSortDirection = "DESC";
                    flgSortDir = false;
                    break;
            }
            return newSortDirection;
        }

        //--------
        protected void dpdGTP_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The list shows page numbers from 1 but PageIndex counts from 0, so choosing "2"
                // shows index 1; choosing the blank entry makes Convert.ToInt16 throw and the
                // catch shows its message.
                PageIndexing(Convert.ToInt16(dpdGTP.Text.Trim()) - 1);
            }
            catch (Exception ErrMessage)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ErrMessage.Message.ToString().Trim();
            }
        }

        //--------
        protected void dpdRC_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Page size is set before InitialDetails binds, since PageCount and so the
                // go-to-page list depend on it.
                GV.PageSize = Convert.ToInt16(dpdRC.Text.Trim());
                InitialDetails();
                SetPageSize();
            }
            catch (Exception ErrMessage)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ErrMessage.Message.ToString().Trim();
            }
        }

        // -----
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                lblError.Text = "";
                oCompanyMaster.TxtCompanyNameSrch = txtCompanyNameSrch.Text.Trim();
                // The results replace the view-state table, so a later sort works on them.
                dtblGV = oCompanyMaster.SearchRecord();
                GV.DataSource = dtblGV;
                GV.DataBind();
            }
            catch (Exception ErrMessage)
            {
                if (Session["UserId"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ErrMessage.Message.ToString().Trim();
            }
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears the form and returns to add mode so a following save is not treated as an
                // edit of the last row opened.
                blank_fields();
                flgAED = "A";
                ModalPopupExtender1.Hide();
            }
            catch (Exception ErrMessage)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError.Text = ErrMessage.Message.ToString().Trim();
            }
        }

        // ------------
        protected void lbAddRec_Click(object sender, EventArgs e)
        {
            try
            {
                // Counts the stored rows with a fresh query rather than the grid, so the limit
                // holds even while the grid shows a search result.
                DataTable dt = oCompanyMaster.InitialDetails();
                if (dt.Rows.Count > 0)
                {
                    lblheader.Text = "Error";
                    lblMessage.Text = "You Can't Add More Than One Company Record!";
                    ModalPopupExtender1.Hide();
                    ModalPopupExtenderMsg.Show();
                    System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "Script", "ErrorMessage('" + 0 + "');", true);
                    // Returns before blanking the form or opening the add popup.
                    return;
                }
                blank_fields();
                flgAED = "A";
                lblRecord.Text = "Add Record";
                ModalPopupExtender1.Show();
            }
            catch (Exception ErrMsg)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ErrMsg.Message.ToString().Trim();
            }
        }
        /// <summary>
        /// Same reset as btnCancel_Click.
        /// </summary>
        protected void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                blank_fields();
                flgAED = "A";
                ModalPopupExtender1.Hide();
            }
            catch (Exception ErrMessage)
            {
                if (Session["UserId"] == null) Response.Redirect("~/login.aspx");
                lblError.Text = ErrMessage.Message.ToString().Trim();
            }
        }

        public void ValidationErrorMessage()
        {
            // Tests the raw text, so a name of only spaces passes here and is caught by
            // validation() instead.
            if (txtCompanyName.Text == "")
            {
                lblheader.Text = "Error";
                lblMessage.Text = "Please Fill Company Name First!";
                ModalPopupExtenderMsg.Show();
                System.Web.UI.ScriptManager.RegisterClientScriptBlock(this.Page, typeof(System.Web.UI.Page), "Script", "ErrorMessage('" + 0 + "');", true);
            }
        }
        // ------------
        protected void Button1_Click(object sender, EventArgs e)
        {

        }

        protected void btnHiddenDtl1_ValueChanged(object sender, EventArgs e)
        {

        }

        protected void GV_SelectedIndexChanged(object sender, EventArgs e)
        {
           
        }

        protected void GV_SelectedIndexChanging(object sender, GridViewSelectEventArgs e)
        {
          
        }


        protected void btnReset_Click(object sender, EventArgs e)
        {
            // Clears the search box as well, so the grid returns to the full list that
            // InitialDetails loads.
            txtCompanyNameSrch.Text = "";
            blank_fields();
            InitialDetails();
        }
        
    }
}
