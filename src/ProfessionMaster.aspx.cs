/*
 * Code-behind for a page that lists professions in a paged, sortable grid and adds, edits, deletes
 * and searches them through a modal popup. Every data call goes through one ProfessionMasterClass
 * instance: the page sets its mode flag, ID and text, then calls AddEditDeleteRecord, and reloads
 * the grid with InitialDetails after a change. The add/edit mode and the sort direction live in
 * ViewState, so they survive postbacks. The last loaded table is kept in a static field that
 * sorting and the no-match search path bind from. Page_Load loads the grid and the page-size list
 * only on the first request of a logged-in session.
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
using System.Net.Mail;
using System.Text;
using System.Data.SqlClient;
using System.Web.Hosting;
using System.Collections.Generic;
using LorvaFenLib;
using System.Globalization; using System.Threading;
using AjaxControlToolkit;
namespace LorvaFen
{
    public class ProfessionMaster : System.Web.UI.Page
    {
        /// <summary>
        /// Data-access object reused by every handler in one request; static GetProfession creates
        /// its own, because a static method has no page instance.
        /// </summary>
        ProfessionMasterClass oProfessionMaster = new ProfessionMasterClass();
        /// <summary>
        /// dtblGV is static, so it keeps the last table loaded by InitialDetails or PageIndexing
        /// across requests; GV_Sorting and the no-match branch of btnSearch_Click bind from it
        /// instead of querying again.
        /// </summary>
        static DataTable dtblGV ; DataTable dtblDetails;
        static SqlCommand cmdGV; 
        static string strFilterOptions;
        /// <summary>
        /// Mode of the popup: "A" for add and "E" for edit. It is stored in ViewState because a
        /// save click arrives on a later postback than the click that opened the popup.
        /// </summary>
        string flgAED { get { return (string)ViewState["flgAED"]; } set { ViewState["flgAED"] = value; } }
        /// <summary>
        /// Reads as false when ViewState has no entry yet, so the first sort is ascending.
        /// </summary>
        bool flgSortDir { get { return ViewState["flgSortDir"] != null && (bool)ViewState["flgSortDir"]; } set { ViewState["flgSortDir"] = value; } }
        static bool flgTextCase;
        /// <summary>
        /// Holds the result of validation(): 'Y' means an error was found.
        /// </summary>
        char valid;

        /// <summary>
        /// Control fields bound by name to the server controls declared in the page markup.
        /// </summary>
        protected global::AjaxControlToolkit.ToolkitScriptManager ToolkitScriptManager1;
        protected global::System.Web.UI.WebControls.HiddenField btnHiddenDtl1;
        protected global::AjaxControlToolkit.ModalPopupExtender ModalPopupExtender1;
        protected global::System.Web.UI.WebControls.Panel Panel2;
        protected global::System.Web.UI.WebControls.Label lblpro;
        protected global::System.Web.UI.WebControls.Label lblError1;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.TextBox txtProfessionSrch;
        protected global::AjaxControlToolkit.TextBoxWatermarkExtender TextBoxWatermarkExtender1;
        protected global::AjaxControlToolkit.AutoCompleteExtender AutoCompleteExtender7;
        protected global::System.Web.UI.WebControls.Button btnReset;
        protected global::System.Web.UI.UpdatePanel UpdatePanel5;
        protected global::System.Web.UI.WebControls.LinkButton lbAddRec;
        protected global::System.Web.UI.UpdatePanel UpdatePanel3;
        protected global::System.Web.UI.WebControls.GridView GV;
        protected global::System.Web.UI.UpdatePanel UpdatePanel7;
        protected global::System.Web.UI.WebControls.DropDownList dpdGTP;
        protected global::System.Web.UI.WebControls.DropDownList dpdRC;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel4;
        protected global::System.Web.UI.UpdatePanel UpdatePanel6;
        protected global::System.Web.UI.WebControls.Label lblError;
        protected global::System.Web.UI.WebControls.ValidationSummary VS1;
        protected global::System.Web.UI.WebControls.Label lblRecord;
        protected global::System.Web.UI.WebControls.Button btnClose;
        protected global::System.Web.UI.UpdatePanel UpdatePanel2;
        protected global::System.Web.UI.WebControls.Label lblMsg0;
        protected global::System.Web.UI.WebControls.TextBox txtProfession;
        protected global::System.Web.UI.WebControls.RequiredFieldValidator RequiredFieldValidator1;
        protected global::System.Web.UI.WebControls.Label lblProfessionID;
        protected global::System.Web.UI.WebControls.Label lblProfessionOld;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Button btnSave;
        protected global::System.Web.UI.WebControls.Button btnCancel;

        #region UserDefinedFunctions
        /// <summary>
        /// Clears the popup fields, reloads all rows, binds them and rebuilds the page-number list,
        /// which needs the bound grid's PageCount. Like every handler here, its catch first sends
        /// the user to the login page if the session has lost its UserID, and otherwise shows the
        /// exception message.
        /// </summary>
        protected void InitialDetails()
        {
            try
            {
                blank_fields();
                dtblGV = oProfessionMaster.InitialDetails();
                GV.DataSource = dtblGV;
                GV.DataBind();
                SetPageSize();
            }
            catch (Exception ex)
            { if (Session["UserID"] == null) { Response.Redirect("~/login.aspx"); } lblError1.Text = ex.Message.ToString().Trim(); }
        }

        protected void FillDPD()
        {
            try
            {
                // Starts the page in add mode.
                flgAED = "A";
                SetPageSize();
                // Page-size choices 5, 10, … 50, ten items in all.
                for (int i = 5; i <= 50; i = i + 5) { dpdRC.Items.Add(i.ToString()); }
            }
            catch (Exception ex)
            { if (Session["UserID"] == null) { Response.Redirect("~/login.aspx"); } lblError1.Text = ex.Message.ToString().Trim(); }
        }

        /// <summary>
        /// Rebuilds the go-to-page list as a blank entry followed by 1..PageCount. For example, 23
        /// rows at a page size of 10 give PageCount 3, so the items are "", "1", "2" and "3". It
        /// must run after a DataBind so that PageCount matches the current data.
        /// </summary>
        protected void SetPageSize()
        {
            try
            {
            dpdGTP.Items.Clear(); dpdGTP.Items.Add("");
            for (int i = 1; i <= GV.PageCount; i++) { dpdGTP.Items.Add(i.ToString()); } dpdGTP.Text = "";
            }
            catch (Exception ex)
            { if (Session["UserID"] == null) { Response.Redirect("~/login.aspx"); } lblError1.Text = ex.Message.ToString().Trim(); }
        }

        /// <summary>
        /// Makes user text literal inside a DataTable.Select LIKE pattern. The wildcards and
        /// brackets [, ], * and % are wrapped in brackets, and a single quote is doubled so it
        /// cannot end the quoted string. For example, ab%'c becomes ab[%]''c.
        /// </summary>
        private static string EscapeLikeValue(string value)
        {
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                if (c == '[' || c == ']' || c == '*' || c == '%') { sb.Append('[').Append(c).Append(']'); }
                else if (c == '\'') { sb.Append("''"); }
                else { sb.Append(c); }
            }
            return sb.ToString();
        }
        #endregion

        #region Clicks
        /// <summary>
        /// Resets the popup's input, error label and hidden ID. InitialDetails calls this, so any
        /// reload also clears the popup.
        /// </summary>
        protected void blank_fields()
        {
            txtProfession.Text = "";  lblError.Text = "";
            lblProfessionID.Text = ""; flgTextCase = false;
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            try
            {

                // These settings mark the response as already expired and not storable, so the
                // browser requests the page again instead of showing a cached copy.
                Response.Cache.SetExpires(DateTime.Now.AddDays(-1));
                Response.Cache.SetValidUntilExpires(false);
                Response.Cache.SetRevalidation(HttpCacheRevalidation.AllCaches);
                Response.Cache.SetCacheability(HttpCacheability.NoCache);
                Response.Cache.SetNoStore();
                Response.Expires = -1441;
                Response.ExpiresAbsolute = System.DateTime.Now.AddDays(-1);
                Response.AppendHeader("pragma", "no-cache");
                Response.CacheControl = "No-cache";
                Response.AddHeader("cache-control", "no-store, no-cache, must-revalidate");

                // Focus is set before the session check.
                txtProfession.Focus();
                // The session check runs before any data work; return stops this handler after the
                // redirect.
                if (Session["UserID"] == null) { Response.Redirect("~/login.aspx"); return; }
                // Grid and page-size list are built once; later postbacks rely on view state for
                // them.
                if (!this.Page.IsPostBack) { InitialDetails(); FillDPD(); }

            }
            catch (Exception ex)
            { if (Session["UserID"] == null) { Response.Redirect("~/login.aspx", false); } lblError1.Text = ex.Message.ToString().Trim(); }
        }

        /// <summary>
        /// Returns 'Y' and shows a message when the trimmed profession text is empty, and 'N'
        /// otherwise.
        /// </summary>
        protected char validation()
        {
            if (txtProfession.Text.Trim() == "") { lblError.Text = "Enter Profession!"; txtProfession.Focus(); return 'Y'; }

            return 'N';
        }

        protected void btnSave_Click(object sender, System.EventArgs e)
        {
            int n; int ret;
            try
            {
                n = 0;
                // The ID is sent only in edit mode; add mode leaves it to the data layer.
                if (flgAED == "E") { oProfessionMaster.LblProfessionID = lblProfessionID.Text.Trim(); }
                oProfessionMaster.FAED = flgAED;
                oProfessionMaster.TxtProfession = txtProfession.Text.Trim()  ;
                valid = validation();
                if (valid != 'Y')
                {
                    // The duplicate check runs for every add, but for an edit only when the name
                    // changed in a case-insensitive comparison. For example, renaming "Doctor" to
                    // "doctor" skips the check, so the row is not reported as a duplicate of
                    // itself. When the check is skipped, n stays 0 and the save goes ahead.
                    if ((flgAED == "E" && (lblProfessionOld.Text.Trim().ToLower() != txtProfession.Text.Trim().ToLower())) || flgAED == "A")
                    { n = oProfessionMaster.DuplicateRecord(); }
                    if (n == 0)
                    {
                        ret = oProfessionMaster.AddEditDeleteRecord();
                        // A result of exactly 1 counts as success. The reload clears the popup
                        // fields in both modes, but only edit mode also closes the popup, so an
                        // add leaves it open for the next entry.
                        if (ret == 1)
                        {
                            InitialDetails();
                            if (flgAED == "E")
                            { blank_fields(); ModalPopupExtender1.Hide(); }
                        }
                    }
                    else { lblError.Text = "Record Exist!"; }
                }
            }
            catch (Exception ex)
            { if (Session["UserID"] == null) { Response.Redirect("~/login.aspx"); } lblError.Text = ex.Message.ToString().Trim(); }
        }

        /// <summary>
        /// Fills the popup from the clicked row. The ImageButton's NamingContainer is its
        /// GridViewRow, which gives the row index for the ProfessionID data key.
        /// </summary>
        protected void btnEdit_Click(object sender, System.EventArgs e)
        {
            try
            {
                flgAED = "E"; lblRecord.Text = "Edit Record";
                ImageButton btn = sender as ImageButton;
                GridViewRow row = (GridViewRow)btn.NamingContainer;
                lblProfessionID.Text = GV.DataKeys[row.RowIndex]["ProfessionID"].ToString().Trim();
                // An empty grid cell renders as &nbsp;, so that text is removed to get an empty
                // string.
                txtProfession.Text = row.Cells[0].Text.Trim().Replace("&nbsp;", "");
                // Keeps the name as it was loaded, so btnSave_Click can tell whether an edit
                // changed it.
                lblProfessionOld.Text = txtProfession.Text.Trim();
                Panel1.Visible = true;
                ModalPopupExtender1.Show();

            }
            catch (Exception ex)
            { if (Session["UserID"] == null) { Response.Redirect("~/login.aspx"); } lblError1.Text = ex.Message.ToString().Trim(); }
        }

         

        /// <summary>
        /// Deletes the clicked row's record at once by sending mode "D" with its ID. It does not
        /// touch flgAED, and it reloads the grid only when the data layer returns a positive count.
        /// </summary>
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                oProfessionMaster.FAED = "D";

                ImageButton btn = sender as ImageButton;
                GridViewRow row = (GridViewRow)btn.NamingContainer;
                lblProfessionID.Text = GV.DataKeys[row.RowIndex]["ProfessionID"].ToString().Trim();
                oProfessionMaster.LblProfessionID = lblProfessionID.Text.Trim();
               int ret = oProfessionMaster.AddEditDeleteRecord();
              if (ret > 0) InitialDetails();

            }
            catch (Exception ex)
            {   if (Session["UserID"] == null) { Response.Redirect("~/login.aspx"); } lblError1.Text = ex.Message.ToString().Trim(); }
        }

        /// <summary>
        /// Changes the page and then reloads and binds all rows from the data layer, so the grid
        /// shows the full list on that page.
        /// </summary>
        protected void PageIndexing(int iPageIndex)
        {
            try
            {
                GV.PageIndex = iPageIndex;
                dtblGV = oProfessionMaster.InitialDetails();
                GV.DataSource = dtblGV;
                GV.DataBind();
            }
            catch (Exception ex)
            { if (Session["UserID"] == null) { Response.Redirect("~/login.aspx"); } lblError1.Text = ex.Message.ToString().Trim(); }
        }

        protected void GV_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            try { PageIndexing(e.NewPageIndex); }
            catch (Exception ex)
            { if (Session["UserId"] == null) { Response.Redirect("~/login.aspx"); } lblError1.Text = ex.Message.ToString().Trim(); }
        }

        /// <summary>
        /// Sorts the static table with a DataView and does not query again. The direction comes
        /// from flgSortDir, which ConvertSortDirectionToSql flips on each call, so repeated clicks
        /// alternate: false gives ASC and stores true, then true gives DESC and stores false.
        /// </summary>
        protected void GV_Sorting(object Sender, GridViewSortEventArgs e)
        {
            try
            {
                if (flgSortDir == true)
                    { e.SortDirection = SortDirection.Descending; }
                else { e.SortDirection = SortDirection.Ascending; }
                DataView dv = new DataView(dtblGV);
                dv.Sort = e.SortExpression + " " + ConvertSortDirectionToSql(e.SortDirection);
                GV.DataSource = dv;
                GV.DataBind();
            }
            catch (Exception ex)
            { if (Session["UserId"] == null) { Response.Redirect("~/login.aspx", false); } lblError1.Text = ex.Message.ToString().Trim(); }
        }

        /// <summary>
        /// Maps the grid direction to the DataView sort keyword and, as a side effect, stores the
        /// opposite direction for the next sort.
        /// </summary>
        private string ConvertSortDirectionToSql(SortDirection sortDirection)
        {
            string newSortDirection = String.Empty;

            switch (sortDirection)
            {
                case SortDirection.Ascending:
                    newSortDirection = "ASC"; flgSortDir = true;
                    break;

                case SortDirection.Descending:
                    newSortDirection = "DESC"; flgSortDir = false;
                    break;
            }

            return newSortDirection;
        }

        protected void dpdGTP_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The list shows 1-based page numbers, while PageIndex is 0-based; choosing "3" gives
            // index 2.
            try { PageIndexing(Convert.ToInt16(dpdGTP.Text.Trim()) - 1); }
            catch (Exception ex)
            { if (Session["UserID"] == null) { Response.Redirect("~/login.aspx"); } lblError1.Text = ex.Message.ToString().Trim(); }
        }

        protected void dpdRC_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Applies the new page size before the reload, so the data is bound and the page list
            // rebuilt with the new PageCount.
            try { GV.PageSize = Convert.ToInt16(dpdRC.Text.Trim()); InitialDetails(); SetPageSize(); }
            catch (Exception ex)
            { if (Session["UserID"] == null) { Response.Redirect("~/login.aspx"); } lblError1.Text = ex.Message.ToString().Trim(); }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            DataRow[] drDR; string sExpr; string sSearch;
            DataTable dTbl; DataTable dTblCln; int k;
            try
            {
                lblError1.Text = "";
                sExpr = "";
                // The trailing % makes this a prefix match: "nur" becomes the pattern nur%.
                sSearch = EscapeLikeValue(txtProfessionSrch.Text.Trim()) + "%";
                // Blank search text leaves the grid and message unchanged.
                if (txtProfessionSrch.Text.Trim() != "")
                {
                    sExpr = "Profession like '" + sSearch + "' ";
                    // Searches a fresh copy from the data layer, not the static table.
                    dTbl = oProfessionMaster.InitialDetails();
                    if (dTbl != null)
                    {
                        if (dTbl.Rows.Count > 0)
                        {
                            drDR = dTbl.Select(sExpr);
                            if (drDR.Length > 0)
                            {
                                // Copies the matches into a new two-column table, taking columns 0
                                // and 1 of each source row as ProfessionID and Profession.
                                dTblCln = new DataTable();
                                dTblCln.Columns.Add("ProfessionID", typeof(System.String));
                                dTblCln.Columns.Add("Profession", typeof(System.String));
                                for (k = 0; k < drDR.Length; k++)
                                {
                                    dTblCln.Rows.Add(drDR[k][0], drDR[k][1]);
                                }
                                GV.DataSource = dTblCln;
                                GV.DataBind();
                            }
                            else { lblError1.Text = "No Record Found....."; GV.DataSource = dtblGV; GV.DataBind();
                                }
                        }
                    }

                }
            }
            catch (Exception ex)
            { if (Session["UserId"] == null) { Response.Redirect("~/login.aspx"); } lblError1.Text = ex.Message.ToString().Trim(); }
        }
        #endregion

        /// <summary>
        /// Static page method exposed as a web method for script calls. It returns the profession
        /// strings that ProfessionMasterClass gives for the typed prefix.
        /// </summary>
        [System.Web.Script.Services.ScriptMethod()]
        [System.Web.Services.WebMethod]
        public static List<string> GetProfession(string prefixText)
        {
            ProfessionMasterClass oProfession = new ProfessionMasterClass();
            return oProfession.GetProfession(prefixText);
        }

        
        /// <summary>
        /// Clears the popup, returns to add mode and hides the popup without saving anything.
        /// </summary>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            try { blank_fields();  flgAED = "A"; ModalPopupExtender1.Hide(); }
            catch (Exception ex)
            { if (Session["UserID"] == null) { Response.Redirect("~/login.aspx"); } lblError.Text = ex.Message.ToString().Trim(); }
        }

        /// <summary>
        /// Opens an empty popup in add mode and clears any grid-level message.
        /// </summary>
        protected void lbAddRec_Click(object sender, EventArgs e)
        {
            try { lblError1.Text = ""; blank_fields(); flgAED = "A"; lblRecord.Text = "Add Record"; ModalPopupExtender1.Show(); }
            catch (Exception ex)
            { if (Session["UserID"] == null) { Response.Redirect("~/login.aspx"); } lblError1.Text = ex.Message.ToString().Trim(); }
        }

        /// <summary>
        /// Does the same as btnCancel_Click: clear, add mode, hide.
        /// </summary>
        protected void btnClose_Click(object sender, EventArgs e)
        {
            try { blank_fields(); flgAED = "A";  ModalPopupExtender1.Hide(); }
            catch (Exception ex)
            { if (Session["UserId"] == null) { Response.Redirect("~/login.aspx"); } lblError.Text = ex.Message.ToString().Trim(); }
        }

        /// <summary>
        /// Clears the search box and reloads the full list. Unlike the other handlers, it has no
        /// try/catch.
        /// </summary>
        protected void btnReset_Click(object sender, EventArgs e)
        {
            lblError1.Text = ""; txtProfessionSrch.Text = "";
            InitialDetails();
        }
    }
}
