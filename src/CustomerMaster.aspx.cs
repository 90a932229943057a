/*
 * Lists customer records in a paged, sortable grid and lets the user add, edit or delete one
 * through a modal popup form. On the first request the page fetches the full list from the library
 * object, binds it, and fills the page-size and go-to-page drop-downs. Edit copies the clicked
 * row's cells into the form. Save copies the form onto the library object with a mode flag ("A"
 * add, "E" edit; delete sends "D") and calls its single add/edit/delete method. Search refetches
 * the list and filters it in memory. Most handlers catch exceptions, redirect to the login page
 * when the session has no user, and otherwise show the message in a label.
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
using System.Data.SqlClient;
using LorvaFenLib;


namespace LorvaFen
{
    public partial class CustomerMaster : System.Web.UI.Page
    {
        /// <summary>
        /// Created with each page instance, so the properties set on it do not carry from one
        /// request to the next. btnSave_Click sets every one of them before calling
        /// AddEditDeleteRecord, and btnDelete_Click sets the mode and id itself.
        /// </summary>
        CustomerMasterClass oCustomerMaster = new CustomerMasterClass();
        /// <summary>
        /// The list, mode and sort flag are kept in the page's view state, so each user's page has
        /// its own between requests; the static fields hold one value for the whole application.
        /// </summary>
        DataTable dtblGV { get { return (DataTable)ViewState["dtblGV"]; } set { ViewState["dtblGV"] = value; } }
        private DataTable dtblDetails;
        static SqlCommand cmdGV;
        static string strFilterOptions;
        /// <summary>
        /// Holds "A" or "E" and is handed to the library as FAED on save. Add, edit, cancel and
        /// close set it, while delete passes "D" straight to the library object and leaves this
        /// flag as it was.
        /// </summary>
        string flgAED { get { return (string)ViewState["flgAED"]; } set { ViewState["flgAED"] = value; } }
        /// <summary>
        /// Reads as false when nothing is stored yet, so the first sort after the page loads is
        /// ascending. ConvertSortDirectionToSql flips it after each sort.
        /// </summary>
        bool flgSortDir { get { return ViewState["flgSortDir"] != null && (bool)ViewState["flgSortDir"]; } set { ViewState["flgSortDir"] = value; } }
        static bool flgTextCase;
        /// <summary>
        /// Receives 'Y' or 'N' from validation() during save.
        /// </summary>
        char valid;

        /// <summary>
        /// Clears the form, refetches the whole list into view state and rebinds the grid at its
        /// current PageIndex. It then rebuilds the go-to-page list, because adding or removing rows
        /// can change the page count. It runs after each successful save, delete, page-size change
        /// and reset.
        /// </summary>
        protected void InitialDetails()
        {
            try
            {
                blank_fields();
                dtblGV = oCustomerMaster.InitialDetails();
                GV.DataSource = dtblGV;
                GV.DataBind();
                SetPageSize();
            }
            catch (Exception ex)
            {
                // Response.Redirect with one argument ends the response by throwing, so the label
                // line below only runs when a user is still in session.
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Runs only on the first request: it puts the page in add mode and fills the page-size
        /// list. The items persist in view state, so calling this on a postback would append a
        /// second set.
        /// </summary>
        protected void FillDPD()
        {
            try
            {
                flgAED = "A";
                SetPageSize();
                // The step is at the end of the body: 5, 10, …, 50 are added, and the loop stops
                // when i reaches 55, giving ten entries.
                for (int i = 5; i <= 50; )
                {
                    dpdRC.Items.Add(i.ToString());
                    i += 5;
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
        /// Rebuilds the go-to-page list as a blank entry followed by 1..PageCount. PageCount comes
        /// from the last DataBind, so this must follow a bind. For example, 23 rows at page size 10
        /// give PageCount 3 and the items "", "1", "2", "3".
        /// </summary>
        protected void SetPageSize()
        {
            try
            {
                dpdGTP.Items.Clear();
                dpdGTP.Items.Add("");
                for (int i = 1; i <= GV.PageCount; i++)
                    dpdGTP.Items.Add(i.ToString());
                // Selecting the blank item leaves no page chosen, so picking any page number fires
                // SelectedIndexChanged.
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
        /// Resets every popup field. For each drop-down, FindByText returns null when there is no
        /// "Select" item, and IndexOf(null) returns -1, which clears the selection. Clearing
        /// lblCustomerID also drops the id of any record being edited. The permanent checkbox is
        /// not touched here.
        /// </summary>
        protected void blank_fields()
        {
            txtCustomerName.Text = "";
            dpdGroupName.SelectedIndex = dpdGroupName.Items.IndexOf(dpdGroupName.Items.FindByText("Select"));
            txtAddress.Text = "";
            txtCity.Text = "";
            txtPinCode.Text = "";
            txtTelephoneNo.Text = "";
            txtMobile.Text = "";
            txtEmail.Text = "";
            txtDiscount.Text = "";
            txtCreditPeriod.Text = "";
            txtOpening.Text = "";
            txtClosing.Text = "";
            txtOnDate.Text = "";
            dpdRefName.SelectedIndex = dpdRefName.Items.IndexOf(dpdRefName.Items.FindByText("Select"));
            lblError.Text = "";
            lblCustomerID.Text = "";
            flgTextCase = false;
        }

        /// <summary>
        /// Binds group names with their AccGrpId values, so save sends the id rather than the text.
        /// </summary>
        public void BindAccountGroupDPD()
        {
            DataTable dt = oCustomerMaster.GetAccountGroupName();

            dpdGroupName.DataSource = dt;
            dpdGroupName.DataTextField = "GroupName";
            dpdGroupName.DataValueField = "AccGrpId";
            dpdGroupName.DataBind();

            // Inserted after DataBind, because binding replaces the items. An unchosen group is
            // therefore sent as "0".
            dpdGroupName.Items.Insert(0, new ListItem("Select", "0"));
        }
        /// <summary>
        /// Same pattern as the group list: reference names shown, ReferenceID sent on save, and
        /// "Select"/"0" at the top.
        /// </summary>
        public void BindReferenceNameDPD()
        {
            DataTable dt = oCustomerMaster.GetReferenceName();

            dpdRefName.DataSource = dt;
            dpdRefName.DataTextField = "ReferenceName";
            dpdRefName.DataValueField = "ReferenceID";
            dpdRefName.DataBind();

            dpdRefName.Items.Insert(0, new ListItem("Select", "0"));
        }
        #region EVENTS:

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Marks the response as already expired and not storable, so browsers and proxies
                // fetch the page again instead of showing a cached copy.
                Response.Cache.SetExpires(DateTime.Now.AddDays(-1));
                Response.Cache.SetValidUntilExpires(false);
                Response.Cache.SetRevalidation(HttpCacheRevalidation.AllCaches);
                Response.Cache.SetCacheability(HttpCacheability.NoCache);
                Response.Cache.SetNoStore();

                // Response.Expires is in minutes, so -1441 puts expiry one day and one minute in
                // the past.
                Response.Expires = -1441;
                Response.ExpiresAbsolute = DateTime.Now.AddDays(-1);
                Response.AppendHeader("pragma", "no-cache");
                Response.CacheControl = "No-cache";
                Response.AddHeader("cache-control", "no-store, no-cache, must-revalidate");   
                           
                txtCustomerName.Focus();
                // Checked before the first-load work, so no list is fetched for a request without
                // a user.
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
                // Postbacks keep the grid rows and drop-down items from view state, so data is
                // loaded and lists are filled only on the first request.
                if (!this.Page.IsPostBack)
                {
                    InitialDetails();
                    FillDPD();
                }

            }
            catch (Exception ex)
            {
                // The false argument does not end the response, so the label is still set after
                // the redirect is queued.
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx", false);
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        /// <summary>
        /// Checks name, address and mobile in that order after trimming. On the first blank one it
        /// shows a message, focuses that box and returns 'Y'. It returns 'N' only when all three
        /// have text. The other fields are optional here.
        /// </summary>
        protected char validation()
        {
            if (txtCustomerName.Text.Trim() == "")
            {
                lblError.Text = "Enter the Customer name!";
                txtCustomerName.Focus();
                return 'Y';
            }
            if (txtAddress.Text.Trim() == "")
            {
                lblError.Text = "Enter Address!";
                txtAddress.Focus();
                return 'Y';
            }
            if (txtMobile.Text.Trim() == "")
            {
                lblError.Text = "Enter Mobile!";
                txtMobile.Focus();
                return 'Y';
            }
            return 'N';
        }
        #region Save

        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Only shows the message popup. Whether the record is written is decided by
                // validation() further down.
                ValidationErrorMessage();
                int iReturn = 0;
                // In edit mode the id comes from the label that btnEdit_Click filled. In add mode
                // LblCustomerID is never set on this fresh object.
                if (flgAED == "E")
                {
                    oCustomerMaster.LblCustomerID = lblCustomerID.Text.Trim();
                }
                oCustomerMaster.FAED = flgAED;

                #region Initialization
                oCustomerMaster.TxtCustomerName = txtCustomerName.Text.Trim();
                oCustomerMaster.DpdGroupName = dpdGroupName.SelectedValue;
                oCustomerMaster.TxtAddress = txtAddress.Text.Trim();
                oCustomerMaster.TxtCity = txtCity.Text.Trim();
                oCustomerMaster.TxtPinCode = txtPinCode.Text.Trim();
                oCustomerMaster.TxtTelephoneNo = txtTelephoneNo.Text.Trim();
                oCustomerMaster.TxtMobile = txtMobile.Text.Trim();
                oCustomerMaster.TxtEmail = txtEmail.Text.Trim();
                oCustomerMaster.TxtDiscount = txtDiscount.Text.Trim();
                oCustomerMaster.TxtCreditPeriod = txtCreditPeriod.Text.Trim();
                oCustomerMaster.TxtOpening = txtOpening.Text.Trim();
                oCustomerMaster.TxtClosing = txtClosing.Text.Trim();
                oCustomerMaster.TxtOnDate = txtOnDate.Text.Trim();
                string strType;
                // Checked maps to "P" and unchecked to "T". btnEdit_Click maps the same codes back
                // onto the checkbox.
                if (cbPermanent.Checked == true)
                {
                    strType = "P";
                }
                else
                {
                    strType = "T";
                }
                oCustomerMaster.CbType = strType;
                oCustomerMaster.DpdRefName = dpdRefName.SelectedValue;
                // If BranchID is missing from the session, ToString throws, and the catch below
                // shows the message in lblError.
                oCustomerMaster.BranchID = Session["BranchID"].ToString().Trim();
                // All properties are already set, but nothing is written until this returns 'N'.
                valid = this.validation();
                if (valid == 'N')
                {

                    // The duplicate lookup is skipped on edit when the name is unchanged, ignoring
                    // case and outer spaces, so a record is not rejected for matching itself. For
                    // example, old "north store" and new "North Store " both become "north store",
                    // so no lookup runs and iReturn stays 0.
                    if ((flgAED == "E" && lblCustomerNameOld.Text.Trim().ToLower() != txtCustomerName.Text.Trim().ToLower()) || flgAED == "A")
                        iReturn = oCustomerMaster.DuplicateRecord();

                    // Zero means either no lookup ran or no record with this name was found. Any
                    // other value blocks the write.
                    if (iReturn == 0)
                    {
                        #region "Update or Insert"

                        // Success is read as exactly 1. Any other result leaves the popup open
                        // without a message.
                        int i = oCustomerMaster.AddEditDeleteRecord();
                        if (i == 1)
                        {
                            // Refreshes the grid and clears the form. Only edit mode hides the
                            // popup explicitly here.
                            this.InitialDetails();
                            if (flgAED == "E")
                            {
                                blank_fields();
                                ModalPopupExtender1.Hide();
                            }
                        }

                        #endregion "Update or Insert"
                    }
                    else lblError.Text = "Record Exist!";
                }

                #endregion
            }

            catch (Exception ex)
            {

                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
                lblError.Text = ex.Message.ToString().Trim();
            }
        }
        #endregion

        #region Edit
        /// <summary>
        /// Puts the page in edit mode and rebinds both drop-downs before filling the form.
        /// Selecting a group or reference by text needs the current items to be present.
        /// </summary>
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                flgAED = "E";
                lblRecord.Text = "Edit Record";

                BindAccountGroupDPD();
                BindReferenceNameDPD();
                // The edit button sits inside a grid row, so its NamingContainer is that
                // GridViewRow. RowIndex then indexes DataKeys for the rows on the current page,
                // which requires "CustomerID" among the grid's DataKeyNames.
                ImageButton lb = sender as ImageButton;
                GridViewRow gvr = (GridViewRow)lb.NamingContainer;
                // Kept in a label so it survives in view state until the save postback reads it.
                lblCustomerID.Text = GV.DataKeys[gvr.RowIndex]["CustomerID"].ToString().Trim();
                #region Initialization
                string strType;
                // Grid cells hold the text unencoded and an empty cell renders as "&nbsp;", which
                // is stripped so blank fields stay blank. The cell indexes must follow the grid's
                // column order.
                txtCustomerName.Text = gvr.Cells[0].Text.Trim().Replace("&nbsp;", "");
                txtAddress.Text = gvr.Cells[1].Text.Trim().Replace("&nbsp;", "");
                txtCity.Text = gvr.Cells[2].Text.Trim().Replace("&nbsp;", "");
                txtPinCode.Text = gvr.Cells[3].Text.Trim().Replace("&nbsp;", "");
                txtTelephoneNo.Text = gvr.Cells[4].Text.Trim().Replace("&nbsp;", "");
                txtMobile.Text = gvr.Cells[5].Text.Trim().Replace("&nbsp;", "");
                txtEmail.Text = gvr.Cells[6].Text.Trim().Replace("&nbsp;", "");
                // The reference name is matched the same way as the group below.
                dpdRefName.SelectedIndex = dpdRefName.Items.IndexOf(dpdRefName.Items.FindByText(gvr.Cells[7].Text.Trim().Replace("&nbsp;", "").Replace("&amp;", "&")));
                // The group is matched by its shown text, so "&amp;" is decoded to match the list
                // item's raw text; if no item matches, IndexOf gets null and returns -1.
                dpdGroupName.SelectedIndex = dpdGroupName.Items.IndexOf(dpdGroupName.Items.FindByText
                    (gvr.Cells[8].Text.Trim().Replace("&nbsp;", "").Replace("&amp;", "&")));
                txtDiscount.Text = gvr.Cells[9].Text.Trim().Replace("&nbsp;", "");
                txtCreditPeriod.Text = gvr.Cells[10].Text.Trim().Replace("&nbsp;", "");
                txtOpening.Text = gvr.Cells[11].Text.Trim().Replace("&nbsp;", "");
                txtClosing.Text = gvr.Cells[12].Text.Trim().Replace("&nbsp;", "");
                txtOnDate.Text = gvr.Cells[13].Text.Trim().Replace("&nbsp;", "");
                strType = gvr.Cells[14].Text.Trim().Replace("&nbsp;", "");
                // A value other than "P" or "T" leaves the checkbox as it was.
                if (strType == "P")
                {
                    cbPermanent.Checked = true;
                }
                if (strType == "T")
                {
                    cbPermanent.Checked = false;
                }
                // Keeps the name as loaded, so save can skip the duplicate lookup when the name is
                // left unchanged.
                lblCustomerNameOld.Text = txtCustomerName.Text.Trim();

                #endregion
                Panel1.Visible = true;
                ModalPopupExtender1.Show();
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        #endregion

        #region Delete
        /// <summary>
        /// Deletes the clicked row's record by sending mode "D" and its id. There is no
        /// confirmation step in this handler.
        /// </summary>
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                oCustomerMaster.FAED = "D";
                ImageButton lb = sender as ImageButton;
                GridViewRow gvr = (GridViewRow)lb.NamingContainer;
                lblCustomerID.Text = GV.DataKeys[gvr.RowIndex]["CustomerID"].ToString().Trim();
                oCustomerMaster.LblCustomerID = lblCustomerID.Text.Trim();
                int i = oCustomerMaster.AddEditDeleteRecord();

                // Any positive count refreshes the grid. Zero leaves the grid unchanged and shows
                // no message.
                if (i > 0)
                {
                    this.InitialDetails();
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

        #endregion Delete

        /// <summary>
        /// Refetches the full list on every page change and binds it unsorted. A sort or search
        /// result shown earlier is replaced by the plain list at the new page.
        /// </summary>
        protected void PageIndexing(int iPageIndex)
        {
            try
            {
                GV.PageIndex = iPageIndex;
                dtblGV = oCustomerMaster.InitialDetails();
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

        /// <summary>
        /// NewPageIndex is zero-based, as GridView.PageIndex expects.
        /// </summary>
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
        /// Sorts the list already held in view state, so no refetch happens.
        /// </summary>
        protected void GV_Sorting(object sender, GridViewSortEventArgs e)
        {
            try
            {
                // The direction comes from the page's flag rather than the grid, so each sort
                // click alternates ASC, DESC, ASC whichever column is clicked.
                if (flgSortDir == true)
                    e.SortDirection = SortDirection.Descending;
                else e.SortDirection = SortDirection.Ascending;
                // The view works over the stored table without changing it, so later paging still
                // sees the original order.
                DataView dataView = new DataView(dtblGV);
                // Builds an expression such as "CustomerName ASC". The grid column's
                // SortExpression must name a column of the fetched table.
                dataView.Sort = e.SortExpression + " " + ConvertSortDirectionToSql(e.SortDirection);
                GV.DataSource = dataView;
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
        /// Maps the direction to "ASC" or "DESC" and sets the flag for the next click. After "ASC"
        /// the flag becomes true, so the next sort is descending, and the reverse.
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
                // The list shows 1-based page numbers, so "3" becomes page index 2. Choosing the
                // blank item makes Convert.ToInt16("") throw, and the message appears in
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
                // After the new size is applied, InitialDetails rebinds and rebuilds the page
                // list. For example, 23 rows at size 5 give five pages.
                GV.PageSize= Convert.ToInt16(dpdRC.Text.Trim());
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

        #region Search

        /// <summary>
        /// Handles three cases: name and type, name only, or type only with an empty name box. Each
        /// case refetches the full list, filters it with DataTable.Select and copies the matches
        /// into a new table for the grid. When nothing matches, it shows a message and rebinds the
        /// stored list.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                lblError1.Text = "";

                string stringFilter = "";
                // Doubling single quotes keeps the typed name a literal inside the Select
                // expression. The trailing "%" makes it a prefix match, so "Sha" becomes 'Sha%'.
                string stringFilterName = txtCustomerNameSrch.Text.Trim().Replace("'", "''") + "%";
                string stringFilterType = dpdType.SelectedItem.Text;

                if ((txtCustomerNameSrch.Text.Trim() != "" && dpdType.SelectedItem.Text != "Select Type"))
                {
                    // The drop-down texts are mapped to the stored type codes. Any other text is
                    // used as it stands.
                    if (dpdType.SelectedItem.Text == "Permenent")
                    { stringFilterType = "P"; }
                    if (dpdType.SelectedItem.Text == "Temporary")
                    { stringFilterType = "T"; }
                    // Gives, for example, "CustomerName like 'Sha%' and Type like 'P' ". LIKE
                    // without a wildcard matches the code exactly.
                    stringFilter = "CustomerName like '" + stringFilterName + "' and Type like '" + stringFilterType + "' ";
                    // This local table shadows the field of the same name. The stored dtblGV is
                    // left as it was.
                    DataTable dtblDetails = oCustomerMaster.InitialDetails();
                    if (dtblDetails != null)
                    {
                        if (dtblDetails.Rows.Count > 0)
                        {
                            DataRow[] foundRows = dtblDetails.Select(stringFilter);
                            if (foundRows.Length > 0)
                            {
                                // Seventeen string columns, filled by position below. The first
                                // seventeen columns of the fetched table must come in this order,
                                // or values land under the wrong names.
                                DataTable tempTable = new DataTable();
                                tempTable.Columns.Add("GroupName", typeof(string));
                                tempTable.Columns.Add("ReferenceName", typeof(string));
                                tempTable.Columns.Add("CustomerId", typeof(string));
                                tempTable.Columns.Add("CustomerName", typeof(string));
                                tempTable.Columns.Add("AccGrpId", typeof(string));
                                tempTable.Columns.Add("Address", typeof(string));
                                tempTable.Columns.Add("City", typeof(string));
                                tempTable.Columns.Add("PinCode", typeof(string));
                                tempTable.Columns.Add("TelephoneNo", typeof(string));
                                tempTable.Columns.Add("Mobile", typeof(string));
                                tempTable.Columns.Add("Email", typeof(string));
                                tempTable.Columns.Add("Discount", typeof(string));
                                tempTable.Columns.Add("CreditPeriod", typeof(string));
                                tempTable.Columns.Add("Opening", typeof(string));
                                tempTable.Columns.Add("Closing", typeof(string));
                                tempTable.Columns.Add("OnDate", typeof(string));
                                tempTable.Columns.Add("Type", typeof(string));
                                for (int i = 0; i < foundRows.Length; i++)
                                {
                                    // Copies source columns 0 to 16 by index into the matching
                                    // positions of the new row.
                                    tempTable.Rows.Add(foundRows[i][0],
                                                        foundRows[i][1],
                                                        foundRows[i][2],
                                                        foundRows[i][3],
                                                        foundRows[i][4],
                                                        foundRows[i][5],
                                                        foundRows[i][6],
                                                        foundRows[i][7],
                                                        foundRows[i][8],
                                                        foundRows[i][9],
                                                        foundRows[i][10],
                                                        foundRows[i][11],
                                                        foundRows[i][12],
                                                        foundRows[i][13],
                                                        foundRows[i][14],
                                                        foundRows[i][15],
                                                        foundRows[i][16]
                                                        );
                                }
                                // The filtered table is not stored in dtblGV, so a later sort or
                                // page change works on the full list again.
                                GV.DataSource = tempTable;
                                GV.DataBind();
                            }
                            else
                            {
                                lblError1.Text = "No Record Found.....";
                                GV.DataSource = dtblGV;
                                GV.DataBind();
                            }
                        }
                    }
                }
                else if (txtCustomerNameSrch.Text.Trim() != "")
                {
                    // Name-only case: same prefix filter and copy as above, with no type
                    // condition.
                    stringFilter = "CustomerName like '" + stringFilterName + "' ";
                    DataTable dtblDetails = oCustomerMaster.InitialDetails();
                    if (dtblDetails != null)
                    {
                        if (dtblDetails.Rows.Count > 0)
                        {
                            DataRow[] foundRows = dtblDetails.Select(stringFilter);
                            if (foundRows.Length > 0)
                            {
                                DataTable tempTable = new DataTable();

                                tempTable.Columns.Add("GroupName", typeof(string));
                                tempTable.Columns.Add("ReferenceName", typeof(string));
                                tempTable.Columns.Add("CustomerId", typeof(string));
                                tempTable.Columns.Add("CustomerName", typeof(string));
                                tempTable.Columns.Add("AccGrpId", typeof(string));
                                tempTable.Columns.Add("Address", typeof(string));
                                tempTable.Columns.Add("City", typeof(string));
                                tempTable.Columns.Add("PinCode", typeof(string));
                                tempTable.Columns.Add("TelephoneNo", typeof(string));
                                tempTable.Columns.Add("Mobile", typeof(string));
                                tempTable.Columns.Add("Email", typeof(string));
                                tempTable.Columns.Add("Discount", typeof(string));
                                tempTable.Columns.Add("CreditPeriod", typeof(string));
                                tempTable.Columns.Add("Opening", typeof(string));
                                tempTable.Columns.Add("Closing", typeof(string));
                                tempTable.Columns.Add("OnDate", typeof(string));
                                tempTable.Columns.Add("Type", typeof(string));

                                for (int i = 0; i < foundRows.Length; i++)
                                {
                                    tempTable.Rows.Add(foundRows[i][0],
                                                        foundRows[i][1],
                                                        foundRows[i][2],
                                                        foundRows[i][3],
                                                        foundRows[i][4],
                                                        foundRows[i][5],
                                                        foundRows[i][6],
                                                        foundRows[i][7],
                                                        foundRows[i][8],
                                                        foundRows[i][9],
                                                        foundRows[i][10],
                                                        foundRows[i][11],
                                                        foundRows[i][12],
                                                        foundRows[i][13],
                                                        foundRows[i][14],
                                                        foundRows[i][15],
                                                        foundRows[i][16]
                                                        );
                                }
                                GV.DataSource = tempTable;
                                GV.DataBind();
                            }
                            else
                            {
                                lblError1.Text = "No Record Found.....";
                                GV.DataSource = dtblGV;
                                GV.DataBind();
                            }
                        }
                    }

                }

                // Checked separately from the two branches above. It needs an empty name box, so
                // it never runs in the same request as either of them.
                if (dpdType.SelectedItem.Text != "Select" && txtCustomerNameSrch.Text.Trim() == "")
                {
                    if (dpdType.SelectedItem.Text == "Permenent")
                    { stringFilterType = "P"; }
                    if (dpdType.SelectedItem.Text == "Temporary")
                    { stringFilterType = "T"; }
                    // Gives, for example, "Type like 'T' ", matching that code exactly.
                    stringFilter = "Type like '" + stringFilterType + "' ";
                    DataTable dtblDetails = oCustomerMaster.InitialDetails();

                    if (dtblDetails != null)
                    {
                        if (dtblDetails.Rows.Count > 0)
                        {
                            DataRow[] foundRows = dtblDetails.Select(stringFilter);
                            if (foundRows.Length > 0)
                            {
                                DataTable tempTable = new DataTable();

                                tempTable.Columns.Add("GroupName", typeof(string));
                                tempTable.Columns.Add("ReferenceName", typeof(string));
                                tempTable.Columns.Add("CustomerId", typeof(string));
                                tempTable.Columns.Add("CustomerName", typeof(string));
                                tempTable.Columns.Add("AccGrpId", typeof(string));
                                tempTable.Columns.Add("Address", typeof(string));
                                tempTable.Columns.Add("City", typeof(string));
                                tempTable.Columns.Add("PinCode", typeof(string));
                                tempTable.Columns.Add("TelephoneNo", typeof(string));
                                tempTable.Columns.Add("Mobile", typeof(string));
                                tempTable.Columns.Add("Email", typeof(string));
                                tempTable.Columns.Add("Discount", typeof(string));
                                tempTable.Columns.Add("CreditPeriod", typeof(string));
                                tempTable.Columns.Add("Opening", typeof(string));
                                tempTable.Columns.Add("Closing", typeof(string));
                                tempTable.Columns.Add("OnDate", typeof(string));
                                tempTable.Columns.Add("Type", typeof(string));
                                for (int i = 0; i < foundRows.Length; i++)
                                {
                                    tempTable.Rows.Add(foundRows[i][0],
                                                        foundRows[i][1],
                                                        foundRows[i][2],
                                                        foundRows[i][3],
                                                        foundRows[i][4],
                                                        foundRows[i][5],
                                                        foundRows[i][6],
                                                        foundRows[i][7],
                                                        foundRows[i][8],
                                                        foundRows[i][9],
                                                        foundRows[i][10],
                                                        foundRows[i][11],
                                                        foundRows[i][12],
                                                        foundRows[i][13],
                                                        foundRows[i][14],
                                                        foundRows[i][15],
                                                        foundRows[i][16]
                                                        );
                                }
                                GV.DataSource = tempTable;
                                GV.DataBind();
                            }
                            else
                            {
                                lblError1.Text = "No Record Found.....";
                                GV.DataSource = dtblGV;
                                GV.DataBind();
                            }
                        }
                    }
                }
            }

            catch (Exception ex)
            {
                if (Session["UserId"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        #endregion
        /// <summary>
        /// Clears the form, returns to add mode and hides the popup without saving anything.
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
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
                lblError.Text = ex.Message.ToString().Trim();
            }
        }
        #region Buttons

        /// <summary>
        /// Opens an empty popup in add mode with permanent type checked. The lists are bound before
        /// blank_fields, so blank_fields can find and select their "Select" items.
        /// </summary>
        protected void lbAddRec_Click(object sender, EventArgs e)
        {
            try
            {
                cbPermanent.Checked = true;
                BindAccountGroupDPD();
                BindReferenceNameDPD();
                this.blank_fields();
                flgAED = "A";
                lblRecord.Text = "Add Record";
                ModalPopupExtender1.Show();
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        /// <summary>
        /// Does the same as cancel: clears the form, returns to add mode and hides the popup.
        /// </summary>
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
                if (Session["UserId"] == null)
                    Response.Redirect("~/login.aspx");
                lblError.Text = ex.Message.ToString().Trim();
            }
        }
        #endregion

        #endregion
        #region METHODS
        /// <summary>
        /// Compares the raw text without trimming, unlike validation(), so a name of only spaces
        /// does not trigger this popup.
        /// </summary>
        public void ValidationErrorMessage()
        {
            if (txtCustomerName.Text == "")
            {
                lblheader.Text = "Error";
                lblMessage.Text = "Please Fill Customer Name First!";
                ModalPopupExtenderMsg.Show();
                // The concatenation renders as "ErrorMessage('0');". The page markup must define
                // an ErrorMessage script function for the call to run.
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "Script", "ErrorMessage('" + 0 + "');", true);
                return;

            }
        }
        protected void Button1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clears the search inputs and reloads the full list. InitialDetails also clears the popup
        /// fields. This handler has no try/catch, so an error during the reload is not caught here.
        /// </summary>
        protected void btnReset_Click(object sender, EventArgs e)
        {
            lblError1.Text = "";
            txtCustomerNameSrch.Text = "";
            dpdType.SelectedIndex = dpdType.Items.IndexOf(dpdType.Items.FindByText("Select Type"));
            InitialDetails();
        }
        #endregion
    }
}
