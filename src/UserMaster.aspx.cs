/*
 * Manages application user accounts on a single page. A paged, sortable grid lists users, a search
 * box filters them, and a modal popup form adds or edits a user, while a grid button deletes one.
 * Every data operation goes through a UserMasterClass instance: its properties are set first, then
 * one of its methods is called. The grid's current rows, the add/edit mode and the sort flag live
 * in ViewState so they survive postbacks. Most handlers send the user to login when
 * Session["UserID"] is missing and otherwise show the exception text in a label.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;
using System.Web.Services;
using LorvaFenLib;

namespace LorvaFen
{
    public partial class UserMaster : System.Web.UI.Page
    {
        /// <summary>
        /// Used by the handlers of one request. Each caller sets the properties it needs before
        /// calling a method, so values set earlier in the same request stay in place.
        /// </summary>
        UserMasterClass oUserMaster = new UserMasterClass();

        /// <summary>
        /// Holds the rows last bound to the grid across postbacks; GV_Sorting sorts this copy
        /// instead of querying again.
        /// </summary>
        DataTable dtblGV { get { return (DataTable)ViewState["dtblGV"]; } set { ViewState["dtblGV"] = value; } }
        /// <summary>
        /// Static, so one table is shared by every request in the application and is replaced on
        /// each FillCombos call.
        /// </summary>
        static DataTable dtblFillCombo = null;
        DataTable dtblDetails = null;
        static SqlCommand cmdGV = null;
        static string strFilterOptions = null;
        /// <summary>
        /// Kept in ViewState so the mode chosen when the popup opens is still known when Save posts
        /// back. It is null until FillDPD sets "A" on the first load.
        /// </summary>
        string flgAED { get { return (string)ViewState["flgAED"]; } set { ViewState["flgAED"] = value; } }                // use to flag Add or Edit mode "A" or "E".
        static string sMenus = "";
        bool flgSortDir { get { return ViewState["flgSortDir"] != null && (bool)ViewState["flgSortDir"]; } set { ViewState["flgSortDir"] = value; } }                   // use to change the sorting flag dynamically while using sorting SP
        static bool flgTextCase = false;            //use to flag the change index text case of the textbox
        char valid;

        /// <summary>
        /// Clears the form, reloads the full user list and binds it, then rebuilds the go-to-page
        /// list. That rebuild needs the new PageCount, so it must follow DataBind.
        /// </summary>
        protected void InitialDetails()
        {
            try
            {
                blank_fields();
                dtblGV = oUserMaster.InitialDetails();
                GV.DataSource = dtblGV;
                GV.DataBind();
                SetPageSize();
            }
            catch (Exception ex)
            {
                // A missing session is treated as the cause of the failure and sends the user to
                // log in; otherwise the exception text is shown.
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Runs only on the first load. The ten page sizes 5, 10 … 50 then persist in ViewState, so
        /// calling it again would append them a second time.
        /// </summary>
        protected void FillDPD()
        {
            try
            {
                flgAED = "A";
                SetPageSize();
                for (int i = 5; i <= 50; i = i + 5)
                {
                    dpdRC.Items.Add(i.ToString());
                }

                FillCombos();
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Rebuilds dpdGTP as a blank entry followed by one entry per grid page. For 23 rows at
        /// page size 10, PageCount is 3 and the list becomes "", "1", "2", "3". Setting Text to ""
        /// selects the blank entry.
        /// </summary>
        protected void SetPageSize()
        {
            try
            {
                dpdGTP.Items.Clear();
                dpdGTP.Items.Add("");

                for (int i = 1; i <= GV.PageCount; i++)
                    dpdGTP.Items.Add(i.ToString());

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
        /// IndexOf returns -1 when no "Select" item exists, which leaves that drop-down with no
        /// selection.
        /// </summary>
        protected void blank_fields()
        {
            dpdEmpName.SelectedIndex = dpdEmpName.Items.IndexOf(dpdEmpName.Items.FindByText("Select"));
            dpdAuthority.SelectedIndex = dpdAuthority.Items.IndexOf(dpdAuthority.Items.FindByText("Select"));
            txtUserId.Text = "";
            txtPassword.Text = "";
            txtRePassword.Text = "";
            lblError.Text = "";
            lblUId.Text = "";
            flgTextCase = false;
        }
        protected void FillCombos()
        {
            try
            {
                dtblFillCombo = oUserMaster.GetEmpName();
                dpdEmpName.DataSource = dtblFillCombo;
                dpdEmpName.DataTextField = "EmployeeName";
                dpdEmpName.DataValueField = "EmployeeID";
                dpdEmpName.DataBind();
                // The "Select" entry with value "0" is what validation() treats as no employee
                // chosen.
                dpdEmpName.Items.Insert(0, new ListItem("Select", "0"));
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
       
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // These cache settings and headers mark the response as expired and not storable,
                // so browsers and proxies fetch the page again. An Expires of -1441 minutes is one
                // day and one minute in the past.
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

                txtUserId.Focus();
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");

                if (!this.Page.IsPostBack)
                {
                    InitialDetails();
                    FillDPD();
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
        /// Checks the user name, employee, password and matching retype in that order, and stops at
        /// the first failure with its message and focus. Both passwords are trimmed before they are
        /// compared.
        /// </summary>
        protected char validation()
        {
            lblError.Text = "";

            
            if (txtUserId.Text.Trim() == "")
            {
                lblError.Text = "Enter the user name!";
                txtUserId.Focus();
                return 'Y';
            }
            if (dpdEmpName.Text.Trim() == "0")
            {
                lblError.Text = "Select salesman name!";
                dpdEmpName.Focus();
                return 'Y';
            }
            if (txtPassword.Text.Trim() == "")
            {
                lblError.Text = "Enter the password!";
                txtPassword.Focus();
                return 'Y';
            }

            if (txtPassword.Text.Trim() != txtRePassword.Text.Trim())
            {
                lblError.Text = "Re-Type password correctly!";
                txtRePassword.Focus();
                return 'Y';
            }               
           
            return 'N';
        }

        /// <summary>
        /// Values are copied to oUserMaster before validation, but the save only runs when
        /// validation returns 'N'.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                int duplicates = 0;
                int retValue;

                if (flgAED == "E")
                    oUserMaster.LblUId = lblUId.Text.Trim();

                oUserMaster.FAED = flgAED;
                oUserMaster.LUser = Session["UserID"].ToString().Trim();
                oUserMaster.TxtUserId = txtUserId.Text.Trim();
                oUserMaster.DpdSalesmanId = dpdEmpName.SelectedValue.ToString().Trim();
                oUserMaster.DpdAuthority = dpdAuthority.SelectedItem.Text;
                oUserMaster.TxtPassword = txtPassword.Text.Trim();

                valid = validation();

                if (valid == 'N')
                {
                    // Duplicates are checked when adding, or when editing and the user ID changed
                    // ignoring case. Keeping the ID, or only changing its case such as "Admin" to
                    // "admin", skips the check.
                    if (((flgAED == "E") && (lblUserIdOld.Text.Trim().ToLower() != txtUserId.Text.Trim().ToLower())) || (flgAED == "A"))
                        duplicates = oUserMaster.DuplicateRecord();
                    if (duplicates == 0)
                    {
                        retValue = oUserMaster.AddEditDeleteRecord();
                        // A return of 1 counts as saved: the grid reloads, and in edit mode the
                        // form is also cleared and the popup hidden.
                        if (retValue == 1)
                        {
                            InitialDetails();
                            if (flgAED == "E")
                            {
                                blank_fields();
                                ModalPopupExtender1.Hide();
                            }
                        }
                    }
                    else
                        lblError.Text = "Record Exist!";
                    // Cleared after every validated attempt, whether it was saved or rejected as a
                    // duplicate.
                    txtUserId.Text = "";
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
        /// Loads the clicked row into the popup in edit mode. The row comes from the image button's
        /// NamingContainer, UId from the grid's data keys, and the user ID, employee and authority
        /// from cells 0 to 2. lblUserIdOld keeps the original ID for the duplicate check in
        /// btnSave_Click.
        /// </summary>
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                blank_fields();
                flgAED = "E";
                lblRecord.Text = "Edit Record";
                ImageButton btnId = sender as ImageButton;
                GridViewRow grdRow = (GridViewRow)btnId.NamingContainer;

                lblUId.Text = GV.DataKeys[grdRow.RowIndex]["UId"].ToString().Trim();
                txtUserId.Text = grdRow.Cells[0].Text.Trim();
                lblUserIdOld.Text = txtUserId.Text.Trim();
                // FindByText returns null when the cell text matches no item; reading Value then
                // throws, and the catch reports it in lblError1.
                dpdEmpName.SelectedValue = dpdEmpName.Items.FindByText(grdRow.Cells[1].Text.Trim()).Value;
                dpdAuthority.SelectedValue = dpdAuthority.Items.FindByText(grdRow.Cells[2].Text.Trim()).Value;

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

        /// <summary>
        /// Deletes the clicked row's user by setting mode "D" on oUserMaster only, leaving flgAED
        /// unchanged. Cell 0 goes to LblUserId by way of lblUId, cell 4 goes to LblUId, and a
        /// positive result reloads the grid.
        /// </summary>
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                oUserMaster.FAED = "D";
                
                ImageButton btnId = sender as ImageButton;
                GridViewRow grdRow = (GridViewRow)btnId.NamingContainer;

                lblUId.Text = grdRow.Cells[0].Text.Trim();

                oUserMaster.LblUserId = lblUId.Text.Trim();
                oUserMaster.LblUId = grdRow.Cells[4].Text.Trim();
                int exeStatus = oUserMaster.AddEditDeleteRecord();
                if (exeStatus > 0)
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
        /// Always re-reads the full list through InitialDetails and replaces dtblGV before binding
        /// the requested page.
        /// </summary>
        protected void PageIndexing(Int32 iPageIndex)
        {
            try
            {
                GV.PageIndex = iPageIndex;
                dtblGV = oUserMaster.InitialDetails();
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
        /// The direction comes from flgSortDir, not from the grid. The first sort is ascending, and
        /// ConvertSortDirectionToSql then sets the flag, so the next click sorts descending and so
        /// on. The sort string is the column's sort expression plus " ASC" or " DESC", applied to
        /// dtblGV without a new query.
        /// </summary>
        protected void GV_Sorting(object sender, GridViewSortEventArgs e)
        {
            try
            {
                if (flgSortDir == true)
                    e.SortDirection = SortDirection.Descending;
                else
                    e.SortDirection = SortDirection.Ascending;

                DataView dvTaskType = new DataView(dtblGV);
                dvTaskType.Sort = e.SortExpression + " " + this.ConvertSortDirectionToSql(e.SortDirection);
                GV.DataSource = dvTaskType;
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
        /// Besides mapping the direction to "ASC" or "DESC", it stores the opposite choice in
        /// flgSortDir for the next sort.
        /// </summary>
        string ConvertSortDirectionToSql(SortDirection sortDirection)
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
                // The list is 1-based and PageIndex 0-based, so choosing "3" shows PageIndex 2.
                // The blank entry fails to convert, and the error is shown in lblError1.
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
        /// PageSize is set before InitialDetails rebinds, so PageCount and the go-to-page list
        /// follow the new size; 23 rows at size 5 give 5 pages.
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
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Has no exception handling of its own: btnSearch_Click wraps it, while
        /// dpdEmpNameSrch_SelectedIndexChanged calls it directly. The go-to-page list is not
        /// rebuilt for the filtered rows.
        /// </summary>
        protected void SearchData()
        {
            lblError.Text = "";
            
            oUserMaster.TxtUserIdSrch = txtUserIdSrch.Text.Trim();


            dtblGV = oUserMaster.SearchRecord();
            GV.DataSource = dtblGV;
            GV.DataBind();
        }
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                SearchData();
            }
            catch (Exception ex)
            {
                if (Session["UserId"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Static page method marked for calls from client script. Being static, it has no access
        /// to the page, its controls or ViewState, so it builds its own UserMasterClass.
        /// </summary>
        [WebMethod]
        [System.Web.Script.Services.ScriptMethod]
        public static List<string> GetUserId(string prefixText)
        {
            UserMasterClass oUserMaster = new UserMasterClass();
            return oUserMaster.GetUserId(prefixText);
        }

        /// <summary>
        /// Cancel and Close both reset the form, return to add mode and hide the popup.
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
        /// <summary>
        /// FillCombos runs before blank_fields so the freshly inserted "Select" item exists to be
        /// selected.
        /// </summary>
        protected void lbAddRec_Click(object sender, EventArgs e)
        {
            try
            {
                FillCombos();
                blank_fields();
                flgAED = "A";
                lblRecord.Text = "Add Record";

                txtUserId.Text = "";
                txtPassword.Text = "";

                ModalPopupExtender1.Show();
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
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
                if (Session["UserId"] == null)
                    Response.Redirect("~/login.aspx");
                lblError.Text = ex.Message.ToString().Trim();
            }
        }
        protected void dpdEmpNameSrch_SelectedIndexChanged(object sender, EventArgs e)
        {
            SearchData();
        }
        protected void btnReset_Click(object sender, EventArgs e)
        {
            lblError1.Text = "";
            txtUserIdSrch.Text = "";
            InitialDetails();
        }
        protected void dpdEmpName_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblError.Text = "";
        }
    }
}
