/*
 * Code-behind for a page that lists salary months in a pageable grid (GV) and opens a popup to
 * add, edit or delete one month's salaries for every employee. A month chosen in the popup is
 * checked against existing records. Then the employee grid (GvSal) is loaded, and the month's day
 * count is kept in lblProfessionID. Each present-days entry then works out a pay total from that
 * day count. Saving walks the GvSal rows and calls SalaryDetailsClass once per row, with the mode
 * kept in ViewState through flgAED. Most handlers share one pattern: work inside try, and on
 * failure send users without a session to the login page or show the exception message in a label.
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
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Script.Services;
using System.Text.RegularExpressions;

namespace LorvaFen
{
    public partial class SalaryDetails : System.Web.UI.Page
    {
        /// <summary>
        /// A new library object is made for each request. Handlers set its properties right before
        /// each call, so nothing set on it carries over to the next postback.
        /// </summary>
        LorvaFenLib.SalaryDetailsClass oSalaryDetails = new LorvaFenLib.SalaryDetailsClass();
        DataTable dt = new DataTable();
        string month;
        /// <summary>
        /// These are scratch values used during one request. Days keeps its value when a month
        /// string matches none of the abbreviation tests in the day-count code.
        /// </summary>
        int Days, PresentDay, TotalSal,flgAdd;
        double PerDay, ActualSal;
        /// <summary>
        /// dtblGV, cmdGV, strFilterOptions, flgSortDir and flgTextCase are static, so one value is
        /// shared by every user and request in the application. flgAED is each user's own.
        /// </summary>
        static DataTable dtblGV;
        DataTable dtblDetails;
        static SqlCommand cmdGV;
        static string strFilterOptions;
        /// <summary>
        /// Holds "A" for add, "E" for edit. ViewState keeps it across postbacks, which the plain
        /// instance fields do not.
        /// </summary>
        string flgAED { get { return (string)ViewState["flgAED"]; } set { ViewState["flgAED"] = value; } }
        static bool flgSortDir;
        static bool flgTextCase=false;
        /// <summary>
        /// Set from validation(). 'N' means the month box is filled and saving may go on.
        /// </summary>
        char valid;

        /// <summary>
        /// Clears the popup fields, reloads the month list into dtblGV and binds GV. It then
        /// rebuilds the page-jump list, which must come after DataBind because GV.PageCount depends
        /// on the bound data.
        /// </summary>
        protected void InitialDetails()
        {
            try
            {
                blank_fields();
                dtblGV = oSalaryDetails.InitialDetails();
                GV.DataSource = dtblGV;
                GV.DataBind();
                SetPageSize();
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) { Response.Redirect("~/login.aspx"); }
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Runs only on the first load. It puts the page in add mode and fills the rows-per-page
        /// list with ten choices, 5 to 50 in steps of 5.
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
                if (Session["UserID"] == null) { Response.Redirect("~/login.aspx"); }
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// The first item is blank, so no page is shown as chosen. With 23 rows and a page size of
        /// 10, PageCount is 3 and the list becomes "", "1", "2", "3".
        /// </summary>
        protected void SetPageSize()
        {
            try
            {
                dpdGTP.Items.Clear();
                dpdGTP.Items.Add("");
                for (int i = 1; i <= GV.PageCount; i++)
                {
                    dpdGTP.Items.Add(i.ToString());
                }
                dpdGTP.Text = "";
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) { Response.Redirect("~/login.aspx"); }
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Resets the month box and the hidden labels that carry the salary id and the month's day
        /// count between postbacks.
        /// </summary>
        protected void blank_fields()
        {
            txtMonthDate.Text = "";
            lblError.Text = "";
            lblProfessionID.Text = "";
            lblSalId.Text = "";
            flgTextCase = false;
        } 

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // These headers date the response a day in the past and forbid storing it.
                // Response.Expires is in minutes, so -1441 is a little over one day back.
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
                // The session check runs on every request, postbacks included. A redirect that
                // ends the response throws ThreadAbortException, which the catch below meets, and
                // there Redirect is called again with endResponse false.
                if (Session["UserID"] == null) { Response.Redirect("~/login.aspx"); }
                if (!Page.IsPostBack)
                {
                    InitialDetails();
                    FillDPD();
                }
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) { Response.Redirect("~/login.aspx", false); }
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Returns 'Y' when the month box is empty, after showing the error and focusing the box,
        /// and 'N' otherwise.
        /// </summary>
        protected char validation()
        {
            if (txtMonthDate.Text.Trim() == "")
            {
                lblError.Text = "Enter Date!";
                txtMonthDate.Focus();
                return 'Y';
            }
            return 'N';
        }

        /// <summary>
        /// In edit mode the salary id is passed along too. FAED and the month are set before the
        /// row loop so each per-row call carries them.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                int recordExist = 0;
                if (flgAED == "E")
                {
                    oSalaryDetails.LblSalId = lblSalId.Text.Trim();
                    oSalaryDetails.TxtMonthDate = txtMonthDate.Text.Trim();
                }
                oSalaryDetails.FAED = flgAED;
                oSalaryDetails.TxtMonthDate = txtMonthDate.Text.Trim();
                valid = validation();
                if (valid == 'N')
                {
                    if (recordExist == 0)
                    {
                        // Each row of GvSal is sent with its own AddEditDeleteRecord call.
                        // Cells[0] holds the employee id and the labels and boxes hold the salary
                        // figures. flgAdd is overwritten on every pass, so the check below sees
                        // only the last row's result.
                        foreach (GridViewRow gvRow in GvSal.Rows)
                        {
                            Label lblEmpName = (Label)GvSal.Rows[gvRow.RowIndex].FindControl("lblEmpName");
                            Label lblActualSal = (Label)GvSal.Rows[gvRow.RowIndex].FindControl("lblActualSal");
                            TextBox txtPresentDays = (TextBox)GvSal.Rows[gvRow.RowIndex].FindControl("txtPresentDays");
                            TextBox txtTotalSal = (TextBox)GvSal.Rows[gvRow.RowIndex].FindControl("txtTotalSal");                            
                            oSalaryDetails.LblEmployeeId = GvSal.Rows[gvRow.RowIndex].Cells[0].Text;
                            oSalaryDetails.LblSalary = lblActualSal.Text.ToString().Trim();
                            oSalaryDetails.TxtPresentDays = txtPresentDays.Text.ToString().Trim();
                            oSalaryDetails.TxtTotSalary = txtTotalSal.Text.ToString().Trim();
                            flgAdd = oSalaryDetails.AddEditDeleteRecord();
                        }

                        // In add mode the employee grid is cleared before InitialDetails runs. In
                        // edit mode the fields are blanked and the popup is hidden as well. Either
                        // way GV is reloaded with the saved month.
                        if (flgAdd == 1)
                        {
                            if (flgAED == "A")
                            {
                                GvSal.DataSource = null;
                                GvSal.DataBind();
                                lblMessage.Text = "Record Saved Succesfully!";
                                MessageForSaveRecord();
                            }
                            InitialDetails();
                            if (flgAED == "E")
                            {                               
                                blank_fields();
                                GvSal.DataSource = null;
                                GvSal.DataBind();
                                lblMessage.Text = "Record Update Succesfully!";
                                MessageForSaveRecord();
                                //for close modal popup extender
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
                if (Session["UserID"] == null) { Response.Redirect("~/login.aspx"); }
                lblError.Text = ex.Message.ToString().Trim();
            }
        }
        /// <summary>
        /// Sets the message popup's header, shows it and registers a client script call so the
        /// browser runs ErrorMessage with argument '1' after the partial postback.
        /// </summary>
        public void MessageForSaveRecord()
        {
            lblheader.Text = "Message";
            ModalPopupExtenderMsg.Show();
            ScriptManager.RegisterClientScriptBlock(this.Page, typeof(Page), "Script", "ErrorMessage('1');", true);
        }
        /// <summary>
        /// The button's NamingContainer is its GridViewRow, and Cells[0] of that row holds the
        /// month. The month box is locked so only salaries can change.
        /// </summary>
        protected void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                flgAED = "E";
                lblRecord.Text = "Edit Record";
                txtMonthDate.Enabled = false;
                ImageButton lnk = sender as ImageButton;
                GridViewRow grow = (GridViewRow)lnk.NamingContainer;
                // Bound cells that are empty render as "&nbsp;", so that text is removed before
                // the value is used as a month.
                txtMonthDate.Text = grow.Cells[0].Text.Trim().Replace("&nbsp;", "");
                // Must run after the month box is filled. It reads that text to store the day
                // count that txtPresentDays_TextChanged later divides by.
                GetDaysForEdit();
                oSalaryDetails.TxtMonthDate = grow.Cells[0].Text.Trim().Replace("&nbsp;", "");
                DataTable dt = oSalaryDetails.GetRecordOnEdit();
                GvSal.DataSource = dt;
                GvSal.DataBind();
                DivGvSal.Visible = true;
                ModalPopupExtender1.Show();
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) { Response.Redirect("~/login.aspx"); }
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Uses mode "D" and only the month from the clicked row. A positive return shows the
        /// message and reloads the list.
        /// </summary>
        protected void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                oSalaryDetails.FAED = "D";
                ImageButton lnk = sender as ImageButton;
                GridViewRow grow = (GridViewRow)lnk.NamingContainer;
                // The month is passed as read from the cell, without removing "&nbsp;" as the edit
                // path does.
                oSalaryDetails.TxtMonthDate = grow.Cells[0].Text.Trim();
                int flgAdd = oSalaryDetails.AddEditDeleteRecord();
                if (flgAdd > 0)
                {
                    lblMessage.Text = "Record Update Succesfully!";
                    MessageForSaveRecord();
                    InitialDetails();
                }
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) { Response.Redirect("~/login.aspx"); }
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        /// <summary>
        /// Fetches the month list again before binding the new page. The grid therefore pages over
        /// the full, unsorted list, even after a sort or search.
        /// </summary>
        protected void PageIndexing(int iPageIndex)
        {
            try
            {
                GV.PageIndex = iPageIndex;
                dtblGV = oSalaryDetails.InitialDetails();
                GV.DataSource = dtblGV;
                GV.DataBind();
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) { Response.Redirect("~/login.aspx"); }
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
                if (Session["UserId"] == null) { Response.Redirect("~/login.aspx"); }
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Rebinds the employee grid at the new page index with data freshly fetched from
        /// GetEmpDetails.
        /// </summary>
        protected void PageIndexingGvSal(int iPageIndex)
        {
            try
            {
                GvSal.PageIndex = iPageIndex;
                dtblDetails = oSalaryDetails.GetEmpDetails();
                GvSal.DataSource = dtblDetails;
                GvSal.DataBind();
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) { Response.Redirect("~/login.aspx"); }
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        /// <summary>
        /// flgSortDir is flipped each time ConvertSortDirectionToSql runs. So repeated clicks
        /// alternate: first Ascending (flag false), then Descending, and so on. The sort applies to
        /// the last table stored in the static dtblGV.
        /// </summary>
        protected void GV_Sorting(Object sender, GridViewSortEventArgs e)
        {
            try
            {
                if (flgSortDir == true)
                    e.SortDirection = SortDirection.Descending;
                else
                    e.SortDirection = SortDirection.Ascending;

                DataView dv = new DataView(dtblGV);
                String strSortExpression = e.SortExpression;
                // DataView.Sort takes "column ASC" or "column DESC", for example "Month ASC".
                dv.Sort = strSortExpression + " " + ConvertSortDirectionToSql(e.SortDirection);
                GV.DataSource = dv;
                GV.DataBind();
            }
            catch (Exception ex)
            {
                if (Session["UserId"] == null) { Response.Redirect("~/login.aspx", false); }
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Maps the direction to the DataView keyword and sets the static flag so the next sort
        /// uses the other direction.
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
        /// <summary>
        /// The list shows 1-based page numbers and GridView.PageIndex is 0-based, hence the minus
        /// one. Picking the blank first item makes Convert.ToInt16 throw, and the catch shows that
        /// message.
        /// </summary>
        protected void dpdGTP_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                PageIndexing(Convert.ToInt16(dpdGTP.Text.Trim()) - 1);
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) { Response.Redirect("~/login.aspx"); }
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// PageSize is set before InitialDetails so the rebind and the page-jump list use the new
        /// size.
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
                if (Session["UserID"] == null) { Response.Redirect("~/login.aspx"); }
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

    protected void btnSearch_Click(object sender, EventArgs e)
        {
            try
            {
                lblError1.Text = "";
                string strValue = "";
                // Single quotes are doubled because the text goes into a DataTable.Select filter
                // string. The trailing % makes it a starts-with match: "Jan" becomes Month like
                // 'Jan%'.
                string DateMonth = txtMonthDateSearch.Text.Trim().Replace("'", "''") + "%";
                if (txtMonthDateSearch.Text.Trim() != "")
                {
                    strValue = "Month like '" + DateMonth + "' ";
                    DataTable src = oSalaryDetails.InitialDetails();
                    if (src != null)
                    {
                        if (src.Rows.Count > 0)
                        {
                            DataRow[] foundRecord = src.Select(strValue);

                            if (foundRecord.Length > 0)
                            {
                                // Only the first column of each matching row is copied into a
                                // one-column "Month" table, and that table is bound to GV. This
                                // leaves dtblGV as it was.
                                DataTable dtblDates = new DataTable();
                                dtblDates.Columns.Add("Month", typeof(String));
                                for (int i = 0; i < foundRecord.Length; i++)
                                {
                                    dtblDates.Rows.Add(foundRecord[i][0]);
                                }
                                GV.DataSource = dtblDates;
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
                if (Session["UserId"] == null) { Response.Redirect("~/login.aspx"); }
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        /// <summary>
        /// A static page method that script can call without a postback. It hands back whatever
        /// list ProfessionMasterClass.GetProfession returns for the given prefix.
        /// </summary>
        [WebMethod]
        [ScriptMethod]
        public static List<string> GetProfession(string prefixText)
        {
            LorvaFenLib.ProfessionMasterClass oProfession = new LorvaFenLib.ProfessionMasterClass();
            return oProfession.GetProfession(prefixText);
        }


        /// <summary>
        /// Returns the popup to add mode, empties the employee grid and hides the popup.
        /// btnClose_Click does the same.
        /// </summary>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                blank_fields();
                GvSal.DataSource = null;
                GvSal.DataBind();
                flgAED = "A";
                ModalPopupExtender1.Hide();
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) { Response.Redirect("~/login.aspx"); }
                lblError.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Opens the popup in add mode with the month box unlocked. The employee grid stays hidden
        /// until a month is chosen in txtMonthDate_TextChanged.
        /// </summary>
        protected void lbAddRec_Click(object sender, EventArgs e)
        {
            try
            {
                txtMonthDate.Enabled = true;
                DivGvSal.Visible = false;
                lblError1.Text = "";
                flgAED = "A";
                lblRecord.Text = "Add Record";
                ModalPopupExtender1.Show();
            }
            catch (Exception ex)
            {
                if (Session["UserID"] == null) { Response.Redirect("~/login.aspx"); }
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }

        protected void btnClose_Click(object sender, EventArgs e)
        {
            try
            {
                blank_fields();
                GvSal.DataSource = null;
                GvSal.DataBind();
                flgAED = "A";
                ModalPopupExtender1.Hide();
            }
            catch (Exception ex)
            {
                if (Session["UserId"] == null) { Response.Redirect("~/login.aspx"); }
                lblError.Text = ex.Message.ToString().Trim();
            }
        }

        /// <summary>
        /// Clears the search text and error, then reloads the full month list.
        /// </summary>
        protected void btnReset_Click(object sender, EventArgs e)
        {
            lblError1.Text = "";
            txtMonthDateSearch.Text = "";
            InitialDetails();
        }
        /// <summary>
        /// The box that raised the event sits in a GvSal row, so its NamingContainer gives the row.
        /// The row index then finds the matching salary label and total box.
        /// </summary>
        protected void txtPresentDays_TextChanged(object sender, EventArgs e)
        {
            TextBox txtPresentDays = (TextBox)sender;
            GridViewRow gvRow = (GridViewRow)txtPresentDays.NamingContainer;
            Label lblActualSal = (Label)GvSal.Rows[gvRow.RowIndex].FindControl("lblActualSal");
            TextBox txtTotalSal = (TextBox)GvSal.Rows[gvRow.RowIndex].FindControl("txtTotalSal");
            if (txtPresentDays.Text != "")
            {
                bool isDays = int.TryParse(txtPresentDays.Text.Trim(), out int presentDays);
                // lblProfessionID holds the month's day count, set by GetDaysForEdit or
                // txtMonthDate_TextChanged. If it is empty, Convert.ToInt32 throws, and no catch
                // here handles it.
                int monthDays = Convert.ToInt32(lblProfessionID.Text.Trim());
                // Present days must be a whole number and may equal the month's length but not
                // exceed it. Zero is accepted and gives a total of zero.
                if (!isDays || presentDays > monthDays)
                {
                    lblError.Text = "Please Enter Proper Present Days ";
                    txtPresentDays.Text = "";
                    txtTotalSal.Text = "";
                }
                else
                {
                    if (String.IsNullOrEmpty(txtPresentDays.Text.Trim()))
                    {
                        txtTotalSal.Text = string.Empty;
                    }
                    else
                    {
                        lblError.Text = "";
                        Days = Convert.ToInt32(lblProfessionID.Text);
                        PresentDay = Convert.ToInt32(txtPresentDays.Text.Trim());
                        ActualSal = Convert.ToDouble(lblActualSal.Text.Trim());
                        // Per-day pay is the monthly salary over the month's days, times days
                        // present. For example, 25000 over 31 days gives about 806.45, and times
                        // 10 gives 8064.52. Convert.ToInt32 rounds that to the nearest whole
                        // number, 8065.
                        PerDay = ActualSal / Days;
                        TotalSal = Convert.ToInt32(PerDay * PresentDay);
                        txtTotalSal.Text = TotalSal.ToString();
                    }
                }
            }
            else
            {
                txtTotalSal.Text = "";
            }
        }

        /// <summary>
        /// Expects the month box in MMM-yyyy form: the first three characters are the month
        /// abbreviation and characters 4 to 7 are the year after the hyphen. February uses
        /// DateTime.IsLeapYear to choose 29 or 28. The result goes into lblProfessionID for the pay
        /// sums.
        /// </summary>
        public void GetDaysForEdit()
        {
            if (txtMonthDate.Text != "")
            {
                month = txtMonthDate.Text.Trim().Substring(0, 3);
                int year = Convert.ToInt32(txtMonthDate.Text.Trim().Substring(4, 4));
                if (month == "Jan" || month == "Mar" || month == "May" || month == "Jul" || month == "Aug" || month == "Oct" || month == "Dec")
                {
                    Days = 31;
                }
                if (month == "Feb")
                {
                    if (System.DateTime.IsLeapYear(year))
                    {
                        Days = 29;
                    }
                    else
                    {
                        Days = 28;
                    }
                }
                if (month == "Apr" || month == "Jun" || month == "Sep" || month == "Nov")
                {
                    Days = 30;
                }
                lblProfessionID.Text = Days.ToString();
            }
        }
        /// <summary>
        /// Uses neither argument, so txtMonthDate_TextChanged can call it with nulls. On a match
        /// the box is rewritten as MMM-yyyy, which is the shape the day-count code and the
        /// duplicate check read. On failure the box is emptied.
        /// </summary>
        protected void ValidateDate(object sender, ServerValidateEventArgs e)
        {
            String strDate = txtMonthDate.Text.Trim();
            // The pattern accepts dd/MM/yyyy for years 1900 to 2099. Convert.ToDateTime then
            // parses with the current culture.
            bool isValid = Regex.IsMatch(txtMonthDate.Text, @"((0[1-9]|[12][0-9]|3[0-1])\/(0[1-9]|1[0-2])\/((19|20)\d\d))$");
            if (isValid)
            {
                txtMonthDate.Text = Convert.ToDateTime(txtMonthDate.Text.Trim()).ToString("MMM-yyyy");
            }
            else
            {
                lblError.Text = "Invalid Date!";
                txtMonthDate.Text = "";
                txtMonthDate.Focus();
            }
        }
        /// <summary>
        /// After validation an empty box means the date was rejected, and nothing more runs. A
        /// month that already has records stops here with the box still enabled, so another month
        /// can be picked.
        /// </summary>
        protected void txtMonthDate_TextChanged(object sender, EventArgs e)
        {
            try
            {
                ValidateDate(null, null);
                if (txtMonthDate.Text.Trim() != "")
                {
                    lblError.Text = "";
                    if (txtMonthDate.Text != "")
                    {
                        oSalaryDetails.TxtMonthDate = txtMonthDate.Text.Trim();
                        DataTable dtDup = oSalaryDetails.GetDupRecord();
                        if (dtDup.Rows.Count > 0)
                        {
                            lblError.Text = "Already Record Existed For This Month <br> Please Select Another Month";
                            return;
                        }
                    }
                    if (txtMonthDate.Text != "")
                    {
                        // The month is locked once accepted. The employee grid is bound only when
                        // GetEmpDetails returns rows; an empty result leaves the grid as it was.
                        txtMonthDate.Enabled = false;
                        DivGvSal.Visible = true;
                        DataTable dt = oSalaryDetails.GetEmpDetails();
                        if (dt.Rows.Count > 0)
                        {
                            GvSal.DataSource = dt;
                            GvSal.DataBind();
                        }
                        // Same day-count rules as GetDaysForEdit, run on the freshly formatted
                        // month text.
                        month = txtMonthDate.Text.Trim().Substring(0, 3);
                        int year = Convert.ToInt32(txtMonthDate.Text.Trim().Substring(4, 4));
                        if (month == "Jan" || month == "Mar" || month == "May" || month == "Jul" || month == "Aug" || month == "Oct" || month == "Dec")
                        {
                            Days = 31;
                        }
                        if (month == "Feb")
                        {
                            if (System.DateTime.IsLeapYear(year))
                            {
                                Days = 29;
                            }
                            else
                            {
                                Days = 28;
                            }
                        }
                        if (month == "Apr" || month == "Jun" || month == "Sep" || month == "Nov")
                        {
                            Days = 30;
                        }
                        lblProfessionID.Text = Days.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                lblError.Text = ex.Message;
            }
        }

        /// <summary>
        /// Passes the new page index to PageIndexingGvSal, which rebinds the employee grid.
        /// </summary>
        protected void GvSal_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            try
            {
                PageIndexingGvSal(e.NewPageIndex);
            }
            catch (Exception ex)
            {
                if (Session["UserId"] == null) { Response.Redirect("~/login.aspx"); }
                lblError1.Text = ex.Message.ToString().Trim();
            }
        }
        protected void GvSal_Sorting(Object sender, GridViewSortEventArgs e)
        {

        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            
        }
        protected void Button2_Click(object sender, EventArgs e)
        {
            
        }
    }
}
