/*
 * Backs a supplier master page that lists suppliers in a paged, sortable grid and adds, edits and
 * deletes them through a modal form. SupplierMasterClass does the data work: the page copies form
 * fields onto it, sets an add, edit or delete flag and calls AddEditDeleteRecord, then reloads the
 * grid through InitialDetails. The mode flag and sort direction live in ViewState so they survive
 * postbacks. The last loaded supplier table is kept in a static field, and sorting and failed
 * searches rebind from it. Most handlers catch their own exceptions, redirect to the login page
 * when the session holds no user id, and otherwise show the exception message in a label.
 */
namespace LorvaFen
{
    using AjaxControlToolkit;
    using LorvaFenLib;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;

    public partial class SupplierMaster : System.Web.UI.Page
    {
        /// <summary>
        /// New for each request, so every value AddEditDeleteRecord or DuplicateRecord needs must
        /// be set on it in the same postback before the call.
        /// </summary>
        SupplierMasterClass oSupplierMaster = new SupplierMasterClass();

        /// <summary>
        /// Last supplier table loaded by InitialDetails or PageIndexing. Being static, it belongs
        /// to the type rather than to one request. GV_Sorting sorts a view over it, and a search
        /// with no match rebinds it.
        /// </summary>
        static DataTable dtblGV;
        DataTable dtblDetails;

        static SqlCommand cmdGV;
        static string strFilterOptions;
        /// <summary>
        /// Mode flag kept in ViewState: "A" for add, "E" for edit, and empty until FillDPD sets "A"
        /// on first load. btnSave_Click passes it to the data layer and uses it to decide on the
        /// duplicate check and on closing the popup.
        /// </summary>
        string flgAED { get { return (string)ViewState["flgAED"] ?? ""; } set { ViewState["flgAED"] = value; } }
        /// <summary>
        /// Reads true when nothing is stored yet. GV_Sorting uses it to choose the next direction,
        /// and ConvertSortDirectionToSql flips it after each sort.
        /// </summary>
        Boolean flgSortDir { get { return ViewState["flgSortDir"] == null || (bool)ViewState["flgSortDir"]; } set { ViewState["flgSortDir"] = value; } }
        static Boolean flgTextCase = false;

        /// <summary>
        /// 'N' means the last validation() call passed; any other value stops the save.
        /// </summary>
        Char valid = 'N';

        #region METHODS
        /// <summary>
        /// Clears the form, reloads the full supplier list into dtblGV, binds it and rebuilds the
        /// page-number list. SetPageSize has to follow DataBind because it reads GV.PageCount from
        /// the data just bound.
        /// </summary>
        protected void InitialDetails()
        {
            try
            {
                blank_fields();

                dtblGV = oSupplierMaster.InitialDetails();

                GV.DataSource = dtblGV;
                GV.DataBind();

                SetPageSize();
            }
            catch (Exception ex)
            {
                // Redirects to login when the session has no user id; otherwise the exception text
                // goes to lblError1.
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Sets add mode and fills the rows-per-page list with the ten values 5, 10, ... 50. It
        /// appends without clearing, and Page_Load calls it only on the first, non-postback
        /// request.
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
        #endregion

        #region FILL DROP DOWN LIST

        /// <summary>
        /// Binds group names as text and AccGrpId as value, then puts a "Select" entry with value
        /// "0" at the top. validation() treats value "0" as no group chosen, and blank_fields and
        /// lbAddRec_Click select the entry by its text.
        /// </summary>
        public void BindAccountGroupDPD()
        {
            DataTable dt = oSupplierMaster.GetAccountGroupName();

            dpdGroupName.DataSource = dt;
            dpdGroupName.DataTextField = "GroupName";
            dpdGroupName.DataValueField = "AccGrpId";
            dpdGroupName.DataBind();
            dpdGroupName.Items.Insert(0, new ListItem("Select", "0"));
        }
        #endregion

        #region SET PAGE SIZE 
        /// <summary>
        /// Rebuilds the go-to-page list as a blank entry followed by 1 to PageCount; three pages
        /// give "", "1", "2", "3". Setting Text to "" then selects the blank entry.
        /// </summary>
        protected void SetPageSize()
        {
            try
            {
                dpdGTP.Items.Clear();
                dpdGTP.Items.Add("");
                for (int TI = 1; TI <= GV.PageCount; TI++)
                {
                    dpdGTP.Items.Add(TI.ToString());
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

        #region Clear Controls
        /// <summary>
        /// Resets every form input, lblError and the hidden supplier id, and selects "Select" in
        /// the group list. When the list has no "Select" item yet, IndexOf returns -1, which clears
        /// the selection.
        /// </summary>
        protected void blank_fields()
        {
            dpdGroupName.SelectedIndex = dpdGroupName.Items.IndexOf(dpdGroupName.Items.FindByText("Select"));
            txtSupplierName.Text = "";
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
            lblError.Text = "";
            lblSupplierID.Text = "";
            flgTextCase = false;
        }
        #endregion

        #region On PageLoad events
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Marks the response as expired and uncacheable through every header and cache
                // setting, so browsers and proxies fetch the page anew instead of showing a stored
                // copy. Response.Expires is in minutes, so -1441 is one day and one minute in the
                // past.
                Response.Cache.SetExpires(DateTime.Now.AddDays(-1));
                Response.Cache.SetValidUntilExpires(false);
                Response.Cache.SetRevalidation(System.Web.HttpCacheRevalidation.AllCaches);
                Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
                Response.Cache.SetNoStore();
                Response.Expires = -1441;
                Response.ExpiresAbsolute = DateTime.Now.AddDays(-1);
                Response.AppendHeader("pragma", "no-cache");
                Response.CacheControl = "No-cache";
                Response.AddHeader("cache-control", "no-store, no-cache, must-revalidate");
                txtSupplierName.Focus();

                // With its default arguments Response.Redirect ends the request here, so nothing
                // below runs when the session has no user id.
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");

                // The grid, form and lists are built only on the first request; on postbacks the
                // controls restore them from ViewState.
                if (!Page.IsPostBack)
                {
                    InitialDetails();
                    FillDPD();
                }
            }
            catch (Exception ex)
            {
                // Inside the catch, the redirect passes false so it does not end the response.
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx", false);
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        #endregion

        #region VALIDATION
        /// <summary>
        /// Checks required fields in order (name, address, mobile, group, credit period) and stops
        /// at the first failure, writing its message to lblError and returning 'Y'. 'N' means all
        /// checks passed. Name, address and mobile are trimmed before the test, so a box holding
        /// only spaces counts as empty.
        /// </summary>
        protected Char validation()
        {
            if (txtSupplierName.Text.Trim() == "")
            {
                lblError.Text = "Enter the Supplier name!";
                txtSupplierName.Focus();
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
            if (dpdGroupName.SelectedValue == "0")
            {
                lblError.Text = "Enter Group Name!";
                dpdGroupName.Focus();
                return 'Y';
            }
            if (txtCreditPeriod.Text == "")
            {
                lblError.Text = "Enter Credit Period!";
                dpdGroupName.Focus();
                return 'Y';
            }
            return 'N';
        }
        #endregion

        #region BUTTON EVENTS

        /// <summary>
        /// Handles both add and edit from the modal form. The form values are copied onto
        /// oSupplierMaster before validation runs, and validation() can still stop the save. A
        /// return of 1 from AddEditDeleteRecord reloads the grid. Only in edit mode are the form
        /// then cleared and the popup closed.
        /// </summary>
        protected void btnSave_Click(object sender, System.EventArgs e)  //Save Button
        {
            Int32 duplicates = 0;
            int iRet = 0;

            try
            {
                // Only shows a message popup when the name box is empty. It does not stop the
                // save; validation() below does that.
                ValidationErrorMessage();
                
                duplicates = 0;
                //Get the Values

                if (flgAED == "E")
                {
                    // The id from the hidden label targets the row being edited, so it is sent
                    // only in edit mode.
                    oSupplierMaster.LblSupplierID = lblSupplierID.Text.Trim();
                }

                oSupplierMaster.FAED = flgAED;
                oSupplierMaster.TxtSupplierName = txtSupplierName.Text.Trim();
                oSupplierMaster.DpdGroupName = dpdGroupName.SelectedValue;
                oSupplierMaster.TxtAddress = txtAddress.Text.Trim();
                oSupplierMaster.TxtCity = txtCity.Text.Trim();
                oSupplierMaster.TxtPinCode = txtPinCode.Text.Trim();
                oSupplierMaster.TxtTelephoneNo = txtTelephoneNo.Text.Trim();
                oSupplierMaster.TxtMobile = txtMobile.Text.Trim();
                oSupplierMaster.TxtEmail = txtEmail.Text.Trim();
                oSupplierMaster.TxtDiscount = txtDiscount.Text.Trim();
                oSupplierMaster.TxtCreditPeriod = txtCreditPeriod.Text.Trim();
                oSupplierMaster.TxtOpening = txtOpening.Text.Trim();
                oSupplierMaster.TxtClosing = txtClosing.Text.Trim();
                oSupplierMaster.TxtOnDate = txtOnDate.Text.Trim();



                //Validation
                valid = validation();

                if (valid != 'N')
                {
                    return;
                }

                // The duplicate check runs for every add, but for an edit only when the name
                // changed, comparing trimmed lower-case text. Renaming "Acme" to "ACME" skips the
                // check; renaming it to "Apex" runs it.
                if ((flgAED == "E" && lblSupplierNameOld.Text.Trim().ToLower() != txtSupplierName.Text.Trim().ToLower()) || flgAED == "A")
                    duplicates = oSupplierMaster.DuplicateRecord();

                if (duplicates == 0)
                {
                    iRet = oSupplierMaster.AddEditDeleteRecord();

                    // Any other return leaves the grid and form as they are, with no message.
                    if (iRet == 1)
                    {
                        InitialDetails();

                        if (flgAED == "E")
                        {
                            blank_fields();
                            ModalPopupExtender1.Hide();
                        }
                    }
                }
                else lblError.Text = "Record Exist!";
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Switches to edit mode and fills the form from the grid row whose edit button was
        /// clicked, found through the button's NamingContainer. The group list is bound first so
        /// the group name in cell 10 can be matched by its text.
        /// </summary>
        protected void btnEdit_Click(Object sender, EventArgs e)
        {
            try
            {
                flgAED = "E";
                lblRecord.Text = "Edit Record";

                BindAccountGroupDPD();
                ImageButton Ib = sender as ImageButton;
                GridViewRow Gr = (GridViewRow)Ib.NamingContainer;

                // SupplierID comes from the grid's DataKeys, so it must be among the grid's key
                // names.
                lblSupplierID.Text = GV.DataKeys[Gr.RowIndex].Values["SupplierID"].ToString().Trim();

                // Cell positions follow the grid's column order: cells 0 to 6 hold name through
                // email, cell 10 the group name, and cells 11 to 15 discount through date. Cells 7
                // to 9 are not read. The grid renders empty cells as &nbsp;, which is stripped so
                // those boxes come up empty.
                txtSupplierName.Text = Gr.Cells[0].Text.Trim().Replace("&nbsp;", "");
                txtAddress.Text = Gr.Cells[1].Text.Trim().Replace("&nbsp;", "");
                txtCity.Text = Gr.Cells[2].Text.Trim().Replace("&nbsp;", "");
                txtPinCode.Text = Gr.Cells[3].Text.Trim().Replace("&nbsp;", "");
                txtTelephoneNo.Text = Gr.Cells[4].Text.Trim().Replace("&nbsp;", "");
                txtMobile.Text = Gr.Cells[5].Text.Trim().Replace("&nbsp;", "");
                txtEmail.Text = Gr.Cells[6].Text.Trim().Replace("&nbsp;", "");
                dpdGroupName.SelectedIndex = dpdGroupName.Items.IndexOf(dpdGroupName.Items.FindByText(Gr.Cells[10].Text.Trim()));
                txtDiscount.Text = Gr.Cells[11].Text.Trim().Replace("&nbsp;", "");
                txtCreditPeriod.Text = Gr.Cells[12].Text.Trim().Replace("&nbsp;", "");
                txtOpening.Text = Gr.Cells[13].Text.Trim().Replace("&nbsp;", "");
                txtClosing.Text = Gr.Cells[14].Text.Trim().Replace("&nbsp;", "");
                txtOnDate.Text = Gr.Cells[15].Text.Trim().Replace("&nbsp;", "");
                // Keeps the name as loaded; btnSave_Click compares against it to decide whether a
                // duplicate check is needed.
                lblSupplierNameOld.Text = txtSupplierName.Text.Trim().Replace("&nbsp;", "");

                Panel1.Visible = true;
                ModalPopupExtender1.Show();
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Deletes the clicked row's supplier at once. It sets mode "D" on the data object only,
        /// leaving flgAED alone, and reloads the grid when AddEditDeleteRecord returns a positive
        /// count.
        /// </summary>
        protected void btnDelete_Click(Object sender, EventArgs e)  //Delete Button Code
        {
            ImageButton Ib;
            GridViewRow Gr;

            int iRet;

            try
            {
                oSupplierMaster.FAED = "D";

                Ib = sender as ImageButton;
                Gr = (GridViewRow)Ib.NamingContainer;

                lblSupplierID.Text = GV.DataKeys[Gr.RowIndex].Values["SupplierID"].ToString().Trim();
                oSupplierMaster.LblSupplierID = lblSupplierID.Text.Trim();

                iRet = oSupplierMaster.AddEditDeleteRecord();

                if (iRet > 0) InitialDetails();
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        #endregion

        #region PAGE INDEXING CHANGED EVENTS
        /// <summary>
        /// Moves the grid to the given zero-based page and rebinds it from a fresh load, which also
        /// replaces dtblGV. Unlike InitialDetails, it leaves the form and the page-number list
        /// untouched.
        /// </summary>
        protected void PageIndexing(int iPageIndex)
        {
            try
            {
                GV.PageIndex = iPageIndex;
                dtblGV = oSupplierMaster.InitialDetails();

                GV.DataSource = dtblGV;
                GV.DataBind();
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// The event does not set the grid's page index itself, so the new index is passed on to
        /// PageIndexing, which sets it and rebinds.
        /// </summary>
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
        #endregion

        #region GRIDVIEW SORTING

        /// <summary>
        /// Replaces the direction the grid proposes with one toggled through flgSortDir, so clicks
        /// alternate DESC, ASC, DESC whichever column is clicked. On the first click the flag is
        /// unset and reads true, giving Descending; ConvertSortDirectionToSql returns "DESC" and
        /// stores false, so the next click gives Ascending.
        /// </summary>
        protected void GV_Sorting(object sender, GridViewSortEventArgs e)
        {
            try
            {
                if (flgSortDir)
                    e.SortDirection = SortDirection.Descending;
                else
                    e.SortDirection = SortDirection.Ascending;

                // Sorts a view over the last loaded table instead of reloading, so the order holds
                // only until the grid is next bound from another source.
                DataView dv = new DataView(dtblGV);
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
        /// Maps the direction to the keyword that DataView.Sort expects and stores the preference
        /// for the next sort: Ascending stores true, and Descending stores false.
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

        #region DROP DOWN LIST EVENTS
        /// <summary>
        /// The chosen text is a 1-based page number, so "3" moves to index 2. The blank first entry
        /// cannot be converted; the exception lands in the catch, which shows its message.
        /// </summary>
        protected void dpdGTP_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                PageIndexing(Convert.ToInt16(dpdGTP.Text.Trim()) - 1);
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Applies the chosen rows per page, reloads and binds the list, and rebuilds the
        /// page-number list for the new page count. For example, 23 suppliers at 10 per page give
        /// pages 1 to 3.
        /// </summary>
        protected void dpdRC_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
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
        #endregion

        #region Search Button event
        /// <summary>
        /// Filters suppliers whose names start with the search text, running DataTable.Select on a
        /// fresh load. An empty search box does nothing. Matches are copied into a new table and
        /// bound; when nothing matches, a message is shown and the grid goes back to dtblGV.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)  //Search button Code
        {
            DataRow[] foundRows;

            // This local strFilterOptions hides the static field of the same name, which stays
            // untouched here.
            string strFilterOptions = "", strSearchText = "";
            DataTable dtGvFilter, dtblFinalOutput;
            int M;

            try
            {
                lblError1.Text = "";
                strFilterOptions = "";
                // Single quotes are doubled for the filter expression, and the trailing % makes it
                // a prefix match: O'Neil becomes the pattern O''Neil%.
                strSearchText = txtSupplierNameSrch.Text.Trim().Replace("'", "''") + "%";

                if (txtSupplierNameSrch.Text.Trim() != "")
                {
                    strFilterOptions = "SupplierName like '" + strSearchText + "' ";
                    dtGvFilter = oSupplierMaster.InitialDetails();

                    if (dtGvFilter != null)
                    {
                        if (dtGvFilter.Rows.Count > 0)
                        {
                            foundRows = dtGvFilter.Select(strFilterOptions);

                            if (foundRows.Length > 0)
                            {
                                // The 15 string columns are filled by position from source columns
                                // 0 to 14, so the source must hold these fields in the same order
                                // for values to land under the right names. The result does not
                                // replace dtblGV, so a later sort works on the unfiltered list.
                                dtblFinalOutput = new DataTable();

                                dtblFinalOutput.Columns.Add("GroupName", typeof(string));
                                dtblFinalOutput.Columns.Add("SupplierID", typeof(string));
                                dtblFinalOutput.Columns.Add("SupplierName", typeof(string));
                                dtblFinalOutput.Columns.Add("AccGrpId", typeof(string));
                                dtblFinalOutput.Columns.Add("Address", typeof(string));
                                dtblFinalOutput.Columns.Add("City", typeof(string));
                                dtblFinalOutput.Columns.Add("PinCode", typeof(string));
                                dtblFinalOutput.Columns.Add("TelephoneNo", typeof(string));
                                dtblFinalOutput.Columns.Add("Mobile", typeof(string));
                                dtblFinalOutput.Columns.Add("Email", typeof(string));
                                dtblFinalOutput.Columns.Add("Discount", typeof(string));
                                dtblFinalOutput.Columns.Add("CreditPeriod", typeof(string));
                                dtblFinalOutput.Columns.Add("Opening", typeof(string));
                                dtblFinalOutput.Columns.Add("Closing", typeof(string));
                                dtblFinalOutput.Columns.Add("OnDate", typeof(string));
                                
                                for (M = 0; M < foundRows.Length; M++)
                                {
                                    dtblFinalOutput.Rows.Add(foundRows[M][0], foundRows[M][1], foundRows[M][2],
                                    foundRows[M][3], foundRows[M][4], foundRows[M][5], foundRows[M][6], foundRows[M][7],
                                    foundRows[M][8], foundRows[M][9], foundRows[M][10], foundRows[M][11],
                                    foundRows[M][12], foundRows[M][13], foundRows[M][14]);
                                }
                                GV.DataSource = dtblFinalOutput;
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
                if (Session["UserId"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        #endregion Search Button event

        #region Cancel/Reset Button event
        /// <summary>
        /// Clears the form, returns to add mode and closes the popup; btnClose_Click does the same.
        /// </summary>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                blank_fields(); flgAED = "A";
                ModalPopupExtender1.Hide();
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Opens the popup for a new supplier. "Select" is chosen again after BindAccountGroupDPD
        /// because blank_fields ran before the list was rebound.
        /// </summary>
        protected void lbAddRec_Click(object sender, EventArgs e)
        {
            try
            {
                blank_fields();
                flgAED = "A";
                lblRecord.Text = "Add Record";

                BindAccountGroupDPD();
                dpdGroupName.SelectedIndex = dpdGroupName.Items.IndexOf(dpdGroupName.Items.FindByText("Select"));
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
        #endregion Cancel/Reset Button event


        #region Error Message --
        /// <summary>
        /// Tests the untrimmed name, so a name of only spaces passes here and is caught later by
        /// validation(). On an empty name it fills the message popup, shows it, and registers a
        /// client script call ErrorMessage('0').
        /// </summary>
        public void ValidationErrorMessage()
        {
            if (txtSupplierName.Text == "")
            {
                lblheader.Text = "Error";
                lblMessage.Text = "Please Fill Supplier Name First!";
                this.ModalPopupExtenderMsg.Show();
                ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "Script", "ErrorMessage('" + 0 + "');", true);
            }
        }
        #endregion Error Message --

        #region Testing Event

        protected void Button1_Click(object sender, EventArgs e)
        {
        }


        #endregion Testing Event

        # region Reset button click

        /// <summary>
        /// Clears the search box and message and reloads the full list; InitialDetails also clears
        /// the form and rebuilds the page-number list.
        /// </summary>
        protected void btnReset_Click(object sender, EventArgs e)
        {
            lblError1.Text = "";
            txtSupplierNameSrch.Text = "";
            InitialDetails();
        }
        #endregion

    }
}
