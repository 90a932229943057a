/*
 * Checks the sales report pages from end to end. Each test seeds customers and sales through the
 * database and OutwardTransactionClass.AddSalesTransaction. It then logs a WebSession in, drives a
 * report page and asserts on the rows that the CrystalReportViewer1 control renders. Unique
 * customer names and product codes keep each test's rows apart from any others already in the
 * database. Report rows are matched either by cell position or, through Has, by a value appearing
 * anywhere in the row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LorvaFenLib;
using Xunit;
using static LorvaFen.Tests.WebSession;

namespace LorvaFen.Tests
{
    public class SalesReportTests
    {
        /// <summary>
        /// A shared connection used only to seed rows; the report pages are reached through
        /// WebSession.
        /// </summary>
        static readonly DBConnection Db = new DBConnection();

        static string Customer(string name)
        {
            // Returns the generated customer id as text, the form in which DpdCustomerID takes it
            // in Sale.
            return Db.Scalar("INSERT INTO customermaster (customername, address, type, branchid) VALUES (@p0, 'Hill Road 5', 'P', 1) RETURNING customerid", name).ToString();
        }

        // A sale saved by the sales class: one line of 2 units of a new product at 100 (amount 200), with the
        // given net amount; payment mode 1 Cash, 2 Credit. Returns its id.
        static string Sale(string branch, string customerId, string pid, string date, string net)
        {
            // The description "Name " + code is what AssertBill matches with StartsWith("Name
            // RP"), so the prefix here and there must stay the same.
            string code = Unique("RP");
            string product = Db.Scalar("INSERT INTO productmaster (productcode, productname, pcsctn, price) VALUES (@p0, @p1, 1, 100) RETURNING productid",
                code, "Name " + code).ToString();
            OutwardTransactionClass o = new OutwardTransactionClass { LblBranchId = branch };
            // The id must be set before the line rows are built, because each row carries it in
            // OutWardId.
            o.LblOutWardId = o.IdIncrement();
            DataTable lines = new DataTable();
            // These columns are added in the order that the values in the Rows.Add call below
            // follow.
            foreach (string c in new[] { "OutWardId", "ProductID", "Description", "Quantity", "Loose", "Rate", "DiscountPer", "Amount", "OpeningQuantity", "OpeningLoose", "ClosingQuantity", "ClosingLoose" })
                lines.Columns.Add(c);
            lines.Rows.Add(o.LblOutWardId, product, "Name " + code, "2", "0", "100", "0", "200", "0", "0", "0", "0");
            o.TxtOutwardDate = date; o.DpdCustomerID = customerId; o.TxtOtherCust = ""; o.TxtAddress = "Hill Road 5";
            // The net amount is set apart from the total of 200, so that tests can tell sales
            // apart by it, for example 210 against 220.
            o.TxtTotQuantity = "2"; o.TxtTotAmt = "200"; o.TxtDiscAmount = "0"; o.TxtVat = "0"; o.TxtNetAmount = net;
            o.DpdRef = "0"; o.DpdPaymentMode = pid; o.DpdSalesPerson = "1"; o.Txtdeliverydate = date; o.Chkdelvry = "Pending";
            o.UserId = 1; o.Luser = "admin"; o.DtTempData = lines;
            o.AddSalesTransaction();
            return o.LblOutWardId;
        }

        static bool Has(string[] row, params string[] cells)
        {
            // True when each given value appears somewhere in the row, whatever its position; with
            // no values given it is true.
            return Array.TrueForAll(cells, c => Array.IndexOf(row, c) >= 0);
        }

        // The bill (ReportViewer): the header row, the line row and the branch's address text.
        static void AssertBill(WebSession s, string id, string customer, string address)
        {
            List<string[]> rows = s.Rows("CrystalReportViewer1");
            // The date, "Credit" and 210 are fixed here, so callers must create the sale on
            // 04/03/2031 with payment mode 2 and net 210.
            Assert.Contains(rows, r => Has(r, id, "04/03/2031", customer, "Credit", "200", "210"));
            Assert.Contains(rows, r => r.Length > 0 && r[0] == id && r[2].StartsWith("Name RP") && Has(r, "2", "100", "200"));
            Assert.Contains(address, s.Text("CrystalReportViewer1"));
        }

        [Fact]
        public void SalesReportListsTheChosenBranchsSalesWithTheirTotals()
        {
            string cust = Unique("Cust"), c = Customer(cust);
            // Both sales belong to one customer but to different branches, so the branch filter is
            // the only thing that keeps "other" out.
            string id = Sale("2", c, "2", "03/02/2031", "210"), other = Sale("1", c, "2", "03/02/2031", "220");
            // Set alone only changes the form value; the postback on the dropdown is what reloads
            // the report for branch 2.
            WebSession s = WebSession.LoginAs("admin", "admin").Get("SalesReport.aspx").Set("dpdBranchId", "2").PostBack("dpdBranchId");
            List<string[]> rows = s.Rows("CrystalReportViewer1");
            // Of the nine cells, cell 5 holds the total of 200 and cell 8 the net of 210.
            Assert.Contains(rows, r => r.Length == 9 && r[0] == id && r[1] == "03/02/2031" && r[2] == cust && r[3] == "Credit" && r[5] == "200" && r[8] == "210");
            Assert.DoesNotContain(rows, r => r.Length > 0 && r[0] == other);
        }

        [Fact]
        public void SalesReportByDateListsOnlyTheRangesSalesOrNoRecordFound()
        {
            string cust = Unique("Cust"), c = Customer(cust);
            string inside = Sale("1", c, "2", "10/05/2030", "110"), outside = Sale("1", c, "2", "20/06/2030", "120");
            WebSession s = WebSession.LoginAs("admin", "admin").Get("CopyofSalesReport.aspx")
                .Set("dpdBranchId1", "1").Set("txtFromdate", "01/05/2030").Set("txtToDate", "31/05/2030").Click("btnReset");
            Assert.Contains("openPopUp();", s.Html);
            List<string[]> rows = s.Get("RptSales.aspx").Rows("CrystalReportViewer1");
            Assert.Contains(rows, r => r.Length == 9 && r[0] == inside && r[2] == cust && r[8] == "110");
            Assert.DoesNotContain(rows, r => r.Length > 0 && r[0] == outside);

            // No sale falls in 1901, so the page shows its empty-result label instead.
            s.Get("CopyofSalesReport.aspx").Set("dpdBranchId1", "1").Set("txtFromdate", "01/01/1901").Set("txtToDate", "31/12/1901").Click("btnReset");
            Assert.Equal("No Record Found..", s.Text("lblError"));
        }

        [Fact]
        public void SalesReportViewerOpensTheBillOfATypedSale()
        {
            string cust = Unique("Cust"), id = Sale("1", Customer(cust), "2", "04/03/2031", "210");
            WebSession s = WebSession.LoginAs("admin", "admin").Get("SalesReportViewer.aspx").Set("txtoutwardID", id).Click("btnview");
            // The sale was made in branch 1, and the bill carries that branch's address text.
            AssertBill(s, id, cust, "12 Sample Street,Example Market");
        }

        [Fact]
        public void RptSalesOpensTheBillOfATypedSale()
        {
            string cust = Unique("Cust"), id = Sale("1", Customer(cust), "2", "04/03/2031", "210");
            WebSession s = WebSession.LoginAs("admin", "admin").Get("RptSales.aspx").Set("txtoutwardID", id).Click("btnview");
            // The same kind of bill opened from RptSales shows different address text from the one
            // checked in the test above.
            AssertBill(s, id, cust, "12/3,Sample Market Road");
        }

        // Credit sales less receipts, per customer: all branches from OutstandingReport(1), one from NewOutstandingReport.
        // Cash sales and customers who owe nothing are left out.
        [Fact]
        public void OutstandingReportsListWhatEachCreditCustomerStillOwes()
        {
            string owing = Unique("Owe"), paid = Unique("Paid"), co = Customer(owing), cp = Customer(paid);
            // Owing's credit sales are 500 in branch 1 and 300 in branch 2, which make 800; the
            // 999 sale uses mode 1, cash, and is expected to be left out.
            string first = Sale("1", co, "2", "05/01/2031", "500");
            Sale("2", co, "2", "06/01/2031", "300");
            Sale("1", co, "1", "06/01/2031", "999");
            string settled = Sale("1", cp, "2", "07/01/2031", "400");
            // Each pair is a sale id and an amount received against it: 120 against the first
            // sale, and the full 400 against the paid customer's only sale.
            foreach (var receipt in new[] { new[] { first, "120" }, new[] { settled, "400" } })
                new PaymentReceivedClass { FAED = "A", FlgUORI = 'I', TxtOutWardId = receipt[0], TxtDate = "08/01/2031", TxtAmountReceived = receipt[1], Txtbch = "1", LUser = "admin" }
                    .AddEditDeleteRecord();

            WebSession s = WebSession.LoginAs("admin", "admin");
            foreach (string page in new[] { "OutstandingReport.aspx", "OutstandingReport1.aspx" })
            {
                List<string[]> rows = s.Get(page).Rows("CrystalReportViewer1");
                // Worked out: 800 in credit sales, 120 received, 680 still owed, in cells 3, 4 and
                // 5.
                Assert.Contains(rows, r => r.Length == 6 && r[1] == owing && r[3] == "800" && r[4] == "120" && r[5] == "680");
                Assert.DoesNotContain(rows, r => r.Length > 1 && r[1] == paid);
            }
            s.Get("NewOutstandingReport.aspx").Set("dpdBranchId", "2").PostBack("dpdBranchId");
            Assert.Contains("openPopUp();", s.Html);
            // Only the 300 credit sale was made in branch 2, and the receipt was against the
            // branch 1 sale, so branch 2 shows 300 owed.
            Assert.Contains(s.Get("OutstandingReportViewer.aspx").Rows("CrystalReportViewer1"), r => r.Length == 6 && r[1] == owing && r[3] == "300" && r[5] == "300");
        }
    }
}
