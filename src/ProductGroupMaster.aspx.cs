/*
 * Maintains product groups: the GV grid lists them, a modal popup adds and edits them, and image
 * buttons in each row edit or delete them. Handlers fill the properties of oProductGroupClass and
 * then call its methods. The add/edit mode and the sort direction survive postbacks in ViewState,
 * while the grid's data is kept in the static dtblGV. Paging uses dpdRC (rows per page) and dpdGTP
 * (go to page), and search filters the loaded rows in memory. Every handler catches exceptions: it
 * sends the user to login when Session["UserID"] is missing, otherwise it shows the message.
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
using LorvaFenLib;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace LorvaFen
{
    public partial class ProductGroupMaster : System.Web.UI.Page
    {
        ProductGroupMasterClass oProductGroupClass = new ProductGroupMasterClass();
        /// <summary>
        /// Static, so it is shared by every request and user; GV_Sorting sorts whatever table was
        /// last stored here.
        /// </summary>
        static DataTable dtblGV;
        DataTable dtblDetails;
        static SqlCommand cmdGV;        
        static string strFilterOptions;
        /// <summary>
        /// Mode for btnSave: "A" adds and "E" edits. It is null until FillDPD or another handler
        /// sets it. Delete writes "D" straight to the class instead.
        /// </summary>
        string flgAED { get { return (string)ViewState["flgAED"]; } set { ViewState["flgAED"] = value; } }
        /// <summary>
        /// Reads false when nothing is stored yet, so the first sort is ascending.
        /// </summary>
        bool flgSortDir { get { return ViewState["flgSortDir"] != null && (bool)ViewState["flgSortDir"]; } set { ViewState["flgSortDir"] = value; } }
        static bool flgTextCase;
        /// <summary>
        /// Holds validation()'s result: 'Y' means an error was found and 'N' means the input
        /// passed.
        /// </summary>
        char valid;
        /// <summary>
        /// Clears the popup fields, reloads every group, rebinds the grid and then rebuilds the
        /// go-to-page list, since the page count may have changed.
        /// </summary>
        protected void InitialDetails()
        {
            try
            {
                blank_fields();
                dtblGV = oProductGroupClass.InitialDetails();
                GV.DataSource = dtblGV;
                GV.DataBind();
                SetPageSize();
            }
            catch (Exception ex)
            {
                // A lost session is taken as the cause and sends the user to login; otherwise the
                // exception text is shown above the grid.
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        protected void FillDPD()
        {
            try
            {
                flgAED = "A";

                SetPageSize();

                // Fills the rows-per-page list with 5, 10, …, 50 (ten entries); this only runs on
                // the first load.
                for (int k = 5; k <= 50; )
                {
                    dpdRC.Items.Add(k.ToString());
                    k = k + 5;
                }
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        /// <summary>
        /// Rebuilds dpdGTP as a blank entry followed by 1..PageCount. For example, 23 rows at 10
        /// per page give "", "1", "2", "3". Resetting Text to "" selects the blank entry, so
        /// picking any page afterwards counts as a change.
        /// </summary>
        protected void SetPageSize()
        {
            try
            {
                dpdGTP.Items.Clear();
                dpdGTP.Items.Add("");
                for (int n = 1; n <= GV.PageCount; n++)
                {
                    dpdGTP.Items.Add(n.ToString());
                }
                dpdGTP.Text = "";
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        protected void blank_fields()
        {
            
            txtGroupCode.Text = "";
            txtName.Text = "";
            txtDetails.Text = "";
            lblError.Text = "";
            flgTextCase = false;
           
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // These headers and expiry settings stop browsers and proxies from storing the
                // page, so returning to it asks the server again and hits the session check below.
                Response.Cache.SetExpires(System.DateTime.Now.AddDays(-1));
                Response.Cache.SetValidUntilExpires(false);
                Response.Cache.SetRevalidation(HttpCacheRevalidation.AllCaches);
                Response.Cache.SetCacheability(HttpCacheability.NoCache);
                Response.Cache.SetNoStore();
                Response.Expires = -1441;
                Response.ExpiresAbsolute = DateTime.Now.AddDays(-1d);
                Response.AppendHeader("pragma", "no-cache");
                Response.CacheControl = "No-cache";
                Response.AddHeader("cache-control", "no-store, no-cache, must-revalidate");
                txtGroupCode.Focus();
                // Redirect(url) ends the response here, so no data is loaded for a request without
                // a logged-in user.
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                if (!this.IsPostBack)
                {
                    InitialDetails();
                    FillDPD();
                }
            }
            catch (Exception ex)
            {
                // Passing false lets the response continue, so the error text is still set.
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx", false);
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        /// <summary>
        /// Only the group code is required; the other fields may be empty.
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
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                int iCount = 0;
                // The record id is sent only when editing; adding leaves it unset.
                if (flgAED == "E")
                {
                    oProductGroupClass.LblGroupProductID= lblGroupProductID.Text.Trim();
                }
                oProductGroupClass.FAED = flgAED;
                oProductGroupClass.TxtGroupCode= txtGroupCode.Text.Trim();
                oProductGroupClass.TxtName = txtName.Text.Trim();
                oProductGroupClass.TxtDetails = txtDetails.Text.Trim();               
               

                valid = validation();
                if (valid == 'N')
                {
                    // When editing, the duplicate check is skipped if the code is unchanged
                    // (compared case-insensitively), so a record is not flagged as a duplicate of
                    // itself. For example, old "ab" and new "AB" skip the check.
                    if ((flgAED == "E" && lblGroupProductOld.Text.Trim().ToLower() != txtGroupCode.Text.Trim().ToLower()) || (flgAED == "A"))
                        iCount = oProductGroupClass.DuplicateRecord();
                    if (iCount == 0)
                    {

                        int iResult = oProductGroupClass.AddEditDeleteRecord();
                        // Only a result of exactly 1 counts as saved. InitialDetails then reloads
                        // the grid and clears the fields, and only edit mode also hides the popup.
                        if (iResult == 1)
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
                }
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError.Text = ex.Message.ToString().Trim();
            }
        }
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                flgAED = "E";
                lblRecord.Text = "Edit Record";
                ImageButton imgEdit = sender as ImageButton;
                // The clicked button's NamingContainer is its grid row. Cells 0–3 hold id, code,
                // name and details, and empty cells render as "&nbsp;", which is stripped here.
                GridViewRow gr1 = (GridViewRow)imgEdit.NamingContainer;
                lblGroupProductID.Text = gr1.Cells[0].Text.Trim().Replace("&nbsp;", "");
                txtGroupCode.Text = gr1.Cells[1].Text.Trim().Replace("&nbsp;", "");
                txtName.Text = gr1.Cells[2].Text.Trim().Replace("&nbsp;", "");
                txtDetails.Text = gr1.Cells[3].Text.Trim().Replace("&nbsp;", "");
                // Remembers the code as loaded, so btnSave can tell whether it was changed.
                lblGroupProductOld.Text = txtGroupCode.Text.Trim();
                Panel1.Visible = true;
                ModalPopupExtender1.Show();
                
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                oProductGroupClass.FAED = "D";
                ImageButton imgDelete = sender as ImageButton;
                GridViewRow gr1 = (GridViewRow)imgDelete.NamingContainer;
                // The id comes from the grid's data keys under the name "Id" rather than from the
                // cell text.
                lblGroupProductID.Text = GV.DataKeys[gr1.RowIndex]["Id"].ToString().Trim();
                oProductGroupClass.LblGroupProductID = lblGroupProductID.Text.Trim();
                int iResult = oProductGroupClass.AddEditDeleteRecord();
                // Any positive result refreshes the grid, whereas btnSave requires exactly 1.
                if (iResult > 0)
                    InitialDetails();
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        /// <summary>
        /// The page index is set before rebinding, and the full list is fetched again for each page
        /// change.
        /// </summary>
        protected void PageIndexing(int iPageIndex)
        {
            try
            {
                GV.PageIndex = iPageIndex;
                dtblGV = oProductGroupClass.InitialDetails();
                GV.DataSource = dtblGV;
                GV.DataBind();
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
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
                if (Session["UserId"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        /// <summary>
        /// Directions alternate between clicks. The stored flag starts false, so the first click
        /// sorts ascending and ConvertSortDirectionToSql sets the flag true. The next click then
        /// sorts descending and sets it back to false.
        /// </summary>
        protected void GV_Sorting(object sender, GridViewSortEventArgs e)
        {
            try
            {
                if (flgSortDir == true)
                    e.SortDirection = SortDirection.Descending;
                else
                    e.SortDirection = SortDirection.Ascending;

                // The sort runs on the in-memory dtblGV, so the database is not queried again.
                DataView dataView = new DataView(dtblGV);
                dataView.Sort = e.SortExpression + " " + ConvertSortDirectionToSql(e.SortDirection);
                GV.DataSource = dataView;
                GV.DataBind();
            }
            catch (Exception ex)
            {
                if (Session["UserId"] == null) Response.Redirect("~/login.aspx", false);
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        /// <summary>
        /// Besides mapping the direction to "ASC" or "DESC", this flips flgSortDir so the next
        /// click sorts the other way.
        /// </summary>
        private string ConvertSortDirectionToSql(SortDirection sortDirection)
        {
            string newSortDirection = string.Empty;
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
                // The list shows 1-based page numbers while PageIndex is 0-based, so choosing "3"
                // shows index 2.
                PageIndexing(Convert.ToInt16(dpdGTP.Text.Trim()) - 1);
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        protected void dpdRC_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // PageSize is set before rebinding, so PageCount and the go-to-page list match the
                // new size. For example, 23 rows at 5 per page give 5 pages.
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
        protected void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                lblError1.Text = "";
                String strname = "";               
                // Doubling single quotes keeps the text inside the DataTable.Select literal, and
                // the trailing % makes it a prefix match. For example, O'Ne becomes GroupCode like
                // 'O''Ne%'.
                String prodgrpcode = txtGroupProductSrch.Text.Trim().Replace("'", "''") + "%";
                
                // An empty search box changes nothing; the grid keeps its current rows.
                if (txtGroupProductSrch.Text.Trim() != "")
                {
                    strname = "GroupCode like '" + prodgrpcode + "' ";
                    DataTable dt = oProductGroupClass.InitialDetails();
                    // When the database returns no groups at all, neither the grid nor the message
                    // is changed.
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        DataRow[] dr = dt.Select(strname);
                        if (dr.Length > 0)
                        {
                            // Matched rows are copied by column position into a new table. This
                            // relies on InitialDetails returning Id, GroupCode, GroupName and
                            // GroupDetails in that order. The filtered table is bound directly and
                            // is not stored in dtblGV.
                            DataTable dt2 = new DataTable();
                            dt2.Columns.Add("Id", typeof(string));
                            dt2.Columns.Add("GroupCode", typeof(string));
                            dt2.Columns.Add("GroupName", typeof(string));
                            dt2.Columns.Add("GroupDetails", typeof(string));
                            for (int i = 0; i < dr.Length; i++)
                            {
                                dt2.Rows.Add(dr[i][0], dr[i][1], dr[i][2], dr[i][3]);
                            }
                            GV.DataSource = dt2;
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
            catch (Exception ex)
            {
                if (Session["UserId"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        /// <summary>
        /// A static page method that client script can call without a page instance; it passes the
        /// typed prefix to ProfessionMasterClass and returns the matching strings.
        /// </summary>
        [System.Web.Script.Services.ScriptMethod()]
        [System.Web.Services.WebMethod]
        public static List<string> GetProfession(string prefixText)
        {
            ProfessionMasterClass oProfession = new ProfessionMasterClass();

            return oProfession.GetProfession(prefixText);
        }

        /// <summary>
        /// Resetting the mode to "A" means a later save from the popup adds rather than edits.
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
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Opens the popup empty and in add mode, after clearing any earlier search message.
        /// </summary>
        protected void lbAddRec_Click(object sender, EventArgs e)
        {
            try
            {
                lblError1.Text = "";
                blank_fields();
                flgAED = "A";
                lblRecord.Text = "Add Record";
                ModalPopupExtender1.Show();
                

            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Does the same as Cancel: clears the fields, returns to add mode and hides the popup.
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
                if (Session["UserId"] == null) Response.Redirect("~/login.aspx");
                lblError.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Clears the search box and reloads the full list; unlike the other handlers, it has no
        /// exception handling.
        /// </summary>
        protected void btnReset_Click(object sender, EventArgs e)
        {
            lblError1.Text = "";
            txtGroupProductSrch.Text = "";
            InitialDetails();

        }
    }
}
