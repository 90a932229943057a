/*
 * Runs an account-group maintenance page. A grid lists the groups returned by
 * AccountGroupMasterClass.InitialDetails, and a modal popup form adds or edits one group, while
 * buttons in each grid row edit or delete it. The ViewState flag flgAED carries the popup's mode
 * between postbacks: "A" for add and "E" for edit. btnSave_Click copies that mode and the form
 * fields into the business object, has it check for a duplicate code, and then writes. Paging,
 * page-size and go-to-page drop-downs, column sorting and a code-prefix search all rebind GV.
 * Every handler catches exceptions, sends the user to the login page when the session has no
 * UserID, and otherwise shows the exception message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using LorvaFenLib;
using System.Data;
using System.Data.SqlClient;


namespace LorvaFen
{
    public partial class AccountGroupMaster : System.Web.UI.Page
    {
        /// <summary>
        /// Business object for every read and write; a page object is created per request, so its
        /// properties must be set again in each handler before DuplicateRecord or
        /// AddEditDeleteRecord is called.
        /// </summary>
        AccountGroupMasterClass oAccountGroupClass = new AccountGroupMasterClass();

        /// <summary>
        /// Static, so it outlives the request that filled it; GV_Sorting builds its view from
        /// whatever table InitialDetails or PageIndexing last loaded here.
        /// </summary>
        private static DataTable dtblGV;
        DataTable dtblDetails;

        private static SqlCommand cmdGV;

        #region global variables for GridBinding
        private static string strFilterOptions;
        /// <summary>
        /// Kept in ViewState so the mode chosen when the popup opened is still known on the Save
        /// postback; it is null until FillDPD sets "A" on first load.
        /// </summary>
        private string flgAED { get { return (string)ViewState["flgAED"]; } set { ViewState["flgAED"] = value; } }
        /// <summary>
        /// Reads as false when unset; ConvertSortDirectionToSql flips it on every sort so
        /// successive clicks alternate direction.
        /// </summary>
        private bool flgSortDir { get { return ViewState["flgSortDir"] != null && (bool)ViewState["flgSortDir"]; } set { ViewState["flgSortDir"] = value; } }
        private static bool flgTextCase;
        /// <summary>
        /// Holds validation's answer: 'Y' means the form failed the check, 'N' means it passed.
        /// </summary>
        char valid;
        #endregion global variables for GridBinding

        #region User Defined Methods....

        /// <summary>
        /// Clears the popup form, reloads the full table and binds it, then rebuilds the go-to-page
        /// list, because an add or delete can change the page count.
        /// </summary>
        protected void InitialDetails()
        {
            try
            {
                blank_fields();

                dtblGV = oAccountGroupClass.InitialDetails();

                GV.DataSource = dtblGV;
                GV.DataBind();

                // Must follow DataBind, since GV.PageCount reflects the new data only after
                // binding.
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
        /// Runs once on first load, after InitialDetails; it puts the page in add mode and fills
        /// the rows-per-page list.
        /// </summary>
        protected void FillDPD()
        {
            try
            {
                flgAED = "A";

                SetPageSize();


                // Adds 5, 10, 15 … 50, ten choices in all.
                for (int jj = 5; jj <= 50; jj += 5)
                    dpdRC.Items.Add(jj.ToString());
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }

        }
        /// <summary>
        /// Despite the name, this rebuilds the go-to-page list: a blank entry followed by
        /// 1..PageCount. For example, 23 rows at a page size of 5 give PageCount 5, so the items
        /// are "", "1" to "5".
        /// </summary>
        protected void SetPageSize()
        {
            try
            {
                dpdGTP.Items.Clear();
                dpdGTP.Items.Add("");
                for (int nn = 1; nn <= GV.PageCount; nn++)
                    dpdGTP.Items.Add(nn.ToString());
                // Leaves the blank entry selected, so picking any page number counts as a change
                // and raises dpdGTP_SelectedIndexChanged.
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
        /// Clears the popup's inputs and its error label; it does not touch flgAED, so callers set
        /// the mode themselves.
        /// </summary>
        protected void blank_fields()
        {
            txtGroupCode.Text = "";
            txtName.Text = "";
            txtDetails.Text = "";
            lblError.Text = "";
            flgTextCase = false;
        }
        #endregion User Defined

        #region Button Events
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // These headers tell browsers and proxies not to keep or reuse a copy of the page,
                // so it is fetched again rather than redisplayed from cache.
                Response.Cache.SetExpires(DateTime.Now.AddDays(-1));
                Response.Cache.SetValidUntilExpires(false);
                Response.Cache.SetRevalidation(System.Web.HttpCacheRevalidation.AllCaches);
                Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
                Response.Cache.SetNoStore();
                // Response.Expires is in minutes, so -1441 is one day and one minute in the past.
                Response.Expires = -1441;
                Response.ExpiresAbsolute = DateTime.Now.AddDays(-1);
                Response.AppendHeader("pragma", "no-cache");
                Response.CacheControl = "No-cache";
                Response.AddHeader("cache-control", "no-store, no-cache, must-revalidate");

                txtGroupCode.Focus();
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
                // The grid and drop-downs are loaded only on the first request; later postbacks
                // keep them through view state.
                if (!Page.IsPostBack)
                {
                    InitialDetails();
                    FillDPD();
                }
            }
            catch (Exception ex)
            {
                // Response.Redirect(url) ends the request by throwing ThreadAbortException, which
                // this catch receives; the overload with false redirects without throwing again.
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx", false);
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        /// <summary>
        /// The group code is the only required field; on failure the message goes to the popup's
        /// error label and focus goes back to the code box.
        /// </summary>
        protected char validation()
        {
            if (txtGroupCode.Text.Trim() == "")
            {
                lblError.Text = "Enter Group Code!";
                txtGroupCode.Focus();
                return 'Y';
            }
            return 'N';
        }
        /// <summary>
        /// The fields are copied into the business object before validation runs. The duplicate
        /// check runs only when adding, or when an edit changed the code. The comparison with
        /// lblGroupAccountOld ignores case, so changing "CASH" to "cash" skips the check, and a
        /// record is never reported as a duplicate of itself.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            int nn = 0;
            try
            {
            
                {
                    // The row ID is only needed for an edit; it is read back from the label
                    // because the business object from the edit click no longer exists.
                    if (flgAED == "E")
                    {
                        oAccountGroupClass.LblGroupAccountID = lblGroupAccountID.Text.Trim();

                    }
                    oAccountGroupClass.FAED = flgAED;
                    oAccountGroupClass.TxtGroupCode = txtGroupCode.Text.Trim();
                    oAccountGroupClass.TxtName = txtName.Text.Trim();
                    oAccountGroupClass.TxtDetails = txtDetails.Text.Trim();

                    valid = validation();
                    if (valid == 'N')
                    {
                        //if Account Head Code not exists then add new record

                        if (flgAED == "E" && lblGroupAccountOld.Text.Trim().ToLower() != txtGroupCode.Text.Trim().ToLower() || flgAED == "A")
                            nn = oAccountGroupClass.DuplicateRecord();


                        // nn stays 0 when the duplicate check was skipped, so the write goes
                        // ahead.
                        if (nn == 0)
                        {
                            {
                                int ssCnt = oAccountGroupClass.AddEditDeleteRecord();

                                // Success is counted only when exactly one row is affected;
                                // InitialDetails then reloads the grid and clears the form.
                                if (ssCnt == 1)
                                {
                                    InitialDetails();

                                    // In add mode the popup stays open with empty fields for the
                                    // next entry; an edit closes it.
                                    if (flgAED == "E")
                                    {
                                        blank_fields();
                                        ModalPopupExtender1.Hide();
                                    }
                                }
                            }
                        }
                        else
                            lblError.Text = "Record Exist!";
                    }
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
        /// The clicked ImageButton sits inside a grid row, and its NamingContainer is that
        /// GridViewRow. Cells 0 to 3 are read as ID, code, name and details.
        /// </summary>
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                flgAED = "E";
                lblRecord.Text = "Edit Record";
                ImageButton lb = sender as ImageButton;
                GridViewRow gvrow = (GridViewRow)lb.NamingContainer;

                // Empty bound cells render as "&nbsp;", so that text is removed to give an empty
                // field.
                lblGroupAccountID.Text = ((gvrow.Cells[0]).Text.Trim()).Replace("&nbsp;", "");
                txtGroupCode.Text = ((gvrow.Cells[1]).Text.Trim()).Replace("&nbsp;", "");
                txtName.Text = ((gvrow.Cells[2]).Text.Trim()).Replace("&nbsp;", "");
                txtDetails.Text = ((gvrow.Cells[3]).Text.Trim()).Replace("&nbsp;", "");

                // Keeps the code as loaded, so Save can tell whether the user changed it.
                lblGroupAccountOld.Text = txtGroupCode.Text.Trim();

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
        /// Deletes straight from the row button, without opening the popup. The mode "D" is given
        /// to the business object only, so flgAED is left as it was.
        /// </summary>
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                oAccountGroupClass.FAED = "D";
                ImageButton lb = sender as ImageButton;
                GridViewRow gvrow = (GridViewRow)lb.NamingContainer;
                // The ID comes from GV.DataKeys for the row, not from cell text; this needs
                // AccGrpId among the grid's DataKeyNames.
                lblGroupAccountID.Text = GV.DataKeys[gvrow.RowIndex]["AccGrpId"].ToString().Trim();

                oAccountGroupClass.LblGroupAccountID = lblGroupAccountID.Text.Trim();

                int nn = oAccountGroupClass.AddEditDeleteRecord();

                // Any positive count of affected rows reloads the grid; zero leaves it as shown.
                if (nn > 0)
                    InitialDetails();

            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }

        }

        #endregion Button Events

        #region Grid Events
        /// <summary>
        /// Sets the page and binds a fresh query, so any sort or search applied earlier is dropped.
        /// </summary>
        protected void PageIndexing(int iPageIndex)
        {
            try
            {
                GV.PageIndex = iPageIndex;

                dtblGV = oAccountGroupClass.InitialDetails();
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
        /// The direction comes from flgSortDir, not from the grid, and one flag serves all columns.
        /// First click: flag false, so Ascending, giving "ASC" and setting the flag true. Next
        /// click: Descending, giving "DESC" and setting it false, even if a different column was
        /// clicked.
        /// </summary>
        protected void GV_Sorting(object sender, GridViewSortEventArgs e)
        {
            DataView dvSortedView;
            try
            {
                if (flgSortDir == true)
                    e.SortDirection = SortDirection.Descending;
                else
                    e.SortDirection = SortDirection.Ascending;


                dvSortedView = new DataView(dtblGV);
                // Gives a DataView sort string such as "GroupCode ASC"; the sort expression must
                // name a column of dtblGV.
                dvSortedView.Sort = e.SortExpression + " " + ConvertSortDirectionToSql(e.SortDirection);

                GV.DataSource = dvSortedView;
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
        /// Maps the direction to "ASC" or "DESC" and, as a side effect, stores the opposite state
        /// in flgSortDir for the next sort.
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
                // Page numbers in the list start at 1 and GV.PageIndex starts at 0. Choosing the
                // blank entry makes Convert.ToInt16 throw FormatException, whose message appears
                // in lblError1.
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
                // PageSize is set before InitialDetails rebinds, so the new PageCount, and with it
                // the go-to-page list, reflects the chosen size.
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
        #endregion GV Events
        #region Search
        /// <summary>
        /// Filters a fresh copy of the table by code prefix and binds the matches; a blank search
        /// box leaves the grid as it is.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {

            try
            {
                lblError1.Text = "";
                DataRow[] drr;
                string strExpr;
                string strSearch;
                strExpr = "";
                // Doubling single quotes keeps the text a valid DataTable.Select literal, and the
                // trailing % makes it a prefix match: "AB" becomes GroupCode like 'AB%'.
                strSearch = txtGroupAccountSrch.Text.Trim().Replace("'", "''") + "%";
                if (txtGroupAccountSrch.Text.Trim() != "")
                {
                    strExpr = "GroupCode like '" + strSearch + "' ";
                    DataTable dttbl = oAccountGroupClass.InitialDetails();
                    if (dttbl != null)
                    {
                        if (dttbl.Rows.Count > 0)
                        {
                            drr = dttbl.Select(strExpr);

                            if (drr.Length > 0)
                            {
                                DataTable dtblNew = new DataTable();

                                dtblNew.Columns.Add("AccGrpId", typeof(string));
                                dtblNew.Columns.Add("GroupCode", typeof(string));
                                dtblNew.Columns.Add("GroupName", typeof(string));
                                dtblNew.Columns.Add("GroupDetails", typeof(string));


                                for (int jj = 0; jj < drr.Length; jj++)
                                {
                                    // Copies by position, so the first four columns returned by
                                    // InitialDetails must be ID, code, name and details in that
                                    // order.
                                    dtblNew.Rows.Add(drr[jj][0], drr[jj][1], drr[jj][2], 
                                       drr[jj][3]);
                                }

                                // The filtered table is not stored in dtblGV, so sorting after a
                                // search reorders the last full table.
                                GV.DataSource = dtblNew;
                                GV.DataBind();
                            }
                            else
                            {
                                lblError1.Text = "No Record Found.....";
                                GV.DataSource = null;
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
        #endregion Search

        #region AutoExtender
        /// <summary>
        /// A static page method that client script can call; it returns
        /// ProfessionMasterClass.GetProfession's list for the typed prefix.
        /// </summary>
        [System.Web.Script.Services.ScriptMethod()]
        [System.Web.Services.WebMethod]
        public static List<string> GetProfession(string prefixText)
        {
            ProfessionMasterClass objProf = new ProfessionMasterClass();
            return objProf.GetProfession(prefixText);
        }
        #endregion AutoExtender

        #region CancelClose Button
        //For Cancel Button
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears the form and returns to add mode before hiding the popup, so the next
                // open starts empty.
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

        protected void lbAddRec_Click(object sender, EventArgs e)
        {

            try
            {
                // Clears the grid message and the form, then opens the popup in add mode.
                lblError1.Text = "";
                blank_fields();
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
        protected void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                
                // Same reset as Cancel: empty fields, add mode, popup hidden.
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


        #endregion Cancel Button

        protected void btnReset_Click(object sender, EventArgs e)
        {
            // Empties the search box and reloads the full, unfiltered list.
            lblError1.Text = "";
            txtGroupAccountSrch.Text = "";
            InitialDetails();
        }

    }
}
