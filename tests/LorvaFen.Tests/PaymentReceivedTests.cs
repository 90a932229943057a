/*
 * Checks payment receipts against credit sales. Each test seeds a sale through the database, then
 * drives PaymentReceived.aspx and the related reports through a logged-in WebSession. Sale returns
 * the outward id, customer id, customer name and product code, and the tests index into that
 * array. Receive copies a user's order of postbacks: each field change makes the page refill the
 * customer, balance and totals, so later steps depend on that order. Some results are read through
 * DBConnection or PaymentReceivedClass instead of the page.
 */
using System;
using System.Linq;
using LorvaFenLib;
using Xunit;
using static LorvaFen.Tests.WebSession;

namespace LorvaFen.Tests
{
    public class PaymentReceivedTests
    {
        /// <summary>
        /// One connection object is shared by every test in the class.
        /// </summary>
        private static readonly DBConnection db = new DBConnection();

        // A permanent customer, a product and a credit sale in branch 1 of 10 of it for 1000, by employee 1.
        private static string[] Sale()
        {
            string name = Unique("Cust");
            // The customer's id comes back from RETURNING and is kept as a string.
            string customer = db.Scalar("INSERT INTO customermaster (customername, type, branchid) VALUES (@p0, 'P', 1) RETURNING customerid", name).ToString();
            string code = Unique("PR");
            string product = db.Scalar("INSERT INTO productmaster (productcode, productname) VALUES (@p0, @p0) RETURNING productid", code).ToString();
            // IdIncrement supplies the id that the new outward record is saved under.
            string id = new OutwardTransactionClass().IdIncrement();
            // The ids arrive as strings, hence the ::int casts. The single line is 10 at 100,
            // making 1000, which matches the master's totals.
            db.Execute("INSERT INTO outwardmaster (outwardid, outwarddate, customerid, totalquantity, totalamount, netamount, pid, employeeid, branchid) " +
                "VALUES (@p0::int, now(), @p1::int, 10, 1000, 1000, 2, 1, 1); " +
                "INSERT INTO outwardtransaction (outwardid, lineno, productid, quantity, rate, amount) VALUES (@p0::int, 1, @p2::int, 10, 100, 1000)", id, customer, product);
            // Callers read sale[0] as the id, [1] as the customer id, [2] as the name and [3] as
            // the product code, so this order must hold.
            return new[] { id, customer, name, code };
        }

        private static string[][] DataRows(WebSession s)
        {
            // Skip(1) drops the header, and only rows with more than two cells are kept as data
            // rows.
            return s.Rows("GV").Skip(1).Where(r => r.Length > 2).ToArray();
        }

        // Opens the popup for the sale and types the amount received, as a user does.
        private static WebSession Receive(WebSession s, string[] sale, string amount)
        {
            // Posting back txtOutWardId makes the page load the sale's customer and amounts before
            // any payment details are typed.
            s.PostBack("lbAddRec").Set("txtOutWardId", sale[0]).PostBack("txtOutWardId");
            // The mode's postback comes before the amount, and the amount's postback updates the
            // balance and the total received.
            return s.Set("dpdPaymentMode", "Cash").PostBack("dpdPaymentMode").Set("txtAmountReceived", amount).PostBack("txtAmountReceived");
        }

        [Fact]
        public void ReceiptsInInstalmentsBringTheBalanceToNothing()
        {
            string[] sale = Sale();
            WebSession s = WebSession.LoginAs("admin", "admin").Get("PaymentReceived.aspx");
            s.PostBack("lbAddRec").Set("txtOutWardId", sale[0]).PostBack("txtOutWardId");
            // Before any receipt, the balance equals the 1000 total and nothing has been received.
            Assert.Equal(new[] { sale[2], "1000", "1000", "0" }, new[] { s.Value("txtCustomerName"), s.Value("txtAmount"), s.Value("txtBalanceAmount"), s.Value("txtTotalAmtReceived") });
            s.Set("dpdPaymentMode", "Cash").PostBack("dpdPaymentMode").Set("txtAmountReceived", "400").PostBack("txtAmountReceived");
            // 1000 - 400 leaves a balance of 600.
            Assert.Equal(new[] { "600", "400" }, new[] { s.Value("txtBalanceAmount"), s.Value("txtTotalAmtReceived") });
            s.Click("btnSave");
            // Cells 5 and 6 are the amount received and the balance left.
            Assert.Contains(DataRows(s), r => r[1] == sale[0] && r[2] == sale[2] && r[5] == "400" && r[6] == "600");

            Receive(s, sale, "600").Click("btnSave");
            // The second receipt is listed first: it received 600, leaving 0, with 1000 received
            // in all. The first still shows 400 received, 600 left and 400 in all.
            Assert.Equal(new[] { "600|0|1000", "400|600|400" }, DataRows(s).Where(r => r[1] == sale[0]).Select(r => r[5] + "|" + r[6] + "|" + r[7]));
        }

        [Fact]
        public void SavedSaleWithPaymentOpensItsReceipt()
        {
            string code = Unique("PP");
            string product = db.Scalar("INSERT INTO productmaster (productcode, productname, price) VALUES (@p0, @p0, 100) RETURNING productid", code).ToString();
            // Stock of 10 in branch 1 for the product sold in this test.
            db.Execute("INSERT INTO stockmaster (branchid, productid, quantity) VALUES (1, @p0::int, 10)", product);
            string name = Unique("Cust");
            string customer = db.Scalar("INSERT INTO customermaster (customername, type, branchid) VALUES (@p0, 'P', 1) RETURNING customerid", name).ToString();
            WebSession s = WebSession.LoginAs("admin", "admin").Get("OutwardTransaction.aspx").PostBack("lbAddRec");
            string id = s.Text("lblOutWardId");
            s.Set("dpdPaymentMode", "2").PostBack("dpdPaymentMode").Set("dpdCustomerID", customer).PostBack("dpdCustomerID");
            s.Set("ctl02$txtProductCode", code).PostBack("ctl02_txtProductCode_0").Set("ctl02$txtQuantity", "2").PostBack("ctl02_txtQuantity_0");
            string net = s.Value("txtNetTotal");
            // Saving with Pay checked sends the browser to PaymentReceived.aspx, with the popup
            // filled from the sale just made.
            s.Set("Pay", "on").Click("btnSave");
            Assert.EndsWith("/PaymentReceived.aspx", s.Url);
            Assert.Equal(new[] { id, name, name, net, net }, new[] { s.Value("txtOutWardId"), s.Text("lblCustomerName"), s.Value("txtCustomerName"), s.Value("txtAmount"), s.Value("txtBalanceAmount") });
            Assert.True(s.Shown("Panel1"));
            s.Set("dpdPaymentMode", "Cash").PostBack("dpdPaymentMode").Set("txtAmountReceived", "100").PostBack("txtAmountReceived").Click("btnSave");
            // A plain visit after the receipt leaves Panel1 hidden.
            Assert.False(s.Get("PaymentReceived.aspx").Shown("Panel1"));
        }

        [Fact]
        public void ReceiptsAreFoundByOutwardCustomerAndDateViewedAndDeleted()
        {
            string[] sale = Sale();
            WebSession s = Receive(WebSession.LoginAs("admin", "admin").Get("PaymentReceived.aspx"), sale, "300").Click("btnSave");
            s.Set("txtOutwardIdSrch", sale[0]).Click("btnSearch");
            Assert.Equal(new[] { sale[0] }, DataRows(s).Select(r => r[1]));
            // Choosing the customer in the dropdown posts back and lists only that customer's
            // receipts.
            s.Set("dpdSrchPmntCust", sale[1]).PostBack("dpdSrchPmntCust");
            Assert.Equal(new[] { sale[2] }, DataRows(s).Select(r => r[2]));
            // The date search reads txtCustNameSrch in dd-MMM-yyyy form, and the receipt saved
            // just now must be among the rows.
            s.Set("txtCustNameSrch", DateTime.Now.ToString("dd-MMM-yyyy")).Click("btnSearchDateWise");
            Assert.Contains(DataRows(s), r => r[1] == sale[0]);

            // Edit opens the saved receipt as View Record, with 300 received and 700 left of 1000.
            s.Get("PaymentReceived.aspx").Set("txtOutwardIdSrch", sale[0]).Click("btnSearch").Click("btnEdit");
            Assert.Equal(new[] { "View Record", sale[0], sale[2], "300", "700", "Cash" },
                new[] { s.Text("lblRecord"), s.Value("txtOutWardId"), s.Text("lblCustomerName"), s.Value("txtAmountReceived"), s.Value("txtBalanceAmount"), s.Value("dpdPaymentMode") });
            s.Set("txtAmountReceived", "250").PostBack("txtAmountReceived").Click("btnSave").Set("txtOutwardIdSrch", sale[0]).Click("btnSearch");
            // After the edit there is one row: 250 received, 750 left, 250 in all. So the edit
            // replaced the receipt rather than adding a second one.
            Assert.Equal(new[] { "250|750|250" }, DataRows(s).Select(r => r[5] + "|" + r[6] + "|" + r[7]));
            s.Click("btnDelete");
            // Deletion is checked through the library search, which must find no receipt for the
            // sale.
            Assert.Equal(0, new PaymentReceivedClass { TxtOutwardIdSrch = sale[0] }.SearchRecord().Rows.Count);
        }

        [Fact]
        public void PrintingARowsSaleOpensItsBill()
        {
            string[] sale = Sale();
            // With ChkPrint on, saving writes an openPopUp(); call into the page and shows no
            // error.
            WebSession s = Receive(WebSession.LoginAs("admin", "admin").Get("PaymentReceived.aspx"), sale, "300").Set("ChkPrint", "on").Click("btnSave");
            Assert.Equal("", s.Text("lblError"));
            Assert.Contains("openPopUp();", s.Html);
            // The grid's print button on the found row writes the same call.
            s.Set("txtOutwardIdSrch", sale[0]).Click("btnSearch").Click("btnPrint");
            Assert.Contains("openPopUp();", s.Html);
            s.Get("ReportViewer.aspx");
            // The first dataset holds the sale's header: id, customer, Credit, Administrator and
            // the 1000 total. The second holds its single line of 10 at 100.
            Assert.Equal(new[] { sale[0] + "|" + sale[2] + "|Credit|Administrator|1000" }, s.Report("WeltaraDS1").Select(r => r[0] + "|" + r[2] + "|" + r[4] + "|" + r[5] + "|" + r[10]));
            Assert.Equal(new[] { sale[3] + "|10|100|1000" }, s.Report("WeltaraDS2").Select(r => r[1] + "|" + r[4] + "|" + r[6] + "|" + r[8]));
            Assert.Contains("Sample Market Road", s.Doc.DocumentNode.SelectSingleNode("//div[@data-name='Text4']").InnerText);
        }

        [Fact]
        public void CustomerAccountListsSalesAndReceipts()
        {
            string[] sale = Sale();
            WebSession s = Receive(WebSession.LoginAs("admin", "admin").Get("PaymentReceived.aspx"), sale, "300").Click("btnSave");
            // For branch 1 and the sale's customer, the viewer lists the 1000 sale as a debit and
            // the 300 cash receipt as a credit, with the other column empty in each row.
            s.Get("NewAccountReport.aspx").Set("dpdBranchId", "1").Set("dpdCustName", sale[1]).Click("btnshowreport");
            Assert.EndsWith("/AccountReportViewer.aspx", s.Url);
            Assert.Equal(new[] { sale[2] + "|" + sale[0] + "|Sale|1000|", sale[2] + "|" + sale[0] + "|Receipt Cash||300" },
                s.Report("AccountDS").Select(r => r[0] + "|" + r[3] + "|" + r[4] + "|" + r[5] + "|" + r[6]));
            // The sale is in branch 1, so branch 2 finds nothing.
            s.Get("NewAccountReport.aspx").Set("dpdBranchId", "2").Set("dpdCustName", sale[1]).Click("btnshowreport");
            Assert.Equal("No Record Found..", s.Text("lblError"));

            s.Get("RptIndivisualAcc.aspx");
            Assert.Contains("window.open('AccountReportViewer.aspx','_newtab');", s.Html);
            // After RptIndivisualAcc.aspx, the viewer lists both of the customer's entries.
            Assert.Equal(2, s.Get("AccountReportViewer.aspx").Report("AccountDS").Count(r => r[0] == sale[2]));

            // The outstanding report (sales reports) shows the balance after the receipt.
            s.Get("NewOutstandingReport.aspx").Set("dpdBranchId", "1").PostBack("dpdBranchId");
            // The outstanding row shows 1000 sold and 700 left after the 300 received.
            Assert.Contains(s.Get("OutstandingReportViewer.aspx").Rows("CrystalReportViewer1"), r => r.Length == 6 && r[1] == sale[2] && r[3] == "1000" && r[5] == "700");
        }

        [Fact]
        public void AmountReceivedThatIsNoNumberOrComesBeforeTheSaleDoesNotFailThePage()
        {
            WebSession s = Receive(WebSession.LoginAs("admin", "admin").Get("PaymentReceived.aspx"), Sale(), "abc");
            // A non-number amount shows the parse error text instead of failing the request.
            Assert.Equal("Input string was not in a correct format.", s.Text("lblError"));
            // With no sale loaded, the received sum comes from the amount typed in txtAmount: 1000
            // - 400 = 600.
            s.Get("PaymentReceived.aspx").PostBack("lbAddRec").Set("txtAmount", "1000").Set("txtAmountReceived", "400").PostBack("txtAmountReceived");
            Assert.Equal(new[] { "600", "400" }, new[] { s.Value("txtBalanceAmount"), s.Value("txtTotalAmtReceived") });
        }

        [Fact]
        public void ReceiptAboveTheTotalOrWithoutDateIsRefused()
        {
            string[] sale = Sale();
            WebSession s = Receive(WebSession.LoginAs("admin", "admin").Get("PaymentReceived.aspx"), sale, "400");
            // A total of 1200, above the 1000 sale, is refused.
            Assert.Equal("Total Amount Received Should Not Be Greater Than Total Amount!", s.Set("txtTotalAmtReceived", "1200").Click("btnSave").Text("lblError"));
            // Back at 400 but with the date cleared, the date check refuses the save.
            Assert.Equal("Enter the Date!", s.Set("txtTotalAmtReceived", "400").Set("txtDate", "").Click("btnSave").Text("lblError"));
            // Neither refused save stored a receipt.
            Assert.Equal(0, new PaymentReceivedClass { TxtOutwardIdSrch = sale[0] }.SearchRecord().Rows.Count);
        }
    }
}
