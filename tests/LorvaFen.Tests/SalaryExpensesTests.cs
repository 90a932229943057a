/*
 * Tests the salary page, the miscellaneous expenses page and the expenses report through
 * WebSession. Some rows are seeded directly in the database; others go in through
 * SalaryDetailsClass and MiscelleneousExpancesClass with FAED "A". The tests then add, edit,
 * search, page, sort and delete in the page and check the grids, the messages and the stored
 * amounts. InRow builds a template control's id for a data row, and RowOf finds a row by the text
 * in one of its cells.
 */
using System;
using System.Globalization;
using System.Linq;
using LorvaFenLib;
using Xunit;

namespace LorvaFen.Tests
{
    public class SalaryExpensesTests
    {
        private static readonly DBConnection db = new DBConnection();

        private static string Employee(string name, int salary)
        {
            // Inserts an employee in branch 1 with the given salary and returns the new
            // employeeid.
            return db.Scalar("INSERT INTO employeemaster (employeename, salary, branchid) VALUES (@p0, @p1, 1) RETURNING employeeid", name, salary).ToString();
        }

        // The control id of a template control in data row k of a grid, as Mono renders it.
        private static string InRow(string grid, int k, string id)
        {
            // For example, InRow("GV", 0, "btnEdit") gives "GV_ctl02_btnEdit_0".
            return grid + "_ctl" + (k + 2).ToString("00") + "_" + id + "_" + k;
        }

        // The data row (from 0) of a grid that holds a cell with the text, or -1.
        private static int RowOf(WebSession s, string grid, string text)
        {
            // Rows includes the header at index 0, so a match at n is data row n - 1. Max folds a
            // miss (-1) into -1 as well, and without the grid on the page the result is -1.
            return s.Has(grid) ? Math.Max(s.Rows(grid).FindIndex(r => r.Contains(text)), 0) - 1 : -1;
        }

        [Fact]
        public void SalaryMonthIsEnteredEditedSearchedAndDeleted()
        {
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            Employee("Ravi " + tag, 31000);
            Employee("Meena " + tag, 28000);
            WebSession s = WebSession.LoginAs("admin", "admin").Get("SalaryDetails.aspx").PostBack("lbAddRec");
            // Entering a date in March 2031 posts back and loads that month's grid of employees.
            s.Set("txtMonthDate", "20/03/2031").PostBack("txtMonthDate");
            // Each employee's data row is looked up by name rather than by a fixed position.
            int ravi = RowOf(s, "GvSal", "Ravi " + tag), meena = RowOf(s, "GvSal", "Meena " + tag);
            // "2x" is refused as present days.
            s.Set(InRow("GvSal", ravi, "txtPresentDays"), "2x").PostBack(InRow("GvSal", ravi, "txtPresentDays"));
            Assert.Equal("Please Enter Proper Present Days", s.Text("lblError"));
            s.Set(InRow("GvSal", ravi, "txtPresentDays"), "20").PostBack(InRow("GvSal", ravi, "txtPresentDays"));
            s.Set(InRow("GvSal", meena, "txtPresentDays"), "31").PostBack(InRow("GvSal", meena, "txtPresentDays"));
            // 31000 x 20 / 31 = 20000; with all 31 days present, 28000 stays whole.
            Assert.Equal("20000", s.Value(InRow("GvSal", ravi, "txtTotalSal")));
            Assert.Equal("28000", s.Value(InRow("GvSal", meena, "txtTotalSal")));

            s.Click("btnSave");
            Assert.Equal("Record Saved Succesfully!", s.Text("lblMessage"));
            int month = RowOf(s, "GV", "Mar-2031");
            s.Click(InRow("GV", month, "btnEdit"));
            WebSession.LoginAs("admin", "admin").Get("SalaryDetails.aspx").PostBack("lbAddRec"); // another user's add leaves this an edit
            // The row index is found again from the reloaded edit form.
            ravi = RowOf(s, "GvSal", "Ravi " + tag);
            Assert.Equal("20", s.Value(InRow("GvSal", ravi, "txtPresentDays")));
            s.Set(InRow("GvSal", ravi, "txtPresentDays"), "10").PostBack(InRow("GvSal", ravi, "txtPresentDays"));
            s.Click("btnSave");
            Assert.Equal("Record Update Succesfully!", s.Text("lblMessage"));
            // 31000 x 10 / 31 = 10000 is what the update stored.
            Assert.Equal(10000, Convert.ToInt32(db.Scalar("SELECT totsalary FROM salarydetails s JOIN employeemaster e USING (employeeid) WHERE month = 'Mar-2031' AND employeename = @p0", "Ravi " + tag)));

            s.Set("txtMonthDateSearch", "Mar-2031").Click("btnSearch");
            // The search leaves exactly one month row.
            Assert.Equal(new[] { "Mar-2031" }, s.Rows("GV").Skip(1).Select(r => r[0]));
            s.Click(InRow("GV", 0, "btnDelete"));
            Assert.Equal(-1, RowOf(s, "GV", "Mar-2031"));
        }

        [Fact]
        public void MonthThatHasSalariesIsRefused()
        {
            // Stores a June 2032 salary directly, so the page finds the month taken.
            SalaryDetailsClass salary = new SalaryDetailsClass { FAED = "A", TxtMonthDate = "Jun-2032", LblEmployeeId = "1", LblSalary = "15000", TxtPresentDays = "30", TxtTotSalary = "15000" };
            Assert.Equal(1, salary.AddEditDeleteRecord());
            WebSession s = WebSession.LoginAs("admin", "admin").Get("SalaryDetails.aspx").PostBack("lbAddRec");
            s.Set("txtMonthDate", "10/06/2032").PostBack("txtMonthDate");
            Assert.StartsWith("Already Record Existed For This Month", s.Text("lblError"));
            // The refused month shows no employee grid.
            Assert.False(s.Has("GvSal"));
        }

        [Fact]
        public void ExpensesAreAddedEditedSearchedAndDeleted()
        {
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            WebSession s = WebSession.LoginAs("admin", "admin").Get("MiscelleneousExpances.aspx").PostBack("lbAddRec");
            // An empty amount is refused.
            s.Set("txtDescription", "Tea " + tag).Set("txtAmount", "").Click("btnSave");
            Assert.Equal("Enter Total Amount in  Number!", s.Text("lblError"));
            s.Set("dpdPaymentMode", "Cash").Set("txtAmount", "150").Click("btnSave");
            // Once the cash expense is saved, the cheque number box is disabled.
            Assert.Contains("disabled", s.Doc.GetElementbyId("ctl00_ContentPlaceHolder1_txtChequeNo").OuterHtml);

            string today = DateTime.Now.ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture);
            // Switching to Cheque posts back and enables the cheque boxes.
            s.Set("txtDate", today).Set("dpdPaymentMode", "Cheque").PostBack("dpdPaymentMode");
            Assert.DoesNotContain("disabled", s.Doc.GetElementbyId("ctl00_ContentPlaceHolder1_txtChequeNo").OuterHtml);
            s.Set("txtDescription", "Ink " + tag).Set("txtAmount", "900").Set("txtBankName", "SBI").Set("txtBranchName", "Town")
                .Set("txtChequeNo", "123456").Set("txtChequeDate", today).Set("txtChequeAmount", "900").Click("btnSave");
            // Skipping the first cell, the row lists date, description, amount with two decimals,
            // mode, bank, branch, cheque number, cheque date and cheque amount.
            Assert.Equal(new[] { today, "Ink " + tag, "900.00", "Cheque", "SBI", "Town", "123456", today, "900.00" },
                s.Rows("GV")[RowOf(s, "GV", "Ink " + tag) + 1].Skip(1));

            // The edit is found by the expense's description, and only its amount changes.
            s.Click(InRow("GV", RowOf(s, "GV", "Ink " + tag), "btnEdit")).Set("txtAmount", "950").Click("btnSave");
            Assert.Equal("950.00", s.Rows("GV")[RowOf(s, "GV", "Ink " + tag) + 1][3]);

            s.Set("txtExpanseDateSrch", today).Click("btnSearch");
            // The search shows the tea expense, and every row carries today's date.
            Assert.True(RowOf(s, "GV", "Tea " + tag) >= 0 && s.Rows("GV").Skip(1).All(r => r[1] == today));
            // Reset brings the full list back before the tea expense is deleted.
            s.Click("btnReset").Click(InRow("GV", RowOf(s, "GV", "Tea " + tag), "btnDelete"));
            Assert.Equal(-1, RowOf(s, "GV", "Tea " + tag));
            Assert.True(RowOf(s, "GV", "Ink " + tag) >= 0);
        }

        // A user's search stays through another user's page load, a sort and a page change; an edit
        // stays an edit while another user opens the page.
        [Fact]
        public void ExpensesSearchAndEditStayWithTheirUser()
        {
            string tag = WebSession.Unique("Pg");
            Func<string, string, MiscelleneousExpancesClass> expense = (date, text) => new MiscelleneousExpancesClass { FAED = "A", TxtDate = date, TxtDescription = text,
                TxtAmount = "10", DpdPaymentMode = "Cash", TxtBankName = "", TxtBranchName = "", TxtChequeNo = "", TxtChequeDate = "", TxtChequeAmount = "", LblBranchId = "1" };
            // Twelve expenses on one date, numbered 00 to 11 after the tag, each costing 10.
            for (int i = 0; i < 12; i++) expense("17-Sep-2034", tag + i.ToString("00")).AddEditDeleteRecord();
            // This one falls on the next day, so the search below must leave it out.
            expense("18-Sep-2034", tag + "03a").AddEditDeleteRecord();
            // Rows of 10 cells are expense rows.
            Func<WebSession, string[][]> shown = w => w.Rows("GV").Skip(1).Where(r => r.Length == 10).ToArray();

            WebSession s = WebSession.LoginAs("admin", "admin").Get("MiscelleneousExpances.aspx").Set("txtExpanseDateSrch", "17-Sep-2034").Click("btnSearch");
            WebSession.LoginAs("admin", "admin").Get("MiscelleneousExpances.aspx");
            // The first page shows ten of the searched date's twelve expenses.
            Assert.Equal(10, shown(s.PostBack("GV", "Sort$Description")).Count(r => r[1] == "17-Sep-2034" && r[2].StartsWith(tag)));
            // After the description sort, page 2 holds the last two, 01 then 00.
            Assert.Equal(new[] { tag + "01", tag + "00" }, shown(s.PostBack("GV", "Page$2")).Select(r => r[2]));

            // Edits the first row of page 2, numbered 01.
            s.Click(InRow("GV", 0, "btnEdit"));
            WebSession.LoginAs("admin", "admin").Get("MiscelleneousExpances.aspx");
            s.Set("txtAmount", "25").Click("btnSave");
            // 13 expenses at 10 each make 130; one raised to 25 makes 145.
            Assert.Equal("13 145.00", db.Scalar("SELECT count(*) || ' ' || sum(amount) FROM miscexpenses WHERE description LIKE @p0", tag + "%"));
        }

        [Fact]
        public void ExpensesReportListsTheBranchsExpenses()
        {
            string tag = Guid.NewGuid().ToString("N").Substring(0, 8);
            MiscelleneousExpancesClass expense = new MiscelleneousExpancesClass { FAED = "A", TxtDate = "05-Jan-2030", TxtDescription = "Rent " + tag, TxtAmount = "7500",
                DpdPaymentMode = "Cash", TxtBankName = "", TxtBranchName = "", TxtChequeNo = "", TxtChequeDate = "", TxtChequeAmount = "", LblBranchId = "2" };
            // The expense is added under branch 2, the branch the report selects below.
            Assert.Equal(1, expense.AddEditDeleteRecord());
            WebSession s = WebSession.LoginAs("admin", "admin").Get("MiscelleneousExpancesReportViewer.aspx");
            s.Set("dpdBranchId", "2").PostBack("dpdBranchId");
            // Choosing a branch with expenses writes the script call that opens the report popup.
            Assert.Contains("openPopUp();", s.Html);
            Assert.Contains(s.Get("MiscellReportViewer.aspx").Rows("CrystalReportViewer1"), r => r.Contains("Rent " + tag) && r.Contains("7500.00"));

            // A branch created just now has no expenses, so the report finds nothing.
            string empty = db.Scalar("INSERT INTO branchmaster (branchname) VALUES (@p0) RETURNING branchid", "Empty " + tag).ToString();
            s.Get("MiscelleneousExpancesReportViewer.aspx").Set("dpdBranchId", empty).PostBack("dpdBranchId");
            Assert.Equal("No Record Found..", s.Text("lblError"));
        }
    }
}
