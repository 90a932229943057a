/*
 * Maintains the product list: a grid shows every product returned by the product library object,
 * and a modal popup adds or edits one record while grid buttons edit or delete a row. A mode
 * letter kept in view state ("A" add, "E" edit) goes from the popup's opening handlers through
 * btnSave_Click into the library object's FAED property. Delete sets "D" there directly. After a
 * successful change the grid is reloaded through InitialDetails, which also rebuilds the
 * go-to-page list. Search, paging and sorting rebind the grid either from a fresh library query or
 * from the static table kept by the last load. Most handlers show a caught exception's message in
 * a label and send the user to the login page when the session has no user id.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;

namespace LorvaFen
{
    public partial class ProductMaster : System.Web.UI.Page
    {
        #region "Variable Decllaration"
        /// <summary>
        /// Created anew for each request, so any property set on it lasts only for the handler that
        /// sets it.
        /// </summary>
        LorvaFenLib.ProductMasterClass oProductMaster = new LorvaFenLib.ProductMasterClass();
        /// <summary>
        /// Static, so one copy is shared by every request in the process; GV_Sorting sorts whatever
        /// table the latest InitialDetails or PageIndexing call loaded.
        /// </summary>
        static DataTable dtblGV;
        DataTable dtblDetails;
        static SqlCommand cmdGV; bool flgImg = false;
        static string strFilterOptions; static string filename;
        /// <summary>
        /// Kept in view state so the add/edit mode survives postbacks. It is "A" after FillDPD,
        /// lbAddRec, cancel and close, and "E" after btnEdit_Click.
        /// </summary>
        string flgAED { get { return (string)ViewState["flgAED"]; } set { ViewState["flgAED"] = value; } }
        /// <summary>
        /// An unset view state entry reads as false, so the first sort request is ascending.
        /// </summary>
        bool flgSortDir { get { return ViewState["flgSortDir"] != null && (bool)ViewState["flgSortDir"]; } set { ViewState["flgSortDir"] = value; } }
        /// <summary>
        /// valid receives the 'Y'/'N' result of validation() in btnSave_Click.
        /// </summary>
        static bool flgTextCase = false; char valid;

        #endregion

        #region "Arranging Data on Page Load"

        /// <summary>
        /// SetPageSize has to run after DataBind, because the page list it builds comes from the
        /// grid's PageCount for the newly bound data.
        /// </summary>
        protected void InitialDetails()
        {

            try
            {
                blank_fields();
                dtblGV = oProductMaster.InitialDetails();
                GV.DataSource = dtblGV;
                GV.DataBind();
                SetPageSize();

            }


            catch (Exception ex)
            {

                // On failure with no user in session, this goes to login; otherwise the error text
                // is shown above the grid.
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");

                lblError1.Text = ex.Message.ToString().Trim();

            }

        }


        /// <summary>
        /// The "Select" placeholder is inserted after binding so it stays at index 0 with value
        /// "0". validation() and blank_fields find it by its text. The list is rebound each time
        /// the popup opens for add or edit.
        /// </summary>
        public void BindProductGroupDPD()
        {
            // fill drop down with product groups
            DataTable dt = oProductMaster.GetProductGroupName();

            dpdGroupName.DataSource = dt;
            dpdGroupName.DataTextField = "GroupName";
            dpdGroupName.DataValueField = "Id";
            dpdGroupName.DataBind();

            dpdGroupName.Items.Insert(0, new ListItem("Select", "0"));

        }

        /// <summary>
        /// First-load setup: sets add mode and offers page sizes 5, 10, … 50, ten entries in all.
        /// SetPageSize is repeated here after InitialDetails, and it clears the list first, so the
        /// result is the same list.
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
            }
            catch (Exception ex)
            {

                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();

            }
        }

        /// <summary>
        /// Rebuilds the go-to-page list as a blank entry followed by 1…PageCount. For example, 23
        /// rows at page size 10 give PageCount 3, so the list is "", "1", "2", "3". The blank entry
        /// is left selected, so picking any number counts as a change of selection.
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
        /// Resets the popup to an empty record. When FindByText finds no item, IndexOf returns -1,
        /// and setting SelectedIndex to -1 clears the selection. The unit of measure defaults to
        /// the "PCS" item.
        /// </summary>
        protected void blank_fields()
        {
            txtProductCode.Text = "";
            txtProductDescription.Text = "";
            dpdGroupName.SelectedIndex = dpdGroupName.Items.IndexOf(dpdGroupName.Items.FindByText("Select"));
            dpdUOM.SelectedIndex = dpdUOM.Items.IndexOf(dpdUOM.Items.FindByText("PCS"));
            txtOpening.Text = "";
            txtPcsCtn.Text = "";
            txtCase.Text = "";
            txtPrice.Text = "";
            lblError.Text = "";
            lblProductID.Text = "";
            imgModelPicture.ImageUrl = "";
            flgTextCase = false;
        }

        #endregion

        #region "Page load"

        /// <summary>
        /// The cache settings and headers stop browsers and proxies from reusing a stored copy of
        /// this page. Response.Expires is in minutes, so -1441 is one day and one minute in the
        /// past.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e)
        {
            try
            {
                Response.Cache.SetExpires(DateTime.Now.AddDays(-1));
                Response.Cache.SetValidUntilExpires(false);
                Response.Cache.SetRevalidation(HttpCacheRevalidation.AllCaches);
                Response.Cache.SetCacheability(HttpCacheability.NoCache);
                Response.Cache.SetNoStore();

                Response.Expires = -1441;
                Response.ExpiresAbsolute = DateTime.Now.AddDays(-1);
                Response.AppendHeader("pragma", "no-cache");
                Response.CacheControl = "No-cache";
                Response.AddHeader("cache-control", "no-store, no-cache, must-revalidate");
                txtProductCode.Focus();

                // The user check runs on every request, postbacks included. Redirect with true
                // ends the response by raising ThreadAbortException. The catch below receives it,
                // redirects again without ending, and the abort is raised again when the catch
                // finishes.
                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx", true);
                // The grid and lists are filled only on the first request; postbacks keep their
                // contents through view state.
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

        #endregion

        #region "Validate"

        /// <summary>
        /// Returns 'Y' at the first empty required field, checked in the order code, description,
        /// group, unit, price, pieces per carton. It sets lblError and focuses that field. It
        /// returns 'N' only when all are filled. Opening and case are not checked.
        /// </summary>
        protected char validation()
        {
            if (txtProductCode.Text.Trim() == "")
            {
                lblError.Text = "Enter  Product code!";
                txtProductCode.Focus();
                return 'Y';
            }
            else if (txtProductDescription.Text.Trim() == "")
            {
                lblError.Text = "Enter Product Description!";
                txtProductDescription.Focus();
                return 'Y';
            }
            else if (dpdGroupName.SelectedItem.Text == "Select")
            {
                lblError.Text = "Enter Product Group Name!";
                dpdGroupName.Focus();
                return 'Y';
            }
            else if (dpdUOM.SelectedItem.Text == "Select")
            {
                lblError.Text = "Enter Product Oum Name!";
                dpdUOM.Focus();
                return 'Y';
            }
            else if (txtPrice.Text == "")
            {
                lblError.Text = "Enter Price!";
                txtPrice.Focus();
                return 'Y';
            }
            else if (txtPcsCtn.Text == "")
            {
                lblError.Text = "Enter Product PCsCtn!";
                txtPcsCtn.Focus();
                return 'Y';
            }
            else return 'N';
        }
        #endregion

        #region " Button AddEdit Save"
        /// <summary>
        /// Copies the popup fields into the library object, settles which picture to save,
        /// validates, checks for a duplicate code, and then adds or updates. Inputs are assigned
        /// before validation, but nothing is written unless validation returns 'N'.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                int iOutputResult = 0;


                // Only an edit sends the product id; in add mode the fresh library object never
                // has it set.
                if (flgAED == "E")
                {
                    oProductMaster.LblProductID = lblProductID.Text.Trim();
                }
                oProductMaster.FAED = flgAED;
                oProductMaster.TxtProductCode = txtProductCode.Text.Trim();
                oProductMaster.TxtProductName = txtProductDescription.Text.Trim();
                oProductMaster.DpdGroupName = dpdGroupName.SelectedValue;
                oProductMaster.DpdUOM = dpdUOM.SelectedValue;
                oProductMaster.TxtOpening = txtOpening.Text.Trim();
                oProductMaster.TxtPcsCtn = txtPcsCtn.Text.Trim();
                oProductMaster.TxtCase = txtCase.Text.Trim();
                oProductMaster.TxtPrice = txtPrice.Text.Trim();
                if (FileUploadModel.HasFile)
                {
                    // The posted file's bytes are read into an array of its ContentLength and
                    // handed to the library as the picture.
                    int len = FileUploadModel.PostedFile.ContentLength;
                    byte[] picture = new byte[len];
                    HttpPostedFile ImageUpload = FileUploadModel.PostedFile;
                    ImageUpload.InputStream.Read(picture, 0, len);
                    oProductMaster.aFUPartPicture = picture;
                }
                else
                {
                    if (flgAED == "E")
                    {
                        if (FileUploadModel.HasFile)
                        {
                            // file exist no need to get from table
                        }
                        else
                        {
                            oProductMaster.LblProductID = lblProductID.Text.Trim();
                            DataTable OrdTable = oProductMaster.GetPartData();
                            // lblError serves as a scratch value. A DBNull picture converts to ""
                            // and leads to the "please select image" message. A stored byte array
                            // converts to a non-empty type name, and the bytes are then resent so
                            // an edit without a new upload keeps the old picture.
                            lblError.Text = OrdTable.Rows[0]["PartPicture"].ToString();
                            if (lblError.Text != "")
                            {
                                if (OrdTable.Rows.Count > 0)
                                {
                                    byte[] picture1 = (byte[])OrdTable.Rows[0]["PartPicture"];
                                    oProductMaster.aFUPartPicture = picture1;
                                }
                            }
                            else
                            {
                                lblError.Text = "please select image";
                            }
                        }
                    }
                    else
                        oProductMaster.aFUPartPicture = null;

                }

                valid = validation();
                if (valid == 'N')
                {
                    iOutputResult = 0;
                    // The duplicate check runs for every add, and for an edit only when the code
                    // differs from the one loaded, ignoring case. Editing "ab1" to "AB1" therefore
                    // skips the check.
                    if ((flgAED == "E" && lblProductCodeOld.Text.Trim().ToLower() != txtProductCode.Text.Trim().ToLower()) || (flgAED == "A"))
                        iOutputResult = oProductMaster.DuplicateRecord();
                    // Zero from DuplicateRecord means no clash; any other value blocks the save
                    // with "Record Exist!".
                    if (iOutputResult == 0)
                    {
                        // FAED, set above from flgAED, tells the library whether this call adds or
                        // updates.
                        int result1 = oProductMaster.AddEditDeleteRecord();

                        imgModelPicture.ImageUrl = "";
                        imgModelPicture.Visible = false;

                        if (result1 > 0)
                        {
                            InitialDetails();
                            // After an add, the popup reopens with focus on the code box for the
                            // next entry. After an edit, the fields are cleared and the popup is
                            // closed.
                            ModalPopupExtender1.Show();
                            txtProductCode.Focus();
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

                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");

                lblError.Text = ex.Message.ToString().Trim();
            }
            // Runs after success and failure alike, so any message left in lblError keeps the
            // popup open.
            ER();
        }
        /// <summary>
        /// Popup visibility follows lblError: any non-empty text shows it, and empty text hides it.
        /// </summary>
        public void ER()
        {
            if (lblError.Text != "")
            {
                ModalPopupExtender1.Show();

            }
            else
            {
                ModalPopupExtender1.Hide();
            }
        }
        #endregion




        #region "Display for Edit in Remote"

        /// <summary>
        /// Fills the popup from the clicked button's grid row. The cell indexes follow the grid's
        /// column order: 0 code, 1 description, 2 group name, 3 opening, 4 price, 9 unit, 10 pieces
        /// per carton, 11 case. Empty cells render as "&amp;nbsp;", which is stripped.
        /// </summary>
        protected void btnEdit_Click(object sender, System.EventArgs e)
        {

            try
            {

                // display in remote
                imgModelPicture.Visible = true;
                flgAED = "E";
                lblRecord.Text = "Edit Record";
                // The group list is rebound before the row's group name is looked up by text; a
                // name not in the list leaves no item selected.
                BindProductGroupDPD();
                ImageButton btnEdit1 = sender as ImageButton;
                GridViewRow gvr = (GridViewRow)btnEdit1.NamingContainer;
                lblProductID.Text = GV.DataKeys[gvr.RowIndex]["ProductID"].ToString().Trim();
                txtProductCode.Text = gvr.Cells[0].Text.Trim().Replace("&nbsp;", "");
                txtProductDescription.Text = gvr.Cells[1].Text.Trim().Replace("&nbsp;", "");

                dpdGroupName.SelectedIndex = dpdGroupName.Items.IndexOf(dpdGroupName.Items.FindByText(gvr.Cells[2].Text.Trim().Replace("&nbsp;", "")));
                txtOpening.Text = gvr.Cells[3].Text.Trim().Replace("&nbsp;", "");
                txtPrice.Text = gvr.Cells[4].Text.Trim().Replace("&nbsp;", "");
                dpdUOM.SelectedIndex = dpdUOM.Items.IndexOf(dpdUOM.Items.FindByText(gvr.Cells[9].Text.Trim().Replace("&nbsp;", "")));
                txtPcsCtn.Text = gvr.Cells[10].Text.Trim().Replace("&nbsp;", "");
                txtCase.Text = gvr.Cells[11].Text.Trim().Replace("&nbsp;", "");
                // Holds the loaded code so btnSave_Click can tell whether an edit changed it.
                lblProductCodeOld.Text = txtProductCode.Text.Trim().Replace("&nbsp;", "");

                oProductMaster.LblProductID = lblProductID.Text.Trim();


                DataTable OrdTable = oProductMaster.GetPartData();
                // Same scratch use of lblError as in btnSave_Click: a non-empty value means stored
                // picture bytes exist.
                lblError.Text = OrdTable.Rows[0]["PartPicture"].ToString();
                if (lblError.Text != "")
                {

                    byte[] data = (byte[])OrdTable.Rows[0]["PartPicture"];
                    string base64String = Convert.ToBase64String(data, 0, data.Length);
                    // The stored bytes are shown inline as a base64 data URI carrying a PNG media
                    // type, whatever format was uploaded.
                    imgModelPicture.ImageUrl = "data:image/png;base64," + base64String;

                }
                lblError.Text = ""; // the picture test above is not an error to show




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

        #region "Remote Delete"

        /// <summary>
        /// Deletes the clicked row's product straight away with mode "D", passing its id and code.
        /// The grid reloads only when the library reports a positive result.
        /// </summary>
        protected void btnDelete_Click(object sender, System.EventArgs e)
        {
            try
            {

                oProductMaster.FAED = "D";

                ImageButton btnDelete1 = sender as ImageButton;
                GridViewRow gvr = (GridViewRow)btnDelete1.NamingContainer;
                lblProductID.Text = GV.DataKeys[gvr.RowIndex]["ProductID"].ToString().Trim();
                oProductMaster.LblProductID = lblProductID.Text.Trim();
                oProductMaster.TxtProductCode = gvr.Cells[0].Text.Trim().Replace("&nbsp;", "");

                int rslt = oProductMaster.AddEditDeleteRecord();
                if (rslt > 0)
                    InitialDetails();


            }

            catch (Exception ex)
            {

                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        #endregion

        #region " Paging"

        /// <summary>
        /// Each page change queries the full table again, refreshes the static copy and binds
        /// unsorted data, so an earlier sort does not carry over to the new page.
        /// </summary>
        protected void PageIndexing(int iPageIndex)
        {

            try
            {


                GV.PageIndex = iPageIndex;
                dtblGV = oProductMaster.InitialDetails();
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

                // ASP.NET session keys ignore case, so "UserId" finds the same entry as "UserID".
                if (Session["UserId"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        #endregion





        #region "Sorting"

        /// <summary>
        /// The direction alternates on every click, whatever the column. The flag starts false,
        /// giving ascending, and ConvertSortDirectionToSql sets it to true, so the next click sorts
        /// descending and resets it. The sort runs on the static table from the last full load, not
        /// on search results.
        /// </summary>
        protected void GV_Sorting(object sender, GridViewSortEventArgs e)
        {

            try
            {
                if (flgSortDir == true)
                    e.SortDirection = SortDirection.Descending;
                else
                    e.SortDirection = SortDirection.Ascending;
                DataView dvSortedPerson = new DataView(dtblGV);
                // Builds a DataView sort string such as "ProductCode ASC" from the column's sort
                // expression.
                dvSortedPerson.Sort = e.SortExpression + " " + ConvertSortDirectionToSql(e.SortDirection);

                GV.DataSource = dvSortedPerson;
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
        /// Besides mapping the direction to "ASC" or "DESC", it flips flgSortDir, which is what
        /// reverses the next sort.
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


        #region "Adding code for Page Size in Text auto suggest control"

        protected void dpdGTP_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Page numbers in the list start at 1, and PageIndex starts at 0, so choosing "3"
                // shows index 2. The blank entry fails to convert, and its error text is shown in
                // lblError1.
                PageIndexing(Convert.ToInt16(dpdGTP.Text.Trim()) - 1); // Paging
            }
            catch (Exception ex)
            {

                if (Session["UserID"] == null)
                    Response.Redirect("~/login.aspx");
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        #endregion

        #region "Adding code for Record Count in Text auto suggest control"

        protected void dpdRC_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Sets the new rows per page before reloading, so PageCount and the rebuilt page
                // list reflect it; InitialDetails already rebuilds that list once.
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

        #endregion

        #region " Button Search Code"

        /// <summary>
        /// Filters the full product table in memory with prefix matches, for example "ab" becomes
        /// ProductCode like 'ab%'. Single quotes are doubled so they stay inside the filter
        /// literal. Exactly one of the four branches applies: both boxes, code only, name only, or
        /// neither, which reloads everything.
        /// </summary>
        protected void btnSearch_Click(object sender, System.EventArgs e)
        {

            try
            {
                lblError1.Text = "";
                string filter;
                string srchCode, srchName;
                srchCode = txtProductCodeSrch.Text.Trim().Replace("'", "''") + "%";
                srchName = txtProductNameSrch.Text.ToString().Trim().Replace("'", "''") + "%";
                if (txtProductCodeSrch.Text.Trim() != "" && txtProductNameSrch.Text != "")
                {
                    filter = "ProductCode like '" + srchCode + "' and ProductName like '" + srchName + "' ";
                    DataTable dtblMaster = oProductMaster.InitialDetails();
                    if (dtblMaster != null)
                    {
                        if (dtblMaster.Rows.Count > 0)
                        {
                            DataRow[] foundRows;
                            foundRows = dtblMaster.Select(filter);
                            if (foundRows.Length > 0)
                            {
                                // Values are copied by position, so the first eleven columns of
                                // the library's table must follow the order of these column names.
                                // The grid is bound to this copy, and dtblGV is not replaced.
                                DataTable dt1 = new DataTable();
                                dt1.Columns.Add("GroupName", typeof(string));
                                dt1.Columns.Add("ProductID", typeof(string));
                                dt1.Columns.Add("ProductCode", typeof(string));
                                dt1.Columns.Add("ProductName", typeof(string));
                                dt1.Columns.Add("Id", typeof(string));

                                dt1.Columns.Add("UOM", typeof(string));
                                dt1.Columns.Add("Opening", typeof(string));
                                dt1.Columns.Add("PcsCtn", typeof(string));
                                dt1.Columns.Add("Cases", typeof(string));
                                dt1.Columns.Add("Price", typeof(string));
                                dt1.Columns.Add("PartPicture", typeof(string));

                                for (Int32 i = 0; i < foundRows.Length; i++)
                                {
                                    dt1.Rows.Add(foundRows[i][0], foundRows[i][1], foundRows[i][2], foundRows[i][3], foundRows[i][4], foundRows[i][5], foundRows[i][6], foundRows[i][7], foundRows[i][8], foundRows[i][9], foundRows[i][10]);
                                }
                                GV.DataSource = dt1;
                                GV.DataBind();
                            }

                            else
                            {
                                // With no match, the grid is emptied and a message is shown
                                // instead.
                                lblError1.Text = "No Record Found.....";
                                GV.DataSource = null;
                                GV.DataBind();
                            }

                        }
                    }

                }

                if (txtProductCodeSrch.Text.Trim() != "" && txtProductNameSrch.Text == "")
                {
                    filter = "ProductCode like '" + srchCode + "' ";
                    DataTable dtblMaster = oProductMaster.InitialDetails();
                    if (dtblMaster != null)
                    {
                        if (dtblMaster.Rows.Count > 0)
                        {
                            DataRow[] foundRows;
                            foundRows = dtblMaster.Select(filter);
                            if (foundRows.Length > 0)
                            {
                                DataTable dt1 = new DataTable();
                                dt1.Columns.Add("GroupName", typeof(string));
                                dt1.Columns.Add("ProductID", typeof(string));
                                dt1.Columns.Add("ProductCode", typeof(string));
                                dt1.Columns.Add("ProductName", typeof(string));
                                dt1.Columns.Add("Id", typeof(string));
                                dt1.Columns.Add("UOM", typeof(string));
                                dt1.Columns.Add("Opening", typeof(string));
                                dt1.Columns.Add("PcsCtn", typeof(string));
                                dt1.Columns.Add("Cases", typeof(string));
                                dt1.Columns.Add("Price", typeof(string));
                                dt1.Columns.Add("PartPicture", typeof(string));

                                for (Int32 i = 0; i < foundRows.Length; i++)
                                {
                                    dt1.Rows.Add(foundRows[i][0], foundRows[i][1], foundRows[i][2], foundRows[i][3], foundRows[i][4], foundRows[i][5], foundRows[i][6], foundRows[i][7], foundRows[i][8], foundRows[i][9], foundRows[i][10]);
                                }
                                GV.DataSource = dt1;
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

                if (txtProductNameSrch.Text != "" && txtProductCodeSrch.Text.Trim() == "")
                {

                    filter = "ProductName like '" + srchName + "' ";
                    DataTable dtblMaster = oProductMaster.InitialDetails();
                    if (dtblMaster != null)
                    {
                        if (dtblMaster.Rows.Count > 0)
                        {
                            DataRow[] foundRows;
                            foundRows = dtblMaster.Select(filter);
                            if (foundRows.Length > 0)
                            {
                                DataTable dt1 = new DataTable();
                                dt1.Columns.Add("GroupName", typeof(string));
                                dt1.Columns.Add("ProductID", typeof(string));
                                dt1.Columns.Add("ProductCode", typeof(string));
                                dt1.Columns.Add("ProductName", typeof(string));
                                dt1.Columns.Add("Id", typeof(string));
                                dt1.Columns.Add("UOM", typeof(string));
                                dt1.Columns.Add("Opening", typeof(string));
                                dt1.Columns.Add("PcsCtn", typeof(string));
                                dt1.Columns.Add("Cases", typeof(string));
                                dt1.Columns.Add("Price", typeof(string));
                                dt1.Columns.Add("PartPicture", typeof(string));

                                for (Int32 i = 0; i < foundRows.Length; i++)
                                {
                                    dt1.Rows.Add(foundRows[i][0], foundRows[i][1], foundRows[i][2], foundRows[i][3], foundRows[i][4], foundRows[i][5], foundRows[i][6], foundRows[i][7], foundRows[i][8], foundRows[i][9], foundRows[i][10]);
                                }
                                GV.DataSource = dt1;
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

                // With both boxes empty, the search falls back to the full list.
                if (txtProductNameSrch.Text == "" && txtProductCodeSrch.Text.Trim() == "")
                {

                    InitialDetails();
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
        #region " Button Cancel Code"

        /// <summary>
        /// Leaves the popup in add mode with empty fields; btnClose_Click does the same.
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
        #endregion



        #region "Button Add Record"

        /// <summary>
        /// Opens an empty popup in add mode, with a freshly loaded group list.
        /// </summary>
        protected void lbAddRec_Click(object sender, System.EventArgs e)
        {


            try
            {
                blank_fields();
                flgAED = "A";
                lblRecord.Text = "Add Record";
                BindProductGroupDPD();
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

        #region " Button Close Code"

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



        protected void txtProductCode_TextChanged1(object sender, EventArgs e)
        {
            // Stores the product code with ".jpg" appended in the static filename field, then
            // moves focus to the description box.
            filename = txtProductCode.Text.Trim() + ".jpg";
            txtProductDescription.Focus();
        }


        protected void txtSaleUnit_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clears both search boxes and any message, then rebinds the full product list.
        /// </summary>
        protected void btnReset_Click(object sender, EventArgs e)
        {
            lblError1.Text = "";
            txtProductCodeSrch.Text = "";
            txtProductNameSrch.Text = "";
            InitialDetails();
        }
    }
}
